/*
 * Runs the daily expense-report screen for the stores assigned for today. OnCreate sets the date
 * to today, loads the distinct store labels for that date and hands them to ArmarAdpatador. Each
 * spinner selection reloads the route list, status, kilometres and the session id kept in
 * idsessionrelaciontiendagrupo. The save button, the photo, observation and delete-ticket menu
 * items, and the upload handlers all read that id. Saving checks the kilometres, counts the ticket
 * images, asks for confirmation and sends the report asynchronously. Its completion handler marks
 * the store as sent and then uploads each image, and the image handler ends the flow on the reply
 * "Finalizar".
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views.InputMethods;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System.Web;
using Android.Graphics.Drawables;
using Android.Graphics;
using com.dalviren.consumomasivo.Funciones_Genericas;
using Android.Text;
using com.dalviren.consumomasivo.Activity_Cronograma;
using System.IO;
using Android.Database;
using com.dalviren.consumomasivo.Context;
using com.dalviren.consumomasivo.Entidades;
using com.dalviren.consumomasivo.ExportService;
using Android.Support.V4.Content;
using Android.Support.V4.App;
using Environment = System.Environment;
using Path = System.IO.Path;
using Context = Android.Content.Context;
using Android.Media;
using Android.Views.Animations;
using Java.Util.Concurrent;
using com.dalviren.consumomasivo.Activity_CapturaFoto;
using static Android.Widget.AdapterView;

namespace com.dalviren.consumomasivo.Activity_RendicionGastos
{
    [Activity(Label = "Consumo Masivo", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class RendicionGastos_Activity : Activity
    {
        /// <summary>
        /// Distinct store labels for the report date. The text of a label before its first '-' is
        /// taken as the store id for every lookup.
        /// </summary>
        private List<String> _lsttiendas;

        /// <summary>
        /// Last item picked in the store spinner; its text is copied into _tienda.
        /// </summary>
        private object objTienda;

        private string tipo = string.Empty;
        private string iduser = string.Empty;

        private string muestra = string.Empty;

        private string local = string.Empty;

        private string perfil = string.Empty;

        public string proveedor = string.Empty;
        public string titulo = string.Empty;

        private string aplica = string.Empty;

        /// <summary>
        /// Text of the selected store label. It is read again when the report upload completes, to
        /// mark that store as sent.
        /// </summary>
        private string _tienda = string.Empty;

        private string observacion = string.Empty;

        DataContext contexto = new DataContext();

        FuncionesGrales fnGrales = new FuncionesGrales();

        private ImageButton btnGuardarRendicion;

        private ImageButton _MenuOpciones;

        private TextView lblestado;
        private TextView observaciones;


        private EditText fechaRendicion;

        private EditText _kmrecorrido;

        EditText importevarios;

        private AdapterDetRecorridos listAdapterRecorrido;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            Window.SetFlags(WindowManagerFlags.KeepScreenOn, WindowManagerFlags.KeepScreenOn);

            // Extras that are absent come back null. iduser is later passed through
            // Convert.ToInt32, so it must hold digits or be null (null gives 0).
            tipo = Intent.GetStringExtra("tipo");
            iduser = Intent.GetStringExtra("iduser");
            perfil = Intent.GetStringExtra("perfil");
            muestra = Intent.GetStringExtra("muestra");
            proveedor = Intent.GetStringExtra("proveedor");

            ActionBar.SetDisplayShowHomeEnabled(false);
            ActionBar.SetDisplayShowTitleEnabled(true);
            ActionBar.SetBackgroundDrawable(new ColorDrawable(Color.ParseColor("#FF8200")));
            ActionBar.SetDisplayHomeAsUpEnabled(true);

            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.rendiciongasto_activity);

            //Control
            lblestado = FindViewById<TextView>(Resource.Id.lblestado);
            btnGuardarRendicion = FindViewById<ImageButton>(Resource.Id.btnGuardarRendicion);

            //DESARROLLO
            fechaRendicion = FindViewById<EditText>(Resource.Id.txtfecharendicion);
            _kmrecorrido = FindViewById<EditText>(Resource.Id.txtKmRecorridos);
            _MenuOpciones = FindViewById<ImageButton>(Resource.Id.btnMenuOpcionesRendicionGasto);

            btnGuardarRendicion.Click += BtnGuardarRendicion_Click;
            // The slashes are quoted so they stay '/' whatever the culture's date separator. The
            // same text is the key for the store, route, status and kilometre lookups.
            fechaRendicion.Text = DateTime.Today.ToString("dd'/'MM'/'yyyy");

            _lsttiendas = null;
            // Distinct drops repeated labels, so each store appears once in the spinner.
            _lsttiendas = fnGrales.GetTiendasRALLEVAN(fechaRendicion.Text).Distinct().ToList();

            // With no stores, the spinner gets no adapter and no selection happens. The session id
            // therefore stays empty.
            if (_lsttiendas.Count > 0)
            {
                ArmarAdpatador(fechaRendicion.Text, _lsttiendas);
            }
            else
            {
                lblestado.Text = string.Empty;
                _kmrecorrido.Text = "";
                AvisoInformacion("No hay tiendas asignadas.");
            }

            // A new PopupMenu is built on every tap, so the item handlers below belong only to
            // that menu instance.
            _MenuOpciones.Click += (sender, arg) =>
            {
                PopupMenu menu = new PopupMenu(this, _MenuOpciones);
                menu.Inflate(Resource.Menu.menu_opciones_home);

                menu.MenuItemClick += (s1, arg1) =>
                {
                    // Items are matched by their trimmed, upper-cased title against the values
                    // from FuncionesGrales. Each branch reads idsessionrelaciontiendagrupo at tap
                    // time, so it uses the store selected at that moment.
                    if (arg1.Item.TitleFormatted.ToString().Trim().ToUpper() == fnGrales.ItemFoto().ToString())
                    {
                        Intent myIntent = new Intent(this, typeof(CapturaFotoActivity));
                        // These extras tell the capture screen to store the photo as an expense
                        // ticket of the current session.
                        myIntent.PutExtra("clase", fnGrales.TipoRendicionGasto());
                        myIntent.PutExtra("iduser", iduser);
                        myIntent.PutExtra("RendicionGasto", "SI");
                        myIntent.PutExtra("idsessionrelaciontiendagrupo", idsessionrelaciontiendagrupo);
                        StartActivity(myIntent);
                    }

                    if (arg1.Item.TitleFormatted.ToString().Trim().ToUpper() == fnGrales.ItemObservacion().ToString())
                    {
                        AbrirPopUpObservacionesRendicionGasto(idsessionrelaciontiendagrupo);
                    }

                    if (arg1.Item.TitleFormatted.ToString().Trim().ToUpper() == fnGrales.ItemEliminarTicket().ToString())
                    {
                        AbrirPopUpEliminarTickets(idsessionrelaciontiendagrupo);
                    }
                };

                menu.DismissEvent += (s2, arg2) =>
                {
                };

                menu.Show();
            };
        }

        /// <summary>
        /// Opens a dialog to edit the observation and miscellaneous amount saved for a session. The
        /// OK button saves both through FuncionesGrales.
        /// </summary>
        public void AbrirPopUpObservacionesRendicionGasto(string idsessionrelacion)
        {
            try
            {
                View view = LayoutInflater.Inflate(Resource.Layout.custom_layout_observacionfotoitem, null);
                AlertDialog.Builder alert = new AlertDialog.Builder(this);
                alert.SetView(view);
                alert.SetTitle("Observación de Gastos");

                // Both fields are kept on the activity, and the OK handler reads their text when
                // pressed.
                observaciones = view.FindViewById<TextView>(Resource.Id.txtPopUpObservacion);

                importevarios = view.FindViewById<EditText>(Resource.Id.txtPopUpImporteVarios);

                EntidadRelacionTiendaGrupo obj_observaciones = fnGrales.GetObservacionRendicionGasto(idsessionrelacion);

                if (obj_observaciones != null)
                {
                    observaciones.Text = obj_observaciones.Observacion.ToString();
                    // An amount whose text is exactly "0" is shown as an empty box rather than a
                    // zero.
                    importevarios.Text = obj_observaciones.ImporteVarios.ToString() == "0" ? "" : obj_observaciones.ImporteVarios.ToString();
                }
                else
                {
                    observaciones.Text = string.Empty;
                    importevarios.Text = string.Empty;
                }

                alert.SetPositiveButton("OK", (senderAlert, args) =>
                {
                    // A reply of "OK" means the data was saved. Any other reply is treated as an
                    // error text and shown as it is.
                    string resultado = fnGrales.GuardarObservacionRendicionGasto(observaciones.Text.ToString(), importevarios.Text.ToString(), idsessionrelacion);

                    if (resultado == "OK")
                    {
                        Toast mensaje = Toast.MakeText(this, "Observación Guardada.", ToastLength.Short);
                        mensaje.SetGravity(GravityFlags.Center, 0, 0);
                        mensaje.Show();
                    }
                    else
                    {
                        AvisoError(resultado.ToString());
                    }
                });

                alert.SetNegativeButton("Cancelar", (senderAlert, args) =>
                {
                });

                Dialog dialog = alert.Create();
                dialog.Show();

            }
            catch (Exception ex)
            {
                AvisoError(ex.Message.ToString());
            }
        }

        /// <summary>
        /// Fills the store spinner and wires its selection to reload the route list, status,
        /// kilometres and session id. The fecha parameter is captured by the handler, so every
        /// selection uses the date passed here.
        /// </summary>
        public void ArmarAdpatador(string fecha, List<string> lsttiendas)
        {
            lblestado = FindViewById<TextView>(Resource.Id.lblestado);

            _kmrecorrido = FindViewById<EditText>(Resource.Id.txtKmRecorridos);

            ListView listView1 = FindViewById<ListView>(Resource.Id.rendicionGasto_ListView1);

            ArrayAdapter<string> adapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerItem, lsttiendas);

            adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);

            Spinner spin = FindViewById<Spinner>(Resource.Id.spinTiendaRendicionGasto);

            spin.Adapter = adapter;

            // Android raises ItemSelected for the initial selection once the adapter is set. This
            // loads the first store without any user action.
            spin.ItemSelected += delegate (object sender1, AdapterView.ItemSelectedEventArgs e1)
            {
                var spinner = (Spinner)sender1;

                ((TextView)e1.View).SetTextColor(Color.Black);

                objTienda = spinner.GetItemAtPosition(e1.Position);
                _tienda = objTienda.ToString();

                // The store id is the label text before the first '-', trimmed. For example, "0451
                // - Centro" gives "0451", and a label with no '-' is used whole.
                listAdapterRecorrido = new AdapterDetRecorridos(this, _tienda.ToString().Split('-')[0].Trim(), fecha);

                // True when at least one route entry exists. Only then are the status, kilometres
                // and session id loaded for the store.
                if (listAdapterRecorrido.items.Count().ToString() != "0")
                {
                    string estado = fnGrales.GetEstadoRendicionGastoRALLEVAN(_tienda.ToString().Split('-')[0].Trim(), fecha);
                    lblestado.SetText(estado.ToUpper(), TextView.BufferType.Normal);
                    // A pending status is shown in red, a sent status in dark green, and any other
                    // status in white.
                    lblestado.SetTextColor(estado == fnGrales.Estado_RG_Pendiente() ? Android.Graphics.Color.Red : estado == fnGrales.Estado_RG_Enviado() ? Android.Graphics.Color.DarkGreen : Android.Graphics.Color.White);

                    _kmrecorrido.Text = fnGrales.GetKmRecorridosRALLEVAN(_tienda.ToString().Split('-')[0].Trim(), fecha);

                    // Sets the shared session id used by the save button, the menu actions and
                    // both upload handlers.
                    idsessionrelaciontiendagrupo = fnGrales.GetIdSessionRelacionTiendaGrupoRALLEVAN(_tienda.ToString().Split('-')[0].Trim(), fecha);

                    listView1.Adapter = listAdapterRecorrido;
                }
                else
                {
                    // Clears the session so that later actions do not act on the previously
                    // selected store.
                    idsessionrelaciontiendagrupo = string.Empty;
                    listView1.Adapter = null;
                    lblestado.Text = string.Empty;
                    _kmrecorrido.Text = "";
                }
            };
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            // The number returned is used directly as the drawable resource for the country icon
            // in the menu.
            int pais = fnGrales.Get_DescripcionPais(Convert.ToInt32(iduser));

            MenuInflater.Inflate(Resource.Menu.menu_root, menu);
            menu.FindItem(Resource.Id.mnupais).SetIcon(pais);

            return base.OnCreateOptionsMenu(menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            int id = item.ItemId;

            // The action-bar up arrow goes back to the schedule screen through NuevaInstancia.
            if (id == Android.Resource.Id.Home)
            {
                NuevaInstancia();
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Empty on purpose: the hardware back key does nothing. The screen is left only through
        /// the up arrow or the dialog shown after a finished upload.
        /// </summary>
        public override void OnBackPressed()
        {

        }

        /// <summary>
        /// Last reply from the web service, overwritten by both the report and image completion
        /// handlers.
        /// </summary>
        String Ws_Respuesta = string.Empty;

        /// <summary>
        /// A single service instance serves every upload. Each handler is removed before it is
        /// added, so repeated saves keep one subscription per event.
        /// </summary>
        ExportService.ExportService ws_exportacion = new ExportService.ExportService();

        /// <summary>
        /// Session id of the selected store. It is empty until a store with routes is selected.
        /// </summary>
        string idsessionrelaciontiendagrupo = string.Empty;

        private void BtnGuardarRendicion_Click(object sender, EventArgs e)
        {
            try
            {
                // The count is reset first so that a value from an earlier save cannot leak into
                // this one. Kilometres "" or "0" are rejected, while "15" is accepted.
                _cantidadImagenes = 0;

                if (string.IsNullOrEmpty(_kmrecorrido.Text) || _kmrecorrido.Text == "0")
                {
                    AvisoInformacion("Debe especificar el Km. Recorrido.");
                }
                else
                {
                    // The image count decides both the confirmation text and whether the
                    // completion handler uploads images.
                    _cantidadImagenes = fnGrales.GetCantidadImagenesRendicionGastoRALLEVAN(idsessionrelaciontiendagrupo);

                    AbrirPopUpRendicionGasto(_kmrecorrido.Text);

                }

            }
            catch (Exception ex)
            {
                AvisoError(ex.Message.ToString());
            }            
        }

        /// <summary>
        /// Confirmation dialog for sending the report. The message warns when the session has no
        /// ticket images.
        /// </summary>
        public void AbrirPopUpRendicionGasto(string Kmrecorridos)
        {
            string estado = string.Empty;

            View view = LayoutInflater.Inflate(Resource.Layout.popup_confirmacionnew, null);

            AlertDialog.Builder alert = new AlertDialog.Builder(this);
            alert.SetView(view);
            alert.SetTitle("Rendición de Gastos");

            TextView lbltitulo = view.FindViewById<TextView>(Resource.Id.lbltituloMensaje);
            TextView msj = view.FindViewById<TextView>(Resource.Id.lblMensaje);

            lbltitulo.SetText("Fecha de Rendición: " + fechaRendicion.Text, TextView.BufferType.Editable);

            if (_cantidadImagenes > 0)
            {
                msj.SetText("Está seguro de enviar la Rendición de Gastos a DALVIREN?", TextView.BufferType.Editable);
            }
            else
            {
                msj.SetText("Usted no tienen ningún ticket agregado para enviar a DALVIREN, está seguro de enviar la Rendición de Gastos a DALVIREN?", TextView.BufferType.Editable);
            }

            alert.SetPositiveButton("OK", (senderAlert, args) =>
            {
                try
                {
                    // The progress dialog cannot be cancelled. On success it is dismissed only by
                    // a completion handler, so the user waits for the service reply.
                    progress = new ProgressDialog(this);
                    progress.Indeterminate = true;
                    progress.SetProgressStyle(ProgressDialogStyle.Spinner);
                    progress.SetMessage("Procesando, espere por favor...");
                    progress.SetCancelable(false);
                    progress.Show();

                    // A null record means nothing is stored for this session, and the flow stops
                    // with an error.
                    EntidadRelacionTiendaGrupo item = fnGrales.GetRendicionGastoRALLEVAN(idsessionrelaciontiendagrupo);

                    if (item != null)
                    {
                        // Both dates are today in the dd/MM/yyyy format. The route text is built
                        // from the record's store and today's date.
                        Mob_RendicionGasto mobrendiciongasto = new Mob_RendicionGasto()
                        {
                            FECHAALTATIENDA = DateTime.Today.ToString("dd'/'MM'/'yyyy"),
                            FECHASUBIDARENDICIONGASTO = DateTime.Today.ToString("dd'/'MM'/'yyyy"),
                            OBSERVACION = item.Observacion,
                            IMPORTEVARIOS = item.ImporteVarios,
                            IDSESSIONTIENDAGRUPO = item.IdSessiontiendaGrupo,
                            KMRECORRIDOS = Kmrecorridos,
                            IDUSUARIO = iduser.ToString(),
                            RECORRIDOS = fnGrales.GetStringRecorridos(item.IdTienda, DateTime.Today.ToString("dd'/'MM'/'yyyy")),
                            KMESTABLECIDOS = item.KmEstablecidos
                        };

                        var param = new ListaMobileExportacionRendicionGasto();
                        param.Mobile_RendicionGasto = mobrendiciongasto;

                        // The call returns at once, and the reply arrives later through the
                        // completion handler attached here.
                        ws_exportacion.PutExportacionRendicionGastosMobileAsync(param);
                        ws_exportacion.PutExportacionRendicionGastosMobileCompleted -= ws_exportacion_PutExportacionRendicionGastosMobileCompleted;
                        ws_exportacion.PutExportacionRendicionGastosMobileCompleted += new PutExportacionRendicionGastosMobileCompletedEventHandler(ws_exportacion_PutExportacionRendicionGastosMobileCompleted);
                    }
                    else
                    {
                        progress.Dismiss();
                        AvisoError("No se ecnontro la tienda.");
                    }
                }
                catch (Exception ex)
                {
                    progress.Dismiss();
                    AvisoError(ex.Message.ToString());
                }
                finally
                {
                    // A garbage collection runs after every attempt, whether it succeeded or
                    // failed.
                    System.GC.Collect();
                }


            });

            alert.SetNegativeButton("Cancelar", (senderAlert, args) =>
            {
            });

            Dialog dialog = alert.Create();
            dialog.Show();
        }

        /// <summary>
        /// Confirmation dialog that deletes all ticket images of the given session.
        /// </summary>
        public void AbrirPopUpEliminarTickets(string idsessionrelacion)
        {
            string estado = string.Empty;

            View view = LayoutInflater.Inflate(Resource.Layout.custom_popup_confirmacion, null);

            AlertDialog.Builder alert = new AlertDialog.Builder(this);
            alert.SetView(view);
            alert.SetTitle("Rendición de Gastos");

            TextView lbltitulo = view.FindViewById<TextView>(Resource.Id.lbltituloMensaje);
            TextView msj = view.FindViewById<TextView>(Resource.Id.lblMensaje);

            lbltitulo.SetText("Fecha de Rendición: " + fechaRendicion.Text, TextView.BufferType.Editable);
            msj.SetText("Está seguro de eliminar todos los tickets de la tienda?", TextView.BufferType.Editable);

            alert.SetPositiveButton("OK", (senderAlert, args) =>
            {
                try
                {
                    progress = new ProgressDialog(this);
                    progress.Indeterminate = true;
                    progress.SetProgressStyle(ProgressDialogStyle.Spinner);
                    progress.SetMessage("Procesando, espere por favor...");
                    progress.SetCancelable(false);
                    progress.Show();

                    // The deletion runs synchronously, so the progress dialog opens and closes
                    // within the same handler.
                    string resultado = fnGrales.EliminarImagenesTicketRALLEVAN(idsessionrelacion);

                    if (resultado == "OK")
                    {
                        progress.Dismiss();
                        AvisoInformacion("Las imagenes de la tienda fueron eliminadas satisfactoriamente.");
                    }
                    else
                    {
                        progress.Dismiss();
                        AvisoInformacion("No se pudieron eliminar las imagenes de la tienda.");
                    }
                }
                catch (Exception ex)
                {
                    progress.Dismiss();
                    AvisoError(ex.Message.ToString());
                }
                finally
                {
                    System.GC.Collect();
                }


            });

            alert.SetNegativeButton("Cancelar", (senderAlert, args) =>
            {
            });

            Dialog dialog = alert.Create();
            dialog.Show();
        }

        /// <summary>
        /// Shared progress dialog, created on each confirmation and dismissed by whichever step
        /// ends the flow.
        /// </summary>
        private ProgressDialog progress = null;
        /// <summary>
        /// Number of ticket images counted at save time for the current session.
        /// </summary>
        private int _cantidadImagenes = 0;

        /// <summary>
        /// Handles the service reply to the report upload. Reading e.Result throws when the call
        /// failed, so network errors land in the catch and are shown in an error dialog.
        /// </summary>
        private void ws_exportacion_PutExportacionRendicionGastosMobileCompleted(object sender, PutExportacionRendicionGastosMobileCompletedEventArgs e)
        {
            try
            {
                Ws_Respuesta = e.Result;

                if (Ws_Respuesta == "OK")
                {
                    // The selected store is marked as sent using the same date text as the other
                    // lookups.
                    string fecha = fechaRendicion.Text;
                    // Marks as sent the store selected in the spinner, the one whose report was
                    // sent.
                    fnGrales.ActualizarEstadoRendicionGastoRALLEVAN(_tienda.ToString().Split('-')[0].Trim(), fecha);

                    if (_cantidadImagenes>0)
                    {
                        // Each image is sent as its own request, and each request carries the
                        // total count in CantidadImagenes.
                        IList<EntidadImagenesRendicionGasto> imagenes = fnGrales.GetImagenesRendicionGastoRALLEVAN(idsessionrelaciontiendagrupo);

                        foreach (var item in imagenes)
                        {
                            ListaMobileExportacionRendicionGastosImagen mobile_imagen = new ListaMobileExportacionRendicionGastosImagen();

                            ViewImagenRendicionGasto view_imagen = new ViewImagenRendicionGasto()
                            {
                                IdSessionTiendaGrupo = item.IdSessionTiendaGrupo,
                                NombreFile = item.NombreFile,
                                Archivo = item.Archivo,
                                Importe = item.Importe,
                                CantidadImagenes = _cantidadImagenes.ToString(),
                                idusuario = iduser.ToString(),
                                FechaSubidaRendicionGasto = item.fechasubidarendiciongasto
                            };

                            mobile_imagen.Mobile_ImagenRendicionGasto = view_imagen;

                            // The requests are issued in the loop without waiting, and every reply
                            // arrives through the same image completion handler.
                            ws_exportacion.PutExportacionImagenRendicionGastosMobileAsync(mobile_imagen);
                            ws_exportacion.PutExportacionImagenRendicionGastosMobileCompleted -= ws_exportacion_PutExportacionImagenRendicionGastosMobileCompleted;
                            ws_exportacion.PutExportacionImagenRendicionGastosMobileCompleted += new PutExportacionImagenRendicionGastosMobileCompletedEventHandler(ws_exportacion_PutExportacionImagenRendicionGastosMobileCompleted);
                        }
                    }
                    else
                    {
                        // With no images, the flow ends here: the progress dialog closes and the
                        // final message is shown.
                        progress.Dismiss();
                        AvisoFinalizacionExportacion("Se ha Exportado satisfactoriamente la Rendición de Gastos a DALVIREN.");
                    }
                }
                else
                {
                    progress.Dismiss();
                    AvisoError(Ws_Respuesta.ToString());
                }
            }
            catch (Exception er)
            {
                progress.Dismiss();
                AlertDialog.Builder dialogo = new AlertDialog.Builder(this);
                dialogo.SetTitle("Error");
                dialogo.SetMessage(er.Message);
                dialogo.SetNegativeButton("Cerrar", (senderAlert, args) =>
                {
                });

                Dialog dialog = dialogo.Create();
                dialog.Show();
            }
            finally
            {
                System.GC.Collect();
            }

        }

        /// <summary>
        /// Handles each image upload reply. The replies share Ws_Respuesta, and the progress
        /// dialog, so each one overwrites the last.
        /// </summary>
        private void ws_exportacion_PutExportacionImagenRendicionGastosMobileCompleted(object sender, PutExportacionImagenRendicionGastosMobileCompletedEventArgs e)
        {
            try
            {
                Ws_Respuesta = e.Result;

                // The "Finalizar" reply dismisses the progress dialog with the final message. The
                // reply "OK" leaves it showing until a later upload completes; any other reply
                // dismisses it and is shown as an error.
                if (Ws_Respuesta == "Finalizar")
                {
                    progress.Dismiss();
                    AvisoFinalizacionExportacion("Se ha Exportado satisfactoriamente la Rendición de Gastos a DALVIREN.");
                }
                else if (Ws_Respuesta != "OK")
                {
                    progress.Dismiss();
                    AvisoError(Ws_Respuesta.ToString());
                }
            }
            catch (Exception er)
            {
                progress.Dismiss();
                AlertDialog.Builder dialogo = new AlertDialog.Builder(this);
                dialogo.SetTitle("Error");
                dialogo.SetMessage(er.Message);
                dialogo.SetNegativeButton("Cerrar", (senderAlert, args) =>
                {
                });

                Dialog dialog = dialogo.Create();
                dialog.Show();
            }
            finally
            {
                System.GC.Collect();
            }

        }

        /// <summary>
        /// Shows the text in an error dialog whose close button only dismisses it.
        /// </summary>
        public void AvisoError(string error)
        {
            AlertDialog.Builder dialogo = new AlertDialog.Builder(this);
            dialogo.SetTitle("Error");
            dialogo.SetMessage(error.ToString());
            dialogo.SetNegativeButton("Cerrar", (senderAlert, args) =>
            {
            });

            Dialog dialog = dialogo.Create();
            dialog.Show();
        }

        /// <summary>
        /// Same as AvisoError but titled as information; used for validation and status messages.
        /// </summary>
        public void AvisoInformacion(string mensaje)
        {
            AlertDialog.Builder dialogo = new AlertDialog.Builder(this);
            dialogo.SetTitle("Información");
            dialogo.SetMessage(mensaje.ToString());
            dialogo.SetNegativeButton("Cerrar", (senderAlert, args) =>
            {
            });

            Dialog dialog = dialogo.Create();
            dialog.Show();
        }

        /// <summary>
        /// Shows the final message. Closing it opens the schedule screen with the user, type and
        /// profile, and FinishAffinity closes this task's stacked activities, so this screen cannot
        /// be returned to.
        /// </summary>
        public void AvisoFinalizacionExportacion(string mensaje)
        {
            AlertDialog.Builder dialogo = new AlertDialog.Builder(this);
            dialogo.SetTitle("Información");
            dialogo.SetMessage(mensaje);
            dialogo.SetNegativeButton("Cerrar", (senderAlert, args) =>
            {
                Intent myIntent = new Intent(this, typeof(CronogramaActivity));
                myIntent.PutExtra("iduser", iduser);
                myIntent.PutExtra("tipo", tipo);
                myIntent.PutExtra("perfil", perfil);
                StartActivity(myIntent);

                FinishAffinity();
            });

            Dialog dialog = dialogo.Create();
            dialog.Show();
        }

        /// <summary>
        /// Does the same navigation as the final dialog, without a message; it is used by the up
        /// arrow.
        /// </summary>
        public void NuevaInstancia()
        {
            Intent myIntent = new Intent(this, typeof(CronogramaActivity));
            myIntent.PutExtra("iduser", iduser);
            myIntent.PutExtra("tipo", tipo);
            myIntent.PutExtra("perfil", perfil);
            StartActivity(myIntent);
            FinishAffinity();
        }

    }
}
