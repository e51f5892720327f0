/*
 * Runs a portrait survey screen that walks the product records of the muestra passed in the
 * intent, one order number at a time, within a list chosen from a popup menu and optionally
 * narrowed by search text, sector or supplier. Every query and write goes through the single
 * FuncionesGrales instance. Aceptar* calls return "OK" or a message to show, and on success the
 * screen re-queries and redraws through SetearValores. The fields glb_Estado, estado, contador,
 * busqueda, sector and codempre form the query context that each navigation call reuses. A camera
 * scanner is started on create and resume, restarted after each decode and closed in OnStop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.Content;
using Android.Systems;
using Android.Util;
using Android.Views;
using Android.Widget;
using com.dalviren.consumomasivo.Entidades;
using com.dalviren.consumomasivo.Funciones_Genericas;
using MWBarcodeScanner;
using Android.Net;
using Android.Support.V4.App;

namespace com.dalviren.consumomasivo.Activity_ListadoSurtido
{
    /// <summary>
    /// Portrait is fixed by the attribute. The activity also receives camera permission results and
    /// barcode decodes through the two interfaces it implements, so OnRequestPermissionsResult and
    /// barcodeDetected are called from outside this class.
    /// </summary>
    [Activity(Label = "Consumo Masivo", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class ListadoSurtidoActivity : Activity, ActivityCompat.IOnRequestPermissionsResultCallback, IScanSuccessCallback
    {
        /// <summary>
        /// The one helper instance used for every read, write, permission check and item name. Menu
        /// branches compare titles against its Item* values and record states against its Precio,
        /// Cuasifaltante, Leido and similar values, so both sides must keep matching.
        /// </summary>
        FuncionesGrales fGrales = new FuncionesGrales();
        /// <summary>
        /// Sector filter passed to most list queries. An empty string means no filter. A radio
        /// click in AbrirPopUpSectores sets it upper-cased, and choosing a supplier or removing the
        /// sector filter clears it.
        /// </summary>
        public string sector = string.Empty;
        /// <summary>
        /// Supplier code filter. It is the trimmed text before the first '-' of the spinner entry
        /// chosen in the supplier dialog. Confirming a sector clears it, and so does removing the
        /// supplier filter.
        /// </summary>
        public string codempre = string.Empty;
        /// <summary>
        /// Photo class handed to sacarFoto. The photo menu sets it to TipoGtin and the
        /// illegible-product menu sets it to TipoiLegible, and the value stays until the next of
        /// those menu picks.
        /// </summary>
        public string producto = string.Empty;
        string nuevocodigo = string.Empty;
        /// <summary>
        /// Search text, stored upper-cased by AbrirPopUpBusqueda. An empty string means no search.
        /// Every list switch resets it, and a search that finds nothing clears it again.
        /// </summary>
        public string busqueda = string.Empty;
        /// <summary>
        /// Schedule record loaded for the muestra in OnCreate. Its campaign and state feed the
        /// permission helpers, its campaign goes into photo extras, and its chain and local ids
        /// feed the previous-reason lookup. The category search branch reloads it.
        /// </summary>
        EntidadCronograma ecronograma = new EntidadCronograma();
        private CheckBox chkmotivos;
        /// <summary>
        /// Static, so only one expiry field is targeted at a time. It holds the expiry box of
        /// whichever dialog was built last, and OnDateSet writes the picked date into it.
        /// </summary>
        private static EditText cantidadVencimiento;
        string tipo;
        string iduser;
        string perfil;
        string muestra;
        public object objProveedor;
        public string itemMenu = string.Empty;
        /// <summary>
        /// Total records in the current list. It is passed as the upper bound to ascending queries
        /// and shown as the to-counter. MenuPorDefault, category selection, filter removal and
        /// SeguirProcesando recompute it, and other reloads keep its last value.
        /// </summary>
        int contador;
        string dispositivo;
        /// <summary>
        /// Last answer from an Aceptar* helper call. Only the exact text "OK" counts as success;
        /// any other text is shown to the user as is.
        /// </summary>
        string Resultado;
        private TextView txtCadena;
        TextView txtproducto;
        TextView txtDescripcion;
        ImageButton btnHaciaAtras;
        EditText txtLeido;
        ImageButton btnHaciaAdelante;
        TextView txtContadorDesde;
        TextView txtContadorHasta;
        ImageButton btnNoEncontrado;
        ImageButton btnFaltante;
        ImageButton btnCambioCodigo;
        ImageButton btnFinalizarMaestro;
        TextView txtOrden;
        Scanner scanner;
        EditText gtinActual;
        EditText gtinNuevo;
        EntidadMovimientos eMovimiento;
        EntidadMovimientos eMovimientoActual;
        TextView titulo;
        EditText cantidadCuasifaltante;
        EditText cantidadPrecio;
        EditText cantidadFrente;
        EditText cantidadLote;
        EditText cantidad;
        TextView motivoAnterior;
        /// <summary>
        /// Spinner item picked in the reason dialog, kept as the raw object. AceptarFaltante
        /// receives it unchanged, and the text before its first '-' decides whether the quantity
        /// row is shown.
        /// </summary>
        object motivo;
        /// <summary>
        /// Code of the product being acted on. The action buttons and barcodeDetected set it. The
        /// no-found price dialog and the Leido follow-up in the measurements dialog read it later,
        /// so it must hold the right code by the time those dialogs confirm.
        /// </summary>
        string gtin;
        Space spCuasifaltante;
        Space spPrecio;
        Space spFrente;
        Space spLote;
        Space spVencimiento;
        Space spNE;
        Space spFA;
        Space spCC;
        ImageButton btnOk;
        TextView txtCambioCodigo;
        ImageButton btnCancelar;
        ImageButton btnListado;
        /// <summary>
        /// True while the camera panel is hidden and the scanner can run. The scanner button flips
        /// it: true closes the scanner and shows the white panel, false hides the panel and
        /// restarts scanning.
        /// </summary>
        bool flagCamara = true;
        /// <summary>
        /// Title text of the list picked in the list menu, for example the value of ItemLeidos.
        /// Branches compare it with the Item* values to choose behaviour, and queries receive it as
        /// the list state.
        /// </summary>
        string glb_Estado;
        /// <summary>
        /// Reading-state value matching the current list, such as Leido or Faltante. It is used for
        /// totals and for the sector and supplier filters, while glb_Estado is used for the record
        /// queries.
        /// </summary>
        string estado;
        EditText descripcion;
        LinearLayout layoutcamara;
        LinearLayout layoutprecio;
        LinearLayout layoutfrente;
        LinearLayout layoutlote;
        LinearLayout layoutvencimiento;
        LinearLayout layoutcantidad;
        LinearLayout layoutbotones;
        EditText txtprecio;
        EditText txtcantidad;
        EditText txtfrente;
        EditText txtlote;
        EditText txtvencimiento;
        ImageButton btnprecio;
        ImageButton btncantidad;
        ImageButton btnfrente;
        ImageButton btnlote;
        ImageButton btnvencimiento;
        TextView descripcionCategoria;
        TextView txtIdentificador;
        /// <summary>
        /// Static decode area handed to ScanInView. OnCreate and HabilitarScanner choose one of two
        /// rectangles by screen height, so it must be set before startScanner attaches the scanner.
        /// </summary>
        public static System.Drawing.RectangleF scanningRectangle;
        ImageButton botonOk;
        EditText InputMotivo;
        TextView lblprecio;
        TextView lblcuasifaltante;
        TextView lblfrente;
        TextView lbllote;
        TextView lblvencimiento;

        ImageButton btnScanner;
        ImageButton btnSectores;
        ImageButton btnGoogle;
        /// <summary>
        /// Screen height in density-independent pixels, computed once in OnCreate and compared with
        /// 600 to pick the scan rectangle.
        /// </summary>
        int ScreenHeight;

        /// <summary>
        /// Reads the intent extras, binds every view, wires all handlers, loads the default list
        /// through MenuPorDefault, then starts the scanner or asks for the camera permission. Any
        /// exception is caught and shown in an error dialog, leaving the screen as far as it got.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            try
            {
                float density = Resources.DisplayMetrics.Density;
                int altoPixeles = Resources.DisplayMetrics.HeightPixels;
                // Converts raw pixels to dp. With 1280 pixels at density 2.0, (1280 - 0.5) / 2 =
                // 639.75, which truncates to 639. That is not under 600, so the shorter rectangle
                // is used.
                double altoAjustado = altoPixeles - 0.5f;
                double ValorDp = altoAjustado / density;

                ScreenHeight = (int)ValorDp;

                dispositivo = Intent.GetStringExtra("dispositivo");

                // GetStringExtra returns null when the extra is missing; the warning toast shows
                // then and when the caller passes an empty string.
                if (!string.IsNullOrEmpty(dispositivo))
                {
                    // Screens under 600 dp get a taller band (height 32 against 22) starting a
                    // little lower (9 against 7).
                    if (ScreenHeight < 600)
                    {
                        scanningRectangle = new System.Drawing.RectangleF(0, 9, 100, 32);
                    }
                    else
                    {
                        scanningRectangle = new System.Drawing.RectangleF(0, 7, 100, 22);
                    }
                }
                else
                {
                    // Without the dispositivo extra no rectangle is chosen here. The static
                    // scanningRectangle keeps whatever value it already had, but the rest of setup
                    // goes on.
                    Toast mensaje = Toast.MakeText(this, "No esta definido si va utilizar scanner, tablet ó telefono. Avise a sistemas.", ToastLength.Short);
                    mensaje.SetGravity(GravityFlags.Center, 0, 0);
                    mensaje.Show();
                }

                // These extras travel on to the main-menu activity when leaving. iduser is also
                // parsed as an integer in OnCreateOptionsMenu and passed to the photo and reason
                // lookups.
                tipo = Intent.GetStringExtra("tipo");
                iduser = Intent.GetStringExtra("iduser");
                perfil = Intent.GetStringExtra("perfil");
                muestra = Intent.GetStringExtra("muestra");

                // Keeps the display awake for the whole time this screen is visible, so the camera
                // view does not dim during a survey.
                this.Window.SetFlags(WindowManagerFlags.KeepScreenOn, WindowManagerFlags.KeepScreenOn);

                ActionBar.SetDisplayShowHomeEnabled(false);
                ActionBar.SetDisplayShowTitleEnabled(true);
                ActionBar.SetBackgroundDrawable(new ColorDrawable(Color.ParseColor("#FF8200")));
                // The up arrow shows in the action bar, and OnOptionsItemSelected turns its Home
                // id into a return to the main menu.
                ActionBar.SetDisplayHomeAsUpEnabled(true);

                base.OnCreate(savedInstanceState);

                SetContentView(Resource.Layout.LayoutListadoSurtido);

                // Views from LayoutListadoSurtido are bound here. FindViewById returns null for an
                // id missing from the layout, and the first use of that field then throws into the
                // outer catch.
                txtOrden = FindViewById<TextView>(Resource.Id.txtordenDisplay);
                txtCadena = FindViewById<TextView>(Resource.Id.txtcadenaleida);
                txtproducto = FindViewById<TextView>(Resource.Id.txtcodigoproducto);
                txtDescripcion = FindViewById<TextView>(Resource.Id.txtdescripcionproducto);
                btnHaciaAtras = FindViewById<ImageButton>(Resource.Id.bntAtras);
                txtLeido = FindViewById<EditText>(Resource.Id.txtEstado);
                btnHaciaAdelante = FindViewById<ImageButton>(Resource.Id.btnAdelante);
                txtContadorHasta = FindViewById<TextView>(Resource.Id.txtOrdenTotal);
                btnNoEncontrado = FindViewById<ImageButton>(Resource.Id.btnnoencontrado);
                btnFaltante = FindViewById<ImageButton>(Resource.Id.btnfaltante);
                btnCambioCodigo = FindViewById<ImageButton>(Resource.Id.btnCambioCodigo);
                btnOk = FindViewById<ImageButton>(Resource.Id.btnAceptar);
                btnCancelar = FindViewById<ImageButton>(Resource.Id.btnCancelar);
                txtCambioCodigo = FindViewById<TextView>(Resource.Id.txtCambioCodigo);
                btnListado = FindViewById<ImageButton>(Resource.Id.btnMenuLeido);
                spNE = FindViewById<Space>(Resource.Id.spnoencontrado);
                spFA = FindViewById<Space>(Resource.Id.spfaltante);
                spCC = FindViewById<Space>(Resource.Id.spCambioCodigo);
                layoutcamara = FindViewById<LinearLayout>(Resource.Id.layoutscanner);
                btnprecio = FindViewById<ImageButton>(Resource.Id.btnprecio);
                btncantidad = FindViewById<ImageButton>(Resource.Id.btncuasifaltante);
                btnfrente = FindViewById<ImageButton>(Resource.Id.btnfrente);
                btnlote = FindViewById<ImageButton>(Resource.Id.btnlote);
                btnvencimiento = FindViewById<ImageButton>(Resource.Id.btnvencimiento);
                txtprecio = FindViewById<EditText>(Resource.Id.txtlecturaprecio);
                txtcantidad = FindViewById<EditText>(Resource.Id.txtcuasifaltante);
                txtfrente = FindViewById<EditText>(Resource.Id.txtlecturafrente);
                txtlote = FindViewById<EditText>(Resource.Id.txtlecturalote);
                txtvencimiento = FindViewById<EditText>(Resource.Id.txtlecturavencimiento);
                spPrecio = FindViewById<Space>(Resource.Id.spprecio);
                spCuasifaltante = FindViewById<Space>(Resource.Id.spcuasifaltante);
                spLote = FindViewById<Space>(Resource.Id.splote);
                spVencimiento = FindViewById<Space>(Resource.Id.spvencimiento);
                layoutprecio = FindViewById<LinearLayout>(Resource.Id.layoutprecio);
                layoutfrente = FindViewById<LinearLayout>(Resource.Id.layoutfrente);
                layoutcantidad = FindViewById<LinearLayout>(Resource.Id.layoutcuasifaltante);
                layoutlote = FindViewById<LinearLayout>(Resource.Id.layoutlote);
                layoutvencimiento = FindViewById<LinearLayout>(Resource.Id.layoutvencimiento);
                layoutbotones = FindViewById<LinearLayout>(Resource.Id.layoutbotones);
                txtIdentificador = FindViewById<TextView>(Resource.Id.txtIdentificador);
                lblprecio = FindViewById<TextView>(Resource.Id.lblprecio);
                lblcuasifaltante = FindViewById<TextView>(Resource.Id.lblCuasifaltante);
                lblfrente = FindViewById<TextView>(Resource.Id.lblfrente);
                lbllote = FindViewById<TextView>(Resource.Id.lbllote);
                lblvencimiento = FindViewById<TextView>(Resource.Id.lblvencimiento);
                btnScanner = FindViewById<ImageButton>(Resource.Id.btnscanner);
                btnSectores = FindViewById<ImageButton>(Resource.Id.btnListado);

                btnGoogle = FindViewById<ImageButton>(Resource.Id.btnNoMuestra);

                chkmotivos = FindViewById<CheckBox>(Resource.Id.chkmotivos);

                // Loads the schedule for the muestra before any handler runs, because the
                // permission checks, the photo extras and the reason lookup all read ecronograma.
                ecronograma = fGrales.GetCronogramaPorMuestra(muestra);

                btnprecio.Click += (s, arg) =>
                {
                    AbrirPopUpPrecio();
                };

                btnfrente.Click += (s, arg) =>
                {
                    AbrirPopUpFrenteProducto();
                };

                btnlote.Click += (s, arg) =>
                {
                    AbrirPopUpLote();
                };

                btnvencimiento.Click += (s, arg) =>
                {
                    AbrirPopUpVencimiento();
                };

                btncantidad.Click += (s, arg) =>
                {
                    // The record is re-read by muestra and shown code just before the dialog
                    // opens, so the dialog gets the current CuasifaltanteSeteado. In category mode
                    // AbrirPopUpCuasifaltante ignores the record and opens the category dialog
                    // instead.
                    eMovimiento = fGrales.GetMovimientoxMuestraGtin(muestra, txtproducto.Text);

                    AbrirPopUpCuasifaltante(eMovimiento);
                };

                chkmotivos.Click += (s, arg) =>
                {
                    // Each click writes the checkbox state for the shown code at once; no
                    // confirmation step follows.
                    fGrales.ProcesarMultimotivos(txtproducto.Text, chkmotivos.Checked, muestra);
                };

                btnGoogle.Click += Google_Click;

                btnScanner.Click += (s, arg) =>
                {
                    // With flagCamara true the scanner is closed through OnStop and the camera
                    // panel is shown white with the active icon. The else branch hides the panel
                    // and restarts scanning through HabilitarScanner, which starts the scanner
                    // after a 500 ms delay.
                    if (flagCamara)
                    {
                        OnStop();

                        Drawable icono = ContextCompat.GetDrawable(ApplicationContext, Resource.Drawable.camactivada);

                        btnScanner.SetImageDrawable(icono);

                        flagCamara = false;

                        layoutcamara.Visibility = ViewStates.Visible;
                        layoutcamara.SetBackgroundColor(Color.ParseColor("#FFFFFF"));
                    }
                    else
                    {
                        layoutcamara.Visibility = ViewStates.Invisible;

                        HabilitarScanner();

                        Drawable icono = ContextCompat.GetDrawable(ApplicationContext, Resource.Drawable.camdesactivada);

                        btnScanner.SetImageDrawable(icono);

                        flagCamara = true;
                    }
                };

                btnListado.Click += (s, arg) =>
                {
                    // A new popup is built on every tap, so handlers never pile up on an old menu.
                    // PermisologiaMenu then adjusts the items for the profile, campaign and
                    // schedule state.
                    PopupMenu menu = new PopupMenu(this, btnListado);
                    menu.Inflate(Resource.Menu.popuplistado);
                    // The checkbox is hidden whenever the menu opens. The No encontrados branch
                    // shows it again when a record exists, and the final PermisologiaBotones call
                    // also receives it.
                    chkmotivos.Visibility = ViewStates.Invisible;

                    fGrales.PermisologiaMenu(menu, perfil, ecronograma.Campania, ecronograma.Estado);

                    menu.MenuItemClick += (s1, arg1) =>
                    {
                        // Each branch compares the trimmed, upper-cased item title with a helper
                        // item name. A title matches only if the helper returns that name in upper
                        // case, and several ifs run in turn, so at most one should match.
                        if (arg1.Item.TitleFormatted.ToString().Trim().ToUpper() == fGrales.ItemLeidos().ToString())
                        {
                            // The camera layout gets full width and height, replacing any size set
                            // before.
                            LinearLayout.LayoutParams capturaParams = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);

                            layoutcamara.LayoutParameters = capturaParams;

                            // An empty itemMenu lets startScanner attach the scanner again. The
                            // category and price-front-quantity modes set itemMenu to block it.
                            itemMenu = string.Empty;

                            Drawable icono = ContextCompat.GetDrawable(ApplicationContext, Resource.Drawable.leido);

                            btnListado.SetImageDrawable(icono);

                            HabilitarScanner();

                            busqueda = string.Empty;

                            HabilitarBotonesBasicos();

                            // Runs after HabilitarBotonesBasicos has made all action buttons
                            // visible, so the profile rules can hide the ones this user may not
                            // use.
                            fGrales.PermisologiaBotones(ecronograma, perfil, btnCambioCodigo, spCC, btnFaltante, spFA, btnNoEncontrado, spNE, chkmotivos, fGrales.MenuListado());

                            // glb_Estado takes the list title and estado takes the matching
                            // reading state. HabilitarBotones then enables navigation and actions
                            // before the first record is loaded.
                            glb_Estado = fGrales.ItemLeidos();

                            estado = fGrales.Leido();
                            HabilitarBotones();

                            // Asks for order "1" of the newly chosen list with no search, sector
                            // or supplier. Any later navigation reuses those filters as stored in
                            // the fields.
                            eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, "1", contador, glb_Estado, string.Empty, string.Empty, string.Empty);


                            if (eMovimiento != null)
                            {
                                SetearValores(eMovimiento);
                            }
                            else
                            {
                                // Setting "0" first is what lets DeshabilitarBotones act: it only
                                // clears the screen when the counter reads "0" or "x".
                                txtContadorHasta.Text = "0";
                                DeshabilitarBotones();

                                // The toast names the menu title that found no records. This
                                // branch upper-cases without trimming, unlike the other branches.
                                Toast mensaje = Toast.MakeText(this, "No hay registros con el estado " + arg1.Item.TitleFormatted.ToString().ToUpper(), ToastLength.Short);
                                mensaje.SetGravity(GravityFlags.Center, 0, 0);
                                mensaje.Show();
                            }
                        }

                        // Code-change list. Same flow as the read list with a different icon, list
                        // title and reading state.
                        if (arg1.Item.TitleFormatted.ToString().Trim().ToUpper() == fGrales.ItemCambioCodigo().ToString())
                        {
                            LinearLayout.LayoutParams capturaParams = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);

                            layoutcamara.LayoutParameters = capturaParams;

                            itemMenu = string.Empty;

                            Drawable icono = ContextCompat.GetDrawable(ApplicationContext, Resource.Drawable.cambiocodigo);

                            btnListado.SetImageDrawable(icono);

                            HabilitarScanner();

                            busqueda = string.Empty;

                            HabilitarBotonesBasicos();

                            fGrales.PermisologiaBotones(ecronograma, perfil, btnCambioCodigo, spCC, btnFaltante, spFA, btnNoEncontrado, spNE, chkmotivos, fGrales.MenuListado());

                            glb_Estado = fGrales.ItemCambioCodigo();

                            estado = fGrales.Cambiocodigo();

                            HabilitarBotones();

                            eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, "1", contador, glb_Estado, string.Empty, string.Empty, string.Empty);

                            if (eMovimiento != null)
                            {
                                SetearValores(eMovimiento);
                            }
                            else
                            {
                                txtContadorHasta.Text = "0";
                                DeshabilitarBotones();

                                Toast mensaje = Toast.MakeText(this, "No hay registros con el estado " + arg1.Item.TitleFormatted.ToString().Trim().ToUpper(), ToastLength.Short);
                                mensaje.SetGravity(GravityFlags.Center, 0, 0);
                                mensaje.Show();
                            }
                        }

                        // Missing-product list. Same flow again, with the missing-product title
                        // and state.
                        if (arg1.Item.TitleFormatted.ToString().Trim().ToUpper() == fGrales.ItemFaltantes().ToString())
                        {
                            LinearLayout.LayoutParams capturaParams = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);

                            layoutcamara.LayoutParameters = capturaParams;

                            itemMenu = string.Empty;

                            Drawable icono = ContextCompat.GetDrawable(ApplicationContext, Resource.Drawable.faltante);

                            btnListado.SetImageDrawable(icono);

                            HabilitarScanner();

                            busqueda = string.Empty;

                            HabilitarBotonesBasicos();

                            fGrales.PermisologiaBotones(ecronograma, perfil, btnCambioCodigo, spCC, btnFaltante, spFA, btnNoEncontrado, spNE, chkmotivos, fGrales.MenuListado());

                            glb_Estado = fGrales.ItemFaltantes();

                            estado = fGrales.Faltante();

                            HabilitarBotones();

                            eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, "1", contador, glb_Estado, string.Empty, string.Empty, string.Empty);

                            if (eMovimiento != null)
                            {
                                SetearValores(eMovimiento);
                            }
                            else
                            {
                                txtContadorHasta.Text = "0";
                                DeshabilitarBotones();
                                Toast mensaje = Toast.MakeText(this, "No hay registros con el estado " + arg1.Item.TitleFormatted.ToString().Trim().ToUpper(), ToastLength.Short);
                                mensaje.SetGravity(GravityFlags.Center, 0, 0);
                                mensaje.Show();
                            }
                        }


                        // Category mode. Setting itemMenu stops startScanner from attaching the
                        // scanner, and OnStop closes the scanner that is running, because
                        // categories are not scanned.
                        if (arg1.Item.TitleFormatted.ToString().Trim().ToUpper() == fGrales.ItemFrentePorCategoria().ToString())
                        {
                            itemMenu = fGrales.ItemFrentePorCategoria().ToString();

                            Drawable icono = ContextCompat.GetDrawable(ApplicationContext, Resource.Drawable.porcategoria);

                            btnListado.SetImageDrawable(icono);

                            OnStop();

                            busqueda = string.Empty;

                            glb_Estado = fGrales.ItemFrentePorCategoria();

                            // Takes a fresh schedule record for the category queries. The field
                            // ecronograma is left as it is.
                            EntidadCronograma cronograma = fGrales.GetCronogramaPorMuestra(muestra);

                            // When the muestra has categories to survey, the count is taken for
                            // the current search. That search was just cleared, so the whole set
                            // is counted, and the first category is then shown.
                            if (fGrales.ExisteRelevaCategoria(cronograma))
                            {

                                contador = fGrales.GetTotalesxCategoria(cronograma, busqueda);

                                EntidadRelevaCat2 frenteXCategoria = fGrales.GetCategoriasPorOrdenAscendente(cronograma, "1", contador, busqueda);

                                SetearValoresCategoria(frenteXCategoria);
                            }
                            else
                            {
                                txtContadorHasta.Text = "0";
                                // Sets up the grey category layout with navigation disabled, and
                                // shows "Góndola" with an empty description.
                                DeshabilitarFrenteCategoria();

                                Toast mensaje = Toast.MakeText(this, "No hay registros con el estado " + arg1.Item.TitleFormatted.ToString().Trim().ToUpper(), ToastLength.Short);
                                mensaje.SetGravity(GravityFlags.Center, 0, 0);
                                mensaje.Show();
                            }
                        }


                        // Price, front and quantity list. itemMenu blocks scanning, the scanner is
                        // closed, and HabilitarBotonPrecioFrenteCantidad shows the five
                        // measurement rows and hides the scan, list-filter and action buttons.
                        if (arg1.Item.TitleFormatted.ToString().Trim().ToUpper() == fGrales.ItemPrecioFrenteCantidad().ToString())
                        {
                            LinearLayout.LayoutParams capturaParams = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);

                            layoutcamara.LayoutParameters = capturaParams;

                            itemMenu = fGrales.ItemPrecioFrenteCantidad().ToString(); ;

                            Drawable icono = ContextCompat.GetDrawable(ApplicationContext, Resource.Drawable.pfc);

                            btnListado.SetImageDrawable(icono);

                            OnStop();

                            busqueda = string.Empty;

                            glb_Estado = fGrales.ItemPrecioFrenteCantidad();

                            HabilitarBotonPrecioFrenteCantidad();

                            eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, "1", contador, glb_Estado, string.Empty, string.Empty, string.Empty);

                            if (eMovimiento != null)
                            {
                                SetearValores(eMovimiento);
                            }
                            else
                            {
                                txtContadorHasta.Text = "0";
                                // The price-front variant also greys the five measurement fields
                                // and hides their edit buttons, besides clearing the record
                                // fields.
                                DeshabilitarBotonesPrecioFrenteCantidad();

                                Toast mensaje = Toast.MakeText(this, "No hay registros con el estado " + arg1.Item.TitleFormatted.ToString().Trim().ToUpper(), ToastLength.Short);
                                mensaje.SetGravity(GravityFlags.Center, 0, 0);
                                mensaje.Show();
                            }
                        }


                        // Not-found list. This is the only branch that shows the multi-reason
                        // checkbox when a record exists and hides it when none does.
                        if (arg1.Item.TitleFormatted.ToString().Trim().ToUpper() == fGrales.ItemNoEncontrados().ToString())
                        {

                            LinearLayout.LayoutParams capturaParams = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);

                            layoutcamara.LayoutParameters = capturaParams;

                            itemMenu = string.Empty;                            

                            Drawable icono = ContextCompat.GetDrawable(ApplicationContext, Resource.Drawable.noencontrado);

                            btnListado.SetImageDrawable(icono);

                            HabilitarScanner();

                            busqueda = string.Empty;

                            HabilitarBotonesBasicos();

                            fGrales.PermisologiaBotones(ecronograma, perfil, btnCambioCodigo, spCC, btnFaltante, spFA, btnNoEncontrado, spNE, chkmotivos, fGrales.MenuListado());

                            glb_Estado = fGrales.ItemNoEncontrados();

                            estado = fGrales.NoEncuentro();

                            HabilitarBotones();

                            eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, "1", contador, glb_Estado, string.Empty, string.Empty, string.Empty);

                            if (eMovimiento != null)
                            {
                                chkmotivos.Visibility = ViewStates.Visible;
                                SetearValores(eMovimiento);
                            }
                            else
                            {
                                chkmotivos.Visibility = ViewStates.Invisible;

                                txtContadorHasta.Text = "0";
                                // On an empty not-found list the price-front disable routine runs,
                                // so the measurement fields are greyed as well.
                                DeshabilitarBotonesPrecioFrenteCantidad();

                                Toast mensaje = Toast.MakeText(this, "No hay registros con el estado " + arg1.Item.TitleFormatted.ToString().Trim().ToUpper(), ToastLength.Short);
                                mensaje.SetGravity(GravityFlags.Center, 0, 0);
                                mensaje.Show();
                            }
                        }

                        // Runs after every item pick, the category and price-front-quantity ones
                        // included, so the profile rules decide last which action buttons and
                        // spacers are visible.
                        fGrales.PermisologiaBotones(ecronograma, perfil, btnCambioCodigo, spCC, btnFaltante, spFA, btnNoEncontrado, spNE, chkmotivos, fGrales.MenuListado());
                    };

                    menu.DismissEvent += (s2, arg2) =>
                    {
                    };

                    menu.Show();
                };

                // Forward and back step through the current list by order number. Both read
                // txtOrden, so they depend on a record being shown.
                btnHaciaAdelante.Click += BtnHaciaAdelante_Click;

                btnHaciaAtras.Click += BtnHaciaAtras_Click;

                btnOk.Click += (e, g) =>
                {
                    // txtCambioCodigo holds the new code. It is typed, or filled by
                    // barcodeDetected while the row is visible, and it is compared against the
                    // shown code.
                    string codNum = txtCambioCodigo.Text;
                    string codLectura = txtproducto.Text;

                    Resultado = fGrales.AceptarCambioCodigo(codNum, codLectura, muestra, fGrales.PrimerRelevamiento());

                    if (Resultado == "OK")
                    {
                        Toast mensaje1 = Toast.MakeText(this, fGrales.ItemCambioCodigo(), ToastLength.Short);
                        mensaje1.SetGravity(GravityFlags.Center, 0, 0);
                        mensaje1.Show();

                        // After a successful change the same order is reloaded with the current
                        // search, sector and supplier. Whatever record now sits at that order is
                        // shown.
                        eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, txtOrden.Text, contador, glb_Estado,busqueda,sector, codempre);
                        SetearValores(eMovimiento);
                    }
                    else
                    {
                        Toast mensaje = Toast.MakeText(this, Resultado, ToastLength.Short);
                        mensaje.SetGravity(GravityFlags.Center, 0, 0);
                        mensaje.Show();
                    }
                };

                btnCancelar.Click += (e, g) =>
                {
                    // Clears and hides the new-code row with its OK and Cancel buttons; no write
                    // is made.
                    txtCambioCodigo.Text = string.Empty;
                    txtCambioCodigo.Visibility = ViewStates.Gone;
                    btnOk.Visibility = ViewStates.Gone;
                    btnCancelar.Visibility = ViewStates.Gone;
                };

                btnCambioCodigo.Click += (e, g) =>
                {
                    // The code change is checked against the master first. A missing record only
                    // shows a toast.
                    gtin = txtproducto.Text;
                    EntidadMovimientos movimiento = fGrales.GetMovimientoxMuestraGtin(muestra, gtin);

                    if(movimiento != null)
                    {
                        // When any of the five measurements is pending, the measurements dialog
                        // opens first with the Cambiocodigo state. Its OK then reveals the
                        // code-change row. Otherwise the row is revealed at once.
                        if(movimiento.EstadoPrecio == fGrales.Precio() || movimiento.EstadoCuasifaltante == fGrales.Cuasifaltante() || movimiento.EstadoFrenteProducto == fGrales.FrenteProducto() || movimiento.EstadoLote == fGrales.Lote() || movimiento.EstadoVencimiento == fGrales.Vencimiento())
                        {
                            AbrirPopUpCuasifaltantePrecioFrente(movimiento, fGrales.Cambiocodigo());
                        }
                        else
                        {
                            txtCambioCodigo.Visibility = ViewStates.Visible;
                            btnOk.Visibility = ViewStates.Visible;
                            btnCancelar.Visibility = ViewStates.Visible;
                        }
                    }else
                    {
                        Toast mensaje = Toast.MakeText(this, "No existe el Gtin en el maestro.", ToastLength.Short);
                        mensaje.SetGravity(GravityFlags.Center, 0, 0);
                        mensaje.Show();
                    }
                };

                btnNoEncontrado.Click += (e, g) =>
                {
                    try
                    {
                        gtin = txtproducto.Text;
                        EntidadMovimientos movimiento = fGrales.GetMovimientoxMuestraGtin(muestra, gtin);

                        if (movimiento != null)
                        {
                            // When price is pending, a price must be entered first.
                            // AbrirPopUpPrecioNoEncontrado records the price and then marks the
                            // product not found.
                            if (movimiento.EstadoPrecio == fGrales.Precio())
                            {
                                AbrirPopUpPrecioNoEncontrado();
                            }
                            else
                            {
                                // Marks the shown code not found in the first survey round. On
                                // success the current order is reloaded with all filters.
                                Resultado = fGrales.AceptaNoEncuentro(gtin, muestra, fGrales.PrimerRelevamiento());

                                if (Resultado == "OK")
                                {

                                    Toast mensaje1 = Toast.MakeText(this, fGrales.ItemNoEncontrados(), ToastLength.Short);
                                    mensaje1.SetGravity(GravityFlags.Center, 0, 0);
                                    mensaje1.Show();

                                    eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, txtOrden.Text, contador, glb_Estado, busqueda, sector, codempre);
                                    SetearValores(eMovimiento);
                                }
                                else
                                {
                                    Toast mensaje = Toast.MakeText(this, Resultado, ToastLength.Short);
                                    mensaje.SetGravity(GravityFlags.Center, 0, 0);
                                    mensaje.Show();
                                }
                            }

                        }
                        else
                        {
                            Toast mensaje = Toast.MakeText(this, "No existe el Gtin en el maestro.", ToastLength.Short);
                            mensaje.SetGravity(GravityFlags.Center, 0, 0);
                            mensaje.Show();
                        }
                    }
                    catch (Exception ex)
                    {
                        AvisoError(ex.Message.ToString());
                    }
                };

                btnFaltante.Click += (e, g) =>
                {
                    try
                    {
                        gtin = txtproducto.Text;
                        EntidadMovimientos movimiento = fGrales.GetMovimientoxMuestraGtin(muestra, gtin);

                        if (movimiento != null)
                        {
                            // The price dialog comes first only when price is pending and no price
                            // is stored yet. In every other case the reason dialog opens directly
                            // through ProcesarFaltante.
                            if (movimiento.EstadoPrecio == fGrales.Precio() && movimiento.Precio == string.Empty)
                            {
                                AbrirPopUpPrecioFaltante();
                            }
                            else
                            {
                                ProcesarFaltante();
                            }
                        }
                        else
                        {                            
                            Toast mensaje = Toast.MakeText(this, "No existe el Gtin en el maestro.", ToastLength.Short);
                            mensaje.SetGravity(GravityFlags.Center, 0, 0);
                            mensaje.Show();
                        }
                    }
                    catch (Exception ex)
                    {
                        AvisoError(ex.Message.ToString());
                    }
                };

                btnSectores.Click += (s, arg) =>
                {
                    // The second popup holds the photo, illegible-product, sector and supplier
                    // items, and PermisologiaMenuListado adjusts it.
                    string estadoleido = fGrales.NoLeido();

                    PopupMenu menu = new PopupMenu(this, btnSectores);
                    menu.Inflate(Resource.Menu.popupmenu);

                    fGrales.PermisologiaMenuListado(menu);

                    menu.MenuItemClick += (s1, arg1) =>
                    {
                        if(arg1.Item.TitleFormatted.ToString().Trim().ToUpper() == fGrales.ItemSacarFoto().ToString())
                        {
                            // Sets the photo class to the GTIN kind before opening the capture
                            // screen for the shown code.
                            producto = fGrales.TipoGtin();
                            sacarFoto(producto);
                        }

                        if (arg1.Item.TitleFormatted.ToString().Trim().ToUpper() == fGrales.ItemProductoIlegible())
                        {
                            try
                            {
                                gtin = txtproducto.Text.ToString();
                                // producto is set to the illegible kind before any branch runs.
                                // Both the direct path and the measurements-dialog path then open
                                // the photo screen with that class.
                                producto = fGrales.TipoiLegible();
                                EntidadMovimientos movimiento = fGrales.GetMovimientoxMuestraGtin(muestra, gtin);

                                if (movimiento != null)
                                {
                                    // Pending measurements go through the dialog with the
                                    // ProductoIlegible state. That dialog marks the product
                                    // illegible, takes the photo and reloads after the values are
                                    // saved.
                                    if(movimiento.EstadoPrecio == fGrales.Precio() || movimiento.EstadoCuasifaltante == fGrales.Cuasifaltante() || movimiento.EstadoFrenteProducto == fGrales.FrenteProducto() || movimiento.EstadoLote == fGrales.Lote() || movimiento.EstadoVencimiento == fGrales.Vencimiento())
                                    {
                                        AbrirPopUpCuasifaltantePrecioFrente(movimiento, fGrales.ProductoIlegible());
                                    }
                                    else
                                    {
                                        // With nothing pending the product is marked illegible at
                                        // once, and the photo screen opens only when that call
                                        // returns "OK".
                                        string rta = fGrales.AceptarProductoIlegible(muestra, txtproducto.Text.Trim());

                                        if (rta == "OK")
                                        {
                                            sacarFoto(producto);
                                            // Reloads the current list while keeping the sector
                                            // and supplier, and stays at the current order.
                                            eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, txtOrden.Text, contador, glb_Estado, string.Empty, sector, codempre);
                                            SetearValores(eMovimiento);
                                        }
                                        else
                                        {
                                            Toast mensaje = Toast.MakeText(this, rta, ToastLength.Short);
                                            mensaje.SetGravity(GravityFlags.Center, 0, 0);
                                            mensaje.Show();
                                        }
                                    }                                   
                                }
                                else
                                {
                                    Toast mensaje = Toast.MakeText(this, "No existe el Gtin en el maestro.", ToastLength.Short);
                                    mensaje.SetGravity(GravityFlags.Center, 0, 0);
                                    mensaje.Show();
                                }
                            }
                            catch (Exception ex)
                            {
                                AvisoError(ex.Message.ToString());
                            }
                            finally
                            {
                                System.GC.Collect();
                            }
                        }

                        if (arg1.Item.TitleFormatted.ToString().Trim().ToUpper() == fGrales.ItemFiltroSector().ToString())
                        {
                            try
                            {
                                IList<string> sectores;

                                // The sector list comes only from records with a non-null sector.
                                // In the code-change list it uses read records with no code change
                                // yet. In the read list it uses both read and quasi-missing
                                // records. Any other list uses an exact match on estado.
                                if (estado == fGrales.Cambiocodigo())
                                {
                                    string estadoLeido = fGrales.Leido();

                                    // Distinct uses the default string comparison, so "Bebidas"
                                    // and "BEBIDAS" appear as two entries. A click still
                                    // upper-cases the chosen name into sector.
                                    sectores = fGrales.GetMovimientoxMuestra(muestra)
                                                    .Where(z => z.Sector != null && z.EstadoLectura == estadoLeido && (z.CambioCodigo == null || z.CambioCodigo == ""))
                                                    .Select(z => z.Sector)
                                                    .Distinct().ToList();

                                }
                                else if (estado == fGrales.Leido())
                                {
                                    string estadoLeido = fGrales.Leido();
                                    string estadoCuasifaltante = fGrales.Cuasifaltante();

                                    sectores = fGrales.GetMovimientoxMuestra(muestra)
                                                    .Where(z => z.Sector != null && (z.EstadoLectura == estadoLeido || z.EstadoLectura == estadoCuasifaltante))
                                                    .Select(z => z.Sector)
                                                    .Distinct().ToList();
                                }
                                else
                                {
                                    sectores = fGrales.GetMovimientoxMuestra(muestra)
                                                    .Where(z => z.Sector != null && z.EstadoLectura == estado)
                                                    .Select(z => z.Sector)
                                                    .Distinct().ToList();
                                }

                                // Zero sectors means a toast and no dialog, and sector is left
                                // unchanged.
                                if (sectores.Count > 0)
                                {
                                    AbrirPopUpSectores(sectores);
                                }
                                else
                                {
                                    Toast mensaje = Toast.MakeText(this, "No hay sectores cargados.", ToastLength.Short);
                                    mensaje.SetGravity(GravityFlags.Center, 0, 0);
                                    mensaje.Show();
                                }                               
                            }
                            catch (Exception ex)
                            {
                                AvisoError(ex.Message.ToString());
                            }
                        }

                        if (arg1.Item.TitleFormatted.ToString().Trim().ToUpper() == fGrales.ItemQuitarFiltroSector().ToString())
                        {
                            try
                            {
                                // Removes only the sector filter. The count is recomputed with the
                                // supplier kept, and the list restarts at order "1".
                                sector = string.Empty;
                                contador = fGrales.GetTotalesMovimientoxEstado(muestra, estado, string.Empty, sector, codempre);
                                eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, "1", contador, glb_Estado, string.Empty, sector, codempre);


                                if (eMovimiento != null)
                                {
                                    SetearValores(eMovimiento);
                                }
                                else
                                {
                                    Toast mensaje = Toast.MakeText(this, "No hay movimientos registrados, Error de lectura.", ToastLength.Short);
                                    mensaje.SetGravity(GravityFlags.Center, 0, 0);
                                    mensaje.Show();
                                }
                            }
                            catch (Exception ex)
                            {
                                AvisoError(ex.Message.ToString());
                            }
                            finally
                            {
                                System.GC.Collect();
                            }
                        }

                        if (arg1.Item.TitleFormatted.ToString().Trim().ToUpper() == fGrales.ItemFiltroProveedor().ToString())
                        {
                            try
                            {
                                // The supplier dialog is built only when the helper returns at
                                // least one entry. An empty list gives a toast and no dialog.
                                View customView = LayoutInflater.Inflate(Resource.Layout.PopUpListado, null);
                                AlertDialog.Builder builder = new AlertDialog.Builder(this);
                                builder.SetView(customView);
                                builder.SetTitle("Proveedores");

                                // Supplier entries are filtered by the supplier profile, the
                                // muestra, the user and the current reading state.
                                List<string> codigosProveedores = fGrales.GetFiltroProveedores(fGrales.PerfilProveedor(), muestra, iduser, estado);

                                if (codigosProveedores.Count > 0)
                                {
                                    ArrayAdapter<string> adapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerItem, codigosProveedores);
                                    adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
                                    Spinner spinner = customView.FindViewById<Spinner>(Resource.Id.ddlproveedor);
                                    spinner.Adapter = adapter;
                                    // Local to this dialog. Only the OK button copies it into
                                    // codempre, so Cancel leaves the active supplier filter
                                    // unchanged.
                                    string codempreElegido = string.Empty;
                                    spinner.ItemSelected += (sender1, e1) =>
                                    {
                                        var spinner1 = sender1 as Spinner;
                                        objProveedor = spinner1.GetItemAtPosition(e1.Position);
                                        // Entries look like "code - name". Only the trimmed text
                                        // before the first '-' is kept as the supplier code: "123
                                        // - Dist" gives "123". Android fires ItemSelected for the
                                        // initial selection, so the first entry is chosen even if
                                        // the user never touches the spinner. It becomes the
                                        // filter only on OK.
                                        codempreElegido = objProveedor.ToString().Split('-')[0].ToString().Trim();
                                    };

                                    builder.SetPositiveButton("OK", (senderAlert, args) =>
                                    {
                                        // Picking a supplier clears any sector filter. The current
                                        // order is then reloaded with no search and the new
                                        // supplier.
                                        codempre = codempreElegido;
                                        sector = string.Empty;
                                        eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, txtOrden.Text, contador, glb_Estado, string.Empty, string.Empty, codempre);
                                        SetearValores(eMovimiento);
                                    });

                                    builder.SetNegativeButton("Cancelar", (senderAlert, args) =>
                                    {
                                    });

                                    Dialog dialog = builder.Create();
                                    dialog.Show();                                     
                                }
                                else
                                {
                                    Toast mensaje = Toast.MakeText(this, "No hay proveedores relacionados a los movimientos para seleccionar de la lista, avise a sistemas.", ToastLength.Short);
                                    mensaje.SetGravity(GravityFlags.Center, 0, 0);
                                    mensaje.Show();                            
                                }
                            }
                            catch (Exception ex)
                            {
                                AvisoError(ex.Message.ToString());
                            }
                        } 

                        if(arg1.Item.TitleFormatted.ToString().Trim().ToUpper() == fGrales.ItemQuitarFiltroProveedor().ToString())
                        {
                            try
                            {
                                // Removes only the supplier filter. The count is recomputed with
                                // the sector kept, and the list restarts at order "1".
                                codempre = string.Empty;
                                contador = fGrales.GetTotalesMovimientoxEstado(muestra, estado, string.Empty, sector, codempre);
                                eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, "1", contador, glb_Estado, string.Empty, sector, codempre);

                                if (eMovimiento != null)
                                {
                                    SetearValores(eMovimiento);
                                }
                                else
                                {
                                    Toast mensaje = Toast.MakeText(this, "No hay movimientos registrados.", ToastLength.Short);
                                    mensaje.SetGravity(GravityFlags.Center, 0, 0);
                                    mensaje.Show();
                                }
                            }
                            catch (Exception ex)
                            {
                                AvisoError(ex.Message.ToString());
                            }
                            finally
                            {
                                System.GC.Collect();
                            }
                        }
                    };

                    menu.DismissEvent += (s2, arg2) =>
                    {
                    };

                    menu.Show();
                };

                // Acts only if the layout's counter text is "0" or "x". MenuPorDefault then loads
                // the read list and decides the button state from its count.
                DeshabilitarBotones();

                MenuPorDefault();

                // With the camera permission already granted, the scanner starts right away.
                if (ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.Camera) == Android.Content.PM.Permission.Granted)
                {
                    startScanner(true);
                }
                else
                {
                    string[] permissions = { Android.Manifest.Permission.Camera };

                    // When Android asks for an explanation, a dialog comes first and its OK
                    // requests the permission with code 123. The return leaves OnCreate without
                    // the final PermisologiaBotones call.
                    if (ActivityCompat.ShouldShowRequestPermissionRationale(this, Android.Manifest.Permission.Camera))
                    {
                        new AlertDialog.Builder(this).SetMessage("Camera permission is needed in order to start the scanner.")
                                                            .SetTitle("Camera permission")
                                                            .SetPositiveButton("OK", (senderAlert, args) =>

                                                            {
                                                                ActivityCompat.RequestPermissions(this, permissions, 123);
                                                            }).Show();
                        return;
                    }
                    else
                    {
                        // Direct request with code 124. Both codes are handled in
                        // OnRequestPermissionsResult.
                        ActivityCompat.RequestPermissions(this, permissions, 124);
                    }
                }

                // Applies the profile rules once more after setup, over the visibility that
                // MenuPorDefault set.
                fGrales.PermisologiaBotones(ecronograma, perfil, btnCambioCodigo, spCC, btnFaltante, spFA, btnNoEncontrado, spNE, chkmotivos, fGrales.MenuListado());
            }
            catch (Exception ex)
            {
                // Any exception in setup ends up here. The message is shown in an error dialog,
                // and the finally block runs a collection either way.
                AvisoError(ex.Message.ToString());
            }
            finally
            {
                System.GC.Collect();
            }
        }
             

        /// <summary>
        /// Puts the user's country icon on the menu item. Convert.ToInt32 gives 0 for a null iduser
        /// and throws for non-numeric text, and nothing here catches it.
        /// </summary>
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            int idUsuario = Convert.ToInt32(iduser);

            // The helper returns a drawable resource id for the user, which SetIcon takes
            // directly.
            int idResource = fGrales.Get_DescripcionPais(idUsuario);

            MenuInflater.Inflate(Resource.Menu.menuEnMuestra, menu);
            
            menu.FindItem(Resource.Id.itemEnMuestra).SetIcon(idResource);

            return base.OnCreateOptionsMenu(menu);
        }

        /// <summary>
        /// Opens a web search for the shown product code in whatever app handles ACTION_VIEW for
        /// the link. If no app can take it, StartActivity throws and the error dialog shows the
        /// message.
        /// </summary>
        public void Google_Click(object sender, EventArgs e)
        {
            try
            {
                string producto = txtproducto.Text;

                // The shown code is pasted unescaped into the query, twice, so spaces or symbols
                // in it pass straight into the link text.
                string link = "https://www.google.com/search?source=hp&ei=CXNyXYS-LNqx5OUP-q67sAQ&q=" + producto + "&oq=" + producto + "gs_l=psy-ab.3...4271.4271..5282...0.0..0.49.90.2......0....2j1..gws-wiz.....0.O6XRdQh5u8w&ved=0ahUKEwjE5tzeubzkAhXaGLkGHXrXDkYQ4dUDCAU&uact=5";

                Android.Net.Uri varuri = Android.Net.Uri.Parse(link);

                Android.Content.Intent browserintent = new Android.Content.Intent(Intent.ActionView, varuri);

                StartActivity(browserintent);
            }
            catch (Exception ex)
            {
                AvisoError(ex.Message.ToString());
            }
            finally
            {
                System.GC.Collect();
            }
        }

        /// <summary>
        /// Tries to close the master for the muestra. "OK" shows the success notice that returns to
        /// the menu, "NPC" says unread records remain, and any other answer shows a finish notice
        /// that also returns to the menu.
        /// </summary>
        public void Finalizar_Click(object sender, EventArgs e)
        {
            try
            {
                string respuesta = fGrales.AceptarFinalizarMaestro(muestra);

                if (respuesta == "OK")
                {
                    AvisoFinalizacionMaestro(muestra);
                }
                else if(respuesta == "NPC")
                {
                    Toast mensaje = Toast.MakeText(this, "El maestro no se puede cerrar, han quedado registros sin leer.", ToastLength.Short);
                    mensaje.SetGravity(GravityFlags.Center, 0, 0);
                    mensaje.Show();
                }
                else
                {
                    AvisoInformacionFinRelevamiento("El Relevamiento ha finalizado, pero deberá ingresar al listado del surtido para controlar lo cargado.");
                }
            }
            catch (Exception ex)
            {
                AvisoError(ex.Message.ToString());
            }
            finally
            {
                System.GC.Collect();
            }
        }

        /// <summary>
        /// Builds one radio button per sector, numbered from 1 in list order. Clicking one stores
        /// its upper-cased text in sector. OK and Cancel both reload order "1" of the current list.
        /// </summary>
        public void AbrirPopUpSectores(IList<String> lstSectores)
        {
            int id = 0;
            View customView = LayoutInflater.Inflate(Resource.Layout.PopUpListadoSector, null);
            AlertDialog.Builder builder = new AlertDialog.Builder(this);
            builder.SetView(customView);
            builder.SetTitle("Filtro por Sectores");

            RadioGroup rdSectores;
            RadioButton rdSector;
            rdSectores = customView.FindViewById<RadioGroup>(Resource.Id.rdSectores);
            // The inflated group is cleared before buttons are added. Each dialog inflates a fresh
            // view, so the list starts empty on every call.
            rdSectores.ClearCheck();
            rdSectores.RemoveAllViews();

            foreach (string nombreSector in lstSectores)
            {
                id++;

                rdSector = new RadioButton(this);
                rdSector.SetTextColor(Color.Black);
                rdSector.TextSize = 18;
                rdSector.Text = nombreSector;
                rdSector.Id = id;

                rdSector.Click += (sender, e) =>
                {
                    var rb = sender as RadioButton;
                    var text = rb.Text;
                    int idr = rb.Id;
                    sector = text.ToString().ToUpper();
                };

                rdSectores.AddView(rdSector);
            }

            builder.SetPositiveButton("OK", (senderAlert, args) =>
            {
                // Confirming a sector drops the supplier filter, then asks for the first record
                // with that sector. If the user picked nothing, the earlier sector value is used.
                codempre = string.Empty;
                eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, "1", contador, glb_Estado, string.Empty, sector, codempre);

                if (eMovimiento != null)
                {
                    SetearValores(eMovimiento);
                }
                else
                {
                    Toast mensaje = Toast.MakeText(this, "No hay movimientos registrados para este sector.", ToastLength.Short);
                    mensaje.SetGravity(GravityFlags.Center, 0, 0);
                    mensaje.Show();
                }
            });

            builder.SetNegativeButton("Cancelar", (senderAlert, args) =>
            {
                // Cancel removes the sector filter but keeps the supplier, then reloads order "1".
                sector = string.Empty;
                eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, "1", contador, glb_Estado, string.Empty, sector, codempre);

                if (eMovimiento != null)
                {
                    SetearValores(eMovimiento);
                }
                else
                {
                    Toast mensaje = Toast.MakeText(this, "No hay movimientos registrados para este sector.", ToastLength.Short);
                    mensaje.SetGravity(GravityFlags.Center, 0, 0);
                    mensaje.Show();
                }
            });

            Dialog dialog = builder.Create();
            dialog.Show();
        }

        /// <summary>
        /// Opens the photo capture screen for the shown code. The two branches differ only in the
        /// "clase" extra: TipoGtin when producto equals it, otherwise TipoiLegible.
        /// </summary>
        public void sacarFoto(string producto)
        {
            if (producto == fGrales.TipoGtin())
            {
                Intent vistaCapturaFoto = new Intent(this, typeof(Activity_CapturaFoto.CapturaFotoActivity));
                vistaCapturaFoto.PutExtra("muestra", muestra);
                // The extra key contains a "ñ", and the capture screen must read the same key.
                vistaCapturaFoto.PutExtra("campaña", ecronograma.Campania.ToString());
                vistaCapturaFoto.PutExtra("gtin", txtproducto.Text.Trim());
                vistaCapturaFoto.PutExtra("clase", fGrales.TipoGtin());
                vistaCapturaFoto.PutExtra("iduser", iduser);
                StartActivity(vistaCapturaFoto);
            }
            else
            {
                Intent vistaCapturaFoto = new Intent(this, typeof(Activity_CapturaFoto.CapturaFotoActivity));
                vistaCapturaFoto.PutExtra("muestra", muestra);
                vistaCapturaFoto.PutExtra("campaña", ecronograma.Campania.ToString());
                vistaCapturaFoto.PutExtra("gtin", txtproducto.Text.Trim());
                vistaCapturaFoto.PutExtra("clase", fGrales.TipoiLegible());
                vistaCapturaFoto.PutExtra("iduser", iduser);
                StartActivity(vistaCapturaFoto);
            }
        }

        /// <summary>
        /// Writes the picked date into the static expiry field with the day and month zero-padded
        /// and a four-digit year, so the field ends up in the last dialog that set it.
        /// </summary>
        void OnDateSet(object sender, DatePickerDialog.DateSetEventArgs e)
        {
            cantidadVencimiento.Text = e.Date.ToString("dd/MM/yyyy");
        }

        /// <summary>
        /// Price dialog used before marking a product not found. An empty price shows a toast and
        /// opens a fresh copy of the dialog. A stored price then triggers AceptaNoEncuentro, and
        /// the list restarts at order "1".
        /// </summary>
        public void AbrirPopUpPrecioNoEncontrado()
        {
            View customView = LayoutInflater.Inflate(Resource.Layout.PopUpPrecio, null);
            AlertDialog.Builder builder = new AlertDialog.Builder(this);
            builder.SetView(customView);
            builder.SetTitle("Informe de Precio");

            gtinActual = customView.FindViewById<EditText>(Resource.Id.txtgtin);
            cantidad = customView.FindViewById<EditText>(Resource.Id.txtprecio);
            gtinActual.SetText(txtproducto.Text, TextView.BufferType.Editable);
            // The code box shows the product on screen and cannot be edited, so the price is
            // written for that code.
            gtinActual.Enabled = false;

            builder.SetPositiveButton("OK", (senderAlert, args) =>
            {

                if (cantidad.Text == string.Empty)
                {
                    Toast mensaje = Toast.MakeText(this, "Debe ingresar un precio.", ToastLength.Short);
                    mensaje.SetGravity(GravityFlags.Center, 0, 0);
                    mensaje.Show();

                    AbrirPopUpPrecioNoEncontrado();

                }
                else
                {
                    Resultado = fGrales.AceptarPrecio(gtinActual.Text, muestra, cantidad.Text);                    

                    if (Resultado == "OK")
                    {
                        // Uses the field gtin, which btnNoEncontrado set before opening this
                        // dialog, rather than the code box.
                        Resultado = fGrales.AceptaNoEncuentro(gtin, muestra, fGrales.PrimerRelevamiento());

                        if (Resultado == "OK")
                        {
                            Toast mensaje1 = Toast.MakeText(this, fGrales.ItemNoEncontrados(), ToastLength.Short);
                            mensaje1.SetGravity(GravityFlags.Center, 0, 0);
                            mensaje1.Show();

                            eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, "1", contador, glb_Estado, busqueda,sector, codempre);
                            SetearValores(eMovimiento);
                        }
                        else
                        {
                            Toast mensaje = Toast.MakeText(this, Resultado, ToastLength.Short);
                            mensaje.SetGravity(GravityFlags.Center, 0, 0);
                            mensaje.Show();
                        }
                    }
                    else
                    {
                        Toast mensaje = Toast.MakeText(this, Resultado, ToastLength.Short);
                        mensaje.SetGravity(GravityFlags.Center, 0, 0);
                        mensaje.Show();
                    }
                }

            });

            builder.SetNegativeButton("Cancelar", (senderAlert, args) =>
            {
            });

            Dialog dialog = builder.Create();
            dialog.Show();
        }

        /// <summary>
        /// Shows one category record. A null record changes nothing and shows nothing. SubOrden
        /// goes into txtOrden for navigation, and Id goes into txtIdentificador for
        /// AceptarProductoCategoria.
        /// </summary>
        public void SetearValoresCategoria(EntidadRelevaCat2 categoria)
        {
            try
            {
                if(categoria != null)
                {                    
                    HabilitarBotonCategoria();

                    txtproducto.Text = "Góndola";

                    string categoriaC = categoria.Cat2.ToString();

                    txtOrden.SetText(categoria.SubOrden.ToString(), TextView.BufferType.Editable);
                    txtIdentificador.SetText(categoria.Id.ToString(), TextView.BufferType.Editable);

                    // A null surveyed quantity shows as an empty box rather than the text of a
                    // null.
                    txtcantidad.SetText(categoria.CantidadRelevada != null ? categoria.CantidadRelevada.ToString() : string.Empty, TextView.BufferType.Editable);

                    txtDescripcion.Text = categoriaC;
                    // The to-counter shows contador, the category total computed by the caller,
                    // not a value from the record.
                    txtContadorHasta.SetText(contador.ToString(), TextView.BufferType.Editable);
                }
            }
            catch (Exception ex)
            {
                AvisoError(ex.Message.ToString());
            }
            finally
            {
                System.GC.Collect();
            }
        }

        /// <summary>
        /// Information notice whose Cerrar button reopens the price dialog for a not-found product.
        /// </summary>
        public void AvisoInformacionConAperturaPopUpPrecioNoEncontrado(string mensaje)
        {
            AlertDialog.Builder alert = new AlertDialog.Builder(this);
            alert.SetTitle("Información");
            alert.SetMessage(mensaje.ToString());

            alert.SetNegativeButton("Cerrar", (senderAlert, args) =>
            {
                AbrirPopUpPrecioNoEncontrado();
            });

            Dialog dialog = alert.Create();
            dialog.Show();
        }

        /// <summary>
        /// Information notice whose Cerrar button reopens the price dialog for a missing product.
        /// </summary>
        public void AvisoInformacionConAperturaPopUpPrecioFaltante(string mensaje)
        {
            AlertDialog.Builder alert = new AlertDialog.Builder(this);
            alert.SetTitle("Información");
            alert.SetMessage(mensaje.ToString());

            alert.SetNegativeButton("Cerrar", (senderAlert, args) =>
            {                
                AbrirPopUpPrecioFaltante();
            });

            Dialog dialog = alert.Create();
            dialog.Show();
        }

        /// <summary>
        /// Price dialog used before recording a missing product. An empty price reopens it. A
        /// stored price leads straight to the reason dialog. Any other answer shows a fixed message
        /// instead of the helper's text.
        /// </summary>
        public void AbrirPopUpPrecioFaltante()
        {
            View customView = LayoutInflater.Inflate(Resource.Layout.PopUpPrecio, null);
            AlertDialog.Builder builder = new AlertDialog.Builder(this);
            builder.SetView(customView);
            builder.SetTitle("Informe de Precio");

            gtinActual = customView.FindViewById<EditText>(Resource.Id.txtgtin);
            cantidad = customView.FindViewById<EditText>(Resource.Id.txtprecio);
            gtinActual.SetText(txtproducto.Text, TextView.BufferType.Editable);
            gtinActual.Enabled = false;

            builder.SetPositiveButton("OK", (senderAlert, args) =>
            {

                if (cantidad.Text == string.Empty)
                {
                    Toast mensaje = Toast.MakeText(this, "Debe ingresar un precio.", ToastLength.Short);
                    mensaje.SetGravity(GravityFlags.Center, 0, 0);
                    mensaje.Show();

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
                        Toast mensaje = Toast.MakeText(this, "No se puede obtener el movimiento.", ToastLength.Short);
                        mensaje.SetGravity(GravityFlags.Center, 0, 0);
                        mensaje.Show();
                    }
                }

            });

            builder.SetNegativeButton("Cancelar", (senderAlert, args) =>
            {
            });

            Dialog dialog = builder.Create();
            dialog.Show();
        }

        /// <summary>
        /// Starts the screen on the read list with no search or filters. The count decides whether
        /// navigation is enabled and the first record loaded, or the screen is cleared with a
        /// toast.
        /// </summary>
        public void MenuPorDefault()
        {

            Drawable icono = ContextCompat.GetDrawable(ApplicationContext, Resource.Drawable.leido);

            btnListado.SetImageDrawable(icono);

            busqueda = string.Empty;

            HabilitarBotonesBasicos();

            fGrales.PermisologiaBotones(ecronograma, perfil, btnCambioCodigo, spCC, btnFaltante, spFA, btnNoEncontrado, spNE, chkmotivos, fGrales.MenuListado());

            glb_Estado = fGrales.ItemLeidos();

            estado = fGrales.Leido();

            // Counts read records with empty search, sector and supplier. That number becomes
            // contador, the bound for later ascending queries.
            contador = fGrales.GetTotalesMovimientoxEstado(muestra, fGrales.Leido().ToString(), busqueda, string.Empty, string.Empty);

            if (contador > 0)
            {
                HabilitarBotones();
                eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, "1", contador, glb_Estado, busqueda, string.Empty, string.Empty);

                if (eMovimiento != null)
                {
                    SetearValores(eMovimiento);
                }
                else
                {
                    txtContadorHasta.Text = "0";
                    DeshabilitarBotones();
                }
            }
            else
            {
                txtContadorHasta.Text = "0";
                DeshabilitarBotones();

                Toast mensaje = Toast.MakeText(this, "No hay registros con el estado " + glb_Estado, ToastLength.Short);
                mensaje.SetGravity(GravityFlags.Center, 0, 0);
                mensaje.Show();
            }
        }

        /// <summary>
        /// Builds the missing-product reason dialog. The quantity row is hidden until a reason
        /// needs it, and the last reason stored for this chain, local and code is shown when one
        /// exists. A failed save opens a new copy of the dialog.
        /// </summary>
        public void ProcesarFaltante()
        {
            try
            {
                View customView = LayoutInflater.Inflate(Resource.Layout.PopUpMotivo, null);
                AlertDialog.Builder builder = new AlertDialog.Builder(this);
                builder.SetView(customView);
                builder.SetTitle("Faltante");

                botonOk = customView.FindViewById<ImageButton>(Resource.Id.btnAceptar);
                InputMotivo = customView.FindViewById<EditText>(Resource.Id.InputMotivo);
                gtinActual = customView.FindViewById<EditText>(Resource.Id.txtgtin);
                titulo = customView.FindViewById<TextView>(Resource.Id.title);
                cantidad = customView.FindViewById<EditText>(Resource.Id.txtcantidad);
                motivoAnterior = customView.FindViewById<TextView>(Resource.Id.txmotivoanterior);

                titulo.Visibility = ViewStates.Gone;
                cantidad.Visibility = ViewStates.Gone;

                gtinActual.SetText(txtproducto.Text, TextView.BufferType.Editable);
                gtinActual.Enabled = false;

                // Chain and local ids come from ecronograma and are parsed with Convert.ToInt32.
                // The trimmed shown code completes the lookup key, and an empty answer hides the
                // label.
                string ultimaAsignacion = fGrales.GetMotivoAnterior(Convert.ToInt32(ecronograma.IdCadena), Convert.ToInt32(ecronograma.IdLocaL), txtproducto.Text.Trim());

                if (ultimaAsignacion != string.Empty)
                {
                    motivoAnterior.Text = "Ultima Asignación: " + ultimaAsignacion;
                    motivoAnterior.Visibility = ViewStates.Visible;
                }
                else
                {
                    motivoAnterior.Text = string.Empty;
                    motivoAnterior.Visibility = ViewStates.Gone;
                }

                // The small OK button selects the reason whose code was typed, through
                // GetItemSpinner. An empty box only shows a toast.
                botonOk.Click += (e, g) =>
                {
                    if (InputMotivo.Text != string.Empty)
                    {
                        GetItemSpinner(customView, InputMotivo.Text);
                    }
                    else
                    {
                        Toast mensaje = Toast.MakeText(this, "Debe ingresar un motivo.", ToastLength.Short);
                        mensaje.SetGravity(GravityFlags.Center, 0, 0);
                        mensaje.Show();
                    }

                };

                // Fills the spinner and hooks its selection handler before the dialog shows, so
                // the typed-code lookup above finds an adapter in place.
                GetItemSpinner(customView, string.Empty);

                builder.SetPositiveButton("OK", (senderAlert, args) =>
                {
                    gtin = txtproducto.Text;

                    // Sends the selected spinner item and the quantity text, which stays empty
                    // while its row is hidden. On "OK" the current order is reloaded with all
                    // filters.
                    Resultado = fGrales.AceptarFaltante(gtin, muestra, motivo, cantidad.Text, fGrales.PrimerRelevamiento());

                    if (Resultado == "OK")
                    {
                        eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, txtOrden.Text, contador, glb_Estado, busqueda, sector, codempre);
                        SetearValores(eMovimiento);
                    }
                    else
                    {
                        Toast mensaje = Toast.MakeText(this, Resultado, ToastLength.Short);
                        mensaje.SetGravity(GravityFlags.Center, 0, 0);
                        mensaje.Show();

                        ProcesarFaltante();
                    }
                });

                builder.SetNegativeButton("Cancelar", (senderAlert, args) =>
                {
                });

                Dialog dialog = builder.Create();
                dialog.Show();
            }
            catch (Exception ex)
            {
                // Any exception while building the dialog is shown, and no dialog opens.
                AvisoError(ex.Message.ToString());
                // Nothing after the catch needs skipping. The finally block still runs before the
                // method leaves.
                return;
            }
            finally
            {
                System.GC.Collect();
            }
        }

        /// <summary>
        /// Called with an empty string, it loads the reasons for the user into the dialog spinner
        /// and hooks selection. With a typed code, it moves the spinner to the matching entry or
        /// reports that the code does not exist. The input box is cleared either way.
        /// </summary>
        public void GetItemSpinner(View custom, string motivoIngresado)
        {
            Spinner spinner;
            List<string> codigosMotivos;
            ArrayAdapter<string> adapter;

            if (motivoIngresado == string.Empty)
            {
                codigosMotivos = fGrales.GetMotivosRALLEVAN(iduser);
                adapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerItem, codigosMotivos);
                adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
                spinner = custom.FindViewById<Spinner>(Resource.Id.spinMotivo);
                spinner.Adapter = adapter;
                spinner.ItemSelected += (sender, e) =>
                {
                    var spinner1 = sender as Spinner;
                    motivo = spinner1.GetItemAtPosition(e.Position);

                    // Only the text before the first '-' is checked. For an entry "12 - Text" the
                    // code "12" is looked up, and a true answer shows the quantity title and box.
                    string[] partes = motivo.ToString().Split('-');

                    if (fGrales.VerificarCantidadMotivo(partes[0].ToString().Trim()))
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
                spinner = custom.FindViewById<Spinner>(Resource.Id.spinMotivo);

                List<string> codigosMotivos2 = fGrales.GetMotivosRALLEVAN(iduser);

                // A position of -1 means no entry matched the typed code. Any other value is an
                // index into the same list the adapter holds, because both come from
                // GetMotivosRALLEVAN for the same user.
                int posicion = fGrales.GetPosicion(codigosMotivos2, motivoIngresado);

                if (posicion == -1)
                {
                    Toast mensaje = Toast.MakeText(this, "El motivo ingresado " + motivoIngresado.ToString() + " no existe.", ToastLength.Short);
                    mensaje.SetGravity(GravityFlags.Center, 0, 0);
                    mensaje.Show();
                    InputMotivo.Text = string.Empty;
                }
                else
                {
                    // Moving the selection fires ItemSelected when the position changes, which
                    // updates motivo and the quantity row the same way a manual pick does.
                    spinner.SetSelection(posicion);

                    Toast mensaje = Toast.MakeText(this, "Motivo asignado " + motivoIngresado.ToString(), ToastLength.Short);
                    mensaje.SetGravity(GravityFlags.Center, 0, 0);
                    mensaje.Show();
                    InputMotivo.Text = string.Empty;
                }
            }
        }

        /// <summary>
        /// Layout for the state lists. Scan and filter buttons and all action buttons are visible,
        /// the camera panel is hidden, and the five measurement rows are hidden. Profile rules are
        /// applied afterwards by the callers.
        /// </summary>
        public void HabilitarBotonesBasicos()
        {
            btnScanner.Visibility = ViewStates.Visible;
            btnSectores.Visibility = ViewStates.Visible;
            layoutcamara.Visibility = ViewStates.Invisible;

            layoutprecio.Visibility = ViewStates.Invisible;
            layoutfrente.Visibility = ViewStates.Invisible;
            layoutcantidad.Visibility = ViewStates.Invisible;
            // Lot and expiry rows use Gone so they take no space, while the price, front and
            // quantity rows only turn Invisible and keep theirs.
            layoutlote.Visibility = ViewStates.Gone;
            layoutvencimiento.Visibility = ViewStates.Gone;

            btnNoEncontrado.Visibility = ViewStates.Visible;
            spNE.Visibility = ViewStates.Visible;
            btnFaltante.Visibility = ViewStates.Visible;

            btnGoogle.Visibility = ViewStates.Visible;

            spFA.Visibility = ViewStates.Visible;
            btnCambioCodigo.Visibility = ViewStates.Visible;
            spCC.Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// Picks the scan rectangle from ScreenHeight as OnCreate does, then runs OnResume, whose
        /// delayed task starts the scanner if the camera permission allows it.
        /// </summary>
        public void HabilitarScanner()
        {
            GC.Collect();

            if (ScreenHeight < 600)
            {
                scanningRectangle = new System.Drawing.RectangleF(0, 9, 100, 32);
            }
            else
            {
                scanningRectangle = new System.Drawing.RectangleF(0, 7, 100, 22);
            }
            OnResume();
        }

        /// <summary>
        /// Layout for the price-front-quantity list. The grey panel covers the camera area, all
        /// five rows show with enabled edit buttons, and the scan, filter, search and action
        /// buttons are removed.
        /// </summary>
        public void HabilitarBotonPrecioFrenteCantidad()
        {
            btnScanner.Visibility = ViewStates.Gone;
            btnSectores.Visibility = ViewStates.Gone;
            layoutcamara.Visibility = ViewStates.Visible;
            layoutcamara.SetBackgroundColor(Color.ParseColor("#A9A9A9"));
            // The shared quantity label reads as a product count here and as a category count in
            // category mode.
            lblcuasifaltante.Text = "Cant.Producto";

            layoutprecio.Visibility = ViewStates.Visible;

            layoutfrente.Visibility = ViewStates.Visible;
            layoutlote.Visibility = ViewStates.Visible;
            layoutvencimiento.Visibility = ViewStates.Visible;
            layoutcantidad.Visibility = ViewStates.Visible;

            btnGoogle.Visibility = ViewStates.Gone;

            btnHaciaAdelante.Enabled = true;
            btnHaciaAtras.Enabled = true;
            btnprecio.Enabled = true;
            btnfrente.Enabled = true;
            btncantidad.Enabled = true;
            btnlote.Enabled = true;
            btnvencimiento.Enabled = true;
          
            txtLeido.Visibility = ViewStates.Visible;

            btnNoEncontrado.Visibility = ViewStates.Gone;
            spNE.Visibility = ViewStates.Gone;
            btnFaltante.Visibility = ViewStates.Gone;
            spFA.Visibility = ViewStates.Gone;
            btnCambioCodigo.Visibility = ViewStates.Gone;
            spCC.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Category layout for when there are no categories. It matches HabilitarBotonCategoria
        /// except that the quantity button is hidden and both navigation buttons are disabled.
        /// </summary>
        public void DeshabilitarFrenteCategoria()
        {

            btnScanner.Visibility = ViewStates.Gone;
            btnSectores.Visibility = ViewStates.Gone;
            lblcuasifaltante.Text = "Cant.Categoría";            
            layoutprecio.Visibility = ViewStates.Invisible;

            layoutfrente.Visibility = ViewStates.Gone;
            layoutcamara.Visibility = ViewStates.Visible;
            layoutcamara.SetBackgroundColor(Color.ParseColor("#A9A9A9"));            

            layoutvencimiento.Visibility = ViewStates.Gone;

            layoutcantidad.Visibility = ViewStates.Visible;
            btncantidad.Visibility = ViewStates.Gone;
            txtcantidad.SetBackgroundColor(Color.ParseColor("#00874F"));
            layoutlote.Visibility = ViewStates.Gone;

            btnHaciaAdelante.Enabled = false;
            btnHaciaAtras.Enabled = false;
            txtLeido.Visibility = ViewStates.Invisible;

            btnNoEncontrado.Visibility = ViewStates.Gone;
            btnGoogle.Visibility = ViewStates.Gone;
            spNE.Visibility = ViewStates.Gone;
            btnFaltante.Visibility = ViewStates.Gone;
            spFA.Visibility = ViewStates.Gone;
            btnCambioCodigo.Visibility = ViewStates.Gone;
            spCC.Visibility = ViewStates.Invisible;

            txtproducto.Text = "Góndola";
            txtDescripcion.Text = string.Empty;
        }

        /// <summary>
        /// Category layout with data. Only the green quantity row and its button show, navigation
        /// is enabled, and the scan, filter and product action buttons are hidden.
        /// </summary>
        public void HabilitarBotonCategoria()
        {

            btnScanner.Visibility = ViewStates.Gone;
            btnSectores.Visibility = ViewStates.Gone;
            lblcuasifaltante.Text = "Cant.Categoría";
            layoutprecio.Visibility = ViewStates.Invisible;

            layoutfrente.Visibility = ViewStates.Gone;
            layoutcamara.Visibility = ViewStates.Visible;
            layoutcamara.SetBackgroundColor(Color.ParseColor("#A9A9A9"));

            layoutvencimiento.Visibility = ViewStates.Gone;

            layoutcantidad.Visibility = ViewStates.Visible;
            btncantidad.Visibility = ViewStates.Visible;
            btncantidad.Enabled = true;
            txtcantidad.SetBackgroundColor(Color.ParseColor("#00874F"));
            layoutlote.Visibility = ViewStates.Gone;

            btnHaciaAdelante.Enabled = true;
            btnHaciaAtras.Enabled = true;
            txtLeido.Visibility = ViewStates.Invisible;

            btnNoEncontrado.Visibility = ViewStates.Gone;
            btnGoogle.Visibility = ViewStates.Gone;
            spNE.Visibility = ViewStates.Gone;
            btnFaltante.Visibility = ViewStates.Gone;
            spFA.Visibility = ViewStates.Gone;
            btnCambioCodigo.Visibility = ViewStates.Gone;
            spCC.Visibility = ViewStates.Invisible;
        }

        /// <summary>
        /// Plain notice naming the muestra, closed with Cerrar and no further action.
        /// </summary>
        public void AvisoNoHayMovimientos(string muestra)
        {
            AlertDialog.Builder alert = new AlertDialog.Builder(this);
            alert.SetTitle("Información");
            alert.SetMessage("No hay mas productos que hayan quedado para leer en la muestra " + muestra + " , debera finalizar el Muestra");

            alert.SetNegativeButton("Cerrar", (senderAlert, args) =>
            {

            });

            Dialog dialog = alert.Create();
            dialog.Show();
        }

        /// <summary>
        /// Success notice after finishing. Cerrar opens the main menu with the same user, type,
        /// profile and muestra extras, and FinishAffinity closes this activity together with those
        /// below it in the task.
        /// </summary>
        public void AvisoFinalizacionMaestro(string muestra)
        {
            AlertDialog.Builder alert = new AlertDialog.Builder(this);
            alert.SetTitle("Información");
            alert.SetMessage("El relevamiento de la muestra " + muestra + " finalizo exitosamente, puede controlar lo relevado en el listado del surtido.");

            alert.SetNegativeButton("Cerrar", (senderAlert, args) =>
            {
                Intent vistaMenuPpal = new Intent(this, typeof(Activity_MenuPpalRALLEVAN.MenuPpalRalleVanActivity));
                vistaMenuPpal.PutExtra("iduser", iduser);
                vistaMenuPpal.PutExtra("tipo", tipo);
                vistaMenuPpal.PutExtra("perfil", perfil);
                vistaMenuPpal.PutExtra("muestra", muestra);
                StartActivity(vistaMenuPpal);
                FinishAffinity();
            });

            Dialog dialog = alert.Create();
            dialog.Show();
        }

        public void AvisoFinalizacionLectura()
        {
            AlertDialog.Builder alert = new AlertDialog.Builder(this);
            alert.SetTitle("Información");
            alert.SetMessage("No hay mas productos para leer, debería finalizar el Maestro");

            alert.SetNegativeButton("Cerrar", (senderAlert, args) =>
            {

            });

            Dialog dialog = alert.Create();
            dialog.Show();
        }

        /// <summary>
        /// Error dialog used by every catch block in this class. It only shows the message and has
        /// a single Cerrar button.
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
        /// Same return to the main menu as AvisoFinalizacionMaestro, with the message supplied by
        /// the caller.
        /// </summary>
        public void AvisoInformacionFinRelevamiento(string mensaje)
        {

            AlertDialog.Builder alert = new AlertDialog.Builder(this);
            alert.SetTitle("Información");
            alert.SetMessage(mensaje.ToString());

            alert.SetNegativeButton("Cerrar", (senderAlert, args) =>
            {
                Intent vistaMenuPpal = new Intent(this, typeof(Activity_MenuPpalRALLEVAN.MenuPpalRalleVanActivity));
                vistaMenuPpal.PutExtra("iduser", iduser);
                vistaMenuPpal.PutExtra("tipo", tipo);
                vistaMenuPpal.PutExtra("perfil", perfil);
                vistaMenuPpal.PutExtra("muestra", muestra);
                StartActivity(vistaMenuPpal);
                FinishAffinity();
            });

            Dialog dialog = alert.Create();
            dialog.Show();
        }

        /// <summary>
        /// Clears and locks the screen only when the counter reads "0" or "x". Any other counter
        /// value leaves the screen untouched. It then writes "x", so a repeated call still clears.
        /// </summary>
        public void DeshabilitarBotones()
        {
            if (txtContadorHasta.Text == "0" || txtContadorHasta.Text == "x")
            {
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
                btncantidad.Enabled = false;
                btnfrente.Enabled = false;
                btnprecio.Enabled = false;
                btnlote.Enabled = false;
                btnvencimiento.Enabled = false;

                btnOk.Visibility = ViewStates.Gone;
                btnCancelar.Visibility = ViewStates.Gone;
                txtCambioCodigo.Visibility = ViewStates.Gone;
                txtLeido.Visibility = ViewStates.Gone;
                // The scan and filter buttons are removed as well, so an empty list cannot be
                // filtered further from this screen until another list is picked.
                btnSectores.Visibility = ViewStates.Gone;
                btnScanner.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Same as DeshabilitarBotones, plus grey backgrounds on the five measurement fields and
        /// hidden edit buttons, for the price-front-quantity list.
        /// </summary>
        public void DeshabilitarBotonesPrecioFrenteCantidad()
        {
            if (txtContadorHasta.Text == "0" || txtContadorHasta.Text == "x")
            {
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
                btncantidad.Enabled = false;
                btnfrente.Enabled = false;
                btnprecio.Enabled = false;
                btnlote.Enabled = false;
                btnvencimiento.Enabled = false;

                btnOk.Visibility = ViewStates.Gone;
                btnCancelar.Visibility = ViewStates.Gone;
                txtCambioCodigo.Visibility = ViewStates.Gone;
                txtLeido.Visibility = ViewStates.Gone;
                btnSectores.Visibility = ViewStates.Gone;
                btnScanner.Visibility = ViewStates.Gone;

                txtprecio.SetBackgroundColor(Color.ParseColor("#818383"));
                txtfrente.SetBackgroundColor(Color.ParseColor("#818383"));
                txtcantidad.SetBackgroundColor(Color.ParseColor("#818383"));
                txtlote.SetBackgroundColor(Color.ParseColor("#818383"));
                txtvencimiento.SetBackgroundColor(Color.ParseColor("#818383"));

                btnprecio.Visibility = ViewStates.Gone;
                btnfrente.Visibility = ViewStates.Gone;
                btncantidad.Visibility = ViewStates.Gone;
                btnlote.Visibility = ViewStates.Gone;
                btnvencimiento.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Turns on navigation and the three action buttons and shows the state text. It never
        /// hides anything, so profile rules must run after it.
        /// </summary>
        public void HabilitarBotones()
        {
            btnCambioCodigo.Enabled = true;
            btnFaltante.Enabled = true;            
            btnNoEncontrado.Enabled = true;            
            btnHaciaAdelante.Enabled = true;
            btnHaciaAtras.Enabled = true;
            txtLeido.Visibility = ViewStates.Visible;

        }

        /// <summary>
        /// Empties the five measurement boxes so values from the previous record never stay on
        /// screen.
        /// </summary>
        public void ClearPrecioFrenteLoteVencimiento()
        {
            txtprecio.Text = string.Empty;
            txtfrente.Text = string.Empty;
            txtcantidad.Text = string.Empty;
            txtlote.Text = string.Empty;
            txtvencimiento.Text = string.Empty;
        }
 
        /// <summary>
        /// Asks for the order after the shown one, so order 7 requests "8". A null result leaves
        /// the screen unchanged, and Convert.ToInt32 on empty or non-numeric order text throws into
        /// the error dialog.
        /// </summary>
        private void BtnHaciaAdelante_Click(object sender, EventArgs e)
        {
            try
            {
                // Category mode uses its own ordering and the category total instead of the record
                // queries.
                if (glb_Estado != fGrales.ItemFrentePorCategoria())
                {
                    int nroOrden = Convert.ToInt32(txtOrden.Text) + 1;
                    EntidadMovimientos movimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, nroOrden.ToString(), contador, glb_Estado, busqueda, sector, codempre);

                    if (movimiento != null)
                    {
                        SetearValores(movimiento);
                    }
                }
                else
                {
                    EntidadCronograma cronograma = fGrales.GetCronogramaPorMuestra(muestra);

                    int nroOrden = Convert.ToInt32(txtOrden.Text) + 1;

                    EntidadRelevaCat2 frenteXCategoria = fGrales.GetCategoriasPorOrdenAscendente(cronograma, nroOrden.ToString(), contador,busqueda);

                    if (frenteXCategoria != null)
                    {
                        SetearValoresCategoria(frenteXCategoria);
                    }
                }

            }
            catch (Exception ex)
            {
                AvisoError(ex.Message.ToString());
            }
            finally
            {
                System.GC.Collect();
            }
        }

        /// <summary>
        /// Steps back with the descending query, which takes no total. For order 8 it requests "7",
        /// and a null result leaves the screen as it is.
        /// </summary>
        private void BtnHaciaAtras_Click(object sender, EventArgs e)
        {
            try
            {
                if (glb_Estado != fGrales.ItemFrentePorCategoria())
                {
                    int nroOrden = Convert.ToInt32(txtOrden.Text) - 1;
                    EntidadMovimientos movimiento = fGrales.GetMovimientoPorOrdenDescendente(muestra, nroOrden.ToString(), glb_Estado, busqueda, sector, codempre);

                    if (movimiento != null)
                    {
                        SetearValores(movimiento);
                    }
                }
                else
                {
                    EntidadCronograma cronograma = fGrales.GetCronogramaPorMuestra(muestra);

                    int nroOrden = Convert.ToInt32(txtOrden.Text) + 1;

                    int nroOrdenDesc = Convert.ToInt32(txtOrden.Text) - 1;

                    // Category mode steps back through the categories by SubOrden with the current
                    // search.
                    EntidadRelevaCat2 frenteXCategoria = fGrales.GetCategoriasPorOrdenDesendente(cronograma, nroOrdenDesc.ToString(), busqueda);

                    if (frenteXCategoria != null)
                    {
                        SetearValoresCategoria(frenteXCategoria);
                    }
                }
            }
            catch (Exception ex)
            {
                AvisoError(ex.Message.ToString());
            }
            finally
            {
                System.GC.Collect();
            }
        }

        /// <summary>
        /// Overridden with an empty body, so the hardware back key does nothing. The up arrow in
        /// the action bar is the way out.
        /// </summary>
        public override void OnBackPressed()
        {
        }

        /// <summary>
        /// Home opens the main menu with the same extras and closes this task's activities. Any
        /// other item goes to the base handler.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            int id = item.ItemId;

            if (id == Android.Resource.Id.Home)
            {
                Intent vistaMenu = new Intent(this, typeof(Activity_MenuPpalRALLEVAN.MenuPpalRalleVanActivity));
                vistaMenu.PutExtra("iduser", iduser);
                vistaMenu.PutExtra("tipo", tipo);
                vistaMenu.PutExtra("perfil", perfil);
                vistaMenu.PutExtra("muestra", muestra);
                StartActivity(vistaMenu);
                this.FinishAffinity();

                return true;
            }

            return base.OnOptionsItemSelected(item);

        }

        /// <summary>
        /// Draws one record. Measurement boxes are cleared first, and the five measurement rows are
        /// set only on the price-front-quantity list. A null record clears the search and reloads
        /// the list from its first record instead.
        /// </summary>
        public void SetearValores(EntidadMovimientos movimiento)
        {
            try
            {
                ClearPrecioFrenteLoteVencimiento();

                if (movimiento != null)
                {
                    // "0" unchecks the box. Any other value, null included, checks it.
                    chkmotivos.Checked = movimiento.checkMultiMotivo == "0" ? false : true;

                    string descripcionCompleta = fGrales.SetDescripcion(movimiento);

                    string valorRelevado = fGrales.GetEstadoValor(movimiento, glb_Estado);

                    string estadoLectura = fGrales.GetEstado(glb_Estado);

                    if(glb_Estado == fGrales.ItemPrecioFrenteCantidad())
                    {
                        // A null price state means price is not surveyed for this product, so the
                        // field is greyed and locked and its button is hidden. Any non-null state
                        // shows the stored price in green with its edit button.
                        if(movimiento.EstadoPrecio == null)
                        {
                            lblprecio.Visibility = ViewStates.Visible;
                            txtprecio.Visibility = ViewStates.Visible;
                            txtprecio.Enabled = false;
                            txtprecio.SetBackgroundColor(Color.ParseColor("#818383"));
                            spPrecio.Visibility = ViewStates.Visible;
                            btnprecio.Visibility = ViewStates.Gone;
                        }
                        else
                        {
                            lblprecio.Visibility = ViewStates.Visible;
                            txtprecio.Visibility = ViewStates.Visible;
                            spPrecio.Visibility = ViewStates.Visible;
                            btnprecio.Visibility = ViewStates.Visible;
                            txtprecio.SetBackgroundColor(Color.ParseColor("#00874F"));
                            txtprecio.Text = movimiento.Precio;
                        }                        

                        if(movimiento.EstadoCuasifaltante == null)
                        {
                            lblcuasifaltante.Visibility = ViewStates.Visible;
                            txtcantidad.Visibility = ViewStates.Visible;
                            txtcantidad.Enabled = false;
                            txtcantidad.SetBackgroundColor(Color.ParseColor("#818383"));
                            spCuasifaltante.Visibility = ViewStates.Visible;
                            btncantidad.Visibility = ViewStates.Gone;
                        }
                        else
                        {
                            lblcuasifaltante.Visibility = ViewStates.Visible;
                            txtcantidad.Visibility = ViewStates.Visible;
                            txtcantidad.SetBackgroundColor(Color.ParseColor("#00874F"));
                            spCuasifaltante.Visibility = ViewStates.Visible;
                            btncantidad.Visibility = ViewStates.Visible;

                            // An empty quantity keeps the button enabled. A parsed 0 disables it.
                            // Any other number enables it. Non-numeric text throws here, and the
                            // catch shows an error with the screen only partly drawn.
                            if(movimiento.CuasifaltanteRelevado == string.Empty)
                            {
                                txtcantidad.Text = movimiento.CuasifaltanteRelevado;
                                btncantidad.Enabled = true;

                            }else if(Convert.ToInt32(movimiento.CuasifaltanteRelevado) == 0)
                            {
                                txtcantidad.Text = movimiento.CuasifaltanteRelevado;
                                btncantidad.Enabled = false;
                            }
                            else
                            {
                                txtcantidad.Text = movimiento.CuasifaltanteRelevado;
                                btncantidad.Enabled = true;
                            }
                        }

                        if(movimiento.EstadoFrenteProducto == null)
                        {
                            lblfrente.Visibility = ViewStates.Visible;
                            txtfrente.Visibility = ViewStates.Visible;
                            txtfrente.Enabled = false;
                            txtfrente.SetBackgroundColor(Color.ParseColor("#818383"));
                            btnfrente.Visibility = ViewStates.Gone;
                        }
                        else
                        {
                            lblfrente.Visibility = ViewStates.Visible;
                            txtfrente.Visibility = ViewStates.Visible;
                            btnfrente.Visibility = ViewStates.Visible;
                            txtfrente.SetBackgroundColor(Color.ParseColor("#00874F"));

                            // Front uses the same rule as quantity: empty enables the button, a
                            // numeric 0 disables it, and other numbers enable it.
                            if (movimiento.Frente == string.Empty)
                            {
                                txtfrente.Text = string.Empty;
                                btnfrente.Enabled = true;
                            }
                            else if(Convert.ToInt32(movimiento.Frente) == 0)
                            {
                                txtfrente.Text = movimiento.Frente;
                                btnfrente.Enabled = false;
                            }
                            else
                            {
                                txtfrente.Text = movimiento.Frente;
                                btnfrente.Enabled = true;
                            }
                        }

                        if (movimiento.EstadoLote == null)
                        {
                            lbllote.Visibility = ViewStates.Visible;
                            txtlote.Visibility = ViewStates.Visible;
                            txtlote.Enabled = false;
                            txtlote.SetBackgroundColor(Color.ParseColor("#818383"));
                            btnlote.Visibility = ViewStates.Gone;
                        }
                        else
                        {
                            lbllote.Visibility = ViewStates.Visible;
                            txtlote.Visibility = ViewStates.Visible;
                            btnlote.Visibility = ViewStates.Visible;
                            txtlote.SetBackgroundColor(Color.ParseColor("#00874F"));

                            if (movimiento.Lote == string.Empty)
                            {
                                btnlote.Enabled = true;
                                txtlote.Text = string.Empty;

                            }
                            else if (movimiento.Lote.ToString() == "0")
                            {
                                txtlote.Text = movimiento.Lote;
                                btnlote.Enabled = false;
                            }
                            else
                            {
                                txtlote.Text = movimiento.Lote;
                                btnlote.Enabled = true;
                            }
                        }

                        if (movimiento.EstadoVencimiento == null)
                        {
                            lblvencimiento.Visibility = ViewStates.Visible;
                            txtvencimiento.Visibility = ViewStates.Visible;
                            txtvencimiento.Enabled = false;
                            txtvencimiento.SetBackgroundColor(Color.ParseColor("#818383"));
                            btnvencimiento.Visibility = ViewStates.Gone;
                        }
                        else
                        {
                            lblvencimiento.Visibility = ViewStates.Visible;
                            txtvencimiento.Visibility = ViewStates.Visible;
                            btnvencimiento.Visibility = ViewStates.Visible;
                            txtvencimiento.SetBackgroundColor(Color.ParseColor("#00874F"));

                            if (movimiento.Vencimiento == string.Empty)
                            {
                                btnvencimiento.Enabled = true;
                                txtvencimiento.Text = string.Empty;
                            }
                            else if (movimiento.Vencimiento == "0")
                            {
                                txtvencimiento.Text = movimiento.Vencimiento;
                                btnvencimiento.Enabled = false;
                            }
                            else
                            {
                                txtvencimiento.Text = movimiento.Vencimiento;
                                btnvencimiento.Enabled = true;
                            }
                        }
                    }

                    // A visible new-code row belongs to the previous record, so it is cleared and
                    // hidden whenever another record is drawn.
                    if (txtCambioCodigo.Visibility == ViewStates.Visible)
                    {
                        txtCambioCodigo.Text = string.Empty;
                        txtCambioCodigo.Visibility = ViewStates.Gone;
                        btnOk.Visibility = ViewStates.Gone;
                        btnCancelar.Visibility = ViewStates.Gone;
                    }

                    txtOrden.SetText(movimiento.Orden.ToString(), TextView.BufferType.Editable);
                    txtproducto.SetText(movimiento.CodigoEan, TextView.BufferType.Editable);
                    txtDescripcion.SetText(descripcionCompleta, TextView.BufferType.Editable);
                    // The state text shows the helper's value for this list, upper-cased. The
                    // price-front-quantity list hides it instead.
                    if(glb_Estado != fGrales.ItemPrecioFrenteCantidad())
                    {
                        txtLeido.SetText(valorRelevado.ToString().ToUpper(), TextView.BufferType.Editable);
                    }
                    else
                    {
                        txtLeido.Visibility = ViewStates.Gone;
                    }

                    // The counter is replaced only when the record carries a positive count. Null,
                    // zero or negative leave the previous total shown.
                    if (movimiento.Contador != null && Convert.ToInt32(movimiento.Contador) > 0)
                    {
                        txtContadorHasta.SetText(movimiento.Contador.ToString(), TextView.BufferType.Editable);
                    }
                }
                else
                {
                    // Clears the search and reloads the first record of the current list.
                    // DeshabilitarBotones then acts only if that reload left the counter at "0" or
                    // "x".
                    chkmotivos.Visibility = ViewStates.Invisible;

                    busqueda = string.Empty;
                    GetDatosMovimientos(busqueda);
                    DeshabilitarBotones();
                }
            }
            catch (Exception ex)
            {
                AvisoError(ex.Message.ToString());
            }
            finally
            {
                System.GC.Collect();
            }
        }

        /// <summary>
        /// Dialog for the pending measurements of one product. Only the rows whose state is pending
        /// are shown. On a valid OK all five values are saved together, and the estado argument
        /// chooses what follows: reveal the code-change row, mark the product illegible, or move on
        /// after a scan.
        /// </summary>
        public void AbrirPopUpCuasifaltantePrecioFrente(EntidadMovimientos movimiento, string estado)
        {
            View customView = LayoutInflater.Inflate(Resource.Layout.PopUpCuasifaltantePrecioFrente, null);

            AlertDialog.Builder builder = new AlertDialog.Builder(this);
            builder.SetView(customView);
            builder.SetTitle("Información");

            gtinActual = customView.FindViewById<EditText>(Resource.Id.txtgtin);
            cantidadCuasifaltante = customView.FindViewById<EditText>(Resource.Id.txtCantidad);
            cantidadPrecio = customView.FindViewById<EditText>(Resource.Id.txtprecio);
            cantidadFrente = customView.FindViewById<EditText>(Resource.Id.txtFrente);
            cantidadLote = customView.FindViewById<EditText>(Resource.Id.txtlote);
            cantidadVencimiento = customView.FindViewById<EditText>(Resource.Id.txtvencimiento);

            spCuasifaltante = customView.FindViewById<Space>(Resource.Id.spcuasifaltante);
            spFrente = customView.FindViewById<Space>(Resource.Id.spFrente);
            spPrecio = customView.FindViewById<Space>(Resource.Id.spprecio);
            spLote = customView.FindViewById<Space>(Resource.Id.splotes);
            spVencimiento = customView.FindViewById<Space>(Resource.Id.spvencimiento);

            gtinActual.SetText(movimiento.CodigoEan, TextView.BufferType.Editable);
            gtinActual.Enabled = false;

            cantidadVencimiento.Click += (sender, e) =>
            {
                DateTime time = DateTime.Today;
                // DatePickerDialog counts months from 0, hence Month - 1. MinDate set to today's
                // midnight blocks earlier days.
                DatePickerDialog datePickerDialog = new DatePickerDialog(this, OnDateSet, time.Year, time.Month - 1, time.Day);
                datePickerDialog.DatePicker.MinDate = new DateTimeOffset(time).ToUnixTimeMilliseconds();
                datePickerDialog.Show();
            };

            // Each measurement row is hidden unless the record's state equals its pending value,
            // so hidden boxes stay empty.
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

            builder.SetPositiveButton("OK", (senderAlert, args) =>
            {
                // && binds tighter than ||, so the quantity test means empty-or-zero while
                // quantity is pending. Any other pending measurement fails when its box is empty.
                // A failure opens a fresh copy of the dialog.
                if ((cantidadCuasifaltante.Text == string.Empty || Convert.ToInt32(cantidadCuasifaltante.Text) == 0) && movimiento.EstadoCuasifaltante == fGrales.Cuasifaltante() || (cantidadFrente.Text == string.Empty && movimiento.EstadoFrenteProducto == fGrales.FrenteProducto()) || (cantidadPrecio.Text == string.Empty && movimiento.EstadoPrecio == fGrales.Precio()) || (cantidadLote.Text == string.Empty && movimiento.EstadoLote == fGrales.Lote()) || (cantidadVencimiento.Text == string.Empty && movimiento.EstadoVencimiento == fGrales.Vencimiento()))
                {

                    Toast mensaje = Toast.MakeText(this, "Debe ingresar las cantidades solicitadas.", ToastLength.Short);
                    mensaje.SetGravity(GravityFlags.Center, 0, 0);
                    mensaje.Show();
                    AbrirPopUpCuasifaltantePrecioFrente(movimiento, estado);

                }
                else
                {

                    // The stored CuasifaltanteSeteado goes with the entered values. Hidden boxes
                    // send empty strings.
                    Resultado = fGrales.AceptarCuasifaltantePrecioFrente(gtinActual.Text, muestra, cantidadCuasifaltante.Text, movimiento.CuasifaltanteSeteado, cantidadPrecio.Text, cantidadFrente.Text, cantidadLote.Text, cantidadVencimiento.Text);

                    if (Resultado == "OK")
                    {
                        // Code change: the measurements are saved and the new-code row is revealed
                        // for the user to fill.
                        if(estado == fGrales.Cambiocodigo())
                        {
                            txtCambioCodigo.Visibility = ViewStates.Visible;
                            btnOk.Visibility = ViewStates.Visible;
                            btnCancelar.Visibility = ViewStates.Visible;

                        }

                        if (estado == fGrales.ProductoIlegible())
                        {
                            // Illegible product: after the values are saved the product is marked
                            // illegible, the photo screen opens with the class in producto, and
                            // the current order is reloaded.
                            string rta = fGrales.AceptarProductoIlegible(muestra, txtproducto.Text.Trim());

                            if (rta == "OK")
                            {
                                sacarFoto(producto);
                                eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, txtOrden.Text, contador, glb_Estado, string.Empty, sector, codempre);
                                SetearValores(eMovimiento);
                            }
                            else
                            {
                                Toast mensaje = Toast.MakeText(this, rta.ToString(), ToastLength.Short);
                                mensaje.SetGravity(GravityFlags.Center, 0, 0);
                                mensaje.Show();
                            }
                        }

                        // After a scan the record is fetched again by the scanned code for the
                        // first round. SeguirProcesando then recounts and reloads the current
                        // order.
                        if (estado == fGrales.Leido())
                        {
                            int nextOrden = Convert.ToInt32(txtOrden.Text) + 1;
                            int ordenActual = Convert.ToInt32(txtOrden.Text);
                            EntidadMovimientos movimientoGtin = fGrales.GetMovimientoPorGtin(muestra, gtin, fGrales.PrimerRelevamiento());

                            if (movimientoGtin != null)
                            {
                                SeguirProcesando(movimientoGtin, muestra);
                            }
                        }
                    }
                    else
                    {
                        Toast mensaje = Toast.MakeText(this, Resultado, ToastLength.Short);
                        mensaje.SetGravity(GravityFlags.Center, 0, 0);
                        mensaje.Show();
                    }
                }               
            });

            builder.SetNegativeButton("Cancelar", (senderAlert, args) =>
            {
            });

            Dialog dialog = builder.Create();
            dialog.Show();
        }

        /// <summary>
        /// Outside category mode it asks for a quantity above zero, saves it and redraws the same
        /// product. In category mode it asks for the category quantity, saves it against
        /// txtIdentificador and reloads the same category order.
        /// </summary>
        public void AbrirPopUpCuasifaltante(EntidadMovimientos movimiento)
        {

            if (glb_Estado != fGrales.ItemFrentePorCategoria())
            {

                View customView = LayoutInflater.Inflate(Resource.Layout.PopUpCuasifaltante, null);

                AlertDialog.Builder builder = new AlertDialog.Builder(this);
                builder.SetView(customView);
                builder.SetTitle("Información");

                gtinActual = customView.FindViewById<EditText>(Resource.Id.txtgtin);
                cantidadCuasifaltante = customView.FindViewById<EditText>(Resource.Id.txtCantidad);

                gtinActual.SetText(movimiento.CodigoEan, TextView.BufferType.Editable);
                gtinActual.Enabled = false;

                builder.SetPositiveButton("OK", (senderAlert, args) =>
                {

                    // Empty text or 0 reopens a fresh dialog after the toast. Text that
                    // Convert.ToInt32 cannot parse throws inside the click handler.
                    if (cantidadCuasifaltante.Text == string.Empty || Convert.ToInt32(cantidadCuasifaltante.Text) == 0)
                    {

                        Toast mensaje = Toast.MakeText(this, "Debe ingresar una cantidad superior a cero.", ToastLength.Short);
                        mensaje.SetGravity(GravityFlags.Center, 0, 0);
                        mensaje.Show();
                        AbrirPopUpCuasifaltante(movimiento);

                    }
                    else
                    {
                        Resultado = fGrales.AceptarCuasifaltante(gtinActual.Text, muestra, cantidadCuasifaltante.Text, movimiento.CuasifaltanteSeteado);

                        if (Resultado == "OK")
                        {
                            // The record is re-read by code rather than by order, so the redraw
                            // shows the same product even if it no longer fits the list.
                            eMovimiento = fGrales.GetMovimientoxMuestraGtin(muestra, gtinActual.Text);
                            SetearValores(eMovimiento);
                        }
                        else
                        {

                            Toast mensaje = Toast.MakeText(this, Resultado, ToastLength.Short);
                            mensaje.SetGravity(GravityFlags.Center, 0, 0);
                            mensaje.Show();

                        }

                    }

                });

                builder.SetNegativeButton("Cancelar", (senderAlert, args) =>
                {
                });

                Dialog dialog = builder.Create();
                dialog.Show();
            }
            else
            {
                View customView = LayoutInflater.Inflate(Resource.Layout.PopUpFrentexCategoria, null);
                AlertDialog.Builder builder = new AlertDialog.Builder(this);
                builder.SetView(customView);
                builder.SetTitle("Frente por Categoria");

                descripcionCategoria = customView.FindViewById<TextView>(Resource.Id.descripcioncategoria);
                descripcionCategoria.SetText(txtDescripcion.Text.ToString().ToUpper(), TextView.BufferType.Editable);
                cantidad = customView.FindViewById<EditText>(Resource.Id.txtCantidad);
                descripcionCategoria.Enabled = false;

                builder.SetPositiveButton("OK", (senderAlert, args) =>
                {
                    string cant = cantidad.Text;
                    Resultado = fGrales.AceptarProductoCategoria(cant, txtIdentificador.Text, muestra);

                    // "Finalizado" is treated like "OK", and the same SubOrden is reloaded with
                    // the stored total and search.
                    if (Resultado == "OK" || Resultado == "Finalizado")
                    {
                        EntidadCronograma cronograma = fGrales.GetCronogramaPorMuestra(muestra);

                        EntidadRelevaCat2 frcat = fGrales.GetCategoriasPorOrdenAscendente(cronograma, txtOrden.Text, contador, busqueda);

                        SetearValoresCategoria(frcat);

                    }
                    else
                    {
                        Toast mensaje = Toast.MakeText(this, Resultado, ToastLength.Short);
                        mensaje.SetGravity(GravityFlags.Center, 0, 0);
                        mensaje.Show();
                    }
                });

                builder.SetNegativeButton("Cancelar", (senderAlert, args) =>
                {
                });

                Dialog dialog = builder.Create();
                dialog.Show();
            }
        }

        /// <summary>
        /// Notice whose Cerrar button reopens the quantity dialog for the given record.
        /// </summary>
        public void AvisoInformacionConAperturaPopUp(string mensaje, EntidadMovimientos mov)
        {
            AlertDialog.Builder alert = new AlertDialog.Builder(this);
            alert.SetTitle("Información");
            alert.SetMessage(mensaje.ToString());

            alert.SetNegativeButton("Cerrar", (senderAlert, args) =>
            {
                AbrirPopUpCuasifaltante(mov);
            });

            Dialog dialog = alert.Create();
            dialog.Show();
        }

        /// <summary>
        /// Price editor for the price-front-quantity list. An empty box only shows a toast and the
        /// dialog closes. A saved price redraws the product read back by code.
        /// </summary>
        public void AbrirPopUpPrecio()
        {
            View customView = LayoutInflater.Inflate(Resource.Layout.PopUpPrecio, null);
            AlertDialog.Builder builder = new AlertDialog.Builder(this);
            builder.SetView(customView);
            builder.SetTitle("Informe de Precio");

            gtinActual = customView.FindViewById<EditText>(Resource.Id.txtgtin);
            cantidad = customView.FindViewById<EditText>(Resource.Id.txtprecio);
            gtinActual.SetText(txtproducto.Text, TextView.BufferType.Editable);
            gtinActual.Enabled = false;

            builder.SetPositiveButton("OK", (senderAlert, args) =>
            {
                if (cantidad.Text != string.Empty)
                {
                    Resultado = fGrales.AceptarPrecio(gtinActual.Text, muestra, cantidad.Text);

                    if (Resultado == "OK")
                    {
                        eMovimiento = fGrales.GetMovimientoxMuestraGtin(muestra, gtinActual.Text);
                        SetearValores(eMovimiento);
                    }
                    else
                    {
                        Toast mensaje = Toast.MakeText(this, Resultado, ToastLength.Short);
                        mensaje.SetGravity(GravityFlags.Center, 0, 0);
                        mensaje.Show();
                    }
                }
                else
                {
                    Toast mensaje = Toast.MakeText(this, "Debe ingresar un precio.", ToastLength.Short);
                    mensaje.SetGravity(GravityFlags.Center, 0, 0);
                    mensaje.Show();
                }

            });

            builder.SetNegativeButton("Cancelar", (senderAlert, args) =>
            {
            });

            Dialog dialog = builder.Create();
            dialog.Show();
        }

        /// <summary>
        /// Lot editor. Empty text is rejected with a toast. A saved lot redraws the product read
        /// back by code.
        /// </summary>
        public void AbrirPopUpLote()
        {
            View customView = LayoutInflater.Inflate(Resource.Layout.PopUpLote, null);
            AlertDialog.Builder builder = new AlertDialog.Builder(this);
            builder.SetView(customView);
            builder.SetTitle("Informe de Lote");

            gtinActual = customView.FindViewById<EditText>(Resource.Id.txtgtin);
            cantidad = customView.FindViewById<EditText>(Resource.Id.txtlote);
            gtinActual.SetText(txtproducto.Text, TextView.BufferType.Editable);
            gtinActual.Enabled = false;

            builder.SetPositiveButton("OK", (senderAlert, args) =>
            {
                if (cantidad.Text != string.Empty)
                {
                    Resultado = fGrales.AceptarLote(gtinActual.Text, muestra, cantidad.Text);

                    if (Resultado == "OK")
                    {
                        eMovimiento = fGrales.GetMovimientoxMuestraGtin(muestra, gtinActual.Text);
                        SetearValores(eMovimiento);
                    }
                    else
                    {
                        Toast mensaje = Toast.MakeText(this, Resultado, ToastLength.Short);
                        mensaje.SetGravity(GravityFlags.Center, 0, 0);
                        mensaje.Show();
                    }
                }
                else
                {
                    Toast mensaje = Toast.MakeText(this, "Debe ingresar un lote.", ToastLength.Short);
                    mensaje.SetGravity(GravityFlags.Center, 0, 0);
                    mensaje.Show();
                }

            });

            builder.SetNegativeButton("Cancelar", (senderAlert, args) =>
            {
            });

            Dialog dialog = builder.Create();
            dialog.Show();
        }

        /// <summary>
        /// Expiry editor. The box is filled only by the date picker through OnDateSet, and an empty
        /// value is rejected before AceptarVencimiento.
        /// </summary>
        public void AbrirPopUpVencimiento()
        {
            View customView = LayoutInflater.Inflate(Resource.Layout.PopUpVencimiento, null);
            AlertDialog.Builder builder = new AlertDialog.Builder(this);
            builder.SetView(customView);
            builder.SetTitle("Informe de Vencimiento");

            gtinActual = customView.FindViewById<EditText>(Resource.Id.txtgtin);
            cantidad = customView.FindViewById<EditText>(Resource.Id.txtlote);
            gtinActual.SetText(txtproducto.Text, TextView.BufferType.Editable);
            gtinActual.Enabled = false;
            cantidadVencimiento = customView.FindViewById<EditText>(Resource.Id.txtvencimiento);
            cantidadVencimiento.Click += (sender, e) =>
            {
                DateTime time = DateTime.Today;
                DatePickerDialog datePickerDialog = new DatePickerDialog(this, OnDateSet, time.Year, time.Month - 1, time.Day);
                datePickerDialog.DatePicker.MinDate = new DateTimeOffset(time).ToUnixTimeMilliseconds();
                datePickerDialog.Show();
            };          

            builder.SetPositiveButton("OK", (senderAlert, args) =>
            {
                if (cantidadVencimiento.Text != string.Empty)
                {
                    Resultado = fGrales.AceptarVencimiento(gtinActual.Text, muestra, cantidadVencimiento.Text);

                    if (Resultado == "OK")
                    {
                        eMovimiento = fGrales.GetMovimientoxMuestraGtin(muestra, gtinActual.Text);

                        SetearValores(eMovimiento);
                    }
                    else
                    {
                        Toast mensaje = Toast.MakeText(this, Resultado, ToastLength.Short);
                        mensaje.SetGravity(GravityFlags.Center, 0, 0);
                        mensaje.Show();
                    }
                }
                else
                {
                    Toast mensaje = Toast.MakeText(this, "Debe ingresar un vencimiento.", ToastLength.Short);
                    mensaje.SetGravity(GravityFlags.Center, 0, 0);
                    mensaje.Show();
                }

            });

            builder.SetNegativeButton("Cancelar", (senderAlert, args) =>
            {
            });

            Dialog dialog = builder.Create();
            dialog.Show();
        }

        /// <summary>
        /// Front editor. Only empty text is rejected before AceptarFrente is called. A saved value
        /// redraws the product read back by code.
        /// </summary>
        public void AbrirPopUpFrenteProducto()
        {
            View customView = LayoutInflater.Inflate(Resource.Layout.PopUpFrente, null);
            AlertDialog.Builder builder = new AlertDialog.Builder(this);
            builder.SetView(customView);
            builder.SetTitle("Informe de Frente por Producto");

            gtinActual = customView.FindViewById<EditText>(Resource.Id.txtgtin);
            cantidad = customView.FindViewById<EditText>(Resource.Id.txtfrente);
            gtinActual.SetText(txtproducto.Text, TextView.BufferType.Editable);
            gtinActual.Enabled = false;

            builder.SetPositiveButton("OK", (senderAlert, args) =>
            {
                if (cantidad.Text != string.Empty)
                {
                    // Declared locally, so the field gtin keeps its earlier value after this
                    // dialog.
                    string gtin = gtinActual.Text;

                    Resultado = fGrales.AceptarFrente(gtin, muestra, cantidad.Text);

                    if (Resultado == "OK")
                    {
                        eMovimiento = fGrales.GetMovimientoxMuestraGtin(muestra, gtin);

                        SetearValores(eMovimiento);
                    }
                    else
                    {
                        Toast mensaje = Toast.MakeText(this, Resultado, ToastLength.Short);
                        mensaje.SetGravity(GravityFlags.Center, 0, 0);
                        mensaje.Show();
                    }
                }
                else
                {
                    Toast mensaje = Toast.MakeText(this, "Debe ingresar una cantidad por frente mayor a cero.", ToastLength.Short);
                    mensaje.SetGravity(GravityFlags.Center, 0, 0);
                    mensaje.Show();
                }

            });

            builder.SetNegativeButton("Cancelar", (senderAlert, args) =>
            {
            });

            Dialog dialog = builder.Create();
            dialog.Show();
        }

        /// <summary>
        /// Search dialog prefilled with the current search. OK stores the upper-cased text and
        /// reloads. Cancel clears the search and reloads without it.
        /// </summary>
        public void AbrirPopUpBusqueda()
        {
            View customView = LayoutInflater.Inflate(Resource.Layout.PopUpBusqueda, null);
            AlertDialog.Builder builder = new AlertDialog.Builder(this);
            builder.SetView(customView);
            builder.SetTitle("Búsqueda de Producto.");
            descripcion = customView.FindViewById<EditText>(Resource.Id.txtsbusqueda);
            descripcion.Text = busqueda.ToString().ToUpper();

            builder.SetPositiveButton("OK", (senderAlert, args) =>
            {
                busqueda = descripcion.Text.ToString().ToUpper();
                GetDatosMovimientos(busqueda);

            });

            builder.SetNegativeButton("Cancelar", (senderAlert, args) =>
            {
                busqueda = string.Empty;
                GetDatosMovimientos(busqueda);
            });

            Dialog dialog = builder.Create();
            dialog.Show();
        }

        /// <summary>
        /// Reloads the current list from order "1" with the given search. A miss clears the search,
        /// shows a toast and retries with no search, sector or supplier, although the sector and
        /// codempre fields keep their values. The price-front-quantity branch never passes sector
        /// or supplier.
        /// </summary>
        public void GetDatosMovimientos(string inputBusqueda)
        {

            if (glb_Estado == fGrales.ItemNoEncontrados())
            {
                eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, "1", contador, glb_Estado, inputBusqueda,sector, codempre);
                if (eMovimiento != null)
                {
                    // On a hit the state-list layout is restored and profile rules applied, since
                    // the screen may have been cleared by an earlier empty result.
                    HabilitarBotonesBasicos();
                    HabilitarBotones();
                    fGrales.PermisologiaBotones(ecronograma, perfil, btnCambioCodigo, spCC, btnFaltante, spFA, btnNoEncontrado, spNE, chkmotivos, fGrales.MenuListado());
                    fGrales.PermisologiaBotones(ecronograma, perfil, btnCambioCodigo, spCC, btnFaltante, spFA, btnNoEncontrado, spNE, chkmotivos, fGrales.MenuListado());
                    SetearValores(eMovimiento);
                }
                else
                {
                    busqueda = string.Empty;

                    Toast mensaje = Toast.MakeText(this, "No registros para la busqueda seleccionada.", ToastLength.Short);
                    mensaje.SetGravity(GravityFlags.Center, 0, 0);
                    mensaje.Show();

                    eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, "1", contador, glb_Estado, string.Empty, string.Empty, string.Empty);
                    if (eMovimiento != null)
                    {
                        SetearValores(eMovimiento);

                    }
                    else
                    {
                        txtContadorHasta.Text = "0";
                        DeshabilitarBotones();
                    }
                }
            }

            if (glb_Estado == fGrales.ItemLeidos())
            {
                eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, "1", contador, glb_Estado, inputBusqueda, sector, codempre);
                if (eMovimiento != null)
                {
                    HabilitarBotonesBasicos();
                    HabilitarBotones();
                    fGrales.PermisologiaBotones(ecronograma, perfil, btnCambioCodigo, spCC, btnFaltante, spFA, btnNoEncontrado, spNE, chkmotivos, fGrales.MenuListado());
                    SetearValores(eMovimiento);
                }
                else
                {
                    busqueda = string.Empty;

                    Toast mensaje = Toast.MakeText(this, "No registros para la busqueda seleccionada.", ToastLength.Short);
                    mensaje.SetGravity(GravityFlags.Center, 0, 0);
                    mensaje.Show();

                    eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, "1", contador, glb_Estado, string.Empty, string.Empty, string.Empty);
                    if (eMovimiento != null)
                    {
                        SetearValores(eMovimiento);
                    }
                    else
                    {
                        txtContadorHasta.Text = "0";
                        DeshabilitarBotones();
                    }
                }
            }

            if (glb_Estado == fGrales.ItemCambioCodigo())
            {
                eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, "1", contador, glb_Estado, inputBusqueda, sector, codempre);
                if (eMovimiento != null)
                {
                    HabilitarBotonesBasicos();
                    HabilitarBotones();
                    fGrales.PermisologiaBotones(ecronograma, perfil, btnCambioCodigo, spCC, btnFaltante, spFA, btnNoEncontrado, spNE, chkmotivos, fGrales.MenuListado());
                    SetearValores(eMovimiento);
                }
                else
                {
                    busqueda = string.Empty;

                    Toast mensaje = Toast.MakeText(this, "No registros para la busqueda seleccionada.", ToastLength.Short);
                    mensaje.SetGravity(GravityFlags.Center, 0, 0);
                    mensaje.Show();

                    eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, "1", contador, glb_Estado, string.Empty, string.Empty, string.Empty);
                    if (eMovimiento != null)
                    {
                        SetearValores(eMovimiento);
                    }
                    else
                    {
                        txtContadorHasta.Text = "0";
                        DeshabilitarBotones();
                    }
                }
            }

            if(glb_Estado == fGrales.ItemFaltantes())
            {
                eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, "1", contador, glb_Estado, inputBusqueda, sector, codempre);
                if(eMovimiento != null)
                {
                    HabilitarBotonesBasicos();
                    HabilitarBotones();
                    fGrales.PermisologiaBotones(ecronograma, perfil, btnCambioCodigo, spCC, btnFaltante, spFA, btnNoEncontrado, spNE, chkmotivos, fGrales.MenuListado());
                    SetearValores(eMovimiento);
                }
                else
                {
                    busqueda = string.Empty;

                    Toast mensaje = Toast.MakeText(this, "No registros para la busqueda seleccionada.", ToastLength.Short);
                    mensaje.SetGravity(GravityFlags.Center, 0, 0);
                    mensaje.Show();

                    eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, "1", contador, glb_Estado, string.Empty, string.Empty, string.Empty);
                    if (eMovimiento != null)
                    {
                        SetearValores(eMovimiento);
                    }
                    else
                    {
                        txtContadorHasta.Text = "0";
                        DeshabilitarBotones();
                    }
                }
            }

            if(glb_Estado == fGrales.ItemPrecioFrenteCantidad())
            {
                eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, "1", contador, glb_Estado, inputBusqueda, string.Empty, string.Empty);
                if (eMovimiento != null)
                {
                    HabilitarBotonPrecioFrenteCantidad();
                    SetearValores(eMovimiento);
                }
                else
                {
                    busqueda = string.Empty;

                    Toast mensaje = Toast.MakeText(this, "No registros para la busqueda seleccionada.", ToastLength.Short);
                    mensaje.SetGravity(GravityFlags.Center, 0, 0);
                    mensaje.Show();

                    eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, "1", contador, glb_Estado, string.Empty, string.Empty, string.Empty);
                    if (eMovimiento != null)
                    {
                        SetearValores(eMovimiento);
                    }
                    else
                    {
                        txtContadorHasta.Text = "0";
                        DeshabilitarBotones();  
                    }
                }
            }

            // Category branch. The schedule field is refreshed and the total recomputed for the
            // search, so contador matches the search in this branch only.
            if (glb_Estado == fGrales.ItemFrentePorCategoria())
            {
                HabilitarBotonCategoria();
                ecronograma = fGrales.GetCronogramaPorMuestra(muestra);

                contador = fGrales.GetTotalesxCategoria(ecronograma, inputBusqueda);

                if (contador > 0)
                {
                    HabilitarBotonCategoria();

                    glb_Estado = fGrales.ItemFrentePorCategoria();

                    EntidadRelevaCat2 frenteXCategoria = fGrales.GetCategoriasPorOrdenAscendente(ecronograma, "1", contador, inputBusqueda);

                    if (frenteXCategoria != null)
                    {
                        SetearValoresCategoria(frenteXCategoria);
                    }
                    else
                    {
                        txtContadorHasta.Text = "0";
                        DeshabilitarBotones();
                    }
                }
                else
                {
                    Toast mensaje = Toast.MakeText(this, "No registros para la busqueda seleccionada.", ToastLength.Short);
                    mensaje.SetGravity(GravityFlags.Center, 0, 0);
                    mensaje.Show();

                    busqueda = string.Empty;

                    // contador is 0 at this point, because the searched count found nothing, and
                    // the query with empty search receives that value as its bound.
                    EntidadRelevaCat2 frenteXCategoria = fGrales.GetCategoriasPorOrdenAscendente(ecronograma, "1", contador, string.Empty);

                    if (frenteXCategoria != null)
                    {
                        // The count is recomputed without the search text, as the record shown
                        // was loaded.
                        contador = fGrales.GetTotalesxCategoria(ecronograma, string.Empty);
                        SetearValoresCategoria(frenteXCategoria);
                    }
                    else
                    {
                        txtContadorHasta.Text = "0";
                        DeshabilitarBotones();
                    }
                }
            }
        }

        /// <summary>
        /// Recomputes the total for the current list with the search but no sector or supplier,
        /// then reloads the current order with all filters, so a record whose state just changed
        /// gives way to the next matching one.
        /// </summary>
        public void SeguirProcesando(EntidadMovimientos eMovimientos, string muestra)
        {
            // A local estado shadows the field. The field is not changed by this method.
            string estado = fGrales.GetEstado(glb_Estado);            

            contador = fGrales.GetTotalesMovimientoxEstado(muestra, estado, busqueda, string.Empty, string.Empty);

            EntidadMovimientos movimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, txtOrden.Text, contador, glb_Estado, busqueda, sector, codempre);

            SetearValores(movimiento);
        }

        /// <summary>
        /// Runs on resume and whenever HabilitarScanner calls it. After 500 ms it starts the
        /// scanner, or asks for the camera permission again the same way OnCreate does.
        /// </summary>
        protected override void OnResume()
        {
            try
            {
                base.OnResume();

                new Handler().PostDelayed(() =>
                {
                    RunOnUiThread(() =>
                    {
                        // Before API 23 permissions are granted at install time, so the scanner
                        // starts without a check.
                        if ((int)Build.VERSION.SdkInt < 23)
                        {
                            startScanner(false);
                        }
                        else
                        {
                            if (ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.Camera) == Android.Content.PM.Permission.Granted)
                            {
                                startScanner(false);
                            }
                            else
                            {
                                string[] permissions = { Android.Manifest.Permission.Camera };
                                if (ActivityCompat.ShouldShowRequestPermissionRationale(this, Android.Manifest.Permission.Camera))
                                {
                                    new AlertDialog.Builder(this).SetMessage("Camera permission is needed in order to start the scanner.")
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
            catch (Exception ex)
            {
                AvisoError(ex.Message.ToString());
            }
        }

        /// <summary>
        /// Creates a new scanner every call and keeps it open after each decode. Decoders are
        /// configured first. It attaches to the view only outside the category and
        /// price-front-quantity modes, always with scanningRectangle.
        /// </summary>
        private void startScanner(bool scanFullScreen)
        {
            try
            {                
                scanner = new Scanner(this);
                scanner.closeScannerOnDecode = false;
                // customDecoderInit rethrows its errors, and the catch below shows them in the
                // error dialog.
                customDecoderInit();
                if (itemMenu != fGrales.ItemFrentePorCategoria().ToString() && itemMenu != fGrales.ItemPrecioFrenteCantidad().ToString())
                {
                    if (scanFullScreen)
                    {
                        scanner.ScanInView(this, scanningRectangle);
                    }
                    else
                    {
                        scanner.ScanInView(this, scanningRectangle);
                    }
                }                
            }
            catch(Exception ex)
            {
                AvisoError(ex.Message.ToString());
            }            
        }

        /// <summary>
        /// Called for each decode. The text is parsed as a number and printed back, which drops
        /// leading zeros: "0001234567890" becomes "1234567890". Text that does not parse ends in
        /// the format error dialog. A restart of the scanner is queued in every case.
        /// </summary>
        public void barcodeDetected(MWResult result)
        {
            string gtinEnPantalla = string.Empty;
            try
            {
                if (result != null)
                {
                    gtin = Convert.ToDouble(result.text.ToString()).ToString();

                    gtinEnPantalla = txtproducto.Text;

                    if (fGrales.IsNumeric(gtin))
                    {
                        // While the new-code row is visible, a scan only fills that row and
                        // records nothing.
                        if (txtCambioCodigo.Visibility == ViewStates.Visible)
                        {
                            txtCambioCodigo.Text = gtin;
                        }
                        else
                        {
                            // Outside code change, the scan must equal the shown code after
                            // trimming, so the scanned code confirms the product on screen.
                            if(gtin.Trim() == gtinEnPantalla.Trim())
                            {
                                EntidadMovimientos mov = fGrales.GetMovimientoxMuestraGtin(muestra, gtin);
                                if (mov != null)
                                {
                                    // Pending measurements open the dialog with the Leido state.
                                    // After saving, that dialog re-reads the record by the scanned
                                    // code and moves on like the direct path.
                                    if (mov.EstadoPrecio == fGrales.Precio() || mov.EstadoCuasifaltante == fGrales.Cuasifaltante() || mov.EstadoFrenteProducto == fGrales.FrenteProducto() || mov.EstadoLote == fGrales.Lote() || mov.EstadoVencimiento == fGrales.Vencimiento())
                                    {
                                        AbrirPopUpCuasifaltantePrecioFrente(mov, fGrales.Leido());
                                    }
                                    else
                                    {
                                        // Nothing pending: the record is fetched by the scanned
                                        // code for the first round, and SeguirProcesando recounts
                                        // and shows the next record at the current order.
                                        EntidadMovimientos movimientoGtin = fGrales.GetMovimientoPorGtin(muestra, gtin, fGrales.PrimerRelevamiento());
                                        if (movimientoGtin != null)
                                        {
                                            SeguirProcesando(movimientoGtin, muestra);
                                        }
                                    }
                                }
                                else
                                {
                                    Toast mensaje = Toast.MakeText(this, "No existe el Gtin en el maestro.", ToastLength.Short);
                                    mensaje.SetGravity(GravityFlags.Center, 0, 0);
                                    mensaje.Show();
                                }
                            }
                            else
                            {
                                Toast mensaje = Toast.MakeText(this, "El código scaneado no se corresponde con el código que se esta visualizando.", ToastLength.Short);
                                mensaje.SetGravity(GravityFlags.Center, 0, 0);
                                mensaje.Show();
                            }
                        }                        
                    }                  
                }
                else
                {                    
                    Toast mensaje = Toast.MakeText(this, fGrales.NoEncuentro().ToString(), ToastLength.Short);
                    mensaje.SetGravity(GravityFlags.Center, 0, 0);
                    mensaje.Show();
                }
            }
            catch (Exception)
            {                
                AvisoError("El Gtin tiene un formato incorrecto.");
            }
            finally
            {
                // Starts a new scanner 1 s after every decode, error or not, because the scanner
                // is created anew on each start.
                new Handler().PostDelayed(() =>
                {
                    startScanner(false);
                }, 1000);
            }
        }

        /// <summary>
        /// Handles the two camera request codes, 123 after the explanation dialog and 124 for a
        /// direct request. Granted starts the scanner with scanFullScreen true only for 123. An
        /// empty result array throws, and the error dialog shows it.
        /// </summary>
        public void OnRequestPermissionsResult(int requestCode, string[] permissions, Android.Content.PM.Permission[] grantResults)
        {
            try
            {
                if (requestCode == 123 || requestCode == 124)
                {
                    if (grantResults[0] == Android.Content.PM.Permission.Granted)
                    {
                        RunOnUiThread(() =>
                        {
                            startScanner(requestCode == 123);
                        });
                    }
                    else
                    {
                        //Permission denied.
                        Toast mensaje = Toast.MakeText(this, "Acceso denegado a la cámara.", ToastLength.Short);
                        mensaje.SetGravity(GravityFlags.Center, 0, 0);
                        mensaje.Show();
                    }
                }
            }
            catch (Exception ex)
            {
                AvisoError(ex.Message.ToString());
            }
        }

        /// <summary>
        /// Registers the decoder SDK, enables the listed symbologies, sets vertical scanning, a
        /// minimum length of 5 for several code types and level 2, then reads the library version.
        /// Registration results are only written to the console, and codes not listed in the switch
        /// are not reported.
        /// </summary>
        public static void customDecoderInit()
        {
            try
            {
                Console.WriteLine("Decoder initialization");
                int registerResult = BarcodeConfig.MWB_registerSDK("YOUR_MWBARCODE_LICENSE_KEY", Android.App.Application.Context);
                switch (registerResult)
                {
                    case 0:
                        System.Console.WriteLine("Registration OK");
                        break;
                    case -1:
                        System.Console.WriteLine("Registration Invalid Key");
                        break;
                    case -2:
                        System.Console.WriteLine("Registration Invalid Checksum");
                        break;
                    case -4:
                        System.Console.WriteLine("Registration Invalid SDK Version");
                        break;
                    case -5:
                        System.Console.WriteLine("Registration Invalid Key Version");
                        break;
                    case -6:
                        System.Console.WriteLine("Registration Invalid Platform");
                        break;
                    case -7:
                        System.Console.WriteLine("Registration Key Expired");
                        break;
                }

                // The active set is the bitwise OR of the code masks. A symbology missing here is
                // not decoded at all.
                BarcodeConfig.MWB_setActiveCodes(BarcodeConfig.MWB_CODE_MASK_25 | BarcodeConfig.MWB_CODE_MASK_39 | BarcodeConfig.MWB_CODE_MASK_93 | BarcodeConfig.MWB_CODE_MASK_128 | BarcodeConfig.MWB_CODE_MASK_AZTEC | BarcodeConfig.MWB_CODE_MASK_DM | BarcodeConfig.MWB_CODE_MASK_EANUPC | BarcodeConfig.MWB_CODE_MASK_PDF | BarcodeConfig.MWB_CODE_MASK_QR | BarcodeConfig.MWB_CODE_MASK_CODABAR | BarcodeConfig.MWB_CODE_MASK_RSS | BarcodeConfig.MWB_CODE_MASK_MAXICODE | BarcodeConfig.MWB_CODE_MASK_POSTAL);

                BarcodeConfig.MWB_setDirection(BarcodeConfig.MWB_SCANDIRECTION_VERTICAL);

                BarcodeConfig.MWB_setMinLength(BarcodeConfig.MWB_CODE_MASK_25, 5);
                BarcodeConfig.MWB_setMinLength(BarcodeConfig.MWB_CODE_MASK_MSI, 5);
                BarcodeConfig.MWB_setMinLength(BarcodeConfig.MWB_CODE_MASK_39, 5);
                BarcodeConfig.MWB_setMinLength(BarcodeConfig.MWB_CODE_MASK_CODABAR, 5);

                BarcodeConfig.MWB_setMinLength(BarcodeConfig.MWB_CODE_MASK_11, 5);

                BarcodeConfig.MWB_setLevel(2);

                int version = BarcodeConfig.MWB_getLibVersion();
                // The version packs major from bit 16 up, minor in bits 8 to 15 and bugfix in bits
                // 0 to 7, so 0x030205 gives "3.2.5".
                int major = version >> 16;
                int minor = (version >> 8) & 255;
                int bugfix = version & 255;
                string appVersion = major.ToString() + "." + minor.ToString() + "." + bugfix.ToString();

            }
            catch (Exception)
            {
                // Rethrows unchanged, so startScanner's catch shows the message.
                throw;
            }
        }

        /// <summary>
        /// Closes the scanner if one was created, then runs the base stop. The toggle and menu
        /// handlers also call it directly to stop scanning.
        /// </summary>
        protected override void OnStop()
        {
            if (scanner != null)
            {
                scanner.closeScanner();
            }
            base.OnStop();
        }
    }
}
