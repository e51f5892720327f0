/*
 * Runs the first pass of a product survey for one sample. It shows one pending movement at a time
 * by its order number, and the user confirms it by scanning its barcode, steps through the list,
 * or marks it as not found, faltante, recoded or unreadable. Every query and status value comes
 * from the FuncionesGrales instance, and the shared sector and codempre fields filter the ordered
 * lookups. Actions that need more data (precio, frente, cuasifaltante, lote, vencimiento, motivo)
 * open dialogs whose OK handlers save, reload the movement at the current or first order, and
 * paint it through SetearValores; when a lookup returns no movement, SetearValores disables the
 * controls and tries to close the sample. The camera scanner starts once CAMERA permission is
 * granted, restarts on resume and one second after each read, and is closed in OnStop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Android.App;
using Android.OS;
using Android.Widget;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;
using Android.Util;
using System.Drawing;
using Android.Graphics;
using Android.Support.V4.Content;
using Android.Support.V4.App;
using MWBarcodeScanner;
using Android.Views;
using Android.Graphics.Drawables;
using com.dalviren.consumomasivo.Entidades;
using com.dalviren.consumomasivo.Funciones_Genericas;
using com.dalviren.consumomasivo.Activity_CapturaFoto;
using com.dalviren.consumomasivo.Activity_MenuPpalRALLEVAN;


namespace com.dalviren.consumomasivo.Activity_1Relevamiento
{
    /// <summary>
    /// Portrait-only survey screen. It receives camera permission results through
    /// OnRequestPermissionsResult and scanner reads through barcodeDetected, the two interface
    /// members it implements.
    /// </summary>
    [Activity(Label = "Consumo Masivo", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class Relevamiento1Activity : Activity, ActivityCompat.IOnRequestPermissionsResultCallback, IScanSuccessCallback
    {
        #region FUNCIONES GENERALES MEJORAS

        /// <summary>
        /// Sector filter passed to the ordered movement lookups; empty means no filter. The sector
        /// popup sets it and the supplier dialog clears it, while applying a sector clears
        /// codempre, so those dialogs leave at most one of the two filters set.
        /// </summary>
        public string sector = string.Empty;
        /// <summary>
        /// Supplier code filter, taken from the text before the first '-' of the chosen supplier
        /// entry; empty means no filter.
        /// </summary>
        public string codempre = string.Empty;
        /// <summary>
        /// Photo class handed to sacarFoto. The menu sets it to TipoGtin for a plain photo or to
        /// TipoiLegible before marking a product unreadable, and the cuasifaltante/precio/frente
        /// popup reads it again when it completes an unreadable product.
        /// </summary>
        public string producto = string.Empty;

        /// <summary>
        /// One helper object serves every database query, every status value and every menu title
        /// comparison on this screen.
        /// </summary>
        FuncionesGrales fGrales = new FuncionesGrales();


        #endregion

        #region declaraciones

        /// <summary>
        /// Static, so OnDateSet writes the picked date into the vencimiento field of the most
        /// recently opened cuasifaltante/precio/frente popup; the value is shared by every instance
        /// of this activity.
        /// </summary>
        static EditText cantidadVencimiento;

        TextView txtCadena;
        TextView txtproducto;
        TextView txtDescripcion;
        ImageButton btnHaciaAtras;
        EditText txtLeido;
        ImageButton btnHaciaAdelante;
        TextView txtContadorHasta;
        ImageButton btnNoEncontrado;
        ImageButton btnFaltante;
        ImageButton btnCambioCodigo;
        ImageButton btnGoogle;
        TextView txtOrden;
        /// <summary>
        /// Rebuilt by each startScanner call and closed in OnStop.
        /// </summary>
        Scanner scanner;

        /// <summary>
        /// Copied from the launching Intent in OnCreate and forwarded unchanged to the main menu
        /// when leaving. iduser must hold an integer because OnCreateOptionsMenu converts it.
        /// </summary>
        string tipo;
        string iduser;
        string perfil;
        string muestra;
        string dispositivo;
        /// <summary>
        /// Count passed to GetMovimientoPorOrdenAscendente. It stays 0 from OnCreate until a menu
        /// item that removes a filter recomputes it with GetTotalesMovimientoxEstado.
        /// </summary>
        int contador;
        EditText gtinActual;
        TextView motivoAnterior;
        EditText gtinNuevo;
        /// <summary>
        /// Last supplier entry picked in the supplier spinner; only its code prefix reaches
        /// codempre.
        /// </summary>
        public Object objProveedor;
        /// <summary>
        /// Result text shared by several dialogs: "OK" means success, and any other value is shown
        /// to the user as is.
        /// </summary>
        string Resultado;
        /// <summary>
        /// Movement currently on screen, reloaded after every action that changes a movement.
        /// </summary>
        EntidadMovimientos eMovimiento;
        EntidadMovimientos eMovimientoActual;

        //variables de cual campo llega
        string nuevocodigo = string.Empty;
        string noEncontrado = string.Empty;
        string leido = string.Empty;
        string faltante = string.Empty;
        string cuasifaltante = string.Empty;

        /// <summary>
        /// These view fields belong to whichever dialog was inflated last. Each popup method
        /// reassigns them, so an OK handler that reads them through this sees the most recent
        /// dialog's views; for example, the faltante dialog opened after a price replaces cantidad
        /// with its own quantity field.
        /// </summary>
        TextView titulo;
        EditText cantidadCuasifaltante;
        EditText cantidadPrecio;
        EditText cantidadFrente;
        EditText cantidadLote;
        EditText cantidad;
        /// <summary>
        /// Reason item picked in the faltante spinner and sent as is to AceptarFaltante; the
        /// spinner's first automatic selection fills it with the first reason.
        /// </summary>
        Object motivo;
        /// <summary>
        /// Code of the product being handled. Scans write the normalized read here and the buttons
        /// copy the displayed product into it; the precio/no encontrado popup and the Leido path of
        /// the combined popup read it back.
        /// </summary>
        string gtin;
        Space spCuasifaltante;
        Space spPrecio;
        Space spFrente;
        Space spLote;
        Space spVencimiento;
        Space spbutton;
        Space spbtnnoencontrado;
        Space spbtnfaltante;
        Space spbtncambiocodigo;

        ImageButton btnOk;
        TextView txtCambioCodigo;
        ImageButton btnCancelar;

        ImageButton btnSectores;
        ImageButton botonOk;
        EditText InputMotivo;
        EntidadCronograma ecronograma;

        ImageButton btnScanner;
        LinearLayout layoutCamara;
        /// <summary>
        /// True while the camera scanner is meant to be running; only the scanner button flips it.
        /// </summary>
        bool flagCamara = true;

        /// <summary>
        /// Screen height in density-independent pixels, used only to choose the height of the scan
        /// area.
        /// </summary>
        int ScreenHeight;

        #endregion


        /// <summary>
        /// Loads the sample context, shows the first pending movement, wires every handler and
        /// starts the scanner. Any exception during setup is shown in an error dialog instead of
        /// ending the activity.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            try
            {
                // Converts the physical height to dp. For 1920 px at density 3.0, (1920 - 0.5) / 3
                // = 639.8, truncated to 639, so the 22-high band is used; 800 px at density 1.5
                // gives 533 and the 30-high band.
                float dens = Resources.DisplayMetrics.Density;
                int altoPixeles = Resources.DisplayMetrics.HeightPixels;
                double hei = ((altoPixeles - 0.5f) / dens);

                ScreenHeight = (int)hei;

                tipo = Intent.GetStringExtra("tipo");
                iduser = Intent.GetStringExtra("iduser");
                perfil = Intent.GetStringExtra("perfil");
                muestra = Intent.GetStringExtra("muestra");
                dispositivo = Intent.GetStringExtra("dispositivo");

                // Only an empty extra shows the warning. A missing extra is null, which is not
                // equal to the empty string, so it still picks a scan area; after the warning
                // scanningRectangle keeps its earlier static value.
                if (dispositivo != string.Empty)
                {
                    if (ScreenHeight < 600)
                    {
                        scanningRectangle = new RectangleF(0, 0, 100, 30);
                    }
                    else
                    {
                        scanningRectangle = new RectangleF(0, 0, 100, 22);
                    }
                }
                else
                {
                    Toast aviso = Toast.MakeText(this, "No esta definido si va utilizar scanner, tablet o télefono. Avise a Sistemas.", ToastLength.Short);
                    aviso.SetGravity(GravityFlags.Center, 0, 0);
                    aviso.Show();
                }

                // Keeps the display on while this window is shown, so the screen does not turn off
                // between scans.
                Window.SetFlags(WindowManagerFlags.KeepScreenOn, WindowManagerFlags.KeepScreenOn);

                ActionBar.SetDisplayShowHomeEnabled(false);
                ActionBar.SetDisplayShowTitleEnabled(true);
                ActionBar.SetBackgroundDrawable(new ColorDrawable(Color.ParseColor("#FF8200")));

                // The up arrow is handled in OnOptionsItemSelected. The back key is ignored by
                // OnBackPressed, so this arrow and the finalization dialogs are the ways back to
                // the menu.
                ActionBar.SetDisplayHomeAsUpEnabled(true);

                base.OnCreate(savedInstanceState);
                SetContentView(Resource.Layout.Relevamiento1);

                #region getters

                // Status values are fetched once, before any handler is wired.
                leido = fGrales.Leido();
                cuasifaltante = fGrales.Cuasifaltante();
                noEncontrado = fGrales.NoEncuentro();
                faltante = fGrales.Faltante();

                #endregion

                txtOrden = FindViewById<TextView>(Resource.Id.textViewordenDisplay);
                txtCadena = FindViewById<TextView>(Resource.Id.textViewcadenaDisplay);
                txtproducto = FindViewById<TextView>(Resource.Id.textViewproductoDisplay);
                txtDescripcion = FindViewById<TextView>(Resource.Id.textViewdescripcionDisplay);
                btnHaciaAtras = FindViewById<ImageButton>(Resource.Id.buttonHaciaAtras);
                txtLeido = FindViewById<EditText>(Resource.Id.editTextleido);
                btnHaciaAdelante = FindViewById<ImageButton>(Resource.Id.buttonHaciaAdelante);
                txtContadorHasta = FindViewById<TextView>(Resource.Id.txtContadorHasta);
                btnNoEncontrado = FindViewById<ImageButton>(Resource.Id.buttonNoEncontrado);
                btnFaltante = FindViewById<ImageButton>(Resource.Id.buttonFaltante);
                btnCambioCodigo = FindViewById<ImageButton>(Resource.Id.buttonCambioCodigo);
                btnGoogle = FindViewById<ImageButton>(Resource.Id.buttonGoogle);

                btnOk = FindViewById<ImageButton>(Resource.Id.buttonOk);
                btnCancelar = FindViewById<ImageButton>(Resource.Id.buttonCancelar);
                txtCambioCodigo = FindViewById<TextView>(Resource.Id.editTextCambioCodigo);
                spbtnnoencontrado = FindViewById<Space>(Resource.Id.spbuttonNoEncontrado);
                spbtnfaltante = FindViewById<Space>(Resource.Id.spbuttonFaltante);
                spbtncambiocodigo = FindViewById<Space>(Resource.Id.spbuttonCambioCodigo);

                btnSectores = FindViewById<ImageButton>(Resource.Id.buttonSectores);

                btnScanner = FindViewById<ImageButton>(Resource.Id.buttonScanner);
                layoutCamara = FindViewById<LinearLayout>(Resource.Id.camaraLayout);

                // First pending movement from order "1", with contador still 0 and no sector or
                // supplier filter, since both fields start empty.
                eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, "1", contador, string.Empty, string.Empty, string.Empty, string.Empty);
                ecronograma = fGrales.GetCronogramaPorMuestra(muestra);

                if (eMovimiento != null)
                {
                    // Which of the cambio código, faltante and no encontrado buttons, and their
                    // spacers, appear is left to PermisologiaBotones, given the schedule, the
                    // profile and the movement's Releva value. With no movement this call is
                    // skipped.
                    fGrales.PermisologiaBotones(ecronograma, perfil, btnCambioCodigo, spbtncambiocodigo, btnFaltante, spbtnfaltante, btnNoEncontrado, spbtnnoencontrado, null, eMovimiento.Releva);
                }

                // The inline cambio código panel (text box, OK, cancel) starts hidden; only the
                // cambio código flow shows it.
                btnOk.Visibility = ViewStates.Gone;
                btnCancelar.Visibility = ViewStates.Gone;
                txtCambioCodigo.Visibility = ViewStates.Gone;

                //Mapeo los campos del ultimo registro leido y la cantidad de leidos.
                if (eMovimiento != null)
                {
                    SetearValores(eMovimiento);
                    // Keeps the stored cambio código of the first movement.
                    nuevocodigo = eMovimiento.CambioCodigo;
                }
                else
                {
                    // No pending movement: clear and disable the survey controls, then tell the
                    // user to finish the sample.
                    DeshabilitarBotonesRelevamiento();
                    AvisoNoHayMovimientos(muestra);

                }

                #region eventos

                btnHaciaAdelante.Click += BtnHaciaAdelante_Click;

                btnHaciaAtras.Click += BtnHaciaAtras_Click;

                // Confirms the code typed or scanned into the cambio código panel for the
                // displayed product. On "OK" the same order is reloaded, and SetearValores hides
                // the panel because it is still visible; any other result is only shown as a toast
                // and the panel stays open.
                btnOk.Click += (object e, EventArgs g) =>
                {
                    string cambioCodigo = txtCambioCodigo.Text;
                    string gtinActual = txtproducto.Text;
                    Resultado = fGrales.AceptarCambioCodigo(cambioCodigo, gtinActual, muestra, fGrales.PrimerRelevamiento());
                    if (Resultado == "OK")
                    {
                        eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, txtOrden.Text, contador, string.Empty, string.Empty, sector, codempre);
                        SetearValores(eMovimiento);
                    }
                    else
                    {
                        Toast.MakeText(this, Resultado, ToastLength.Short).Show();
                    }
                };

                // Discards the typed code and hides the panel without saving.
                btnCancelar.Click += (object e, EventArgs g) =>
                {
                    txtCambioCodigo.Text = string.Empty;
                    txtCambioCodigo.Visibility = ViewStates.Gone;
                    btnOk.Visibility = ViewStates.Gone;
                    btnCancelar.Visibility = ViewStates.Gone;
                };

                // A product with any pending precio, cuasifaltante, frente, lote or vencimiento
                // value has those filled first: the popup opens with estado Cambiocodigo and shows
                // the code panel only after its values are saved. Otherwise the panel appears at
                // once and the next scan fills it.
                btnCambioCodigo.Click += (object e, EventArgs g) =>
                {
                    gtin = txtproducto.Text;
                    EntidadMovimientos movi = fGrales.GetMovimientoxMuestraGtin(muestra, gtin);
                    if (movi != null)
                    {
                        if (movi.EstadoPrecio == fGrales.Precio() || movi.EstadoCuasifaltante == fGrales.Cuasifaltante() || movi.EstadoFrenteProducto == fGrales.FrenteProducto() || movi.EstadoLote == fGrales.Lote() || movi.EstadoVencimiento == fGrales.Vencimiento())
                        {
                            AbrirPopUpCuasifaltantePrecioFrente(movi, fGrales.Cambiocodigo());
                        }
                        else
                        {
                            txtCambioCodigo.Visibility = ViewStates.Visible;
                            btnOk.Visibility = ViewStates.Visible;
                            btnCancelar.Visibility = ViewStates.Visible;
                        }
                    }
                    else
                    {
                        Toast avi = Toast.MakeText(this, "No se pudo obtener el movimiento.", ToastLength.Short);
                        avi.SetGravity(GravityFlags.Center, 0, 0);
                        avi.Show();
                    }
                };

                // Marks the displayed product as not found. When a price is pending, the price
                // popup asks for it and calls AceptaNoEncuentro itself once AceptarPrecio returns
                // "OK".
                btnNoEncontrado.Click += (object e, EventArgs g) =>
                {
                    try
                    {
                        gtin = txtproducto.Text;
                        EntidadMovimientos movi = fGrales.GetMovimientoxMuestraGtin(muestra, gtin);
                        if (movi != null)
                        {
                            if (movi.EstadoPrecio == fGrales.Precio())
                            {
                                AbrirPopUpPrecioNoEncontrado();
                            }
                            else
                            {
                                fGrales.AceptaNoEncuentro(gtin, muestra, fGrales.PrimerRelevamiento());
                                // Reloads from the same order number with the current filters; a
                                // null result makes SetearValores try to finish the sample.
                                eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, txtOrden.Text, contador, string.Empty, string.Empty, sector, codempre);
                                SetearValores(eMovimiento);
                            }
                        }
                        else
                        {
                            Toast avi = Toast.MakeText(this, "No se pudo obtener el movimiento.", ToastLength.Short);
                            avi.SetGravity(GravityFlags.Center, 0, 0);
                            avi.Show();
                        }
                    }
                    catch (Exception error)
                    {
                        AvisoError(error.Message.ToString());
                    }
                };

                // Marks the displayed product as faltante. A pending price is collected first, and
                // that popup then opens the faltante dialog.
                btnFaltante.Click += (object e, EventArgs g) =>
                {
                    try
                    {
                        gtin = txtproducto.Text;
                        EntidadMovimientos movi = fGrales.GetMovimientoxMuestraGtin(muestra, gtin);
                        if (movi != null)
                        {
                            if (movi.EstadoPrecio == fGrales.Precio())
                            {
                                AbrirPopUpPrecioFaltante();
                            }
                            else
                            {
                                // ProcesarFaltante only shows its dialog and returns, so this
                                // reload runs before the user answers; the dialog's OK handler
                                // saves and reloads again.
                                ProcesarFaltante();
                                eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, txtOrden.Text, contador, string.Empty, string.Empty, sector, codempre);
                                SetearValores(eMovimiento);
                            }
                        }
                        else
                        {
                            Toast.MakeText(this, "No se pudo obtener el movimiento", ToastLength.Short).Show();
                        }
                    }
                    catch (Exception E)
                    {
                        AvisoError(E.Message.ToString());
                    }
                };

                // Menu of filters and extra actions. Each item is recognised by comparing its
                // trimmed, upper-cased title with the text FuncionesGrales returns for that item,
                // so the menu titles and those values have to match in upper case.
                btnSectores.Click += (s, arg) =>
                {
                    // Read status of a movement still pending; only such movements contribute
                    // sectors to the filter list.
                    string noleido = fGrales.NoLeido();

                    //instancio
                    PopupMenu menu = new PopupMenu(this, btnSectores);

                    // add
                    menu.Inflate(Resource.Menu.MenuMaestrosSectoresCarga);

                    //metodo del boton
                    menu.MenuItemClick += (s1, arg1) =>
                    {

                        // Plain photo of the displayed product: producto becomes TipoGtin, which
                        // sacarFoto passes on as the photo class.
                        if (arg1.Item.TitleFormatted.ToString().Trim().ToUpper() == fGrales.ItemSacarFoto().ToString())
                        {
                            producto = fGrales.TipoGtin();
                            sacarFoto(producto);
                        }

                        // The sector list is built from the sample's pending movements, skipping
                        // null sectors and repeats, so movements in sectors A, A and B yield [A,
                        // B]. An empty list only shows a message and the filter is unchanged.
                        if (arg1.Item.TitleFormatted.ToString().Trim().ToUpper() == fGrales.ItemFiltroSector().ToString())
                        {
                            try
                            {
                                //Busco los sectores distintos de la lista de movimientos para mostrarlos en el popup y el usuario seleccionar uno y filtrar por el.
                                IList<string> LstSectores = fGrales.GetMovimientoxMuestra(muestra).Where(z => z.Sector != null && z.EstadoLectura == noleido).Select(z => z.Sector).Distinct().ToList();

                                //Le mando la lista al popup para que lo muestre y ahi el usuario lo filtra por uno de ellos.
                                if (LstSectores.Count > 0)
                                {
                                    AbrirPopUpSectores(LstSectores);
                                }
                                else
                                {
                                    Toast avi = Toast.MakeText(this, "No hay sectores cargados.", ToastLength.Short);
                                    avi.SetGravity(GravityFlags.Center, 0, 0);
                                    avi.Show();
                                }
                            }
                            catch (Exception error)
                            {
                                AvisoError(error.Message.ToString());
                            }
                        }

                        // Removing the sector filter recounts the pending movements with the
                        // supplier filter still applied, then restarts the walk at order "1".
                        if (arg1.Item.TitleFormatted.ToString().Trim().ToUpper() == fGrales.ItemQuitarFiltroSector().ToString())
                        {
                            try
                            {
                                //quito el filtro dejando vació la variable que filtra el listado del surtido por familia y vuelvo a mostrarlo.
                                sector = string.Empty;

                                contador = fGrales.GetTotalesMovimientoxEstado(muestra, fGrales.NoLeido(), string.Empty, sector, codempre);
                                eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, "1", contador, string.Empty, string.Empty, sector, codempre);

                                if (eMovimiento != null)
                                {
                                    SetearValores(eMovimiento);
                                }
                                else
                                {
                                    Toast avi = Toast.MakeText(this, "No hay movimientos registrados, Error de lectura.", ToastLength.Short);
                                    avi.SetGravity(GravityFlags.Center, 0, 0);
                                    avi.Show();
                                }
                            }
                            catch (Exception error)
                            {
                                AvisoError(error.Message.ToString());
                            }
                            finally
                            {
                                GC.Collect();
                            }
                        }

                        // Runs the same finalization as when the list runs out; Finalizar_Click
                        // decides between its three outcomes.
                        if (arg1.Item.TitleFormatted.ToString().Trim().ToUpper() == fGrales.ItemFinalizarMaestro().ToString())
                        {
                            try
                            {
                                //Al seleccionar esta opción el programa finaliza el maestro seleccionado.
                                Finalizar_Click(new Object(), new EventArgs());
                            }
                            catch (Exception error)
                            {
                                AvisoError(error.Message.ToString());
                            }
                            finally
                            {
                                GC.Collect();
                            }
                        }


                        // Unreadable product. Pending precio/cuasifaltante/frente/lote/vencimiento
                        // values are collected first through the popup with estado
                        // ProductoIlegible, whose OK handler then does the same marking, photo and
                        // reload.
                        if (arg1.Item.TitleFormatted.ToString().Trim().ToUpper() == fGrales.ItemProductoIlegible())
                        {
                            try
                            {
                                //Al seleccionar esta opción el controla los campos antes de actualizar.
                                gtin = txtproducto.Text.ToString();
                                // TipoiLegible is neither TipoGtin nor TipoGtinFaltanteFoto, so
                                // the later sacarFoto call reaches its last branch and sends clase
                                // TipoiLegible.
                                producto = fGrales.TipoiLegible();

                                EntidadMovimientos movi = fGrales.GetMovimientoxMuestraGtin(muestra, gtin);
                                if (movi != null)
                                {
                                    if (movi.EstadoPrecio == fGrales.Precio() || movi.EstadoCuasifaltante == fGrales.Cuasifaltante() || movi.EstadoFrenteProducto == fGrales.FrenteProducto() || movi.EstadoLote == fGrales.Lote() || movi.EstadoVencimiento == fGrales.Vencimiento())
                                    {
                                        AbrirPopUpCuasifaltantePrecioFrente(movi, fGrales.ProductoIlegible());
                                    }
                                    else
                                    {
                                        //Al seleccionar esta opción el programa suma uno al leido.
                                        string resultado = fGrales.AceptarProductoIlegible(muestra, txtproducto.Text.Trim());
                                        // After "OK" the photo screen is started and the list
                                        // reloads from the same order; StartActivity does not
                                        // wait, so the reload happens while the photo screen
                                        // opens.
                                        if (resultado == "OK")
                                        {
                                            sacarFoto(producto);
                                            eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, txtOrden.Text, contador, string.Empty, string.Empty, sector, codempre);
                                            SetearValores(eMovimiento);
                                        }
                                        else
                                        {
                                            Toast avi = Toast.MakeText(this, resultado.ToString(), ToastLength.Short);
                                            avi.SetGravity(GravityFlags.Center, 0, 0);
                                            avi.Show();
                                        }
                                    }
                                }
                                else
                                {
                                    Toast aviso = Toast.MakeText(this, "No existe el Gtin en el maestro.", ToastLength.Short);
                                    aviso.SetGravity(GravityFlags.Center, 0, 0);
                                    aviso.Show();
                                }

                            }
                            catch (Exception error)
                            {
                                AvisoError(error.Message.ToString());
                            }
                            finally
                            {
                                GC.Collect();
                            }
                        }

                        // Supplier filter: a spinner lists the suppliers returned for this sample,
                        // user and pending status, and confirming sets codempre and clears sector.
                        if (arg1.Item.TitleFormatted.ToString().Trim().ToUpper() == fGrales.ItemFiltroProveedor().ToString())
                        {
                            try
                            {
                                //Al seleccionar esta opción el programa levanta todos los proveedores asociados a los productos de la muestra seleccionada.
                                View view = LayoutInflater.Inflate(Resource.Layout.PopUpFiltroProveedor, null);
                                Android.App.AlertDialog.Builder alerta = new Android.App.AlertDialog.Builder(this);
                                alerta.SetView(view);
                                alerta.SetTitle("Proveedores");



                                // Supplier entries for the supplier profile; with none, only a
                                // message is shown and the filter is unchanged.
                                List<string> filtroProveedor = fGrales.GetFiltroProveedores(fGrales.PerfilProveedor(), muestra, iduser, fGrales.NoLeido());

                                //lleno el combo con todos los proveedores de la muestra elegida
                                if (filtroProveedor.Count > 0)
                                {

                                    ArrayAdapter<string> adapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerItem, filtroProveedor);
                                    adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);


                                    Spinner spinner = view.FindViewById<Spinner>(Resource.Id.filtroProveedor);
                                    spinner.Adapter = adapter;

                                    // The code is captured when the spinner selection changes, and
                                    // also on the spinner's first automatic selection. Pressing OK
                                    // without touching the spinner therefore uses the first
                                    // supplier; Cancel leaves the filter as it was.
                                    string codempreElegido = string.Empty;
                                    spinner.ItemSelected += delegate (object sender1, AdapterView.ItemSelectedEventArgs e1)
                                    {
                                        //Antes que lo envie al Set del codempre, guarda el item seleccionado.
                                        var spinnerProveedor = sender1 as Spinner;

                                        objProveedor = spinnerProveedor.GetItemAtPosition(e1.Position);
                                        //Le quito el nombre del proveedor quedandome unicamente con el código para pasarlo al sqlite.
                                        codempreElegido = objProveedor.ToString().Split('-')[0].ToString().Trim();


                                    };

                                    // Applies the captured code, clears any sector filter and
                                    // reloads from the displayed order rather than from "1",
                                    // passing an empty sector explicitly.
                                    alerta.SetPositiveButton("OK", (senderAlert, args) =>
                                    {
                                        codempre = codempreElegido;
                                        sector = string.Empty;

                                        eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, txtOrden.Text, contador, string.Empty, string.Empty, string.Empty, codempre);
                                        SetearValores(eMovimiento);
                                    });

                                    alerta.SetNegativeButton("Cancelar", (senderAlert, args) =>
                                    {

                                    });

                                    Dialog dialog = alerta.Create();
                                    dialog.Show();
                                }
                                else
                                {
                                    Toast avi = Toast.MakeText(this, "No hay proveedores relacionados a los movimientos para seleccionar de la lista, avise a Sistemas..", ToastLength.Short);
                                    avi.SetGravity(GravityFlags.Center, 0, 0);
                                    avi.Show();
                                }

                            }
                            catch (Exception error)
                            {
                                AvisoError(error.Message.ToString());
                            }
                        }

                        // Removing the supplier filter mirrors the sector case: recount with the
                        // sector filter kept, then restart at order "1".
                        if (arg1.Item.TitleFormatted.ToString().Trim().ToUpper() == fGrales.ItemQuitarFiltroProveedor().ToString())
                        {

                            try
                            {
                                //Al seleccionar esta opción el programa quita el filtro por prveedores.
                                codempre = string.Empty;
                                contador = fGrales.GetTotalesMovimientoxEstado(muestra, fGrales.NoLeido(), string.Empty, sector, codempre);

                                eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, "1", contador, string.Empty, string.Empty, sector, codempre);

                                if (eMovimiento != null)
                                {
                                    SetearValores(eMovimiento);
                                }
                                else
                                {
                                    Toast avi = Toast.MakeText(this, "No hay movimientos registrados.", ToastLength.Short);
                                    avi.SetGravity(GravityFlags.Center, 0, 0);
                                    avi.Show();
                                }
                            }
                            catch (Exception error)
                            {
                                AvisoError(error.Message.ToString());
                            }
                            finally
                            {
                                GC.Collect();
                            }

                        }
                    };
                    // Nothing happens when the menu closes without a choice.
                    menu.DismissEvent += (s2, arg2) =>
                    {

                    };

                    //Botons que controla los Filtros y los Productos Ilegibles
                    menu.Show();
                };

                // Opens a web search for the displayed product code.
                btnGoogle.Click += Google_Click;


                //Botón que activa y desactiva la camara
                btnScanner.Click += (s, arg) =>
                {
                    // Toggles the camera. While running, the OnStop override closes the scanner
                    // (and runs the base OnStop) and the icon becomes the scanner image; otherwise
                    // a new scanner starts and the camera icon returns.
                    if (flagCamara == true)
                    {
                        OnStop();
                        Drawable icono = ContextCompat.GetDrawable(this.ApplicationContext, Resource.Drawable.scanner);
                        btnScanner.SetImageDrawable(icono);
                        flagCamara = false;
                    }
                    else
                    {
                        startScanner(true);
                        Drawable icono = ContextCompat.GetDrawable(this.ApplicationContext, Resource.Drawable.camara);
                        btnScanner.SetImageDrawable(icono);
                        flagCamara = true;
                    }
                };


                #endregion

                // API level 23 requires a runtime check for CAMERA permission
                if (ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.Camera) == Permission.Granted)
                {
                    // Permission already granted: start scanning right away.
                    startScanner(true);
                }
                else
                {
                    string[] permissions = { Android.Manifest.Permission.Camera };

                    // The user refused before, so explain why and then ask with request code 123;
                    // otherwise ask directly with 124. OnRequestPermissionsResult starts the
                    // scanner for either code once access is granted.
                    if (ActivityCompat.ShouldShowRequestPermissionRationale(this, Android.Manifest.Permission.Camera))
                    {
                        new Android.App.AlertDialog.Builder(this)
                        .SetMessage("Camera permission is needed in order to start the scanner.")
                        .SetTitle("Camera permission")
                        .SetPositiveButton("OK", (senderAlert, args) =>
                        {
                            ActivityCompat.RequestPermissions(this, permissions, 123);
                        }).Show();
                    }
                    else
                    {
                        ActivityCompat.RequestPermissions(this, permissions, 124);
                    }
                }
            }
            catch (Exception error)
            {
                // A failure here is reported in an error dialog; the activity stays open with
                // whatever was set up before the exception.
                AvisoError(error.Message.ToString());
            }
            finally
            {
                // A full garbage collection is forced after setup; most handlers in this class do
                // the same in their finally blocks.
                GC.Collect();
            }

        }

        /// <summary>
        /// Inflates the left menu and sets, on its icono item, the drawable id that
        /// Get_DescripcionPais returns for this user; iduser must parse as an integer or
        /// Convert.ToInt32 throws here.
        /// </summary>
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            int icon = fGrales.Get_DescripcionPais(Convert.ToInt32(iduser));
            MenuInflater.Inflate(Resource.Menu.menuIzquierda, menu);
            var item = menu.FindItem(Resource.Id.icono);
            item.SetIcon(icon);
            return base.OnCreateOptionsMenu(menu);
        }

        #region Eventos

        /// <summary>
        /// The photo screen sacarFoto opens; the TC25 screen opens its own.
        /// </summary>
        protected virtual Type PantallaFoto { get { return typeof(CapturaFotoActivity); } }

        /// <summary>
        /// Starts the screen given by PantallaFoto for the displayed product, with the sample, the
        /// campaign of the loaded schedule, the user and a clase extra. TipoGtin and
        /// TipoGtinFaltanteFoto are passed through unchanged, and any other producto value is sent
        /// as TipoiLegible. ecronograma must be loaded, because Campania is read from it, and
        /// StartActivity returns at once, so callers carry on while the photo screen opens.
        /// </summary>
        public void sacarFoto(string producto)
        {
            if (producto == fGrales.TipoGtin())
            {
                Intent fotoactivity = new Intent(this, PantallaFoto);
                fotoactivity.PutExtra("muestra", muestra);
                // The extra key is spelled campaña, with ñ, and the receiving screen has to read
                // that exact name.
                fotoactivity.PutExtra("campaña", ecronograma.Campania.ToString());
                fotoactivity.PutExtra("gtin", this.txtproducto.Text.Trim());
                fotoactivity.PutExtra("clase", fGrales.TipoGtin());
                fotoactivity.PutExtra("iduser", iduser);
                StartActivity(fotoactivity);
            }
            else if (producto == fGrales.TipoGtinFaltanteFoto())
            {
                Intent fotoactivity = new Intent(this, PantallaFoto);
                fotoactivity.PutExtra("muestra", muestra);
                fotoactivity.PutExtra("campaña", ecronograma.Campania.ToString());
                fotoactivity.PutExtra("gtin", this.txtproducto.Text.Trim());
                fotoactivity.PutExtra("clase", fGrales.TipoGtinFaltanteFoto());
                fotoactivity.PutExtra("iduser", iduser);
                StartActivity(fotoactivity);
            }
            else
            {
                Intent fotoactivity = new Intent(this, PantallaFoto);
                fotoactivity.PutExtra("muestra", muestra);
                fotoactivity.PutExtra("campaña", ecronograma.Campania.ToString());
                fotoactivity.PutExtra("gtin", this.txtproducto.Text.Trim());
                fotoactivity.PutExtra("clase", fGrales.TipoiLegible());
                fotoactivity.PutExtra("iduser", iduser);
                StartActivity(fotoactivity);
            }
        }

        /// <summary>
        /// Builds a search URL with the displayed code inserted as the query text and opens it with
        /// an ACTION_VIEW intent, so a browser or search app handles it. Failures, such as no app
        /// able to open the link, go to the error dialog.
        /// </summary>
        public void Google_Click(object sender, EventArgs e)
        {
            try
            {
                string filtrogtin = txtproducto.Text;
                string strUri = "https://www.google.com/search?source=hp&ei=CXNyXYS-LNqx5OUP-q67sAQ&q=" + filtrogtin + "&oq=" + filtrogtin + "gs_l=psy-ab.3...4271.4271..5282...0.0..0.49.90.2......0....2j1..gws-wiz.....0.O6XRdQh5u8w&ved=0ahUKEwjE5tzeubzkAhXaGLkGHXrXDkYQ4dUDCAU&uact=5";
                Android.Net.Uri uri = Android.Net.Uri.Parse(strUri);
                Intent intent = new Intent(Intent.ActionView, uri);
                StartActivity(intent);
            }
            catch (Exception error)
            {
                AvisoError(error.Message.ToString());
            }
            finally
            {
                GC.Collect();
            }
        }
        /// <summary>
        /// Asks FuncionesGrales to close the sample. "OK" shows a success dialog that returns to
        /// the main menu; "NPC" shows that unread records remain and keeps the user here; any other
        /// value also returns to the menu after telling the user to check the assortment list.
        /// </summary>
        public void Finalizar_Click(object sender, EventArgs e)
        {
            try
            {
                string Resultado = fGrales.AceptarFinalizarMaestro(muestra);
                if (Resultado == "OK")
                {
                    AvisoFinalizacionMaestro(muestra);
                }
                else if (Resultado == "NPC")
                {
                    Toast aviso = Toast.MakeText(this, "El maestro no se puede cerrar, han quedado registros sin leer.", ToastLength.Short);
                    aviso.SetGravity(GravityFlags.Center, 0, 0);
                    aviso.Show();
                }
                else
                {
                    AvisoInformacionFinRelevamiento("El Relevamiento ha finalizado, pero deberá ingresar al listado del surtido para controlar lo cargado.");
                }
            }
            catch (Exception error)
            {
                AvisoError(error.Message.ToString());
            }
            finally
            {
                GC.Collect();
            }
        }

        /// <summary>
        /// Shows the faltante dialog for the displayed product: the read-only code, the last reason
        /// recorded for the schedule's IdCadena and IdLocaL with this code, a reason spinner, a box
        /// for typing a reason, and a quantity field. OK saves through AceptarFaltante; a rejected
        /// save shows the message and opens a fresh dialog, so the user stays in the flow until it
        /// succeeds or is cancelled.
        /// </summary>
        public void ProcesarFaltante()
        {
            try
            {
                View customView = LayoutInflater.Inflate(Resource.Layout.FaltanteGOSA, null);
                Android.App.AlertDialog.Builder alerta = new Android.App.AlertDialog.Builder(this);
                alerta.SetView(customView);
                alerta.SetTitle("Faltante");

                botonOk = customView.FindViewById<ImageButton>(Resource.Id.buttonOk);
                InputMotivo = customView.FindViewById<EditText>(Resource.Id.InputMotivo);
                gtinActual = customView.FindViewById<EditText>(Resource.Id.inputGtinActual);

                titulo = customView.FindViewById<TextView>(Resource.Id.CantidadFaltante);
                cantidad = customView.FindViewById<EditText>(Resource.Id.Cantidad);

                motivoAnterior = customView.FindViewById<TextView>(Resource.Id.MotivoAnterior);


                // The quantity stays hidden until the spinner selects a reason for which
                // VerificarCantidadMotivo returns true.
                titulo.Visibility = ViewStates.Gone;
                cantidad.Visibility = ViewStates.Gone;


                gtinActual.SetText(txtproducto.Text, TextView.BufferType.Editable);

                gtinActual.Enabled = false;

                //Verificamos si el gtin había tenido algún motivo anterior de faltante y su fecha
                string motivoAnt = fGrales.GetMotivoAnterior(Convert.ToInt32(ecronograma.IdCadena), Convert.ToInt32(ecronograma.IdLocaL), this.txtproducto.Text.Trim());

                // An empty result means no earlier reason; the label is then cleared and hidden.
                if (motivoAnt != string.Empty)
                {
                    motivoAnterior.Text = "Ultima Asignación: " + motivoAnt;
                    motivoAnterior.Visibility = ViewStates.Visible;
                }
                else
                {
                    motivoAnterior.Text = string.Empty;
                    motivoAnterior.Visibility = ViewStates.Gone;
                }


                // The small OK button inside the layout looks up the typed reason and selects it
                // in the spinner; it does not save or close the dialog.
                botonOk.Click += (object e, EventArgs g) =>
                {
                    if (InputMotivo.Text != string.Empty)
                    {
                        GetItemSpinner(customView, InputMotivo.Text);
                    }
                    else
                    {
                        Toast aviso = Toast.MakeText(this, "Debe ingresar un motivo.", ToastLength.Short);
                        aviso.SetGravity(GravityFlags.Center, 0, 0);
                        aviso.Show();
                    }
                };

                // Fills the spinner and attaches its selection handler; the first automatic
                // selection sets motivo and the quantity visibility.
                GetItemSpinner(customView, string.Empty);

                alerta.SetPositiveButton("OK", (senderAlert, args) =>
                {
                    gtin = txtproducto.Text;

                    // Sends the selected motivo and whatever text the quantity field holds.
                    Resultado = fGrales.AceptarFaltante(gtin, muestra, motivo, cantidad.Text, fGrales.PrimerRelevamiento());

                    if (Resultado == "OK")
                    {
                        EntidadMovimientos movi = fGrales.GetMovimientoxMuestraGtin(muestra, gtin);
                        // GetPideFotoFaltante decides from the movement and the survey type
                        // whether the missing product also needs a photo; only 1 starts the photo
                        // screen.
                        int pideFoto = fGrales.GetPideFotoFaltante(movi, tipo);
                        if (pideFoto == 1)
                        {
                            sacarFoto(fGrales.TipoGtinFaltanteFoto());
                        }

                        eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, txtOrden.Text, contador, string.Empty, string.Empty, sector, codempre);
                        SetearValores(eMovimiento);
                    }
                    else
                    {
                        Toast aviso = Toast.MakeText(this, Resultado, ToastLength.Short);
                        aviso.SetGravity(GravityFlags.Center, 0, 0);
                        aviso.Show();
                        // A rejected save opens a new dialog; the values typed in the closed one
                        // are lost.
                        ProcesarFaltante();
                    }
                });

                alerta.SetNegativeButton("Cancelar", (senderAlert, args) =>
                {

                });

                Dialog dialog = alerta.Create();
                dialog.Show();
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
        /// Works in two modes on the dialog's MotivoProveedor spinner. With an empty
        /// motivoIngresado it loads the user's reasons and attaches the selection handler; with a
        /// typed value it finds it in a fresh copy of the same list and selects it. The typed box
        /// is cleared whether or not the reason is found.
        /// </summary>
        public void GetItemSpinner(View custom, string motivoIngresado)
        {
            Spinner spinner = custom.FindViewById<Spinner>(Resource.Id.MotivoProveedor);

            if (motivoIngresado == string.Empty)
            {
                List<string> DatosMotivo = fGrales.GetMotivosRALLEVAN(iduser);

                ArrayAdapter<string> adapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerItem, DatosMotivo);
                adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
                spinner.Adapter = adapter;

                spinner.ItemSelected += delegate (object sender, AdapterView.ItemSelectedEventArgs e)
                {
                    var spinnerMovimiento = sender as Spinner;

                    motivo = spinnerMovimiento.GetItemAtPosition(e.Position);

                    // The reason code is the text before the first '-', trimmed: an entry "12 -
                    // Texto" gives "12".
                    string[] partes = motivo.ToString().Split('-');

                    bool muestraCantidad = fGrales.VerificarCantidadMotivo(partes[0].ToString().Trim());

                    if (muestraCantidad == true)
                    {
                        titulo.Visibility = ViewStates.Visible;
                        cantidad.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        titulo.Visibility = ViewStates.Gone;
                        cantidad.Visibility = ViewStates.Gone;
                    }
                };
            }
            else
            {
                //Filtramos es String en la lista del combo
                spinner = custom.FindViewById<Spinner>(Resource.Id.MotivoProveedor);
                List<string> DatosMot = fGrales.GetMotivosRALLEVAN(iduser);
                // -1 means the typed reason is not in the list. Otherwise SetSelection raises
                // ItemSelected when the position changes, which sets motivo and the quantity
                // visibility as if the user had picked it.
                int pos = fGrales.GetPosicion(DatosMot, motivoIngresado);


                if (pos == -1)
                {
                    Toast aviso = Toast.MakeText(this, "El motivo ingresado " + motivoIngresado.ToString() + " no existe.", ToastLength.Short);
                    aviso.SetGravity(GravityFlags.Center, 0, 0);
                    aviso.Show();
                    this.InputMotivo.Text = string.Empty;

                }
                else
                {
                    spinner.SetSelection(pos);
                    Toast aviso = Toast.MakeText(this, "Motivo asignado " + motivoIngresado.ToString(), ToastLength.Short);
                    aviso.SetGravity(GravityFlags.Center, 0, 0);
                    aviso.Show();
                    this.InputMotivo.Text = string.Empty;
                }

            }
        }
        #endregion

        #region Metodos de Apoyo

        //.................................................................................
        public void AvisoNoHayMovimientos(string muestra)
        {
            // Information only: closing leaves the user on this screen with the controls disabled.
            var Builder = new Android.App.AlertDialog.Builder(this);
            Builder.SetTitle("Información");
            Builder.SetMessage("No hay mas productos que hayan quedado para leer en la muestra " + muestra + " , debera finalizar la Muestra");
            Builder.SetNegativeButton("Cerrar", (senderAlert, args) =>
            {
            });

            Dialog dialog = Builder.Create();
            dialog.Show();
        }
        //.................................................................................
        public void AvisoFinalizacionMaestro(string muestra)
        {
            // Closing the dialog with its button opens the main menu with the same user, type,
            // profile and sample, then FinishAffinity closes this activity and those below it with
            // the same affinity.
            var Builder = new Android.App.AlertDialog.Builder(this);
            Builder.SetTitle("Información");
            Builder.SetMessage("El relevamiento de la muestra " + muestra + " finalizo exitosamente, puede controlar lo relevado en el listado del surtido.");
            Builder.SetNegativeButton("Cerrar", (senderAlert, args) =>
            {
                Intent vistaMenuPpal = new Intent(this, typeof(MenuPpalRalleVanActivity));
                vistaMenuPpal.PutExtra("iduser", iduser);
                vistaMenuPpal.PutExtra("tipo", tipo);
                vistaMenuPpal.PutExtra("perfil", perfil);
                vistaMenuPpal.PutExtra("muestra", muestra);
                StartActivity(vistaMenuPpal);
                this.FinishAffinity();
            });

            Dialog dialog = Builder.Create();
            dialog.Show();
        }
        //.................................................................................
        public void AvisoFinalizacionLectura()
        {
            // Information only; closing does nothing else.
            var Builder = new Android.App.AlertDialog.Builder(this);
            Builder.SetTitle("Información");
            Builder.SetMessage("No hay mas productos para leer, debería finalizar el Maestro");
            Builder.SetNegativeButton("Cerrar", (senderAlert, args) =>
            {
            });

            Dialog dialog = Builder.Create();
            dialog.Show();
        }
        //.................................................................................
        public void AvisoError(string error)
        {
            // Every catch block in this class reports here; the dialog only informs and changes no
            // state.
            var Builder = new Android.App.AlertDialog.Builder(this);
            Builder.SetTitle("Error");
            Builder.SetMessage(error.ToString());
            Builder.SetNegativeButton("Cerrar", (senderAlert, args) =>
            {
            });

            Dialog dialog = Builder.Create();
            dialog.Show();
        }
        //.................................................................................
        public void AvisoInformacion(string mensaje)
        {
            var Builder = new Android.App.AlertDialog.Builder(this);
            Builder.SetTitle("Información");
            Builder.SetMessage(mensaje.ToString());
            Builder.SetNegativeButton("Cerrar", (senderAlert, args) =>
            {
            });

            Dialog dialog = Builder.Create();
            dialog.Show();
        }
        //.................................................................................
        public void AvisoInformacionConAperturaPopUpCantidadFrentePrecio(string mensaje, EntidadMovimientos mov, string estado)
        {
            // Shows the message first, and when the user closes it opens the combined popup for
            // the given movement and estado.
            var Builder = new Android.App.AlertDialog.Builder(this);
            Builder.SetTitle("Información");
            Builder.SetMessage(mensaje.ToString());
            Builder.SetNegativeButton("Cerrar", (senderAlert, args) =>
            {
                AbrirPopUpCuasifaltantePrecioFrente(mov, estado);
            });
            Dialog dialog = Builder.Create();
            dialog.Show();
        }
        //.................................................................................
        public void AvisoInformacionConAperturaPopUpCantidad(string mensaje, EntidadMovimientos mov)
        {
            // Same message-then-popup pattern, opening the single cuasifaltante quantity popup for
            // the movement.
            var Builder = new Android.App.AlertDialog.Builder(this);
            Builder.SetTitle("Información");
            Builder.SetMessage(mensaje.ToString());
            Builder.SetNegativeButton("Cerrar", (senderAlert, args) =>
            {
                AbrirPopUpCuasifaltante(mov);
            });
            Dialog dialog = Builder.Create();
            dialog.Show();
        }
        //.................................................................................
        public void AvisoInformacionConAperturaPopUpPrecioNoEncontrado(string mensaje)
        {
            // Same pattern, opening the price popup of the no encontrado flow.
            var Builder = new Android.App.AlertDialog.Builder(this);
            Builder.SetTitle("Información");
            Builder.SetMessage(mensaje.ToString());
            Builder.SetNegativeButton("Cerrar", (senderAlert, args) =>
            {
                AbrirPopUpPrecioNoEncontrado();
            });
            Dialog dialog = Builder.Create();
            dialog.Show();
        }
        //.................................................................................
        public void AvisoInformacionConAperturaPopUpPrecioFaltante(string mensaje)
        {
            // Same pattern, opening the price popup of the faltante flow.
            var Builder = new Android.App.AlertDialog.Builder(this);
            Builder.SetTitle("Información");
            Builder.SetMessage(mensaje.ToString());
            Builder.SetNegativeButton("Cerrar", (senderAlert, args) =>
            {
                AbrirPopUpPrecioFaltante();
            });
            Dialog dialog = Builder.Create();
            dialog.Show();
        }

        //.................................................................................
        public void AvisoInformacionConAperturaPopUpFrente(string mensaje)
        {
            // Same pattern, opening the frente popup for the displayed product.
            var Builder = new Android.App.AlertDialog.Builder(this);
            Builder.SetTitle("Información");
            Builder.SetMessage(mensaje.ToString());
            Builder.SetNegativeButton("Cerrar", (senderAlert, args) =>
            {
                AbrirPopUpFrenteProducto();
            });
            Dialog dialog = Builder.Create();
            dialog.Show();
        }
        //.................................................................................
        public void AvisoInformacionFinRelevamiento(string mensaje)
        {
            // Reached when finalization returns neither "OK" nor "NPC"; closing returns to the
            // main menu the same way the success dialog does.
            var Builder = new Android.App.AlertDialog.Builder(this);
            Builder.SetTitle("Información");
            Builder.SetMessage(mensaje.ToString());
            Builder.SetNegativeButton("Cerrar", (senderAlert, args) =>
            {
                Intent vistaMenuPpal = new Intent(this, typeof(MenuPpalRalleVanActivity));
                vistaMenuPpal.PutExtra("iduser", iduser);
                vistaMenuPpal.PutExtra("tipo", tipo);
                vistaMenuPpal.PutExtra("perfil", perfil);
                vistaMenuPpal.PutExtra("muestra", muestra);
                StartActivity(vistaMenuPpal);
                this.FinishAffinity();
            });
            Dialog dialog = Builder.Create();
            dialog.Show();
        }
        //.................................................................................
        public void DeshabilitarBotonesRelevamiento()
        {
            // Clears the displayed movement and shows x as the counter. Navigation, the menu and
            // the three action buttons are disabled, while the Google and camera buttons are left
            // as they were.
            txtOrden.SetText(string.Empty, TextView.BufferType.Editable);
            txtproducto.SetText(string.Empty, TextView.BufferType.Editable);
            txtDescripcion.SetText(string.Empty, TextView.BufferType.Editable);
            txtLeido.SetText(string.Empty, TextView.BufferType.Editable);
            txtContadorHasta.SetText("x", TextView.BufferType.Editable);

            btnCambioCodigo.Enabled = false;
            btnFaltante.Enabled = false;
            btnNoEncontrado.Enabled = false;
            btnHaciaAdelante.Enabled = false;
            btnHaciaAtras.Enabled = false;
            btnSectores.Enabled = false;
        }
        //.................................................................................



        private void BotonOk_Click(object sender, EventArgs e)
        {
            try
            {
                if (InputMotivo.Text != string.Empty)
                {
                    List<string> resultado = fGrales.GetIdMotivoRALLEVAN(iduser, InputMotivo.Text);
                }
                else
                {
                    Toast avi = Toast.MakeText(this, "Debe ingresar algún motivo.", ToastLength.Short);
                    avi.SetGravity(GravityFlags.Center, 0, 0);
                    avi.Show();
                }
            }
            catch (Exception error)
            {
                AvisoError(error.Message.ToString());
            }
            finally
            {
                GC.Collect();
            }

        }
        //.................................................................................
        private void BtnHaciaAdelante_Click(object sender, EventArgs e)
        {
            // Moves to the next order number with the current filters and contador; order 7 asks
            // for 8. When none comes back the screen stays as it is, because this handler checks
            // null instead of letting SetearValores finalize.
            try
            {
                int orden = Convert.ToInt32(txtOrden.Text) + 1;
                EntidadMovimientos movimientos = fGrales.GetMovimientoPorOrdenAscendente(muestra, orden.ToString(), contador, string.Empty, string.Empty, sector, codempre);
                if (movimientos != null)
                {
                    SetearValores(movimientos);
                }
            }
            catch (Exception error)
            {
                AvisoError(error.Message.ToString());
            }
            finally
            {
                GC.Collect();
            }

        }
        //.................................................................................
        private void BtnHaciaAtras_Click(object sender, EventArgs e)
        {
            // Moves back with the descending lookup, which takes no contador; from order 5 it asks
            // for 4. A null result leaves the screen unchanged.
            try
            {
                int orden = Convert.ToInt32(txtOrden.Text) - 1;
                EntidadMovimientos movimientos = fGrales.GetMovimientoPorOrdenDescendente(muestra, orden.ToString(), string.Empty, string.Empty, sector, codempre);
                if (movimientos != null)
                {
                    SetearValores(movimientos);
                }
            }
            catch (Exception error)
            {
                AvisoError(error.Message.ToString());
            }
            finally
            {
                GC.Collect();
            }

        }
        //.................................................................................
        public override void OnBackPressed()
        {
            //DO NOTHING
        }
        //.................................................................................

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            int id = item.ItemId;
            // The up arrow returns to the main menu with the same context and closes this activity
            // and those below it with the same affinity.
            if (id == Android.Resource.Id.Home)
            {
                Intent vistaMenuPpal = new Intent(this, typeof(MenuPpalRalleVanActivity));
                vistaMenuPpal.PutExtra("iduser", iduser);
                vistaMenuPpal.PutExtra("tipo", tipo);
                vistaMenuPpal.PutExtra("perfil", perfil);
                vistaMenuPpal.PutExtra("muestra", muestra);
                StartActivity(vistaMenuPpal);
                this.FinishAffinity();
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Paints a movement, and every path that shows one goes through here. A non-null movement
        /// closes any open cambio código panel and shows its order, code, description, read status
        /// in upper case and its Contador text. Null means there is nothing left to show: the
        /// controls are disabled and Finalizar_Click runs, so callers that pass a lookup result
        /// straight in end by trying to finish the sample.
        /// </summary>
        public void SetearValores(EntidadMovimientos mov)
        {
            try
            {
                if (mov != null)
                {
                    string descripcion = fGrales.SetDescripcion(mov);
                    if (this.txtCambioCodigo.Visibility == ViewStates.Visible)
                    {
                        txtCambioCodigo.Text = string.Empty;
                        txtCambioCodigo.Visibility = ViewStates.Gone;
                        btnOk.Visibility = ViewStates.Gone;
                        btnCancelar.Visibility = ViewStates.Gone;
                    }

                    // The order shown is read back with Convert.ToInt32 by navigation and
                    // scanning, so this text is the screen's position in the walk.
                    txtOrden.SetText(mov.Orden.ToString(), TextView.BufferType.Editable);
                    txtproducto.SetText(mov.CodigoEan, TextView.BufferType.Editable);
                    txtDescripcion.SetText(descripcion, TextView.BufferType.Editable);
                    txtLeido.SetText(mov.EstadoLectura.ToString().ToUpper(), TextView.BufferType.Editable);
                    txtContadorHasta.SetText(mov.Contador, TextView.BufferType.Editable);
                }
                else
                {
                    DeshabilitarBotonesRelevamiento();
                    Finalizar_Click(new Object(), new EventArgs());
                }
            }
            catch (Exception error)
            {
                AvisoError(error.Message.ToString());
            }
        }
        #endregion
        #region SCANNER

        /// <summary>
        /// Runs on every return to the screen, including the first one after OnCreate, and starts
        /// again the scanner that OnStop closed. The start is posted 500 ms later and then run on
        /// the UI thread, so OnResume itself returns quickly.
        /// </summary>
        protected override void OnResume()
        {

            try
            {
                base.OnResume();
                /*
                 * Please note that the Main thread (UI thread) must not be blocked
                 * for more than 5 seconds. Otherwise, and Application Not Responding
                 * dialog will appear. In this example we use a delay using Handler
                 * class.
                 * */
                new Handler().PostDelayed(() =>
                {
                    this.RunOnUiThread(() =>
                    {
                        // Before API 23 the camera permission is granted at install time, so no
                        // runtime check is needed.
                        if ((int)Android.OS.Build.VERSION.SdkInt < 23)
                        {
                            startScanner(false);
                        }
                        else
                        {
                            if (ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.Camera) == Permission.Granted)
                            {
                                startScanner(false);
                            }
                            else
                            {
                                string[] permissions = { Android.Manifest.Permission.Camera };

                                if (ActivityCompat.ShouldShowRequestPermissionRationale(this, Android.Manifest.Permission.Camera))
                                {
                                    new Android.App.AlertDialog.Builder(this)
                                        .SetMessage("Camera permission is needed in order to start the scanner.")
                                        .SetTitle("Camera permission")
                                        .SetPositiveButton("OK", (senderAlert, args) =>
                                        {
                                            ActivityCompat.RequestPermissions(this, permissions, 123);
                                        }).Show();
                                }
                                else
                                {
                                    ActivityCompat.RequestPermissions(this, permissions, 124);
                                }
                            }
                        }
                    });
                }, 500);
            }
            catch (Exception error)
            {
                AvisoError(error.Message.ToString());
            }
        }



        /// <summary>
        /// Scan area passed to ScanInView. It is static, shared by all instances, and set in
        /// OnCreate from the screen height before the scanner first starts.
        /// </summary>
        public static RectangleF scanningRectangle;

        /// <summary>
        /// Creates a new Scanner for this activity, keeps it open after each decode, applies the
        /// decoder settings and starts scanning in this activity's view over scanningRectangle. It
        /// is called from OnCreate, OnResume, the camera button, the permission result and after
        /// every read; errors go to the error dialog.
        /// </summary>
        protected virtual void startScanner(bool scanFullScreen)
        {
            try
            {
                scanner = new Scanner(this);

                // Keeps the camera running after a successful read; barcodeDetected also schedules
                // a new start one second later.
                scanner.closeScannerOnDecode = false;

                //Invoking the function below to customize default decoder settings.
                customDecoderInit();

                if (scanFullScreen)
                {
                    scanner.ScanInView(this, scanningRectangle);
                }
                else
                {
                    scanner.ScanInView(this, scanningRectangle);
                }
            }
            catch (Exception error)
            {
                AvisoError(error.Message.ToString());
            }
        }


        /// <summary>
        /// Información a enviar al proceso.
        /// </summary>
        /// <param name="result">Rsutado de la lectura por cámara</param>
        void IScanSuccessCallback.barcodeDetected(MWResult result)
        {
            // Handles one read. The text is parsed as a double and formatted back, which drops
            // leading zeros, so "00123" becomes "123"; non-numeric text throws and ends in the
            // format error dialog.
            try
            {
                if (result != null)
                {
                    EntidadMovimientos movi;
                    gtin = Convert.ToDouble(result.text.ToString()).ToString();
                    if (fGrales.IsNumeric(gtin))
                    {
                        // While the cambio código panel is open, the read fills its text box
                        // instead of confirming the displayed product.
                        if (this.txtCambioCodigo.Visibility == ViewStates.Visible)
                        {
                            txtCambioCodigo.Text = gtin;
                        }
                        else
                        {
                            movi = fGrales.GetMovimientoxMuestraGtin(muestra, gtin);
                            if (movi != null)
                            {
                                // A scanned product with pending
                                // precio/cuasifaltante/frente/lote/vencimiento values opens the
                                // popup with estado Leido; once those are saved the popup repeats
                                // the advance step below with the code kept in gtin.
                                if (movi.EstadoPrecio == fGrales.Precio() || movi.EstadoCuasifaltante == fGrales.Cuasifaltante() || movi.EstadoFrenteProducto == fGrales.FrenteProducto() || movi.EstadoLote == fGrales.Lote() || movi.EstadoVencimiento == fGrales.Vencimiento())
                                {
                                    AbrirPopUpCuasifaltantePrecioFrente(movi, fGrales.Leido());
                                }
                                else
                                {
                                    

                                        //Tomo el valor del Orden para sumarlo y traerlo como fuera necesario. Si había unso.. bajaba uno.. sino.. sube uno
                                        int ordenSiguiente = Convert.ToInt32(txtOrden.Text) + 1;
                                        int ordenActual = Convert.ToInt32(txtOrden.Text);


                                        // Confirmation lookup by code with an empty third
                                        // argument; the popup's Leido path passes
                                        // PrimerRelevamiento there instead.
                                        EntidadMovimientos eMovimientoscanner = fGrales.GetMovimientoPorGtin(muestra, gtin, string.Empty);


                                        if (eMovimientoscanner != null)
                                        {
                                            // Advances only when the scanned product is the one on
                                            // screen; SeguirProcesando makes that check.
                                            SeguirProcesando(eMovimientoscanner, ordenActual, ordenSiguiente, muestra);
                                        }
                                    

                                    
                                }
                            }
                            else
                            {
                                Toast aviso = Toast.MakeText(this, "No existe el Gtin en el maestro.", ToastLength.Short);
                                aviso.SetGravity(GravityFlags.Center, 0, 0);
                                aviso.Show();
                            }
                        }
                    }
                }
                else
                {
                    // A null result only shows the no encontrado status text as a toast.
                    Toast aviso = Toast.MakeText(this, fGrales.NoEncuentro().ToString(), ToastLength.Short);
                    aviso.SetGravity(GravityFlags.Center, 0, 0);
                    aviso.Show();
                }
            }
            catch (Exception)
            {
                // Any failure in the handler, including a non-numeric read, is reported as a
                // wrongly formatted code.
                AvisoError("El Gtin tiene un formato incorrecto.");

            }
            finally
            {
                // In every outcome a new scan starts one second later through a Handler, which
                // builds a new Scanner for the next read.
                new Handler().PostDelayed(() =>
                {
                    startScanner(false);
                }, 1000);
            }
        }
        #endregion


        #region pop up

        /// <summary>
        /// Collects every pending value of a movement in one dialog: only fields whose Estado
        /// matches the pending value from FuncionesGrales stay visible, each with its spacer. OK
        /// validates, saves with AceptarCuasifaltantePrecioFrente and then continues by estado:
        /// Cambiocodigo shows the code panel, ProductoIlegible marks the product unreadable, and
        /// Leido advances like a scan. Failed validation opens a new dialog with the same
        /// arguments.
        /// </summary>
        public void AbrirPopUpCuasifaltantePrecioFrente(EntidadMovimientos movimiento, string estado)
        {
            View view = LayoutInflater.Inflate(Resource.Layout.PopUpCuasifaltantePrecioFrente, null);
            Android.App.AlertDialog.Builder alerta = new Android.App.AlertDialog.Builder(this);
            alerta.SetView(view);
            alerta.SetTitle("Información");

            gtinActual = view.FindViewById<EditText>(Resource.Id.inputGtinActual);

            cantidadCuasifaltante = view.FindViewById<EditText>(Resource.Id.cuasifaltante);
            cantidadPrecio = view.FindViewById<EditText>(Resource.Id.precio);
            cantidadFrente = view.FindViewById<EditText>(Resource.Id.frente);
            cantidadLote = view.FindViewById<EditText>(Resource.Id.lote);
            cantidadVencimiento = view.FindViewById<EditText>(Resource.Id.vencimiento);

            spCuasifaltante = view.FindViewById<Space>(Resource.Id.spInputCantidadCuasifaltante);
            spFrente = view.FindViewById<Space>(Resource.Id.spInputCantidadFrente);
            spPrecio = view.FindViewById<Space>(Resource.Id.spInputCantidadPrecio);
            spLote = view.FindViewById<Space>(Resource.Id.spInputCantidadLote);
            spVencimiento = view.FindViewById<Space>(Resource.Id.spInputCantidadVencimiento);

            gtinActual.SetText(movimiento.CodigoEan, TextView.BufferType.Editable);
            gtinActual.Enabled = false;
            // The vencimiento field is filled from a date picker that starts today and allows no
            // earlier day; OnDateSet writes the date with a zero-padded day and month and a
            // four-digit year.
            cantidadVencimiento.Click += (object sender, EventArgs e) =>
            {
                DateTime hoy = DateTime.Today;
                // DatePickerDialog counts months from 0, hence Month - 1.
                DatePickerDialog selectorFecha = new DatePickerDialog(this, OnDateSet, hoy.Year, hoy.Month - 1, hoy.Day);
                // MinDate is today's local midnight in Unix milliseconds, so past days cannot be
                // picked.
                selectorFecha.DatePicker.MinDate = new DateTimeOffset(hoy).ToUnixTimeMilliseconds();
                selectorFecha.Show();
            };

            if (movimiento.EstadoCuasifaltante != fGrales.Cuasifaltante())
            {
                spCuasifaltante.Visibility = ViewStates.Gone;
                cantidadCuasifaltante.Visibility = ViewStates.Gone;
            }

            if (movimiento.EstadoFrenteProducto != fGrales.FrenteProducto())
            {
                spFrente.Visibility = ViewStates.Gone;
                cantidadFrente.Visibility = ViewStates.Gone;
            }

            if (movimiento.EstadoPrecio != fGrales.Precio())
            {
                spPrecio.Visibility = ViewStates.Gone;
                cantidadPrecio.Visibility = ViewStates.Gone;
            }

            if (movimiento.EstadoLote != fGrales.Lote())
            {
                spLote.Visibility = ViewStates.Gone;
                cantidadLote.Visibility = ViewStates.Gone;
            }

            if (movimiento.EstadoVencimiento != fGrales.Vencimiento())
            {
                spVencimiento.Visibility = ViewStates.Gone;
                cantidadVencimiento.Visibility = ViewStates.Gone;
            }


            alerta.SetPositiveButton("OK", (senderAlert, args) =>
            {
                // Blocks saving while a visible field is empty, and cuasifaltante also rejects 0;
                // fields of values that are not pending are ignored. The checks use ||, so
                // Convert.ToInt32 runs only on non-empty cuasifaltante text.
                if (((this.cantidadCuasifaltante.Text == string.Empty || Convert.ToInt32(this.cantidadCuasifaltante.Text) == 0) && movimiento.EstadoCuasifaltante == fGrales.Cuasifaltante()) ||
                    (this.cantidadFrente.Text == string.Empty && movimiento.EstadoFrenteProducto == fGrales.FrenteProducto()) ||
                    (this.cantidadPrecio.Text == string.Empty && movimiento.EstadoPrecio == fGrales.Precio()) ||
                    (this.cantidadLote.Text == string.Empty && movimiento.EstadoLote == fGrales.Lote()) ||
                    (cantidadVencimiento.Text == string.Empty && movimiento.EstadoVencimiento == fGrales.Vencimiento()))
                {
                    Toast aviso = Toast.MakeText(this, "Debe ingresar las cantidades solicitadas.", ToastLength.Short);
                    aviso.SetGravity(GravityFlags.Center, 0, 0);
                    aviso.Show();
                    AbrirPopUpCuasifaltantePrecioFrente(movimiento, estado);
                }
                else
                {
                    // The hidden fields are sent as well, with whatever text they hold;
                    // CuasifaltanteSeteado comes from the movement.
                    Resultado = fGrales.AceptarCuasifaltantePrecioFrente(gtinActual.Text, muestra, cantidadCuasifaltante.Text, movimiento.CuasifaltanteSeteado, cantidadPrecio.Text, cantidadFrente.Text, cantidadLote.Text, cantidadVencimiento.Text);

                    if (Resultado == "OK")
                    {
                        if (estado == fGrales.Cambiocodigo())
                        {
                            txtCambioCodigo.Visibility = ViewStates.Visible;
                            btnOk.Visibility = ViewStates.Visible;
                            btnCancelar.Visibility = ViewStates.Visible;
                        }

                        // ProductoIlegible finishes what the menu item started: after the values
                        // are saved it marks the product unreadable, opens the photo for producto
                        // and reloads the same order.
                        if (estado == fGrales.ProductoIlegible())
                        {
                            string resultado = fGrales.AceptarProductoIlegible(muestra, txtproducto.Text.Trim());
                            if (resultado == "OK")
                            {
                                sacarFoto(producto);
                                eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, txtOrden.Text, contador, string.Empty, string.Empty, sector, codempre);
                                SetearValores(eMovimiento);
                            }
                            else
                            {
                                Toast avi = Toast.MakeText(this, resultado.ToString(), ToastLength.Short);
                                avi.SetGravity(GravityFlags.Center, 0, 0);
                                avi.Show();
                            }
                        }

                        // Leido repeats the scan's advance step, using the code the scan stored in
                        // gtin.
                        if (estado == fGrales.Leido())
                        {
                            //Tomo el valor del Orden para sumarlo y traerlo como fuera necesario. Si había unso.. bajaba uno.. sino.. sube uno
                            int ordenSiguiente = Convert.ToInt32(txtOrden.Text) + 1;
                            int ordenActual = Convert.ToInt32(txtOrden.Text);


                            EntidadMovimientos eMovimientoscanner = fGrales.GetMovimientoPorGtin(muestra, gtin, fGrales.PrimerRelevamiento());


                            if (eMovimientoscanner != null)
                            {
                                SeguirProcesando(eMovimientoscanner, ordenActual, ordenSiguiente, muestra);
                            }
                        }
                    }
                    else
                    {
                        Toast aviso = Toast.MakeText(this, Resultado, ToastLength.Short);
                        aviso.SetGravity(GravityFlags.Center, 0, 0);
                        aviso.Show();
                    }
                }

            });

            alerta.SetNegativeButton("Cancelar", (senderAlert, args) =>
            {

            });

            Dialog dialog = alerta.Create();
            dialog.Show();

        }

        private void OnDateSet(object sender, DatePickerDialog.DateSetEventArgs e)
        {
            // Writes into the static vencimiento field, which belongs to the latest combined
            // popup.
            cantidadVencimiento.Text = e.Date.ToString("dd/MM/yyyy");
        }

        /// <summary>
        /// Single-quantity variant that requires a cuasifaltante count above zero; empty or 0 opens
        /// the dialog again. On success the walk restarts at order "1", unlike most actions, which
        /// reload the current order.
        /// </summary>
        public void AbrirPopUpCuasifaltante(EntidadMovimientos movimiento)
        {
            View view = LayoutInflater.Inflate(Resource.Layout.PopUpCuasifaltante, null);
            Android.App.AlertDialog.Builder alerta = new Android.App.AlertDialog.Builder(this);
            alerta.SetView(view);
            alerta.SetTitle("Información");

            gtinActual = view.FindViewById<EditText>(Resource.Id.inputGtinActual);
            cantidadCuasifaltante = view.FindViewById<EditText>(Resource.Id.cuasifaltante);

            gtinActual.SetText(movimiento.CodigoEan, TextView.BufferType.Editable);
            gtinActual.Enabled = false;

            alerta.SetPositiveButton("OK", (senderAlert, args) =>
            {
                if (cantidadCuasifaltante.Text == string.Empty || Convert.ToInt32(cantidadCuasifaltante.Text) == 0)
                {
                    Toast aviso = Toast.MakeText(this, "Debe ingresar una cantidad superior a cero.", ToastLength.Short);
                    aviso.SetGravity(GravityFlags.Center, 0, 0);
                    aviso.Show();
                    AbrirPopUpCuasifaltante(movimiento);
                }
                else
                {
                    Resultado = fGrales.AceptarCuasifaltante(gtinActual.Text, muestra, cantidadCuasifaltante.Text, movimiento.CuasifaltanteSeteado);
                    if (Resultado == "OK")
                    {
                        eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, "1", contador, string.Empty, string.Empty, sector, codempre);
                        SetearValores(eMovimiento);
                    }
                    else
                    {
                        Toast aviso = Toast.MakeText(this, Resultado, ToastLength.Short);
                        aviso.SetGravity(GravityFlags.Center, 0, 0);
                        aviso.Show();
                    }
                }


            });

            alerta.SetNegativeButton("Cancelar", (senderAlert, args) =>
            {

            });

            Dialog dialog = alerta.Create();
            dialog.Show();
        }

        /// <summary>
        /// Price popup used before marking not found. A saved price leads to AceptaNoEncuentro for
        /// the code in gtin, which the button copied from the displayed product, then a reload of
        /// the same order; an empty price opens the dialog again.
        /// </summary>
        public void AbrirPopUpPrecioNoEncontrado()
        {

            View view = LayoutInflater.Inflate(Resource.Layout.PopUpPrecio, null);
            Android.App.AlertDialog.Builder alerta = new Android.App.AlertDialog.Builder(this);
            alerta.SetView(view);
            alerta.SetTitle("Informe de Precio");

            gtinActual = view.FindViewById<EditText>(Resource.Id.inputGtinActual);
            cantidad = view.FindViewById<EditText>(Resource.Id.precio);

            gtinActual.SetText(txtproducto.Text, TextView.BufferType.Editable);
            gtinActual.Enabled = false;
            alerta.SetPositiveButton("OK", (senderAlert, args) =>
            {
                if (cantidad.Text == string.Empty)
                {
                    Toast aviso = Toast.MakeText(this, "Debe ingresar un precio.", ToastLength.Short);
                    aviso.SetGravity(GravityFlags.Center, 0, 0);
                    aviso.Show();
                    AbrirPopUpPrecioNoEncontrado();
                }
                else
                {
                    Resultado = fGrales.AceptarPrecio(gtinActual.Text, muestra, cantidad.Text);
                    if (Resultado == "OK")
                    {
                        fGrales.AceptaNoEncuentro(gtin, muestra, fGrales.PrimerRelevamiento());
                        eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, txtOrden.Text, contador, string.Empty, string.Empty, sector, codempre);
                        SetearValores(eMovimiento);
                    }
                    else
                    {
                        Toast aviso = Toast.MakeText(this, Resultado, ToastLength.Short);
                        aviso.SetGravity(GravityFlags.Center, 0, 0);
                        aviso.Show();
                    }
                }
            });

            alerta.SetNegativeButton("Cancelar", (senderAlert, args) =>
            {

            });

            Dialog dialog = alerta.Create();
            dialog.Show();
        }

        /// <summary>
        /// Price popup used before faltante: a saved price opens the faltante dialog, whose OK
        /// handler does the reload. An empty price opens this popup again.
        /// </summary>
        public void AbrirPopUpPrecioFaltante()
        {

            View view = LayoutInflater.Inflate(Resource.Layout.PopUpPrecio, null);
            Android.App.AlertDialog.Builder alerta = new Android.App.AlertDialog.Builder(this);
            alerta.SetView(view);
            alerta.SetTitle("Informe de Precio");

            gtinActual = view.FindViewById<EditText>(Resource.Id.inputGtinActual);
            cantidad = view.FindViewById<EditText>(Resource.Id.precio);

            gtinActual.SetText(txtproducto.Text, TextView.BufferType.Editable);
            gtinActual.Enabled = false;
            alerta.SetPositiveButton("OK", (senderAlert, args) =>
            {
                if (cantidad.Text == string.Empty)
                {
                    Toast aviso = Toast.MakeText(this, "Debe ingresar un precio.", ToastLength.Short);
                    aviso.SetGravity(GravityFlags.Center, 0, 0);
                    aviso.Show();
                    AbrirPopUpPrecioFaltante();
                }
                else
                {
                    Resultado = fGrales.AceptarPrecio(gtinActual.Text, muestra, cantidad.Text);
                    if (Resultado == "OK")
                    {
                        ProcesarFaltante();
                    }
                    else
                    {
                        Toast aviso = Toast.MakeText(this, Resultado, ToastLength.Short);
                        aviso.SetGravity(GravityFlags.Center, 0, 0);
                        aviso.Show();
                    }
                }
            });

            alerta.SetNegativeButton("Cancelar", (senderAlert, args) =>
            {

            });

            Dialog dialog = alerta.Create();
            dialog.Show();
        }

        /// <summary>
        /// Frente count for the displayed product; an empty count opens the dialog again, and a
        /// saved one restarts the walk at order "1".
        /// </summary>
        public void AbrirPopUpFrenteProducto()
        {
            View view = LayoutInflater.Inflate(Resource.Layout.PopUpFrenteProductoR1, null);
            Android.App.AlertDialog.Builder alerta = new Android.App.AlertDialog.Builder(this);
            alerta.SetView(view);
            alerta.SetTitle("Informe de Frente por Producto");

            gtinActual = view.FindViewById<EditText>(Resource.Id.inputGtinActual);
            cantidad = view.FindViewById<EditText>(Resource.Id.cantidadFrente);

            gtinActual.SetText(txtproducto.Text, TextView.BufferType.Editable);
            gtinActual.Enabled = false;
            alerta.SetPositiveButton("OK", (senderAlert, args) =>
            {
                if (cantidad.Text == string.Empty)
                {
                    Toast aviso = Toast.MakeText(this, "Debe ingresar una cantidad por frente.", ToastLength.Short);
                    aviso.SetGravity(GravityFlags.Center, 0, 0);
                    aviso.Show();
                    AbrirPopUpFrenteProducto();
                }
                else
                {


                    Resultado = fGrales.AceptarFrente(gtinActual.Text, muestra, cantidad.Text);
                    if (Resultado == "OK")
                    {
                        //Volvemos a buscarlo en la tabla movimientos en la primera muestra
                        //Quedamos en la muestra origen para seguir chequeando paquete o cuasi.
                        eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, "1", contador, string.Empty, string.Empty, sector, codempre);
                        SetearValores(eMovimiento);
                    }
                    else
                    {
                        Toast aviso = Toast.MakeText(this, Resultado, ToastLength.Short);
                        aviso.SetGravity(GravityFlags.Center, 0, 0);
                        aviso.Show();
                    }
                }
            });

            alerta.SetNegativeButton("Cancelar", (senderAlert, args) =>
            {

            });

            Dialog dialog = alerta.Create();
            dialog.Show();

        }

        /// <summary>
        /// Builds one radio button per sector with ids 1, 2, 3 and so on, in list order. A tap
        /// stores the sector in upper case at once, which is why Cancel clears sector again; OK
        /// clears codempre and restarts at order "1" with the chosen sector. Pressing OK without a
        /// tap keeps the sector set before.
        /// </summary>
        public void AbrirPopUpSectores(IList<string> lstSectores)
        {
            int i = 0;

            View view = LayoutInflater.Inflate(Resource.Layout.PopUpSectores, null);
            Android.App.AlertDialog.Builder alerta = new Android.App.AlertDialog.Builder(this);
            alerta.SetView(view);
            alerta.SetTitle("Filtro por Sectores");

            RadioGroup rg = view.FindViewById<RadioGroup>(Resource.Id.rdgroup);

            // The group is emptied so that only the generated buttons remain.
            rg.ClearCheck();
            rg.RemoveAllViews();

            foreach (var item in lstSectores)
            {
                i++;
                RadioButton rb = new RadioButton(this);
                rb.SetTextColor(Color.Black);
                rb.TextSize = 18;
                rb.Text = item.ToString();
                // set an ID value so that we can reference it later 
                rb.Id = i;
                rb.Click += (sender, e) =>
                {
                    var radiobutt = sender as RadioButton;
                    string descripcion = radiobutt.Text;
                    int btnId = radiobutt.Id;
                    sector = descripcion.ToString().ToUpper();

                };
                rg.AddView(rb);
            }

            alerta.SetPositiveButton("OK", (senderAlert, args) =>
            {
                codempre = string.Empty;
                eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, "1", contador, string.Empty, string.Empty, sector, codempre);
                if (eMovimiento != null)
                {
                    SetearValores(eMovimiento);
                }
                else
                {
                    Toast aviso = Toast.MakeText(this, "No hay movimientos registrados para este sector.", ToastLength.Short);
                    aviso.SetGravity(GravityFlags.Center, 0, 0);
                    aviso.Show();
                }
            });

            alerta.SetNegativeButton("Cancelar", (senderAlert, args) =>
            {
                sector = string.Empty;
                eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, "1", contador, string.Empty, string.Empty, sector, codempre);
                if (eMovimiento != null)
                {
                    SetearValores(eMovimiento);
                }
                else
                {
                    Toast aviso = Toast.MakeText(this, "No hay movimientos registrados para este sector.", ToastLength.Short);
                    aviso.SetGravity(GravityFlags.Center, 0, 0);
                    aviso.Show();
                }
            });

            Dialog dialog = alerta.Create();
            dialog.Show();
        }
        #endregion

        /// <summary>
        /// Advances after a confirmed read, but only when the confirmed movement's Orden equals the
        /// order shown. With order 7 on screen and a read matching order 7, order 8 is requested
        /// with the current sector and codempre and painted, or the sample is finalized when none
        /// comes back; a read matching any other order leaves the screen unchanged.
        /// </summary>
        public void SeguirProcesando(EntidadMovimientos eMovimientos, int ordenActual, int ordenSiguiente, string muestra)
        {
            if (sector == string.Empty)
            {
                if (eMovimientos.Orden.Equals(ordenActual))
                {
                    EntidadMovimientos eMovimientoscanner = fGrales.GetMovimientoPorOrdenAscendente(muestra, ordenSiguiente.ToString(), contador, string.Empty, string.Empty, sector, codempre);
                    if (eMovimientoscanner != null)
                    {
                        SetearValores(eMovimientoscanner);
                    }
                    else
                    {
                        Finalizar_Click(new Object(), new EventArgs());
                    }
                }
            }
            else
            {
                if (eMovimientos.Orden.Equals(ordenActual))
                {
                    EntidadMovimientos eMovimientoscanner = fGrales.GetMovimientoPorOrdenAscendente(muestra, ordenSiguiente.ToString(), contador, string.Empty, string.Empty, sector, codempre);
                    if (eMovimientoscanner != null)
                    {
                        SetearValores(eMovimientoscanner);
                    }
                    else
                    {
                        Finalizar_Click(new Object(), new EventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Resultado para Capturar la lectura final
        /// </summary>
        /// <param name="requestCode">Codigo recibido</param>
        /// <param name="permissions">Permisos otorgados al sistema para el uso de la cámara</param>
        /// <param name="grantResults">Resultado final</param>
        public void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            // Handles only the two camera request codes. A grant starts the scanner on the UI
            // thread, with scanFullScreen true when the request came through the explanation
            // dialog (123); a denial shows a toast and leaves the camera off.
            try
            {
                if (requestCode == 123 || requestCode == 124)
                {
                    // Only the camera permission is requested, so its result is the first entry.
                    if (grantResults[0] == Permission.Granted)
                    {
                        this.RunOnUiThread(() =>
                        {
                            startScanner(requestCode == 123);
                        });
                    }
                    else
                    {
                        Toast aviso = Toast.MakeText(this, "Acceso denegado a la cámara", ToastLength.Short);
                        aviso.SetGravity(GravityFlags.Center, 0, 0);
                        aviso.Show();
                    }
                }
            }
            catch (Exception error)
            {
                AvisoError(error.Message.ToString());
            }
        }

        /// <summary>
        /// Iniciación de la cámara
        /// </summary>
        public static void customDecoderInit()
        {
            // Registers the barcode SDK and sets the decoders before each scanner start. The
            // registration result is only written to the console, codes outside the listed ones
            // are not logged, and setup continues whatever the result; exceptions are rethrown to
            // startScanner, which shows them.
            try
            {
                Console.WriteLine("Decoder initialization");

                int registerResult = BarcodeConfig.MWB_registerSDK("YOUR_MWBARCODE_LICENSE_KEY", Android.App.Application.Context);

                switch (registerResult)
                {
                    case 0:
                        Console.WriteLine("Registration OK");
                        break;
                    case -1:
                        Console.WriteLine("Registration Invalid Key");
                        break;
                    case -2:
                        Console.WriteLine("Registration Invalid Checksum");
                        break;
                    case -4:
                        Console.WriteLine("Registration Invalid SDK Version");
                        break;
                    case -5:
                        Console.WriteLine("Registration Invalid Key Version");
                        break;
                    case -6:
                        Console.WriteLine("Registration Invalid Platform");
                        break;
                    case -7:
                        Console.WriteLine("Registration Key Expired");
                        break;
                }

                //Initialize default decoders
                BarcodeConfig.MWB_setActiveCodes(BarcodeConfig.MWB_CODE_MASK_25 | BarcodeConfig.MWB_CODE_MASK_39 | BarcodeConfig.MWB_CODE_MASK_93
                    | BarcodeConfig.MWB_CODE_MASK_128 | BarcodeConfig.MWB_CODE_MASK_AZTEC
                    | BarcodeConfig.MWB_CODE_MASK_DM | BarcodeConfig.MWB_CODE_MASK_EANUPC
                    | BarcodeConfig.MWB_CODE_MASK_PDF | BarcodeConfig.MWB_CODE_MASK_QR
                    | BarcodeConfig.MWB_CODE_MASK_CODABAR | BarcodeConfig.MWB_CODE_MASK_RSS
                    | BarcodeConfig.MWB_CODE_MASK_MAXICODE | BarcodeConfig.MWB_CODE_MASK_POSTAL);

                // Enables the listed symbologies through a combined bit mask and reads in the
                // vertical direction.
                BarcodeConfig.MWB_setDirection(BarcodeConfig.MWB_SCANDIRECTION_VERTICAL);

                // Minimum length of 5 characters for the listed linear code types.
                BarcodeConfig.MWB_setMinLength(BarcodeConfig.MWB_CODE_MASK_25, 5);
                BarcodeConfig.MWB_setMinLength(BarcodeConfig.MWB_CODE_MASK_MSI, 5);
                BarcodeConfig.MWB_setMinLength(BarcodeConfig.MWB_CODE_MASK_39, 5);
                BarcodeConfig.MWB_setMinLength(BarcodeConfig.MWB_CODE_MASK_CODABAR, 5);
                BarcodeConfig.MWB_setMinLength(BarcodeConfig.MWB_CODE_MASK_11, 5);

                ScannerActivity.setParserMask(0x0FFFFFFF);
                BarcodeConfig.MWB_setLevel(2);

                // Splits the packed version number: the bits from 16 up are the major number, the
                // next byte the minor and the low byte the point, so 0x030201 gives "3.2.1".
                int libVersion = BarcodeConfig.MWB_getLibVersion();
                int major = libVersion >> 16;
                int minor = (libVersion >> 8) & 0x00FF;
                int point = libVersion & 0x00FF;
                string version = major + "." + minor + "." + point;
            }
            catch (Exception)
            {
                throw;
            }
        }

        protected override void OnStop()
        {
            // Closes the scanner whenever the activity stops, and also when the camera button
            // calls OnStop directly; the field keeps the closed instance until the next
            // startScanner replaces it.
            if (scanner != null)
                scanner.closeScanner();

            base.OnStop();
        }
    }
}
