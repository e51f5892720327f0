/*
 * Binds the user's schedule of store visits to a list, one row per sample showing chain, store,
 * date and a coloured status, and gives each row an options popup. The constructor loads the
 * schedule once and sets up the expense-report button of the hosting activity. Each popup entry
 * asks for confirmation, then either works on local data or starts an asynchronous import or
 * export through the web service proxies. Those calls finish later in Completed handlers, so the
 * menu actions first store what a handler will need in shared fields (muestra, bitacoraEncuesta,
 * campania, cadena, local) and show a spinner that the handler dismisses. The handlers write
 * results into the local SQLite store, advance the visit's state fields and report through alert
 * dialogs. A successful upload also sends every stored image and, when the server confirms,
 * restarts the schedule activity.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.NetworkInformation;
using System.Linq;
using System.Web;
using System.Web.Services;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Database;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Provider;
using Android.Media;
using Android.Runtime;
using Android.Support.V4.Content;
using Android.Telephony;
using Android.Util;
using Android.Views;
using Android.Widget;

using com.dalviren.consumomasivo.Funciones_Genericas;
using com.dalviren.consumomasivo.Entidades;

namespace com.dalviren.consumomasivo.Activity_Cronograma
{
    public class AdapterDetCronograma : BaseAdapter
    {
        /// <summary>
        /// The single spinner for the asynchronous actions. Each action assigns a new dialog here,
        /// and the matching Completed handler or error path dismisses whatever dialog the field
        /// holds at that moment.
        /// </summary>
        ProgressDialog progress;
        /// <summary>
        /// Source of the SQLite connections that the import handlers open, write the schedule
        /// through and close in their finally blocks.
        /// </summary>
        private Context.DataContext contexto = new Context.DataContext();
        /// <summary>
        /// Rows of the list, filled once in the constructor. The positions used by GetView,
        /// GetCronograma, GetItemId and Count all index this list.
        /// </summary>
        public List<EntidadLstDetCronograma> items = new List<EntidadLstDetCronograma>();
        private Activity context;
        /// <summary>
        /// Type, user id and profile given to the constructor; they are forwarded as intent extras
        /// whenever another activity is opened from here.
        /// </summary>
        string tipo = string.Empty;
        string usuario = string.Empty;
        /// <summary>
        /// Sample of the row whose menu action ran last. Completion handlers and the activities
        /// opened later read it, so it must be set before each asynchronous call starts.
        /// </summary>
        string muestra = string.Empty;
        string perfil = string.Empty;
        string proveedor = string.Empty;
        public string dispositivo = string.Empty;
        /// <summary>
        /// Device-type codes from FuncionesGrales. GetDispositivosRendicionGastos compares them
        /// with the uppercased type of the stored device to pick the expense-report activity.
        /// </summary>
        string Camara;
        string Tc25;
        string Tablet;
        /// <summary>
        /// Tells SERVICE_GetImportacionMobileBitacoraCompleted whether the downloaded headers and
        /// details are surveys or logbook entries. It is set just before the import starts.
        /// </summary>
        private string bitacoraEncuesta = string.Empty;
        /// <summary>
        /// Survey count of the store, read in AbrirPopUpControlCierre and passed into the export
        /// list as text, as EntidadLocal holds it.
        /// </summary>
        public string cantidadEncuestas = "0";
        /// <summary>
        /// Campaign, chain and store of the last category download. They are saved before the call
        /// so the completion handler deletes the categories of exactly that triple before loading
        /// the new ones.
        /// </summary>
        public Int32 campania;
        public Int32 cadena;
        public Int32 local;

        private readonly FuncionesGrales fgral = new FuncionesGrales();
        /// <summary>
        /// One export proxy shared by every upload. Its Completed events are detached before they
        /// are attached, so repeated uploads leave one subscription and each reply runs its handler
        /// once.
        /// </summary>
        private com.dalviren.consumomasivo.ExportService.ExportService ws_exportacion = new com.dalviren.consumomasivo.ExportService.ExportService();
        /// <summary>
        /// Last reply text from the export service, overwritten by each export Completed handler.
        /// </summary>
        private string Ws_Respuesta = string.Empty;

        /// <summary>
        /// Looked up in the hosting activity's layout, not in a row. It stays null when the
        /// schedule is empty.
        /// </summary>
        private ImageButton btnRendicion;
        // The options handler each row view carries, so a reused view drops the one of the row it
        // showed before.
        private readonly Dictionary<ImageView, EventHandler> opcionesPorFila = new Dictionary<ImageView, EventHandler>();

        /// <summary>
        /// Loads the user's schedule and turns each entry into a row. The expense-report button is
        /// handled only when there is at least one entry: it is shown and wired when the profile
        /// has the expense-report function in the first entry's campaign, and hidden otherwise. An
        /// empty schedule gives no rows and leaves the button untouched. Any exception is thrown on
        /// to the caller.
        /// </summary>
        public AdapterDetCronograma(Activity context, string idUser, string Perfil, string Tipo)
        {
            this.context = context;
            try
            {
                Camara = fgral.MenuCamara();
                Tc25 = fgral.MenuTC25();
                Tablet = fgral.MenuTablet();
                usuario = idUser;
                tipo = Tipo;
                perfil = Perfil;
                List<EntidadCronograma> lst = fgral.Get_Detalle_Cronograma(idUser);
                if (lst.Count > 0)
                {
                    // Only the first entry's campaign is used for the permission check. If entries
                    // span several campaigns, the button follows the first one.
                    string campania = lst[0].Campania.ToString();
                    // Function descriptions are trimmed and uppercased before they are compared
                    // with the expense-report item code, so spacing and case in stored
                    // descriptions do not matter.
                    IList<EntidadFuncionesAsignadas> rendicionMenu = fgral.GetFunciones(perfil,campania).Where(o => o.Descripcion.ToUpper().Trim() == fgral.ItemRENDICIONGASTOS().ToString()).ToList();
                    btnRendicion = context.FindViewById<ImageButton>(Resource.Id.btnRendicion);
                    if (rendicionMenu.Count == 0)
                    {
                        btnRendicion.Visibility = ViewStates.Gone;
                    }
                    else
                    {
                        btnRendicion.Visibility = ViewStates.Visible;
                        btnRendicion.Click += BtnRendicion_Click;
                    }                    

                    // Only the fields the row shows and the menu needs are copied. A menu action
                    // fetches the full schedule entry again by sample when it runs.
                    foreach (var o in lst)
                    {
                        EntidadLstDetCronograma item = new EntidadLstDetCronograma()
                        {
                            Muestra = o.Muestra,
                            Fecha_Relgs1 = o.Fecha_Relgs1,
                            IdCadena = o.IdCadena,
                            IdLocaL = o.IdLocaL,
                            DesCadena = o.DesCadena,
                            DescLocal = o.DescLocal,
                            Estado = o.Estado,
                        };
                        items.Add(item);
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Opens the expense-report activity for the current device. Any failure is shown in an
        /// error dialog instead of reaching the caller.
        /// </summary>
        private void BtnRendicion_Click(object sender, EventArgs e)
        {
            try
            {
                GetDispositivosRendicionGastos();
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
        /// Returns the position itself, boxed as a Java object, and not the row. Code that needs
        /// the row calls GetCronograma.
        /// </summary>
        public override Java.Lang.Object GetItem(int position)
        {
            return position;
        }

        /// <summary>
        /// Ids equal positions. This stays consistent because items is only filled in the
        /// constructor.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }

        /// <summary>
        /// A position outside items throws ArgumentOutOfRangeException from the list indexer.
        /// </summary>
        public EntidadLstDetCronograma GetCronograma(int position)
        {
            return items[position];
        }

      

        /// <summary>
        /// Builds or reuses a row view, fills chain and store, sample, date and status, and
        /// attaches an options handler bound to this position.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var item = items[position];
            // A recycled convertView still carries the options handler of the row it showed
            // before, so the handler map below is checked before a new handler is attached.
            View view = convertView ?? context.LayoutInflater.Inflate(Resource.Layout.LayoutItemCronograma, null);
            var imageItem = view.FindViewById(Resource.Id.ItemOpciones) as ImageView;
            var Cadena = view.FindViewById(Resource.Id.Cadena) as TextView;
            var Muestra = view.FindViewById(Resource.Id.Muestra) as TextView;
            var FechaEjecucion = view.FindViewById(Resource.Id.FechaEjecucion) as TextView;
            var Estado = view.FindViewById(Resource.Id.Estado) as TextView;

            imageItem.Focusable = false;
            imageItem.FocusableInTouchMode = false;
            imageItem.Clickable = true;
            // Detach the handler stored for this image view, if any, before storing the new one.
            // Without this, a recycled view would open one popup for every row it had ever shown.
            EventHandler anterior;
            if (opcionesPorFila.TryGetValue(imageItem, out anterior))
                imageItem.Click -= anterior;
            // The handler captures position, so it always refers to the row this view is now bound
            // to. User, schedule and permissions are read when the icon is tapped, not when the
            // row is drawn.
            opcionesPorFila[imageItem] = (s, arg) =>
            {
                EntidadLstDetCronograma crono = GetCronograma(position);
                // This local shadows the usuario field; the field is still read as this.usuario
                // inside the handler.
                EntidadUsuario usuario = fgral.GetUsuario(Convert.ToInt32(this.usuario));
                EntidadCronograma entidadCronograma = fgral.GetCronogramaPorMuestra(crono.Muestra);

                var popup = new PopupMenu(context, imageItem);
                popup.Inflate(Resource.Menu.popupMenu);
                // PermisologiaMenuOpciones adjusts the inflated menu to the entries the user's
                // profile may use in the visit's campaign before the menu is shown.
                fgral.PermisologiaMenuOpciones(popup, usuario.Perfil.ToString(), entidadCronograma.Campania.ToString());
                // Entries are told apart by their trimmed, uppercased title compared with the item
                // codes from FuncionesGrales. A title that matches none of them does nothing. A
                // new popup and subscription are made for each tap, so handlers do not pile up.
                popup.MenuItemClick += (s1, arg1) =>
                {
                    // Delete images: after confirmation, removes the stored images of the sample.
                    // Any reply other than OK is shown exactly as it came back.
                    if (arg1.Item.TitleFormatted.ToString().Trim().ToUpper() == fgral.ItemEliminarImagenes().ToString())
                    {
                        View v1 = context.LayoutInflater.Inflate(Resource.Layout.LayoutAlert, null);
                        Android.App.AlertDialog.Builder alert1 = new Android.App.AlertDialog.Builder(context);
                        alert1.SetView(v1);
                        alert1.SetTitle("Eliminar Imagenes");
                        TextView tv_titulo = v1.FindViewById<TextView>(Resource.Id.txt_titulo);
                        TextView tv_mensaje = v1.FindViewById<TextView>(Resource.Id.txt_mensaje);
                        tv_titulo.SetText(("Maestro: " + crono.Muestra), TextView.BufferType.Editable);
                        tv_mensaje.SetText("Está seguro de eliminar las imagenes?", TextView.BufferType.Editable);
                        alert1.SetPositiveButton("OK", (senderAlert, args) =>
                        {
                            string resultado = fgral.EliminarImagenes(crono.Muestra);
                            if (resultado == "OK")
                            {
                                AvisoInformacion("Las imagenes fueron eliminadas satisfactoriamente.");
                            }
                            else
                            {
                                AvisoInformacion(resultado);
                            }
                        });
                        // Cancel only closes the dialog and leaves the data as it was.
                        alert1.SetNegativeButton("Cancelar", (senderAlert, args) =>
                        {
                            return;
                        });
                        Dialog dialog1 = alert1.Create();
                        dialog1.Show();
                    }
                    // Download of first-survey movements. The country is read when the entry is
                    // chosen. The sample goes into the muestra field because the completion
                    // handler looks the schedule up again by it.
                    if (arg1.Item.TitleFormatted.ToString().Trim().ToUpper() == fgral.ItemTRAERMOVIMIENTOS1RELEVA().ToString())
                    {
                        decimal? pais = fgral.GetUsuario(Convert.ToInt32(this.usuario)).Pais;

                        View v1 = context.LayoutInflater.Inflate(Resource.Layout.LayoutAlert, null);
                        Android.App.AlertDialog.Builder alert1 = new Android.App.AlertDialog.Builder(context);
                        alert1.SetView(v1);
                        alert1.SetTitle("Traer movimientos 1 relevamiento.");
                        TextView tv_titulo = v1.FindViewById<TextView>(Resource.Id.txt_titulo);
                        TextView tv_mensaje = v1.FindViewById<TextView>(Resource.Id.txt_mensaje);
                        tv_titulo.SetText(("Maestro: " + crono.Muestra), TextView.BufferType.Editable);
                        tv_mensaje.SetText("Está seguro de bajar los movimientos ?", TextView.BufferType.Editable);
                        alert1.SetPositiveButton("OK", (senderAlert, args) =>
                        {
                            EntidadCronograma entidadCrono = fgral.GetCronogramaPorMuestra(crono.Muestra);
                            muestra = crono.Muestra;

                            if (entidadCrono != null)
                            {
                                // Movements of the first survey may be downloaded again only while
                                // the visit is in the first-survey state or the DALVIREN state; in
                                // any other state no request is sent.
                                if (entidadCrono.Estado == fgral.EstadoReleva1() || entidadCrono.Estado == fgral.EstadoDALVIREN())
                                {
                                    // Each request gets a new import proxy, so the handler
                                    // attached to it is that proxy's only subscriber. The spinner
                                    // cannot be cancelled by the user and stays until the handler
                                    // closes it.
                                    com.dalviren.consumomasivo.ImportService.ImportService import = new com.dalviren.consumomasivo.ImportService.ImportService();
                                    progress = new ProgressDialog(context);
                                    progress.Indeterminate = true;
                                    progress.SetProgressStyle(ProgressDialogStyle.Spinner);
                                    progress.SetMessage("Procesando, espere por favor...");
                                    progress.SetCancelable(false);
                                    progress.Show();
                                    import.GetImportacionMobileMovimientosAsync(this.usuario, crono.Muestra, Convert.ToString(pais));
                                    import.GetImportacionMobileMovimientosCompleted += SERVICE_GetImportacionMobileMovimientosCompleted;
                                }
                                else
                                {
                                    AvisoInformacion("No se puede volver a bajar los movimientos, los mismos deben estar en estado del 1 relevamiento o en estado DALVIREN.");
                                }
                            }
                            else
                            {
                                AvisoInformacion("No se Encontro el Cronograma.");
                            }
                        });
                        alert1.SetNegativeButton("Cancelar", (senderAlert, args) =>
                        {
                            return;
                        });
                        Dialog dialog1 = alert1.Create();
                        dialog1.Show();
                    }
                    // Survey download. bitacoraEncuesta is set so the shared logbook handler
                    // stores the reply as surveys. The request carries the visit's campaign and
                    // the user's country, not the sample.
                    if (arg1.Item.TitleFormatted.ToString().Trim().ToUpper() == fgral.ItemTRAERENCUESTAS().ToString())
                    {
                        string pais = fgral.GetUsuario(Convert.ToInt32(this.usuario)).Pais.ToString();
                        View v1 = context.LayoutInflater.Inflate(Resource.Layout.LayoutAlert, null);
                        Android.App.AlertDialog.Builder alert1 = new Android.App.AlertDialog.Builder(context);
                        alert1.SetView(v1);
                        alert1.SetTitle("Traer Encuestas.");
                        TextView tv_titulo = v1.FindViewById<TextView>(Resource.Id.txt_titulo);
                        TextView tv_mensaje = v1.FindViewById<TextView>(Resource.Id.txt_mensaje);
                        tv_titulo.SetText(("Maestro: " + crono.Muestra), TextView.BufferType.Editable);
                        tv_mensaje.SetText("Está seguro de bajar las encuestas?", TextView.BufferType.Editable);
                        alert1.SetPositiveButton("OK", (senderAlert, args) =>
                        {
                            // Set before the call starts, because the completion handler chooses
                            // its branch from this field.
                            bitacoraEncuesta = fgral.ItemEncuesta();
                            EntidadCronograma entidadCrono = fgral.GetCronogramaPorMuestra(crono.Muestra);
                            muestra = crono.Muestra;
                            if (entidadCrono != null)
                            {
                                com.dalviren.consumomasivo.ImportService.ImportService import = new com.dalviren.consumomasivo.ImportService.ImportService();
                                progress = new ProgressDialog(context);
                                progress.Indeterminate = true;
                                progress.SetProgressStyle(ProgressDialogStyle.Spinner);
                                progress.SetMessage("Procesando, espere por favor...");
                                progress.SetCancelable(false);
                                progress.Show();
                                import.GetImportacionMobileBitacoraAsync(entidadCrono.Campania, pais);
                                import.GetImportacionMobileBitacoraCompleted += SERVICE_GetImportacionMobileBitacoraCompleted;
                            }
                            else
                            {
                                AvisoInformacion("No se Encontro el Cronograma.");
                            }
                        });
                        alert1.SetNegativeButton("Cancelar", (senderAlert, args) =>
                        {
                            return;
                        });
                        Dialog dialog1 = alert1.Create();
                        dialog1.Show();
                    }
                    // Category download. It runs only when GetTotalesxCategoria reports more than
                    // zero categories for the visit; otherwise a message explains that the
                    // schedule has none.
                    if (arg1.Item.TitleFormatted.ToString().Trim().ToUpper() == fgral.ItemTRAERCATEGORIAS().ToString())
                    {
                        string pais = fgral.GetUsuario(Convert.ToInt32(this.usuario)).Pais.ToString();
                        View v1 = context.LayoutInflater.Inflate(Resource.Layout.LayoutAlert, null);
                        Android.App.AlertDialog.Builder alert1 = new Android.App.AlertDialog.Builder(context);
                        alert1.SetView(v1);
                        alert1.SetTitle("Traer Categorias.");
                        TextView tv_titulo = v1.FindViewById<TextView>(Resource.Id.txt_titulo);
                        TextView tv_mensaje = v1.FindViewById<TextView>(Resource.Id.txt_mensaje);
                        tv_titulo.SetText(("Maestro: " + crono.Muestra), TextView.BufferType.Editable);
                        tv_mensaje.SetText("Está seguro de bajar las categorías ?", TextView.BufferType.Editable);
                        alert1.SetPositiveButton("OK", (senderAlert, args) =>
                        {
                            EntidadCronograma entidadCrono = fgral.GetCronogramaPorMuestra(crono.Muestra);

                            int total = fgral.GetTotalesxCategoria(entidadCrono, string.Empty);
                            muestra = crono.Muestra;
                            if (entidadCrono != null)
                            {
                                if (total > 0)
                                {
                                    com.dalviren.consumomasivo.ImportService.ImportService import = new com.dalviren.consumomasivo.ImportService.ImportService();
                                    progress = new ProgressDialog(context);
                                    progress.Indeterminate = true;
                                    progress.SetProgressStyle(ProgressDialogStyle.Spinner);
                                    progress.SetMessage("Procesando, espere por favor...");
                                    progress.SetCancelable(false);
                                    progress.Show();
                                    // These are saved for
                                    // SERVICE_GetImportacionMobileCategoriasCompleted, which
                                    // deletes the local categories by these three ids before
                                    // loading the reply.
                                    campania = Convert.ToInt32(entidadCrono.Campania);
                                    cadena = Convert.ToInt32(entidadCrono.IdCadena);
                                    local = Convert.ToInt32(entidadCrono.IdLocaL);
                                    import.GetImportacionMobileCategoriasAsync(entidadCrono.Campania, entidadCrono.IdCadena, entidadCrono.IdLocaL, pais);
                                    import.GetImportacionMobileCategoriasCompleted += SERVICE_GetImportacionMobileCategoriasCompleted;
                                }
                                else
                                {
                                    AvisoInformacion("Este cronograma no cuenta con categorias para realizar.");
                                }
                            }
                            else
                            {
                                AvisoInformacion("No se Encontro el Cronograma.");
                            }
                        });
                        alert1.SetNegativeButton("Cancelar", (senderAlert, args) =>
                        {
                            return;
                        });
                        Dialog dialog1 = alert1.Create();
                        dialog1.Show();
                    }
                    // Download of second-survey movements. Unlike the first-survey entry, the
                    // country is read only after the state check passes.
                    if (arg1.Item.TitleFormatted.ToString().Trim().ToUpper() == fgral.ItemTRAERMOVIMIENTOS2RELEVA().ToString())
                    {
                        View v1 = context.LayoutInflater.Inflate(Resource.Layout.LayoutAlert, null);
                        Android.App.AlertDialog.Builder alert1 = new Android.App.AlertDialog.Builder(context);
                        alert1.SetView(v1);
                        alert1.SetTitle("Traer movimientos Segundo relevamiento.");
                        TextView tv_titulo = v1.FindViewById<TextView>(Resource.Id.txt_titulo);
                        TextView tv_mensaje = v1.FindViewById<TextView>(Resource.Id.txt_mensaje);
                        tv_titulo.SetText(("Maestro: " + crono.Muestra), TextView.BufferType.Editable);
                        tv_mensaje.SetText("Está seguro de bajar los movimientos ?", TextView.BufferType.Editable);
                        alert1.SetPositiveButton("OK", (senderAlert, args) =>
                        {
                            EntidadCronograma entidadCrono = fgral.GetCronogramaPorMuestra(crono.Muestra);
                            muestra = crono.Muestra;

                            if (entidadCrono != null)
                            {
                                // The second-survey download requires the visit to be in the
                                // second-survey state or the DALVIREN state; otherwise only a
                                // message is shown.
                                if (entidadCrono.Estado == fgral.EstadoReleva2() || entidadCrono.Estado == fgral.EstadoDALVIREN())
                                {
                                    decimal? pais = fgral.GetUsuario(Convert.ToInt32(this.usuario)).Pais;
                                    com.dalviren.consumomasivo.ImportService.ImportService import = new com.dalviren.consumomasivo.ImportService.ImportService();
                                    progress = new ProgressDialog(context);
                                    progress.Indeterminate = true;
                                    progress.SetProgressStyle(ProgressDialogStyle.Spinner);
                                    progress.SetMessage("Procesando, espere por favor...");
                                    progress.SetCancelable(false);
                                    progress.Show();
                                    import.GetMovimientosMobile2RelevamientoAsync(this.usuario, crono.Muestra, Convert.ToString(pais));
                                    import.GetMovimientosMobile2RelevamientoCompleted += SERVICE_GetMovimientosMobile2RelevamientoCompleted;
                                }
                                else
                                {
                                    AvisoInformacion("No se pueden bajar los movimientos, los mismos deben estar en estado del Segundo relevamiento o en estado DALVIREN.");
                                }
                            }
                            else
                            {
                                AvisoInformacion("No se Encontro el Cronograma.");
                            }
                        });
                        alert1.SetNegativeButton("Cancelar", (senderAlert, args) =>
                        {
                            return;
                        });
                        Dialog dialog1 = alert1.Create();
                        dialog1.Show();
                    }
                    // Re-upload entry. No confirmation is asked here because
                    // AbrirPopUpControlCierre shows its own. Errors raised while preparing it
                    // appear in an error dialog.
                    if (arg1.Item.TitleFormatted.ToString().Trim().ToUpper() == fgral.ItemREENVIARINFORMACIONGS1().ToString())
                    {
                        try
                        {
                            EntidadCronograma entidadCrono = fgral.GetCronogramaPorMuestra(crono.Muestra);
                            // The field is set before the call, since the export handlers read the
                            // field and not the parameter.
                            muestra = crono.Muestra;
                            if (entidadCrono != null)
                            {
                                AbrirPopUpControlCierre(muestra);
                            }
                            else
                            {
                                AvisoInformacion("No se encontro el Cronograma.");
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
                popup.DismissEvent += (s2, arg2) =>
                {
                };
                popup.Show();
            };
            // The stored delegate is the one attached, so the same delegate can be detached when
            // this view is bound to another row.
            imageItem.Click += opcionesPorFila[imageItem];

            imageItem.SetImageResource(Resource.Drawable.opciones);
            // Chain followed by the store in brackets. For example, chain X and store Y show as
            // X(Y).
            Cadena.SetText((item.DesCadena + "(" + item.DescLocal + ")"), TextView.BufferType.Editable);
            Muestra.SetText(item.Muestra, TextView.BufferType.Editable);

            FechaEjecucion.SetText(item.Fecha_Relgs1, TextView.BufferType.Normal);
            // The row's state code is resolved to its mobile state. Descripcion is shown in upper
            // case, and Valor decides the colour below.
            EntidadEstado estado = fgral.GetEstadoMobile(item.Estado);
            Estado.SetText(estado.Descripcion.ToUpper(), TextView.BufferType.Normal);
            // The status colour follows the mobile state value: started green, generated black,
            // surveying blue, first survey purple, second survey goldenrod, and every other value,
            // DALVIREN included, red.
            Estado.SetTextColor(estado.Valor == fgral.EstadoIniciado() ? Android.Graphics.Color.Green :
                                estado.Valor == fgral.EstadoGenerado() ? Android.Graphics.Color.Black :
                                estado.Valor == fgral.EstadoRelevando() ? Android.Graphics.Color.Blue :
                                estado.Valor == fgral.EstadoReleva1() ? Android.Graphics.Color.Purple :
                                estado.Valor == fgral.EstadoReleva2() ? Android.Graphics.Color.Goldenrod :
                                Android.Graphics.Color.Red);

            return view;
        }

        /// <summary>
        /// Picks the expense-report activity from the stored device type. Camera and tablet open
        /// RendicionGastos_Activity, and TC25 opens the TC25 variant. Camera is checked first, then
        /// TC25, then tablet. When no device is stored, or its type matches none of the three
        /// codes, nothing is opened.
        /// </summary>
        private void GetDispositivosRendicionGastos()
        {

            Intent mainIntent;
            EntidadMascara mascara = fgral.Get_Dispositivo();
            if (mascara != null)
            {
                if (mascara.tipo.ToString().ToUpper() == this.Camara)
                {
                    mainIntent = new Intent(context, typeof(Activity_RendicionGastos.RendicionGastos_Activity));
                    mainIntent.PutExtra("iduser", this.usuario);
                    mainIntent.PutExtra("tipo", this.tipo);
                    mainIntent.PutExtra("perfil", this.perfil);
                    // muestra holds the sample of the last row action, or the empty string if no
                    // action has run yet.
                    mainIntent.PutExtra("muestra", muestra);
                    mainIntent.PutExtra("proveedor", this.proveedor.ToString());
                    mainIntent.PutExtra("dispositivo", mascara.tipo.ToString().ToUpper());
                    context.StartActivity(mainIntent);
                    return;
                }
                if (mascara.tipo.ToString().ToUpper() == this.Tc25)
                {
                    mainIntent = new Intent(context, typeof(Activity_RendicionGastos.RendicionGastos_TC25_Activity));
                    mainIntent.PutExtra("iduser", this.usuario);
                    mainIntent.PutExtra("tipo", this.tipo);
                    mainIntent.PutExtra("perfil", this.perfil);
                    mainIntent.PutExtra("muestra", muestra);
                    mainIntent.PutExtra("proveedor", this.proveedor.ToString());
                    mainIntent.PutExtra("dispositivo", mascara.tipo.ToString().ToUpper());
                    context.StartActivity(mainIntent);
                    return;
                }
                if(mascara.tipo.ToString().ToUpper() == this.Tablet)
                {
                    mainIntent = new Intent(context, typeof(Activity_RendicionGastos.RendicionGastos_Activity));
                    mainIntent.PutExtra("iduser", this.usuario);
                    mainIntent.PutExtra("tipo", this.tipo);
                    mainIntent.PutExtra("perfil", this.perfil);
                    mainIntent.PutExtra("muestra", muestra);
                    mainIntent.PutExtra("proveedor", this.proveedor.ToString());
                    mainIntent.PutExtra("dispositivo", mascara.tipo.ToString().ToUpper());
                    context.StartActivity(mainIntent);
                }
            }
        }

        /// <summary>
        /// Confirms and runs the upload of a sample to DALVIREN. On OK it shows the spinner, reads
        /// the store's survey count and validates the local data. When every check passes, it sends
        /// the export list asynchronously, and the spinner stays up until an export handler closes
        /// it. A failed validation closes the spinner and lists the messages built by
        /// DevolverMensaje.
        /// </summary>
        public void AbrirPopUpControlCierre(string muestra)
        {
            EntidadLstValidacion lstValidacion = new EntidadLstValidacion();
            string output2 = string.Empty;
            View v1 = context.LayoutInflater.Inflate(Resource.Layout.LayoutAlertCierre, null);
            Android.App.AlertDialog.Builder alert1 = new Android.App.AlertDialog.Builder(context);
            alert1.SetView(v1);
            alert1.SetTitle("Control y Cierre");
            TextView tv_titulo = v1.FindViewById<TextView>(Resource.Id.txt_titulo);
            TextView tv_mensaje = v1.FindViewById<TextView>(Resource.Id.txt_mensaje_cierre);
            tv_titulo.SetText(("Maestro: " + muestra), TextView.BufferType.Editable);
            tv_mensaje.SetText("Está seguro de realizar la subida del Maestro a DALVIREN?", TextView.BufferType.Editable);
            alert1.SetPositiveButton("OK", (senderAlert, args) =>
            {
                try
                {
                    progress = new ProgressDialog(context);
                    progress.Indeterminate = true;
                    progress.SetProgressStyle(ProgressDialogStyle.Spinner);
                    progress.SetMessage("Procesando, espere por favor...");
                    progress.SetCancelable(false);
                    progress.Show();

                    // The parameter muestra shadows the field. The export handlers use the field,
                    // which the menu entry sets to this same value before calling here.
                    EntidadCronograma cronograma = fgral.GetCronogramaPorMuestra(muestra);
                    EntidadLocal local = fgral.GetLocal(Convert.ToInt32(cronograma.IdLocaL));
                    // The survey count comes from the store record, not from the schedule, and is
                    // sent with the export list.
                    cantidadEncuestas = local.ENCUESTAS;
                    if (cronograma.EstadoPrimerRelevamiento != fgral.EstadoRelevaCerrado())
                    {
                        lstValidacion = fgral.ValidarInformacionSubir(muestra, this.fgral.PerfilProveedor());
                        // All eleven validation results must read exactly OK. A single failing
                        // check stops the upload.
                        if ((lstValidacion.Categoria == "OK") && (lstValidacion.Imagenes == "OK") && (lstValidacion.MovimientosCuasifaltantes == "OK") && (lstValidacion.MovimientosFaltantes == "OK") && (lstValidacion.MovimientosFrentes == "OK") && (lstValidacion.MovimientosNoEncontrados == "OK") && (lstValidacion.MovimientosNoLeidos == "OK") && (lstValidacion.MovimientosPrecios == "OK") && (lstValidacion.MovimientosLotes == "OK") && (lstValidacion.MovimientosVencimientos == "OK") && (lstValidacion.Encuesta == "OK"))
                        {
                            com.dalviren.consumomasivo.ExportService.ListaMobileExportacion listaMovilExp = new com.dalviren.consumomasivo.ExportService.ListaMobileExportacion();
                            listaMovilExp = fgral.GetListaMobileExportacion(muestra, Convert.ToInt32(this.usuario), cantidadEncuestas);
                            ws_exportacion.PutExportacionMobileAsync(listaMovilExp);
                            // Detaching before attaching keeps exactly one subscription on the
                            // shared proxy, however many uploads are started.
                            ws_exportacion.PutExportacionMobileCompleted -= ws_exportacion_PutExportacionMobileCompleted;
                            ws_exportacion.PutExportacionMobileCompleted += ws_exportacion_PutExportacionMobileCompleted;
                        }
                        else
                        {
                            // On failed validation the spinner is closed here, because no reply
                            // will arrive to close it.
                            progress.Dismiss();
                            string mensajes = fgral.DevolverMensaje(lstValidacion);
                            AvisoInformacion(mensajes);
                        }
                    }
                    else
                    {
                        lstValidacion = fgral.ValidarInformacionSubir(muestra, this.fgral.PerfilProveedor());
                        if ((lstValidacion.Categoria == "OK") && (lstValidacion.Imagenes == "OK") && (lstValidacion.MovimientosCuasifaltantes == "OK") && (lstValidacion.MovimientosFaltantes == "OK") && (lstValidacion.MovimientosFrentes == "OK") && (lstValidacion.MovimientosNoEncontrados == "OK") && (lstValidacion.MovimientosNoLeidos == "OK") && (lstValidacion.MovimientosPrecios == "OK") && (lstValidacion.MovimientosLotes == "OK") && (lstValidacion.MovimientosVencimientos == "OK") && (lstValidacion.Encuesta == "OK"))
                        {
                            com.dalviren.consumomasivo.ExportService.ListaMobileExportacion listaMovilExp = new com.dalviren.consumomasivo.ExportService.ListaMobileExportacion();
                            listaMovilExp = fgral.GetListaMobileExportacion(muestra, Convert.ToInt32(this.usuario), cantidadEncuestas);
                            ws_exportacion.PutExportacionMobileAsync(listaMovilExp);
                            ws_exportacion.PutExportacionMobileCompleted -= ws_exportacion_PutExportacionMobileCompleted;
                            ws_exportacion.PutExportacionMobileCompleted += ws_exportacion_PutExportacionMobileCompleted;
                        }
                        else
                        {
                            progress.Dismiss();
                            string mensajes = fgral.DevolverMensaje(lstValidacion);
                            AvisoInformacion(mensajes);
                        }
                    }
                }
                catch (Exception error)
                {
                    // Any exception while preparing the upload, such as a schedule or store lookup
                    // failing, closes the spinner and is shown as an error.
                    this.progress.Dismiss();
                    AvisoError(error.Message.ToString());
                }
                finally
                {
                    GC.Collect();
                }
            });
            alert1.SetNegativeButton("Cancelar", (senderAlert, args) =>
            {
                return;
            });
            Dialog dialog1 = alert1.Create();
            dialog1.Show();
        
        }

        /// <summary>
        /// Handles the server's reply to the data upload. On OK it updates the visit's states as
        /// the profile requires, then sends each stored image as its own request; an empty image
        /// list ends the export at once. Any other reply, or an exception, closes the spinner and
        /// shows an error dialog.
        /// </summary>
        private void ws_exportacion_PutExportacionMobileCompleted(object sender, com.dalviren.consumomasivo.ExportService.PutExportacionMobileCompletedEventArgs e)
        {
            EntidadCronograma cronoabuscar = new EntidadCronograma();

            try
            {
                // Reading Result rethrows when the call failed or was cancelled, so a transport
                // error ends in the catch below.
                Ws_Respuesta = e.Result;

                if (Ws_Respuesta == "OK")
                {
                    // One random number is the session id shared by every image request of this
                    // upload.
                    string numAleatorio = fgral.NumAleatorio().ToString();
                    string usuarioID = fgral.GetUsuario(Convert.ToInt32(this.usuario)).idUser.ToString().Trim();

                    // A profile that has the first survey and not the second ends the visit here:
                    // it goes to DALVIREN and the first survey is closed.
                    if (fgral.GetFuncionesXPerfilFuncion(fgral.MenuReleva1()).Descripcion == fgral.MenuReleva1() 
                        && fgral.GetFuncionesXPerfilFuncion(fgral.MenuReleva2()).Descripcion == null)
                    {
                        fgral.SetEstadoCronograma(fgral.EstadoDALVIREN(), muestra);
                        fgral.SetEstadoCierreControl(fgral.EstadoCierreyControlFinalizado(), muestra);
                        fgral.SetEstadoRelevamiento(fgral.EstadoRelevaCerrado(), muestra, fgral.PrimerRelevamiento());
                    }
                    // With both surveys on the profile, an upload made after the first survey is
                    // finished, or closed while the second has just started, counts as the close of
                    // the first survey (as GetListaMobileExportacion sends it), and the visit goes
                    // back to the first-survey state; any other combination closes the second
                    // survey and moves the visit to DALVIREN.
                    if (fgral.GetFuncionesXPerfilFuncion(fgral.MenuReleva1()).Descripcion == fgral.MenuReleva1() && fgral.GetFuncionesXPerfilFuncion(fgral.MenuReleva2()).Descripcion == fgral.MenuReleva2())
                    {
                        // The schedule is read fresh, so the states compared here are the ones
                        // stored before this reply.
                        cronoabuscar = fgral.GetCronogramaPorMuestra(muestra);

                        if (cronoabuscar.EstadoPrimerRelevamiento == fgral.EstadoRelevaFinalizado() || (cronoabuscar.EstadoPrimerRelevamiento == fgral.EstadoRelevaCerrado() 
                            && cronoabuscar.EstadoSegundoRelevamiento == fgral.EstadoRelevaIniciado()))
                        {
                            fgral.SetEstadoCronograma(fgral.EstadoReleva1(), muestra);
                            fgral.SetEstadoCierreControl(fgral.EstadoCierreyControlFinalizado(), muestra);
                            fgral.SetEstadoRelevamiento(fgral.EstadoRelevaCerrado(), muestra, fgral.PrimerRelevamiento());
                        }
                        else
                        {
                            fgral.SetEstadoCronograma(fgral.EstadoDALVIREN(), muestra);
                            fgral.SetEstadoCierreControl(fgral.EstadoCierreyControlFinalizado(), muestra);
                            fgral.SetEstadoRelevamiento(fgral.EstadoRelevaCerrado(), muestra, fgral.SegundoRelevamiento());
                        }
                    }

                    // When neither profile condition above holds, no state is changed, but the
                    // images are still sent.
                    IList<EntidadImagenes> lstImgenes = fgral.GetImagenes(muestra);
                    if (lstImgenes.Count > 0)
                    {
                        foreach (EntidadImagenes o in lstImgenes)
                        {                       

                            com.dalviren.consumomasivo.ExportService.ListaMobileImagenes listaImagen = new com.dalviren.consumomasivo.ExportService.ListaMobileImagenes();
                            var viewImagen = new com.dalviren.consumomasivo.ExportService.ViewImagenes()
                            {
                                Campaña = o.Campaña.ToString(),
                                Muestra = o.Muestra.ToString(),
                                Observacion = o.Observacion == null ? string.Empty : o.Observacion.ToString(),
                                Tipo = o.Tipo,
                                NombreFile = o.NombreFile,
                                Gtin = o.Gtin == null ? string.Empty : o.Gtin,
                                Proveedor = o.Proveedor == null ? string.Empty : o.Proveedor,
                                Archivo = o.Archivo
                            };

                            listaImagen.Mobile_Imagen = viewImagen;
                            // Every request carries the total count. For example, three images
                            // give three requests, each with cantidadImagenes 3, next to the same
                            // session and user ids.
                            listaImagen.cantidadImagenes = lstImgenes.Count.ToString();
                            listaImagen.idSession = numAleatorio;
                            listaImagen.idUsuario = usuarioID;
                            // The requests are started one after another without waiting. Replies
                            // arrive through the image handler, which ignores OK and acts on the
                            // final reply.
                            ws_exportacion.PutExportacionImagenesMobileAsync(listaImagen);
                            // Detached and reattached inside the loop so the shared proxy keeps a
                            // single image handler, whatever the image count.
                            ws_exportacion.PutExportacionImagenesMobileCompleted -= ws_exportacion_PutExportacionMobileImageCompleted;
                            ws_exportacion.PutExportacionImagenesMobileCompleted += ws_exportacion_PutExportacionMobileImageCompleted;
                        }
                    }
                    else
                    {
                        // With no images, the upload is complete once the data reply is OK, so the
                        // spinner closes here.
                        progress.Dismiss();
                        AvisoFinalizacionExportacion("Se ha Exportado satisfactoriamente la información a DALVIREN.");
                    }
                }
                else
                {
                    // Any reply other than OK is shown verbatim in an error dialog, and no state
                    // is changed.
                    progress.Dismiss();
                    Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(context);
                    alert.SetTitle("Error");
                    alert.SetMessage(Ws_Respuesta);
                    alert.SetNegativeButton("Cerrar", (senderAlert2, args2) =>
                    {
                        return;
                    });
                    Dialog diag = alert.Create();
                    diag.Show();
                }
            }
            catch (Exception error)
            {
                progress.Dismiss();
                Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(context);
                alert.SetTitle("Error");
                alert.SetMessage(error.Message);
                alert.SetNegativeButton("Cerrar", (senderAlert2, args2) =>
                {
                    return;
                });
                Dialog diag = alert.Create();
                diag.Show();
            }
            finally
            {
                GC.Collect();
            }
        }

        /// <summary>
        /// The reply "OK" is ignored while images remain; only the reply the server gives once the
        /// whole image set has arrived closes the spinner and reports success, and any other reply
        /// closes it and is shown as an error.
        /// </summary>
        private void ws_exportacion_PutExportacionMobileImageCompleted(object sender, com.dalviren.consumomasivo.ExportService.PutExportacionImagenesMobileCompletedEventArgs e)
        {
            try
            {
                Ws_Respuesta = e.Result;
                if (Ws_Respuesta == "Finalizar")
                {
                    progress.Dismiss();
                    AvisoFinalizacionExportacion("Se ha Exportado satisfactoriamente la información a DALVIREN.");
                }
                else if (Ws_Respuesta != "OK")
                {
                    progress.Dismiss();
                    AvisoError(Ws_Respuesta);
                }
            }
            catch (Exception error)
            {
                // A failed image call surfaces when Result is read and is reported here.
                progress.Dismiss();
                Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(context);
                alert.SetTitle("Error");
                alert.SetMessage(error.Message);
                alert.SetNegativeButton("Cerrar", (senderAlert2, args2) =>
                {
                    return;
                });
                Dialog diag = alert.Create();
                diag.Show();
            }
            finally
            {
                GC.Collect();
            }
        }

        /// <summary>
        /// Shows the success message. Closing it starts CronogramaActivity again with the same
        /// user, type, profile, sample and device extras, and finishes this activity together with
        /// those below it in its task, so the schedule is rebuilt from the updated local data.
        /// </summary>
        public void AvisoFinalizacionExportacion(string mensaje)
        {
            Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(context);
            alert.SetTitle("Información");
            alert.SetMessage(mensaje);
            alert.SetNegativeButton("Cerrar", (senderAlert1, args1) =>
            {
                Intent mainIntent = new Intent(context, typeof(CronogramaActivity));
                mainIntent.PutExtra("iduser", usuario);
                mainIntent.PutExtra("tipo", tipo);
                mainIntent.PutExtra("perfil", perfil);
                mainIntent.PutExtra("muestra", muestra);
                mainIntent.PutExtra("dispositivo", dispositivo);
                context.StartActivity(mainIntent);
                context.FinishAffinity();
            });
            Dialog dialog = alert.Create();
            dialog.Show();
        }

        /// <summary>
        /// Error dialog with a single Cerrar button that only closes it.
        /// </summary>
        public void AvisoError(string error)
        {
            Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(context);
            alert.SetTitle("Error");
            alert.SetMessage((error).ToString());
            alert.SetNegativeButton("Cerrar", (senderAlert, args) =>
            {
                return;
            });
            Dialog dialog = alert.Create();
            dialog.Show();
        }

        /// <summary>
        /// Row count is the size of items, fixed after construction.
        /// </summary>
        public override int Count
        {
            get { return items.Count(); }
        }
        public void Aviso()
        {
        }

        /// <summary>
        /// Information dialog with a single Cerrar button that only closes it. Most outcomes of the
        /// menu actions and import handlers are reported through it.
        /// </summary>
        public void AvisoInformacion(string mensaje)
        {
            Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(context);
            alert.SetTitle("Información");
            alert.SetMessage(mensaje);
            alert.SetNegativeButton("Cerrar", (senderAlert, args) =>
            {
                return;
            });
            Dialog dialog = alert.Create();
            dialog.Show();
        }

        #region Service


        /// <summary>
        /// Handles the reply to the second-survey movements download. OK deletes the user's stored
        /// movements of the sample, loads the new ones flagged as second survey and, if loading
        /// succeeds, moves the visit into the second survey. CLOSE deletes the stored movements,
        /// reports there is nothing to download and keeps the states. Any other reply is shown, and
        /// the visit is still set to the second-survey state with that survey marked finished. A
        /// null result changes nothing.
        /// </summary>
        private void SERVICE_GetMovimientosMobile2RelevamientoCompleted(object sender, com.dalviren.consumomasivo.ImportService.GetMovimientosMobile2RelevamientoCompletedEventArgs e)
        {
            // Each import handler opens its own connection and closes it in finally, whatever the
            // outcome.
            SQLite.SQLiteConnection db = contexto.CreateDB();
            try
            {
                if (e.Result != null)
                {
                    // Looked up by the muestra field set when the action started. Both the OK
                    // branch and the fallback branch write to this record.
                    EntidadCronograma c = fgral.GetCronogramaPorMuestra(muestra);
                    if (e.Result.Resultado == "OK")
                    {
                        string resultado = fgral.EliminarRegistrosMovimientos(usuario, muestra);
                        if (resultado == "OK")
                        {
                            List<com.dalviren.consumomasivo.ImportService.Movimientos> lst = e.Result.Mobile_Movimientos.ToList();
                            string deuvuelve = fgral.CargarMovimientosRALLEVAN(lst, fgral.SegundoRelevamiento());
                            if (deuvuelve == "OK")
                            {                                
                                // A successful load opens the second survey, closes the first,
                                // starts automatic reason assignment and sets the overall state to
                                // the second survey.
                                c.EstadoSegundoRelevamiento = fgral.EstadoRelevaIniciado();
                                c.EstadoPrimerRelevamiento = fgral.EstadoRelevaCerrado();
                                c.EstadoAsignacionMotivosAutomaticos = fgral.EstadoAsignacionMotivosIniciado();
                                c.Estado = fgral.EstadoReleva2();
                                db.Update(c);
                                AvisoInformacion("Se han importado todos los movimientos correctamente.");
                            }
                            else
                            {
                                AvisoInformacion(deuvuelve);
                            }
                        }
                        else
                        {
                            AvisoInformacion(resultado);
                        }
                    }
                    else if (e.Result.Resultado == "CLOSE")
                    {
                        string resultado = fgral.EliminarRegistrosMovimientos(usuario, muestra);
                        if (resultado == "OK")
                        {
                            AvisoInformacion("No hay movimientos para bajar.");
                        }
                        else
                        {
                            AvisoInformacion(resultado);
                        }
                    }
                    else
                    {
                        // The reply text is shown, yet the record is still written: second survey
                        // finished, first closed, overall state second survey.
                        AvisoInformacion(e.Result.Resultado);
                        c.EstadoSegundoRelevamiento = fgral.EstadoRelevaFinalizado();
                        c.EstadoPrimerRelevamiento = fgral.EstadoRelevaCerrado();
                        c.EstadoAsignacionMotivosAutomaticos = fgral.EstadoAsignacionMotivosIniciado();
                        c.Estado = fgral.EstadoReleva2();
                        db.Update(c);
                    }
                }

            }
            catch (Exception error)
            {
                progress.Dismiss();
                AvisoInformacion((error.Message).ToString());
            }
            finally
            {
                // The spinner is dismissed here on every path, including after the catch has
                // already dismissed it.
                progress.Dismiss();
                db.Close();
            }
        }

        /// <summary>
        /// Handles the reply to the first-survey movements download. OK replaces the stored
        /// movements of the user and sample with the downloaded ones flagged as first survey and,
        /// on success, reopens the first survey. Any other reply is only shown. A null result
        /// changes nothing.
        /// </summary>
        private void SERVICE_GetImportacionMobileMovimientosCompleted(object sender, com.dalviren.consumomasivo.ImportService.GetImportacionMobileMovimientosCompletedEventArgs e)
        {
            SQLite.SQLiteConnection db = contexto.CreateDB();
            try
            {
                if (e.Result != null)
                {
                    if (e.Result.Resultado == "OK")
                    {
                        string resultado = fgral.EliminarRegistrosMovimientos(usuario, muestra);
                        if (resultado == "OK")
                        {
                            List<com.dalviren.consumomasivo.ImportService.Movimientos> lst = e.Result.Mobile_Movimientos.ToList();
                            string deuvuelve = fgral.CargarMovimientosRALLEVAN(lst, fgral.PrimerRelevamiento());
                            // Runs whether or not loading the movements succeeded.
                            fgral.RelacionarMovimientos_Cuas_Frente_Prec();
                            if (deuvuelve == "OK")
                            {
                                EntidadCronograma crono = fgral.GetCronogramaPorMuestra(muestra);
                                // A successful load sets the first survey to started, marks the
                                // second finished and sets the overall state to the first survey.
                                crono.EstadoPrimerRelevamiento = fgral.EstadoRelevaIniciado();
                                crono.EstadoSegundoRelevamiento = fgral.EstadoRelevaFinalizado();
                                crono.Estado = fgral.EstadoReleva1();
                                db.Update(crono);
                                AvisoInformacion("Se han importado todos los movimientos correctamente.");
                            }
                            else
                            {
                                AvisoInformacion(deuvuelve);
                            }
                        }
                        else
                        {
                            AvisoInformacion(resultado);
                        }
                    }
                    else
                    {
                        AvisoInformacion(e.Result.Resultado);
                    }
                }

            }
            catch (Exception error)
            {
                progress.Dismiss();
                AvisoInformacion((error.Message).ToString());
            }
            finally
            {
                progress.Dismiss();
                db.Close();
            }
        }

        /// <summary>
        /// Handles the reply to the category download. OK deletes the local categories of the saved
        /// campaign, chain and store, loads the downloaded ones and, on success, marks category
        /// surveying as started on the schedule found by muestra. Other replies are only shown.
        /// </summary>
        private void SERVICE_GetImportacionMobileCategoriasCompleted(object sender, com.dalviren.consumomasivo.ImportService.GetImportacionMobileCategoriasCompletedEventArgs e)
        {
            SQLite.SQLiteConnection db = contexto.CreateDB();
            try
            {
                if (e.Result != null)
                {
                    if (e.Result.Resultado == "OK")
                    {
                        // Uses the ids saved before the call, not values from the reply, to decide
                        // which categories to delete.
                        string result = fgral.EliminarRegistrosCategorias(campania, cadena, local);
                        if (result == "OK")
                        {
                            List<com.dalviren.consumomasivo.ImportService.Mob_RelevamientoCat2> lst = e.Result.Mobile_Categorias.ToList();
                            string devuelve = fgral.CargarFrenteCategoriaRALLEVAN(lst);
                            if (devuelve == "OK")
                            {
                                EntidadCronograma crono = fgral.GetCronogramaPorMuestra(muestra);
                                crono.EstadoRelevaCategoria = fgral.EstadoRelevaxCategoriaIniciado();
                                db.Update(crono);
                                AvisoInformacion("Se han importado todas las categorías correctamente.");
                            }
                            else
                            {
                                AvisoInformacion(devuelve);
                            }
                        }
                        else
                        {
                            AvisoInformacion(result);
                        }
                    }
                    else
                    {
                        AvisoInformacion(e.Result.Resultado);
                    }
                }

            }
            catch (Exception error)
            {
                progress.Dismiss();
                AvisoInformacion((error.Message).ToString());
            }
            finally
            {
                progress.Dismiss();
                db.Close();
            }
        }

        /// <summary>
        /// Handles the reply to the survey or logbook download. The branch is chosen by
        /// bitacoraEncuesta, set when the action started. Each branch deletes the sample's stored
        /// entries, loads the downloaded headers and details, and on success marks its own state on
        /// the schedule as started. A non-OK reply is only shown.
        /// </summary>
        private void SERVICE_GetImportacionMobileBitacoraCompleted(object sender, com.dalviren.consumomasivo.ImportService.GetImportacionMobileBitacoraCompletedEventArgs e)
        {
            SQLite.SQLiteConnection db = contexto.CreateDB();
            try
            {
                if (e.Result != null)
                {
                    if (e.Result.Resultado == "OK")
                    {
                        #region Encuesta

                        // Both loads run even if the header load fails, and success needs both to
                        // return OK; otherwise a fixed failure message replaces their replies.
                        if (bitacoraEncuesta == fgral.ItemBitacora())
                        {
                            string resultado = fgral.EliminarRegistrosBitacora(muestra);
                            if (resultado == "OK")
                            {
                                List<com.dalviren.consumomasivo.ImportService.Mob_EncuestaCabecera> lstEncuestaCabecera = e.Result.Mobile_Cabecera.ToList();
                                List<com.dalviren.consumomasivo.ImportService.Mob_EncuestaDetalle> lstEncuestaDetalle = e.Result.Mobile_Detalle.ToList();

                                string deuvuelveCabecera = fgral.CargarEncuestaCabeceraRALLEVAN(lstEncuestaCabecera);
                                string deuvuelveDetalle = fgral.CargarEncuestaDetalleRALLEVAN(lstEncuestaDetalle);

                                if (deuvuelveCabecera == "OK" && deuvuelveDetalle == "OK")
                                {
                                    EntidadCronograma crono = fgral.GetCronogramaPorMuestra(muestra);
                                    crono.EstadoBitacora = fgral.EstadoBitacoraIniciado();
                                    db.Update(crono);
                                    AvisoInformacion("Se han importado todas las Bitácoras correctamente.");
                                }
                                else
                                {
                                    AvisoInformacion("No se pudieron bajar correctamente las Bitácoras.");
                                }
                            }
                            else
                            {
                                AvisoInformacion(resultado);
                            }
                        }
                        else if (bitacoraEncuesta == fgral.ItemEncuesta())
                        {
                            string resultado = fgral.EliminarRegistrosBitacora(muestra);
                            if (resultado == "OK")
                            {
                                List<com.dalviren.consumomasivo.ImportService.Mob_EncuestaCabecera> lstEncuestaCabecera = e.Result.Mobile_Cabecera.ToList();
                                List<com.dalviren.consumomasivo.ImportService.Mob_EncuestaDetalle> lstEncuestaDetalle = e.Result.Mobile_Detalle.ToList();

                                string deuvuelveCabecera = fgral.CargarEncuestaCabeceraRALLEVAN(lstEncuestaCabecera);
                                string deuvuelveDetalle = fgral.CargarEncuestaDetalleRALLEVAN(lstEncuestaDetalle);

                                if (deuvuelveCabecera == "OK" && deuvuelveDetalle == "OK")
                                {
                                    EntidadCronograma crono = fgral.GetCronogramaPorMuestra(muestra);
                                    crono.EstadoEncuesta = fgral.EstadoEncuestaIniciado();
                                    db.Update(crono);
                                    AvisoInformacion("Se han importado todas las Encuestas correctamente.");
                                }
                                else
                                {
                                    AvisoInformacion("No se pudieron bajar correctamente las Encuestas.");
                                }
                            }
                            else
                            {
                                AvisoInformacion(resultado);
                            }
                        }
                        else
                        {
                            AvisoInformacion("La variable local BitacoraEncuesta no tiene valor asignado. Avise a Sistemas. ");
                        }

                        #endregion Encuesta
                    }
                    else
                    {
                        AvisoInformacion(e.Result.Resultado);
                    }
                }

            }
            catch (Exception error)
            {
                progress.Dismiss();
                AvisoInformacion((error.Message).ToString());
            }
            finally
            {
                progress.Dismiss();
                db.Close();
            }
        }
        #endregion

    }
}
