/*
 * Runs the same category-by-category survey for one sample as RelevaCategoriaActivity, but on the
 * relevacategoria_tc25 layout, which has no chain/store header line. OnCreate reads the four
 * Intent extras, loads the sample's schedule through FuncionesGrales, counts its categories and
 * shows the one with order 1. The arrows step to neighbouring orders by parsing the order held in
 * txtOrden. The quantity dialog's OK saves the amount under the id held in txtIdentificador and
 * then refreshes, ends the survey or shows the helper's reply. Every exit reopens
 * MenuPpalRalleVanActivity with the same extras.
 */
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using com.dalviren.consumomasivo.Activity_MenuPpalRALLEVAN;
using com.dalviren.consumomasivo.Entidades;
using com.dalviren.consumomasivo.Funciones_Genericas;
using System;

namespace com.dalviren.consumomasivo.Activity_Releva_Categoria
{
    /// <summary>
    /// Fixed to landscape; the layout set in OnCreate is always shown in that orientation.
    /// </summary>
    [Activity(Label = "Consumo Masivo", ScreenOrientation = Android.Content.PM.ScreenOrientation.Landscape)]
    public class RelevaCategoriaActivity_TC25 : Activity
    {
        #region Controles
        /// <summary>
        /// Set once from GetTotalesxCategoria; shown as the counter and passed to each ascending
        /// lookup, and left at 0 when no category survey exists.
        /// </summary>
        int totalCategorias = 0;
        TextView txtcantidad;
        TextView txtDescripcion;
        ImageButton btnHaciaAtras;
        ImageButton btnHaciaAdelante;
        TextView txtContadorHasta;
        ImageButton btnCantidad;
        /// <summary>
        /// These two TextViews carry the current order and id between handlers; the arrows parse
        /// the order, and OK sends the id with the quantity.
        /// </summary>
        TextView txtOrden;
        TextView txtIdentificador;
        /// <summary>
        /// Reassigned to the views of each newly opened quantity dialog; the OK handler reads the
        /// entered text from cantidad.
        /// </summary>
        EditText cantidad;
        TextView descripcion;
        #endregion

        #region Variables
        /// <summary>
        /// Intent extras kept so every return to the menu forwards the same four values.
        /// </summary>
        string tipo = string.Empty;
        string iduser = string.Empty;
        string muestra = string.Empty;
        string local = string.Empty;
        string perfil = string.Empty;
        string cantidadCategoria;
        string Resultado;
        #endregion
        #region clases
        /// <summary>
        /// Single helper instance for every lookup and save in this activity.
        /// </summary>
        FuncionesGrales fnGrales = new FuncionesGrales();
        #endregion

