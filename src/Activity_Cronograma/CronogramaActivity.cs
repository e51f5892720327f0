/*
 * Shows the user's assigned samples in a list and opens the main menu activity for the one tapped.
 * OnCreate reads iduser, perfil and tipo from the Intent and builds AdapterDetCronograma from
 * them. It wires the click handler only when the adapter has items; otherwise a dialog reports
 * that no tasks are assigned. A tap on a finished sample first shows a notice, whose OK button
 * still opens the same menu with the same extras. Hardware back is ignored, and the home arrow
 * returns to LoginActivity.
 */
using System;
using System.Linq;

using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Graphics;
using Android.OS;
using Android.Widget;
using Android.Views;
using Java.Lang;
using Exception = System.Exception;
using com.dalviren.consumomasivo.Context;
using com.dalviren.consumomasivo.Activity_Login;
using com.dalviren.consumomasivo.Entidades;
using com.dalviren.consumomasivo.Funciones_Genericas;
using com.dalviren.consumomasivo.Activity_MenuPpalRALLEVAN;

namespace com.dalviren.consumomasivo.Activity_Cronograma
{
    [Activity(Label = "Consumo Masivo", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class CronogramaActivity : Activity
    {
        string tipo = string.Empty;
        string iduser = string.Empty;
        string muestra = string.Empty;
        string local = string.Empty;
        string cadena = string.Empty;
        string perfil = string.Empty;
        DataContext contexto = new DataContext();
        FuncionesGrales fnGrales = new FuncionesGrales();
        /// <summary>
        /// Kept as a field so the click handler can map a tapped position back to its entry through
        /// GetCronograma.
        /// </summary>
        AdapterDetCronograma listAdapter;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            try
            {
                this.Window.SetFlags(WindowManagerFlags.KeepScreenOn, WindowManagerFlags.KeepScreenOn);
                tipo = Intent.GetStringExtra("tipo");
                iduser = Intent.GetStringExtra("iduser");
                perfil = Intent.GetStringExtra("perfil");

                ActionBar.SetDisplayShowHomeEnabled(false);
                ActionBar.SetDisplayShowTitleEnabled(true);
                ActionBar.SetBackgroundDrawable(new ColorDrawable(Color.ParseColor("#FF8200")));
                ActionBar.SetDisplayHomeAsUpEnabled(true);
                base.OnCreate(savedInstanceState);
                SetContentView(Resource.Layout.DetalleCronograma);

                var listView = FindViewById<ListView> (Resource.Id.detpromoLista);

                listAdapter = new AdapterDetCronograma(this, iduser, perfil, tipo);
                // With an empty list no adapter or click handler is set, so the screen stays empty
                // behind the dialog.
                if ( listAdapter.items.Count() > 0 )
                {
                    listView.Adapter = listAdapter;
                    listView.ItemClick += listView_ItemClick;
                }
                else
                {
                    AvisoInformacionVolver("No hay tareas asignadas, Avise a Sistemas.");
                }
            }
            catch (Exception ex)
            {
                AvisoError(ex.Message.ToString());
            }
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            // iduser must hold numeric text: null becomes 0 and other text throws FormatException.
            // The returned value is used as the drawable id of the flag icon.
            int icono = fnGrales.Get_DescripcionPais(Convert.ToInt32(iduser));

            MenuInflater.Inflate(Resource.Menu.bandera_menu, menu);
            menu.FindItem(Resource.Id.micono).SetIcon(icono);
            return base.OnCreateOptionsMenu(menu);
        }

        void listView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            try
            {
                // A null entry for the tapped position is reported in a dialog instead of opening
                // anything.
                EntidadLstDetCronograma cronograma = listAdapter.GetCronograma(e.Position);
                if (cronograma != null)
                {
                    // A sample whose state equals EstadoDALVIREN counts as already sent; it gets
                    // the notice instead of opening straight away.
                    if (cronograma.Estado == fnGrales.EstadoDALVIREN())
                    {
                        AbrirPopUpFinalizado(cronograma.Muestra);
                    }
                    else
                    {
                        // These four extras are all the menu activity receives; the popup's OK
                        // button passes the same set.
                        Intent activity = new Intent(this, typeof(MenuPpalRalleVanActivity));
                        activity.PutExtra("iduser", iduser);
                        activity.PutExtra("tipo", tipo);
                        activity.PutExtra("muestra", cronograma.Muestra);
                        activity.PutExtra("perfil", perfil);

                        StartActivity(activity);
                    }
                }
                else
                {
                    AvisoInformacionVolver("No hay cronogramas cargados");
                }
            }
            catch (Exception ex)
            {
                AvisoError(ex.Message.ToString());
            }
        }

        /// <summary>
        /// Builds the notice from the PopUp_Muestra_Finalizada layout. OK still opens the menu for
        /// the sample and Cancelar only closes the dialog, so a finished sample is warned about but
        /// not blocked.
        /// </summary>
        public void AbrirPopUpFinalizado(string muestra)
        {
            View PopUpView = LayoutInflater.Inflate(Resource.Layout.PopUp_Muestra_Finalizada, null);
            // Creating the PopupWindow
            AlertDialog.Builder popup = new AlertDialog.Builder(this);
            popup.SetView(PopUpView);

            popup.SetTitle("Control y Cierre");

            TextView lblmuestra = PopUpView.FindViewById<TextView>(Resource.Id.muestrapopup);
            TextView lblmensaje = PopUpView.FindViewById<TextView>(Resource.Id.lblmensajereverpopup);

            lblmuestra.SetText("Maestro: " + muestra, TextView.BufferType.Editable);
            lblmensaje.SetText("Recuerde que el maestro ya fue Finalizado, no debería poder hacer mas nada con él, porque ya ha enviado la información a DALVIREN.", TextView.BufferType.Editable);

            popup.SetPositiveButton("OK", (senderAlert, args) => {
                Intent activity = new Intent(this, typeof(MenuPpalRalleVanActivity));
                activity.PutExtra("iduser", iduser);
                activity.PutExtra("tipo", tipo);
                activity.PutExtra("muestra", muestra);
                activity.PutExtra("perfil", perfil);

                StartActivity(activity);
            });

            popup.SetNegativeButton("Cancelar", (senderAlert, args) => {
            });

            Dialog dialog = popup.Create();
            dialog.Show();

        }

        /// <summary>
        /// The hardware back button does nothing; the home arrow is the way out of this screen.
        /// </summary>
        public override void OnBackPressed()
        {

        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                // Goes back to LoginActivity with iduser, tipo and perfil, and finishes this
                // screen so it does not stay in the back stack.
                case Android.Resource.Id.Home:
                    Intent activity = new Intent(this, typeof(LoginActivity));
                    activity.PutExtra("iduser", iduser);
                    activity.PutExtra("tipo", tipo);
                    activity.PutExtra("perfil", perfil);

                    StartActivity(activity);

                    Finish();
                    return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Shows the text in an error dialog whose only button closes it; OnCreate and the click
        /// handler use it for any exception.
        /// </summary>
        public void AvisoError(string error) //Muestro mensajes de erro 
        {
            AlertDialog.Builder alert = new AlertDialog.Builder(this);
            alert.SetTitle("Error");
            alert.SetMessage(error.ToString());

            alert.SetNegativeButton("Cerrar", (senderAlert, args) =>
            {
                return;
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
                return;
            });

            Dialog dialog = alert.Create();
            dialog.Show();

        }

        /// <summary>
        /// Like AvisoInformacion, except that its Cerrar button calls this activity's
        /// OnBackPressed.
        /// </summary>
        public void AvisoInformacionVolver(string mensaje)
        {
            AlertDialog.Builder alert = new AlertDialog.Builder(this);
            alert.SetTitle("Información");
            alert.SetMessage(mensaje.ToString());

            alert.SetNegativeButton("Cerrar", (senderAlert, args) =>
            {
                OnBackPressed();
            });

            Dialog dialog = alert.Create();
            dialog.Show();

        }

        /// <summary>
        /// Shows mensaje as given, without ToString, in an information dialog whose button only
        /// closes it.
        /// </summary>
        public void AvisoFinalizacionExportacion(string mensaje)
        {
            AlertDialog.Builder alert = new AlertDialog.Builder(this);
            alert.SetTitle("Información");
            alert.SetMessage(mensaje);

            alert.SetNegativeButton("Cerrar", (senderAlert1, args1) =>
            {
                return;
            });

            Dialog dialog = alert.Create();
            dialog.Show();
        }

    }
}
