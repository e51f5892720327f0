/*
 * Runs a category-by-category survey for one sample ("muestra") taken from the launching Intent,
 * showing one category at a time in landscape. OnCreate loads the sample's schedule through
 * FuncionesGrales, counts its categories and shows the one with order 1. The arrow buttons step
 * through neighbouring orders. The quantity button opens a dialog whose OK saves the entered
 * amount and then refreshes the screen, ends the survey or shows the helper's message. The current
 * order and id live only in hidden-state TextViews (txtOrden, txtIdentificador), which every
 * handler reads back. Each exit path reopens MenuPpalRalleVanActivity with the same four extras.
 */
using System;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using com.dalviren.consumomasivo.Funciones_Genericas;
using com.dalviren.consumomasivo.Entidades;
using com.dalviren.consumomasivo.Activity_MenuPpalRALLEVAN;

namespace com.dalviren.consumomasivo.Activity_Releva_Categoria
{
    [Activity(Label = "Consumo Masivo", ScreenOrientation = Android.Content.PM.ScreenOrientation.Landscape)]
    public class RelevaCategoriaActivity : Activity
    {
        #region Controles
        /// <summary>
        /// Category count from GetTotalesxCategoria, set once in OnCreate. It is shown as the "up
        /// to" counter and passed to every ascending lookup, and stays 0 when the schedule has no
        /// category survey.
        /// </summary>
        int totalCategorias = 0;
        TextView txtCadena;
        TextView txtcantidad;
        TextView txtDescripcion;
        ImageButton btnHaciaAtras;
        ImageButton btnHaciaAdelante;
        TextView txtContadorHasta;
        ImageButton btnCantidad;
        /// <summary>
        /// txtOrden and txtIdentificador hold the screen's position: the arrow handlers parse
        /// txtOrden to find neighbours, and the OK handler sends txtIdentificador as the key for
        /// the saved quantity.
        /// </summary>
        TextView txtOrden;
        TextView txtIdentificador;
        /// <summary>
        /// Both point into the most recently opened quantity dialog; they are reassigned each time
        /// btnCantidad builds one, and the OK handler reads cantidad from that latest dialog.
        /// </summary>
        EditText cantidad;
        TextView descripcion;
        #endregion

        #region Variables
        /// <summary>
        /// Filled from the Intent extras in OnCreate and forwarded unchanged to the menu activity
        /// on every way out, so the menu gets back the same context.
        /// </summary>
        string tipo = string.Empty;
        string iduser = string.Empty;
        string muestra = string.Empty;
        string local = string.Empty;
        string cadena = string.Empty;
        string perfil = string.Empty;
        /// <summary>
        /// Last entered quantity text and the helper's reply; both are written and read only inside
        /// the dialog's OK handler.
        /// </summary>
        string cantidadCategoria;
        string Resultado;
        #endregion
        #region clases
        /// <summary>
        /// One helper instance serves every lookup and save on this screen.
        /// </summary>
        FuncionesGrales fnGrales = new FuncionesGrales();
        #endregion


