/*
 * Drives a handheld assortment-listing screen for one sample ("muestra"). It shows one movement
 * record at a time and lets the operator step through records filtered by reading state, search
 * text, sector and supplier. It records outcomes such as not found, missing, code change,
 * illegible, price, front, quantity, lot and expiry. Every data read and write goes through the
 * single FuncionesGrales instance, while the current filter lives in the fields glb_Estado,
 * estado, busqueda, sector, codempre and contador. Actions write a result, reload a record through
 * GetMovimientoPorOrdenAscendente or GetMovimientoxMuestraGtin, and paint it with SetearValores.
 * An EMDK barcode scanner is enabled from OnOpened/OnResume and released in OnPause; scans are
 * checked against the displayed code in ProcesarLectura.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using com.dalviren.consumomasivo.Entidades;
using com.dalviren.consumomasivo.Funciones_Genericas;
using Symbol.XamarinEMDK;
using Symbol.XamarinEMDK.Barcode;

namespace com.dalviren.consumomasivo.Activity_ListadoSurtido
{
	/// <summary>
	/// The activity implements EMDKManager.IEMDKListener, so the EMDK library calls OnOpened and
	/// OnClosed back after OnCreate requests the manager; scanner setup depends on that callback
	/// having supplied emdkManager.
	/// </summary>
	[Activity(Label = "Consumo Masivo",ScreenOrientation = ScreenOrientation.Portrait)]
	public class ListadoSurtidoActivity_tc25 : Activity, EMDKManager.IEMDKListener
	{
		#region Variables

		/// <summary>
		/// Single helper used for every database lookup and write, and for the label strings
		/// (ItemLeidos, Leido, Precio and so on) that menu titles and record states are compared
		/// against; comparisons in this class only work because both sides come from this object.
		/// </summary>
		FuncionesGrales fGrales = new FuncionesGrales();
		/// <summary>
		/// tipo, iduser, perfil and muestra come from the launching intent in OnCreate and are
		/// passed back unchanged whenever the activity returns to the main menu.
		/// </summary>
		string tipo;
		/// <summary>
		/// iduser is also converted with Convert.ToInt32 in OnCreateOptionsMenu, so a non-numeric
		/// value there throws when the options menu is built.
		/// </summary>
		string iduser;
		/// <summary>
		/// perfil feeds the permission helpers that decide which menu items and action buttons are
		/// shown.
		/// </summary>
		string perfil;
		/// <summary>
		/// muestra is the sample key passed to almost every fGrales call; all records shown belong
		/// to this one sample.
		/// </summary>
		string muestra;
		/// <summary>
		/// Total number of records for the current filter. It is passed to each ascending lookup
		/// and shown in the counter by SetearValoresCategoria, and it is recomputed only by
		/// MenuPorDefault, the clear-filter options, SeguirProcesando and the category loads, so
		/// other filter changes reuse the last count.
		/// </summary>
		int contador;
		/// <summary>
		/// Sector filter; empty means no sector restriction. It is set from the radio button tapped
		/// in AbrirPopUpSectores (upper-cased) and cleared by the clear-sector option, the sector
		/// dialog's Cancel and a supplier choice.
		/// </summary>
		public string sector = string.Empty;
		/// <summary>
		/// Supplier code filter, taken from the text before the first '-' of the chosen supplier
		/// entry; empty means all suppliers. Choosing a sector clears it.
		/// </summary>
		public string codempre = string.Empty;
		/// <summary>
		/// Photo class passed to sacarFoto; the menu handlers set it to fGrales.TipoGtin or
		/// fGrales.TipoiLegible first, and AbrirPopUpCuasifaltantePrecioFrente later reuses
		/// whatever value it still holds.
		/// </summary>
		public string producto = string.Empty;
		string nuevocodigo = string.Empty;
		/// <summary>
		/// Current search text, stored upper-cased by AbrirPopUpBusqueda and emptied whenever a
		/// list option is chosen or a search finds nothing.
		/// </summary>
		public string busqueda = string.Empty;
		/// <summary>
		/// Reply of the last Aceptar* call; the literal "OK" means the write succeeded and any
		/// other text is shown to the operator as the error.
		/// </summary>
		private string Resultado;

		/// <summary>
		/// Schedule of the sample, loaded in OnCreate; it supplies campaign and state for
		/// permissions and photos, and chain and store ids for the previous-reason lookup.
		/// GetDatosMovimientos reloads it in category mode.
		/// </summary>
		EntidadCronograma ecronograma=new EntidadCronograma();
		TextView txtproducto;
		TextView txtDescripcion;
		ImageButton btnHaciaAtras;
		EditText txtLeido;
		ImageButton btnHaciaAdelante;
		TextView txtContadorHasta;
		ImageButton btnNoEncontrado;
		ImageButton btnFaltante;
		ImageButton btnCambioCodigo;
		ImageButton btnFinalizarMaestro;
		ImageButton btnLupa;
		TextView txtOrden;

		/// <summary>
		/// The fields from here to cantidad are rebound by each popup as it opens, so a dialog
		/// callback reads the views of the most recently opened popup, not necessarily its own.
		/// </summary>
		TextView motivoAnterior;
		EditText gtinActual;
		EntidadMovimientos eMovimiento;
		TextView titulo;
		EditText cantidadCuasifaltante;
		EditText cantidadPrecio;
		EditText cantidadFrente;
		EditText cantidadLote;
		EditText cantidad;

		/// <summary>
		/// Reason item currently selected in the missing-reason spinner; it is passed unchanged to
		/// AceptarFaltante.
		/// </summary>
		object motivo;
		/// <summary>
		/// Code of the product being acted on; set from the displayed product text by the action
		/// buttons and from the parsed scan in ProcesarLectura, and read later by dialog callbacks
		/// such as the not-found price popup.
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
		/// Menu label of the active list (compared with fGrales.Item* values), which selects how
		/// records are fetched and painted; estado below holds the matching reading-state value
		/// used for counts and sector lists.
		/// </summary>
		string glb_Estado;
		/// <summary>
		/// Reading-state value for the active list; price mode and category mode do not change it,
		/// so it keeps the last list value there.
		/// </summary>
		string estado;

		EditText descripcion;
		LinearLayout layoutcamara;
		LinearLayout layoutprecio;
		LinearLayout layoutfrente;
		LinearLayout layoutlote;
		LinearLayout layoutvencimiento;
		LinearLayout layoutcantidad;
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
		/// <summary>
		/// Static so that OnDateSet, the shared date-picker callback, writes into whichever expiry
		/// field was bound last, by AbrirPopUpVencimiento or by
		/// AbrirPopUpCuasifaltantePrecioFrente.
		/// </summary>
		static EditText cantidadVencimiento;

		TextView descripcionCategoria;
		TextView txtIdentificador;
		TextView lblCategoria;

		TextView lblprecio;
		TextView lblcuasifaltante;
		TextView lblfrente;
		TextView lbllote;
		TextView lblvencimiento;
		LinearLayout layoutdescripcion;
		LinearLayout layoutacople;
		/// <summary>
		/// Rebuilt as WrapContent by 40 in both Habilitar*Categoria/PrecioFrenteCantidad methods;
		/// only the category variant applies it, to btncantidad.
		/// </summary>
		Android.Widget.TableRow.LayoutParams layoutParams;
		ImageButton btnSectores;
		ImageButton btnGoogle;
		CheckBox chkmotivos;


		/// <summary>
		/// Set by the EMDK OnOpened callback and released in OnDestroy or OnClosed; InitScanner
		/// does nothing while it is null.
		/// </summary>
		EMDKManager emdkManager;
		/// <summary>
		/// Non-null only between InitScanner and DeinitScanner; InitScanner uses a null value here
		/// as the sign that the scanner must be created.
		/// </summary>
		BarcodeManager barcodeManager;
		/// <summary>
		/// Default scanner device whose Data and Status events drive reading; DeinitScanner
		/// detaches and nulls it.
		/// </summary>
		Scanner scanner;
		Spinner spinnerScanners;
		IList<ScannerInfo> scannerList;

		// To identify last used scanner for lifecycle events
		int defaultIndex;
		/// <summary>
		/// Last supplier item picked in the supplier spinner; its text is split on '-' to obtain
		/// the supplier code.
		/// </summary>
		public object objProveedor;

		private LinearLayout layoutFiltro;
		private LinearLayout layoutImagen;
		private Space SpaceFinal;
		private ImageButton botonOk;
		private EditText InputMotivo;
		#endregion


		/// <summary>
		/// Reads the intent extras, styles the action bar, binds every view, wires all click
		/// handlers, requests the EMDK manager and finally loads the default read list through
		/// MenuPorDefault. Any exception during setup is shown in an error dialog instead of
		/// closing the activity.
		/// </summary>
		protected override void OnCreate(Bundle savedInstanceState)
		{
			

			try
			{
				
				// The extras must be read before the schedule lookup below, which needs muestra.
				tipo = Intent.GetStringExtra("tipo");
				iduser = Intent.GetStringExtra("iduser");
				perfil = Intent.GetStringExtra("perfil");
				muestra = Intent.GetStringExtra("muestra");
				
								

				// Keeps the screen on while the activity is visible, so the display does not sleep
				// between scans.
				Window.SetFlags(WindowManagerFlags.KeepScreenOn, WindowManagerFlags.KeepScreenOn);
				ActionBar.SetDisplayShowHomeEnabled(false);
				ActionBar.SetDisplayShowTitleEnabled(true);
				ActionBar.SetBackgroundDrawable(new ColorDrawable(Color.ParseColor("#FF8200")));
				ActionBar.SetDisplayHomeAsUpEnabled(true);

				base.OnCreate(savedInstanceState);

				// Create your application here
				RequestedOrientation = ScreenOrientation.Nosensor;
				DisplayMetrics metrics = new DisplayMetrics();
				WindowManager.DefaultDisplay.GetMetrics(metrics);
				// The layout must be set before the FindViewById calls below, otherwise every
				// lookup returns null.
				SetContentView(Resource.Layout.ListadosurtidoMenuRelevador_2);

				
				txtOrden = FindViewById<TextView>(Resource.Id._lblOrden);
				txtproducto = FindViewById<TextView>(Resource.Id._lblNombreCampania);
				txtDescripcion = FindViewById<TextView>(Resource.Id.inputDescripcion);
				btnHaciaAtras = FindViewById<ImageButton>(Resource.Id.HaciaAtras);
				txtLeido = FindViewById<EditText>(Resource.Id.txtLeido);
				btnHaciaAdelante = FindViewById<ImageButton>(Resource.Id.HaciaAdelante);
				txtContadorHasta = FindViewById<TextView>(Resource.Id.lblContadorHasta);
				btnNoEncontrado = FindViewById<ImageButton>(Resource.Id.btnNE);
				btnFaltante = FindViewById<ImageButton>(Resource.Id.btnFaltante);
				btnCambioCodigo = FindViewById<ImageButton>(Resource.Id.btnCC);
				btnOk = FindViewById<ImageButton>(Resource.Id.btnOk);
				btnCancelar = FindViewById<ImageButton>(Resource.Id.btnNo);
				txtCambioCodigo = FindViewById<TextView>(Resource.Id.inputCambioCodigo);
				btnListado = FindViewById<ImageButton>(Resource.Id.btnListado);
				spNE = FindViewById<Space>(Resource.Id.spNE);
				spFA = FindViewById<Space>(Resource.Id.spFA);
				spCC = FindViewById<Space>(Resource.Id.spCC);
				btnLupa = FindViewById<ImageButton>(Resource.Id.btnLupa);
				layoutcamara = FindViewById<LinearLayout>(Resource.Id.layoutcamara);
				btnprecio = FindViewById<ImageButton>(Resource.Id.btnprecio);
				btncantidad = FindViewById<ImageButton>(Resource.Id.btncantidad);
				btnfrente = FindViewById<ImageButton>(Resource.Id.btnfrente);
				btnlote = FindViewById<ImageButton>(Resource.Id.btnlote);
				btnvencimiento = FindViewById<ImageButton>(Resource.Id.btnvencimiento);
				txtprecio = FindViewById<EditText>(Resource.Id.inputprecio);
				txtcantidad = FindViewById<EditText>(Resource.Id.inputcantidad);
				txtfrente = FindViewById<EditText>(Resource.Id.inputfrente);
				txtlote = FindViewById<EditText>(Resource.Id.inputlote);
				txtvencimiento = FindViewById<EditText>(Resource.Id.inputvencimiento);
				layoutprecio = FindViewById<LinearLayout>(Resource.Id.layoutprecio);
				layoutfrente = FindViewById<LinearLayout>(Resource.Id.layoutfrente);
				layoutlote = FindViewById<LinearLayout>(Resource.Id.layoutlote);
				layoutvencimiento = FindViewById<LinearLayout>(Resource.Id.layoutvencimiento);
				// layoutcantidad is bound to the same id as layoutcamara, so visibility changes
				// made through either field act on one view.
				layoutcantidad = FindViewById<LinearLayout>(Resource.Id.layoutcamara);
				txtIdentificador = FindViewById<TextView>(Resource.Id.lblidenti);
				lblprecio = FindViewById<TextView>(Resource.Id.lblprecio);
				lblcuasifaltante = FindViewById<TextView>(Resource.Id.lblcuasifaltante);
				lblfrente = FindViewById<TextView>(Resource.Id.lblfrente);
				lbllote = FindViewById<TextView>(Resource.Id.lbllote);
				lblvencimiento = FindViewById<TextView>(Resource.Id.lblvencimiento);
				spPrecio = FindViewById<Space>(Resource.Id.spPrecio);
				spCuasifaltante = FindViewById<Space>(Resource.Id.spCuasifaltante);
				spLote = FindViewById<Space>(Resource.Id.spLote);
				spVencimiento = FindViewById<Space>(Resource.Id.spVencimiento);
				layoutFiltro = FindViewById<LinearLayout>(Resource.Id.ActionButtons);
				SpaceFinal = FindViewById<Space>(Resource.Id.spFinal);
				layoutacople = FindViewById<LinearLayout>(Resource.Id.layoutacople);
				layoutdescripcion = FindViewById<LinearLayout>(Resource.Id.layoutdescripcion);
				btnSectores = FindViewById<ImageButton>(Resource.Id.btnSectores);
				btnGoogle = FindViewById<ImageButton>(Resource.Id.btnGoogle);
				chkmotivos=FindViewById<CheckBox>(Resource.Id.chkmotivos);

                // The schedule is loaded before the handlers and PermisologiaBotones below read
                // its campaign and state.
                ecronograma=fGrales.GetCronogramaPorMuestra(muestra);

				btnGoogle.Click+=Google_Click;

				// The search button opens the search popup, whose OK or Cancel reloads the current
				// list through GetDatosMovimientos.
				btnLupa.Click += (s, arg) =>
				                 {
					                 AbrirPopUpBusqueda();
				                 };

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

				// Fetches the record of the displayed code fresh from the sample before opening
				// the quantity popup, so the popup sees current request states; in category mode
				// the same call opens the category quantity popup.
				btncantidad.Click += (s, arg) =>
				                     {
					                     eMovimiento = fGrales.GetMovimientoxMuestraGtin(muestra, txtproducto.Text);
					                     AbrirPopUpCuasifaltante(eMovimiento);
				                     };

				// Sends the displayed code and the new checked state to ProcesarMultimotivos on
				// every tap.
				chkmotivos.Click += (s, arg) =>
				                    {
					                    fGrales.ProcesarMultimotivos(txtproducto.Text,chkmotivos.Checked,muestra);
				                    };

				//EVENTO QUE PERMITE VISUZALIZAR COMO SE FILTRA POR CADA OPCION DEL MENU DE LA LUPA IZQ.
				//**BOTON CENTRAL DESLIZANTE**//
				btnListado.Click += (s, arg) =>
				                    {
					                    //CHEQUEAR QUE EL BOTON DE BUSQUEDA ESTE HABILITADO.
					                    btnLupa.Enabled = true;

					                    // The list menu is rebuilt on each tap; PermisologiaMenu
					                    // adjusts it for the profile and the schedule's campaign
					                    // and state before it is shown.
					                    PopupMenu menupopup = new PopupMenu(this, btnListado);
					                    menupopup.Inflate(Resource.Menu.popup_menu);
					                    // The multi-reason checkbox is hidden whenever the menu
					                    // opens; only the not-found branch shows it again.
					                    chkmotivos.Visibility = ViewStates.Invisible;

					                    // Permissions are applied to the fresh menu before Show at
					                    // the end of this handler.
					                    fGrales.PermisologiaMenu(menupopup,perfil,ecronograma.Campania,ecronograma.Estado);

					                    // Each option below is a separate if that compares the
					                    // trimmed, upper-cased item title with a label from
					                    // fGrales; an option with no matching branch only
					                    // reapplies the button permissions at the end.
					                    menupopup.MenuItemClick += (s1, arg1) =>
					                                               {
						                                               //OPCION EN EL MENU NLEIDOS.
						                                               if (arg1.Item.TitleFormatted.ToString().Trim().ToUpper() == 
						                                                   fGrales.ItemLeidos())
						                                               {
							                                               // List modes collapse the camera row to height 0 and
							                                               // give the coupling row 10 and the description row
							                                               // 200; the price and category modes use other
							                                               // heights.
							                                               LinearLayout.LayoutParams paramcamara = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, 0);
							                                               layoutcamara.LayoutParameters = paramcamara;

							                                               LinearLayout.LayoutParams paramacople = new LinearLayout.LayoutParams(
							                                                   LinearLayout.LayoutParams.MatchParent, 10);
							                                               layoutacople.LayoutParameters = paramacople;

                                                                           LinearLayout.LayoutParams paramdescripcion = new LinearLayout.LayoutParams(
							                                                   LinearLayout.LayoutParams.MatchParent, 200);
							                                               layoutdescripcion.LayoutParameters = paramdescripcion;

							                                               Drawable icono = Android.Support.V4.Content.ContextCompat.GetDrawable(
                                                                               this.ApplicationContext,
							                                                   Resource.Drawable.bnleidopistola);
							                                               btnListado.SetImageDrawable(icono);

							                                               // Choosing a list drops any search so the first
							                                               // record of the whole list is shown.
							                                               busqueda = string.Empty;
							                                               HabilitarBotonesBasicos();

							                                               // glb_Estado takes the menu label and estado the
							                                               // reading-state value; both must be set before
							                                               // HabilitarBotones and the lookup so navigation and
							                                               // counts use the new list.
							                                               glb_Estado = fGrales.ItemLeidos();
							                                               estado = fGrales.Leido();
							                                               HabilitarBotones();

							                                               fGrales.PermisologiaBotones(ecronograma,perfil,btnCambioCodigo,
							                                              spCC,btnFaltante,spFA,btnNoEncontrado,spNE,chkmotivos,fGrales.MenuListado());

							                                               // Loads the record at order "1" with no search,
							                                               // sector or supplier; contador is passed as it
							                                               // stands and is not recounted here.
							                                               eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, "1",contador, glb_Estado, string.Empty, string.Empty,
						                                                       string.Empty);

							                                               if (eMovimiento != null)
							                                               {
								                                               SetearValores(eMovimiento);
							                                               }
							                                               else
							                                               {
								                                               // Setting the counter to "0" is what lets
								                                               // DeshabilitarBotones clear the screen, since it
								                                               // only acts on "0" or "x".
								                                               txtContadorHasta.Text = "0";
								                                               DeshabilitarBotones();

								                                               Toast toast = Toast.MakeText(this,
									                                               "No hay registros con el estado " +
									                                               arg1.Item.TitleFormatted.ToString().Trim().ToUpper(), 
									                                               ToastLength.Short);
								                                               toast.SetGravity(GravityFlags.Center, 0, 0);
								                                               toast.Show();

							                                               }
						                                               }

						                                               //OPCION EN EL MENU CAMBIO CODIGO.
						                                               if (arg1.Item.TitleFormatted.ToString().Trim().ToUpper() == 
						                                                   fGrales.ItemCambioCodigo())
						                                               {
							                                               // Same layout and loading steps as the read list,
							                                               // but for records in the code-change state.
							                                               LinearLayout.LayoutParams paramcamara = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, 0);
							                                               layoutcamara.LayoutParameters = paramcamara;

							                                               LinearLayout.LayoutParams paramacople = new LinearLayout.LayoutParams(
							                                                   LinearLayout.LayoutParams.MatchParent, 10);
							                                               layoutacople.LayoutParameters = paramacople;

                                                                           LinearLayout.LayoutParams paramdescripcion = new LinearLayout.LayoutParams(
							                                                   LinearLayout.LayoutParams.MatchParent, 200);
							                                               layoutdescripcion.LayoutParameters = paramdescripcion;

							                                               // The list button's icon changes to show which list
							                                               // is active.
							                                               Drawable icono =
							                                                   Android.Support.V4.Content.ContextCompat.GetDrawable(this.ApplicationContext,
							                                                   Resource.Drawable.bnccodigo);
							                                               btnListado.SetImageDrawable(icono);

						                                                   busqueda = string.Empty;

							                                               HabilitarBotonesBasicos();

							                                               glb_Estado = fGrales.ItemCambioCodigo();
							                                               estado = fGrales.Cambiocodigo();
							                                               HabilitarBotones();
							                                               fGrales.PermisologiaBotones(ecronograma,perfil,btnCambioCodigo,
							                                              spCC,btnFaltante,spFA,btnNoEncontrado,spNE,chkmotivos,fGrales.MenuListado());

							                                               eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, "1",contador, glb_Estado, string.Empty, string.Empty,
						                                                       string.Empty);

							                                               if (eMovimiento != null)
							                                               {
								                                               SetearValores(eMovimiento);
							                                               }
							                                               else
							                                               {
								                                               txtContadorHasta.Text = "0";
								                                               DeshabilitarBotones();

								                                               Toast toast = Toast.MakeText(this,
									                                               "No hay registros con el estado " +
									                                               arg1.Item.TitleFormatted.ToString().Trim().ToUpper(), 
									                                               ToastLength.Short);
								                                               toast.SetGravity(GravityFlags.Center, 0, 0);
								                                               toast.Show();
							                                               }
						                                               }

						                                               //OPCION EN EL MENU FALTANTES.
						                                               if (arg1.Item.TitleFormatted.ToString().Trim().ToUpper() == 
						                                                   fGrales.ItemFaltantes())
						                                               {
							                                               // Same layout and loading steps, for records in the
							                                               // missing state.
							                                               LinearLayout.LayoutParams paramcamara = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, 0);
							                                               layoutcamara.LayoutParameters = paramcamara;

							                                               LinearLayout.LayoutParams paramacople = new LinearLayout.LayoutParams(
							                                                   LinearLayout.LayoutParams.MatchParent, 10);
							                                               layoutacople.LayoutParameters = paramacople;

                                                                           LinearLayout.LayoutParams paramdescripcion = new LinearLayout.LayoutParams(
							                                                   LinearLayout.LayoutParams.MatchParent, 200);
							                                               layoutdescripcion.LayoutParameters = paramdescripcion;

							                                               Drawable icono =
							                                                   Android.Support.V4.Content.ContextCompat.GetDrawable(this.ApplicationContext,
							                                                   Resource.Drawable.bnfaltante);
							                                               btnListado.SetImageDrawable(icono);

							                                               busqueda = string.Empty;

							                                               HabilitarBotonesBasicos();

							                                               glb_Estado = fGrales.ItemFaltantes();
							                                               estado = fGrales.Faltante();
							                                               HabilitarBotones();
							                                               fGrales.PermisologiaBotones(ecronograma,perfil,btnCambioCodigo,
							                                              spCC,btnFaltante,spFA,btnNoEncontrado,spNE,chkmotivos,fGrales.MenuListado());

							                                               eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, "1",contador, glb_Estado, string.Empty, string.Empty,
						                                                       string.Empty);

							                                               if (eMovimiento != null)
							                                               {
								                                               SetearValores(eMovimiento);
							                                               }
							                                               else
							                                               {
								                                               txtContadorHasta.Text = "0";
								                                               DeshabilitarBotones();

								                                               Toast toast = Toast.MakeText(this,
									                                               "No hay registros con el estado " +
									                                               arg1.Item.TitleFormatted.ToString().Trim().ToUpper(), 
									                                               ToastLength.Short);
								                                               toast.SetGravity(GravityFlags.Center, 0, 0);
								                                               toast.Show();
							                                               }
						                                               }

						                                               //OPCION EN EL MENU FRENTE POR CATEGORIA.
						                                               if (arg1.Item.TitleFormatted.ToString().Trim().ToUpper() == 
						                                                   fGrales.ItemFrentePorCategoria())
						                                               {
							                                               // -2 is LayoutParams.WrapContent, so the camera row
							                                               // takes its content height in category mode while
							                                               // the coupling row is collapsed.
							                                               LinearLayout.LayoutParams paramcamara = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, -2);
							                                               layoutcamara.LayoutParameters = paramcamara;

							                                               LinearLayout.LayoutParams paramacople = new LinearLayout.LayoutParams(
							                                                   LinearLayout.LayoutParams.MatchParent, 0);
							                                               layoutacople.LayoutParameters = paramacople;

                                                                           LinearLayout.LayoutParams paramdescripcion = new LinearLayout.LayoutParams(
							                                                   LinearLayout.LayoutParams.MatchParent, 150);
							                                               layoutdescripcion.LayoutParameters = paramdescripcion;

							                                               Drawable icono =
							                                                   Android.Support.V4.Content.ContextCompat.GetDrawable(this.ApplicationContext,
							                                                   Resource.Drawable.bnfrenteporcategoria);
							                                               btnListado.SetImageDrawable(icono);

							                                               busqueda = string.Empty;
							                                               glb_Estado = fGrales.ItemFrentePorCategoria();

							                                               // A fresh schedule is read here; when the category
							                                               // survey exists the count comes from
							                                               // GetTotalesxCategoria with the now-empty search and
							                                               // the first category at order "1" is shown.
							                                               EntidadCronograma cronograma = fGrales.GetCronogramaPorMuestra(muestra);
							                                               if (fGrales.ExisteRelevaCategoria(cronograma))
							                                               {
								                                               contador = fGrales.GetTotalesxCategoria(cronograma, busqueda);
								                                               EntidadRelevaCat2 frenteXCategoria = fGrales.GetCategoriasPorOrdenAscendente(cronograma, "1",
										                                               contador, busqueda);
								                                               SetearValoresCategoria(frenteXCategoria);
							                                               }
							                                               else
							                                               {
							                                                   // With no category survey the screen is switched to
							                                                   // the disabled category layout and the operator is
							                                                   // told there are no records.
							                                                   txtContadorHasta.Text = "0";
								                                               DeshabilitarFrenteCategoria();
								                                               Toast toast = Toast.MakeText(this,
									                                               "No hay registros con el estado " +
									                                               arg1.Item.TitleFormatted.ToString().Trim().ToUpper(), 
									                                               ToastLength.Short);
								                                               toast.SetGravity(GravityFlags.Center, 0, 0);
								                                               toast.Show();
							                                               }
						                                               }

						                                               //OPCIONEN EL MENU PRECIO/FRENTE/CANTIDAD.
						                                               if (arg1.Item.TitleFormatted.ToString().Trim().ToUpper() == 
						                                                   fGrales.ItemPrecioFrenteCantidad())
						                                               {
							                                               // Price/front/quantity mode shows the camera row at
							                                               // content height and shrinks the description to 70.
							                                               LinearLayout.LayoutParams paramcamara = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, -2);
							                                               layoutcamara.LayoutParameters = paramcamara;

							                                               LinearLayout.LayoutParams paramacople = new LinearLayout.LayoutParams(
							                                                   LinearLayout.LayoutParams.MatchParent, 0);
							                                               layoutacople.LayoutParameters = paramacople;

                                                                           LinearLayout.LayoutParams paramdescripcion = new LinearLayout.LayoutParams(
							                                                   LinearLayout.LayoutParams.MatchParent, 70);
							                                               layoutdescripcion.LayoutParameters = paramdescripcion;

							                                               Drawable icono =Android.Support.V4.Content.ContextCompat.GetDrawable(this.ApplicationContext,
							                                                   Resource.Drawable.bnprecioframentecantidad);
							                                               btnListado.SetImageDrawable(icono);

						                                                   busqueda = string.Empty;
							                                               // This mode leaves estado unchanged and does not
							                                               // call HabilitarBotonesBasicos or
							                                               // PermisologiaBotones inside the branch;
							                                               // HabilitarBotonPrecioFrenteCantidad shows the
							                                               // attribute rows and hides the outcome buttons.
							                                               glb_Estado = fGrales.ItemPrecioFrenteCantidad();
							                                               HabilitarBotonPrecioFrenteCantidad();


                                                                           eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, "1",
						                                                       contador, glb_Estado, string.Empty, string.Empty, string.Empty);

							                                               if (eMovimiento != null)
							                                               {
								                                               SetearValores(eMovimiento);
							                                               }
							                                               else
							                                               {
								                                               txtContadorHasta.Text = "0";
								                                               // The price-mode disable variant also greys the five
								                                               // attribute fields and hides their buttons.
								                                               DeshabilitarBotonesPrecioFrenteCantidad();
								                                               Toast toast = Toast.MakeText(this,
									                                               "No hay registros con el estado " +
									                                               arg1.Item.TitleFormatted.ToString().Trim().ToUpper(), 
									                                               ToastLength.Short);
								                                               toast.SetGravity(GravityFlags.Center, 0, 0);
								                                               toast.Show();
							                                               }
						                                               }


						                                               if (arg1.Item.TitleFormatted.ToString().Trim().ToUpper() == fGrales.ItemNoEncontrados())
						                                               {
							                                               // Same layout and loading steps as the read list,
							                                               // for records in the not-found state.
							                                               LinearLayout.LayoutParams paramcamara =
							                                                   new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, 0);
							                                               layoutcamara.LayoutParameters = paramcamara;

							                                               LinearLayout.LayoutParams paramacople =
							                                                   new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, 10);
							                                               layoutacople.LayoutParameters = paramacople;

                                                                           LinearLayout.LayoutParams paramdescripcion =
							                                                   new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, 200);
							                                               layoutdescripcion.LayoutParameters = paramdescripcion;

							                                               Drawable icono = Android.Support.V4.Content.ContextCompat.GetDrawable(
                                                                               this.ApplicationContext, Resource.Drawable.bnnoencontrado);
							                                               btnListado.SetImageDrawable(icono);

							                                               busqueda = string.Empty;
							                                               HabilitarBotonesBasicos();

							                                               glb_Estado = fGrales.ItemNoEncontrados();
							                                               estado = fGrales.NoEncuentro();
							                                               HabilitarBotones();
							                                               fGrales.PermisologiaBotones(ecronograma,perfil,btnCambioCodigo,
							                                              spCC,btnFaltante,spFA,btnNoEncontrado,spNE,chkmotivos,fGrales.MenuListado());

							                                               eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, "1",
									                                               contador, glb_Estado,
									                                               string.Empty, string.Empty, string.Empty);

							                                               if (eMovimiento != null)
							                                               {
								                                               // The multi-reason checkbox is only visible in the
								                                               // not-found list and only when a record was loaded.
								                                               chkmotivos.Visibility = ViewStates.Visible;
								                                               SetearValores(eMovimiento);
							                                               }
							                                               else
							                                               {
								                                               chkmotivos.Visibility = ViewStates.Invisible;
								                                               txtContadorHasta.Text = "0";
								                                               DeshabilitarBotones();

								                                               Toast toast = Toast.MakeText(this,
									                                               "No hay registros con el estado " +
									                                               arg1.Item.TitleFormatted.ToString().Trim().ToUpper(), 
									                                               ToastLength.Short);
								                                               toast.SetGravity(GravityFlags.Center, 0, 0);
								                                               toast.Show();
							                                               }
						                                               }
						                                               // Runs after every option, so the permission helper
						                                               // has the last word on which outcome buttons and
						                                               // spacers stay visible.
						                                               fGrales.PermisologiaBotones(ecronograma,perfil,btnCambioCodigo,
							                                       spCC,btnFaltante,spFA,btnNoEncontrado,spNE,chkmotivos,fGrales.MenuListado());
					                                               };
					                    // The dismiss handler is empty; closing the menu without a
					                    // choice leaves the current list as it is.
					                    menupopup.DismissEvent += (s2, arg2) =>
					                                              {
					                                              };
					                    menupopup.Show();
				                    };

				// Forward and back navigation step the order number by one; see the handlers
				// below.
				btnHaciaAdelante.Click += BtnHaciaAdelante_Click;
				btnHaciaAtras.Click += BtnHaciaAtras_Click;

				// Confirms a code change typed or scanned into txtCambioCodigo for the displayed
				// product.
				btnOk.Click += (e, g) =>
				               {
					               string cambioCodigo = txtCambioCodigo.Text;
					               string producto = txtproducto.Text;

					               // PrimerRelevamiento is passed as the survey pass for the code
					               // change.
					               Resultado = fGrales.AceptarCambioCodigo(cambioCodigo, producto, muestra,
							               fGrales.PrimerRelevamiento());

					               if (Resultado == "OK")
					               {
						               Toast toast = Toast.MakeText(this, fGrales.ItemCambioCodigo(), ToastLength.Short);
						               toast.SetGravity(GravityFlags.Center, 0, 0);
						               toast.Show();

						               // Reloads at the same order number with the current filters
						               // and without a recount, so the record now holding that
						               // position is shown.
						               eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, txtOrden.Text,
								               contador,
								               glb_Estado, busqueda, sector, codempre);

						               SetearValores(eMovimiento);
					               }
					               else
					               {
						               Toast toast = Toast.MakeText(this, Resultado, ToastLength.Short);
						               toast.SetGravity(GravityFlags.Center, 0, 0);
						               toast.Show();
					               }
				               };

				// Cancelling the inline code change empties the field and hides the field and both
				// confirm buttons; nothing is written.
				btnCancelar.Click += (e, g) =>
				                     {
					                     txtCambioCodigo.Text = string.Empty;
					                     txtCambioCodigo.Visibility = ViewStates.Gone;
					                     btnOk.Visibility = ViewStates.Gone;
					                     btnCancelar.Visibility = ViewStates.Gone;
				                     };

				// Starts a code change; if the record has any pending request (price, quantity,
				// front, lot or expiry) that popup must be completed first, and its OK shows the
				// inline code-change field because Cambiocodigo is passed as the follow-up state.
				btnCambioCodigo.Click += (e, g) =>
				                         {
					                         gtin = txtproducto.Text;
					                         EntidadMovimientos eMovimientos = fGrales.GetMovimientoxMuestraGtin(muestra, gtin);
					                         if (eMovimientos != null)
					                         {
						                         if (eMovimientos.EstadoPrecio == fGrales.Precio() ||
						                             eMovimientos.EstadoCuasifaltante == fGrales.Cuasifaltante() ||
						                             eMovimientos.EstadoFrenteProducto == fGrales.FrenteProducto() ||
						                             eMovimientos.EstadoLote == fGrales.Lote() ||
						                             eMovimientos.EstadoVencimiento == fGrales.Vencimiento()
						                             )
						                         {
							                         AbrirPopUpCuasifaltantePrecioFrente(eMovimientos, fGrales.Cambiocodigo());
						                         }
						                         else
						                         {
							                         // With no pending request the inline field and its
							                         // OK/Cancel buttons appear; scans then go into this
							                         // field (see ProcesarLectura).
							                         txtCambioCodigo.Visibility = ViewStates.Visible;
							                         btnOk.Visibility = ViewStates.Visible;
							                         btnCancelar.Visibility = ViewStates.Visible;
						                         }
					                         }
					                         else
					                         {
						                         Toast toast = Toast.MakeText(this, "No existe el Gtin en el maestro",
								                         ToastLength.Short);
						                         toast.SetGravity(GravityFlags.Center, 0, 0);
						                         toast.Show();
					                         }
				                         };

				// Marks the displayed product as not found; when a price is requested,
				// AbrirPopUpPrecioNoEncontrado records the price and then the not-found state
				// itself.
				btnNoEncontrado.Click += (e, g) =>
				                         {
					                         try
					                         {
						                         gtin = txtproducto.Text;
						                         EntidadMovimientos eMovimientos = fGrales.GetMovimientoxMuestraGtin(muestra, gtin);

						                         if (eMovimientos != null)
						                         {
							                         if (eMovimientos.EstadoPrecio == fGrales.Precio())
							                         {
								                         AbrirPopUpPrecioNoEncontrado();
							                         }
							                         else
							                         {
								                         // The not-found write uses the first survey pass; on
								                         // "OK" the list reloads at the same order with the
								                         // current search, sector and supplier.
								                         Resultado = fGrales.AceptaNoEncuentro(gtin, muestra, fGrales.PrimerRelevamiento());

								                         if (Resultado == "OK")
								                         {
									                         Toast toast = Toast.MakeText(this, fGrales.ItemNoEncontrados(), ToastLength.Short);
									                         toast.SetGravity(GravityFlags.Center, 0, 0);
									                         toast.Show();

									                         eMovimiento =
											                         fGrales.GetMovimientoPorOrdenAscendente(muestra, txtOrden.Text, contador,
													                         glb_Estado, busqueda, sector, codempre);
									                         SetearValores(eMovimiento);
								                         }
								                         else
								                         {
									                         Toast toast = Toast.MakeText(this, Resultado, ToastLength.Short);
									                         toast.SetGravity(GravityFlags.Center, 0, 0);
									                         toast.Show();
								                         }
							                         }
						                         }
						                         else
						                         {
							                         Toast toast = Toast.MakeText(this, "No existe el Gtin en el maestro.", ToastLength.Short);
							                         toast.SetGravity(GravityFlags.Center, 0, 0);
							                         toast.Show();
						                         }
					                         }
					                         catch (Exception ex)
					                         {
						                         AvisoError(ex.Message.ToString());
					                         }
				                         };

				// Marks the displayed product as missing; a requested price that is still empty
				// must be entered first, and AbrirPopUpPrecioFaltante then continues to
				// ProcesarFaltante.
				btnFaltante.Click += (e, g) =>
				                     {
					                     try
					                     {
						                     gtin = txtproducto.Text;
						                     EntidadMovimientos eMovimientos = fGrales.GetMovimientoxMuestraGtin(muestra, gtin);

						                     if (eMovimientos != null)
						                     {
							                     // Both conditions are needed: a price already
							                     // entered skips the price popup even when a price is
							                     // requested.
							                     if (eMovimientos.EstadoPrecio == fGrales.Precio() &&
							                         eMovimientos.Precio == string.Empty)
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
							                     Toast toast = Toast.MakeText(this, "No existe el Gtin en el maestro.", ToastLength.Short);
							                     toast.SetGravity(GravityFlags.Center, 0, 0);
							                     toast.Show();
						                     }
					                     }
					                     catch (Exception ex)
					                     {
						                     AvisoError(ex.Message.ToString());
					                     }
				                     };

				// The second menu holds photo, illegible-product and sector/supplier filter
				// options, trimmed by PermisologiaMenuListado.
				btnSectores.Click += (s, arg) =>
				                     {
					                     string estadolectura = fGrales.NoLeido();

					                     PopupMenu menupopup = new PopupMenu(this, btnSectores);
					                     menupopup.Inflate(Resource.Menu.popup_menu_sectores);
					                     fGrales.PermisologiaMenuListado(menupopup);

					                     menupopup.MenuItemClick += (s1, arg1) =>
					                                                {

						                                                if (arg1.Item.TitleFormatted.ToString().Trim().ToUpper() == fGrales.ItemSacarFoto())
						                                                {
							                                                // producto is set before sacarFoto so the photo
							                                                // activity receives the plain product class.
							                                                producto = fGrales.TipoGtin();
							                                                sacarFoto(producto);
						                                                }

						                                                if (arg1.Item.TitleFormatted.ToString().Trim().ToUpper() ==
						                                                    fGrales.ItemProductoIlegible())
						                                                {
							                                                try
							                                                {
								                                                // Illegible marking follows the same rule as the
								                                                // other outcomes: pending requests are filled first,
								                                                // and the popup's OK then performs the illegible
								                                                // write and photo because ProductoIlegible is passed
								                                                // as its follow-up state.
								                                                gtin = txtproducto.Text.ToString();
								                                                // producto is set to the illegible class here, which
								                                                // AbrirPopUpCuasifaltantePrecioFrente later passes
								                                                // to sacarFoto.
								                                                producto = fGrales.TipoiLegible();
								                                                EntidadMovimientos eMovimientos = fGrales.GetMovimientoxMuestraGtin(muestra, gtin);

								                                                if (eMovimientos != null)
								                                                {
									                                                if (eMovimientos.EstadoPrecio == fGrales.Precio() ||
									                                                    eMovimientos.EstadoCuasifaltante == fGrales.Cuasifaltante() ||
									                                                    eMovimientos.EstadoFrenteProducto == fGrales.FrenteProducto() ||
									                                                    eMovimientos.EstadoLote == fGrales.Lote() ||
									                                                    eMovimientos.EstadoVencimiento == fGrales.Vencimiento()
									                                                    )
									                                                {
										                                                AbrirPopUpCuasifaltantePrecioFrente(eMovimientos, fGrales.ProductoIlegible());
									                                                }
									                                                else
									                                                {
										                                                // With nothing pending, the illegible write happens
										                                                // immediately and a photo activity is started before
										                                                // the list is reloaded.
										                                                string respuesta =
												                                                fGrales.AceptarProductoIlegible(
														                                                muestra,
														                                                txtproducto.Text.Trim());

										                                                if (respuesta == "OK")
										                                                {
											                                                sacarFoto(producto);
											                                                // After an illegible mark the current list reloads with
											                                                // no search.
											                                                eMovimiento =
													                                                fGrales.GetMovimientoPorOrdenAscendente(
															                                                muestra, txtOrden.Text, contador,
															                                                glb_Estado, string.Empty, sector,
															                                                codempre);
											                                                SetearValores(eMovimiento);
										                                                }
										                                                else
										                                                {
											                                                Toast toast = Toast.MakeText(this, respuesta.ToString(),
													                                                ToastLength.Short);
											                                                toast.SetGravity(GravityFlags.Center, 0, 0);
											                                                toast.Show();
										                                                }
									                                                }
								                                                }
								                                                else
								                                                {
									                                                Toast toast = Toast.MakeText(this, "No existe el Gtin en el maestro.",
											                                                ToastLength.Short);
									                                                toast.SetGravity(GravityFlags.Center, 0, 0);
									                                                toast.Show();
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

						                                                if (arg1.Item.TitleFormatted.ToString().Trim().ToUpper() == fGrales.ItemFiltroSector())
						                                                {
							                                                try
							                                                {
								                                                // The sector list depends on estado; records with a
								                                                // null sector are left out and each sector appears
								                                                // once thanks to Distinct.
								                                                IList<string> lstsectores;

								                                                // In the code-change list only read records whose
								                                                // CambioCodigo is null or empty contribute sectors.
								                                                if (estado == fGrales.Cambiocodigo())
								                                                {
									                                                string leido = fGrales.Leido();
									                                                lstsectores = fGrales.GetMovimientoxMuestra(muestra)
											                                                .Where(
													                                                z =>
													                                                z.Sector != null && z.EstadoLectura == leido &&
													                                                (z.CambioCodigo == null || z.CambioCodigo == ""))
											                                                .Select(
													                                                z =>
													                                                z.Sector)
											                                                .Distinct()
											                                                .ToList();
								                                                }
								                                                else if (estado == fGrales.Leido())
								                                                {
									                                                // In the read list, records in either the read or
									                                                // the quantity state contribute sectors.
									                                                string leido = fGrales.Leido();
									                                                string cuasifaltante = fGrales.Cuasifaltante();
									                                                lstsectores = fGrales.GetMovimientoxMuestra(muestra)
											                                                .Where(
													                                                z =>
													                                                z.Sector != null &&
													                                                (z.EstadoLectura == leido ||
													                                                 z.EstadoLectura == cuasifaltante))
											                                                .Select(
													                                                z =>
													                                                z.Sector)
											                                                .Distinct()
											                                                .ToList();
								                                                }
								                                                else
								                                                {
									                                                // Any other list offers the sectors of records whose
									                                                // reading state equals estado exactly.
									                                                lstsectores = fGrales.GetMovimientoxMuestra(muestra)
											                                                .Where(
													                                                z => z.Sector != null && z.EstadoLectura == estado)
											                                                .Select(
													                                                z =>
													                                                z.Sector)
											                                                .Distinct()
											                                                .ToList();
								                                                }

								                                                // An empty list produces a toast instead of an empty
								                                                // dialog.
								                                                if (lstsectores.Count > 0)
								                                                {
									                                                AbrirPopUpSectores(lstsectores);
								                                                }
								                                                else
								                                                {
									                                                Toast toast = Toast.MakeText(this, "No hay sectores cargados", ToastLength.Short);
									                                                toast.SetGravity(GravityFlags.Center, 0, 0);
									                                                toast.Show();
								                                                }
							                                                }
							                                                catch (Exception ex)
							                                                {
								                                                AvisoError(ex.Message.ToString());
							                                                }
						                                                }

						                                                if (arg1.Item.TitleFormatted.ToString().Trim().ToUpper() ==
						                                                    fGrales.ItemQuitarFiltroSector())
						                                                {
							                                                try
							                                                {
								                                                // Clearing the sector recounts with estado, no
								                                                // search and the current supplier, then shows the
								                                                // first record with the sector and search removed.
								                                                sector = string.Empty;
								                                                contador = fGrales.GetTotalesMovimientoxEstado(muestra, estado, string.Empty, sector, codempre);
								                                                eMovimiento =
										                                                fGrales.GetMovimientoPorOrdenAscendente(muestra, "1",
												                                                contador, glb_Estado, string.Empty,
												                                                string.Empty, codempre);

								                                                if (eMovimiento != null)
								                                                {
									                                                SetearValores(eMovimiento);
								                                                }
								                                                else
								                                                {
									                                                Toast toast = Toast.MakeText(this,
											                                                "No hay movimientos registrados, Error de lectura", 
											                                                ToastLength.Short);
									                                                toast.SetGravity(GravityFlags.Center, 0, 0);
									                                                toast.Show();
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

						                                                if (arg1.Item.TitleFormatted.ToString().Trim().ToUpper() ==
						                                                    fGrales.ItemFiltroProveedor())
						                                                {
							                                                try
							                                                {
								                                                // The supplier dialog is inflated before the
								                                                // supplier list is fetched; when
								                                                // GetFiltroProveedores returns nothing the dialog is
								                                                // never shown and no message appears.
								                                                View customView = LayoutInflater.Inflate(Resource.Layout.popup_proveedores, null);
								                                                AlertDialog.Builder builder = new AlertDialog.Builder(this);
							                                                    builder.SetView(customView);
								                                                builder.SetTitle("Proveedores");
								                                                // Suppliers are looked up for the supplier profile,
								                                                // this sample, the user and the current reading
								                                                // state.
								                                                var lstproveedores = fGrales.GetFiltroProveedores(
										                                                fGrales.PerfilProveedor(),
										                                                muestra, iduser, estado);

								                                                if (lstproveedores.Count > 0)
								                                                {
									                                                ArrayAdapter<string> adapterProveedores = new ArrayAdapter<string>(this,
										                                                Android.Resource.Layout.SimpleSpinnerItem, lstproveedores);
									                                                adapterProveedores.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);

									                                                Spinner spProveedores = customView.FindViewById<Spinner>(Resource.Id.spprovedores);
									                                                spProveedores.Adapter = adapterProveedores;
									                                                // The chosen code lives in this local captured by
									                                                // both handlers; it stays empty until ItemSelected
									                                                // fires, and OK applies whatever it holds.
									                                                string codempreElegido = string.Empty;
									                                                spProveedores.ItemSelected += (sender1, e1) =>
									                                                                              {
										                                                                              Spinner spinner = sender1 as Spinner;
										                                                                              objProveedor =
												                                                                              spinner.GetItemAtPosition(
														                                                                              e1.Position);
										                                                                              // Supplier entries are "code - name"; the code
										                                                                              // before '-' becomes the filter on OK.
										                                                                              codempreElegido =
												                                                                              objProveedor.ToString()
														                                                                              .Split('-')[0]
														                                                                              .ToString()
														                                                                              .Trim();
									                                                                              };

									                                                // OK applies the supplier, clears the sector and
									                                                // reloads at the current order number without
									                                                // recounting contador.
									                                                builder.SetPositiveButton("OK", (senderAlert, args) =>
									                                                                                {
										                                                                                codempre = codempreElegido;
										                                                                                sector =
												                                                                                string.Empty;
										                                                                                eMovimiento =
												                                                                                fGrales
														                                                                                .GetMovimientoPorOrdenAscendente(
																                                                                                muestra,
																                                                                                txtOrden
																		                                                                                .Text,
																                                                                                contador,
																                                                                                glb_Estado,
																                                                                                string.Empty,
																                                                                                sector,
																                                                                                codempre);
										                                                                                SetearValores(eMovimiento);
									                                                                                });
									                                                builder.SetNegativeButton("Cancelar",
										                                                (senderAlert, args) =>
										                                                {
										                                                });
									                                                Dialog dialog = builder.Create();
									                                                dialog.Show();
								                                                }
							                                                }
							                                                catch (Exception ex)
							                                                {
								                                                AvisoError(ex.Message.ToString());
							                                                }
						                                                }

						                                                if (arg1.Item.TitleFormatted.ToString().Trim().ToUpper() ==
						                                                    fGrales.ItemQuitarFiltroProveedor())
						                                                {
							                                                try
							                                                {
								                                                // Clearing the supplier recounts with the current
								                                                // sector and no search, then shows the first record.
								                                                codempre = string.Empty;
								                                                contador = fGrales.GetTotalesMovimientoxEstado(muestra, estado, string.Empty, sector, codempre);

								                                                eMovimiento =
										                                                fGrales.GetMovimientoPorOrdenAscendente(muestra, "1",
												                                                contador, glb_Estado, string.Empty, sector,
												                                                codempre);

								                                                if (eMovimiento != null)
								                                                {
									                                                SetearValores(eMovimiento);
								                                                }
								                                                else
								                                                {
									                                                Toast toast = Toast.MakeText(this,
											                                                "No hay movimientos registrados.", ToastLength.Short);
									                                                toast.SetGravity(GravityFlags.Center, 0, 0);
									                                                toast.Show();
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
					                                                };
					                     menupopup.DismissEvent += (s2, arg2) =>
					                                               {
					                                               };
					                     menupopup.Show();
				                     };


                   // Requests the EMDK manager asynchronously; the manager arrives in OnOpened,
                   // which then initialises the scanner. A non-success status only produces an
                   // error dialog.
                   EMDKResults resultado= EMDKManager.GetEMDKManager(Android.App.Application.Context, this);

				if (resultado.StatusCode != EMDKResults.STATUS_CODE.Success)
				{
					AvisoError("No está inicializado el Scanner.");
				}

                // Runs before MenuPorDefault so the screen starts cleared if the counter text is
                // "0" or "x"; MenuPorDefault then loads the read list.
                DeshabilitarBotones();
                MenuPorDefault();
				fGrales.PermisologiaBotones(ecronograma,perfil,btnCambioCodigo,
							spCC,btnFaltante,spFA,btnNoEncontrado,spNE,chkmotivos,fGrales.MenuListado());
			}
			catch (Exception exc)
			{
				AvisoError(exc.Message.ToString());
			}
			finally
			{
				GC.Collect();
			}
		}


		//EVENTO QUE PERMITE CREAR EL BOTON DEL MENU PRINCIPAL ARRIBA,A LA DERECHA EN EL LISTADO DEL SURTIDO
		public override bool OnCreateOptionsMenu(IMenu menu)
		{
			// Gets the country flag drawable for the user id and sets it as the icon of the
			// country item in the top menu; iduser must parse as an integer.
			int _flag = fGrales.Get_DescripcionPais(Convert.ToInt32(iduser));

			MenuInflater.Inflate(Resource.Menu.maestrolist_menu, menu);
			menu.FindItem(Resource.Id.btnPais).SetIcon(_flag);

			return base.OnCreateOptionsMenu(menu);
		}


		//EVENTO QUE PERMITE ABRIR EL POPUP SECTORES MARCADOS PARA ESA ACTIVIDAD
		public void AbrirPopUpSectores(IList<string> lstSectores)
		{
			// Builds one radio button per sector, numbered from 1, inside the dialog's radio
			// group; tapping a button sets the sector field at once, so OK without tapping keeps
			// the previous sector.
			int i = 0;
			View customView = LayoutInflater.Inflate(Resource.Layout.popup_sectores, null);
			AlertDialog.Builder builder = new AlertDialog.Builder(this);
			builder.SetView(customView);
			builder.SetTitle("Filtro por Sectores");
			RadioGroup rg = customView.FindViewById<RadioGroup>(Resource.Id.Sectores);

			// The group is cleared and emptied first so that only the sectors passed in appear.
			rg.ClearCheck();
			rg.RemoveAllViews();

			foreach (string s in lstSectores)
			{
				i += 1;
				RadioButton rb = new RadioButton(this);
				rb.SetTextColor(Color.Black);
				rb.TextSize = 18f;
				rb.Text = s.ToString();
				rb.Id = i;
				rb.Click += (sender, e) =>
				            {
					            RadioButton sectorSelect = sender as RadioButton;

					            String desc = sectorSelect.Text;
					            int id = sectorSelect.Id;
					            // The sector is stored upper-cased, e.g. a button labelled
					            // "Bebidas" sets sector to "BEBIDAS".
					            sector = desc.ToString().ToUpper();
				            };
				rg.AddView(rb);
			}

			// OK clears the supplier filter, since sector and supplier filters are not combined
			// here, and shows the first record of the sector; contador is not recounted.
			builder.SetPositiveButton("OK", (senderAlert, args) =>
			                                {
				                                codempre = string.Empty;

				                                eMovimiento =
						                                fGrales.GetMovimientoPorOrdenAscendente(muestra, "1",
								                                contador, glb_Estado, string.Empty, sector, codempre);

				                                if (eMovimiento != null)
				                                {
					                                SetearValores(eMovimiento);
				                                }
				                                else
				                                {
					                                Toast toast = Toast.MakeText(this,
							                                "No hay movimientos registrados para este sector.", ToastLength.Short);
					                                toast.SetGravity(GravityFlags.Center, 0, 0);
					                                toast.Show();
				                                }
			                                });

			// Cancel keeps the supplier filter but removes the sector.
			builder.SetNegativeButton("Cancelar", (senderAlert, args) =>
			                                      {
				                                      // Cancel clears the sector and reloads the current
				                                      // list.
				                                      sector = string.Empty;
				                                      eMovimiento =
						                                      fGrales.GetMovimientoPorOrdenAscendente(muestra, "1",
								                                      contador, glb_Estado, string.Empty, sector,
								                                      codempre);

				                                      if (eMovimiento != null)
				                                      {
					                                      SetearValores(eMovimiento);
				                                      }
				                                      else
				                                      {
					                                      Toast toast = Toast.MakeText(this,
							                                      "No hay movimientos registrados para este sector.",
							                                      ToastLength.Short);
					                                      toast.SetGravity(GravityFlags.Center, 0, 0);
					                                      toast.Show();
				                                      }
			                                      });
			Dialog dialog = builder.Create();
			dialog.Show();
		}

		/// <summary>
		/// Opens a web search for the displayed product code in an external app through an
		/// ACTION_VIEW intent; the code text is inserted into the query string without escaping.
		/// </summary>
		public void Google_Click(object sender, EventArgs e)
		{
			try
			{
				var item = txtproducto.Text;
				var uri ="https://www.google.com/search?source=hp&ei=CXNyXYS-LNqx5OUP-q67sAQ&q=" + item +
				           "&oq=" + item +
				           "gs_l=psy-ab.3...4271.4271..5282...0.0..0.49.90.2......0....2j1..gws-wiz.....0.O6XRdQh5u8w&ved=0ahUKEwjE5tzeubzkAhXaGLkGHXrXDkYQ4dUDCAU&uact=5";

				var uriFinal = Android.Net.Uri.Parse(uri);
				var intent= new Intent(Intent.ActionView,uriFinal);
				StartActivity(intent);
			}
			catch (Exception exc)
			{
				AvisoError(exc.Message.ToString());
			}
			finally
			{
				GC.Collect();
			}
		}

		//EVENTO QUE ABRE EL PROCESO DE SACAR LA FOTO
		public void sacarFoto(string producto)
		{
			// Both branches start the same photo activity with the same extras; only the "clase"
			// extra differs, the plain product class or the illegible class. Any value other than
			// TipoGtin takes the illegible branch.
			if (producto == fGrales.TipoGtin())
			{
				Intent intent = new Intent(this, typeof(Activity_CapturaFoto.CapturaFoltoActivity_TC25));
				intent.PutExtra("muestra", muestra);
				intent.PutExtra("campaña", ecronograma.Campania.ToString());
				intent.PutExtra("gtin", txtproducto.Text.Trim());
				intent.PutExtra("clase", fGrales.TipoGtin());
				intent.PutExtra("iduser", iduser);
				StartActivity(intent);
			}
			else
			{
				Intent intent = new Intent(this, typeof(Activity_CapturaFoto.CapturaFoltoActivity_TC25));
				intent.PutExtra("muestra", muestra);
				intent.PutExtra("campaña", ecronograma.Campania.ToString());
				intent.PutExtra("gtin", txtproducto.Text.Trim());
				intent.PutExtra("clase", fGrales.TipoiLegible());
				intent.PutExtra("iduser", iduser);
				StartActivity(intent);
			}
		}

		public void Finalizar_Click(object sender, EventArgs e)
		{
			try
			{
				// AceptarFinalizarMaestro answers "OK" when the sample can be closed and "NPC"
				// when unread records remain; any other reply means the survey ended but the
				// listing must be checked, and that dialog returns to the main menu.
				string respuesta = fGrales.AceptarFinalizarMaestro(muestra);

				if (respuesta == "OK")
				{
					AvisoFinalizacionMaestro(muestra);
				}
				else if (respuesta == "NPC")
				{
					Toast toast = Toast.MakeText(this,
							"El maestro no se puewde cerrar, han quedado registros sin leer.", ToastLength.Short);
					toast.SetGravity(GravityFlags.Center, 0, 0);
					toast.Show();
				}
				else
				{
					AvisoInformacionFinRelevamiento(
							"El Relevamiento ha finalizado, pero deberá ingresar al listado del surtido para controlar lo cargado.");
				}
			}
			catch (Exception exc)
			{
				AvisoError(exc.Message.ToString());
			}
			finally
			{
				GC.Collect();
			}
		}

		//EVENTO QUE PERMITE MOSTRAR EL POP UP DE LOTE
		public void AbrirPopUpLote()
		{
			// Lot popup for the displayed product; the code field is filled from the screen and
			// locked so the lot is always written against that code.
			View customView = LayoutInflater.Inflate(Resource.Layout.popup_lotesvenci, null);
			AlertDialog.Builder builder = new AlertDialog.Builder(this);
			builder.SetView(customView);
			builder.SetTitle("Informe de Lote");

			gtinActual = customView.FindViewById<EditText>(Resource.Id.cantgtin);
			cantidad = customView.FindViewById<EditText>(Resource.Id.cantidad);

			gtinActual.SetText(txtproducto.Text, TextView.BufferType.Editable);
			gtinActual.Enabled = false;

			builder.SetPositiveButton("OK", (senderAlert, args) =>
			                                {
				                                // An empty lot is rejected with a toast and the
				                                // dialog closes without writing.
				                                if (cantidad.Text != string.Empty)
				                                {
					                                Resultado = fGrales.AceptarLote(gtinActual.Text, muestra, cantidad.Text);

					                                if (Resultado == "OK")
					                                {
						                                // After a successful write the same record is
						                                // reloaded by code rather than by order, so the
						                                // screen stays on this product and shows the new
						                                // lot.
						                                eMovimiento = fGrales.GetMovimientoxMuestraGtin(muestra, gtinActual.Text);
						                                SetearValores(eMovimiento);
					                                }
					                                else
					                                {
						                                Toast toast1 = Toast.MakeText(this, Resultado, ToastLength.Short);
						                                toast1.SetGravity(GravityFlags.Center, 0, 0);
						                                toast1.Show();
					                                }
				                                }
												else
												{
													Toast toast = Toast.MakeText(this, "Debe ingresar un lote.", ToastLength.Short);
													toast.SetGravity(GravityFlags.Center, 0, 0);
													toast.Show();
												}
			                                });
			builder.SetNegativeButton("Cancelar", (senderAlert, args) => { });
			Dialog dialog = builder.Create();
			dialog.Show();
		}

		//EVENTO QUE PERMITE MOSTRAR EL POP UP DE VENCIMIENTO
		public void AbrirPopUpVencimiento()
		{
			// Expiry popup; the date field is filled only through a date picker and the value is
			// written with AceptarVencimiento when OK is pressed.
			View customView = LayoutInflater.Inflate(Resource.Layout.popup_venci, null);
			AlertDialog.Builder builder = new AlertDialog.Builder(this);
			builder.SetView(customView);
			builder.SetTitle("Informe de Vencimiento");

			gtinActual = customView.FindViewById<EditText>(Resource.Id.cantgtin);
			cantidad = customView.FindViewById<EditText>(Resource.Id.cantidad);

			gtinActual.SetText(txtproducto.Text, TextView.BufferType.Editable);
			gtinActual.Enabled = false;

			// Binding the static field lets OnDateSet find this popup's date field.
			cantidadVencimiento = customView.FindViewById<EditText>(Resource.Id.cantvencimiento);

			cantidadVencimiento.Click += (sender, e) =>
			                             {
				                             DateTime _now = DateTime.Today;
				                             // DatePickerDialog months are zero-based, hence Month
				                             // - 1; the picker opens on today.
				                             DatePickerDialog _dpd = new DatePickerDialog(
										                                     this, OnDateSet, _now.Year, _now.Month - 1, _now.Day);


				                             // MinDate is today's local midnight in Unix
				                             // milliseconds, so past dates cannot be picked.
				                             _dpd.DatePicker.MinDate = new DateTimeOffset(_now).ToUnixTimeMilliseconds();
				                             _dpd.Show();
			                             };

			builder.SetPositiveButton("OK", (senderAlert, args) =>
			                                {
				                                if (cantidadVencimiento.Text != string.Empty)
				                                {
					                                Resultado = fGrales.AceptarVencimiento(gtinActual.Text, muestra,
							                                cantidadVencimiento.Text);

					                                if (Resultado == "OK")
					                                {
						                                // As with lot, the record is reloaded by code so the
						                                // screen stays on this product.
						                                eMovimiento = fGrales.GetMovimientoxMuestraGtin(muestra, gtinActual.Text);
						                                SetearValores(eMovimiento);
					                                }
					                                else
					                                {
						                                Toast toast1 = Toast.MakeText(this, Resultado, ToastLength.Short);
						                                toast1.SetGravity(GravityFlags.Center, 0, 0);
						                                toast1.Show();
					                                }
				                                }
												else
												{
													Toast toast = Toast.MakeText(this, "Debe ingresar un vencimiento.", ToastLength.Short);
													toast.SetGravity(GravityFlags.Center, 0, 0);
													toast.Show();
												}
			                                });

			builder.SetNegativeButton("Cancelar", (senderAlert, args) => { });
			Dialog dialog = builder.Create();
			dialog.Show();
		}

		//EVENTO PARA ASIGNARLE ESTE FORMATO DE FECHA HACIA EL TXT QUE CONTIENE UNA FECHA
		//RECIBE UNA FECHA Y DA FORMATO DD/MM/AAAA
		private void OnDateSet(object sender, DatePickerDialog.DateSetEventArgs e)
		{
			// Writes the picked date as day/month/four-digit year with leading zeros, e.g. day 5
			// of month 3 becomes "05/03/" followed by the year.
			cantidadVencimiento.Text = e.Date.ToString("dd/MM/yyyy");
		}

		//EVENTO QUE PERMITE ABRIR EL POPUP PARA INFORMAR EL PRECIO POR PRODUCTO
		public void AbrirPopUpPrecioNoEncontrado()
		{
			// Price popup used before a not-found mark: the price is written first, then the
			// not-found state, and only when both return "OK" does the list reload from order "1".
			View customView = LayoutInflater.Inflate(Resource.Layout.popup_precios, null);
			AlertDialog.Builder builder = new AlertDialog.Builder(this);
			builder.SetView(customView);
			builder.SetTitle("Informe de Precio");

			gtinActual = customView.FindViewById<EditText>(Resource.Id.cantgtin);
			cantidad = customView.FindViewById<EditText>(Resource.Id.cantidadVerification);

			gtinActual.SetText(txtproducto.Text, TextView.BufferType.Editable);
			gtinActual.Enabled = false;

			builder.SetPositiveButton("OK", (senderAlert, args) =>
			                                {
				                                // An empty price shows a toast and opens a new copy
				                                // of the popup, so the operator can only leave by
				                                // Cancel or by entering a price.
				                                if (cantidad.Text == string.Empty)
				                                {
					                                Toast toast1 = Toast.MakeText(this, "Debe ingresar un precio.", ToastLength.Short);
					                                toast1.SetGravity(GravityFlags.Center, 0, 0);
					                                toast1.Show();

					                                AbrirPopUpPrecioNoEncontrado();
				                                }
				                                else
				                                {
					                                Resultado = fGrales.AceptarPrecio(gtinActual.Text, muestra, cantidad.Text);

					                                if (Resultado == "OK")
					                                {
						                                // The not-found write uses the gtin field set by the
						                                // not-found button handler before this popup opened.
						                                Resultado = fGrales.AceptaNoEncuentro(gtin, muestra,
								                                fGrales.PrimerRelevamiento());
						                                if (Resultado == "OK")
						                                {
							                                Toast toast = Toast.MakeText(this, fGrales.ItemNoEncontrados(), ToastLength.Short);
							                                toast.SetGravity(GravityFlags.Center, 0, 0);
							                                toast.Show();
							                                eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, "1",
									                                contador,
									                                glb_Estado, busqueda, sector, codempre);
							                                SetearValores(eMovimiento);
						                                }
						                                else
						                                {
							                                Toast toast = Toast.MakeText(this, Resultado, ToastLength.Short);
							                                toast.SetGravity(GravityFlags.Center, 0, 0);
							                                toast.Show();
						                                }
					                                }
					                                else
					                                {
						                                Toast toast1 = Toast.MakeText(this, Resultado, ToastLength.Short);
						                                toast1.SetGravity(GravityFlags.Center, 0, 0);
						                                toast1.Show();
					                                }
				                                }
			                                });
			builder.SetNegativeButton("Cancelar", (senderAlert, args) => { });
			Dialog dialog = builder.Create();
			dialog.Show();
		}

		//EVENTO QUE PERMITE SETEAR VALORES DESDE EL CODIGO
		public void SetearValoresCategoria(EntidadRelevaCat2 categoria)
		{
			// Paints one shelf-category row: the product field shows "Góndola", the order field
			// the SubOrden, the hidden identifier the category id and the quantity field the
			// stored count or empty. A null category leaves the screen as it was.
			try
			{
				if (categoria != null)
				{
					HabilitarBotonCategoria();

					txtproducto.Text = "Góndola";
					string Descripciontxt = categoria.Cat2.ToString();
					txtOrden.SetText(categoria.SubOrden.ToString(), TextView.BufferType.Editable);
					// The id kept here is what AbrirPopUpCuasifaltante sends to
					// AceptarProductoCategoria.
					txtIdentificador.SetText(categoria.Id.ToString(), TextView.BufferType.Editable);
					txtcantidad.SetText(categoria.CantidadRelevada != null ? categoria.CantidadRelevada.ToString() : string.Empty,
							TextView.BufferType.Editable);
					txtDescripcion.Text = Descripciontxt;
					// The counter shows contador, which the caller must have set from the category
					// totals.
					txtContadorHasta.SetText(contador.ToString(), TextView.BufferType.Editable);
				}
			}
			catch (Exception exc)
			{
				AvisoError(exc.Message.ToString());
			}
			finally
			{
				GC.Collect();
			}
		}

		//EVENTO QUE PERMITE MOSTRAR EL PRECIO DEL FALTANTE CUANDO EL PRECIO ES PEDIDO.
		public void AvisoInformacionConAperturaPopUpPrecioFaltante(string mensaje)
		{
			// Information dialog whose close button opens the missing-price popup, chaining the
			// message to the price entry.
			AlertDialog.Builder alert = new AlertDialog.Builder(this);

			alert.SetTitle("Información");
			alert.SetMessage(mensaje.ToString());

			alert.SetNegativeButton("Cerrar", (senderAlert, args) => { AbrirPopUpPrecioFaltante(); });

			Dialog dialog = alert.Create();
			dialog.Show();
		}

		/// <summary>
		/// Price popup used before a missing mark; a valid price continues straight into
		/// ProcesarFaltante, while an empty one reopens the popup after a toast.
		/// </summary>
		public void AbrirPopUpPrecioFaltante()
		{
			View customView = LayoutInflater.Inflate(Resource.Layout.popup_precios, null);
			AlertDialog.Builder builder = new AlertDialog.Builder(this);
			builder.SetView(customView);
			builder.SetTitle("Informe de Precio");
			gtinActual = customView.FindViewById<EditText>(Resource.Id.cantgtin);
			cantidad = customView.FindViewById<EditText>(Resource.Id.cantidadVerification);

			gtinActual.SetText(txtproducto.Text, TextView.BufferType.Editable);
			gtinActual.Enabled = false;
			builder.SetPositiveButton("OK", (senderAlert, args) =>
			                                {
				                                if (cantidad.Text == string.Empty)
				                                {
					                                Toast toast = Toast.MakeText(this, "Debe ingresar un precio", ToastLength.Short);
					                                toast.SetGravity(GravityFlags.Center, 0, 0);
					                                toast.Show();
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
						                                // A failed price write shows its reply and ends the
						                                // flow without opening the missing dialog.
						                                Toast.MakeText(this, Resultado, ToastLength.Short).Show();
					                                }
				                                }
			                                });

			builder.SetNegativeButton("Cancelar", (senderAlert, args) => { });
			Dialog dialog = builder.Create();
			dialog.Show();
		}

		//METODO QUE PERMITE SETEAR EL TIPO DE MENU QUE EL USUARIO VISUALIZARA AL MOMENTO DE QUE INGRESE A LA LECTURA DE PERDIDA
		public void MenuPorDefault()
		{
			// Sets the starting list: read records with no search, using the current sector and
			// supplier. contador is counted first, and no record is loaded when the count is zero.
			Drawable icono = Android.Support.V4.Content.ContextCompat.GetDrawable(this.ApplicationContext, Resource.Drawable.bnleidopistola);
			btnListado.SetImageDrawable(icono);

			busqueda = string.Empty;
			HabilitarBotonesBasicos();

			glb_Estado = fGrales.ItemLeidos();
			estado = fGrales.Leido();

			// Example: with 12 read records contador becomes 12 and the record at order "1" is
			// shown with 12 in the counter; with 0 the counter is set to "0", the screen is
			// cleared and a toast is shown.
			contador = fGrales.GetTotalesMovimientoxEstado(muestra, fGrales.Leido().ToString(), busqueda, sector, codempre);
			if (contador > 0)
			{
				HabilitarBotones();

				eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, "1",
						contador,
						glb_Estado, busqueda, sector,
						codempre);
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

				Toast toast = Toast.MakeText(this, "No hay registros con el estado " + glb_Estado, ToastLength.Short);
				toast.SetGravity(GravityFlags.Center, 0, 0);
				toast.Show();
			}
		}

		//EVENTO QUE PERMITE PROCESAR FALTANTE
		public void ProcesarFaltante()
		{
			// Builds the missing-product dialog; it shows the product code, the last reason
			// assigned at this chain and store, a reason spinner, a text box for typing a reason,
			// and a quantity field hidden until a reason needs one.
			try
			{
				View customView = LayoutInflater.Inflate(Resource.Layout.popup_faltante, null);
				AlertDialog.Builder builder = new AlertDialog.Builder(this);
				builder.SetView(customView);
				builder.SetTitle("Faltante");

				botonOk = customView.FindViewById<ImageButton>(Resource.Id.btnOk);

				InputMotivo = customView.FindViewById<EditText>(Resource.Id.inputMotivo);

				gtinActual = customView.FindViewById<EditText>(Resource.Id.cantgtin);
				titulo = customView.FindViewById<TextView>(Resource.Id.title);
				cantidad = customView.FindViewById<EditText>(Resource.Id.cantidadF);
				motivoAnterior = customView.FindViewById<TextView>(Resource.Id.lblMotivoAnterior);

				// The quantity title and field start hidden; the spinner handler shows them when
				// the selected reason requires a quantity.
				titulo.Visibility = ViewStates.Gone;
				cantidad.Visibility = ViewStates.Gone;


				gtinActual.SetText(txtproducto.Text, TextView.BufferType.Editable);
				gtinActual.Enabled = false;

				// The previous reason is looked up by the schedule's chain and store ids and the
				// product code; an empty reply hides the label.
				var resultado = fGrales.GetMotivoAnterior(Convert.ToInt32(ecronograma.IdCadena),
						Convert.ToInt32(ecronograma.IdLocaL), txtproducto.Text.Trim());

				if (resultado != string.Empty)
				{
					motivoAnterior.Text = "Ultima Asignación: " + resultado;
					motivoAnterior.Visibility = ViewStates.Visible;
				}
				else
				{
					motivoAnterior.Text = string.Empty;
					motivoAnterior.Visibility = ViewStates.Gone;
				}

				// The dialog's own OK button selects a typed reason in the spinner instead of
				// submitting; an empty text shows a toast.
				botonOk.Click += (e, g) =>
				                 {
					                 if (InputMotivo.Text != string.Empty)
					                 {
						                 GetItemSpinner(customView, InputMotivo.Text);
					                 }
					                 else
					                 {
						                 Toast toast = Toast.MakeText(this, "Debe ingresar un motivo.", ToastLength.Short);
						                 toast.SetGravity(GravityFlags.Center, 0, 0);
						                 toast.Show();
					                 }
				                 };

				//LLAMADA A CARGAR EL SPINNER CON LA LISTA SIN PARAMEDTROS
				GetItemSpinner(customView, string.Empty);

				// The positive button submits the selected reason and quantity text with the first
				// survey pass; on "OK" the list reloads at the same order with current filters.
				builder.SetPositiveButton("OK", (senderAlert, args) =>
				                                {
					                                gtin = txtproducto.Text;

					                                Resultado = fGrales.AceptarFaltante(gtin, muestra, motivo, cantidad.Text,
							                                fGrales.PrimerRelevamiento());

					                                if (Resultado == "OK")
					                                {
						                                eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, txtOrden.Text,
								                                contador,
								                                glb_Estado, busqueda, sector, codempre);

						                                SetearValores(eMovimiento);
					                                }
					                                else
					                                {
						                                Toast toast = Toast.MakeText(this, Resultado, ToastLength.Short);
						                                toast.SetGravity(GravityFlags.Center, 0, 0);
						                                toast.Show();

						                                // On failure the reply is shown and a fresh missing
						                                // dialog is opened, so the operator stays in the
						                                // flow until success or Cancel.
						                                ProcesarFaltante();
					                                }
				                                });
				builder.SetNegativeButton("Cancelar", (senderAlert, args) => { });
				Dialog dialog = builder.Create();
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

		//SETEA LOS VALORES PARA EL SPINNER DEL POPUP DE MOTIVOS
		//RECIBE LA CUSTOMVIEW Y UN STRING PARA DIFERENCIAR SI ES UNA CARGA INICIAL O UN TEXTO INGRESADO
		public void GetItemSpinner(View custom, string motivoIngresado)
		{
			// With an empty text it fills the spinner with the user's reasons and attaches the
			// selection handler; with a typed text it looks the text up in the same list and
			// selects the matching position.
			var resultado = string.Empty;

			if (motivoIngresado == string.Empty)
			{
				var motivos = fGrales.GetMotivosRALLEVAN(iduser);
				var adapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerItem, motivos);
				adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
				var spinner = custom.FindViewById<Spinner>(Resource.Id.spinner);
				spinner.Adapter = adapter;
				spinner.ItemSelected += (sender, e) =>
				                        {
					                        //DROPDOWN LIST DE TIPO DE MOTIVO EN LA PANTALLA, DESDE DRAWABLE
					                        Spinner spinner1 = sender as Spinner;
					                        // Reason entries are split on '-', and the part before
					                        // the first dash is what VerificarCantidadMotivo
					                        // checks to decide whether a quantity is required.
					                        motivo = spinner1.GetItemAtPosition(e.Position);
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
				var spinner = custom.FindViewById<Spinner>(Resource.Id.spinner);

				var motivos = fGrales.GetMotivosRALLEVAN(iduser);
				// GetPosicion returns -1 when the typed reason is not in the list; otherwise
				// selecting that position lets the spinner's handler update motivo and the
				// quantity visibility.
				int i = fGrales.GetPosicion(motivos,motivoIngresado);

				if (i != -1)
				{
					spinner.SetSelection(i);
					Toast toast1 = Toast.MakeText(this,"Motivo asignado " + motivoIngresado.ToString(), ToastLength.Short);
					toast1.SetGravity(GravityFlags.Center, 0, 0);
					toast1.Show();

					// The typed text is emptied in both outcomes so the next entry starts blank.
					InputMotivo.Text = string.Empty;
				}
				else
				{
					Toast toast = Toast.MakeText(this,"El motivo ingresado " + motivoIngresado.ToString() + " no existe.", ToastLength.Short);
					toast.SetGravity(GravityFlags.Center, 0, 0);
					toast.Show();

					InputMotivo.Text = string.Empty;
				}
			}
		}

		//SETEA LOS BOTONES PARA HABILITAR FINALIZACION DE LECTURA
		public void HabilitarBotonesBasicos()
		{
			// Layout for the outcome lists: the camera row and the outcome buttons with their
			// spacers are shown, the attribute rows are hidden, and the web-search and sector
			// buttons are visible.
			layoutcamara.Visibility = ViewStates.Visible;
			layoutprecio.Visibility = ViewStates.Invisible;
			layoutfrente.Visibility = ViewStates.Invisible;
			layoutcantidad.Visibility = ViewStates.Invisible;
			layoutlote.Visibility = ViewStates.Gone;
			layoutvencimiento.Visibility = ViewStates.Gone;

			btnNoEncontrado.Visibility = ViewStates.Visible;
			spNE.Visibility = ViewStates.Visible;
			btnFaltante.Visibility = ViewStates.Visible;
			spFA.Visibility = ViewStates.Visible;
			btnCambioCodigo.Visibility = ViewStates.Visible;
			spCC.Visibility = ViewStates.Visible;
            btnGoogle.Visibility=ViewStates.Visible;
			btnSectores.Visibility = ViewStates.Visible;
		}

		//EVENTO QUE SETEA LOS VALORES PARA HABILITAR LA FINALIZACION DEL MAESTRO EN PRECIO/FRENTE/CANTIDAD
		public void HabilitarBotonPrecioFrenteCantidad()
		{
			// Layout for price/front/quantity mode: all five attribute rows are visible with their
			// buttons enabled, navigation is enabled, and the outcome, web-search and sector
			// buttons are removed; SetearValores then decides per record which attribute buttons
			// really show.
			lblcuasifaltante.Text = "Cant.Producto";

			layoutParams = new Android.Widget.TableRow.LayoutParams(ViewGroup.LayoutParams.WrapContent, 40);
			txtcantidad.TextSize = 18.0f;
			lblcuasifaltante.TextSize = 18.0f;

			layoutprecio.Visibility = ViewStates.Visible;
			layoutfrente.Visibility = ViewStates.Visible;
            layoutcantidad.Visibility = ViewStates.Visible;
            layoutlote.Visibility = ViewStates.Visible;
            layoutvencimiento.Visibility=ViewStates.Visible;

			
			btnHaciaAdelante.Enabled = true;
			btnHaciaAtras.Enabled = true;
			btnprecio.Enabled = true;
			btnfrente.Enabled = true;
			btncantidad.Enabled = true;
			btnlote.Enabled = true;
            btnGoogle.Visibility = ViewStates.Gone;
			btnvencimiento.Enabled = true;

			txtLeido.Visibility = ViewStates.Visible;
			btnNoEncontrado.Visibility = ViewStates.Gone;
			spNE.Visibility = ViewStates.Gone;
			btnFaltante.Visibility = ViewStates.Gone;
			spFA.Visibility = ViewStates.Gone;
			btnCambioCodigo.Visibility = ViewStates.Gone;
			spCC.Visibility = ViewStates.Gone;
			btnSectores.Visibility = ViewStates.Gone;
		}

		//EVENTÑP QUE SETEA LOS VALORES PARA HABILITAR LA FINALIZACION DEL MAESTRO EN CATEGORIA
		public void HabilitarBotonCategoria()
		{	

			// Layout for shelf-category mode: only the quantity row is kept, with a green field
			// and an enabled quantity button sized by layoutParams; the reading field is hidden
			// and the outcome buttons are removed.
			lblcuasifaltante.Text = "Cant.Categoría";

			layoutParams = new Android.Widget.TableRow.LayoutParams(ViewGroup.LayoutParams.WrapContent, 40);
			txtcantidad.TextSize = 20.0f;
			lblcuasifaltante.TextSize = 18.0f;

			btncantidad.Visibility = ViewStates.Visible;
			txtcantidad.SetBackgroundColor(Color.ParseColor("#00874F"));
			btncantidad.LayoutParameters = layoutParams;

			layoutprecio.Visibility = ViewStates.Invisible;
			layoutfrente.Visibility = ViewStates.Gone;
			layoutcantidad.Visibility = ViewStates.Visible;
			layoutvencimiento.Visibility = ViewStates.Gone;
			layoutlote.Visibility = ViewStates.Gone;

			btnHaciaAdelante.Enabled = true;
			btnHaciaAtras.Enabled = true;
			btncantidad.Enabled = true;

			txtLeido.Visibility = ViewStates.Invisible;
			btnNoEncontrado.Visibility = ViewStates.Gone;
            btnGoogle.Visibility = ViewStates.Gone;
			spNE.Visibility = ViewStates.Gone;
			btnFaltante.Visibility = ViewStates.Gone;
			spFA.Visibility = ViewStates.Gone;
			btnCambioCodigo.Visibility = ViewStates.Gone;
			spCC.Visibility = ViewStates.Invisible;
			btnSectores.Visibility = ViewStates.Gone;
		}

		//AVISO QUE SALE EN SERO DE LOS MOVIMIENTOS
		public void AvisoNoHayMovimientos(string muestra)
		{
			// Plain information dialog telling the operator that no products remain to be read in
			// the given sample; closing it does nothing else.
			AlertDialog.Builder alert = new AlertDialog.Builder(this);
			alert.SetTitle("Información");
			alert.SetMessage("No hay mas productos que hayan quedado para leer en la muestra " + muestra +
			                 " , debera finalizar el Muestra");

			alert.SetNegativeButton("Cerrar", (senderAlert, args) => { });

			Dialog dialog = alert.Create();
			dialog.Show();
		}

		//EVENTO QUE MUESTRA EL MENSAJE DE QUE SI PUDO FINALIZAR EL MAESTRO
		public void AvisoFinalizacionMaestro(string muestra)
		{
			// Success dialog for closing the sample; its close button returns to the main menu
			// with the user, type, profile and sample extras and finishes this task's activities.
			AlertDialog.Builder alert= new AlertDialog.Builder(this);

			alert.SetTitle("Información");
			alert.SetMessage("El relevamiento de la muestra "+muestra+ " finalizo exitosamente, puede controlar lo relevado en el listado del surtido.");

			alert.SetNegativeButton("Cerrar", (senderAlert, args) =>
			                                  {
				                                  Intent intent = new Intent(this, typeof(Activity_MenuPpalRALLEVAN.MenuPpalRalleVanActivity));
				                                  intent.PutExtra("iduser", iduser);
				                                  intent.PutExtra("tipo", tipo);
				                                  intent.PutExtra("perfil", perfil);
				                                  intent.PutExtra("muestra", muestra);
				                                  StartActivity(intent);
				                                  FinishAffinity();
			                                  });

			Dialog dialog = alert.Create();
			dialog.Show();
		}

		//EVENTO QUE MUESTRA CUANDO YA NO HAY MAS LECTURA
		public void AvisoFinalizacionLectura()
		{
			// Information dialog that says no products remain to read; closing it has no further
			// effect.
			AlertDialog.Builder alert= new AlertDialog.Builder(this);

			alert.SetTitle("Información");
			alert.SetMessage("No hay mas productos para leer, debería finalizar el Maestro");

			alert.SetNegativeButton("Cerrar", (senderAlert, args) => { });

			Dialog dialog = alert.Create();
			dialog.Show();
		}

		//EVENTO QUE MUESTRA AVISO DE ERROR
		public void AvisoError(string error)
		{
			// Generic error dialog used by every catch in this class; it only shows the message.
			AlertDialog.Builder alert = new AlertDialog.Builder(this);

			alert.SetTitle("Error");
			alert.SetMessage(error.ToString());

			alert.SetNegativeButton("Cerrar", (senderAlert, args) => { });

			Dialog dialog = alert.Create();
			dialog.Show();
		}

		//EVENTO QUE MUESTRA AVISO DE INFORMACION
		public void AvisoInformacion(string mensaje)
		{
			// Generic information dialog with a close button and no follow-up action.
			AlertDialog.Builder alert = new AlertDialog.Builder(this);

			alert.SetTitle("Información");
			alert.SetMessage(mensaje.ToString());

			alert.SetNegativeButton("Cerrar", (senderAlert, args) => { });

			Dialog dialog = alert.Create();
			dialog.Show();
		}

		//EVENTO QUE SALE EN CASO DE QUE HAYA QUEDADO LEIDO PERO NO FINALIZADO
		public void AvisoInformacionFinRelevamiento(string mensaje)
		{
			// Information dialog whose close button leads back to the main menu the same way as
			// AvisoFinalizacionMaestro.
			AlertDialog.Builder alert = new AlertDialog.Builder(this);

			alert.SetTitle("Información");
			alert.SetMessage(mensaje.ToString());

			alert.SetNegativeButton("Cerrar", (senderAlert, args) =>
			                                  {
				                                  Intent intent = new Intent(this, typeof(Activity_MenuPpalRALLEVAN.MenuPpalRalleVanActivity));
				                                  intent.PutExtra("iduser", iduser);
				                                  intent.PutExtra("tipo", tipo);
				                                  intent.PutExtra("perfil", perfil);
				                                  intent.PutExtra("muestra", muestra);
				                                  StartActivity(intent);
				                                  FinishAffinity();
			                                  });

			Dialog dialog = alert.Create();
			dialog.Show();
		}

		public void DeshabilitarBotones()
		{
			// Acts only when the counter reads "0" or "x"; callers set "0" first. It writes "x",
			// so a second call still clears, while a screen with a real count is left untouched.
			if (txtContadorHasta.Text == "0" || txtContadorHasta.Text == "x")
			{
				txtOrden.SetText(string.Empty, TextView.BufferType.Editable);
				txtproducto.SetText(string.Empty, TextView.BufferType.Editable);
				txtDescripcion.SetText(string.Empty, TextView.BufferType.Editable);
				txtLeido.SetText(string.Empty, TextView.BufferType.Editable);
				txtContadorHasta.SetText("x", TextView.BufferType.Editable);

				// All navigation, outcome and attribute buttons are disabled and the inline
				// code-change widgets are hidden, leaving an empty screen without actions.
				btnLupa.Enabled = false;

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
			}
		}

		public void DeshabilitarBotonesPrecioFrenteCantidad()
		{
			// Same guard and clearing as DeshabilitarBotones, plus greying the five attribute
			// fields and hiding their buttons for price mode.
			if (txtContadorHasta.Text == "0" || txtContadorHasta.Text == "x")
			{
				txtOrden.SetText(string.Empty, TextView.BufferType.Editable);
				txtproducto.SetText(string.Empty, TextView.BufferType.Editable);
				txtDescripcion.SetText(string.Empty, TextView.BufferType.Editable);
				txtLeido.SetText(string.Empty, TextView.BufferType.Editable);
				txtContadorHasta.SetText("x", TextView.BufferType.Editable);
				btnLupa.Enabled = false;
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
		/// Shows the category layout in its empty state: no navigation, grey camera row, quantity
		/// row without its button, and "Góndola" with no description.
		/// </summary>
		public void DeshabilitarFrenteCategoria()
		{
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
		/// Enables search, outcome and navigation buttons and shows the reading field;
		/// PermisologiaBotones, called afterwards by the list branches, can still hide outcome
		/// buttons.
		/// </summary>
		public void HabilitarBotones()
		{
			btnLupa.Enabled = true;
			btnCambioCodigo.Enabled = true;
			btnFaltante.Enabled = true;
			btnNoEncontrado.Enabled = true;
			btnHaciaAdelante.Enabled = true;
			btnHaciaAtras.Enabled = true;
			txtLeido.Visibility = ViewStates.Visible;
		}

		//EVENTO BOTON DE PASARRRR
		private void BtnHaciaAdelante_Click(object sender, EventArgs e)
		{
			try
			{
				// Outside category mode the next record is requested at order + 1 with the full
				// current filter and contador; a null reply leaves the screen unchanged, e.g. at
				// order 4 it asks for "5".
				if (glb_Estado != fGrales.ItemFrentePorCategoria())
				{
					// An empty order field makes Convert.ToInt32 throw, which ends in the error
					// dialog below.
					int siguiente = Convert.ToInt32(txtOrden.Text) + 1;
					EntidadMovimientos movimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, siguiente.ToString(), contador, glb_Estado, busqueda,
					                                                      sector, codempre);
					if (movimiento != null)
					{
						SetearValores(movimiento);
					}
				}
				else
				{
					// In category mode the schedule is reread and the next category at order + 1
					// is requested with the current search.
					EntidadCronograma ecronograma = fGrales.GetCronogramaPorMuestra(muestra);
					int siguiente = Convert.ToInt32(txtOrden.Text) + 1;
					EntidadRelevaCat2 categoria = fGrales.GetCategoriasPorOrdenAscendente(ecronograma, siguiente.ToString(), contador, busqueda);

					if (categoria != null)
					{
						SetearValoresCategoria(categoria);
					}

				}
			}
			catch (Exception exc)
			{
				AvisoError(exc.Message.ToString());
			}
			finally
			{
				GC.Collect();
			}
		}

		//EVENTO BOTON DE VOLVER
		private void BtnHaciaAtras_Click(object sender, EventArgs e)
		{
			try
			{
				// Backward navigation uses the descending lookup at order - 1, which receives the
				// filters but not contador; a null reply keeps the current record.
				if (glb_Estado != fGrales.ItemFrentePorCategoria())
				{
					int anterior = Convert.ToInt32(txtOrden.Text) - 1;
					EntidadMovimientos movimiento = fGrales.GetMovimientoPorOrdenDescendente(muestra, anterior.ToString(), glb_Estado, busqueda,sector, codempre);

					if (movimiento != null)
					{
						SetearValores(movimiento);
					}
				}
				else
				{
					// In category mode the previous category is fetched at order - 1 with the
					// current search.
					EntidadCronograma ecronograma = fGrales.GetCronogramaPorMuestra(muestra);
					int siguiente = Convert.ToInt32(txtOrden.Text) + 1;
					int anterior = Convert.ToInt32(txtOrden.Text) - 1;

					EntidadRelevaCat2 categoria = fGrales.GetCategoriasPorOrdenDesendente(ecronograma, anterior.ToString(), busqueda);
					if (categoria != null)
					{
						SetearValoresCategoria(categoria);
					}
				}
			}
			catch (Exception exc)
			{
				AvisoError(exc.Message.ToString());
			}
			finally
			{
				GC.Collect();
			}
		}

		//EVENTO QUE SETEA LA FUNCIONALIDAD Y LA ACCION AL BOTON CON LA FLECHA HACIA ATRAS
		public override void OnBackPressed()
		{
		}

		//EVENTO QUE SETEA LA FUNCIONALIDAD PARA VOLVER AL MENU PRINCIPAL "BOTON CON LA CASITA"
		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			// Only the action bar's home/up item is handled here: it opens the main menu with the
			// session extras and FinishAffinity closes this activity and those below it in the
			// task. The hardware back button is overridden to do nothing, so this is the way out.
			int id = item.ItemId;
			if (id == Android.Resource.Id.Home)
			{
				Intent intent = new Intent(this, typeof(Activity_MenuPpalRALLEVAN.MenuPpalRalleVanActivity));
				intent.PutExtra("iduser", iduser);
				intent.PutExtra("tipo", tipo);
				intent.PutExtra("perfil", perfil);
				intent.PutExtra("muestra", muestra);
				StartActivity(intent);
				FinishAffinity();
				return true;
			}
			return base.OnOptionsItemSelected(item);
		}

		//LIMPIA LOS VALORES DE PRECIO, FRENTE, CANTIDAD, LOTE Y VENCIMIENTO
		public void ClearPrecioFrenteLoteVencimiento()
		{
			// Empties the five attribute fields so values from the previous record never remain on
			// screen.
			txtprecio.Text = string.Empty;
			txtfrente.Text = string.Empty;
			txtcantidad.Text = string.Empty;
			txtlote.Text = string.Empty;
			txtvencimiento.Text = string.Empty;
		}

		//EVENTO QUE PERMITE SETEAR LOS VALORES (TXT) Y LOS ESTADOS (COLORES) DE CADA CAMPO (BOTON Y TEXT VIEWS)
		//1) PRODUCTO
		//2) PRECIO
		//3) CUASIFALTANTE (CANTIDAD)
		//4) FRENTE
		//5) LOTE
		//6) VENCIMIENTO
		public void SetearValores(EntidadMovimientos movimiento)
		{
			// Paints a record: clears attributes, sets the multi-reason check, and in price mode
			// decides for each attribute whether its field is greyed or green and whether its
			// button is enabled; then fills order, code, description, reading state and counter. A
			// null record triggers a reload of the current list instead.
			try
			{
				ClearPrecioFrenteLoteVencimiento();

				if (movimiento != null)
				{
					// checkMultiMotivo "0" leaves the box unchecked; any other value, including
					// null, checks it.
					chkmotivos.Checked = movimiento.checkMultiMotivo == "0" ? false : true;
					string Descripciontxt = fGrales.SetDescripcion(movimiento);
					// datoFinal is the state text shown in the reading field and estadoTitulo is
					// computed from glb_Estado.
					var datoFinal = fGrales.GetEstadoValor(movimiento, glb_Estado);
					var estadoTitulo = fGrales.GetEstado(glb_Estado);

					if (glb_Estado == fGrales.ItemPrecioFrenteCantidad())
					{
						// A null request state means the attribute was not requested: the field is
						// grey and disabled and its button is removed. A non-null state shows a
						// green field with the stored value and an edit button.
						if (movimiento.EstadoPrecio == null)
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

						if (movimiento.EstadoCuasifaltante == null)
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

							// An empty stored quantity keeps the button enabled; a value of 0
							// disables it and any other number enables it. A non-numeric value
							// makes Convert.ToInt32 throw, which ends in the error dialog.
							if (movimiento.CuasifaltanteRelevado == string.Empty)
							{
								txtcantidad.Text = movimiento.CuasifaltanteRelevado;
								btncantidad.Enabled = true;
							}
							else
							{
								if (Convert.ToInt32(movimiento.CuasifaltanteRelevado) == 0)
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
						}

						if (movimiento.EstadoFrenteProducto == null)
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
							// Front follows the same rule as quantity: empty or non-zero keeps the
							// button enabled, "0" disables it.
							if (movimiento.Frente == string.Empty)
							{
								txtfrente.Text = string.Empty;
								btnfrente.Enabled = true;
							}
							else
							{
								if (Convert.ToInt32(movimiento.Frente) == 0)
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
							if (movimiento.Lote == String.Empty)
							{
								btnlote.Enabled = true;
								txtlote.Text = string.Empty;
							}
							else
							{
								// Lot is compared as text, so only the exact string "0" disables
								// the button.
								if (movimiento.Lote.ToString() == "0")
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
							if (movimiento.Vencimiento == String.Empty)
							{
								btnvencimiento.Enabled = true;
								txtvencimiento.Text = string.Empty;
							}
							else
							{
								// Expiry also disables its button only for the exact text "0".
								if (movimiento.Vencimiento == "0")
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
					}

					// Moving to any record closes an open inline code change so a half-typed new
					// code cannot be applied to the wrong product.
					if (txtCambioCodigo.Visibility == ViewStates.Visible)
					{
						txtCambioCodigo.Text = string.Empty;
						txtCambioCodigo.Visibility = ViewStates.Gone;
						btnOk.Visibility = ViewStates.Gone;
						btnCancelar.Visibility = ViewStates.Gone;
					}

					txtOrden.SetText(movimiento.Orden.ToString(), TextView.BufferType.Editable);
					txtproducto.SetText(movimiento.CodigoEan, TextView.BufferType.Editable);
					txtDescripcion.SetText(Descripciontxt, TextView.BufferType.Editable);

					// The reading field shows the upper-cased state text in every mode except
					// price mode, where it is hidden.
					if (glb_Estado != fGrales.ItemPrecioFrenteCantidad())
					{
						txtLeido.SetText(datoFinal.ToString().ToUpper(), TextView.BufferType.Editable);
					}
					else
					{
						txtLeido.Visibility = ViewStates.Gone;
					}

					// The counter changes only for a positive Contador; null or zero keeps the
					// previous counter text.
					if (movimiento.Contador != null)
					{
						if (Convert.ToInt32(movimiento.Contador) > 0)
						{
							txtContadorHasta.SetText(movimiento.Contador.ToString(), TextView.BufferType.Editable);
						}
					}
				}
				else
				{
					// A null record clears the search and reloads the current list;
					// GetDatosMovimientos only calls back here with a non-null record, so this
					// does not loop.
					chkmotivos.Visibility = ViewStates.Invisible;

					busqueda = string.Empty;
					GetDatosMovimientos(busqueda);
					DeshabilitarBotones();
				}
			}
			catch (Exception exc)
			{
				AvisoError(exc.Message.ToString());
			}
			finally
			{
				GC.Collect();
			}
		}

		//EVENTO QUE MUESTRA AL OPERADOR QUE DEBERA INFORMAR O BIEN EL CUASIFALATNTE, EL FRENTE O EL PRECIO
		//SE MUESTRA CUANDO EL OPERADOR LEE EL CODIGO DE BARRAS Y DESDE EL IF SE VALIDA LO ANTERIOR.
		public void AbrirPopUpCuasifaltantePrecioFrente(EntidadMovimientos movimiento, string estado)
		{
			// Popup that asks only for the attributes the record requests (quantity, price, front,
			// lot, expiry) and, after a successful write, continues with the action named by
			// estado: code change, illegible mark or read.
			View customView = LayoutInflater.Inflate(Resource.Layout.popup_datos, null);
			AlertDialog.Builder builder = new AlertDialog.Builder(this);
			builder.SetView(customView);
			builder.SetTitle("Información");

			gtinActual = customView.FindViewById<EditText>(Resource.Id.cantgtin);
			cantidadCuasifaltante = customView.FindViewById<EditText>(Resource.Id.cantcuasi);
			cantidadPrecio = customView.FindViewById<EditText>(Resource.Id.cantidadVerification);
			cantidadFrente = customView.FindViewById<EditText>(Resource.Id.cantfrente);
			cantidadLote = customView.FindViewById<EditText>(Resource.Id.cantidad);
			cantidadVencimiento = customView.FindViewById<EditText>(Resource.Id.cantvencimiento);

			// These assignments replace the activity's Space fields with the popup's, so later
			// changes through these fields act on the popup views.
			spCuasifaltante = customView.FindViewById<Space>(Resource.Id.spCuasifaltante);
			spFrente = customView.FindViewById<Space>(Resource.Id.spfrente);
			spPrecio = customView.FindViewById<Space>(Resource.Id.spPrecio);
			spLote = customView.FindViewById<Space>(Resource.Id.splote);
			spVencimiento = customView.FindViewById<Space>(Resource.Id.spVencimiento);

			gtinActual.SetText(movimiento.CodigoEan, TextView.BufferType.Editable);
			gtinActual.Enabled = false;

			// The expiry field opens the same date picker as AbrirPopUpVencimiento, limited to
			// today or later.
			cantidadVencimiento.Click += (sender, e) =>
			                             {
				                             DateTime _now = DateTime.Today;
				                             DatePickerDialog _dpd = new DatePickerDialog(
										                                     this, OnDateSet, _now.Year, _now.Month - 1, _now.Day);                            
				                             _dpd.DatePicker.MinDate = new DateTimeOffset(_now).ToUnixTimeMilliseconds();
				                             _dpd.Show();
			                             };

			// Each field is hidden unless its state equals the matching request label, so only
			// requested values are shown.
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
				                                // OK is refused while any shown field is empty;
				                                // quantity must also be non-zero. The popup is then
				                                // reopened with the same record and follow-up state.
				                                if (((cantidadCuasifaltante.Text == string.Empty ||
				                                      Convert.ToInt32(
										                                      cantidadCuasifaltante.Text) == 0) &&
				                                     movimiento.EstadoCuasifaltante == fGrales.Cuasifaltante()) ||
				                                    (cantidadFrente.Text == string.Empty &&
				                                     movimiento.EstadoFrenteProducto == fGrales.FrenteProducto()) ||
				                                    (cantidadPrecio.Text == string.Empty &&
				                                     movimiento.EstadoPrecio == fGrales.Precio()) ||
				                                    (cantidadLote.Text == string.Empty &&
				                                     movimiento.EstadoLote == fGrales.Lote()) ||
				                                    (cantidadVencimiento.Text == string.Empty &&
				                                     movimiento.EstadoVencimiento == fGrales.Vencimiento()))
				                                {
					                                Toast toast = Toast.MakeText(this,
							                                "Debe ingresar las cantidades solicitadas.", ToastLength.Short);
					                                toast.SetGravity(GravityFlags.Center, 0, 0);
					                                toast.Show();
					                                AbrirPopUpCuasifaltantePrecioFrente(movimiento, estado);
				                                }
				                                else
				                                {
					                                // All five texts are sent together; hidden fields
					                                // are sent as they are, normally empty.
					                                Resultado = fGrales.AceptarCuasifaltantePrecioFrente(gtinActual.Text,
							                                muestra, cantidadCuasifaltante.Text,
							                                movimiento.CuasifaltanteSeteado,
							                                cantidadPrecio.Text, cantidadFrente.Text, cantidadLote.Text,
							                                cantidadVencimiento.Text);

					                                if (Resultado == "OK")
					                                {
						                                // For a code change the inline field and its buttons
						                                // are shown, and the operator then types or scans
						                                // the new code.
						                                if (estado == fGrales.Cambiocodigo())
						                                {
							                                txtCambioCodigo.Visibility = ViewStates.Visible;
							                                btnOk.Visibility = ViewStates.Visible;
							                                btnCancelar.Visibility = ViewStates.Visible;
						                                }

						                                // For illegible marking the illegible write and
						                                // photo run here; producto was set to the illegible
						                                // class by the menu handler that opened this popup.
						                                if (estado == fGrales.ProductoIlegible())
						                                {
							                                string respuesta =
									                                fGrales.AceptarProductoIlegible(muestra, txtproducto.Text.Trim());

							                                if (respuesta == "OK")
							                                {
								                                sacarFoto(producto);
								                                eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra,
										                                txtOrden.Text,
										                                contador,
										                                glb_Estado, string.Empty, sector, codempre);
								                                SetearValores(eMovimiento);
							                                }
							                                else
							                                {
								                                Toast toast = Toast.MakeText(this, respuesta.ToString(), ToastLength.Short);
								                                toast.SetGravity(GravityFlags.Center, 0, 0);
								                                toast.Show();
							                                }
						                                }

						                                // For a scanned read the gtin field set by
						                                // ProcesarLectura is used with the first survey
						                                // pass, and a non-null reply refreshes the list
						                                // through SeguirProcesando.
						                                if (estado == fGrales.Leido())
						                                {
							                                int siguiente = Convert.ToInt32(txtOrden.Text) + 1;
							                                int actual = Convert.ToInt32(txtOrden.Text);

							                                EntidadMovimientos eMov = fGrales.GetMovimientoPorGtin(muestra,
									                                gtin,
									                                fGrales.PrimerRelevamiento());

							                                if (eMov != null)
							                                {
								                                SeguirProcesando(eMov, muestra);
							                                }
						                                }
					                                }
					                                else
					                                {
						                                Toast toast = Toast.MakeText(this, Resultado, ToastLength.Short);
						                                toast.SetGravity(GravityFlags.Center, 0, 0);
						                                toast.Show();
					                                }
				                                }
			                                });
			builder.SetNegativeButton("Cancelar", (senderAlert, args) => { });
			Dialog dialog = builder.Create();
			dialog.Show();
		}

		//EVENTO QUE INFORMA AL OPERADOR SI EL PRODUCTO TIENE PEDIDO FRENTE O CUASIFALTANTE 
		//BOTON BOLT DE CUASIFALTANTE
		public void AbrirPopUpCuasifaltante(EntidadMovimientos movimiento)
		{
			// Outside category mode this asks for the product quantity and refuses empty or zero;
			// in category mode it asks for the shelf count of the displayed category instead.
			if (glb_Estado != fGrales.ItemFrentePorCategoria())
			{
				View customView = LayoutInflater.Inflate(Resource.Layout.popup_cuasifaltante, null);
				AlertDialog.Builder builder = new AlertDialog.Builder(this);
				builder.SetView(customView);
				builder.SetTitle("Información");

				gtinActual = customView.FindViewById<EditText>(Resource.Id.cantgtin);
				cantidadCuasifaltante = customView.FindViewById<EditText>(Resource.Id.cantcuasi);
				gtinActual.SetText(movimiento.CodigoEan, TextView.BufferType.Editable);
				gtinActual.Enabled = false;
				builder.SetPositiveButton("OK", (senderAlert, args) =>
				                                {
					                                // Empty or zero reopens the popup after a toast;
					                                // non-numeric text makes Convert.ToInt32 throw
					                                // inside the callback.
					                                if (cantidadCuasifaltante.Text == string.Empty ||
					                                    Convert.ToInt32(cantidadCuasifaltante.Text) == 0)
					                                {
						                                Toast toast = Toast.MakeText(this,
								                                "Debe ingresar una cantidad superior a cero.", ToastLength.Short);
						                                toast.SetGravity(GravityFlags.Center, 0, 0);
						                                toast.Show();
						                                AbrirPopUpCuasifaltante(movimiento);
					                                }
					                                else
					                                {
						                                Resultado = fGrales.AceptarCuasifaltante(gtinActual.Text,
								                                muestra, cantidadCuasifaltante.Text, movimiento.CuasifaltanteSeteado);

						                                if (Resultado == "OK")
						                                {
							                                // After a successful write the same record is
							                                // reloaded by code, so the new quantity appears on
							                                // the same product.
							                                eMovimiento = fGrales.GetMovimientoxMuestraGtin(muestra,
									                                gtinActual.Text);
							                                SetearValores(eMovimiento);
						                                }
						                                else
						                                {
							                                Toast toast = Toast.MakeText(this, Resultado, ToastLength.Short);
							                                toast.SetGravity(GravityFlags.Center, 0, 0);
							                                toast.Show();
						                                }
					                                }
				                                });
				builder.SetNegativeButton("Cancelar", (senderAlert, args) => { });
				Dialog dialog = builder.Create();
				dialog.Show();
			}
			else
			{
				View customView = LayoutInflater.Inflate(Resource.Layout.popup_descategoria, null);
				AlertDialog.Builder builder = new AlertDialog.Builder(this);
				builder.SetView(customView);
				builder.SetTitle("Frente por Categoria");

				descripcionCategoria = customView.FindViewById<TextView>(Resource.Id.inputDescripcion);
				// The category description is copied upper-cased from the main screen and locked;
				// the id in txtIdentificador selects which category row is written.
				descripcionCategoria.SetText(txtDescripcion.Text.ToString().ToUpper(), TextView.BufferType.Editable);
				cantidad = customView.FindViewById<EditText>(Resource.Id.inputcantidadcategoria);

				descripcionCategoria.Enabled = false;
				builder.SetPositiveButton("OK", (senderAlert, args) =>
				                                {
					                                string cantidadrelevada = cantidad.Text;
					                                Resultado = fGrales.AceptarProductoCategoria(cantidadrelevada, txtIdentificador.Text,
											                                muestra);

					                                // Both "OK" and "Finalizado" count as success and
					                                // reload the category at the current order; any
					                                // other reply is shown as a toast.
					                                if (Resultado == "OK" || Resultado=="Finalizado")
					                                {
						                                EntidadCronograma cronograma = fGrales.GetCronogramaPorMuestra(muestra);
						                                EntidadRelevaCat2 frenteXCategoria =
								                                fGrales.GetCategoriasPorOrdenAscendente(cronograma, txtOrden.Text, contador, busqueda);
						                                SetearValoresCategoria(frenteXCategoria);
					                                }
					                                else
					                                {
						                                Toast toast = Toast.MakeText(this, Resultado, ToastLength.Short);
						                                toast.SetGravity(GravityFlags.Center, 0, 0);
						                                toast.Show();
					                                }
				                                });
				builder.SetNegativeButton("Cancelar", (senderAlert, args) => { });
				Dialog dialog = builder.Create();
				dialog.Show();
			}
		}

		//EVENTO QUE MUESTRA UN MENSAJE Y LUEGO ABRE EL POPUP DE CUASIFALTANTE
		public void AvisoInformacionConAperturaPopUp(string mensaje, EntidadMovimientos mov)
		{
			// Information dialog that opens the quantity popup for the given record when closed.
			AlertDialog.Builder alert = new AlertDialog.Builder(this);

			alert.SetTitle("Información");
			alert.SetMessage(mensaje.ToString());
			alert.SetNegativeButton("Cerrar", (senderAlert, args) => { AbrirPopUpCuasifaltante(mov); });

			Dialog dialog = alert.Create();
			dialog.Show();
		}

		//EVENTO QUE PERMITE MOSTRAR EL POP UP DE PRECIO
		public void AbrirPopUpPrecio()
		{
			// Price popup reached from the price button in price mode; an empty value is rejected
			// with a toast, and success reloads the same record by code so the new price shows.
			View customView = LayoutInflater.Inflate(Resource.Layout.popup_precios, null);
			AlertDialog.Builder builder = new AlertDialog.Builder(this);
			builder.SetView(customView);
			builder.SetTitle("Informe de Precio");

			gtinActual = customView.FindViewById<EditText>(Resource.Id.cantgtin);
			cantidad = customView.FindViewById<EditText>(Resource.Id.cantidadVerification);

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
						                                Toast toast1 = Toast.MakeText(this, Resultado, ToastLength.Short);
						                                toast1.SetGravity(GravityFlags.Center, 0, 0);
						                                toast1.Show();
					                                }
				                                }
				                                else
				                                {
					                                Toast toast = Toast.MakeText(this, "Debe ingresar un precio.", ToastLength.Short);
					                                toast.SetGravity(GravityFlags.Center, 0, 0);
					                                toast.Show();
				                                }
			                                });
			builder.SetNegativeButton("Cancelar", (senderAlert, args) => { });
			Dialog dialog = builder.Create();
			dialog.Show();
		}

		//EVENTO QUE PERMITE MOSTRAR EL POP UP DE FRENTE POR PRODUCTO
		public void AbrirPopUpFrenteProducto()
		{
			// Front popup reached from the front button in price mode; it mirrors the price popup
			// but writes through AceptarFrente.
			View customView = LayoutInflater.Inflate(Resource.Layout.popup_frente, null);
			AlertDialog.Builder builder = new AlertDialog.Builder(this);
			builder.SetView(customView);
			builder.SetTitle("Informe de Frente por Producto");

			gtinActual = customView.FindViewById<EditText>(Resource.Id.cantgtin);
			cantidad = customView.FindViewById<EditText>(Resource.Id.cantidadfrente);

			gtinActual.SetText(txtproducto.Text, TextView.BufferType.Editable);
			gtinActual.Enabled = false;

			builder.SetPositiveButton("OK", (senderAlert, args) =>
			                                {
				                                if (cantidad.Text != string.Empty)
				                                {
					                                Resultado = fGrales.AceptarFrente(gtinActual.Text, muestra, cantidad.Text);

					                                if (Resultado == "OK")
					                                {
						                                eMovimiento = fGrales.GetMovimientoxMuestraGtin(muestra, gtinActual.Text);
						                                SetearValores(eMovimiento);
					                                }
					                                else
					                                {
						                                Toast toast1 = Toast.MakeText(this, Resultado, ToastLength.Short);
						                                toast1.SetGravity(GravityFlags.Center, 0, 0);
						                                toast1.Show();
					                                }
				                                }
				                                else
				                                {
					                                Toast toast = Toast.MakeText(this, "Debe ingresar una cantidad por frente mayor a cero.", ToastLength.Short);
					                                toast.SetGravity(GravityFlags.Center, 0, 0);
					                                toast.Show();
				                                }
			                                });
			builder.SetNegativeButton("Cancelar", (senderAlert, args) => { });
			Dialog dialog = builder.Create();
			dialog.Show();
		}

		//EVENTO QUE ABRE EL MENSAJE GENERICO PARA INFORMAR EL CUASIFALTANTE, EL PRECIO O EL FRENTE AL OPERADOR
		public void AvisoInformacionConAperturaPopUpCantidadFrentePrecio(string mensaje, EntidadMovimientos mov, string estado)
		{
			// Information dialog whose close opens the combined request popup with the given
			// record and follow-up state.
			AlertDialog.Builder alert = new AlertDialog.Builder(this);

			alert.SetTitle("Información");
			alert.SetMessage(mensaje.ToString());
			alert.SetNegativeButton("Cerrar", (senderAlert, args) => { AbrirPopUpCuasifaltantePrecioFrente(mov, estado); });

			Dialog dialog = alert.Create();
			dialog.Show();
		}

		//EVENTO QUE INFORMA AL OPERADOR QUE DEBERA INFORMAQR EL CUASIFALATNTE
		public void AvisoInformacionConAperturaPopUpCantidad(string mensaje, EntidadMovimientos mov)
		{
			// Information dialog whose close opens the quantity popup for the given record.
			AlertDialog.Builder alert = new AlertDialog.Builder(this);

			alert.SetTitle("Información");
			alert.SetMessage(mensaje.ToString());
			alert.SetNegativeButton("Cerrar", (senderAlert, args) => { AbrirPopUpCuasifaltante(mov); });

			Dialog dialog = alert.Create();
			dialog.Show();
		}

		//EVENTO QUE ABRE EL POPUP PARA BUSCAR (LUPITA)
		public void AbrirPopUpBusqueda()
		{
			// Search popup prefilled with the current search; OK stores the upper-cased text and
			// reloads, Cancel clears the search and reloads the full list.
			View customView = LayoutInflater.Inflate(Resource.Layout.popup_busqueda, null);
			AlertDialog.Builder builder = new AlertDialog.Builder(this);
			builder.SetView(customView);
			builder.SetTitle("Búsqueda de Producto.");

			descripcion = customView.FindViewById<EditText>(Resource.Id.inputbusqueda);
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

		//EVENTO QUE RECARGA LOS DATOS DESDE LA DBO, EN FUNCION DEL ESTADO_LECTURA
		public void GetDatosMovimientos(string inputBusqueda)
		{

			// Reloads the active list with a search text. Every list mode tries the first record
			// with the search plus current sector and supplier, and on a miss clears the search,
			// warns, and loads the first record with no search, sector or supplier (the sector and
			// codempre fields keep their values). Category mode recounts instead.
			if (glb_Estado == fGrales.ItemNoEncontrados())
			{
				eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, "1", contador, glb_Estado, inputBusqueda, sector, codempre);
				if (eMovimiento != null)
				{
					HabilitarBotonesBasicos();
					HabilitarBotones();
					// Permissions are reapplied after HabilitarBotones re-enables all outcome
					// buttons.
					fGrales.PermisologiaBotones(ecronograma,perfil,btnCambioCodigo,
							spCC,btnFaltante,spFA,btnNoEncontrado,spNE,chkmotivos,fGrales.MenuListado());
					SetearValores(eMovimiento);
				}
				else
				{
					busqueda = string.Empty;
					Toast toast = Toast.MakeText(this, "No hay registros para la busqueda seleccionada.", ToastLength.Short);
					toast.SetGravity(GravityFlags.Center, 0, 0);
					toast.Show();

					// The fallback lookup passes empty sector and supplier while the fields keep
					// their values, so later navigation still applies them.
					eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, "1", contador, glb_Estado, string.Empty, string.Empty,string.Empty);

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
					fGrales.PermisologiaBotones(ecronograma,perfil,btnCambioCodigo,
							spCC,btnFaltante,spFA,btnNoEncontrado,spNE,chkmotivos,fGrales.MenuListado());
					SetearValores(eMovimiento);
				}
				else
				{
					busqueda = string.Empty;
					Toast toast = Toast.MakeText(this, "No hay registros para la busqueda seleccionada.", ToastLength.Short);
					toast.SetGravity(GravityFlags.Center, 0, 0);
					toast.Show();

					eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, "1", contador, glb_Estado, string.Empty, string.Empty,
							string.Empty);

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
					fGrales.PermisologiaBotones(ecronograma,perfil,btnCambioCodigo,
							spCC,btnFaltante,spFA,btnNoEncontrado,spNE,chkmotivos,fGrales.MenuListado());
					SetearValores(eMovimiento);
				}
				else
				{
					busqueda = string.Empty;
					Toast toast = Toast.MakeText(this, "No hay registros para la busqueda seleccionada.", ToastLength.Short);
					toast.SetGravity(GravityFlags.Center, 0, 0);
					toast.Show();

					eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, "1", contador, glb_Estado, string.Empty, string.Empty,
							string.Empty);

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

			if (glb_Estado == fGrales.ItemFaltantes())
			{
				eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, "1", contador, glb_Estado, inputBusqueda, sector, codempre);
				if (eMovimiento != null)
				{
					HabilitarBotonesBasicos();
					HabilitarBotones();
					fGrales.PermisologiaBotones(ecronograma,perfil,btnCambioCodigo,
							spCC,btnFaltante,spFA,btnNoEncontrado,spNE,chkmotivos,fGrales.MenuListado());
					SetearValores(eMovimiento);
				}
				else
				{
					busqueda = string.Empty;
					Toast toast = Toast.MakeText(this, "No hay registros para la busqueda seleccionada.", ToastLength.Short);
					toast.SetGravity(GravityFlags.Center, 0, 0);
					toast.Show();

					eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, "1", contador, glb_Estado, string.Empty, string.Empty,
							string.Empty);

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

			if (glb_Estado == fGrales.ItemPrecioFrenteCantidad())
			{
				// Price mode always searches without sector or supplier filters.
				eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, "1", contador, glb_Estado, inputBusqueda,
						string.Empty,
						string.Empty);

				if (eMovimiento != null)
				{
					HabilitarBotonPrecioFrenteCantidad();
					SetearValores(eMovimiento);
				}
				else
				{
					busqueda = string.Empty;
					Toast.MakeText(this, "No hay registros para la busqueda seleccionada. ", ToastLength.Short).Show();
					eMovimiento = fGrales.GetMovimientoPorOrdenAscendente(muestra, "1", contador, glb_Estado, string.Empty, string.Empty,
							string.Empty);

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

			if (glb_Estado == fGrales.ItemFrentePorCategoria())
			{
				// Category mode recounts categories for the search text; a positive count loads
				// the first matching category, otherwise the search is dropped and the first
				// category of the whole survey is loaded.
				HabilitarBotonCategoria();
				ecronograma = fGrales.GetCronogramaPorMuestra(muestra);
				contador = fGrales.GetTotalesxCategoria(ecronograma, inputBusqueda);
				if (contador > 0)
				{
					//BOTONES;
					HabilitarBotonCategoria();

					glb_Estado = fGrales.ItemFrentePorCategoria();
					EntidadRelevaCat2 ecategoria = fGrales.GetCategoriasPorOrdenAscendente(ecronograma, "1", contador, inputBusqueda);

					if (ecategoria != null)
					{
						SetearValoresCategoria(ecategoria);
					}
					else
					{
						txtContadorHasta.Text = "0";
						DeshabilitarBotones();
					}
				}
				else
				{
					Toast toast = Toast.MakeText(this, "No hay registros para la busqueda seleccionada.", ToastLength.Short);
					toast.SetGravity(GravityFlags.Center, 0, 0);
					toast.Show();

					busqueda = string.Empty;
					EntidadRelevaCat2 ecategoria = fGrales.GetCategoriasPorOrdenAscendente(ecronograma, "1", contador, string.Empty);

					if (ecategoria != null)
					{
						// The recount drops the search that found nothing, as the load did.
						contador = fGrales.GetTotalesxCategoria(ecronograma, string.Empty);
						SetearValoresCategoria(ecategoria);
					}
					else
					{
						txtContadorHasta.Text = "0";
						DeshabilitarBotones();
					}
				}
			}
		}

		//EVENTO QUE RECARGA LA INFORMACION DE LA PANTALLA DE LISTADO (DESDE LA CABECERA HASTA LA PARTE INFERIOR) EN BASE A PROCESAR EL GTIN.
		public void SeguirProcesando(EntidadMovimientos eMovimientos, string muestra)
		{
			// Refreshes the list after a scanned read: recounts records in the current state with
			// the search but without sector or supplier, then shows the record now at the same
			// order number with the full filter.
			string estado = fGrales.GetEstado(glb_Estado);
			contador = fGrales.GetTotalesMovimientoxEstado(muestra, estado, busqueda, string.Empty, string.Empty);
			EntidadMovimientos eMovimientoC = fGrales.GetMovimientoPorOrdenAscendente(muestra, txtOrden.Text, contador, glb_Estado, busqueda, sector, codempre);
			SetearValores(eMovimientoC);
		}

		//EVENTO QUE PERMITE RELEER EL BARRIDO. (ZEBRA)
		protected override void OnResume()
		{
			// Creating the scanner here as well as in OnOpened covers both orders of events;
			// InitScanner does nothing until the manager exists and after the scanner is built.
			base.OnResume();
			InitScanner();
		}

		//EVENTO QUE PERMITE PARAR EL BARRIDO (ZEBRA)
		protected override void OnPause()
		{
			// Releasing the scanner on pause frees it while the activity is not in front; OnResume
			// builds it again.
			base.OnPause();
			DeinitScanner();
		}

		//EVENTO QUE DESTRUYE EL OBJETO DE LECTURA DE CODIGOS DE BARRA (ZEBRA)
		protected override void OnDestroy()
		{
			// Releases the EMDK manager when the activity is destroyed and clears the field so
			// nothing uses it afterwards.
			base.OnDestroy();
			if (emdkManager != null)
			{
				emdkManager.Release();
				emdkManager = null;
			}
		}


		#region Implementation of IAdapter.EMDKListener

		/// <summary>
		/// Call back method to get the EMDKManager object
		/// </summary>
		/// <param name="emdkManager">EMDKManager object</param>
		void EMDKManager.IEMDKListener.OnOpened(EMDKManager emdkManager)
		{
			// EMDK hands over its manager once it is ready; the scanner can only be created from
			// this point.
			this.emdkManager = emdkManager;
			InitScanner();
		}
		/// <summary>
		/// Call back method to deinitialize the EMDKManager object
		/// </summary>
		void EMDKManager.IEMDKListener.OnClosed()
		{
			// When EMDK closes, the manager is released and cleared so InitScanner will not use a
			// closed manager.
			if (emdkManager != null)
			{
				emdkManager.Release();
				emdkManager = null;
			}
		}

		#endregion

		/// <summary>
		/// Reapplies the decoder settings when a decoder checkbox changes.
		/// </summary>
		private void decoders_CheckedChange(object sender, Android.Widget.CompoundButton.CheckedChangeEventArgs e)
		{
			SetDecoders();
		}

		/// <summary>
		/// Fills the scanner spinner with the friendly names of the supported devices and records
		/// the position of the default scanner, e.g. with three devices where the second is
		/// default, defaultIndex becomes 1.
		/// </summary>
		private void EnumerateScanners()
		{
			if (barcodeManager != null)
			{
				int spinnerIndex = 0;
				var scannerNameList = new List<string>();

				scannerList = barcodeManager.SupportedDevicesInfo;
				if (scannerList != null && scannerList.Count > 0)
				{

					foreach (var scnInfo in scannerList)
					{

						scannerNameList.Add(scnInfo.FriendlyName);

						if (scnInfo.IsDefaultScanner)
						{

							defaultIndex = spinnerIndex;

						}

						++spinnerIndex;
					}
				}

				ArrayAdapter<string> adapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerItem,
						scannerNameList);

				adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);

				spinnerScanners.Adapter = adapter;
			}
		}

		private void InitScanner()
		{
			// Builds the scanner only when the manager exists and no barcode manager is held, so
			// repeated calls from OnResume and OnOpened create one scanner.
			if (emdkManager != null && barcodeManager == null)
			{
				try
				{
					// Get the feature object such as BarcodeManager object for accessing the feature.
					barcodeManager = (BarcodeManager)emdkManager.GetInstance(EMDKManager.FEATURE_TYPE.Barcode);
					scanner = barcodeManager.GetDevice(BarcodeManager.DeviceIdentifier.Default);

					if (scanner != null)
					{
						// Handlers are attached before Enable so the first status and data events
						// are not missed.
						scanner.Data += scanner_Data;
						scanner.Status += scanner_Status;
						scanner.Enable();
					}
				}
				catch (ScannerException e)
				{
					displayStatus(e.Message);
				}
				catch (Exception e)
				{
					displayStatus(e.Message);
				}
			}
		}

		private void displayStatus(string status)
		{
			var mainThread = Android.OS.Looper.MainLooper.Thread;
			Java.Lang.Thread.CurrentThread();
		}

		void scanner_Status(object sender, Scanner.StatusEventArgs e)
		{
			// When the scanner reports idle and no read is pending, a new Read is started, so the
			// device is re-armed after each scan.
			var state = e.P0.State;
			string status = string.Empty;
			if (state == StatusData.ScannerStates.Idle)
			{
				try
				{
					if (scanner.IsEnabled && !scanner.IsReadPending)
					{
						scanner.Read();
					}
				}
				catch (ScannerException ex)
				{
					status = ex.Message;
				}
			}
		}

		void scanner_Data(object sender, Scanner.DataEventArgs e)
		{
			// Only successful scan results are passed on; each decoded item goes to displaydata.
			var scanDataCollection = e.P0;

			if (scanDataCollection != null && scanDataCollection.Result == ScannerResults.Success)
			{
				IList<ScanDataCollection.ScanData> scanData = scanDataCollection.GetScanData();
				foreach (var data in scanData)
				{
					displaydata(data.Data);
				}
			}
		}
		private void displaydata(string data)
		{
			// On the main thread only the reading field is updated with the numeric form of the
			// data; from a scanner thread the data is handled on the UI thread by ProcesarLectura.
			var mainLooper = Android.OS.Looper.MainLooper;
			if (mainLooper.Thread == Java.Lang.Thread.CurrentThread())
			{
				txtLeido.Text = Convert.ToDouble(data.ToString()).ToString();
			}
			else
			{
				// Call the rundOnUiThead call back method.
				RunOnUiThread(() =>
				              {
					              ProcesarLectura(data);
				              });
			}
		}

		public void ProcesarLectura(string data)
		{
			try
			{
				// Parses the scan, then either fills the inline code-change field, or, when the
				// scan equals the displayed code, opens the request popup for pending values or
				// records the read; a different code is rejected with a toast.
				string gtinAnterior = string.Empty;

				try
				{
					if (data != null)
					{
						// The parsed form drops leading zeros, so a displayed code that starts
						// with zeros never matches the comparison below; a non-numeric scan throws
						// and ends in the format error dialog.
						gtin = Convert.ToDouble(data.ToString()).ToString();
						gtinAnterior = txtproducto.Text;

						if (fGrales.IsNumeric(gtin))
						{
							// While the inline code change is open, scans only fill the new-code
							// field and nothing else is written.
							if (txtCambioCodigo.Visibility == ViewStates.Visible)
							{
								txtCambioCodigo.Text = gtin;
							}
							else
							{
								if (gtin.Trim() == gtinAnterior.Trim())
								{
									EntidadMovimientos eMovimiento = fGrales.GetMovimientoxMuestraGtin(muestra,
											gtin);
									if (eMovimiento != null)
									{
										// Any pending request routes the read through the combined
										// popup with the read state as follow-up; otherwise the
										// read is recorded with the first survey pass and the list
										// is refreshed.
										if (eMovimiento.EstadoPrecio == fGrales.Precio() ||
										    eMovimiento.EstadoCuasifaltante == fGrales.Cuasifaltante() ||
										    eMovimiento.EstadoFrenteProducto == fGrales.FrenteProducto() ||
										    eMovimiento.EstadoLote == fGrales.Lote() ||
										    eMovimiento.EstadoVencimiento == fGrales.Vencimiento())
										{
											AbrirPopUpCuasifaltantePrecioFrente(eMovimiento, fGrales.Leido());
										}
										else
										{
											EntidadMovimientos eMov = fGrales.GetMovimientoPorGtin(muestra, gtin,
													fGrales.PrimerRelevamiento());

											if (eMov != null)
											{
												SeguirProcesando(eMov, muestra);
											}
										}
									}
									else
									{
										Toast toast = Toast.MakeText(this, "No existe el Gtin en el maestro.", ToastLength.Short);
										toast.SetGravity(GravityFlags.Center, 0, 0);
										toast.Show();
									}
								}
								else
								{
									Toast toast = Toast.MakeText(this, "El codigo scaneado no se corresponde con el codigo que se esta visualizando.", ToastLength.Short);
									toast.SetGravity(GravityFlags.Center, 0, 0);
									toast.Show();
								}
							}
						}
					}
					else
					{
						Toast toast = Toast.MakeText(this, fGrales.NoEncuentro().ToString(), ToastLength.Short);
						toast.SetGravity(GravityFlags.Center, 0, 0);
						toast.Show();
					}
				}
				catch (Exception)
				{
					AvisoError("El Gtin tiene un formato incorrecto.");
				}
			}
			catch (Exception exc)
			{
				AvisoError(exc.Message.ToString());
			}
		}
		private void DeinitScanner()
		{
			// Detaches the handlers and disables the device, ignoring scanner errors, then
			// releases the barcode feature and clears both fields so InitScanner can rebuild them
			// on resume.
			if (emdkManager != null)
			{
					if (scanner != null)
					{
						try
						{
							scanner.Data -= scanner_Data;
							scanner.Status -= scanner_Status;
							scanner.Disable();
						}
						catch (ScannerException)
						{

						}
					}

					if (barcodeManager != null)
					{
						emdkManager.Release(EMDKManager.FEATURE_TYPE.Barcode);
					}

					barcodeManager = null;
					scanner = null;
				
			}
		}

		private void SetDecoders()
		{
			// Creates the scanner first if needed; the configuration is only changed on an enabled
			// scanner.
			if (scanner == null)
			{
				InitScanner();
			}

			if (scanner != null && scanner.IsEnabled)
			{
				try
				{
					// Reads the current configuration, enables EAN-8, EAN-13, Code 39 and Code 128
					// decoding and writes it back; scanner errors are ignored and leave the old
					// configuration.
					ScannerConfig config = scanner.GetConfig();

					config.DecoderParams.Ean8.Enabled = true;
					config.DecoderParams.Ean13.Enabled = true;
					config.DecoderParams.Code39.Enabled = true;
					config.DecoderParams.Code128.Enabled = true;

					scanner.SetConfig(config);
				}
				catch (ScannerException)
				{
				}
			}
		}

	}
}
