/*
 * Shows the survey report screen for one sample and sends that report to a web service. OnCreate
 * reads the user, sample and count values from the launching Intent and looks up the schedule
 * entry for the sample to show the chain, store and date. A popup menu lets the user write a visit
 * comment. Sending first checks that read plus missing equals the measurement total and that the
 * contact fields are valid. It then asks for confirmation and sends an EntradaInformeRelevamiento
 * through ImportService asynchronously while a spinner blocks input. The completion handler closes
 * the spinner and reports the service message; the Up item returns to the main menu.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Util;
using System;
using System.Text.RegularExpressions;

using com.dalviren.consumomasivo.Funciones_Genericas;
using com.dalviren.consumomasivo.Entidades;
using com.dalviren.consumomasivo.Context;



using com.dalviren.consumomasivo.ImportService;

using System.Web;





using Android.Net;


using Android.Graphics;
using Android.Graphics.Drawables;



namespace com.dalviren.consumomasivo.Activity_InformeRelevamineto
{
    /// <summary>
    /// Locking to portrait means turning the device does not recreate the activity, so the typed
    /// contact fields keep their values.
    /// </summary>
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, Label = "Consumo Masivo")]	
  
    public class InformeRelevamientoActivity : Activity
    {
        private ImageView imagen;
        private TextView cadena;
        private TextView fecha;
   
        private TextView muestra;
     
        private TextView mediciones;
        private TextView leidos;
        private TextView faltantes;
        private TextView porcentajeZALVITIA;

        private ImageButton btnEnviarInforme;
        /// <summary>
        /// Visit comment that goes into the report, upper-cased when the report is built; only
        /// AbrirPopUpObservaciones changes it.
        /// </summary>
        private string observacion = "Sin comentario de la visita";
        private ImageButton btnFiltro;
        private TextView observaciones;
        /// <summary>
        /// Created only once a send is confirmed, and dismissed by the completion handler or by the
        /// send's catch block.
        /// </summary>
        ProgressDialog progress = null;

        /// <summary>
        /// Values copied from the Intent extras in OnCreate; a missing extra leaves null. The
        /// identity values are passed on to the next activity, and the counts are both shown and
        /// sent.
        /// </summary>
        private string vTipo = string.Empty;
        private string vIduser = string.Empty;
        private string vMuestra = string.Empty;
        private string vIocal = string.Empty;
        private string vCadena = string.Empty;
        private string vPerfil = string.Empty;

        private string vMediciones = string.Empty;
        private string vLeidos = string.Empty;
        private string vFaltantes = string.Empty;
        private string vPorcentaje = string.Empty;

        /// <summary>
        /// Set to "1" in OnCreate and sent as idpais.
        /// </summary>
        private string vPais = string.Empty;

        private EditText nombreApellido;
        private EditText posicion;
        private EditText telefono;
        private EditText email;

        /// <summary>
        /// The "descadena" extra read into this field is overwritten right after by the label built
        /// from the schedule entry, and that label is what gets sent as DescCadena.
        /// </summary>
        private string vDesCadena = string.Empty;

        DataContext contexto = new DataContext();
        /// <summary>
        /// Provides the schedule lookup by sample, the country icon resource and the title of the
        /// comment menu item.
        /// </summary>
        FuncionesGrales fnGrales = new FuncionesGrales();


        protected override void OnCreate(Bundle savedInstanceState)
        {
            try
            {
                // Keeps the display awake while the screen is open.
                Window.AddFlags(Android.Views.WindowManagerFlags.KeepScreenOn);

                vTipo = Intent.GetStringExtra("tipo");
                vIduser = Intent.GetStringExtra("iduser");
                vPerfil = Intent.GetStringExtra("perfil");
                

                vMuestra = Intent.GetStringExtra("muestra");

                vMediciones = Intent.GetStringExtra("mediciones");
                vLeidos = Intent.GetStringExtra("leidos");
                vFaltantes = Intent.GetStringExtra("faltantes");
                vPorcentaje = Intent.GetStringExtra("porcentaje");

                vPais = "1";


                vDesCadena = Intent.GetStringExtra("descadena");

                // Enabling the Up arrow here makes it appear as the Android.Resource.Id.Home item
                // that OnOptionsItemSelected handles.
                ActionBar.SetDisplayShowHomeEnabled(false);
                ActionBar.SetDisplayShowTitleEnabled(true);
                ActionBar.SetBackgroundDrawable(new ColorDrawable(Color.ParseColor("#FF8200")));
                ActionBar.SetDisplayHomeAsUpEnabled(true);

                base.OnCreate(savedInstanceState);

                // Builds the label from chain name and store, e.g. chain "X" and store "Y" give
                // "X(Y)".
                EntidadCronograma cronogramaO = fnGrales.GetCronogramaPorMuestra(vMuestra);
                vDesCadena = cronogramaO.DesCadena + "(" + cronogramaO.DescLocal + ")";

            
        
                // The layout must be set before the FindViewById calls below, or they find no
                // views.
                SetContentView(Resource.Layout.InformeRelevamiento);

                imagen = FindViewById(Resource.Id.imgPais) as ImageView;
                cadena = FindViewById(Resource.Id.txtCadena1) as TextView;
                muestra = FindViewById(Resource.Id.txtMuestra1) as TextView;
                fecha = FindViewById(Resource.Id.txtFechaLocal1) as TextView;

                btnEnviarInforme = FindViewById(Resource.Id.btnEnviarInforme) as ImageButton;

                
                btnFiltro = FindViewById(Resource.Id.btnfiltro1) as ImageButton;

                nombreApellido = FindViewById(Resource.Id.txtNombApell) as EditText;
                posicion = FindViewById(Resource.Id.txtPosicion) as EditText;
                email = FindViewById(Resource.Id.txtEmail) as EditText;
                telefono = FindViewById(Resource.Id.txtTelefono) as EditText;

                btnEnviarInforme.Click += BtnEnviarInforme_Click;

                mediciones = FindViewById(Resource.Id.txtMediciones) as TextView;
                leidos = FindViewById(Resource.Id.txtLeidos) as TextView;
                faltantes = FindViewById(Resource.Id.txtFaltantes) as TextView;
                porcentajeZALVITIA = FindViewById(Resource.Id.txtPorcentaje) as TextView;

                muestra.SetText(vMuestra, TextView.BufferType.Normal);
                cadena.SetText(vDesCadena, TextView.BufferType.Editable);
                fecha.SetText(cronogramaO.Fecha_Relgs1, TextView.BufferType.Editable);

                mediciones.SetText(vMediciones, TextView.BufferType.Normal);
                leidos.SetText(vLeidos, TextView.BufferType.Normal);
                faltantes.SetText(vFaltantes, TextView.BufferType.Normal);
                // The " %" suffix is only on screen; the report sends vPorcentaje without it.
                porcentajeZALVITIA.SetText(vPorcentaje + " %", TextView.BufferType.Normal);

               

                // A fresh PopupMenu is built on each tap, so its handlers are attached once per
                // menu shown.
                btnFiltro.Click += delegate
                {
                    Android.Widget.PopupMenu pp = new Android.Widget.PopupMenu(this, btnFiltro);
                    pp.Inflate(Resource.Menu.context);

                    pp.MenuItemClick += delegate(object s1, PopupMenu.MenuItemClickEventArgs arg1){

                        // The item title is trimmed and upper-cased before it is compared with the
                        // expected title; any other item does nothing.
                        if(arg1.Item.TitleFormatted.ToString().Trim().ToUpper() == fnGrales.ItemInformeRelevamiento().ToString())
                        {
                            AbrirPopUpObservaciones();
                        }
                    
                    };

                    pp.DismissEvent += delegate(object s2, PopupMenu.DismissEventArgs arg2){

                    };

                    pp.Show();

                
                };

            } catch (Exception e) {
                // An exception here shows its message in a dialog, and the activity stays open
                // with whichever views were already bound.
                AvisoError (e.Message.ToString());
            }
        }

        public override bool OnCreateOptionsMenu(IMenu menu){

            // Convert.ToInt32 turns a null id into 0. The returned int is used as a drawable
            // resource id for the search item's icon.
            int res = fnGrales.Get_DescripcionPais(Convert.ToInt32(vIduser));
            MenuInflater.Inflate(Resource.Menu.main, menu);

            menu.FindItem(Resource.Id.action_search).SetIcon(res);

            return base.OnCreateOptionsMenu(menu);


        }

        private void BtnEnviarInforme_Click(object sender, EventArgs e)
        {
            try
            {

                // These are the displayed texts, which carry the same values as the extras. With
                // 10 measurements, 7 read and 3 missing, 7 + 3 = 10 and the report may go on. 7 +
                // 2 blocks it. Non-numeric text throws and its message is shown below.
                Int32 sumar = Convert.ToInt32(faltantes.Text) + Convert.ToInt32(leidos.Text);
                Int32 medic = Convert.ToInt32(mediciones.Text);

                if(sumar != medic)
                {
                    AvisoError("La sumatoria de (leidos + faltantes) debe ser igual al total de mediciones, avise a sistemas");
                    return;
                }

                // Returns "OK" or a message to show; the send only goes ahead on "OK".
                string valida_mail = validacionDatosMails();

                if (valida_mail == "OK")
                {
                    AbrirPopUpInformeRelevamiento();
                }
                else
                {
                    AvisoInformacion(valida_mail);                   
                }
            }
            catch (Exception s)
            {
                AvisoError(s.Message.ToString());
            }
        }

        /// <summary>
        /// Shows a modal alert whose only button just closes it.
        /// </summary>
        public void AvisoError(string error)
        {
            AlertDialog.Builder alert = new AlertDialog.Builder(this);
            alert.SetTitle("Error");
            alert.SetMessage(error.ToString());
            alert.SetNegativeButton("Cerrar", (senderAlert, args) =>
            {

            });
            Dialog dialog = alert.Create();
            dialog.Show();
        }

        public string validacionDatosMails()
        {
            try
            {
                

                // Only an exactly empty field is rejected, so text made of spaces counts as
                // filled.
                if (nombreApellido.Text == string.Empty || telefono.Text == string.Empty || posicion.Text == string.Empty ||
                   email.Text == string.Empty)
                {
                    return "Debe ingresar todos los campos para el envio del informe (Nombre y Apellido - Teléfono - Email - Posición).";
                }
                else
                {
                    Match match = Regex.Match(email.Text, @"^([a-zA-Z0-9_\.\-])+\@(([a-zA-Z0-9\-])+\.)+([a-zA-Z0-9]{2,4})+$");
                    if (!match.Success)
                    {
                        return "Email invalido.";
                    }
                }

                return "OK";               

            }
            catch (Exception e)
            {
                // Any exception message comes back instead of "OK", so the caller shows it as
                // information and does not send.
                return e.Message.ToString();
            }
        }


        public void AbrirPopUpObservaciones()
        {
            // The comment is cleared while the popup is open. Cancel then puts back the one held
            // before (at first the default). OK with empty text stores the default with a trailing
            // period.
            string observacionAnterior = observacion;
            observacion = string.Empty; 

            View view = LayoutInflater.Inflate(Resource.Layout.PopupObservacion, null);
            AlertDialog.Builder alert = new AlertDialog.Builder(this);
            alert.SetView(view);
            alert.SetTitle("Comentario Inf. Relevamiento.");

            // The field now points at the text box of this popup, and the OK handler reads it when
            // pressed.
            observaciones = view.FindViewById<TextView>(Resource.Id.txtObservaciones);

            alert.SetPositiveButton("OK", (senderAlert, args) =>
            {
                if (observaciones.Text == string.Empty)
                {
                    observacion = "Sin comentario de la visita.";

                }
                else
                {
                    // Non-empty text is stored upper-cased, and only then does the confirmation
                    // toast appear.
                    observacion = observaciones.Text.ToUpper();

                    Toast suceso = Toast.MakeText(this, "Comentario de visita guardado.", ToastLength.Short);
                    suceso.SetGravity(GravityFlags.Center, 0, 0);
                    suceso.Show();
                }
            });


            alert.SetNegativeButton("Cancelar", (senderAlert, args) =>
            {
                if (observacion.Trim() == string.Empty)
                {
                    observacion = observacionAnterior;
                }

            });
            Dialog dialog = alert.Create();
            dialog.Show();
        }


        public void AvisoInformacion(string mensaje)
        {
            AlertDialog.Builder alert = new AlertDialog.Builder(this);
            alert.SetTitle("Información");
            alert.SetMessage(mensaje.ToString());
            alert.SetNegativeButton("Cerrar", (senderAlert, args) =>
            {

            });
            Dialog dialog = alert.Create();
            dialog.Show();
        }

        /// <summary>
        /// Shown after a successful send. Ok opens the schedule screen with user, type and profile
        /// and does not finish this activity; Cerrar only closes the dialog.
        /// </summary>
        public void AvisoInformacionRelevamiento(string mensaje)
        {
            AlertDialog.Builder alert = new AlertDialog.Builder(this);
            alert.SetTitle("Información");
            alert.SetMessage(mensaje.ToString());
            alert.SetPositiveButton("Ok", (senderAlert, args) =>
            {
                Intent intent_c = new Intent(this, typeof(Activity_Cronograma.CronogramaActivity));
                intent_c.PutExtra("iduser", vIduser);
                intent_c.PutExtra("tipo", vTipo);
                intent_c.PutExtra("perfil", vPerfil);
                
                this.StartActivity(intent_c);
            });

            alert.SetNegativeButton("Cerrar", (senderAlert, args) =>
            {
            });
            Dialog dialog = alert.Create();
            dialog.Show();
        }

        /// <summary>
        /// Left empty so the back key does nothing; the screen is left through the Up item or the
        /// dialog after a successful send.
        /// </summary>
        public override void OnBackPressed()
        {
    
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {

            int res = item.ItemId;

            switch (res)
            {

                // The action bar home/Up item, which is enabled in OnCreate.
                case Android.Resource.Id.Home:
                    NuevaInstancia();
                    return true;

                default:
                    return base.OnOptionsItemSelected(item);

            }

        }


        /// <summary>
        /// Starts the main menu with user, type, profile and sample. FinishAffinity then finishes
        /// this activity and those below it in the task with the same affinity, so back cannot
        /// return to them.
        /// </summary>
        public void NuevaInstancia()
        {
            Intent intent = new Intent(this, typeof(Activity_MenuPpalRALLEVAN.MenuPpalRalleVanActivity));
            intent.PutExtra("iduser", vIduser);
            intent.PutExtra("tipo", vTipo);
            intent.PutExtra("perfil", vPerfil);
            intent.PutExtra("muestra", vMuestra);

            this.StartActivity(intent);

            this.FinishAffinity();

        }




        /// <summary>
        /// Uses two steps: this confirmation dialog, then the asynchronous send started by its OK
        /// button.
        /// </summary>
        public void AbrirPopUpInformeRelevamiento()
        {
            ImportService.ImportService ws = new ImportService.ImportService();
            string respuesta = string.Empty;

            View view = LayoutInflater.Inflate(Resource.Layout.PopUpConfirmacionInformacionRelevamiento, null);
            AlertDialog.Builder alert = new AlertDialog.Builder(this);
            alert.SetView(view);
            alert.SetTitle("Informe de Relevamiento.");

            // These locals hide the fields of the same names and refer to views in the
            // confirmation layout.
            TextView muestra = view.FindViewById<TextView>(Resource.Id.txtmuestra);
            TextView confirmacion = view.FindViewById<TextView>(Resource.Id.txtinfrele);

            muestra.SetText("Maestro: " + vMuestra, TextView.BufferType.Editable);
            confirmacion.SetText("Esta seguro de generar el Informe del Relevamiento.", TextView.BufferType.Editable);

            alert.SetPositiveButton("OK", (senderAlert, args) =>
            {
                try
                {

                    // A non-cancelable spinner blocks input until the completion handler or the
                    // catch block dismisses it.
                    progress = new ProgressDialog(this);
                    progress.Indeterminate = true;
                    progress.SetProgressStyle(ProgressDialogStyle.Spinner);
                    progress.SetMessage("Procesando, espere por favor...");
                    progress.SetCancelable(false);
                    progress.Show();


                    // The schedule entry is read again for the chain id, campaign and store sent
                    // with the report.
                    EntidadCronograma cronogramaO = fnGrales.GetCronogramaPorMuestra(vMuestra);

                

                    // Counts come from the Intent extras, not from the TextViews. The comment and
                    // all four contact fields, email included, are upper-cased.
                    EntradaInformeRelevamiento informeRelev =  new EntradaInformeRelevamiento()
                    {
                        Muestra = vMuestra,
                        Cadena = cronogramaO.IdCadena.Trim(),
                        Campania = cronogramaO.Campania,
                        Local =  cronogramaO.IdLocaL,
                        Mediciones = vMediciones,
                        Leidos = vLeidos,
                        Faltantes = vFaltantes,
                        PorcentjeZALVITIA = vPorcentaje,
                        Comentario = observacion.ToString().ToUpper(),
                        NombreApellido = nombreApellido.Text.ToString().ToUpper(),
                        Posicion = posicion.Text.ToString().ToUpper(),
                        Email = email.Text.ToString().ToUpper(),
                        Telefono = telefono.Text.ToString().ToUpper(),
                        idpais = vPais ,
                        DescCadena = vDesCadena
                    };

                    // The call returns at once, and the result arrives in
                    // ws_EnviarInformeRelevamientoCompleted through this service instance.
                    ws.EnviarInformeRelevamientoAsync(informeRelev);
                    ws.EnviarInformeRelevamientoCompleted += ws_EnviarInformeRelevamientoCompleted;



                }
                catch (Exception s)
                {
                    // An exception while building or starting the send closes the spinner and
                    // shows the message.
                    progress.Dismiss();
                    AvisoError(s.Message.ToString());                    
                }
                finally
                {                   
                    System.GC.Collect();

                }
            });

            alert.SetNegativeButton("Cancelar", (senderAlert, args) =>
            {

            });
            Dialog dialog = alert.Create();
            dialog.Show();

        }

        /// <summary>
        /// A Mensaje of exactly "OK" shows the success dialog that leads to the schedule screen.
        /// Any other Mensaje is shown as plain information, and a null Result shows nothing. The
        /// finally block closes the spinner in every case.
        /// </summary>
        void ws_EnviarInformeRelevamientoCompleted(object sender, ImportService.EnviarInformeRelevamientoCompletedEventArgs e)
        {

            try
            {
                if (e.Result != null)
                {

                    if (e.Result.Mensaje == "OK")
                    {
                        AvisoInformacionRelevamiento("El informe de relevamiento se ha guardado y se ha enviado por mail correctamente.");
                    }
                    else if (e.Result.Mensaje != "OK")
                    {
                        AvisoInformacion(e.Result.Mensaje);              
                    }                    
                }
            }
            catch (Exception s)
            {
                progress.Dismiss();
                AvisoError(s.Message.ToString());
            }
            finally
            {
                progress.Dismiss();
            }
        }
    }
}