        protected override void OnCreate(Bundle savedInstanceState)
        {
            try
            {
                this.Window.SetFlags(WindowManagerFlags.KeepScreenOn, WindowManagerFlags.KeepScreenOn);
                // GetStringExtra yields null for a missing key; muestra is the key for every
                // schedule lookup below.
                tipo = Intent.GetStringExtra("tipo");
                iduser = Intent.GetStringExtra("iduser");
                perfil = Intent.GetStringExtra("perfil");
                muestra = Intent.GetStringExtra("muestra");
                ActionBar.SetDisplayShowHomeEnabled(false);
                ActionBar.SetDisplayShowTitleEnabled(true);
                ActionBar.SetBackgroundDrawable(new Android.Graphics.Drawables.ColorDrawable(Android.Graphics.Color.ParseColor("#FF8200")));
                ActionBar.SetDisplayHomeAsUpEnabled(true);
                base.OnCreate(savedInstanceState);
                SetContentView(Resource.Layout.relevacategoria);
                txtOrden = FindViewById<TextView>(Resource.Id.txtOrden);
                txtIdentificador = FindViewById<TextView>(Resource.Id.txtIdentificador);
                txtCadena = FindViewById<TextView>(Resource.Id.txtCadena);
                txtcantidad = FindViewById<TextView>(Resource.Id.txtcantidad);
                txtDescripcion = FindViewById<TextView>(Resource.Id.txtDescripcion);
                btnHaciaAtras = FindViewById<ImageButton>(Resource.Id.btnHaciaAtras);
                btnHaciaAdelante = FindViewById<ImageButton>(Resource.Id.btnHaciaAdelante);
                txtContadorHasta = FindViewById<TextView>(Resource.Id.txtContadorHasta);
                btnCantidad = FindViewById<ImageButton>(Resource.Id.btnCantidad);
                btnHaciaAdelante.Click += BtnHaciaAdelante_Click;
                btnHaciaAtras.Click += BtnHaciaAtras_Click;
                // The schedule is fetched again by muestra here and in each handler rather than
                // kept in a field.
                EntidadCronograma cronograma = fnGrales.GetCronogramaPorMuestra(muestra);
                if (fnGrales.ExisteRelevaCategoria(cronograma))
                {
                    // The total is counted first because the ascending lookup takes it as an
                    // argument.
                    totalCategorias = fnGrales.GetTotalesxCategoria(cronograma, string.Empty);
                    // Starts at order "1"; a null result leaves the layout's own texts in place,
                    // since SetearValoresCategoria ignores null.
                    EntidadRelevaCat2 Categoria = fnGrales.GetCategoriasPorOrdenAscendente(cronograma, "1", totalCategorias, string.Empty);
                    SetearValoresCategoria(Categoria);
                    // Keeps at most 10 characters of the store name, e.g. "Supermercado Centro"
                    // becomes "Supermerca" and the header reads chain + "(Supermerca...)"; the
                    // "..." is appended even when nothing was cut.
                    string descLocal = cronograma.DescLocal.Length > 10 ? cronograma.DescLocal.Substring(0, 10) : cronograma.DescLocal;
                    txtCadena.SetText(cronograma.DesCadena + "(" + descLocal + "...)", TextView.BufferType.Editable);
                }
                else
                {
                    // With no category survey, muestra goes to AceptarFinalizarCargaCategoria
                    // before the notice whose Cerrar button returns to the menu.
                    fnGrales.AceptarFinalizarCargaCategoria(muestra);
                    AvisoInformacionVolver("No hay relevamiento de frente por categoria para realizar.");
                }
               // Attached after the if/else, so the quantity button is wired in both branches.
               btnCantidad.Click += (object e, EventArgs g) =>
                {
                    try
                    {
                        View view = LayoutInflater.Inflate(Resource.Layout.dialogresult_frentehabilitado, null);
                        AlertDialog.Builder alert = new AlertDialog.Builder(this);
                        alert.SetView(view);
                        alert.SetTitle("Frente por Categoria");
                        descripcion = view.FindViewById<TextView>(Resource.Id.txtDescripcion);
                        // The category text is copied upper-cased into the dialog and disabled
                        // there, so only the quantity field can be edited.
                        descripcion.SetText(txtDescripcion.Text.ToString().ToUpper(), TextView.BufferType.Editable);
                        cantidad = view.FindViewById<EditText>(Resource.Id.txtcantidad);
                        descripcion.Enabled = false;
                        alert.SetPositiveButton("OK", (senderAlert, args) =>
                        {
                            // The raw text is passed on as entered; any checking of it happens
                            // inside AceptarProductoCategoria.
                            cantidadCategoria = cantidad.Text;
                            // The reply selects one of three outcomes: "OK" refreshes,
                            // "Finalizado" ends the survey, and any other text is shown to the
                            // user as-is.
                            Resultado = fnGrales.AceptarProductoCategoria(cantidadCategoria, txtIdentificador.Text, muestra);
                            if (Resultado == "OK")
                            {
                                EntidadCronograma crono = fnGrales.GetCronogramaPorMuestra(muestra);
                                // Passes the current order, not order + 1; which category comes
                                // back after the save is decided by
                                // GetCategoriasPorOrdenAscendente.
                                EntidadRelevaCat2 Categoria = fnGrales.GetCategoriasPorOrdenAscendente(crono, txtOrden.Text, totalCategorias, string.Empty);
                                SetearValoresCategoria(Categoria);
                            }
                            else
                            {
                                if (Resultado == "Finalizado")
                                {
                                    AvisoFinalizacion("El Relevamiento por Categoria ha finalizado exitosamente.");
                                }
                                else
                                {
                                    AvisoInformacion(Resultado);
                                }
                            }
                        });

                        alert.SetNegativeButton("Cancelar", (senderAlert, args) =>
                        {
                            // Only dismisses the dialog; nothing is saved.
                            return;
                        });

                        Dialog dialog = alert.Create();
                        dialog.Show();
                    }
                    catch (Exception ex)
                    {
                        AvisoError(ex.Message.ToString());
                    }
                };

            }
            catch (Exception ex)
            {
                // A failure anywhere in setup shows the message instead of ending the activity;
                // views looked up after the failing step stay null.
                AvisoError(ex.Message.ToString());
            }
            finally
            {
                GC.Collect();
            }
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            // The helper returns an icon resource id for the flag item. Convert.ToInt32 turns a
            // null iduser into 0 and throws on non-numeric text, and this method has no catch.
            int IdBanderaPais = fnGrales.Get_DescripcionPais(Convert.ToInt32(iduser));
            MenuInflater.Inflate(Resource.Menu.menu, menu);
            menu.FindItem(Resource.Id.bandera).SetIcon(IdBanderaPais);
            return base.OnCreateOptionsMenu(menu);
        }

