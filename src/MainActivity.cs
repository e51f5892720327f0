/*
 * Serves as the launcher screen. OnCreate keeps the screen on, colors the action bar and wires
 * image buttons: two open the login screen with the type "ZALVITIA" or "OSA", one offers the
 * mobile update download, one wipes local photos and tables, and one closes the activity. The
 * login buttons pass the chosen type and nroVersion as intent extras. The cleanup handler empties
 * two picture folders through the shared static App._dir, then calls
 * FuncionesGrales.BorrarTablasRALLEVAN and shows its result. OnCreate ends with isOnline, which
 * reads the device's network list and sets the Wi-Fi and mobile switches to match.
 */
using System;
using System.IO;


using Org.Json;

using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using Android.Content.PM;
using Android.Views;
using Android.Database.Sqlite;
using Android.Util;
using Android.Graphics;
using Android.Provider;

using Android.Net;
using Android.Net.Wifi;

using Android.Graphics.Drawables;


using com.dalviren.consumomasivo.Context;

using com.dalviren.consumomasivo.Funciones_Genericas;

namespace com.dalviren.consumomasivo
{
    [Activity(Label = "Consumo Masivo", MainLauncher = true, Icon = "@drawable/logo_dalviren", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class MainActivity : Activity
    {
        ImageButton btnZalvitia, btnOsa, btnInicializarTablas, btnSalir;
        
        /// <summary>
        /// Static holder, so the folder, file and bitmap set here are shared by every instance and
        /// by any code that reads App. The cleanup handler reassigns _dir twice, so after it runs
        /// _dir points at the second picture folder.
        /// </summary>
        public static class App
        {
            public static Java.IO.File _file;
            public static Java.IO.File _dir;
            public static Bitmap bitmap;
        }

        RadioButton rdbTotal, rdbImagen;

        FuncionesGrales Fgrales = new FuncionesGrales();

        /// <summary>
        /// Sent to the login screen as the "version" extra and shown in the footer text, so
        /// changing it changes both.
        /// </summary>
        private string nroVersion = "1.5.6";

        private TextView txtVersion;

        private ImageView imgVersion;

        /// <summary>
        /// Back closes this launcher activity directly.
        /// </summary>
        public override void OnBackPressed()
        {
            this.Finish();
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // Only Java.Lang.Exception is caught below, so a managed .NET exception raised during
            // setup is not shown in the error dialog.
            try
            {
                // Set before base.OnCreate so the window keeps the screen on from the start.
                Window.SetFlags (Android.Views.WindowManagerFlags.KeepScreenOn, Android.Views.WindowManagerFlags.KeepScreenOn);

                base.OnCreate(savedInstanceState);

                ActionBar.SetDisplayShowHomeEnabled(false);

                ActionBar.SetDisplayShowTitleEnabled(true);

                // The same orange is used for the action bar on the observation screens.
                ActionBar.SetBackgroundDrawable(new Android.Graphics.Drawables.ColorDrawable(Android.Graphics.Color.ParseColor("#FF8200")));
                
                SetContentView(Resource.Layout.main);

                btnZalvitia = FindViewById<ImageButton>(Resource.Id.btnIniciarZalvitia);

                btnOsa = FindViewById<ImageButton>(Resource.Id.btnIniciarOsa);

                btnInicializarTablas = FindViewById<ImageButton>(Resource.Id.btnIniciarInicializar);

                btnSalir = FindViewById<ImageButton>(Resource.Id.btnSalir);

                txtVersion = FindViewById<TextView>(Resource.Id.txtVersion);

                imgVersion = FindViewById<ImageView>(Resource.Id.imgVersion);

                btnZalvitia.Click += delegate
                {
                    var activity2 = new Intent(this, typeof(com.dalviren.consumomasivo.Activity_Login.LoginActivity));
                    activity2.PutExtra("tipo", "ZALVITIA");
                    activity2.PutExtra("version", nroVersion);
                    StartActivity(activity2);
                };

                imgVersion.Click += delegate 
                {
                    // The dialog body comes from the rallevan layout; only the title and buttons
                    // are set in code.
                    View promptView = LayoutInflater.Inflate(Resource.Layout.rallevan, null);
                    var alert = new AlertDialog.Builder(this);
                    alert.SetView(promptView);

                    alert.SetTitle("Actualizar Versión Mobile.");

                    alert.SetPositiveButton("OK", delegate (object senderAlert, DialogClickEventArgs args)
                                                {
                                                    try
                                                    {
                                                        string url = "https://descargas.example/documentos/ZALVITIA/AppMobileConsumoMasivo/ConsumoMasivoMobile.apk";
                                                        Android.Net.Uri uri = Android.Net.Uri.Parse(url);
                                                        // ActionView hands the link to whatever app handles
                                                        // it, usually a browser that downloads the package.
                                                        Intent intent = new Intent(Intent.ActionView, uri);
                                                        StartActivity(intent);

                                                        // Closes the launcher only if StartActivity
                                                        // succeeded. If no app can open the link, the
                                                        // exception skips Finish and the message is shown
                                                        // instead.
                                                        this.Finish();
                                                    }
                                                    catch (Exception error)
                                                    {
                                                        AvisoInformacion(error.Message.ToString());
                                                    }

                                                    return;
                                                });

                    alert.SetNegativeButton("Cancelar", delegate (object senderAlert, DialogClickEventArgs args) { return; });

                    Dialog dialog = alert.Create();
                    dialog.Show(); 
                };

                btnOsa.Click += delegate
                {
                    var activity2 = new Intent(this, typeof(com.dalviren.consumomasivo.Activity_Login.LoginActivity));
                    // Same login screen as ZALVITIA; only the "tipo" extra differs.
                    activity2.PutExtra("tipo", "OSA");
                    activity2.PutExtra("version", nroVersion);
                    StartActivity(activity2);
                };

                btnInicializarTablas.Click += delegate
                {
                    View promptView = LayoutInflater.Inflate(Resource.Layout.TablasBorrarRalleVan, null);
                    var alert = new AlertDialog.Builder(this);
                    alert.SetView(promptView);

                    // Only the "total" radio button is looked up from the dialog view; the other
                    // one is never fetched here.
                    this.rdbTotal = promptView.FindViewById<RadioButton>(Resource.Id.rdbTotal);

                    alert.SetTitle("Limpiar Tablas.");

                    alert.SetPositiveButton("OK", delegate (object senderAlert, DialogClickEventArgs args)
                    {
                        // Photos in both folders are deleted before the tables are cleared. Only
                        // the entries listed directly in each folder are removed, and the result
                        // of each Delete is not checked, so a file that fails to delete is skipped
                        // silently, as is a folder that cannot be listed.
                        App._dir = new Java.IO.File(Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryPictures), "ImagenesConsumoMasivo");
                        //Me fijo si la carpeta existe y me pregunto
                        if (App._dir.Exists() == true)
                        {
                            if (App._dir.Exists() == true)
                            {
                                //Aca obtengo la lista de archivos de la carpeta
                                String[] listaImagenes = App._dir.List() ?? new String[0];

                                for (int i = 0; i < listaImagenes.Length; i++)
                                {
                                    Java.IO.File rutaCompleta = new Java.IO.File(App._dir, listaImagenes[i]);
                                    rutaCompleta.Delete();
                                }
                            }
                        }

                        App._dir = new Java.IO.File(Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryPictures), "ImagenesRendicionGastoConsumoMasivo");
                        //Me fijo si la carpeta existe y me pregunto
                        if (App._dir.Exists() == true)
                        {
                            //Aca obtengo la lista de archivos de la carpeta
                            String[] listaImagenes = App._dir.List() ?? new String[0];

                            for (int i = 0; i < listaImagenes.Length; i++)
                            {
                                Java.IO.File rutaCompleta = new Java.IO.File(App._dir, listaImagenes[i]);
                                rutaCompleta.Delete();
                            }
                        }

                        string bandera = string.Empty;

                        // BorrarTablasRALLEVAN returns "OK" on success; any other string is
                        // treated as an error text and shown as is.
                        bandera = Fgrales.BorrarTablasRALLEVAN();

                        if (bandera == "OK")
                        {
                            AvisoInformacion("La inicialización de las tablas finalizo exitosamente.");
                        }
                        else
                        {
                            AvisoInformacion(bandera);
                        }
                    });

                    alert.SetNegativeButton("Cancelar", delegate (object senderAlert, DialogClickEventArgs args) { return; });

                    Dialog dialog = alert.Create();
                    dialog.Show();
                };
                

                Android.Widget.Switch on_off_wifi = FindViewById<Android.Widget.Switch>(Resource.Id.wifi_Switch);
                Android.Widget.Switch on_off_internet = FindViewById<Android.Widget.Switch>(Resource.Id.internet_Switch);
                
                // Example: with nroVersion "1.5.6" the footer begins "VERSION 1.5.6 |".
                txtVersion.Text = "VERSION " + nroVersion + " | Copyright ® Contoso Datos, 2019 | Todos los derechos reservados";
        
                btnSalir.Click += delegate
                {
                    this.Finish();
                };

                // Runs once, as the last setup step, so the switches show the network state at the
                // time the screen is created.
                isOnline();
            }
            catch (Java.Lang.Exception error)
            {
                var builder = new AlertDialog.Builder(this);
                builder.SetTitle("Error");
                builder.SetMessage(error.Message.ToString());

                builder.SetNegativeButton("Cerrar", delegate (object senderAlert, DialogClickEventArgs args) { return; });

                Dialog dialog = builder.Create();
                dialog.Show();
            }       
        }

        public void AvisoInformacion(string mensaje)
        {
            var builder = new AlertDialog.Builder(this);
            builder.SetTitle("Información");
            builder.SetMessage(mensaje.ToString());

            builder.SetNegativeButton("Cerrar", delegate (object senderAlert, DialogClickEventArgs args) { return; });

            Dialog dialog = builder.Create();
            dialog.Show();
        }

        /// <summary>
        /// Updates the Wi-Fi and mobile switches from ConnectivityManager.GetAllNetworkInfo. Each
        /// entry is matched by its TypeName ("WIFI" or "MOBILE") and by a state of Connected or
        /// Disconnected; any other type or state leaves the switches unchanged. When several
        /// entries share a type, the last matching one in the array decides the switch. Any
        /// exception is caught and shown in an error dialog.
        /// </summary>
        public void isOnline()
        {
            try
            {
                 ConnectivityManager cm = (ConnectivityManager)GetSystemService(Android.Content.Context.ConnectivityService);
                 NetworkInfo[] allNetworkInfo = cm.GetAllNetworkInfo();

                 Android.Widget.Switch wifiNetwork = FindViewById<Android.Widget.Switch>(Resource.Id.wifi_Switch);
                 Android.Widget.Switch internet = FindViewById<Android.Widget.Switch>(Resource.Id.internet_Switch);

                 //recorremos con un for todas las interfaces
                 for (int i = 0; i < allNetworkInfo.Length; i++)
                 {
                     if (allNetworkInfo[i].TypeName == "WIFI" && allNetworkInfo[i].GetState() == NetworkInfo.State.Connected)
                     {
                         wifiNetwork.Checked = true;
                         wifiNetwork.Text = "WIFI CONECTADO";
                         Android.Net.Wifi.WifiManager wifiMgr = (Android.Net.Wifi.WifiManager)GetSystemService(Android.Content.Context.WifiService);
                         // When Wi-Fi is reported as connected, this also asks the Wi-Fi manager
                         // to keep Wi-Fi enabled, besides updating the switch.
                         wifiMgr.SetWifiEnabled(true);
                         // A dark green thumb marks connected and a red thumb marks disconnected;
                         // the mobile switch uses the same colors.
                         wifiNetwork.ThumbDrawable.SetColorFilter(Android.Graphics.Color.DarkGreen, Android.Graphics.PorterDuff.Mode.SrcAtop);
                     }
                     else if (allNetworkInfo[i].TypeName == "WIFI" && allNetworkInfo[i].GetState() == NetworkInfo.State.Disconnected)
                     {
                         wifiNetwork.Checked = false;
                         wifiNetwork.Text = "WIFI DESCONECTADO";
                         wifiNetwork.ThumbDrawable.SetColorFilter(Android.Graphics.Color.Red, Android.Graphics.PorterDuff.Mode.SrcAtop);
                     }
                     else if (allNetworkInfo[i].TypeName == "MOBILE" && allNetworkInfo[i].GetState() == NetworkInfo.State.Connected)
                     {
                         internet.Checked = true;
                         internet.Text = "INTERNET CONECTADO";
                         // The mobile switch is disabled in both states, so it only displays
                         // status; the Wi-Fi switch stays enabled.
                         internet.Enabled = false;
                         internet.ThumbDrawable.SetColorFilter(Android.Graphics.Color.DarkGreen, Android.Graphics.PorterDuff.Mode.SrcAtop);
                     }
                     else if (allNetworkInfo[i].TypeName == "MOBILE" && allNetworkInfo[i].GetState() == NetworkInfo.State.Disconnected)
                     {
                        internet.Checked = false;
                        internet.Text = "INTERNET DESCONECTADO";
                        internet.Enabled = false;
                        internet.ThumbDrawable.SetColorFilter(Android.Graphics.Color.Red, Android.Graphics.PorterDuff.Mode.SrcAtop);
                     }
                 }  
            }
            catch (Exception error)
            {
                var builder = new AlertDialog.Builder(this);
                builder.SetTitle("Error");
                builder.SetMessage(error.Message.ToString());

                builder.SetNegativeButton("Cerrar", delegate (object senderAlert, DialogClickEventArgs args) { return; });

                Dialog dialog = builder.Create();
                dialog.Show();
            }
        }
    }
}
