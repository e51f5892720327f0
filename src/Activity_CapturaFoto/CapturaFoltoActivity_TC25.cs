/*
 * Lets a user photograph a sample with the device camera and attach either chosen reasons or a
 * ticket amount to that photo. OnCreate reads the sample data from the Intent extras and builds
 * the reason checkboxes. When a camera app exists, it also prepares the picture folder and wires
 * the camera button. TakeAPicture names the file and starts the camera. OnActivityResult loads the
 * written file, hands its bytes to FuncionesGrales and, on "OK", shows the entry form through
 * HabilitarBotones. GrabarMotivos saves the reasons or the amount, then DeshabilitarBotones hides
 * the form again; the static App fields carry the folder, file and bitmap between these calls.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Provider;
using Android.Widget;
using Android.Views;
using Android.Support.V4.Content;
using Java.Lang;
using Exception = System.Exception;
using com.dalviren.consumomasivo.Context;
using com.dalviren.consumomasivo.Entidades;
using com.dalviren.consumomasivo.Funciones_Genericas;
using com.dalviren.consumomasivo.Activity_Login;

namespace com.dalviren.consumomasivo.Activity_CapturaFoto
{
    [Activity(Label = "Consumo Masivo", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class CapturaFoltoActivity_TC25 : Activity
    {
        /// <summary>
        /// Static holder, so its values are shared by every instance of this activity.
        /// CreateDirectoryForPictures sets _dir, TakeAPicture sets _file inside it, and
        /// OnActivityResult reads _file and keeps bitmap only until it is shown.
        /// </summary>
        public static class App
        {
            public static Java.IO.File _file;
            public static Java.IO.File _dir;
            public static Bitmap bitmap;
        }        
        string muestra=string.Empty;
        string gtin=string.Empty;
        /// <summary>
        /// Name of the last photo, built in TakeAPicture; GrabarMotivos and the save calls in
        /// OnActivityResult use it to tie reasons, amount and image to the same file.
        /// </summary>
        string nombreFile=string.Empty;
        string clase=string.Empty;
        string proveedor=string.Empty;
        string campaña=string.Empty;
        string usuario=string.Empty;
        /// <summary>
        /// Compared against "SI" throughout: that value switches the screen from reason checkboxes
        /// to ticket-amount entry and uses a separate picture folder.
        /// </summary>
        string rendiciongasto=string.Empty;
        string idsessionrelaciontiendagrupo=string.Empty;
        string observacion = string.Empty;
        /// <summary>
        /// Result text of the last FuncionesGrales save; only "OK" counts as success, and any other
        /// text is shown to the user as the error message.
        /// </summary>
        string respuesta=string.Empty;
        FuncionesGrales fgral = new FuncionesGrales();
        ImageView _imageView;
        ImageButton btnCamara;
        ImageButton btnguardar;
        ScrollView scrollObservacion;
        TextView nombreArchivo;
        TextView mensaje;
        TextView lblimporte;
        EditText importe;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            try
            {
                this.Window.SetFlags(WindowManagerFlags.KeepScreenOn, WindowManagerFlags.KeepScreenOn);
                // Every extra is read as a string; a missing extra leaves its field null, so
                // comparisons such as rendiciongasto == "SI" are simply false.
                muestra = Intent.GetStringExtra("muestra");
                gtin = Intent.GetStringExtra("gtin");

                campaña = Intent.GetStringExtra("campaña");
                usuario = Intent.GetStringExtra("iduser");
                clase = Intent.GetStringExtra("clase");
                proveedor = Intent.GetStringExtra("proveedor");
                rendiciongasto = Intent.GetStringExtra("RendicionGasto");

                idsessionrelaciontiendagrupo = Intent.GetStringExtra("idsessionrelaciontiendagrupo");

                ActionBar.SetDisplayShowHomeEnabled(false);
                ActionBar.SetDisplayShowTitleEnabled(true);
                ActionBar.SetBackgroundDrawable(new ColorDrawable(Color.ParseColor("#FF8200")));
                ActionBar.SetDisplayHomeAsUpEnabled(true);
                base.OnCreate(savedInstanceState);
                SetContentView(Resource.Layout.Main75);

                btnguardar = FindViewById<ImageButton>(Resource.Id.btnGuardarMotivos);
                btnCamara = FindViewById<ImageButton>(Resource.Id.cameraButton);
                scrollObservacion = FindViewById<ScrollView>(Resource.Id.ScrollObservacion);
                nombreArchivo = FindViewById<TextView>(Resource.Id.txtFile);
                mensaje = FindViewById<TextView>(Resource.Id.mensajefotofmg);
                lblimporte = FindViewById<TextView>(Resource.Id.lblimporterendiciongasto);
                importe = FindViewById<EditText>(Resource.Id.txtImporteRendicionGasto);

                // Must follow the FindViewById calls, since DeshabilitarBotones uses those views;
                // it starts the screen with only the placeholder image and the camera button
                // visible.
                DeshabilitarBotones();
                CargarMotivos();

                // Ticket mode only swaps the save button's image; the click handler is the same
                // GrabarMotivos, which branches on the same flag.
                if (rendiciongasto == "SI")
                {
                    Drawable d = ContextCompat.GetDrawable(base.ApplicationContext, Resource.Drawable.ConfirmarRendicionGasto);
                    btnguardar.SetImageDrawable(d);
                }

                btnguardar.Click += GrabarMotivos;

                // Without an app that answers ActionImageCapture, the camera button gets no click
                // handler and App._dir stays unset, so no photo can be taken.
                if (IsThereAnAppToTakePictures())
                {
                    CreateDirectoryForPictures();

                    btnCamara = FindViewById<ImageButton>(Resource.Id.cameraButton);
                    _imageView = FindViewById<ImageView>(Resource.Id.imageView75);
                    btnCamara.Click += TakeAPicture;
                }
            }
            catch (Exception ex)
            {
                // Any failure while building the screen is shown in a dialog; the activity stays
                // open with whatever views were set up before the exception.
                AlertDialog.Builder alert = new AlertDialog.Builder(this);
                alert.SetTitle("Error");
                alert.SetMessage(ex.Message.ToString());
                alert.SetNegativeButton("Cerrar", (senderAlert, args) =>
                {
                    return;
                });

                Dialog dialog = alert.Create();
                dialog.Show();

            }

        }


        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            // usuario must hold a number: Convert.ToInt32 turns a null string into 0 and throws
            // FormatException on other text, which is not caught here. The result is used as the
            // drawable id of the flag icon.
            int icono = fgral.Get_DescripcionPais(Convert.ToInt32(usuario));

            MenuInflater.Inflate(Resource.Menu.bandera_menu, menu);
            menu.FindItem(Resource.Id.micono).SetIcon(icono);
            return base.OnCreateOptionsMenu(menu);
        }

        /// <summary>
        /// Called by the save button after a photo was stored. In ticket mode it saves the typed
        /// amount for nombreFile; otherwise it joins the checked reasons and saves them. On success
        /// the camera button comes back and the form is hidden, ready for the next photo.
        /// </summary>
        private void GrabarMotivos(object sender, EventArgs eventArgs)
        {
            int cantidadMotivos = 0;
            observacion = string.Empty;
            try
            {
                if (rendiciongasto == "SI")
                {
                    // A blank amount hides the camera button, so the user has to fill in the
                    // amount before another photo can be taken.
                    if(importe.Text.Trim() == string.Empty)
                    {
                        btnCamara.Visibility = ViewStates.Gone;
                        AvisoInformacion("Debe ingresar el importe del ticket.");
                    }
                    else
                    {
                        respuesta = fgral.GuardarTicket(importe.Text, nombreFile);
                        if (respuesta != "OK")
                        {
                            AvisoError(respuesta);
                        }
                        else
                        {
                            btnCamara.Visibility = ViewStates.Visible;
                            DeshabilitarBotones();
                        }
                    }
                }
                else
                {
                    var radioGroup = FindViewById<RadioGroup>(Resource.Id.MotivosRadioGroup);

                    // Each child of the group is cast to CheckBox, as CargarMotivos only adds
                    // CheckBox views. Checked texts are joined with "-": checking ROTO and SUCIO
                    // gives "ROTO-SUCIO" and cantidadMotivos 2.
                    for (int i = 0; i < radioGroup.ChildCount; i++)
                    {
                        var child = radioGroup.GetChildAt(i);

                        var chk = (CheckBox)child;
                        if (chk.Checked)
                        {
                            if (observacion.Trim() == string.Empty)
                            {
                                observacion = chk.Text.ToString();
                            }
                            else
                            {
                                observacion += "-" + chk.Text.ToString();
                            }
                            cantidadMotivos += 1;
                        }
                    }
                    // With nothing checked the camera button is hidden, which forces at least one
                    // reason before the next photo.
                    if (cantidadMotivos == 0)
                    {
                        btnCamara.Visibility = ViewStates.Gone;
                        AvisoInformacion("Debe seleccionar al menos un motivo.");
                    }
                    else
                    {
                        respuesta = fgral.GuardarObservacion(observacion, nombreFile);
                        // Checks are cleared whether or not the save succeeded, so after a failure
                        // the user picks the reasons again.
                        ClearListaMotivosSeleccionados();

                        if (respuesta != "OK")
                        {
                            // Nothing was saved for this photo, so leaving stays blocked.
                            observacion = string.Empty;
                            AvisoError(respuesta);
                        }
                        else
                        {
                            btnCamara.Visibility = ViewStates.Visible;
                            DeshabilitarBotones();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // On an exception the camera button is shown again, so the user still has a way to
                // continue.
                btnCamara.Visibility = ViewStates.Visible;
                AvisoError(ex.Message.ToString());
            }
        }

        /// <summary>
        /// Shows mensaje in a dialog titled Error whose only button just closes it.
        /// </summary>
        public void AvisoError(string mensaje)
        {
            AlertDialog.Builder alert = new AlertDialog.Builder(this);
            alert.SetTitle("Error");
            alert.SetMessage(mensaje.ToString());

            alert.SetNegativeButton("Cerrar", (senderAlert, args) =>
            {
                return;
            });

            Dialog dialog = alert.Create();
            dialog.Show();
        }

        /// <summary>
        /// Same dialog as AvisoError, titled Información.
        /// </summary>
        public void AvisoInformacion(string mensaje)
        {
            AlertDialog.Builder alert = new AlertDialog.Builder(this);
            alert.SetTitle("Información");
            alert.SetMessage(mensaje.ToString());

            alert.SetNegativeButton("Cerrar", (senderAlert, args) =>
            {
                return;
            });

            Dialog dialog = alert.Create();
            dialog.Show();

        }

        /// <summary>
        /// Builds nombreFile from the Intent data plus the current time as ddMMyyyy_HHmmss, then
        /// starts the camera writing to that file. For sample M1, class C and GTIN G on day 5,
        /// month 3 at 09:07:03, the GTIN branch gives M1_C_G_0503yyyy_090703.png, where yyyy is the
        /// four-digit year.
        /// </summary>
        private void TakeAPicture(object sender, EventArgs eventArgs)
        {
            try
            {
                // The class values come from FuncionesGrales. The GTIN and illegible branches
                // build the same pattern, while any other class uses the supplier in place of the
                // GTIN.
                if (clase == fgral.TipoGtin() || clase == fgral.TipoGtinFaltanteFoto())
                {
                    nombreFile = muestra + "_" + clase + "_" + gtin + "_" + DateTime.Now.Day.ToString().PadLeft(2, '0') + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Year.ToString().PadLeft(4, '0') + "_" + DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0') + ".png";
                }
                else if (clase == fgral.TipoRendicionGasto())
                {
                    // The expense branch uses the session id instead of the sample and has no "_"
                    // between class and date, e.g. S9_C0503yyyy_090703.png.
                    nombreFile = idsessionrelaciontiendagrupo + "_" + clase + DateTime.Now.Day.ToString().PadLeft(2, '0') + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Year.ToString().PadLeft(4, '0') + "_" + DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0') + ".png";
                }
                else if (clase == fgral.TipoiLegible())
                {
                    nombreFile = muestra + "_" + clase + "_" + gtin + "_" + DateTime.Now.Day.ToString().PadLeft(2, '0') + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Year.ToString().PadLeft(4, '0') + "_" + DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0') + ".png";
                }
                else
                {
                    nombreFile = muestra + "_" + clase + "_" + proveedor + "_" + DateTime.Now.Day.ToString().PadLeft(2, '0') + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Year.ToString().PadLeft(4, '0') + "_" + DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0') + ".png";
                }

                // The file goes into App._dir. The camera app writes the full image there through
                // ExtraOutput, and request code 0 brings the result back to OnActivityResult.
                var intent = new Intent(MediaStore.ActionImageCapture);
                App._file = new Java.IO.File(App._dir, string.Format(nombreFile, Guid.NewGuid()));
                intent.PutExtra(MediaStore.ExtraOutput, Android.Net.Uri.FromFile(App._file));
                StartActivityForResult(intent, 0);

            }
            catch (Exception ex)
            {
                AlertDialog.Builder alert = new AlertDialog.Builder(this);
                alert.SetTitle("Error");
                alert.SetMessage(ex.Message.ToString());
                alert.SetNegativeButton("Cerrar", (senderAlert, args) =>
                {
                    return;
                });

                Dialog dialog = alert.Create();
                dialog.Show();

            }

        }

        /// <summary>
        /// Closes this activity and every activity below it in the same task.
        /// </summary>
        void Cerrar(object sender, EventArgs eventArgs)
        {
            FinishAffinity();
        }

        /// <summary>
        /// Picks the public Pictures subfolder for the current mode, keeping expense tickets and
        /// sample photos apart; Mkdirs also creates any missing parent folders. A failure is only
        /// shown in a dialog.
        /// </summary>
        private void CreateDirectoryForPictures()
        {
            try
            {
                if (rendiciongasto == "SI")
                {
                    App._dir = new Java.IO.File(Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryPictures), "ImagenesRendicionGastoConsumoMasivo");
                    if (!App._dir.Exists())
                    {
                        App._dir.Mkdirs();
                    }    
                }
                else
                {
                    App._dir = new Java.IO.File(Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryPictures), "ImagenesConsumoMasivo");
                    if (!App._dir.Exists())
                    {
                        App._dir.Mkdirs();
                    }
                }
            }
            catch (Exception ex)
            {
                AlertDialog.Builder alert = new AlertDialog.Builder(this);
                alert.SetTitle("Error");
                alert.SetMessage(ex.Message.ToString());
                alert.SetNegativeButton("Cerrar", (senderAlert, args) =>
                {
                    return;
                });

                Dialog dialog = alert.Create();
                dialog.Show();
            }
        }

        /// <summary>
        /// Rebuilds the reason list from GetObservaciones. Existing views are removed first, so
        /// calling it again does not duplicate boxes. Each CheckBox shows the upper-cased
        /// description and takes the reason ID as its view id.
        /// </summary>
        public void CargarMotivos()
        {
            try
            {
                IList<EntidadObservacion> lstmotivo = fgral.GetObservaciones();

                var radioGroup = FindViewById<RadioGroup>(Resource.Id.MotivosRadioGroup);
                radioGroup.ClearCheck();
                radioGroup.RemoveAllViews();

                CheckBox chk;
                foreach (EntidadObservacion tmotivo in lstmotivo)
                {
                    chk = new CheckBox(this);
                    chk.SetTextColor(global::Android.Graphics.Color.White);
                    Android.Graphics.Color color = Android.Graphics.Color.ParseColor("#00874F");
                    chk.ButtonTintList = Android.Content.Res.ColorStateList.ValueOf(color);
                    chk.TextSize = 16f;
                    chk.Text = tmotivo.DESCRIPCION.ToUpper();
                    chk.Id = tmotivo.ID;
                    chk.Click += (object sender, EventArgs e) =>
                    {
                        var checkBox = sender as CheckBox;
                        var checkBoxText = checkBox.Text;
                        var checkBoxId = checkBox.Id;
                    };
                    radioGroup.AddView(chk);
                }

                // For the missing-photo class the third reason is checked in advance. This needs
                // at least three reasons; with fewer, the cast yields null, setting Checked
                // throws, and AvisoError shows the message.
                if (clase == fgral.TipoGtinFaltanteFoto())
                {
                    var radioGroup2 = FindViewById<RadioGroup>(Resource.Id.MotivosRadioGroup);
                    var child = (CheckBox)radioGroup2.GetChildAt(2);
                    child.Checked = true;
                }
            }
            catch (Exception e)
            {
                AvisoError(e.Message.ToString());
                return;
            }
            finally
            {
                System.GC.Collect();
            }
        }

        /// <summary>
        /// Resets the screen to the waiting state: placeholder image, with the file name, amount,
        /// reasons, message and save button hidden. The camera button is not touched here, so
        /// callers set it themselves.
        /// </summary>
        public void DeshabilitarBotones()
        {
            _imageView = FindViewById<ImageView>(Resource.Id.imageView75);
            Drawable d = ContextCompat.GetDrawable(base.ApplicationContext, Resource.Drawable.SinImagen);
            _imageView.SetImageDrawable(d);

            nombreArchivo.Visibility = ViewStates.Gone;
            lblimporte.Visibility = ViewStates.Gone;
            importe.Visibility = ViewStates.Gone;
            scrollObservacion.Visibility = ViewStates.Gone;
            mensaje.Visibility = ViewStates.Gone;
            btnguardar.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Shows the entry form after a photo was stored: the amount field in ticket mode, the
        /// reason list and message otherwise. importe is emptied in both modes, so an earlier
        /// amount never carries over to a new photo.
        /// </summary>
        public void HabilitarBotones()
        {
            nombreArchivo.Visibility = ViewStates.Visible;
            if(rendiciongasto == "SI")
            {
                scrollObservacion.Visibility = ViewStates.Gone;
                mensaje.Visibility = ViewStates.Gone;

                lblimporte.Visibility = ViewStates.Visible;
                importe.Visibility = ViewStates.Visible;
                importe.Text = string.Empty;
                btnguardar.Visibility = ViewStates.Visible;
            }
            else
            {
                scrollObservacion.Visibility = ViewStates.Visible;
                mensaje.Visibility = ViewStates.Visible;
                lblimporte.Visibility = ViewStates.Gone;
                importe.Visibility = ViewStates.Gone;
                importe.Text = string.Empty;
                btnguardar.Visibility = ViewStates.Visible;
            }
        }

        /// <summary>
        /// Runs when the camera returns, whatever resultCode is. It broadcasts a media scan so the
        /// file shows in the gallery, then loads it scaled. When a bitmap comes back, it sends the
        /// file's bytes to the matching save call.
        /// </summary>
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            try
            {
                base.OnActivityResult(requestCode, resultCode, data);

                Intent mediaScanIntent = new Intent("android.intent.action.MEDIA_SCANNER_SCAN_FILE");
                var contentUri = Android.Net.Uri.FromFile(App._file);
                mediaScanIntent.SetData(contentUri);
                this.SendBroadcast(mediaScanIntent);

                // Bounds passed to the loader are the image view's current height and the screen
                // height in pixels.
                int height = Resources.DisplayMetrics.HeightPixels;
                int width = _imageView.Height;

                App.bitmap = BitmapHelpers.LoadAndResizeBitmap(App._file.Path, width, height);
                // When the loader returns null the screen is left as it was and nothing is saved.
                if (App.bitmap != null)
                {
                    byte[] bitMapData = fgral.Imagen_A_Bytes(App._file.Path.ToString());

                    nombreArchivo.Text = nombreFile;
                    // Ticket mode stores the image under the session id; otherwise it is stored
                    // under sample, class, supplier, GTIN and campaign.
                    if (rendiciongasto == "SI")
                    {
                        respuesta = fgral.GuardarImagenRendicionGastoRALLEVAN(idsessionrelaciontiendagrupo, nombreFile, bitMapData);
                    }
                    else
                    {
                        respuesta = fgral.GuardarImagenRALLEVAN(muestra, clase, proveedor, gtin, nombreFile, campaña, bitMapData);
                    }
                    

                    if (respuesta == "OK")
                    {
                        // The new photo has no reasons saved yet.
                        observacion = string.Empty;
                        HabilitarBotones();
                        _imageView.SetImageBitmap(App.bitmap);
                        // The static bitmap is released once it is on screen, so App does not keep
                        // holding it.
                        App.bitmap = null;
                    }
                    else
                    {
                        // On a failed save the form is hidden again and the error text is shown.
                        DeshabilitarBotones();
                        AvisoError(respuesta);
                    }
                }

                GC.Collect();
            }
            catch (Exception ex)
            {
                AvisoError(ex.Message.ToString());
            }
        }

        /// <summary>
        /// True when at least one activity can handle ActionImageCapture as a default-category
        /// intent.
        /// </summary>
        private bool IsThereAnAppToTakePictures()
        {
            Intent intent = new Intent(MediaStore.ActionImageCapture);
            IList<Android.Content.PM.ResolveInfo> availableActivities =
                PackageManager.QueryIntentActivities(intent, Android.Content.PM.PackageInfoFlags.MatchDefaultOnly);
            return availableActivities != null && availableActivities.Count > 0;
        }

        /// <summary>
        /// The hardware back button does nothing, so the home arrow, with its checks in
        /// OnOptionsItemSelected, is the only way to leave.
        /// </summary>
        public override void OnBackPressed()
        {
        }

        /// <summary>
        /// Unchecks every reason; each child is cast to CheckBox, as in GrabarMotivos.
        /// </summary>
        public void ClearListaMotivosSeleccionados()
        {
            var radioGroup = FindViewById<RadioGroup>(Resource.Id.MotivosRadioGroup);
            for (int i = 0; i < radioGroup.ChildCount; i++)
            {
                var child = (CheckBox)radioGroup.GetChildAt(i);
                child.Checked = false;
            }
        }

        /// <summary>
        /// Home arrow handler: it leaves only when the data for the current photo is complete, and
        /// returning false keeps the user here with a toast.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Android.Resource.Id.Home:
                    //Si es producto iLegible y seleccionó los motivos pero al Toque de flecha que va para atrás no tomó la foto--> Surgirá un mensaje que le recordará que la foto es necesaria.
                    if (clase == fgral.TipoiLegible())
                    {
                        if (nombreArchivo.Text == null || nombreArchivo.Text == string.Empty)
                        {
                            Toast.MakeText(this, "Para un Producto Ilegible debe tomar una fotografía.", ToastLength.Short).Show();
                            return false;
                        }
                        else
                        {
                            Finish();
                            return true;
                        }
                    }
                    else
                    {
                        // Expense mode blocks leaving only while a photo name is shown and the
                        // amount box is blank.
                        if (clase == fgral.TipoRendicionGasto())
                        {
                            if (importe.Text.Trim() == string.Empty && nombreArchivo.Text != string.Empty)
                            {
                                Toast.MakeText(this, "Debe ingresar el importe del ticket.", ToastLength.Short).Show();
                                return false;
                            }
                            else
                            {
                                Finish();
                                return true;
                            }
                        }
                        else
                        {
                            // observacion holds the reasons GrabarMotivos saved for the current
                            // photo (a new photo or a failed save empties it), so leaving is
                            // allowed only once reasons have been saved for the photo taken.
                            if (observacion == string.Empty && nombreArchivo.Text != string.Empty)
                            {
                                Toast.MakeText(this, "Debe seleccionar al menos un motivo.", ToastLength.Short).Show();
                                return false;
                            }
                            else
                            {
                                Finish();
                                return true;
                            }
                        }
                    }
            }
            // Other menu items, such as the flag icon, go to the base handler.
            return base.OnOptionsItemSelected(item);
        }

    }
}
