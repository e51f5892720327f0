/*
 * Builds and drives the main menu for one sample (muestra). OnCreate reads the user, type, profile
 * and sample from the launching Intent and loads the sample's schedule row. It shows the buttons
 * for the functions assigned to the profile and campaign, then greys out and disables each one
 * according to the states stored in that row. Most buttons open another screen, picked by the
 * device kind (camera, TC25 or tablet) in the GetDispositivo* helpers. The others call the import
 * or export web service asynchronously, and their Completed handlers update the schedule states
 * and return to the schedule screen. One ProgressDialog field is shown before each service call
 * and dismissed by the matching handler. The second check runs in order: stock reconciliation,
 * splitting the returned movements among the chosen people, and then downloading them with the
 * second-check button. Control and close validates the local data, uploads it, and then uploads
 * each photo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.Graphics.Drawables;
using Android.Support.V4.Content;
using com.dalviren.consumomasivo.Funciones_Genericas;
using com.dalviren.consumomasivo.Entidades;
using com.dalviren.consumomasivo.Context;
using com.dalviren.consumomasivo.ExportService;
using com.dalviren.consumomasivo.ImportService;
using com.dalviren.consumomasivo.Activity_ListadoSurtido;
using com.dalviren.consumomasivo.Activity_Cronograma;
using com.dalviren.consumomasivo.Activity_Encuesta;
using Android.Graphics;
using com.dalviren.consumomasivo.Activity_Releva_Categoria;
using com.dalviren.consumomasivo.Activity_InformeRelevamineto;
using com.dalviren.consumomasivo.Activity_1Relevamiento;

namespace com.dalviren.consumomasivo.Activity_MenuPpalRALLEVAN
{
    /// <summary>
    /// The screen is locked to portrait, so rotation never recreates it and OnCreate runs once for
    /// each launch.
    /// </summary>
    [Activity(Label = "Consumo Masivo", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]

    public class MenuPpalRalleVanActivity : Activity
    {
        #region Variables_Globales

        /// <summary>
        /// Used only to open the SQLite connection in the second-check download handler, which
        /// writes the updated schedule row back through that connection.
        /// </summary>
        private DataContext contexto = new DataContext();
        /// <summary>
        /// One export client is used for the data upload and for every photo upload. Its handlers
        /// are removed before they are added, so repeated uploads never attach a handler twice.
        /// </summary>
        private ExportService.ExportService ws_exportacion = new ExportService.ExportService();
        /// <summary>
        /// The stock reconciliation and the division calls dispose this client and replace it
        /// before each call, so handlers left on the old instance cannot fire again. The report
        /// call reuses the current instance and unsubscribes its handler before adding it.
        /// </summary>
        private ImportService.ImportService ws_importacion = new ImportService.ImportService();
        private FuncionesGrales fgral = new FuncionesGrales();
        /// <summary>
        /// Holds the reply text of the last service call. The export, image, reconciliation,
        /// division and report handlers all write it, so it is only meaningful inside the handler
        /// that just set it.
        /// </summary>
        private string Ws_Respuesta = string.Empty;
        /// <summary>
        /// tipo, iduser, muestra and perfil are filled by ObtenerParametros from the Intent extras.
        /// They are forwarded as extras to every screen this menu opens.
        /// </summary>
        private string tipo = string.Empty;
        private string iduser = string.Empty;
        private string muestra = string.Empty;
        private string perfil = string.Empty;
        /// <summary>
        /// Set by the supplier spinner in the general observation dialog and passed to the
        /// observation screen.
        /// </summary>
        private string proveedor = string.Empty;
        /// <summary>
        /// Set by the survey spinner. It chooses which survey the survey screen opens and which
        /// survey the Anular button voids.
        /// </summary>
        private string encuesta = string.Empty;
        public string dispositivo = string.Empty;

        /// <summary>
        /// These four counts are copied as strings from the report reply and passed to the report
        /// screen. They stay empty until a report call succeeds.
        /// </summary>
        public string mediciones = string.Empty;
        public string leidos = string.Empty;
        public string faltantes = string.Empty;
        public string porcentaje = string.Empty;

        /// <summary>
        /// Each service call stores a new dialog here. The handler that finishes dismisses whatever
        /// dialog is current at that time.
        /// </summary>
        private ProgressDialog progress;
        /// <summary>
        /// Each button is paired with a Space view. OnCreate makes both visible together when the
        /// profile has the matching function.
        /// </summary>
        private ImageButton btnListado;
        private ImageButton btnFrenteCategoria;
        private ImageButton btnObservacionGral;
        private ImageButton btnEncuesta;
        private ImageButton btnPRelevamiento;
        private ImageButton btnSRelevamiento;
        private ImageButton btnControlCierre;
        private ImageButton btnInformeRelevamiento;
        private ImageButton btnCruceAutomatico;

        /// <summary>
        /// Raw spinner selections. Their ToString values are copied into proveedor and encuesta.
        /// </summary>
        private object objProveedor;
        private object objEncuesta;
        Android.Widget.Space spPR;
        Android.Widget.Space spSR;
        Android.Widget.Space sListado;
        Android.Widget.Space sFrenteCategoria;
        Android.Widget.Space sObservacionGral;
        Android.Widget.Space sEncuesta;
        Android.Widget.Space sCierre;
        Android.Widget.Space sInformeReleva;
        Android.Widget.Space scruceAuto;

        /// <summary>
        /// Device kind names from fgral, read once in OnCreate. The GetDispositivo* helpers compare
        /// the uppercased device mask type against them.
        /// </summary>
        string Camara; string Tc25; string Tablet;

        /// <summary>
        /// The message TextView of the split dialog, replaced each time Procesar2Relevamiento
        /// builds a new dialog.
        /// </summary>
        TextView mensaje;

        /// <summary>
        /// The schedule row as it was when the menu was built. The handlers that need current
        /// states read a fresh row into a local variable of the same name instead of using this
        /// field.
        /// </summary>
        private EntidadCronograma ecronograma;
        /// <summary>
        /// Taken from the store's ENCUESTAS value only when a survey header exists. Otherwise it
        /// stays 0, which disables the survey button in OnCreate.
        /// </summary>
        private int cantidadEncuestasXLocal;
        /// <summary>
        /// Set from the schedule row when the survey or observation dialog opens. It is passed to
        /// those screens as the "idlocal" extra.
        /// </summary>
        private int idLocal;
        private EntidadEncuestaCabecera ecabecera;
        /// <summary>
        /// Stays 0 when no survey header is found for the store size. That also disables the survey
        /// button.
        /// </summary>
        private int cantidadPreguntasTotales;
        /// <summary>
        /// The header questions that the Anular action answers one by one. It is left unset when no
        /// header is found.
        /// </summary>
        private IList<EntidadEncuestaCabecera> LstPreguntasCabecera;

        #endregion

        /// <summary>
        /// Re-reads the four launch extras. Most button handlers call it before navigating, so the
        /// forwarded values always come from the original Intent.
        /// </summary>
        void ObtenerParametros()
        {
            tipo = Intent.GetStringExtra("tipo");
            iduser = Intent.GetStringExtra("iduser");
            muestra = Intent.GetStringExtra("muestra");
            perfil = Intent.GetStringExtra("perfil");
        }

        /// <summary>
        /// Sets up the window and action bar, loads the layout and looks up every button. It reads
        /// the sample's schedule, totals, store and survey header, then applies the visibility and
        /// enable rules for each assigned function before wiring the click handlers. An exception
        /// at any step is shown in an error dialog, and the steps after it are skipped, including
        /// attaching the click handlers.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            try
            {
                // Keeps the screen on while this activity is in front.
                this.Window.SetFlags(WindowManagerFlags.KeepScreenOn, WindowManagerFlags.KeepScreenOn);

                // Runs first because muestra and perfil drive every lookup below.
                ObtenerParametros();

                ActionBar.SetDisplayShowHomeEnabled(false);
                ActionBar.SetDisplayShowTitleEnabled(true);
                // The action bar colour is parsed from the hex string.
                ActionBar.SetBackgroundDrawable(new ColorDrawable((Color.ParseColor("#FF8200"))));
                // The Up arrow is handled by the Home case in OnOptionsItemSelected, which returns
                // to the schedule screen.
                ActionBar.SetDisplayHomeAsUpEnabled(true);



                base.OnCreate(savedInstanceState);
                // The layout must contain every button and Space id looked up below, or the first
                // missing one fails here.
                SetContentView(Resource.Layout.MenuPpalRalleVan);
                // The three device names are read before any GetDispositivo* helper can run.
                Camara = fgral.MenuCamara(); Tc25 = fgral.MenuTC25(); Tablet = fgral.MenuTablet();
                // These buttons are made visible below only when a matching function is assigned.
                // Their starting visibility comes from the layout.
                btnPRelevamiento = FindViewById<ImageButton>(Resource.Id.btnPRelevamiento);
                btnSRelevamiento = FindViewById<ImageButton>(Resource.Id.btnSRelevamiento);

                btnListado = FindViewById<ImageButton>(Resource.Id.btnListado);
                btnFrenteCategoria = FindViewById<ImageButton>(Resource.Id.btnFrenteCategoria);
                btnObservacionGral = FindViewById<ImageButton>(Resource.Id.btnObservacionGral);
                btnEncuesta = FindViewById<ImageButton>(Resource.Id.btnEncuesta);
                btnInformeRelevamiento = FindViewById<ImageButton>(Resource.Id.btnInformeRelevamiento);
                btnControlCierre = FindViewById<ImageButton>(Resource.Id.btnControlCierre);
                btnCruceAutomatico = FindViewById<ImageButton>(Resource.Id.btnCruceAutomatico);

                spPR = FindViewById<Space>(Resource.Id.spPR);
                spSR = FindViewById<Space>(Resource.Id.spSR);
                sListado = FindViewById<Space>(Resource.Id.spListado);
                sFrenteCategoria = FindViewById<Space>(Resource.Id.spFrenteCategoria);
                sObservacionGral = FindViewById<Space>(Resource.Id.spObservacionGral);
                sEncuesta = FindViewById<Space>(Resource.Id.spEncuesta);
                sCierre = FindViewById<Space>(Resource.Id.spCierre);
                sInformeReleva = FindViewById<Space>(Resource.Id.spInformeReleva);
                scruceAuto= FindViewById<Space>(Resource.Id.scruceAuto);

                // Totals used by the button rules below: items by category, unread movements and
                // second-check movements.
                ecronograma = fgral.GetCronogramaPorMuestra(muestra);
                // Counts category items for this schedule, with an empty string as the second
                // argument. A result of 0 disables the category button.
                int totalCategorias = fgral.GetTotalesxCategoria(ecronograma, string.Empty);
                // Counts the sample's movements still marked unread. At 0 the first-check button
                // is disabled.
                int totalNoLeidos = fgral.GetTotalesMovimiento(muestra, fgral.NoLeido());
                int totalSegundoRelevamiento = fgral.GetTotalesMovimiento2Releva(muestra);

                // IdLocaL is converted to an int to look up the store. Its IDTAMANIO selects the
                // survey header.
                EntidadLocal local = fgral.GetLocal(Convert.ToInt32(ecronograma.IdLocaL));
                ecabecera = fgral.GetMinimoItemCabecera(local.IDTAMANIO);
                // With no header, the survey counts stay 0 and the question list stays unset, so
                // the survey rule below disables the button.
                if(ecabecera!=null)
                {
                    // Both the question count and the question list come from the header's Aplica
                    // value. The store's survey count comes from local.ENCUESTAS.
                    cantidadPreguntasTotales = fgral.GetTotalEncuestaCabecera(ecabecera.Aplica);
                    cantidadEncuestasXLocal = Convert.ToInt32(local.ENCUESTAS);
                    LstPreguntasCabecera = fgral.GetEncuestaCabeceraZALVITIA(ecabecera.Aplica);
                }
                
                // Each function's Descripcion is compared below after ToUpper and Trim against the
                // menu names from fgral. A button is therefore shown only when some assigned
                // function matches its name.
                IList<EntidadFuncionesAsignadas> funcionesAsignadas = fgral.GetFunciones(perfil, ecronograma.Campania);
                // This counts whether the survey function is assigned. It decides whether the close
                // stays usable for the EstadoDALVIREN state.
                int cantidadFuncionEncuesta = funcionesAsignadas.Where(z=>z.Descripcion.ToUpper().Trim()== fgral.MenuEncuesta()).Count();

                // Every function item runs through all the blocks below. A block acts only when
                // the item matches its menu name, except the listing block. Disabling a button
                // more than once leaves it in the same state.
                foreach (EntidadFuncionesAsignadas item in funcionesAsignadas)
                {

                    #region Botón Primer Relevamiento

                    if (item.Descripcion.ToUpper().Trim() == fgral.MenuReleva1())
                    {
                        btnPRelevamiento.Visibility = ViewStates.Visible;
                        spPR.Visibility = ViewStates.Visible;

                        // The first check is disabled once it is finished or closed, when no
                        // unread movements remain, or once the sample is in the
                        // EstadoDALVIREN state.
                        if (ecronograma.EstadoPrimerRelevamiento == fgral.EstadoRelevaFinalizado() || ecronograma.EstadoPrimerRelevamiento == fgral.EstadoRelevaCerrado() || totalNoLeidos == 0 || ecronograma.Estado == fgral.EstadoDALVIREN())
                        {
                            // Swapping in the unfocused image and setting Enabled to false is how
                            // every rule here marks a button as unavailable.
                            Drawable primerRelevamientoSinFoco = ContextCompat.GetDrawable(ApplicationContext, Resource.Drawable.btn_primerRelevamientoSinFoco);
                            btnPRelevamiento.SetImageDrawable(primerRelevamientoSinFoco);
                            btnPRelevamiento.Enabled = false;
                        }
                    }

                    #endregion

                    #region Botón Cruce Automático

                    if (item.Descripcion.ToUpper().Trim() == fgral.MenuCruceStock())
                    {
                        // Shows the reconciliation button. Using it starts the stock check that
                        // produces the second-check movements.
                        btnCruceAutomatico.Visibility = ViewStates.Visible;
                        scruceAuto.Visibility = ViewStates.Visible;

                        // Reconciliation stays off while the first check is only started, once
                        // reasons have been assigned, or once the sample is in the EstadoDALVIREN
                        // state.
                        if (ecronograma.EstadoPrimerRelevamiento == fgral.EstadoRelevaIniciado() || ecronograma.EstadoAsignacionMotivosAutomaticos == fgral.EstadoAsignacionMotivosCerrado() || ecronograma.Estado == fgral.EstadoDALVIREN())
                        {
                            Drawable cruceAutomaticoSinFoco = ContextCompat.GetDrawable(ApplicationContext, Resource.Drawable.btnCruceAutomatico_sinfoco);
                            btnCruceAutomatico.SetImageDrawable(cruceAutomaticoSinFoco);
                            btnCruceAutomatico.Enabled = false;
                        }
                    }

                    #endregion

                    #region Botón Segundo Relevamiento

                    if (item.Descripcion.ToUpper().Trim() == fgral.MenuReleva2())
                    {
                        btnSRelevamiento.Visibility = ViewStates.Visible;
                        spSR.Visibility = ViewStates.Visible;

                        // The second check is disabled once it is finished or closed, or once the
                        // sample is in the EstadoDALVIREN state. Unlike the first check, it does
                        // not depend on a movement count.
                        if (ecronograma.EstadoSegundoRelevamiento == fgral.EstadoRelevaFinalizado() || ecronograma.EstadoSegundoRelevamiento == fgral.EstadoRelevaCerrado() || ecronograma.Estado == fgral.EstadoDALVIREN())
                        {
                            Drawable eventoFinalizado = ContextCompat.GetDrawable(ApplicationContext, Resource.Drawable.btn_SegundoRelSinFoco);
                            btnSRelevamiento.SetImageDrawable(eventoFinalizado);
                            btnSRelevamiento.Enabled = false;
                        }
                    }

                    #endregion

                    #region Btón Ver Listado

                    // This block has no function-name test, so the listing button is shown
                    // whenever the profile has at least one function. The rule below is evaluated
                    // again on each loop pass.
                    btnListado.Visibility = ViewStates.Visible;
                    sListado.Visibility = ViewStates.Visible;

                    // The list is blanked in the EstadoDALVIREN state. It is also blanked after
                    // automatic reasons are finished, unless the sample is in the EstadoReleva2
                    // state.
                    if (ecronograma.Estado == fgral.EstadoDALVIREN() || (ecronograma.EstadoAsignacionMotivosAutomaticos == fgral.EstadoAsignacionMotivosFinalizado() && ecronograma.Estado != fgral.EstadoReleva2()))
                    {
                        // The transparent image hides the icon but keeps the button's space in the
                        // layout.
                        Drawable verListado = ContextCompat.GetDrawable(ApplicationContext, Resource.Drawable.icon_transparent);
                        btnListado.SetImageDrawable(verListado);
                        btnListado.Enabled = false;
                    }

                    #endregion

                    #region Botón Releva Categoria

                    if (item.Descripcion.ToUpper().Trim() == fgral.MenuFrenteCategoria())
                    {
                        btnFrenteCategoria.Visibility = ViewStates.Visible;
                        sFrenteCategoria.Visibility = ViewStates.Visible;

                        // Category checks need at least one category item and must not
                        // already be finished.
                        if (ecronograma.EstadoRelevaCategoria == fgral.EstadoRelevaxCategoriaFinalizado() || totalCategorias == 0 || ecronograma.Estado == fgral.EstadoDALVIREN())
                        {
                            Drawable releva_terminada = ContextCompat.GetDrawable(ApplicationContext, Resource.Drawable.btn_RelevaxCategoriaSinFoco);
                            btnFrenteCategoria.SetImageDrawable(releva_terminada);
                            btnFrenteCategoria.Enabled = false;
                        }
                    }

                    #endregion

                    #region Botón Observación General

                    if (item.Descripcion.ToUpper().Trim() == fgral.MenuObservacionGral())
                    {
                        btnObservacionGral.Visibility = ViewStates.Visible;
                        sObservacionGral.Visibility = ViewStates.Visible;
                        // DeshabilitarObservacionGral is also used by the observation click
                        // handler when no suppliers remain.
                        if (ecronograma.Estado == fgral.EstadoDALVIREN())
                        {
                            DeshabilitarObservacionGral();
                        }
                    }
                    #endregion

                    #region Botón Encuesta

                    if (item.Descripcion.ToUpper().Trim() == fgral.MenuEncuesta())
                    {
                        btnEncuesta.Visibility = ViewStates.Visible;
                        sEncuesta.Visibility = ViewStates.Visible;
                        // The survey is disabled when it is finished, when the header has no
                        // questions, or when the store has zero surveys. The EstadoDALVIREN state
                        // does not disable it, so surveys can still be filled in after the upload.
                        if (ecronograma.EstadoEncuesta == fgral.EstadoEncuestaFinalizado() || cantidadPreguntasTotales == 0 || cantidadEncuestasXLocal == 0)
                        {
                            DeshabilitarEncuesta();
                        }
                    }
                    #endregion

                    #region Botón Control y Cierre

                    if (item.Descripcion.ToUpper().Trim() == fgral.MenuCierre())
                    {
                        btnControlCierre.Visibility = ViewStates.Visible;
                        sCierre.Visibility = ViewStates.Visible;

                        // For the EstadoDALVIREN state, the close stays usable only while a survey
                        // is still pending and the profile has the survey function.
                        if (ecronograma.Estado == fgral.EstadoDALVIREN())
                        {
                            if (ecronograma.EstadoEncuesta == fgral.EstadoEncuestaFinalizado() || cantidadFuncionEncuesta == 0)
                            {
                                Drawable cierreControlSinFoco = ContextCompat.GetDrawable(ApplicationContext, Resource.Drawable.btn_cierreControlSinFoco);
                                btnControlCierre.SetImageDrawable(cierreControlSinFoco);
                                btnControlCierre.Enabled = false;
                            }
                        }

                    }

                    #endregion

                    #region Botón Informe Relevamiento

                    if (item.Descripcion.ToUpper().Trim() == fgral.MenuInformeRelevamiento())
                    {
                        btnInformeRelevamiento.Visibility = ViewStates.Visible;
                        sInformeReleva.Visibility = ViewStates.Visible;

                        // The report needs both checks past the started state, and the second
                        // check state must be set. For example, first closed with second finished
                        // enables it, while first closed with second empty disables it.
                        if (ecronograma.EstadoPrimerRelevamiento == fgral.EstadoRelevaIniciado() || ecronograma.EstadoSegundoRelevamiento == fgral.EstadoRelevaIniciado() || ecronograma.EstadoSegundoRelevamiento == string.Empty)
                        {
                            Drawable informeReleva = ContextCompat.GetDrawable(ApplicationContext, Resource.Drawable.btnInformeRelevamientoSinFoco);
                            btnInformeRelevamiento.SetImageDrawable(informeReleva);
                            btnInformeRelevamiento.Enabled = false;
                        }
                    }

                    #endregion

                }

                TextView txtMaestro = FindViewById<TextView>(Resource.Id.txtMaestro);
                // Shows the sample code at the top of the menu.
                txtMaestro.SetText(muestra, TextView.BufferType.Editable);

                #region Eventos

                // The handlers are attached only once, here. An exception earlier in OnCreate
                // leaves every button without a handler.
                btnPRelevamiento.Click += BtnPRelevamiento_Click;
                btnSRelevamiento.Click += BtnSRelevamiento_Click;
                btnControlCierre.Click += BtnControlCierre_Click;
                btnFrenteCategoria.Click += BtnFrenteCategoria_Click;
                btnObservacionGral.Click += BtnObservacionGral_Click;
                btnEncuesta.Click += BtnEncuesta_Click;
                btnListado.Click += BtnListado_Click;
                btnCruceAutomatico.Click += BtnCruceAutomatico_Click;
                btnInformeRelevamiento.Click += BtnInformeRelevamiento_Click;
                
                #endregion
            }
            catch (Exception ex)
            {
                // Any failure while building the menu is shown with its message in an error
                // dialog.
                AvisoError(ex.Message.ToString());
            }
            finally
            {
                // Each handler in this class forces a garbage collection in its finally block,
                // whether it succeeded or failed.
                System.GC.Collect();
            }
        }
        
        /// <summary>
        /// fgral maps the numeric user id to a drawable resource id, which becomes the icon of the
        /// pais menu item. The user id must convert to an int or this method throws.
        /// </summary>
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            int idbandera = fgral.Get_DescripcionPais(Convert.ToInt32(iduser));
            this.MenuInflater.Inflate(Resource.Menu.menu, menu);
            menu.FindItem(Resource.Id.pais).SetIcon(idbandera);
            return base.OnCreateOptionsMenu(menu);
        }

        #region Evento Boton Informe Relevamiento

        /// <summary>
        /// Parameters are re-read before the confirmation dialog. The report call itself runs only
        /// when OK is pressed.
        /// </summary>
        void BtnInformeRelevamiento_Click(object sender, EventArgs e)
        {
            try
            {

                ObtenerParametros();
                AbrirPopUpInformeRelevamiento();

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

        #endregion

        #region Evento Boton Listado

        /// <summary>
        /// Opens the assortment list screen for the current device kind.
        /// </summary>
        void BtnListado_Click(object sender, EventArgs e)
        {
            try
            {

                ObtenerParametros();
                GetDispositivoListados();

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

        #endregion

        #region Evento Boton Cruce Automatico

        /// <summary>
        /// Asks for confirmation before the stock reconciliation call. Parameters are not re-read
        /// because the call uses only fields already set.
        /// </summary>
        void BtnCruceAutomatico_Click(object sender, EventArgs e)
        {
            try
            {

                AbrirPopUpControlStock();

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

        #endregion

        #region Evento Boton Primer Relevamiento

        /// <summary>
        /// Opens the first-check screen for the current device kind. OnCreate leaves this button
        /// disabled when the check is finished, closed or has no unread movements.
        /// </summary>
        void BtnPRelevamiento_Click(object sender, EventArgs e)
        {
            try
            {

                ObtenerParametros();
                GetDispositivoRelevamiento();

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

        #endregion

        #region Evento Boton Segundo Relevamiento

        /// <summary>
        /// Starts or resumes the second check. It shows a progress dialog, then opens the check
        /// screen when second-check movements already exist. Otherwise it downloads them, but only
        /// once the first check is closed. The reconciliation handler also calls it after clearing
        /// local movements, passing its own sender and arguments, which this method ignores.
        /// </summary>
        void BtnSRelevamiento_Click(object sender, EventArgs e)
        {
            try
            {

                ObtenerParametros();

                this.progress = new ProgressDialog(this);
                this.progress.Indeterminate = true;
                this.progress.SetProgressStyle(ProgressDialogStyle.Spinner);
                this.progress.SetMessage("Procesando, espere por favor...");
                this.progress.SetCancelable(false);
                this.progress.Show();

                // An empty user id stops the flow with a dialog asking the user to sign in again.
                if (iduser != string.Empty)
                {
                    // The user's country is sent as a string. A null Pais converts to an empty
                    // string.
                    decimal? pais = fgral.GetUsuario(Convert.ToInt32(iduser)).Pais;
                    // A new client is created for each click, so the Completed handler attached
                    // below is the only handler on this instance.
                    ImportService.ImportService ws_import = new ImportService.ImportService();
                    // Only the "ZALVITIA" type does any work. For "TL", "OSA" and any other type, the
                    // progress dialog is closed and nothing else happens.
                    switch (tipo)
                    {
                        case "TL":
                        case "OSA":
                        default:
                            this.progress.Dismiss();
                            break;
                        case "ZALVITIA":
                            // Looks for movements of this sample tagged as second check. When some
                            // are present the check screen opens directly without downloading.
                            var mov = fgral.GetMovimientoxMuestra(muestra).Where(z => z.Releva == fgral.SegundoRelevamiento());
                            if (mov.Count() == 0)
                            {
                                // The download is allowed only after the first check is closed,
                                // which the close-and-control upload sets.
                                if (ecronograma.EstadoPrimerRelevamiento == fgral.EstadoRelevaCerrado())
                                {
                                    // The download runs asynchronously.
                                    // SERVICE_GetMovimientosMobile2RelevamientoCompleted handles
                                    // the reply and dismisses the progress dialog.
                                    ws_import.GetMovimientosMobile2RelevamientoAsync(iduser, muestra, Convert.ToString(pais));
                                    ws_import.GetMovimientosMobile2RelevamientoCompleted += SERVICE_GetMovimientosMobile2RelevamientoCompleted;
                                }
                                else
                                {
                                    AvisoInformacion("Todavia no puede bajar el Segundo Relevamiento, verifique de que se haya hecho el control de cierre y la asignación de motivos automáticos.");
                                    this.progress.Dismiss();
                                }
                            }
                            else
                            {
                                this.progress.Dismiss();
                                GetDispositivoRelevamiento();
                            }

                            break;
                    }
                }
                else
                {
                    this.progress.Dismiss();

                    Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(this);
                    alert.SetTitle("Error");
                    alert.SetMessage("No existe id de usuario, salga de la aplicación y vuelva a ingresar.");
                    // The dialog's Cerrar button only closes it.
                    alert.SetPositiveButton("Cerrar", (senderAlert, args) =>
                    {

                    });
                    Dialog dialog = alert.Create();
                    dialog.Show();
                }

            }
            catch (Exception ex)
            {
                // Any failure in this handler closes the progress dialog and shows the exception
                // message.
                this.progress.Dismiss();
                Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(this);
                alert.SetTitle("Error");
                alert.SetMessage(ex.Message.ToString());
                alert.SetPositiveButton("Cerrar", (senderAlert, args) =>
                {

                });
                Dialog dialog = alert.Create();
                dialog.Show();

            }
            finally
            {
                System.GC.Collect();
            }
        }

        #region Segundo Relevamiento

        /// <summary>
        /// Handles the second-check download. It opens its own connection and re-reads the schedule
        /// row into a local that hides the field, so states written here go straight to the
        /// database. An "OK" reply replaces the local movements with the downloaded ones and opens
        /// the check screen. "CLOSE" clears them, closes both checks and returns to the schedule.
        /// Any other reply clears them and is shown to the user. A null Result does nothing beyond
        /// closing the progress dialog.
        /// </summary>
        void SERVICE_GetMovimientosMobile2RelevamientoCompleted(object sender, GetMovimientosMobile2RelevamientoCompletedEventArgs e)
        {
            // The connection is closed in finally, on every path.
            SQLite.SQLiteConnection conexion = this.contexto.CreateDB();
            EntidadCronograma ecronograma = fgral.GetCronogramaPorMuestra(muestra);
            try
            {
                if (e.Result != null)
                {
                    if (e.Result.Resultado == "OK")
                    {
                        // The user's movements for the sample are deleted first, so the downloaded
                        // list replaces them instead of being added to them. If deletion fails,
                        // its message is shown and nothing is loaded.
                        string respElimR = fgral.EliminarRegistrosMovimientos(iduser, muestra);
                        if (respElimR == "OK")
                        {
                            List<Movimientos> lstMov = e.Result.Mobile_Movimientos.ToList();
                            // The downloaded rows are stored tagged with the SegundoRelevamiento
                            // marker. The second-check click counts rows with that marker.
                            string respCargaMov = fgral.CargarMovimientosRALLEVAN(lstMov, fgral.SegundoRelevamiento());
                            if (respCargaMov == "OK")
                            {
                                // Marks the second check as started, the first as closed and the
                                // whole sample as in EstadoReleva2, then saves the row before
                                // opening the check screen.
                                ecronograma.EstadoSegundoRelevamiento = fgral.EstadoRelevaIniciado();
                                ecronograma.EstadoPrimerRelevamiento = fgral.EstadoRelevaCerrado();
                                ecronograma.Estado = fgral.EstadoReleva2();
                                conexion.Update(ecronograma);
                                GetDispositivoRelevamiento();
                            }
                            else { AvisoInformacion(respCargaMov); }
                        }
                        else
                        { AvisoInformacion(respElimR); }
                    }
                    else
                    {
                        // Every reply other than "OK" deletes the local movements for the user and
                        // sample before the reply is examined.
                        string respElim = fgral.EliminarRegistrosMovimientos(iduser, muestra);
                        if (respElim == "OK")
                        {
                            if (e.Result.Resultado == "CLOSE")
                            {
                                // Only an auditor whose survey is finished moves the sample to the
                                // EstadoDALVIREN state. Every other case stays in EstadoReleva2 so
                                // the pending close can still run.
                                if (perfil == fgral.PerfilAuditor().ToString())
                                {
                                    if (ecronograma.EstadoEncuesta == fgral.EstadoEncuestaFinalizado())
                                    {
                                        ecronograma.EstadoSegundoRelevamiento = fgral.EstadoRelevaCerrado();
                                        ecronograma.EstadoPrimerRelevamiento = fgral.EstadoRelevaCerrado();
                                        ecronograma.Estado = fgral.EstadoDALVIREN();
                                        conexion.Update(ecronograma);
                                    }
                                    else
                                    {
                                        ecronograma.EstadoSegundoRelevamiento = fgral.EstadoRelevaCerrado();
                                        ecronograma.EstadoPrimerRelevamiento = fgral.EstadoRelevaCerrado();
                                        ecronograma.Estado = fgral.EstadoReleva2();
                                        conexion.Update(ecronograma);
                                    }
                                    
                                }
                                else
                                {
                                    ecronograma.EstadoSegundoRelevamiento = fgral.EstadoRelevaCerrado();
                                    ecronograma.EstadoPrimerRelevamiento = fgral.EstadoRelevaCerrado();
                                    ecronograma.Estado = fgral.EstadoReleva2();
                                    conexion.Update(ecronograma);
                                }
                                // Returns to the schedule screen for the current device kind.
                                // Nothing happens when the device mask matches none of the three
                                // kinds.
                                GetDispositivoCronograma();
                            }
                            else
                            { AvisoFinalizacionExportacion(e.Result.Resultado); }
                        }
                        else
                        {
                            AvisoInformacion(respElim);
                        }
                    }
                }


            }
            catch (Exception ex)
            {
                this.progress.Dismiss();
                AvisoInformacion(ex.Message.ToString());
            }
            finally
            {
                this.progress.Dismiss();
                conexion.Close();
            }
        }
        #endregion

        /// <summary>
        /// Opens the check screen for the device kind stored in the device mask. Camera and tablet
        /// open Relevamiento1Activity, and TC25 opens Relevamiento1Activity_tc25. The four launch
        /// values and the uppercased device kind are passed as extras. A null mask or an unmatched
        /// kind opens nothing and shows no message.
        /// </summary>
        private void GetDispositivoRelevamiento()
        {
            Android.Content.Intent intent;
            EntidadMascara eMascara = fgral.Get_Dispositivo();
            if (eMascara != null)
            {
                if (eMascara.tipo.ToString().ToUpper() == Camara)
                {
                    intent = new Android.Content.Intent(this, typeof(Relevamiento1Activity));
                    intent.PutExtra("iduser", iduser);
                    intent.PutExtra("tipo", tipo);
                    intent.PutExtra("perfil", perfil);
                    intent.PutExtra("muestra", muestra);
                    intent.PutExtra("dispositivo", eMascara.tipo.ToString().ToUpper());
                    StartActivity(intent);
                }
                else if (eMascara.tipo.ToString().ToUpper() == Tc25)
                {
                    intent = new Android.Content.Intent(this, typeof(Relevamiento1Activity_tc25));
                    intent.PutExtra("iduser", iduser);
                    intent.PutExtra("tipo", tipo);
                    intent.PutExtra("perfil", perfil);
                    intent.PutExtra("muestra", muestra);
                    intent.PutExtra("dispositivo", eMascara.tipo.ToString().ToUpper());
                    StartActivity(intent);
                }
                else if (eMascara.tipo.ToString().ToUpper() == Tablet)
                {
                    intent = new Android.Content.Intent(this, typeof(Relevamiento1Activity));
                    intent.PutExtra("iduser", iduser);
                    intent.PutExtra("tipo", tipo);
                    intent.PutExtra("perfil", perfil);
                    intent.PutExtra("muestra", muestra);
                    intent.PutExtra("dispositivo", eMascara.tipo.ToString().ToUpper());
                    StartActivity(intent);
                }
            }
        }

        /// <summary>
        /// All three device kinds open CronogramaActivity. Only the "dispositivo" extra differs
        /// between them, and an unmatched kind opens nothing.
        /// </summary>
        private void GetDispositivoCronograma()
        {
            Android.Content.Intent intent;
            EntidadMascara eMascara = fgral.Get_Dispositivo();
            if (eMascara != null)
            {
                if (eMascara.tipo.ToString().ToUpper() == Camara)
                {
                    intent = new Android.Content.Intent(this, typeof(CronogramaActivity));
                    intent.PutExtra("iduser", iduser);
                    intent.PutExtra("tipo", tipo);
                    intent.PutExtra("perfil", perfil);
                    intent.PutExtra("muestra", muestra);
                    intent.PutExtra("dispositivo", eMascara.tipo.ToString().ToUpper());
                    StartActivity(intent);
                }
                else if (eMascara.tipo.ToString().ToUpper() == Tc25)
                {
                    intent = new Android.Content.Intent(this, typeof(CronogramaActivity));
                    intent.PutExtra("iduser", iduser);
                    intent.PutExtra("tipo", tipo);
                    intent.PutExtra("perfil", perfil);
                    intent.PutExtra("muestra", muestra);
                    intent.PutExtra("dispositivo", eMascara.tipo.ToString().ToUpper());
                    StartActivity(intent);
                }
                else if (eMascara.tipo.ToString().ToUpper() == Tablet)
                {
                    intent = new Android.Content.Intent(this, typeof(CronogramaActivity));
                    intent.PutExtra("iduser", iduser);
                    intent.PutExtra("tipo", tipo);
                    intent.PutExtra("perfil", perfil);
                    intent.PutExtra("muestra", muestra);
                    intent.PutExtra("dispositivo", eMascara.tipo.ToString().ToUpper());
                    StartActivity(intent);
                }
            }
        }

        /// <summary>
        /// Camera and tablet open ListadoSurtidoActivity, and TC25 opens
        /// ListadoSurtidoActivity_tc25. The same extras are passed as for the check screen.
        /// </summary>
        private void GetDispositivoListados()
        {
            Android.Content.Intent intent;
            EntidadMascara eMascara = fgral.Get_Dispositivo();
            if (eMascara != null)
            {
                if (eMascara.tipo.ToString().ToUpper() == Camara)
                {
                    intent = new Android.Content.Intent(this, typeof(ListadoSurtidoActivity));
                    intent.PutExtra("iduser", iduser);
                    intent.PutExtra("tipo", tipo);
                    intent.PutExtra("perfil", perfil);
                    intent.PutExtra("muestra", muestra);
                    intent.PutExtra("dispositivo", eMascara.tipo.ToString().ToUpper());
                    StartActivity(intent);
                }
                else if (eMascara.tipo.ToString().ToUpper() == Tc25)
                {
                    intent = new Android.Content.Intent(this, typeof(ListadoSurtidoActivity_tc25));
                    intent.PutExtra("iduser", iduser);
                    intent.PutExtra("tipo", tipo);
                    intent.PutExtra("perfil", perfil);
                    intent.PutExtra("muestra", muestra);
                    intent.PutExtra("dispositivo", eMascara.tipo.ToString().ToUpper());
                    StartActivity(intent);
                }
                else if (eMascara.tipo.ToString().ToUpper() == Tablet)
                {
                    intent = new Android.Content.Intent(this, typeof(ListadoSurtidoActivity));
                    intent.PutExtra("iduser", iduser);
                    intent.PutExtra("tipo", tipo);
                    intent.PutExtra("perfil", perfil);
                    intent.PutExtra("muestra", muestra);
                    intent.PutExtra("dispositivo", eMascara.tipo.ToString().ToUpper());
                    StartActivity(intent);
                }
            }
        }

        /// <summary>
        /// Besides the usual extras, it passes the four report counts that
        /// ws_importacion_GetInformeRelevamientoCompleted stored just before calling it. TC25 uses
        /// InformeRelevamientoActivity_tc25.
        /// </summary>
        private void GetDispositivoInformeRelevamiento()
        {
            Android.Content.Intent intent;
            EntidadMascara eMascara = fgral.Get_Dispositivo();
            if (eMascara != null)
            {
                if (eMascara.tipo.ToString().ToUpper() == Camara)
                {
                    intent = new Android.Content.Intent(this, typeof(InformeRelevamientoActivity));
                    intent.PutExtra("iduser", iduser);
                    intent.PutExtra("tipo", tipo);
                    intent.PutExtra("perfil", perfil);
                    intent.PutExtra("muestra", muestra);
                    intent.PutExtra("mediciones", mediciones);
                    intent.PutExtra("leidos", leidos);
                    intent.PutExtra("faltantes", faltantes);
                    intent.PutExtra("porcentaje", porcentaje);
                    intent.PutExtra("dispositivo", eMascara.tipo.ToString().ToUpper());
                    StartActivity(intent);
                }
                else if (eMascara.tipo.ToString().ToUpper() == Tc25)
                {
                    intent = new Android.Content.Intent(this, typeof(InformeRelevamientoActivity_tc25));
                    intent.PutExtra("iduser", iduser);
                    intent.PutExtra("tipo", tipo);
                    intent.PutExtra("perfil", perfil);
                    intent.PutExtra("muestra", muestra);
                    intent.PutExtra("mediciones", mediciones);
                    intent.PutExtra("leidos", leidos);
                    intent.PutExtra("faltantes", faltantes);
                    intent.PutExtra("porcentaje", porcentaje);
                    intent.PutExtra("dispositivo", eMascara.tipo.ToString().ToUpper());
                    StartActivity(intent);
                }
                else if (eMascara.tipo.ToString().ToUpper() == Tablet)
                {
                    intent = new Android.Content.Intent(this, typeof(InformeRelevamientoActivity));
                    intent.PutExtra("iduser", iduser);
                    intent.PutExtra("tipo", tipo);
                    intent.PutExtra("perfil", perfil);
                    intent.PutExtra("muestra", muestra);
                    intent.PutExtra("mediciones", mediciones);
                    intent.PutExtra("leidos", leidos);
                    intent.PutExtra("faltantes", faltantes);
                    intent.PutExtra("porcentaje", porcentaje);
                    intent.PutExtra("dispositivo", eMascara.tipo.ToString().ToUpper());
                    StartActivity(intent);
                }
            }
        }


        /// <summary>
        /// Passes the supplier chosen in the observation dialog and the store id. TC25 uses
        /// ObservacionGral_TC25_Activity.
        /// </summary>
        private void GetDispositivosObservacionGral()
        {
            Android.Content.Intent intent;
            EntidadMascara eMascara = fgral.Get_Dispositivo();
            if (eMascara != null)
            {
                if (eMascara.tipo.ToString().ToUpper() == Camara)
                {
                    intent = new Android.Content.Intent(this, typeof(ObservacionGral_Activity));
                    intent.PutExtra("iduser", iduser);
                    intent.PutExtra("tipo", tipo);
                    intent.PutExtra("perfil", perfil);
                    intent.PutExtra("muestra", muestra);
                    intent.PutExtra("proveedor", proveedor.ToString());
                    intent.PutExtra("idlocal", idLocal.ToString());
                    intent.PutExtra("dispositivo", eMascara.tipo.ToString().ToUpper());
                    StartActivity(intent);
                }
                else if (eMascara.tipo.ToString().ToUpper() == Tc25)
                {
                    intent = new Android.Content.Intent(this, typeof(ObservacionGral_TC25_Activity));
                    intent.PutExtra("iduser", iduser);
                    intent.PutExtra("tipo", tipo);
                    intent.PutExtra("perfil", perfil);
                    intent.PutExtra("muestra", muestra);
                    intent.PutExtra("proveedor", proveedor.ToString());
                    intent.PutExtra("idlocal", idLocal.ToString());
                    intent.PutExtra("dispositivo", eMascara.tipo.ToString().ToUpper());
                    StartActivity(intent);
                }
                else if (eMascara.tipo.ToString().ToUpper() == Tablet)
                {
                    intent = new Android.Content.Intent(this, typeof(ObservacionGral_Activity));
                    intent.PutExtra("iduser", iduser);
                    intent.PutExtra("tipo", tipo);
                    intent.PutExtra("perfil", perfil);
                    intent.PutExtra("muestra", muestra);
                    intent.PutExtra("proveedor", proveedor.ToString());
                    intent.PutExtra("idlocal", idLocal.ToString());
                    intent.PutExtra("dispositivo", eMascara.tipo.ToString().ToUpper());
                    StartActivity(intent);
                }
            }
        }
        /// <summary>
        /// Passes the survey chosen in the spinner and the store id. TC25 uses
        /// EncuestaActivity_tc25.
        /// </summary>
        private void GetDispositivosEncuesta()
        {
            Android.Content.Intent intent;
            EntidadMascara eMascara = fgral.Get_Dispositivo();
            if (eMascara != null)
            {
                if (eMascara.tipo.ToString().ToUpper() == Camara)
                {
                    intent = new Android.Content.Intent(this, typeof(EncuestaActivity));
                    intent.PutExtra("iduser", iduser);
                    intent.PutExtra("tipo", tipo);
                    intent.PutExtra("perfil", perfil);
                    intent.PutExtra("muestra", muestra);
                    intent.PutExtra("encuesta", encuesta.ToString());
                    intent.PutExtra("dispositivo", eMascara.tipo.ToString().ToUpper());
                    intent.PutExtra("idlocal", idLocal.ToString());
                    StartActivity(intent);
                }
                else if (eMascara.tipo.ToString().ToUpper() == Tc25)
                {
                    intent = new Android.Content.Intent(this, typeof(EncuestaActivity_tc25));
                    intent.PutExtra("iduser", iduser);
                    intent.PutExtra("tipo", tipo);
                    intent.PutExtra("perfil", perfil);
                    intent.PutExtra("muestra", muestra);
                    intent.PutExtra("encuesta", encuesta.ToString());
                    intent.PutExtra("dispositivo", eMascara.tipo.ToString().ToUpper());
                    intent.PutExtra("idlocal", idLocal.ToString());
                    StartActivity(intent);
                }
                else if (eMascara.tipo.ToString().ToUpper() == Tablet)
                {
                    intent = new Android.Content.Intent(this, typeof(EncuestaActivity));
                    intent.PutExtra("iduser", iduser);
                    intent.PutExtra("tipo", tipo);
                    intent.PutExtra("perfil", perfil);
                    intent.PutExtra("muestra", muestra);
                    intent.PutExtra("encuesta", encuesta.ToString());
                    intent.PutExtra("dispositivo", eMascara.tipo.ToString().ToUpper());
                    intent.PutExtra("idlocal", idLocal.ToString());
                    StartActivity(intent);
                }
            }
        }
        /// <summary>
        /// Opens the category check screen. TC25 uses RelevaCategoriaActivity_TC25.
        /// </summary>
        private void GetDispositivoCategoria()
        {
            Android.Content.Intent intent;
            EntidadMascara eMascara = fgral.Get_Dispositivo();
            if (eMascara != null)
            {
                if (eMascara.tipo.ToString().ToUpper() == Camara)
                {
                    intent = new Android.Content.Intent(this, typeof(RelevaCategoriaActivity));
                    intent.PutExtra("iduser", iduser);
                    intent.PutExtra("tipo", tipo);
                    intent.PutExtra("perfil", perfil);
                    intent.PutExtra("muestra", muestra);
                    intent.PutExtra("dispositivo", eMascara.tipo.ToString().ToUpper());
                    StartActivity(intent);
                }
                else if (eMascara.tipo.ToString().ToUpper() == Tc25)
                {
                    intent = new Android.Content.Intent(this, typeof(RelevaCategoriaActivity_TC25));
                    intent.PutExtra("iduser", iduser);
                    intent.PutExtra("tipo", tipo);
                    intent.PutExtra("perfil", perfil);
                    intent.PutExtra("muestra", muestra);
                    intent.PutExtra("dispositivo", eMascara.tipo.ToString().ToUpper());
                    StartActivity(intent);
                }
                else if (eMascara.tipo.ToString().ToUpper() == Tablet)
                {
                    intent = new Android.Content.Intent(this, typeof(RelevaCategoriaActivity));
                    intent.PutExtra("iduser", iduser);
                    intent.PutExtra("tipo", tipo);
                    intent.PutExtra("perfil", perfil);
                    intent.PutExtra("muestra", muestra);
                    intent.PutExtra("dispositivo", eMascara.tipo.ToString().ToUpper());
                    StartActivity(intent);
                }
            }
        }
        #endregion

        #region Evento Boton Control y Cierre
        /// <summary>
        /// Only opens the confirmation dialog. Validation and upload happen when its OK is pressed.
        /// </summary>
        void BtnControlCierre_Click(object sender, EventArgs e)
        {
            try
            {

                AbrirPopUpControlCierre();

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

        #endregion

        #region Dialogo Control Stock

        /// <summary>
        /// Confirms, then asks the import service to reconcile stock for the sample and to generate
        /// the second-check movements. The reply is handled by
        /// ws_importacion_GetControlStock2RelevaAutomaticoCompleted, which may open the split
        /// dialog.
        /// </summary>
        public void AbrirPopUpControlStock()
        {
            View popup = LayoutInflater.Inflate(Resource.Layout.DialogoConSiMaestro, null);
            Android.App.AlertDialog.Builder alerta = new Android.App.AlertDialog.Builder(this);

            alerta.SetView(popup);
            alerta.SetTitle("Conciliación Stock.");

            TextView txtMaestro = popup.FindViewById<TextView>(Resource.Id.txtMaestro);
            TextView txtMensaje = popup.FindViewById<TextView>(Resource.Id.txtMensaje);

            txtMaestro.SetText("Maestro: " + muestra, TextView.BufferType.Editable);
            txtMensaje.SetText("Está seguro de realizar la conciliación del stock para generar el Segundo Relevamiento?", TextView.BufferType.Editable);

            alerta.SetPositiveButton("OK", (senderAlert, args) =>
            {
                try
                {
                    this.progress = new ProgressDialog(this);
                    this.progress.Indeterminate = true;
                    this.progress.SetProgressStyle(ProgressDialogStyle.Spinner);
                    this.progress.SetMessage("Procesando, espere por favor...");
                    this.progress.SetCancelable(false);
                    this.progress.Show();

                    // The schedule row is read again to get the current DesCadena.
                    EntidadCronograma cronograma = fgral.GetCronogramaPorMuestra(muestra);
                    // Replacing the client drops any Completed handlers attached to the old
                    // instance, so only the handler added below runs.
                    ws_importacion.Dispose();
                    ws_importacion = new ImportService.ImportService();
                    // Sends the first three characters of DesCadena in upper case. For example,
                    // "abcdef" gives "ABC". A DesCadena shorter than three characters throws, and
                    // the catch closes the progress dialog and shows the error.
                    ws_importacion.GetControlStock2RelevaAutomaticoAsync(iduser, muestra,cronograma.DesCadena.Substring(0, 3).ToUpper());
                    ws_importacion.GetControlStock2RelevaAutomaticoCompleted += ws_importacion_GetControlStock2RelevaAutomaticoCompleted;

                }
                catch (Exception ex)
                {
                    this.progress.Dismiss();
                    AvisoError(ex.Message.ToString());
                }
                finally
                {
                    System.GC.Collect();
                }
            });

            // Cancel only closes the dialog; no service call is made.
            alerta.SetNegativeButton("Cancelar", (senderAlert, args) =>
            {

            });

            Dialog dialog = alerta.Create();
            dialog.Show();
        }

        #endregion

        #region Dialogo Informe Relevamiento

        /// <summary>
        /// Confirms, then requests the report counts for the sample and campaign.
        /// ws_importacion_GetInformeRelevamientoCompleted shows them by opening the report screen.
        /// </summary>
        public void AbrirPopUpInformeRelevamiento()
        {
            View popup = LayoutInflater.Inflate(Resource.Layout.DialogoConSiMaestro, null);
            Android.App.AlertDialog.Builder alerta = new Android.App.AlertDialog.Builder(this);

            alerta.SetView(popup);
            alerta.SetTitle("Informe de Relevamiento.");

            TextView txtMaestro = popup.FindViewById<TextView>(Resource.Id.txtMaestro);
            TextView txtMensaje = popup.FindViewById<TextView>(Resource.Id.txtMensaje);

            txtMaestro.SetText("Maestro: " + muestra, TextView.BufferType.Editable);
            txtMensaje.SetText("Esta seguro de generar el Informe del Relevamiento.", TextView.BufferType.Editable);

            alerta.SetPositiveButton("OK", (senderAlert, args) =>
            {
                try
                {
                    this.progress = new ProgressDialog(this);
                    this.progress.Indeterminate = true;
                    this.progress.SetProgressStyle(ProgressDialogStyle.Spinner);
                    this.progress.SetMessage("Procesando, espere por favor...");
                    this.progress.SetCancelable(false);
                    this.progress.Show();

                    // A fresh row supplies the sample and campaign. This local hides the field of
                    // the same name.
                    EntidadCronograma ecronograma = fgral.GetCronogramaPorMuestra(muestra);
                    ws_importacion.GetInformeRelevamientoAsync(ecronograma.Muestra, ecronograma.Campania);
                    // Removing the handler before adding it keeps this method from stacking
                    // duplicate handlers on the reused client.
                    ws_importacion.GetInformeRelevamientoCompleted -= ws_importacion_GetInformeRelevamientoCompleted;
                    ws_importacion.GetInformeRelevamientoCompleted += ws_importacion_GetInformeRelevamientoCompleted;

                }
                catch (Exception ex)
                {
                    this.progress.Dismiss();
                    AvisoError(ex.Message.ToString());
                }
                finally
                {
                    System.GC.Collect();
                }
            });

            alerta.SetNegativeButton("Cancelar", (senderAlert, args) =>
            {
            });

            Dialog dialog = alerta.Create();
            dialog.Show();
        }

        #endregion

        /// <summary>
        /// Handles the stock reconciliation reply. "OK" with movements opens the split dialog and
        /// enables the second-check button. "OK" with no movements shows a notice whose OK clears
        /// the local movements and re-runs the second-check click. Any other reply disables the
        /// second-check button and shows the message.
        /// </summary>
        private void ws_importacion_GetControlStock2RelevaAutomaticoCompleted(object sender, GetControlStock2RelevaAutomaticoCompletedEventArgs e)
        {
            try
            {
                // A null Result throws here. The catch then disables the second-check button and
                // shows the error.
                Ws_Respuesta = e.Result.Mensaje;
                if (Ws_Respuesta == "OK" )
                {
                    Usuarios[] usuarios = e.Result.lstusuarios;
                    Movimientos[] movimientos = e.Result.lstMovimientos;
                    if (movimientos != null) 
                    {
                        if (movimientos.Length > 0)
                        {
                            // The movement count appears in the prompt and is also the limit on
                            // how many people may be chosen. For example, 12 movements gives
                            // "Usted tiene 12 registros..." and allows at most 12 people.
                            Procesar2Relevamiento(usuarios, "Usted tiene " + movimientos.Length + " registros para el Segundo Relevamiento. En cuanto lo desea dividir?", iduser, movimientos.Length);
                            // The second-check button is enabled and the listing hidden right
                            // away, while the split dialog is still open.
                            VisualizarBoton2Relevamiento();
                        }
                        else
                        {
                            AlertDialog.Builder alert = new AlertDialog.Builder(this);
                            alert.SetTitle("Información");
                            alert.SetMessage("No se realizara un Segundo Relevamiento.");
                            alert.SetPositiveButton("OK", (senderAlert, args) =>
                            {
                                // The local movements are deleted before the second-check click
                                // runs, so that click finds no second-check rows and goes on to
                                // the download path.
                                string respElimR = fgral.EliminarRegistrosMovimientos(iduser, muestra);
                                if (respElimR == "OK")
                                {
                                    // The click handler ignores its arguments, so passing this
                                    // handler's sender and arguments is enough.
                                    BtnSRelevamiento_Click(sender, e);
                                }
                                else
                                {
                                    // If the deletion fails, the error is shown and the
                                    // second-check button is greyed out.
                                    AvisoError(respElimR);
                                    OcultarBoton2Relevamiento();
                                }
                            });
                            Dialog dialog = alert.Create();
                            dialog.Show();
                        }
                        
                    }
                    else
                    {
                        // A null movement array is treated like an empty one.
                        AlertDialog.Builder alert = new AlertDialog.Builder(this);
                        alert.SetTitle("Información");
                        alert.SetMessage("No se realizara un Segundo Relevamiento.");
                        alert.SetPositiveButton("OK", (senderAlert, args) =>
                        {

                            string respElimR = fgral.EliminarRegistrosMovimientos(iduser, muestra);
                            if (respElimR == "OK")
                            {
                                BtnSRelevamiento_Click(sender, e);
                            }
                            else
                            {
                                AvisoError(respElimR);
                                OcultarBoton2Relevamiento();
                            }

                        });

                        Dialog dialog = alert.Create();
                        dialog.Show();
                    }

                    // Runs after the dialog is shown, so the progress dialog closes while the
                    // division or notice dialog stays open.
                    this.progress.Dismiss();

                }
                else
                {
                    // Any reply other than "OK" disables the second-check button before the
                    // message is shown.
                    OcultarBoton2Relevamiento();
                    this.progress.Dismiss();

                    AlertDialog.Builder alert = new AlertDialog.Builder(this);
                    alert.SetTitle("Información");
                    alert.SetMessage(Ws_Respuesta);
                    alert.SetNegativeButton("Cerrar", (senderAlert2, args2) =>
                    {

                    });

                    Dialog dialog = alert.Create();
                    dialog.Show();

                }

            }
            catch (Exception ex)
            {
                OcultarBoton2Relevamiento();
                this.progress.Dismiss();

                AlertDialog.Builder alert = new AlertDialog.Builder(this);
                alert.SetTitle("Error");
                alert.SetMessage(ex.Message);
                alert.SetNegativeButton("Cerrar", (senderAlert3, args3) =>
                {

                });

                Dialog dialog = alert.Create();
                dialog.Show();
            }
            finally
            {
                System.GC.Collect();
            }
        }

        /// <summary>
        /// Handles the report reply. A null Result is taken to mean there is nothing to report, not
        /// an error. A Mensaje of "OK" copies the four counts into fields as strings and opens the
        /// report screen. Any other Mensaje is shown in a dialog.
        /// </summary>
        private void ws_importacion_GetInformeRelevamientoCompleted(object sender, GetInformeRelevamientoCompletedEventArgs e)
        {
            try
            {
                // With a null Result, the reply text becomes empty so the null check below can
                // take the "no information" branch.
                Ws_Respuesta = e.Result == null ? string.Empty : e.Result.Mensaje;
                if (e.Result == null || Ws_Respuesta == "OK")
                {
                    if (e.Result != null)
                    {
                        // Counts are stored as strings, for example 150 measurements as "150".
                        // GetDispositivoInformeRelevamiento passes them as extras.
                        mediciones = e.Result.CantidadMediciones.ToString();
                        leidos = e.Result.CantidadLeidos.ToString();
                        faltantes = e.Result.CantidadFaltantes.ToString();
                        porcentaje = e.Result.PorcentajeZALVITIA.ToString();
                        GetDispositivoInformeRelevamiento();
                    }
                    else
                    {
                        AlertDialog.Builder alert = new AlertDialog.Builder(this);
                        alert.SetTitle("Información");
                        alert.SetMessage("No hay información para realizar el informe del relevamiento.");
                        alert.SetPositiveButton("OK", (senderAlert, args) =>
                        {

                        });
                        Dialog dialog = alert.Create();
                        dialog.Show();
                    }

                    this.progress.Dismiss();
                }
                else
                {
                    this.progress.Dismiss();

                    AlertDialog.Builder alert = new AlertDialog.Builder(this);
                    alert.SetTitle("Información");
                    alert.SetMessage(Ws_Respuesta);
                    alert.SetNegativeButton("Cerrar", (senderAlert2, args2) =>
                    {

                    });

                    Dialog dialog = alert.Create();
                    dialog.Show();

                }

            }
            catch (Exception ex)
            {
                this.progress.Dismiss();

                AlertDialog.Builder alert = new AlertDialog.Builder(this);
                alert.SetTitle("Error");
                alert.SetMessage(ex.Message);
                alert.SetNegativeButton("Cerrar", (senderAlert3, args3) =>
                {

                });

                Dialog dialog = alert.Create();
                dialog.Show();
            }
            finally
            {
                System.GC.Collect();
            }
        }

        #region Botón Segundo Relevamiento

        /// <summary>
        /// Greys out and disables the second-check button. Exceptions here are caught and ignored,
        /// so callers in error paths continue.
        /// </summary>
        public void OcultarBoton2Relevamiento()
        {
            try
            {
                Drawable imagenBlanca = ContextCompat.GetDrawable(ApplicationContext, Resource.Drawable.btn_SegundoRelSinFoco);
                btnSRelevamiento.SetImageDrawable(imagenBlanca);
                btnSRelevamiento.Enabled = false;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Restores the second-check image and enables the button. It also hides and disables the
        /// listing button with the transparent image. Exceptions are ignored.
        /// </summary>
        public void VisualizarBoton2Relevamiento()
        {
            try
            {
                Drawable segundoRelevamiento = ContextCompat.GetDrawable(ApplicationContext, Resource.Drawable.btn_SegundoRel);
                Drawable removerBlanco = ContextCompat.GetDrawable(ApplicationContext, Resource.Drawable.icon_transparent);
                btnSRelevamiento.SetImageDrawable(segundoRelevamiento);
                btnSRelevamiento.Enabled = true;
                btnListado.SetImageDrawable(removerBlanco);
                btnListado.Enabled = false;



            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Shows a dialog with one CheckBox per user returned by the reconciliation, with the
        /// current user pre-checked. OK builds a dash-joined list of the chosen user ids and sends
        /// it with the count to the division service. A choice of zero people, or of more people
        /// than movements, rebuilds the dialog with an explanatory title instead.
        /// </summary>
        public void Procesar2Relevamiento(Usuarios[] usuarios, string titulo, string user, int movimientos)
        {
            try
            {
                View customView = LayoutInflater.Inflate(Resource.Layout.DialogoRadioBtn, null);
                Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(this);
                alert.SetView(customView);
                alert.SetTitle("Asignación Segundo Relevamiento.");

                this.mensaje = customView.FindViewById<TextView>(Resource.Id.textView1);
                this.mensaje.Text = titulo;


                RadioGroup Radiogroup1 = customView.FindViewById<RadioGroup>(Resource.Id.radioGroup1);
                // The group is emptied before the users are added, so it holds only the CheckBoxes
                // created below. The OK handler depends on this when it casts each child to
                // CheckBox.
                Radiogroup1.ClearCheck();
                Radiogroup1.RemoveAllViews();

                // CheckBoxes are used inside a RadioGroup, so several people can be chosen at
                // once.
                CheckBox bCheckBox;

                foreach (Usuarios objusuarios in usuarios)
                {
                    bCheckBox = new CheckBox(this);
                    bCheckBox.SetTextColor(Android.Graphics.Color.Black);
                    bCheckBox.TextSize = 18;
                    bCheckBox.Text = objusuarios.nombre.ToUpper();
                    // The view id is set to the user's id and read back in the OK handler to build
                    // the id list.
                    bCheckBox.Id = objusuarios.idUser;
                    // The current user starts checked. iduser must convert to an int, or the catch
                    // closes the progress dialog without any message.
                    bCheckBox.Checked = objusuarios.idUser == Convert.ToInt32(iduser) ? true : false;
                    Radiogroup1.AddView(bCheckBox);

                }
                alert.SetPositiveButton("OK", (senderAlert, args) =>
                {
                    int seleccionados = 0;
                    string ids = string.Empty;
                    RadioGroup rg = customView.FindViewById<RadioGroup>(Resource.Id.radioGroup1);
                    for ( int i=0; i< rg.ChildCount; i ++)
                    {
                        CheckBox chk = (CheckBox) rg.GetChildAt(i);
                        if(chk.Checked)
                        {
                            // Builds the list with dashes: users 4 and 9 checked gives "4-9" with
                            // a count of 2, and a single user 4 gives "4".
                            ids = ids == string.Empty ? chk.Id.ToString() : ids + "-" + chk.Id.ToString();
                            seleccionados = seleccionados + 1;
                        }
                    }


                    if (seleccionados > 0)
                    {
                        // For example, 3 people chosen for 2 movements rebuilds the dialog. 2
                        // people for 2 movements goes ahead.
                        if (seleccionados > movimientos)
                        {
                            // The same users and movement count are passed again, so the new
                            // dialog starts with only the current user checked.
                            Procesar2Relevamiento(usuarios, "la Cantidad de personas seleccionadas debe ser menor ó igual a la cantidad de movimientos que se generaron para el Segundo Relevamiento.", user, movimientos);
                        }
                        else
                        {
                            this.progress = new ProgressDialog(this);
                            this.progress.Indeterminate = true;
                            this.progress.SetProgressStyle(ProgressDialogStyle.Spinner);
                            this.progress.SetMessage("Procesando, espere por favor...");
                            this.progress.SetCancelable(false);
                            this.progress.Show();

                            string cantidad = seleccionados.ToString();
                            // The client is replaced before the call, so only the division handler
                            // added below is attached to it.
                            ws_importacion.Dispose();
                            ws_importacion = new ImportService.ImportService();
                            // The number of people is sent as a string alongside the ids and the
                            // sample.
                            ws_importacion.SetDivision2RelevamientoAsync(ids, muestra, cantidad);
                            ws_importacion.SetDivision2RelevamientoCompleted += ws_importacion_SetDivision2RelevamientoCompleted;
                        }
                    }
                    else
                    {
                        Procesar2Relevamiento(usuarios, "Debe seleccionar al menos una persona.", user, movimientos);
                    }
                });

                alert.SetNegativeButton("Cancelar", (senderAlert, args) =>
                {

                });

                Dialog dialog = alert.Create();
                dialog.Show();


            }
            catch (Exception)
            {
                // A failure while building the dialog closes the progress dialog and shows no
                // message.
                this.progress.Dismiss();
            }
            finally
            {
                System.GC.Collect();
            }

        }

        #endregion

        #region Webservice

        /// <summary>
        /// Handles the division reply. "OK" shows a success notice, calls
        /// fgral.SetEstadoAsignacionMotivosAutomaticos for the sample and closes the progress
        /// dialog. Any other reply is shown as an error. The menu buttons are not re-evaluated
        /// here; that happens the next time OnCreate runs.
        /// </summary>
        private void ws_importacion_SetDivision2RelevamientoCompleted(object sender, SetDivision2RelevamientoCompletedEventArgs e)
        {
            try
            {
                Ws_Respuesta = e.Result;
                if (Ws_Respuesta == "OK")
                {
                    AvisoInformacion("Generación del Segundo Relevamiento finalizada exitosamente.");
                    fgral.SetEstadoAsignacionMotivosAutomaticos(muestra);
                    this.progress.Dismiss();
                }
                else
                {
                    this.progress.Dismiss();

                    AlertDialog.Builder alert = new AlertDialog.Builder(this);
                    alert.SetTitle("Error");
                    alert.SetMessage(Ws_Respuesta);
                    alert.SetNegativeButton("Cerrar", (senderAlert2, args2) =>
                    {

                    });

                    Dialog dialog = alert.Create();
                    dialog.Show();

                }

            }
            catch (Exception ex)
            {
                this.progress.Dismiss();

                AlertDialog.Builder alert = new AlertDialog.Builder(this);
                alert.SetTitle("Error");
                alert.SetMessage(ex.Message);
                alert.SetNegativeButton("Cerrar", (senderAlert3, args3) =>
                {

                });

                Dialog dialog = alert.Create();
                dialog.Show();
            }
            finally
            {
                System.GC.Collect();
            }
        }

        #endregion

        #region Dialogo Control y Cierre

        /// <summary>
        /// Confirms, then validates and uploads the sample. An upload is allowed while the first
        /// check is not closed. After that it is allowed only once the second check is finished or
        /// closed, or the sample is in the EstadoDALVIREN state. Otherwise the user is told to run
        /// the second check first. ws_exportacion_PutExportacionMobileCompleted handles the upload
        /// reply.
        /// </summary>
        public void AbrirPopUpControlCierre()
        {
            // This starting value is replaced by the validation result before it is read.
            EntidadLstValidacion lstErr = new EntidadLstValidacion();
            View popup = LayoutInflater.Inflate(Resource.Layout.DialogoConSiMaestro, null);
            Android.App.AlertDialog.Builder alerta = new Android.App.AlertDialog.Builder(this);

            alerta.SetView(popup);
            alerta.SetTitle("Control y Cierre");

            TextView txtMaestro = popup.FindViewById<TextView>(Resource.Id.txtMaestro);
            TextView txtMensaje = popup.FindViewById<TextView>(Resource.Id.txtMensaje);

            txtMaestro.SetText("Maestro: " + muestra, TextView.BufferType.Editable);
            txtMensaje.SetText("Está seguro de realizar la subida del Maestro a DALVIREN?", TextView.BufferType.Editable);

            alerta.SetPositiveButton("OK", (senderAlert, args) =>
            {
                try
                {

                    this.progress = new ProgressDialog(this);
                    this.progress.Indeterminate = true;
                    this.progress.SetProgressStyle(ProgressDialogStyle.Spinner);
                    this.progress.SetMessage("Procesando, espere por favor...");
                    this.progress.SetCancelable(false);
                    this.progress.Show();

                    // The sample's schedule row is re-read on OK. The check states must reflect
                    // anything done since the menu opened.
                    EntidadCronograma cronograma = fgral.GetCronogramaPorMuestra(muestra);

                    if (cronograma.EstadoPrimerRelevamiento != fgral.EstadoRelevaCerrado())
                    {
                        // Validation uses the supplier profile constant and returns a separate
                        // status for each checked area.
                        lstErr = fgral.ValidarInformacionSubir(muestra,fgral.PerfilProveedor());

                        // All eleven statuses must be exactly "OK". Any other value in any of them
                        // blocks the upload.
                        if (lstErr.Categoria == "OK" && lstErr.Imagenes == "OK" && lstErr.MovimientosCuasifaltantes == "OK" && lstErr.MovimientosFaltantes == "OK" && lstErr.MovimientosFrentes == "OK" && lstErr.MovimientosNoEncontrados == "OK" && lstErr.MovimientosNoLeidos == "OK" && lstErr.MovimientosPrecios == "OK" && lstErr.MovimientosLotes == "OK" && lstErr.MovimientosVencimientos == "OK" && lstErr.Encuesta == "OK")
                        {
                            ListaMobileExportacion listaMobileExportacion = new ListaMobileExportacion();
                            // The export package is built from the sample, the numeric user id and
                            // the store's survey count as a string.
                            listaMobileExportacion = fgral.GetListaMobileExportacion(muestra, Convert.ToInt32(iduser), cantidadEncuestasXLocal.ToString());
                            ws_exportacion.PutExportacionMobileAsync(listaMobileExportacion);
                            ws_exportacion.PutExportacionMobileCompleted -= ws_exportacion_PutExportacionMobileCompleted;
                            ws_exportacion.PutExportacionMobileCompleted += ws_exportacion_PutExportacionMobileCompleted;
                        }
                        else
                        {
                            this.progress.Dismiss();
                            // DevolverMensaje turns the failed statuses into one message for the
                            // user.
                            string lstErroresSL = fgral.DevolverMensaje(lstErr);
                            AvisoInformacion(lstErroresSL);
                        }
                    }
                    else if (cronograma.EstadoSegundoRelevamiento == fgral.EstadoRelevaFinalizado() || cronograma.EstadoSegundoRelevamiento == fgral.EstadoRelevaCerrado() || cronograma.Estado == fgral.EstadoDALVIREN())
                    {
                        // This branch repeats the validation and upload for the upload that ends
                        // the second check.
                        lstErr = fgral.ValidarInformacionSubir(muestra,fgral.PerfilProveedor());

                        if (lstErr.Categoria == "OK" && lstErr.Imagenes == "OK" && lstErr.MovimientosCuasifaltantes == "OK" && lstErr.MovimientosFaltantes == "OK" && lstErr.MovimientosFrentes == "OK" && lstErr.MovimientosNoEncontrados == "OK" && lstErr.MovimientosNoLeidos == "OK" && lstErr.MovimientosPrecios == "OK" && lstErr.MovimientosLotes == "OK" && lstErr.MovimientosVencimientos == "OK" && lstErr.Encuesta == "OK")
                        {
                            ListaMobileExportacion listaMobileExportacion = new ListaMobileExportacion();
                            listaMobileExportacion = fgral.GetListaMobileExportacion(muestra, Convert.ToInt32(iduser), cantidadEncuestasXLocal.ToString());
                            ws_exportacion.PutExportacionMobileAsync(listaMobileExportacion);
                            ws_exportacion.PutExportacionMobileCompleted -= ws_exportacion_PutExportacionMobileCompleted;
                            ws_exportacion.PutExportacionMobileCompleted += ws_exportacion_PutExportacionMobileCompleted;
                        }
                        else
                        {
                            this.progress.Dismiss();
                            string lstErroresSL = fgral.DevolverMensaje(lstErr);
                            AvisoInformacion(lstErroresSL);
                        }
                    }
                    else
                    {
                        // Reached when the first check is closed and the second is neither
                        // finished nor closed, outside the EstadoDALVIREN state.
                        this.progress.Dismiss();
                        AvisoInformacion("Presione el botón del Sgundo relevamiento, antes de hacer el cierre.");
                    }

                }
                catch (Exception ex)
                {
                    this.progress.Dismiss();
                    AvisoError(ex.Message.ToString());
                }
                finally
                {
                    System.GC.Collect();
                }
            });

            alerta.SetNegativeButton("Cancelar", (senderAlert, args) =>
            {

            });

            Dialog dialog = alerta.Create();
            dialog.Show();
        }

        #region Insert Exportacion Image

        /// <summary>
        /// Handles each photo reply. Only the reply "Finalizar" ends the upload. The reply "OK"
        /// leaves the progress dialog up for the remaining photos; any other reply is the error,
        /// shown after the progress dialog is closed.
        /// </summary>
        private void ws_exportacion_PutExportacionMobileImageCompleted(object sender, PutExportacionImagenesMobileCompletedEventArgs e)
        {
            try
            {
                Ws_Respuesta = e.Result;
                if (Ws_Respuesta == "Finalizar")
                {
                    this.progress.Dismiss();
                    // Closing this notice returns to the schedule screen and finishes this
                    // activity.
                    AvisoFinalizacionExportacion("Se ha Exportado satisfactoriamente la información a DALVIREN.");
                }
                else if (Ws_Respuesta != "OK")
                {
                    this.progress.Dismiss();
                    AvisoError(Ws_Respuesta);
                }
            }
            catch (Exception ex)
            {
                this.progress.Dismiss();
                AlertDialog.Builder alert = new AlertDialog.Builder(this);
                alert.SetTitle("Error");
                alert.SetMessage(ex.Message);
                alert.SetNegativeButton("Cerrar", (senderAlert3, args3) =>
                {

                });

                Dialog dialog = alert.Create();
                dialog.Show();
            }
            finally
            {
                System.GC.Collect();
            }
        }

        #endregion

        #region Insert Exportacion

        /// <summary>
        /// Handles the data upload reply. On "OK" it updates the schedule states according to the
        /// profile's check functions, then sends every photo of the sample, one call each. With no
        /// photos it finishes at once. Any other reply is shown, and no state changes or photo
        /// uploads happen.
        /// </summary>
        private void ws_exportacion_PutExportacionMobileCompleted(object sender, PutExportacionMobileCompletedEventArgs e)
        {
            // A local row that hides the field. It is replaced by a fresh read only in the branch
            // where both check functions are present.
            EntidadCronograma ecronograma = new EntidadCronograma();
            try
            {
                Ws_Respuesta = e.Result;
                if (Ws_Respuesta == "OK")
                {
                    // Every photo request of this upload carries the same random session id and
                    // the same user id.
                    string idSesion = fgral.NumAleatorio().ToString();
                    string idUsuario = fgral.GetUsuario(Convert.ToInt32(iduser)).idUser.ToString().Trim();
                    // A profile that has the first check but no second-check function ends here.
                    // Description is null for the missing function. The sample goes straight to
                    // the EstadoDALVIREN state with the first check closed.
                    if (fgral.GetFuncionesXPerfilFuncion(fgral.MenuReleva1()).Descripcion == fgral.MenuReleva1() && fgral.GetFuncionesXPerfilFuncion(fgral.MenuReleva2()).Descripcion == null)
                    {
                        fgral.SetEstadoCronograma(fgral.EstadoDALVIREN(), muestra);
                        fgral.SetEstadoCierreControl(fgral.EstadoCierreyControlFinalizado(), muestra);
                        fgral.SetEstadoRelevamiento(fgral.EstadoRelevaCerrado(), muestra, fgral.PrimerRelevamiento());
                    }
                    
                    // Both check functions present: the stored check states decide whether this
                    // upload ends the first check or the second.
                    if(fgral.GetFuncionesXPerfilFuncion(fgral.MenuReleva1()).Descripcion == fgral.MenuReleva1() && fgral.GetFuncionesXPerfilFuncion(fgral.MenuReleva2()).Descripcion == fgral.MenuReleva2())
                    {
                        ecronograma = fgral.GetCronogramaPorMuestra(muestra);
                        // This is the upload at the end of the first check: first check finished,
                        // or closed with the second only started (as GetListaMobileExportacion
                        // sends it). The schedule returns to the EstadoReleva1 state and only the
                        // first check is closed.
                        if(ecronograma.EstadoPrimerRelevamiento == fgral.EstadoRelevaFinalizado() || (ecronograma.EstadoPrimerRelevamiento == fgral.EstadoRelevaCerrado() && ecronograma.EstadoSegundoRelevamiento == fgral.EstadoRelevaIniciado()))
                        {
                            fgral.SetEstadoCronograma(fgral.EstadoReleva1(), muestra);
                            fgral.SetEstadoCierreControl(fgral.EstadoCierreyControlFinalizado(), muestra);
                            fgral.SetEstadoRelevamiento(fgral.EstadoRelevaCerrado(), muestra, fgral.PrimerRelevamiento());
                        }
                        else
                        {
                            // Any other combination is the upload that ends the second check. It
                            // moves the sample to the EstadoDALVIREN state and closes the second
                            // check.
                            fgral.SetEstadoCronograma(fgral.EstadoDALVIREN(), muestra);
                            if (ecronograma.EstadoEncuesta == fgral.EstadoEncuestaFinalizado())
                            {
                                fgral.SetEstadoCierreControl(fgral.EstadoCierreyControlFinalizado(), muestra);
                            }
                            else
                            {
                                // If the survey is still pending, close-and-control is left as
                                // started. OnCreate then keeps the close button usable for the
                                // EstadoDALVIREN state while surveys remain.
                                fgral.SetEstadoCierreControl(fgral.EstadoCierreyControlIniciado(), muestra);
                            }
                            
                            fgral.SetEstadoRelevamiento(fgral.EstadoRelevaCerrado(), muestra, fgral.SegundoRelevamiento());
                        }
                        
                    }
                    

                    // The sample's photos are read after the states are written, so a failure here
                    // leaves those states saved.
                    IList<EntidadImagenes> Lstimagenes = fgral.GetImagenes(muestra);
                    if (Lstimagenes.Count > 0)
                    {
                        // One asynchronous call is started per photo without waiting for earlier
                        // ones. Each request carries the total photo count, for example "5" on all
                        // five requests.
                        foreach (EntidadImagenes eimagenes in Lstimagenes)
                        {
                            ListaMobileImagenes listaMobileImagenes = new ListaMobileImagenes();
                            ViewImagenes viewImagenes = new ViewImagenes
                            {
                                Campaña = eimagenes.Campaña.ToString(),
                                Muestra = eimagenes.Muestra.ToString(),
                                Observacion = eimagenes.Observacion == null ? string.Empty : eimagenes.Observacion.ToString(),
                                Tipo = eimagenes.Tipo,
                                NombreFile = eimagenes.NombreFile,
                                Gtin = eimagenes.Gtin == null ? string.Empty : eimagenes.Gtin,
                                Proveedor = eimagenes.Proveedor == null ? string.Empty : eimagenes.Proveedor,
                                Archivo = eimagenes.Archivo
                            };

                            listaMobileImagenes.Mobile_Imagen = viewImagenes;
                            listaMobileImagenes.cantidadImagenes = Lstimagenes.Count.ToString();
                            listaMobileImagenes.idSession = idSesion;
                            listaMobileImagenes.idUsuario = idUsuario;
                            ws_exportacion.PutExportacionImagenesMobileAsync(listaMobileImagenes);
                            // Removing the handler before adding it keeps exactly one image
                            // handler attached, however many photos the loop sends.
                            ws_exportacion.PutExportacionImagenesMobileCompleted -= ws_exportacion_PutExportacionMobileImageCompleted;
                            ws_exportacion.PutExportacionImagenesMobileCompleted += ws_exportacion_PutExportacionMobileImageCompleted;
                        }
                    }
                    else
                    {
                        // With no photos, the upload is complete as soon as the data is accepted.
                        this.progress.Dismiss();
                        AvisoFinalizacionExportacion("Se ha Exportado satisfactoriamente la información a DALVIREN.");
                    }
                }
                else
                {
                    // A reply other than "OK" is shown, and the schedule states stay unchanged.
                    this.progress.Dismiss();

                    AlertDialog.Builder alert = new AlertDialog.Builder(this);
                    alert.SetTitle("Informacion");
                    alert.SetMessage(Ws_Respuesta);
                    alert.SetNegativeButton("Cerrar", (senderAlert2, args2) =>
                    {

                    });

                    Dialog dialog = alert.Create();
                    dialog.Show();

                }

            }
            catch (Exception ex)
            {
                this.progress.Dismiss();

                AlertDialog.Builder alert = new AlertDialog.Builder(this);
                alert.SetTitle("Error");
                alert.SetMessage(ex.Message);
                alert.SetNegativeButton("Cerrar", (senderAlert3, args3) =>
                {

                });

                Dialog dialog = alert.Create();
                dialog.Show();
            }
            finally
            {
                System.GC.Collect();
            }
        }

        #endregion

        #endregion

        #region Dialogo Encuesta

        /// <summary>
        /// Re-reads the schedule row and asks fgral for the surveys still available for this store.
        /// If any remain, a spinner dialog offers OK to open the chosen survey and Anular to void
        /// it. If none remain, the survey load is marked finished and the button is disabled.
        /// Voiding reopens the dialog so the list reflects the change.
        /// </summary>
        private void BtnEncuesta_Click(object sender, EventArgs e)
        {
            try
            {
                View customView = LayoutInflater.Inflate(Resource.Layout.DialogoEncuesta, null);
                Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(this);
                alert.SetView(customView);
                alert.SetTitle("Encuesta");

                EntidadCronograma ecronograma = fgral.GetCronogramaPorMuestra(muestra);
                // The available surveys depend on the schedule row, the header's question count
                // and the store's survey count.
                List<string> ConsEncuestas = fgral.GetCantidadEncuestasXLocal(ecronograma, cantidadPreguntasTotales, cantidadEncuestasXLocal);

                if (ConsEncuestas.Count > 0)
                {
                    // The store id is saved for the survey screen extras.
                    idLocal = Convert.ToInt32(ecronograma.IdLocaL);

                    ArrayAdapter<string> adaptador = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerItem, ConsEncuestas);
                    adaptador.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
                    Spinner lstSpinner = customView.FindViewById<Spinner>(Resource.Id.spinner);
                    lstSpinner.Adapter = adaptador;
                    // The chosen survey is whatever the spinner last reported. Until it reports a
                    // selection, encuesta keeps its previous value.
                    lstSpinner.ItemSelected += (sender1, e1) =>
                    {
                        Spinner spinner = sender1 as Spinner;
                        this.objEncuesta = spinner.GetItemAtPosition(e1.Position);
                        this.encuesta = (objEncuesta.ToString());
                    };

                    alert.SetPositiveButton("OK", (senderAlert, args) =>
                    {
                        // Parameters are re-read just before navigating so the survey screen gets
                        // the original launch values.
                        ObtenerParametros();
                        GetDispositivosEncuesta();

                    });

                    alert.SetNegativeButton("Cancelar", (senderAlert, args) =>
                    {

                    });
                    alert.SetNeutralButton("Anular", (senderAlert, args) =>
                    {
                        Android.App.AlertDialog.Builder alert1 = new Android.App.AlertDialog.Builder(this);
                        alert1.SetTitle("Información");
                        alert1.SetMessage("Esta seguro de anular la encuesta " + this.encuesta + " ?");
                        alert1.SetPositiveButton("OK", (senderAlert1, args1) =>
                            {
                                // Voiding saves the answer "999" for every header question of the
                                // chosen survey.
                                foreach (EntidadEncuestaCabecera item in LstPreguntasCabecera)
                                {
                                    fgral.GuardarRespuestaEncuesta("999", muestra, item.Id.ToString(), encuesta);
                                }
                                Toast toast = Toast.MakeText(this, "Encuesta anulada.", ToastLength.Short);
                                toast.SetGravity(GravityFlags.Center, 0, 0);
                                toast.Show();
                                // Reopens the survey dialog with this handler's own arguments,
                                // rebuilding the list after the void.
                                BtnEncuesta_Click(sender, e);
                            });
                        alert1.SetNegativeButton("Cerrar", (senderAlert1, args1) => { });
                        Dialog dialog1 = alert1.Create();
                        dialog1.Show();

                    });
                    Dialog dialog = alert.Create();
                    dialog.Show();
                }
                else
                {
                    // An empty list finalises the survey load for the sample. Only an "OK" reply
                    // disables the button; any other reply is shown as an error.
                    string respuesta = fgral.AceptarFinalizarCargaEncuesta(muestra);
                    if(respuesta == "OK")
                    {
                        AvisoInformacion("No hay más encuestas para seleccionar de la lista.");
                        DeshabilitarEncuesta();
                    }
                    else
                    {
                        AvisoError(respuesta.ToString());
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

        #endregion

        #region Dialogo Observacion General

        /// <summary>
        /// Works like the survey dialog with suppliers: it lists the suppliers still pending for
        /// the sample and user. OK opens the observation screen for the chosen supplier. An empty
        /// list finalises the log for the sample and disables the button.
        /// </summary>
        private void BtnObservacionGral_Click(object sender, EventArgs e)
        {
            try
            {
                View customView = LayoutInflater.Inflate(Resource.Layout.DialogoEncuesta, null);
                Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(this);
                alert.SetView(customView);
                alert.SetTitle("Observación General");
                // This read is used only for the store id.
                EntidadCronograma ecronograma = fgral.GetCronogramaPorMuestra(muestra);
                List<string> ConsProveedores = fgral.GetCadenaProveedorRALLEVAN(fgral.PerfilProveedor(),muestra,iduser);

                if (ConsProveedores.Count > 0)
                {
                    // The store id is saved for the observation screen extras.
                    idLocal = Convert.ToInt32(ecronograma.IdLocaL);

                    ArrayAdapter<string> adaptador = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerItem, ConsProveedores);
                    adaptador.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
                    Spinner lstSpinner = customView.FindViewById<Spinner>(Resource.Id.spinner);
                    lstSpinner.Adapter = adaptador;
                    lstSpinner.ItemSelected += (sender1, e1) =>
                    {
                        Spinner spinner = sender1 as Spinner;
                        // The supplier is whatever the spinner last reported, and it is passed as
                        // the "proveedor" extra.
                        this.objProveedor = spinner.GetItemAtPosition(e1.Position);
                        this.proveedor = (objProveedor.ToString());
                    };

                    alert.SetPositiveButton("OK", (senderAlert, args) =>
                    {
                        ObtenerParametros();
                        GetDispositivosObservacionGral();

                    });

                    alert.SetNegativeButton("Cancelar", (senderAlert, args) =>
                    {

                    });
                    Dialog dialog = alert.Create();
                    dialog.Show();
                }
                else
                {
                    // Only an "OK" reply disables the button; any other reply is shown as an
                    // error.
                    string respuesta = fgral.AceptarFinalizarCargaBitacora(muestra);
                    if(respuesta == "OK")
                    {
                        AvisoInformacion("No hay más proveedores para seleccionar de la lista.");
                        DeshabilitarObservacionGral();
                    }
                    else
                    {
                        AvisoError(respuesta.ToString());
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
        /// Greys out and disables the observation button. OnCreate uses it for the EstadoDALVIREN
        /// state, and the click handler uses it when no suppliers remain.
        /// </summary>
        public void DeshabilitarObservacionGral()
        {
            Drawable ObsGralSinFoco = ContextCompat.GetDrawable(ApplicationContext, Resource.Drawable.btn_ObsGralSinFoco);
            btnObservacionGral.SetImageDrawable(ObsGralSinFoco);
            btnObservacionGral.Enabled = false;
        }

        /// <summary>
        /// Greys out and disables the survey button. OnCreate calls it from its survey rule, and
        /// the click handler calls it once no surveys remain.
        /// </summary>
        public void DeshabilitarEncuesta()
        {
            Drawable EncuestaSinFoco = ContextCompat.GetDrawable(ApplicationContext, Resource.Drawable.btn_EncuestaSinFoco);
            btnEncuesta.SetImageDrawable(EncuestaSinFoco);
            btnEncuesta.Enabled = false;
        }

        #endregion

        /// <summary>
        /// Opens the category check screen for the current device kind after re-reading the
        /// parameters.
        /// </summary>
        private void BtnFrenteCategoria_Click(object sender, EventArgs e)
        {
            try
            {


                ObtenerParametros();
                GetDispositivoCategoria();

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
        /// The empty override makes the back key do nothing here. The screen is left through the Up
        /// arrow or the dialogs that return to the schedule.
        /// </summary>
        public override void OnBackPressed()
        { }

        #region ActionBar

        /// <summary>
        /// The Up arrow opens the schedule screen and calls FinishAffinity, which finishes this
        /// activity and the ones below it in the task with the same affinity. Other menu items fall
        /// through to the base class.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            int id = item.ItemId;
            switch (id)
            {
                case Android.Resource.Id.Home:


                    Android.Content.Intent intent = new Android.Content.Intent(this, typeof(CronogramaActivity));
                    intent.PutExtra("iduser", iduser);
                    intent.PutExtra("tipo", tipo);
                    intent.PutExtra("perfil", perfil);
                    intent.PutExtra("muestra", muestra);
                    intent.PutExtra("dispositivo", dispositivo);
                    StartActivity(intent);
                    this.FinishAffinity();
                    return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        #endregion

        /// <summary>
        /// A modal error dialog whose Cerrar button only closes it. Both handlers and clicks use it
        /// to report failures.
        /// </summary>
        public void AvisoError(string error)
        {
            Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(this);
            alert.SetTitle("Error");
            alert.SetMessage(error.ToString());
            alert.SetNegativeButton("Cerrar", (senderAlert, args) =>
            {

            });

            Dialog dialog = alert.Create();
            dialog.Show();

        }

        /// <summary>
        /// A modal information dialog whose Cerrar button only closes it.
        /// </summary>
        public void AvisoInformacion(string mensaje)
        {
            Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(this);
            alert.SetTitle("Información");
            alert.SetMessage(mensaje.ToString());
            alert.SetNegativeButton("Cerrar", (senderAlert, args) =>
            {
                
            });
            Dialog dialog = alert.Create();
            dialog.Show();
        }

        /// <summary>
        /// Shows the message. Closing it opens the schedule screen and finishes this activity with
        /// FinishAffinity, so the menu is rebuilt from the database the next time it opens.
        /// </summary>
        public void AvisoFinalizacionExportacion(string mensaje)
        {
            Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(this);
            alert.SetTitle("Información");
            alert.SetMessage(mensaje);
            alert.SetNegativeButton("Cerrar", (senderAlert1, args1) =>
            {
                Android.Content.Intent intent = new Android.Content.Intent(this, typeof(CronogramaActivity));
                intent.PutExtra("iduser", iduser);
                intent.PutExtra("tipo", tipo);
                intent.PutExtra("perfil", perfil);
                intent.PutExtra("muestra", muestra);
                intent.PutExtra("dispositivo", dispositivo);
                StartActivity(intent);
                this.FinishAffinity();
            });
            Dialog dialog = alert.Create();
            dialog.Show();
        }

        /// <summary>
        /// Like AvisoFinalizacionExportacion, but it starts the schedule screen without
        /// FinishAffinity, so this activity stays in the back stack.
        /// </summary>
        public void AvisoInformacionScanner(string mensaje)
        {
            Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(this);
            alert.SetTitle("Información");
            alert.SetMessage(mensaje.ToString());
            alert.SetNegativeButton("Cerrar", (senderAlert, args) =>
            {

                Android.Content.Intent intent = new Android.Content.Intent(this, typeof(CronogramaActivity));
                intent.PutExtra("iduser", iduser);
                intent.PutExtra("tipo", tipo);
                intent.PutExtra("perfil", perfil);
                intent.PutExtra("muestra", muestra);
                intent.PutExtra("dispositivo", dispositivo);
                StartActivity(intent);
            });
            Dialog dialog = alert.Create();
            dialog.Show();
        }

    }
}