        /// <summary>
        /// Copies one category into the screen fields; a null category leaves them unchanged, so
        /// lookups that find nothing keep the last category displayed.
        /// </summary>
        public void SetearValoresCategoria(EntidadRelevaCat2 categoria)
        {
            try
            {
                if (!(categoria == null))
                {
                    string Categoria = categoria.Cat2.ToString();
                    txtOrden.SetText(categoria.Orden.ToString(), TextView.BufferType.Editable);
                    txtIdentificador.SetText(categoria.Id.ToString(), TextView.BufferType.Editable);
                    // A null quantity shows as empty text rather than "0".
                    txtcantidad.SetText(categoria.CantidadRelevada != null ? categoria.CantidadRelevada.ToString() : string.Empty, TextView.BufferType.Editable);
                    txtDescripcion.Text = Categoria;
                    // The counter always shows the total, not the current position.
                    txtContadorHasta.SetText(totalCategorias.ToString(), TextView.BufferType.Editable);
                }
            }
            catch (Exception ex)
            {
                AvisoError(ex.Message.ToString());
            }
            finally
            {
                GC.Collect();
            }
        }

        /// <summary>
        /// Empty override: the hardware back key does nothing, leaving the action-bar Home button
        /// and the dialogs as the only ways out.
        /// </summary>
        public override void OnBackPressed()
        {
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            int id = item.ItemId;
            // Home is the up arrow enabled in OnCreate by SetDisplayHomeAsUpEnabled.
            if (id == Android.Resource.Id.Home)
            {
                var intent = new Intent(this, typeof(MenuPpalRalleVanActivity));
                intent.PutExtra("iduser", iduser);
                intent.PutExtra("tipo", tipo);
                intent.PutExtra("perfil", perfil);
                intent.PutExtra("muestra", muestra);
                StartActivity(intent);
                // Finish drops this screen so back from the menu does not return to it.
                Finish();
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Plain error dialog; Cerrar only dismisses, so the user stays on this screen.
        /// </summary>
        public void AvisoError(string error)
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

        /// <summary>
        /// Same dialog as AvisoInformacion.
        /// </summary>
        public void AvisoNoPuedeCerrar(string mensaje)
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
        /// On Cerrar, starts the menu and then FinishAffinity closes this activity and those below
        /// it in the task sharing its affinity, unlike the single Finish in AvisoInformacionVolver.
        /// </summary>
        public void AvisoFinalizacion(string mensaje)
        {
            AlertDialog.Builder alert = new AlertDialog.Builder(this);
            alert.SetTitle("Información");
            alert.SetMessage(mensaje.ToString());
            alert.SetNegativeButton("Cerrar", (senderAlert, args) =>
            {
                var intent = new Intent(this, typeof(MenuPpalRalleVanActivity));
                intent.PutExtra("iduser", iduser);
                intent.PutExtra("tipo", tipo);
                intent.PutExtra("perfil", perfil);
                intent.PutExtra("muestra", muestra);
                StartActivity(intent);
                this.FinishAffinity();
            });
            Dialog dialog = alert.Create();
            dialog.Show();
        }

        /// <summary>
        /// Used when there is nothing to survey: Cerrar opens the menu and finishes only this
        /// activity.
        /// </summary>
        public void AvisoInformacionVolver(string mensaje)
        {
            AlertDialog.Builder alert = new AlertDialog.Builder(this);
            alert.SetTitle("Información");
            alert.SetMessage(mensaje.ToString());
            alert.SetNegativeButton("Cerrar", (senderAlert, args) =>
            {
                var intent = new Intent(this, typeof(MenuPpalRalleVanActivity));
                intent.PutExtra("iduser", iduser);
                intent.PutExtra("tipo", tipo);
                intent.PutExtra("perfil", perfil);
                intent.PutExtra("muestra", muestra);
                StartActivity(intent);
                Finish();
            });
            Dialog dialog = alert.Create();
            dialog.Show();
        }

        /// <summary>
        /// Order 3 asks the ascending lookup for "4". If txtOrden is empty, Convert.ToInt32 throws
        /// FormatException and the catch shows it.
        /// </summary>
        private void BtnHaciaAdelante_Click(object sender, EventArgs e)
        {
            try
            {
                EntidadCronograma cronograma = fnGrales.GetCronogramaPorMuestra(muestra);
                int prox = Convert.ToInt32(txtOrden.Text) + 1;
                EntidadRelevaCat2 categoria = fnGrales.GetCategoriasPorOrdenAscendente(cronograma, prox.ToString(), totalCategorias, string.Empty);
                // Past the last category the lookup gives null and the screen stays where it was.
                if (categoria != null)
                {
                    SetearValoresCategoria(categoria);
                }
            }
            catch (Exception ex)
            {
                AvisoError(ex.Message.ToString());
            }
            finally
            {
                GC.Collect();
            }
        }

        /// <summary>
        /// Uses the descending lookup, which takes no total; order 3 asks for "2", and at order 1
        /// it asks for "0".
        /// </summary>
        private void BtnHaciaAtras_Click(object sender, EventArgs e)
        {
            try
            {
                EntidadCronograma cronograma = fnGrales.GetCronogramaPorMuestra(muestra);
                int anterior = Convert.ToInt32(txtOrden.Text) - 1;
                EntidadRelevaCat2 categoria = fnGrales.GetCategoriasPorOrdenDesendente(cronograma, anterior.ToString(), string.Empty);
                if (categoria != null)
                {
                    SetearValoresCategoria(categoria);
                }
            }
            catch (Exception ex)
            {
                AvisoError(ex.Message.ToString());
            }
            finally
            {
                GC.Collect();
            }
        }

        /// <summary>
        /// Clears the header and position texts, sets the counter placeholder to "x" and disables
        /// all three buttons.
        /// </summary>
        private void DeshabilitarBotonesCategoria()
        {
            txtCadena.SetText(string.Empty, TextView.BufferType.Editable);
            txtOrden.SetText(string.Empty, TextView.BufferType.Editable);
            txtDescripcion.SetText(string.Empty, TextView.BufferType.Editable);
            txtContadorHasta.SetText("x", TextView.BufferType.Editable);
            btnHaciaAdelante.Enabled = false;
            btnHaciaAtras.Enabled = false;
            btnCantidad.Enabled = false;
        }
    }
}
