/*
 * Shows a sample's relevamiento totals, passed in as intent extras, next to the chain, local and
 * date read from its schedule, and gathers the contact fields for the report. The filter button
 * offers a popup menu whose matching entry opens a dialog that sets the visit comment kept in
 * observacion. The send button runs the totals check and validacionDatosMails, then asks for
 * confirmation. The OK button builds an EntradaInformeRelevamiento from the extras, the schedule,
 * the comment and the contact fields, and calls the web service asynchronously under a progress
 * spinner. The completion handler dismisses the spinner and shows the result; on success it offers
 * to open the schedule screen.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Content.PM;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics.Drawables;
using Android.Graphics;
using System.IO;
using com.dalviren.consumomasivo.Funciones_Genericas;
using com.dalviren.consumomasivo.Entidades;
using com.dalviren.consumomasivo.Activity_MenuPpalRALLEVAN;
using com.dalviren.consumomasivo.Activity_Cronograma;
using System.Text.RegularExpressions;
using com.dalviren.consumomasivo.ImportService;

namespace com.dalviren.consumomasivo.Activity_InformeRelevamineto
{
    [Activity(Label = "Consumo Masivo", ScreenOrientation = ScreenOrientation.Portrait)]
    public class InformeRelevamientoActivity_tc25 : Activity
    {
        /// <summary>
        /// Holds the comment to send; the comment dialog replaces it, and it is uppercased when the
        /// report is built.
        /// </summary>
        string observacion = "Sin comentario de la visita";
        string vTipo = string.Empty;
        string vIduser = string.Empty;
        string vMuestra = string.Empty;
        string vIocal = string.Empty;
        string vCadena = string.Empty;
        string vPerfil = string.Empty;
        string vMediciones = string.Empty;
        string vLeidos = string.Empty;
        string vFaltantes = string.Empty;
        string vPorcentaje = string.Empty;
        /// <summary>
        /// Always "1" after OnCreate; sent unchanged as idpais.
        /// </summary>
        string vPais = string.Empty;
        /// <summary>
        /// The "descadena" extra is read into this field, then overwritten in OnCreate with chain +
        /// "(" + local + ")", e.g. "Chain(Store 12)".
        /// </summary>
        string vDesCadena = string.Empty;

        ImageView imagen;
        TextView cadena;
        TextView fecha;
        TextView muestra;
        TextView mediciones;
        TextView leidos;
        TextView faltantes;
        TextView porcentajeZALVITIA;
        ImageButton btnEnviarInforme = null;
        ImageButton btnFiltro;
        TextView observaciones;
        /// <summary>
        /// Created anew by each confirmed send and dismissed by the completion handler or by the
        /// send's catch block.
        /// </summary>
        ProgressDialog progress;

        EditText nombreApellido;
        EditText posicion;
        EditText telefono;
        EditText email;

        FuncionesGrales fnGrales = new FuncionesGrales();

        /// <summary>
        /// The whole setup is inside one try, so a failure shows the error dialog and leaves every
        /// view after the failing step unbound.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            try
            {
                // keep screen on
                Window.SetFlags(WindowManagerFlags.KeepScreenOn, WindowManagerFlags.KeepScreenOn);

                vTipo = Intent.GetStringExtra("tipo");
                vIduser = Intent.GetStringExtra("iduser");
                vPerfil = Intent.GetStringExtra("perfil");
                vMuestra = Intent.GetStringExtra("muestra");
                vMediciones = Intent.GetStringExtra("mediciones");
                vLeidos = Intent.GetStringExtra("leidos");
                vFaltantes = Intent.GetStringExtra("faltantes");
                vPorcentaje = Intent.GetStringExtra("porcentaje");
                vDesCadena = Intent.GetStringExtra("descadena");
                vPais = "1";

                ActionBar.SetDisplayShowHomeEnabled(false);
                ActionBar.SetDisplayShowTitleEnabled(true);
                ColorDrawable colorDrawable = new ColorDrawable(Color.ParseColor("#FF8200"));
                ActionBar.SetBackgroundDrawable(colorDrawable);
                ActionBar.SetDisplayHomeAsUpEnabled(true);

                // Action bar settings are applied before base.OnCreate; the Home arrow is handled
                // in OnOptionsItemSelected.
                base.OnCreate(savedInstanceState);

                // The schedule supplies the chain, local and date; a null result throws on the
                // next line and lands in the catch.
                EntidadCronograma eCronograma = fnGrales.GetCronogramaPorMuestra(vMuestra);

                vDesCadena = eCronograma.DesCadena + "(" +  eCronograma.DescLocal + ")";

                SetContentView(Resource.Layout.frmInformeRelevamiento);

                imagen = FindViewById<ImageView>(Resource.Id.imgPopinformegenrelevamiento);

                cadena = FindViewById<TextView>(Resource.Id.txtfmginfor_cadenavisita_pop);
                muestra = FindViewById<TextView>(Resource.Id.txtfmginfor_idmuestra_pop);
                fecha = FindViewById<TextView>(Resource.Id.txtfmginfor_fecha_pop);
                btnEnviarInforme = FindViewById<ImageButton>(Resource.Id.btnInformerelevam);
                btnEnviarInforme.Click += BtnEnviarInforme_Click;
                btnFiltro = FindViewById<ImageButton>(Resource.Id.btnFiltroinforme);

                nombreApellido = FindViewById<EditText>(Resource.Id.txtRNombreApellido);
                posicion = FindViewById<EditText>(Resource.Id.txtRPosicion);
                email = FindViewById<EditText>(Resource.Id.txtREmail);
                telefono = FindViewById<EditText>(Resource.Id.txtRTelefono);

                mediciones = FindViewById<TextView>(Resource.Id.txtfmginfor_mediciones_pop);
                leidos = FindViewById<TextView>(Resource.Id.txtfmginfor_leidos_pop);
                faltantes = FindViewById<TextView>(Resource.Id.txtfmginfor_faltantes_pop);
                porcentajeZALVITIA = FindViewById<TextView>(Resource.Id.txtfmginfor_zalvitia_pop);

                // These TextViews are read back and parsed as integers by the send button's totals
                // check. The percentage only gets a suffix, e.g. "85" shows as "85 %".
                muestra.SetText(vMuestra, TextView.BufferType.Normal);
                cadena.SetText(vDesCadena, TextView.BufferType.Editable);
                fecha.SetText(eCronograma.Fecha_Relgs1, TextView.BufferType.Editable);
                mediciones.SetText(vMediciones, TextView.BufferType.Normal);
                leidos.SetText(vLeidos, TextView.BufferType.Normal);
                faltantes.SetText(vFaltantes, TextView.BufferType.Normal);
                porcentajeZALVITIA.SetText(vPorcentaje+ " %" , TextView.BufferType.Normal);

                // Builds a new PopupMenu on every tap. Only the item whose trimmed, uppercased
                // title equals fnGrales.ItemInformeRelevamiento() opens the comment dialog; other
                // items do nothing.
                btnFiltro.Click += (s, arg) =>
                {
                    PopupMenu p = new PopupMenu(this, btnFiltro);
                    p.Inflate(Resource.Menu.popupemnu); //aca le asignamos el .xml en el cual tenemos la lista de
                                                        //las opciones a mostrar
                    p.MenuItemClick += (s1, arg1) =>
                    {
                        //en el arg pasamos la posicion seleccionada
                        if (arg1.Item.TitleFormatted.ToString().Trim().ToUpper() == fnGrales.ItemInformeRelevamiento().ToString())
                        {
                            AbrirPopUpObservaciones();
                        }
                    };

                    p.DismissEvent += (s2, arg2) =>
                    {
                        //cuando se nos vaya a cerrar el PopUp
                    };

                    p.Show(); //ya para finalizar mostramos el PopUp
                };
            }
            catch (Exception err)
            {
                AvisoError(err.Message.ToString());
            }
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            // Icon resource id for the user's country; a non-numeric vIduser throws here, outside
            // any catch.
            int iconoPais = fnGrales.Get_DescripcionPais(Convert.ToInt32(vIduser));

            MenuInflater.Inflate(Resource.Menu.menufmgosa, menu);

            var item = menu.FindItem(Resource.Id.menu_pais);
            item.SetIcon(iconoPais);

            return base.OnCreateOptionsMenu(menu);
        }

        private void BtnEnviarInforme_Click(object sender, EventArgs e)
        {
            try
            {
                // This is a consistency check on the displayed totals: read plus missing must
                // equal measurements, e.g. 7 + 3 = 10. A non-numeric field throws, and the catch
                // below shows its message.
                if ((Convert.ToInt32(faltantes.Text) + Convert.ToInt32(leidos.Text)) != Convert.ToInt32(mediciones.Text))
                {
                    AvisoError("La sumatoria de (leidos + faltantes) debe ser igual al total de mediciones, avise a sistemas");
                }
                else
                {
                    // The validator returns "OK" or the message to show, so its text doubles as
                    // the user-facing reason.
                    String valida = validacionDatosMails();
                    if (valida == "OK")
                    {
                        AbrirPopUpInformeRelevamiento();
                    }
                    else
                    {
                        AvisoInformacion(valida);
                    }
                }
            }
            catch (System.Exception ex)
            {
                AvisoError(ex.Message.ToString());
            }
        }

        public void AvisoError(String error)
        {
            Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(this);

            alert.SetTitle("Error");
            alert.SetMessage(error.ToString());
            alert.SetNegativeButton("Cerrar", delegate
            {
            });

            Dialog dialog = alert.Create();
            dialog.Show();
        }

        /// <summary>
        /// Returns "OK" or a message to show. The emptiness test compares to string.Empty exactly,
        /// so fields holding only spaces pass.
        /// </summary>
        public String validacionDatosMails()
        {
            try
            {
                if (nombreApellido.Text == string.Empty || telefono.Text == string.Empty || posicion.Text == string.Empty || email.Text == string.Empty)
                {
                    return "Debe ingresar todos los campos para el envio del informe (Nombre y Apellido - Teléfono - Email - Posición).";
                }
                else if (Regex.IsMatch(email.Text, @"^([a-zA-Z0-9_\.\-])+\@(([a-zA-Z0-9\-])+\.)+([a-zA-Z0-9]{2,4})+$") == false)
                {
                    return "Email invalido.";
                }
                else
                {
                    return "OK";
                }
            }
            catch (System.Exception je)
            {
                // Any exception text becomes the result, and since it is not "OK" the caller shows
                // it as information.
                return je.Message.ToString();
            }
        }

        public void AbrirPopUpObservaciones()
        {
            // The comment is cleared first, and Cancel puts back the one held before (at first
            // the field initializer's default).
            string observacionAnterior = observacion;
            observacion = string.Empty;

            View view = LayoutInflater.Inflate(Resource.Layout.comentariofmg, null);

            AlertDialog.Builder alert = new AlertDialog.Builder(this);

            alert.SetView(view);

            alert.SetTitle("Comentario Inf. Relevamiento.");

            // Rebound to the freshly inflated view on every opening, so the OK handler reads this
            // dialog's text box.
            observaciones = view.FindViewById<TextView>(Resource.Id.txtComentarioZALVITIA);


            alert.SetPositiveButton("OK", (senderAlert, args) =>
            {
                if (observaciones.Text == string.Empty)
                {
                    // This default ends with a period, while the field initializer does not. The
                    // text sent therefore depends on which path set it.
                    observacion = "Sin comentario de la visita.";
                }
                else
                {
                    // Stored uppercased; the second ToUpper when sending leaves it unchanged.
                    observacion = observaciones.Text.ToUpper();
                    Toast toast = Toast.MakeText(this, "Comentario de visita guardado.", ToastLength.Short);
                    toast.SetGravity(GravityFlags.CenterVertical | GravityFlags.CenterHorizontal, 0, 0);
                    toast.Show();
                }
            });

            alert.SetNegativeButton("Cancelar", (senderAlert, args) =>
            {
                // observacion is still empty at this point because it was cleared when the dialog
                // opened, so Cancel restores the earlier comment.
                if (observacion.Trim() == string.Empty)
                {
                    observacion = observacionAnterior;
                }
            });

            Dialog dialog = alert.Create();
            dialog.Show();
        }

        public void AvisoInformacion(String mensaje)
        {
            Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(this);

            alert.SetTitle("Información");
            alert.SetMessage(mensaje.ToString());
            alert.SetNegativeButton("Cerrar", delegate
            {
            });

            Dialog dialog = alert.Create();
            dialog.Show();
        }

        /// <summary>
        /// Ok opens the schedule screen with user, type and profile (not the sample) and keeps this
        /// activity alive; Cerrar just closes the dialog.
        /// </summary>
        public void AvisoInformacionRelevamiento(String mensaje)
        {
            Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(this);

            alert.SetTitle("Información");
            alert.SetMessage(mensaje.ToString());
            alert.SetPositiveButton("Ok", delegate
            {
                Intent intent_c = new Intent(this, typeof(CronogramaActivity));

                intent_c.PutExtra("iduser", vIduser);
                intent_c.PutExtra("tipo", vTipo);
                intent_c.PutExtra("perfil", vPerfil);
                StartActivity(intent_c);
            });
            alert.SetNegativeButton("Cerrar", delegate
            {
            });

            Dialog dialog = alert.Create();
            dialog.Show();
        }

        /// <summary>
        /// Without a call to base, the back key does nothing; leaving is through the up arrow or
        /// the success dialog.
        /// </summary>
        public override void OnBackPressed()
        {

        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Android.Resource.Id.Home:
                    // The up arrow goes to the main menu and clears this task through
                    // NuevaInstancia.
                    NuevaInstancia();
                    return true;
                default:
                    return base.OnOptionsItemSelected(item);
            }
        }

        /// <summary>
        /// Passes the same four extras the main menu needs, then FinishAffinity closes this
        /// activity and those beneath it in the task with the same affinity.
        /// </summary>
        public void NuevaInstancia()
        {
            Intent intent = new Intent(this, typeof(MenuPpalRalleVanActivity));

            intent.PutExtra("iduser", vIduser);
            intent.PutExtra("tipo", vTipo);
            intent.PutExtra("perfil", vPerfil);
            intent.PutExtra("muestra", vMuestra);

            this.StartActivity(intent);
            this.FinishAffinity();
        }

        /// <summary>
        /// Shows the confirmation dialog; a new service client is created on each call, so
        /// completion handlers attach to that client only and do not pile up across attempts.
        /// </summary>
        public void AbrirPopUpInformeRelevamiento()
        {
            ImportService.ImportService ws = new ImportService.ImportService();

            View view = LayoutInflater.Inflate(Resource.Layout.informerelevamientocreate, null);

            AlertDialog.Builder alert = new AlertDialog.Builder(this);

            alert.SetView(view);

            alert.SetTitle("Informe de Relevamiento.");

            TextView muestra = view.FindViewById<TextView>(Resource.Id.txtMuestraP);
            TextView textopregunta = view.FindViewById<TextView>(Resource.Id.txtinforme_relevamiento);

            muestra.SetText("Maestro: " + vMuestra, TextView.BufferType.Editable);
            textopregunta.SetText("Esta seguro de generar el Informe del Relevamiento.", TextView.BufferType.Editable);


            alert.SetPositiveButton("OK", (senderAlert, args) =>
            {
                try
                {

                    // Non-cancelable spinner, so the user cannot act until the completion handler
                    // or the catch below dismisses it.
                    progress = new ProgressDialog(this);
                    progress.Indeterminate = true;
                    progress.SetProgressStyle(ProgressDialogStyle.Spinner);
                    progress.SetMessage("Procesando, espere por favor...");
                    progress.SetCancelable(false);
                    progress.Show();

                    // The schedule is read again at confirmation time to supply the chain,
                    // campaign and local ids.
                    EntidadCronograma eCronograma = fnGrales.GetCronogramaPorMuestra(vMuestra);

                    EntradaInformeRelevamiento entradaInforme = new EntradaInformeRelevamiento();
                    entradaInforme.Muestra = vMuestra;
                    entradaInforme.Cadena = eCronograma.IdCadena.Trim();
                    entradaInforme.Campania = eCronograma.Campania;
                    entradaInforme.Local = eCronograma.IdLocaL;
                    // The counts come from the intent strings; they match the TextViews checked
                    // earlier because those were filled from the same strings.
                    entradaInforme.Mediciones = vMediciones;
                    entradaInforme.Leidos = vLeidos;
                    entradaInforme.Faltantes = vFaltantes;
                    entradaInforme.PorcentjeZALVITIA = vPorcentaje;
                    entradaInforme.Comentario = observacion.ToString().ToUpper();
                    entradaInforme.NombreApellido = nombreApellido.Text.ToString().ToUpper();
                    entradaInforme.Posicion = posicion.Text.ToString().ToUpper();
                    // Contact fields are sent uppercased, including the email that was validated
                    // in its original case.
                    entradaInforme.Email = email.Text.ToString().ToUpper();
                    entradaInforme.Telefono = telefono.Text.ToString().ToUpper();
                    entradaInforme.idpais = vPais;
                    entradaInforme.DescCadena = vDesCadena;

                    ws.EnviarInformeRelevamientoAsync(entradaInforme);

                    // The completion handler reports the outcome; nothing after the async call
                    // waits for it.
                    ws.EnviarInformeRelevamientoCompleted += new EnviarInformeRelevamientoCompletedEventHandler(ws_EnviarInformeRelevamientoCompleted);
                }
                catch (System.Exception erro)
                {
                    progress.Dismiss();
                    AvisoError(erro.Message.ToString());
                }
                finally
                {
                    GC.Collect();
                }
            });

            alert.SetNegativeButton("Cancelar", (senderAlert, args) =>
            {
            });

            Dialog dialog_d = alert.Create();
            dialog_d.Show();
        }

        /// <summary>
        /// Dismisses the spinner in finally on every path. A null Result shows no message, "OK"
        /// offers the schedule screen, and any other Mensaje is shown as it stands.
        /// </summary>
        private void ws_EnviarInformeRelevamientoCompleted(object sender, EnviarInformeRelevamientoCompletedEventArgs e)
        {
            try
            {
                if (e.Result != null)
                {
                    if (e.Result.Mensaje == "OK")
                    {
                        AvisoInformacionRelevamiento("El informe de relevamiento se ha guardado y se ha enviado por mail correctamente.");
                    }
                    else
                    {
                        AvisoInformacion(e.Result.Mensaje);
                    }
                }
            }
            catch (System.Exception er)
            {
                progress.Dismiss();
                AvisoError(er.Message.ToString());
            }
            finally
            {
                progress.Dismiss();
            }
        }
    }
}
