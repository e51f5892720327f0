/*
 * Shows the questions of one survey for one store, one question at a time, and records each answer
 * as soon as it is chosen. OnCreate reads the session extras from the Intent and finds the store
 * and its first header item. It then loads the first question and draws it through SetearValores,
 * which the forward and back buttons also call. The displayed order number in txtOrden is the only
 * navigation state, and both arrow buttons parse it to pick the next question. The finish button
 * checks the survey through FuncionesGrales, and leaving the screen goes through NuevaInstancia
 * because the back key is ignored.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using Java.Interop;
using Android.Content.PM;
using com.dalviren.consumomasivo.Entidades;
using com.dalviren.consumomasivo.Funciones_Genericas;
using System.Collections.Generic;
using System.Linq;

namespace com.dalviren.consumomasivo.Activity_Encuesta
{
    /// <summary>
    /// The screen is locked to portrait, so the activity is not rebuilt on rotation.
    /// </summary>
    [Activity(Label = "Consumo Masivo", ScreenOrientation = ScreenOrientation.Portrait)]
    public class EncuestaActivity_tc25 : Activity
    {
        private string tipo = string.Empty;
        private string iduser = string.Empty;
        private string muestra = string.Empty;
        private string local = string.Empty;
        private string cadena = string.Empty;
        private string perfil = string.Empty;
        /// <summary>
        /// The finish handler splits this value on '.' and takes the second part as the survey
        /// number, so "E.3" gives "3".
        /// </summary>
        public string encuesta = string.Empty;
        private string observacion = "Sin comentario de la visita";
        private FuncionesGrales fnGrales = new FuncionesGrales();
        private string producto = string.Empty;
        /// <summary>
        /// Counts the questions for the header's Aplica value. It is passed as the upper bound to
        /// every question lookup and to the completion check.
        /// </summary>
        private int cantidadPreguntasTotales;
        /// <summary>
        /// Taken from the store's ENCUESTAS field and used only when deciding whether the whole
        /// sample can be closed.
        /// </summary>
        private int cantidadEncuestasXLocal;
        private int idLocal;
        private TextView txtcantidad;
        private TextView txtDescripcion;
        private ImageButton btnHaciaAtras;
        private ImageButton btnHaciaAdelante;
        private TextView txtContadorDesde;
        private TextView txtContadorHasta;
        private ImageButton btnFinalizarEncuesta;
        private ImageButton btnCamara;
        private TextView txtOrden;
        private CheckBox chkObservacion;
        private EditText txtEncuesta;
        private TextView txtPregunta;
        private TextView txtRespuestas;
        private TextView observaciones;
        private ImageButton btnSectores;
        private EntidadEncuestaCabecera ecabecera;
        private EntidadCronograma ecronograma;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // Keeps the display awake while a survey is being filled in.
            Window.AddFlags(Android.Views.WindowManagerFlags.KeepScreenOn);
            tipo = this.Intent.GetStringExtra("tipo");
            iduser = this.Intent.GetStringExtra("iduser");
            perfil = this.Intent.GetStringExtra("perfil");
            muestra = this.Intent.GetStringExtra("muestra");
            encuesta = this.Intent.GetStringExtra("encuesta");
            // Convert.ToInt32 turns a missing (null) extra into 0.
            idLocal = Convert.ToInt32(this.Intent.GetStringExtra("idlocal"));

            // The action bar is set up before base.OnCreate. The Up arrow enabled here is handled
            // in OnOptionsItemSelected.
            this.ActionBar.SetDisplayShowHomeEnabled(false);
            this.ActionBar.SetDisplayShowTitleEnabled(true);
            this.ActionBar.SetBackgroundDrawable(new Android.Graphics.Drawables.ColorDrawable(Android.Graphics.Color.ParseColor("#FF8200")));
            this.ActionBar.SetDisplayHomeAsUpEnabled(true);

            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.Infoencuesta);

            txtOrden = FindViewById<TextView>(Resource.Id.txtOrdenPregunta);
            txtPregunta = FindViewById<TextView>(Resource.Id.txtPregunta);
            txtRespuestas = FindViewById<TextView>(Resource.Id.txtNroRespuestasPosibles);
            txtcantidad = FindViewById<TextView>(Resource.Id.txtProducto);
            txtDescripcion = FindViewById<TextView>(Resource.Id.txtDescripcion);
            btnHaciaAtras = FindViewById<ImageButton>(Resource.Id.btnHaciaAtras);
            txtEncuesta = FindViewById<EditText>(Resource.Id.txtEncuesta);
            btnHaciaAdelante = FindViewById<ImageButton>(Resource.Id.btnHaciaAdelante);
            txtContadorDesde = FindViewById<TextView>(Resource.Id.txtContadorDesde);
            txtContadorHasta = FindViewById<TextView>(Resource.Id.txtContadorHasta);
            btnFinalizarEncuesta = FindViewById<ImageButton>(Resource.Id.btnConfirmarOferta);
            btnSectores = FindViewById<ImageButton>(Resource.Id.btnCambioCadena);
            chkObservacion = FindViewById<CheckBox>(Resource.Id.chkObservacion);
            // Loaded once for the sample and used only by the finish handler to get the list of
            // the store's surveys.
            ecronograma = fnGrales.GetCronogramaPorMuestra(muestra);

            btnHaciaAdelante.Click += BtnHaciaAdelante_Click;
            btnHaciaAtras.Click += BtnHaciaAtras_Click;
            btnFinalizarEncuesta.Click += BtnFinalizarEncuesta_Click;
            
            EntidadLocal local = fnGrales.GetLocal(idLocal);
            // The header item is chosen by the store's size. Its Orden picks the first question,
            // and its Aplica filters all later lookups.
            ecabecera = fnGrales.GetMinimoItemCabecera(local.IDTAMANIO);
            cantidadPreguntasTotales = fnGrales.GetTotalEncuestaCabecera(ecabecera.Aplica);
            cantidadEncuestasXLocal = Convert.ToInt32(local.ENCUESTAS);

            // Fetches the first question, starting at the header's own Orden.
            EntidadEncuestaCabeceraDetalle item = fnGrales.GetEncuestaCabeceraPorOrdenAscendenteZALVITIA(ecabecera.Orden.ToString(),
                cantidadPreguntasTotales, ecabecera.Aplica.ToString().Trim());
            SetearValores(item);
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            // The returned integer is used directly as the drawable resource for the flag icon.
            int descPais = fnGrales.Get_DescripcionPais(Convert.ToInt32(iduser));
            MenuInflater.Inflate(Resource.Menu.menu, menu);
            menu.FindItem(Resource.Id.action_ic_flag).SetIcon(descPais);
            return base.OnCreateOptionsMenu(menu);
        }

        public void SetearValores(EntidadEncuestaCabeceraDetalle entidadEncuesta)
        {
            int cantidad = fnGrales.GetEncuestaCabecera().Count();

            try
            {
                if (entidadEncuesta != null)
                {
                    txtPregunta.Text = entidadEncuesta.Descripcion;
                    txtRespuestas.Text = "Respuestas Posibles: " + entidadEncuesta.LstDetalle.Count();
                    // The same RadioGroup is reused for every question. Clearing the check and
                    // removing the old buttons stops choices from one question leaking into the
                    // next.
                    var rg = FindViewById<RadioGroup>(Resource.Id.opciones_prod);
                    rg.ClearCheck();
                    rg.RemoveAllViews();

                    foreach (EntidadEncuestaDetalle item in entidadEncuesta.LstDetalle)
                    {
                        var rb = new RadioButton(this);
                        rb.SetTextColor(Android.Graphics.Color.Black);
                        rb.TextSize = 18;
                        rb.Text = item.Descripcion;
                        // The answer's Id becomes the button's view id, so the click handler can
                        // read which answer was picked from the sender alone.
                        rb.Id = item.Id;
                        // Restores any answer already saved for this sample, survey and option.
                        // Returning to a question therefore shows the earlier choice.
                        rb.Checked = fnGrales.ObtenerIdRespuestaEncuesta(muestra, encuesta.ToString(), item.Id.ToString(), item.IdEncuesta.ToString());

                        // Each click saves at once; there is no separate save step. The lambda
                        // captures item to supply IdEncuesta for the save.
                        rb.Click += (sender, e) =>
                        {
                            RadioButton rr = sender as RadioButton;
                            string descr = rr.Text;
                            int idSelect = rr.Id;
                            fnGrales.GuardarRespuestaEncuesta(idSelect.ToString(), muestra, item.IdEncuesta.ToString(), encuesta);
                        };

                        rg.AddView(rb);
                    }
                    // txtOrden holds the current question's order, which the arrow buttons parse
                    // and then add or subtract one.
                    txtOrden.SetText(entidadEncuesta.Orden.ToString(), TextView.BufferType.Editable);
                    txtContadorDesde.SetText(entidadEncuesta.Orden.ToString(), TextView.BufferType.Editable);
                    txtContadorHasta.SetText(cantidadPreguntasTotales.ToString(), TextView.BufferType.Editable);
                    txtEncuesta.SetText(encuesta.ToString(), TextView.BufferType.Editable);

                }
            }
            catch (Exception e)
            {
                // Errors while building the question are shown in a dialog, and the screen stays
                // as it was.
                AvisoError(e.Message.ToString());
            }

        }

        private void BtnFinalizarEncuesta_Click(Object sender, EventArgs e)
        {
            try
            {
                string num = string.Empty;
                // Throws if encuesta has no '.'. The catch block below turns that into an error
                // dialog.
                num = encuesta.Split('.')[1].Trim();

                // Only the exact string "OK" counts as success. Any other result shows the toast
                // about unanswered questions.
                string respuesta = fnGrales.AceptarFinalizarCargaEncuesta(muestra, num, cantidadPreguntasTotales);

                if (respuesta == "OK")
                {
                    // When the returned list is empty, the one-argument overload is also called to
                    // finish the sample itself, in addition to this survey.
                    List<string> listaEncuestas = fnGrales.GetCantidadEncuestasXLocal(ecronograma, cantidadPreguntasTotales, cantidadEncuestasXLocal);

                    if (listaEncuestas.Count == 0)
                        fnGrales.AceptarFinalizarCargaEncuesta(muestra);

                    // Dismissing this dialog leads back to the main menu through NuevaInstancia.
                    AvisoOkVolver("La encuesta Nro." + num + " ha finalizado exitosamente.");
                }
                else
                {                    
                    Android.Widget.Toast custtoast = Android.Widget.Toast.MakeText(this, "No se puede cerrar la encuesta, verifique de que todas las preguntas esten contestadas.", ToastLength.Short);
                    custtoast.SetGravity(GravityFlags.CenterHorizontal | GravityFlags.CenterVertical, 0, 0);
                    custtoast.Show();
                }

            }
            catch (Exception ex)
            {
                AvisoError(ex.Message.ToString());
            }
        }

        public void AvisoOkVolver(string mensaje)
        {
            Android.App.AlertDialog.Builder alerta = new Android.App.AlertDialog.Builder(this);
            alerta.SetTitle("Información");
            alerta.SetMessage(mensaje.ToString());
            // This is the dialog's only button, so closing the success message always leaves the
            // screen.
            alerta.SetNegativeButton("Cerrar", delegate
            {
                NuevaInstancia();
            });
            Dialog dialog = alerta.Create();
            dialog.Show();
        }

        public void AvisoError(string error)
        {
            Android.App.AlertDialog.Builder alerta = new Android.App.AlertDialog.Builder(this);
            alerta.SetTitle("Error");
            alerta.SetMessage(error.ToString());
            // The empty delegate only dismisses the dialog, leaving the user on the current
            // question.
            alerta.SetNegativeButton("Cerrar", delegate { });
            
            Dialog dialog = alerta.Create();
            dialog.Show();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
           
            switch (item.ItemId)
            {
                // The Up arrow in the action bar is the user's way out, since OnBackPressed does
                // nothing.
                case global::Android.Resource.Id.Home:
                    NuevaInstancia();
                    return true;
                default:
                    return base.OnOptionsItemSelected(item);
            }
        }

        private void BtnHaciaAdelante_Click(object sender, EventArgs e)
        {
            try
            {
                // If txtOrden shows "3", order 4 is requested. A null result, such as one past the
                // last question, leaves the screen unchanged.
                int siguienteIndice = Convert.ToInt32(txtOrden.Text) + 1;
                EntidadEncuestaCabeceraDetalle item = fnGrales.GetEncuestaCabeceraPorOrdenAscendenteZALVITIA(siguienteIndice.ToString(), cantidadPreguntasTotales, ecabecera.Aplica.ToString().Trim());

                if (item != null)
                {
                    SetearValores(item);
                }
            }
            catch (Exception ex)
            {
                AvisoError(ex.Message.ToString());
            }
        }

        private void BtnHaciaAtras_Click(object sender, EventArgs e)
        {
            try
            {
                // If txtOrden shows "1", order 0 is requested. If no item comes back, the current
                // question stays on screen.
                int anteriorIndice = Convert.ToInt32(txtOrden.Text) - 1;
                EntidadEncuestaCabeceraDetalle item = fnGrales.GetEncuestaCabeceraPorOrdenAscendenteZALVITIA(anteriorIndice.ToString(), cantidadPreguntasTotales, ecabecera.Aplica.ToString().Trim());

                if (item != null)
                {
                    SetearValores(item);
                }
            }
            catch (Exception ex)
            {
                AvisoError(ex.Message.ToString());
            }
        }

        /// <summary>
        /// Overriding without calling base swallows the back key. Leaving therefore goes only
        /// through Up or the finish dialog, both of which call NuevaInstancia.
        /// </summary>
        public override void OnBackPressed()
        {
        }

        public void NuevaInstancia()
        {
            // Only the session extras are passed back to the menu; encuesta and idlocal are not
            // carried over.
            Intent i = new Intent(this, typeof(Activity_MenuPpalRALLEVAN.MenuPpalRalleVanActivity));
            i.PutExtra("iduser", iduser);
            i.PutExtra("tipo", tipo);
            i.PutExtra("perfil", perfil);
            i.PutExtra("muestra", muestra);
            this.StartActivity(i);
            // FinishAffinity closes this activity and the ones below it in the task, so the new
            // menu is left as the only screen.
            this.FinishAffinity();
        }
    }
}
