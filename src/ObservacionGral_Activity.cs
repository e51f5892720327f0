/*
 * Lets the user edit and save a general observation text for one provider within a sample. The
 * sample, provider, user, profile and type come in as intent extras. The saved text is loaded
 * through GetObservacionGralProveedor using the provider code before the first '-'. On save, the
 * text goes either to that one provider or, when the checkbox is ticked, to every provider
 * returned by GetCadenaProveedorRALLEVAN. After a save, or when the user taps Home, NuevaInstancia
 * reopens the main menu with the user's extras and closes this screen's task stack.
 */
using System;
using Android.App;
using Android.Widget;
using Android.OS;
using Android.Content;
using com.dalviren.consumomasivo.Funciones_Genericas;
using System.Collections.Generic;

using Android.Support.V4.App;

using com.dalviren.consumomasivo.Context;
using Android.Views;
using Android.Util;
using Android.Graphics;
using Android.Database.Sqlite;





using Org.Json;

using System.Web;
using Java.Net;
using System.IO;

namespace com.dalviren.consumomasivo
{
    [Activity(Label = "Consumo Masivo", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class ObservacionGral_Activity : Activity
    {
        string tipo = string.Empty;
        string iduser = string.Empty;
        string muestra = string.Empty;
        string local = string.Empty;
        string perfil = string.Empty;
        public string proveedor = string.Empty;
        string aplica = string.Empty;

        int idLocal;

        ImageButton btnGuardarObservacion;
        EditText observaciones;

        CheckBox chkObservacion;

        TextView descripcionCodempre;

        DataContext contexto = new DataContext();

        FuncionesGrales fnGrales = new FuncionesGrales();

        protected override void OnCreate(Bundle savedInstanceState)
        {
            Window.SetFlags (Android.Views.WindowManagerFlags.KeepScreenOn, Android.Views.WindowManagerFlags.KeepScreenOn);

            tipo = Intent.GetStringExtra("tipo");
            iduser = Intent.GetStringExtra("iduser");
            perfil = Intent.GetStringExtra("perfil");
            muestra = Intent.GetStringExtra("muestra");
            proveedor = Intent.GetStringExtra("proveedor");
            // Convert.ToInt32 turns a missing extra (null) into 0, but a non-numeric string
            // throws, and OnCreate has no handler for it.
            idLocal = Convert.ToInt32(Intent.GetStringExtra("idlocal"));
            aplica = Intent.GetStringExtra("aplica");

            ActionBar.SetDisplayShowHomeEnabled(false);
            ActionBar.SetDisplayShowTitleEnabled(true);
            ActionBar.SetBackgroundDrawable(new Android.Graphics.Drawables.ColorDrawable(Android.Graphics.Color.ParseColor("#FF8200")));
            ActionBar.SetDisplayHomeAsUpEnabled(true);

            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.Observacion_Gral);

            btnGuardarObservacion = FindViewById<ImageButton>(Resource.Id.btnGuardarObservacionGralGuardar);

            observaciones = FindViewById<EditText>(Resource.Id.editObsGral);
            // The provider extra looks like "code-name"; the text before the first '-' is the key.
            // Example: "45-Norte" gives "45". A null provider extra throws here.
            observaciones.Text = fnGrales.GetObservacionGralProveedor(muestra, proveedor.ToString().Trim().Split('-')[0]);

            chkObservacion = FindViewById<CheckBox>(Resource.Id.chkLocales);

            descripcionCodempre = FindViewById<TextView>(Resource.Id.lblLocalProveedor);
            descripcionCodempre.Text = proveedor;

            btnGuardarObservacion.Click += BtnGuardarObservacion_Click;
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            // The value returned for the user id is used directly as the drawable resource id of
            // the logout icon.
            int bandera = fnGrales.Get_DescripcionPais(Convert.ToInt32(iduser));

            MenuInflater.Inflate(Resource.Menu.logout_menu, menu);

            menu.FindItem(Resource.Id.logout).SetIcon(bandera);

            return base.OnCreateOptionsMenu(menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            int id = item.ItemId;

            if (id == Android.Resource.Id.Home)
            {
                NuevaInstancia();

                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// A blank or whitespace-only text only shows a centered toast and saves nothing. Otherwise
        /// the untrimmed text is saved, and any exception from the data calls is shown through
        /// AvisoError.
        /// </summary>
        private void BtnGuardarObservacion_Click(object sender, EventArgs e)
        {
            string idCodigo = string.Empty;

            try
            {
                if (this.observaciones.Text.Trim() == string.Empty)
                {
                    Android.Widget.Toast alerta = Android.Widget.Toast.MakeText(this, "Debe ingresar una Observación.", Android.Widget.ToastLength.Short);
                    alerta.SetGravity(Android.Views.GravityFlags.Center, 0, 0);
                    alerta.Show();
                }
                else
                {
                    if (this.chkObservacion.Checked)
                    {
                        // With the box ticked, the same text is written for each provider in the
                        // list. An empty list writes nothing, yet the success dialog still
                        // appears.
                        List<string> listaProveedores = fnGrales.GetCadenaProveedorRALLEVAN(fnGrales.PerfilProveedor(), muestra, iduser);

                        foreach (var prov in listaProveedores)
                        {
                            idCodigo = prov.ToString().Split('-')[0];

                            fnGrales.GuardarObservacionGralProveedor(muestra, idCodigo, this.observaciones.Text);
                        }

                        AvisoOkVolver("La Observación se ha guardado exitosamente.");
                    }
                    else
                    {
                        // Unlike the load in OnCreate, the provider string is not trimmed before
                        // splitting, so leading spaces stay in the code.
                        idCodigo = proveedor.ToString().Split('-')[0];

                        fnGrales.GuardarObservacionGralProveedor(muestra, idCodigo, this.observaciones.Text);

                        AvisoOkVolver("La Observación se ha guardado exitosamente.");
                    }
                }
            }
            catch (Exception error)
            {
                AvisoError(error.Message.ToString());
            }
        }

        /// <summary>
        /// Empty on purpose: the hardware back button does nothing, so the user leaves through Home
        /// or the dialog after saving.
        /// </summary>
        public override void OnBackPressed()
        {

        }

        public void AvisoError(string error)
        {
            var builder = new AlertDialog.Builder(this);
            builder.SetTitle("Error");
            builder.SetMessage(error.ToString());

            builder.SetNegativeButton("Cerrar", delegate (object senderAlert, DialogClickEventArgs args) { return; });

            Dialog dialog = builder.Create();
            dialog.Show();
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
        /// Only the dialog's "Cerrar" button navigates back to the menu. Dismissing the dialog any
        /// other way leaves the user on this screen.
        /// </summary>
        public void AvisoOkVolver(string mensaje)
        {
            var builder = new AlertDialog.Builder(this);
            builder.SetTitle("Información");
            builder.SetMessage(mensaje.ToString());

            builder.SetNegativeButton("Cerrar", delegate (object senderAlert, DialogClickEventArgs args)
                                                                    {
                                                                        NuevaInstancia();

                                                                        return;
                                                                    });

            Dialog dialog = builder.Create();
            dialog.Show();
        }

        /// <summary>
        /// Only iduser, tipo, perfil and muestra are forwarded; the provider and local are not.
        /// FinishAffinity closes this activity and the ones below it in the task that share its
        /// affinity, so the menu starts with no old screens under it.
        /// </summary>
        public void NuevaInstancia()
        {
            var activity1 = new Intent(this, typeof(com.dalviren.consumomasivo.Activity_MenuPpalRALLEVAN.MenuPpalRalleVanActivity));
            activity1.PutExtra("iduser", iduser);
            activity1.PutExtra("tipo", tipo);
            activity1.PutExtra("perfil", perfil);
            activity1.PutExtra("muestra", muestra);
            
            StartActivity(activity1);

            this.FinishAffinity();
        }
    }
}