        protected override void OnCreate(Bundle savedInstanceState)
        {
            try
            {
                this.Window.SetFlags(WindowManagerFlags.KeepScreenOn, WindowManagerFlags.KeepScreenOn);
                tipo = Intent.GetStringExtra("tipo");
                iduser = Intent.GetStringExtra("iduser");
                perfil = Intent.GetStringExtra("perfil");
                // A missing extra comes back null; muestra keys every schedule lookup in this
                // class.
                muestra = Intent.GetStringExtra("muestra");
                ActionBar.SetDisplayShowHomeEnabled(false);
                ActionBar.SetDisplayShowTitleEnabled(true);
                ActionBar.SetBackgroundDrawable(new Android.Graphics.Drawables.ColorDrawable(Android.Graphics.Color.ParseColor("#FF8200")));
                ActionBar.SetDisplayHomeAsUpEnabled(true);
                base.OnCreate(savedInstanceState);
                SetContentView(Resource.Layout.relevacategoria_tc25);
                txtOrden = FindViewById<TextView>(Resource.Id.txtOrden);
                txtIdentificador = FindViewById<TextView>(Resource.Id.txtIdentificador);
                txtcantidad = FindViewById<TextView>(Resource.Id.txtcantidad);
                txtDescripcion = FindViewById<TextView>(Resource.Id.txtDescripcion);
                btnHaciaAtras = FindViewById<ImageButton>(Resource.Id.btnHaciaAtras);
                btnHaciaAdelante = FindViewById<ImageButton>(Resource.Id.btnHaciaAdelante);
                txtContadorHasta = FindViewById<TextView>(Resource.Id.txtContadorHasta);
                btnCantidad = FindViewById<ImageButton>(Resource.Id.btnCantidad);
                btnHaciaAdelante.Click += BtnHaciaAdelante_Click;
                btnHaciaAtras.Click += BtnHaciaAtras_Click;
                // Fetched again by muestra rather than stored, here and in each handler.
                EntidadCronograma cronograma = fnGrales.GetCronogramaPorMuestra(muestra);
                if (fnGrales.ExisteRelevaCategoria(cronograma))
                {
                    // Counted before the first lookup because the ascending lookup needs the
                    // total.
                    totalCategorias = fnGrales.GetTotalesxCategoria(cronograma, string.Empty);
                    // First category is order "1"; if the lookup returns null, the fields keep
                    // their layout texts.
                    EntidadRelevaCat2 Categoria = fnGrales.GetCategoriasPorOrdenAscendente(cronograma, "1", totalCategorias, string.Empty);
                    SetearValoresCategoria(Categoria);
                }
                else
                {
                    // With nothing to survey, muestra is passed to AceptarFinalizarCargaCategoria
                    // and a notice then sends the user back to the menu.
                    fnGrales.AceptarFinalizarCargaCategoria(muestra);
                    AvisoInformacionVolver("No hay relevamiento de frente por categoria para realizar.");
                }
                // Wired after the if/else, so the button responds in either branch.
                btnCantidad.Click += (object e, EventArgs g) =>
                {
                    try
                    {
                        View view = LayoutInflater.Inflate(Resource.Layout.dialogresult_frentehabilitado, null);
                        AlertDialog.Builder alert = new AlertDialog.Builder(this);
                        alert.SetView(view);
                        alert.SetTitle("Frente por Categoria");
                        descripcion = view.FindViewById<TextView>(Resource.Id.txtDescripcion);
                        // The dialog repeats the category name upper-cased in a disabled field;
                        // only the quantity is editable.
                        descripcion.SetText(txtDescripcion.Text.ToString().ToUpper(), TextView.BufferType.Editable);
                        cantidad = view.FindViewById<EditText>(Resource.Id.txtcantidad);
                        descripcion.Enabled = false;
                        alert.SetPositiveButton("OK", (senderAlert, args) =>
                        {
                            // Entered text is forwarded unparsed; AceptarProductoCategoria decides
                            // whether it is acceptable.
                            cantidadCategoria = cantidad.Text;
                            Resultado = fnGrales.AceptarProductoCategoria(cantidadCategoria, txtIdentificador.Text, muestra);
                            // "OK" means saved: the screen is reloaded from the current order, not
                            // the next one.
                            if (Resultado == "OK")
                            {
                                EntidadCronograma crono = fnGrales.GetCronogramaPorMuestra(muestra);
                                EntidadRelevaCat2 Categoria = fnGrales.GetCategoriasPorOrdenAscendente(crono, txtOrden.Text, totalCategorias, string.Empty);
                                SetearValoresCategoria(Categoria);
                            }
                            else
                            {
                                // "Finalizado" ends the survey through AvisoFinalizacion; any
                                // other reply is shown verbatim.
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
                            // Cancel just closes the dialog without saving.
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
                // Setup failures become an error dialog; views not yet found at the failure point
                // remain null.
                AvisoError(ex.Message.ToString());
            }
            finally
            {
                GC.Collect();
            }
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            // The returned int is used as an icon resource id. A null iduser converts to 0, and
            // non-numeric text throws here with no catch around it.
            int IdBanderaPais = fnGrales.Get_DescripcionPais(Convert.ToInt32(iduser));
            MenuInflater.Inflate(Resource.Menu.menu, menu);
            menu.FindItem(Resource.Id.bandera).SetIcon(IdBanderaPais);
            return base.OnCreateOptionsMenu(menu);
        }

        /// <summary>
        /// Writes order, id, quantity, name and total into the screen; null input leaves everything
        /// as it was.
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
                    // A null quantity is shown as empty text.
                    txtcantidad.SetText(categoria.CantidadRelevada != null ? categoria.CantidadRelevada.ToString() : string.Empty, TextView.BufferType.Editable);
                    txtDescripcion.Text = Categoria;
                    // Shows the total count, not the current index.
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
        /// Empty override so the hardware back key is ignored; leaving goes through Home or the
        /// closing dialogs.
        /// </summary>
        public override void OnBackPressed()
        {
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            int id = item.ItemId;
            // Android.Resource.Id.Home is the action-bar up arrow enabled in OnCreate.
            if (id == Android.Resource.Id.Home)
            {
                var intent = new Intent(this, typeof(MenuPpalRalleVanActivity));
                intent.PutExtra("iduser", iduser);
                intent.PutExtra("tipo", tipo);
                intent.PutExtra("perfil", perfil);
                intent.PutExtra("muestra", muestra);
                StartActivity(intent);
                // Finish removes this screen, so back from the menu does not land here again.
                Finish();
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Error dialog whose Cerrar only dismisses it.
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
        /// Identical to AvisoInformacion.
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
        /// After the survey ends, Cerrar opens the menu and FinishAffinity closes this activity
        /// together with those below it in the task sharing its affinity.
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
        /// No-survey notice; Cerrar opens the menu and finishes only this activity.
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
        /// From order 5 the next lookup asks for "6"; empty order text makes Convert.ToInt32 throw
        /// and the catch reports it.
        /// </summary>
        private void BtnHaciaAdelante_Click(object sender, EventArgs e)
        {
            try
            {
                EntidadCronograma cronograma = fnGrales.GetCronogramaPorMuestra(muestra);
                int prox = Convert.ToInt32(txtOrden.Text) + 1;
                EntidadRelevaCat2 categoria = fnGrales.GetCategoriasPorOrdenAscendente(cronograma, prox.ToString(), totalCategorias, string.Empty);
                // A null result, such as past the last order, keeps the current category shown.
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
        /// Steps back with the descending lookup, which gets no total; order 5 asks for "4", and
        /// order 1 asks for "0".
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
        /// Blanks the order and name, puts "x" in the counter and disables the three buttons.
        /// </summary>
        private void DeshabilitarBotonesCategoria()
        {
            txtOrden.SetText(string.Empty, TextView.BufferType.Editable);
            txtDescripcion.SetText(string.Empty, TextView.BufferType.Editable);
            txtContadorHasta.SetText("x", TextView.BufferType.Editable);
            btnHaciaAdelante.Enabled = false;
            btnHaciaAtras.Enabled = false;
            btnCantidad.Enabled = false;
        }

    }
}
