/*
 * Shows one survey question at a time for a sample's local, with its possible answers as radio
 * buttons. Each answer is saved through FuncionesGrales the moment it is tapped. OnCreate builds
 * all state from the intent extras: the schedule, the local, the question header and the total
 * question count. The forward and back buttons then step through questions by the order number
 * kept in txtOrden. The finish button asks FuncionesGrales to close the survey and, once the
 * local's quota is met, marks the local as completed before returning to the main menu.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Content.PM;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Android.Graphics.Drawables;
using com.dalviren.consumomasivo.Funciones_Genericas;
using com.dalviren.consumomasivo.Activity_MenuPpalRALLEVAN;
using com.dalviren.consumomasivo.Activity_InformeRelevamineto;
using com.dalviren.consumomasivo.Entidades;

namespace com.dalviren.consumomasivo.Activity_Encuesta
{
    /// <summary>
    /// Locked to portrait, so a rotation never recreates the activity mid-survey.
    /// </summary>
    [Activity(Label = "Consumo Masivo", ScreenOrientation = ScreenOrientation.Portrait)]
    public class EncuestaActivity : Activity
    {
        string tipo = string.Empty;
        string iduser = string.Empty;
        string muestra = string.Empty;
        string local = string.Empty;
        string cadena = string.Empty;
        string perfil = string.Empty;
        /// <summary>
        /// Must contain at least one '.', because the finish handler takes the part after the first
        /// one as the survey number; without a dot, Split(...)[1] throws and the error dialog is
        /// shown.
        /// </summary>
        public string encuesta = string.Empty;
        string observacion = "Sin comentario de la visita";

        FuncionesGrales fnGrales = new FuncionesGrales();

        /// <summary>
        /// Total question count for the header's Aplica group. It is shown as the upper counter and
        /// passed to every question lookup and to the finish check.
        /// </summary>
        int cantidadPreguntasTotales;
        /// <summary>
        /// Number of surveys the local must have, parsed from local.ENCUESTAS; it is only used when
        /// deciding whether the local is complete.
        /// </summary>
        int cantidadEncuestasXLocal;
        /// <summary>
        /// A missing "idlocal" extra gives null, which Convert.ToInt32 turns into 0 rather than
        /// throwing.
        /// </summary>
        int idLocal;

        /// <summary>
        /// Header chosen for the local's size; its Orden picks the first question and its Aplica
        /// filters every question lookup.
        /// </summary>
        EntidadEncuestaCabecera ecabecera;
        /// <summary>
        /// Schedule row for the sample, read once here and used only when the survey is finished.
        /// </summary>
        EntidadCronograma ecronograma;        
        

        TextView txtcantidad, txtDescripcion;
	    ImageButton btnHaciaAtras;
        ImageButton btnHaciaAdelante;
        TextView txtContadorDesde;
        TextView txtContadorHasta;
        ImageButton btnFinalizarEncuesta;
        ImageButton btnCamara;
        /// <summary>
        /// The current question's order lives only in this view's text; both navigation handlers
        /// parse it to find the neighbouring question.
        /// </summary>
        TextView txtOrden;
        CheckBox chkObservacion;
        EditText txtEncuesta;
        TextView txtPregunta;
        TextView txtRespuestas;
        TextView observaciones;
        ImageButton btnSectores;

        string producto = string.Empty;

        /// <summary>
        /// Nothing is restored from savedInstanceState; the whole screen is rebuilt from the intent
        /// extras and the stored answers each time.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            // keep screen on
            Window.SetFlags(WindowManagerFlags.KeepScreenOn, WindowManagerFlags.KeepScreenOn);

            tipo = Intent.GetStringExtra("tipo");
            iduser = Intent.GetStringExtra("iduser");
            perfil = Intent.GetStringExtra("perfil");
            muestra = Intent.GetStringExtra("muestra");
            encuesta = Intent.GetStringExtra("encuesta");
            idLocal = Convert.ToInt32(Intent.GetStringExtra("idlocal"));

            // The action bar is set up before base.OnCreate; the up arrow enabled here is handled
            // as Home in OnOptionsItemSelected.
            ActionBar.SetDisplayShowHomeEnabled(false);
            ActionBar.SetDisplayShowTitleEnabled(true);
            ActionBar.SetBackgroundDrawable(new ColorDrawable(Color.ParseColor("#FF8200")));
            ActionBar.SetDisplayHomeAsUpEnabled(true);

            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.frmEncuesta);

            txtOrden = FindViewById<TextView>(Resource.Id.txtOrden_p);
            txtPregunta = FindViewById<TextView>(Resource.Id.txtPregunta);
            txtRespuestas = FindViewById<TextView>(Resource.Id.txtTotalRespuestas_p);
            txtcantidad = FindViewById<TextView>(Resource.Id.txtctdad2);
            txtDescripcion = FindViewById<TextView>(Resource.Id.txtdescripcionsd);
            btnHaciaAtras = FindViewById<ImageButton>(Resource.Id.btnAnterior);
            txtEncuesta = FindViewById<EditText>(Resource.Id.txt_encuesta);
            btnHaciaAdelante = FindViewById<ImageButton>(Resource.Id.btnSiguiente);
            txtContadorDesde = FindViewById<TextView>(Resource.Id.txtDesde);
            txtContadorHasta = FindViewById<TextView>(Resource.Id.txtHasta);
            btnFinalizarEncuesta = FindViewById<ImageButton>(Resource.Id.btnFinalizarEncuesta);
            btnSectores = FindViewById<ImageButton>(Resource.Id.btnSectores);
            chkObservacion = FindViewById<CheckBox>(Resource.Id.chkObservacion);            

            ecronograma = fnGrales.GetCronogramaPorMuestra(muestra);
            
            btnHaciaAdelante.Click += BtnHaciaAdelante_Click;
            btnHaciaAtras.Click += BtnHaciaAtras_Click;
            btnFinalizarEncuesta.Click += BtnFinalizarEncuesta_Click;

            // This EntidadLocal variable hides the string field named local for the rest of
            // OnCreate.
            EntidadLocal local = fnGrales.GetLocal(idLocal);

            // IDTAMANIO selects the header, so locals of different sizes can start at different
            // questions or groups.
            ecabecera = fnGrales.GetMinimoItemCabecera(local.IDTAMANIO);            

            cantidadPreguntasTotales = fnGrales.GetTotalEncuestaCabecera(ecabecera.Aplica);
            cantidadEncuestasXLocal = Convert.ToInt32(local.ENCUESTAS);

            // Loads the first question by the header's Orden; navigation repeats this call with
            // the order plus or minus one.
            EntidadEncuestaCabeceraDetalle entidadEncuesta = fnGrales.GetEncuestaCabeceraPorOrdenAscendenteZALVITIA(ecabecera.Orden.ToString(), cantidadPreguntasTotales, ecabecera.Aplica.ToString().Trim());

            // SetearValores ignores a null entity, so if no first question is found the layout
            // keeps its default texts.
            SetearValores(entidadEncuesta);
           }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            // A non-numeric iduser makes Convert.ToInt32 throw here, and this method has no catch.
            int idbandera = fnGrales.Get_DescripcionPais(Convert.ToInt32(iduser));

            MenuInflater.Inflate(Resource.Menu.menufmgosa, menu);

            menu.FindItem(Resource.Id.menu_pais).SetIcon(idbandera);

            return base.OnCreateOptionsMenu(menu);
        }

        /// <summary>
        /// Redraws the screen for one question and wires each choice to save on tap. A null entity
        /// leaves the current screen untouched.
        /// </summary>
        public void SetearValores(EntidadEncuestaCabeceraDetalle entidadEncuesta)
        {
            int vcantidadEncuesta = fnGrales.GetEncuestaCabecera().Count();
            try
            {
                if (entidadEncuesta != null)
                {
                    txtPregunta.Text = entidadEncuesta.Descripcion;
                    txtRespuestas.Text = "Respuestas Posibles: " + entidadEncuesta.LstDetalle.Count();

                    RadioGroup group = FindViewById<RadioGroup>(Resource.Id.radioG_Respuestas);
                    // Clearing both the selection and the buttons first keeps the previous
                    // question's choices and checked state from carrying over.
                    group.ClearCheck();
                    group.RemoveAllViews();

                    foreach (var item in entidadEncuesta.LstDetalle)
                    {
                        RadioButton radiobutton = new RadioButton(this);
                        radiobutton.SetTextColor(Color.Black);
                        radiobutton.TextSize = 18;
                        radiobutton.Text = item.Descripcion;
                        // The answer's Id becomes the view Id, so the click handler can recover it
                        // from sender; ids must differ within one question for the group to allow
                        // a single selection.
                        radiobutton.Id = item.Id;
                        // Restores the checked state from the answer stored for this sample,
                        // survey, choice and question, so revisiting a question shows what was
                        // picked.
                        radiobutton.Checked = fnGrales.ObtenerIdRespuestaEncuesta(muestra, encuesta.ToString(), item.Id.ToString(), item.IdEncuesta.ToString());

                        // Every tap saves, including a repeated tap on the choice already checked;
                        // the lambda captures item to supply the question's IdEncuesta.
                        radiobutton.Click += (sender, e) =>
                        {
                            RadioButton rdoBtn = sender as RadioButton;
                            var id = rdoBtn.Id;
                            fnGrales.GuardarRespuestaEncuesta(id.ToString(), muestra, item.IdEncuesta.ToString(), encuesta);
                        };
                        group.AddView(radiobutton);
                    }

                    // For question 3 of 12, txtOrden and txtContadorDesde show "3" and
                    // txtContadorHasta shows "12"; the next tap on forward parses "3" to request
                    // order 4.
                    txtOrden.SetText(entidadEncuesta.Orden.ToString(), TextView.BufferType.Editable);
                    txtContadorDesde.SetText(entidadEncuesta.Orden.ToString(), TextView.BufferType.Editable);
                    txtContadorHasta.SetText(cantidadPreguntasTotales.ToString(), TextView.BufferType.Editable);
                    txtEncuesta.SetText(encuesta.ToString(), TextView.BufferType.Editable);

                }
            }
            catch (Exception err)
            {
                AvisoError(err.Message.ToString());
            }
        }

        /// <summary>
        /// Closing succeeds only when AceptarFinalizarCargaEncuesta returns exactly "OK"; any other
        /// text shows the toast and leaves the user on the survey.
        /// </summary>
        private void BtnFinalizarEncuesta_Click(object sender, EventArgs e)
        {
            try
            {

                String vNroEncuesta = string.Empty;

                //Extraemos el nro de encuesta para enviarlo 
                vNroEncuesta = encuesta.Split('.')[1].Trim();

                // For encuesta "x.5", vNroEncuesta is "5", and that number is what gets closed and
                // shown in the message.
                String resultado = fnGrales.AceptarFinalizarCargaEncuesta(muestra, vNroEncuesta, cantidadPreguntasTotales);

                if (resultado == "OK")
                {
                    //Traemos una lista de encuestas hechas por cada local/muestra y verificamos si la cantidad de encuestas completas recorrio el total de encuestas asignada
                    List<String> lst = fnGrales.GetCantidadEncuestasXLocal(ecronograma, cantidadPreguntasTotales, cantidadEncuestasXLocal);
                    if (lst.Count == 0)
                    {
                        //Seteamos el local como completado, ya realizo todas las encuestas que se piden
                        fnGrales.AceptarFinalizarCargaEncuesta(muestra);
                    }
                    // The confirmation appears whether or not the local was also marked complete;
                    // its Cerrar button leaves for the main menu.
                    AvisoOkVolver("La encuesta Nro." + vNroEncuesta + " ha finalizado exitosamente.");
                }
                else
                {
                    Toast toast = Toast.MakeText(this, "No se pudo cerrar la encuesta, verifique de que todas las preguntas esten contestadas.", ToastLength.Short);
                    toast.SetGravity(GravityFlags.CenterVertical | GravityFlags.CenterHorizontal, 0, 0);
                    toast.Show();
                }
            }
            catch (Exception err)
            {
                AvisoError(err.Message.ToString());
            }
        }

        /// <summary>
        /// Unlike AvisoError, closing this dialog leaves the screen through NuevaInstancia.
        /// </summary>
        public void AvisoOkVolver(String mensaje)
        {
            Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(this);

            alert.SetTitle("Información");
            alert.SetMessage(mensaje.ToString());
            alert.SetNegativeButton("Cerrar", delegate
            {
                NuevaInstancia();
            });

            Dialog dialog = alert.Create();
            dialog.Show();
        }

        /// <summary>
        /// Cerrar only dismisses, so the user stays on the same question.
        /// </summary>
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

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                // The up arrow returns to the main menu the same way the finish dialog does.
                case Android.Resource.Id.Home:
                    NuevaInstancia();
                    return true;
                default:
                    return base.OnOptionsItemSelected(item);
            }
        }

        /// <summary>
        /// Moves to order + 1. When the lookup returns null, nothing changes and txtOrden keeps its
        /// value; a non-numeric txtOrden throws and shows the error dialog.
        /// </summary>
        private void BtnHaciaAdelante_Click(object sender, EventArgs e)
        {
            try
            {
                int vOrdenSGTE = Convert.ToInt32(txtOrden.Text) + 1;

                EntidadEncuestaCabeceraDetalle entidadEncuesta = fnGrales.GetEncuestaCabeceraPorOrdenAscendenteZALVITIA(vOrdenSGTE.ToString(), cantidadPreguntasTotales, ecabecera.Aplica.ToString().Trim());

                if (entidadEncuesta != null)
                {
                    SetearValores(entidadEncuesta);
                }
            }
            catch (System.Exception errr)
            {
                AvisoError(errr.Message.ToString());
            }
        }

        /// <summary>
        /// Mirror of the forward handler, with order - 1; a null result likewise leaves the current
        /// question shown.
        /// </summary>
        private void BtnHaciaAtras_Click(object sender, EventArgs e)
        {
            try
            {
                int vOrdenANT = Convert.ToInt32(txtOrden.Text) - 1;

                EntidadEncuestaCabeceraDetalle entidadEncuesta = fnGrales.GetEncuestaCabeceraPorOrdenAscendenteZALVITIA(vOrdenANT.ToString(), cantidadPreguntasTotales, ecabecera.Aplica.ToString().Trim());

                if (entidadEncuesta != null)
                {
                    SetearValores(entidadEncuesta);
                }
            }
            catch (System.Exception errr)
            {
                AvisoError(errr.Message.ToString());
            }
        }

        /// <summary>
        /// Without a call to base, the hardware back key does nothing; leaving goes through the up
        /// arrow or the finish dialog.
        /// </summary>
        public override void OnBackPressed()
        {
        }

        /// <summary>
        /// Opens the main menu with the user, type, profile and sample extras, then FinishAffinity
        /// closes this activity and those beneath it in the task with the same affinity.
        /// </summary>
        public void NuevaInstancia()
        {
            Intent intent = new Intent(this, typeof(MenuPpalRalleVanActivity));

            intent.PutExtra("iduser", iduser);
            intent.PutExtra("tipo", tipo);
            intent.PutExtra("perfil", perfil);
            intent.PutExtra("muestra", muestra);

            this.StartActivity(intent);
            this.FinishAffinity();
        }

    }
}
