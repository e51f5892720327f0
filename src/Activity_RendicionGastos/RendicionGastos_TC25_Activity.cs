/*
 * Android screen for a day's expense report. It lists the stores assigned for today in a spinner,
 * shows the selected store's routes, status and kilometres, and sends the report and its ticket
 * images through ExportService. Choosing a store sets idsessionrelaciontiendagrupo and _tienda,
 * which the popup menu (photo capture, observation, ticket deletion), the save button and both
 * upload handlers read afterwards. Saving runs in this order: the kilometre check and image count,
 * a confirmation dialog, the asynchronous report upload, then, when the service answers "OK", a
 * local status update and one asynchronous upload per stored image. A shared non-cancellable
 * progress dialog stays up from confirmation until a final reply, an error reply or an exception
 * closes it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Net;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using SQLite;

using com.dalviren.consumomasivo.Activity_Cronograma;
using com.dalviren.consumomasivo.Activity_CapturaFoto;
using com.dalviren.consumomasivo.ExportService;
using com.dalviren.consumomasivo.Funciones_Genericas;
using com.dalviren.consumomasivo.Entidades;
using com.dalviren.consumomasivo.Context;
using System.IO;

namespace com.dalviren.consumomasivo.Activity_RendicionGastos
{
    [Activity(Label = "Consumo Masivo", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class RendicionGastos_TC25_Activity : Activity
    {
        /// <summary>
        /// Copied from the launching intent in OnCreate; tipo, iduser and perfil are passed on
        /// again whenever the screen returns to CronogramaActivity.
        /// </summary>
        private string tipo = string.Empty;
        private string iduser = string.Empty;
        private string muestra = string.Empty;
        private string local = string.Empty;
        private string perfil = string.Empty;
        public string proveedor = string.Empty;
        public string titulo = string.Empty;
        private string aplica = string.Empty;
        /// <summary>
        /// Text of the selected spinner entry; the part before the first '-' is the store key for
        /// the lookups and for the status update after a successful upload.
        /// </summary>
        private string _tienda = string.Empty;
        private string observacion = string.Empty;

        /// <summary>
        /// Store entries for today with duplicates removed; these are the spinner's items.
        /// </summary>
        List<string> _lsttiendas;

        DataContext contexto = new DataContext();
        FuncionesGrales fnGrales = new FuncionesGrales();
        object objTienda;

        //DetalleRecorridos User Controls
        ImageButton btnGuardarRendicion;
        ImageButton _MenuOpciones;

        TextView lblestado;
        /// <summary>
        /// Bound each time the observation popup opens, so they always point at the views of the
        /// latest popup.
        /// </summary>
        TextView observaciones;
        EditText fechaRendicion;
        EditText _kmrecorrido;
        EditText importevarios;
        /// <summary>
        /// Session key of the selected store for today, or empty when that store has no route rows.
        /// It is passed to photo capture, the observation and ticket popups, the image count and
        /// the report lookup.
        /// </summary>
        string idsessionrelaciontiendagrupo = string.Empty;
        AdapterDetRecorridos listAdapterRecorrido;
        /// <summary>
        /// One service client is reused for every upload; its completed events are wired in
        /// AbrirPopUpRendicionGasto and in the report completion handler.
        /// </summary>
        ExportService.ExportService ws_exportacion = new ExportService.ExportService();
        string Ws_Respuesta = string.Empty;
        /// <summary>
        /// Shared spinner dialog, created on each confirmation and dismissed by whichever handler
        /// ends the flow.
        /// </summary>
        ProgressDialog progress;
        /// <summary>
        /// Ticket image count taken at the save click. The confirmation text and the report
        /// completion handler read it to choose between uploading images and finishing at once.
        /// </summary>
        int _cantidadImagenes;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // Keeps the display awake while this activity is in front.
            Window.SetFlags(WindowManagerFlags.KeepScreenOn, WindowManagerFlags.KeepScreenOn);
            // An extra that is missing leaves its field null instead of the empty initial value.
            tipo = Intent.GetStringExtra("tipo");
            iduser = Intent.GetStringExtra("iduser");
            perfil = Intent.GetStringExtra("perfil");
            muestra = Intent.GetStringExtra("muestra");
            proveedor = Intent.GetStringExtra("proveedor");

            // Enable the home button and set the title of this activity.
            this.ActionBar.SetDisplayShowHomeEnabled(false);
            this.ActionBar.SetDisplayShowTitleEnabled(true);
            this.ActionBar.SetBackgroundDrawable(new ColorDrawable(Color.ParseColor("#FF8200")));
            this.ActionBar.SetDisplayHomeAsUpEnabled(true);

            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.DetalleRendicionGasto_Layout);

            lblestado = FindViewById<TextView>(Resource.Id.lblestadorecorrido);
            btnGuardarRendicion = FindViewById<ImageButton>(Resource.Id.btnGuardarRendicion);
            fechaRendicion = FindViewById<EditText>(Resource.Id.txtFecha);
            _kmrecorrido = FindViewById<EditText>(Resource.Id.txtkm);
            _MenuOpciones = FindViewById<ImageButton>(Resource.Id.MenuOpciones);

            btnGuardarRendicion.Click += BtnGuardarRendicion_Click;

            // The quoted slashes keep a literal '/' whatever the device culture's date separator
            // is. This text is also the date key for every store lookup below and in the handlers.
            fechaRendicion.Text = DateTime.Today.ToString("dd'/'MM'/'yyyy");


            _lsttiendas = null;
            // Distinct drops repeated store entries before they reach the spinner.
            _lsttiendas = fnGrales.GetTiendasRALLEVAN(fechaRendicion.Text).Distinct().ToList();
            // With no stores the spinner gets no adapter, so no selection ever sets
            // idsessionrelaciontiendagrupo and it stays empty.
            if (_lsttiendas.Count() > 0)
            {
                ArmarAdpatador(fechaRendicion.Text, _lsttiendas);
            }
            else
            {
                lblestado.Text = string.Empty;
                _kmrecorrido.Text = "";
                AvisoInformacion("No hay tiendas asignadas.");
            }
            
            // The popup menu is built anew on every tap of the options button.
            _MenuOpciones.Click += delegate
            { 
                //Creating the instance of PopupMenu  
                PopupMenu popup = new PopupMenu(this, _MenuOpciones);
                //Inflating the Popup using xml file 
                popup.Inflate(Resource.Menu.MenuRendicionGasto_popup);
                //registering popup with OnMenuItemClickListener  
                popup.MenuItemClick += (s1, arg1) =>
                {
                    // Items are matched by title, trimmed and upper-cased, against the names
                    // FuncionesGrales returns, so menu titles must equal those names once
                    // capitalised.
                    if (arg1.Item.TitleFormatted.ToString().Trim().ToUpper() == fnGrales.ItemFoto().ToString())
                    {
                        // Photo capture is launched in expense-report mode with the user id and
                        // the selected store's session key.
                        Intent capturaFotoActivity = new Intent(this, typeof(CapturaFoltoActivity_TC25));
                        capturaFotoActivity.PutExtra("clase", fnGrales.TipoRendicionGasto());
                        capturaFotoActivity.PutExtra("iduser", iduser);
                        capturaFotoActivity.PutExtra("RendicionGasto", "SI");
                        capturaFotoActivity.PutExtra("idsessionrelaciontiendagrupo", idsessionrelaciontiendagrupo);
                        StartActivity(capturaFotoActivity);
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

                popup.DismissEvent += (s2, arg2) =>
                {
                };
                popup.Show();
            };
        }

        /// <summary>
        /// Shows the stored observation and miscellaneous amount for the session key and writes
        /// both back on OK. A null record leaves both fields blank, and any save result other than
        /// "OK" is shown as an error text.
        /// </summary>
        public void AbrirPopUpObservacionesRendicionGasto(string idsessionrelacion)
        {
            try
            {
                View view = this.LayoutInflater.Inflate(Resource.Layout.PopupObservacionGasto_Layout, null);

                Android.App.AlertDialog.Builder alert = new AlertDialog.Builder(this);
                alert.SetView(view);
                alert.SetTitle("Observación de Gastos");

                observaciones = view.FindViewById<TextView>(Resource.Id.observacion);
                importevarios = view.FindViewById<EditText>(Resource.Id.importevarios);

                EntidadRelacionTiendaGrupo rendicion = fnGrales.GetObservacionRendicionGasto(idsessionrelacion);

                if (rendicion != null)
                {
                    observaciones.Text = rendicion.Observacion.ToString();
                    importevarios.Text = rendicion.ImporteVarios.ToString();
                }
                else
                {
                    observaciones.Text = string.Empty;
                    importevarios.Text = string.Empty;
                }

                alert.SetPositiveButton("OK", (senderAlert, args) =>
                {
                    string resultado = fnGrales.GuardarObservacionRendicionGasto(observaciones.Text.ToString(), importevarios.Text.ToString(), idsessionrelacion);
                    if (resultado == "OK")
                    {
                        Toast toast = Toast.MakeText(this, "Observación Guardada.", ToastLength.Short);
                        toast.SetGravity(GravityFlags.Center, 0, 0);
                        toast.Show();
                    }
                    else
                    {
                        AvisoError(resultado.ToString());
                    }
                });

                alert.SetNegativeButton("Cancelar", (senderAlert, args) => { });

                Dialog dialog = alert.Create();
                dialog.Show();
            }
            catch (Exception ex)
            {
                // Failures while building or filling the popup are reported in an error dialog and
                // the activity stays open.
                AvisoError(ex.Message.ToString());
            }
        }


        /// <summary>
        /// Binds the store list to the spinner. On each selection it reloads the route list,
        /// status, kilometres and session key for that store and the given date.
        /// </summary>
        public void ArmarAdpatador(string fecha, List<string> lsttiendas)
        {
            lblestado = FindViewById<TextView>(Resource.Id.lblestadorecorrido);
            _kmrecorrido = FindViewById<EditText>(Resource.Id.txtkm);
            ListView listView = FindViewById<ListView>(Resource.Id.listViewRecorridos);


            ArrayAdapter<string> _adapterTienda = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleListItem1, lsttiendas);

            _adapterTienda.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            var spinner = FindViewById<Spinner>(Resource.Id.spinner);
            spinner.Adapter = _adapterTienda;
            spinner.ItemSelected += (sender1, e1) => {
                var vistaSeleccionada = e1.View;
                Spinner selectedSpinner = sender1 as Spinner;

                ((TextView)vistaSeleccionada).SetTextColor(Color.Black);
                // The store key is the text before the first '-', trimmed: an entry such as "15 -
                // North" gives "15", and that key plus the date drives every lookup in this
                // handler.
                objTienda = selectedSpinner.GetItemAtPosition(e1.Position);
                _tienda = objTienda.ToString();
                listAdapterRecorrido = new AdapterDetRecorridos(this, _tienda.ToString().Split('-')[0].Trim(), fecha);
                // A store with no route rows counts as having nothing to report: the session key
                // is cleared and the list, status and kilometres are blanked.
                if (listAdapterRecorrido.items.Count() > 0)
                {
                    string estado = fnGrales.GetEstadoRendicionGastoRALLEVAN(_tienda.ToString().Split('-')[0].Trim(), fecha);

                    lblestado.SetText(estado.ToUpper(), TextView.BufferType.Normal);
                    // Pending shows in red, sent in dark green, and any other state in white.
                    lblestado.SetTextColor(estado == fnGrales.Estado_RG_Pendiente() ? Color.Red : estado == fnGrales.Estado_RG_Enviado() ? Color.DarkGreen : Color.White);
                    _kmrecorrido.Text = fnGrales.GetKmRecorridosRALLEVAN(_tienda.ToString().Split('-')[0].Trim(), fecha);

                    idsessionrelaciontiendagrupo = fnGrales.GetIdSessionRelacionTiendaGrupoRALLEVAN(_tienda.ToString().Split('-')[0].Trim(), fecha);

                    listView.Adapter = listAdapterRecorrido;

                }
                else
                {
                    idsessionrelaciontiendagrupo = string.Empty;
                    listView.Adapter = null;

                    lblestado.Text = string.Empty;
                    _kmrecorrido.Text = "";
                }
            };
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            // Get_DescripcionPais turns the numeric user id into a drawable resource id used as
            // the flag icon. Convert.ToInt32 throws on a non-numeric iduser and yields 0 for null.
            int imgBanderaX = fnGrales.Get_DescripcionPais(Convert.ToInt32(iduser));
            MenuInflater.Inflate(Resource.Menu.MenuTienda, menu);
            menu.FindItem(Resource.Id.idPais).SetIcon(imgBanderaX);

            return base.OnCreateOptionsMenu(menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            int id = item.ItemId;

            switch (id)
            {
                // The action bar's Up arrow is the way out of this screen; it opens the schedule
                // and finishes this task's activities.
                case Android.Resource.Id.Home:
                    NuevaInstancia();
                    return true;
                default:
                    return base.OnOptionsItemSelected(item);
            }
        }

        /// <summary>
        /// Left empty, so the hardware back key does nothing here; leaving goes through Up or
        /// through the closing notice after an upload.
        /// </summary>
        public override void OnBackPressed()
        {
        }

        /// <summary>
        /// Blocks saving when the kilometre text is empty or exactly "0"; other texts such as "00"
        /// pass. Otherwise it counts the stored ticket images for the current session key and opens
        /// the confirmation.
        /// </summary>
        private void BtnGuardarRendicion_Click(object sender, EventArgs e)
        {
            try
            {
                // Reset first so a rejected attempt does not leave the previous count behind.
                _cantidadImagenes = 0;
                if (_kmrecorrido.Text == string.Empty || _kmrecorrido.Text == "0")
                {
                    AvisoInformacion("Debe especificar el Km. Recorrido.");
                }
                else
                {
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
        /// Confirmation before sending; the message warns when no ticket images were counted. On OK
        /// it builds the report from the stored record and starts the asynchronous upload, leaving
        /// the progress dialog open for the completion handler.
        /// </summary>
        public void AbrirPopUpRendicionGasto(string Kmrecorridos)
        {
            string textMensaje = string.Empty;

            View view = this.LayoutInflater.Inflate(Resource.Layout.YesOrNoDialogLayout, null);

            Android.App.AlertDialog.Builder alert = new AlertDialog.Builder(this);
            alert.SetView(view);
            alert.SetTitle("Rendición de Gastos");
            TextView tvFecha = view.FindViewById<TextView>(Resource.Id.tvfecha);
            TextView tvMensaje = view.FindViewById<TextView>(Resource.Id.informacion);

            tvFecha.SetText("Fecha de Rendición: " + fechaRendicion.Text.ToString(), TextView.BufferType.Editable);
            if (_cantidadImagenes > 0)
            {
                tvMensaje.SetText("Está seguro de enviar la Rendición de Gastos a DALVIREN?", TextView.BufferType.Editable);
            }
            else
            {
                tvMensaje.SetText("Usted no tienen ningún ticket agregado para enviar a DALVIREN, está seguro de enviar la Rendición de Gastos a DALVIREN?", TextView.BufferType.Editable);
            }

            alert.SetPositiveButton("OK", (senderAlert, args) =>
            {
                try
                {
                    // Non-cancellable, so the user cannot dismiss it while the upload is running.
                    progress = new ProgressDialog(this);
                    progress.Indeterminate = true;
                    progress.SetProgressStyle(ProgressDialogStyle.Spinner);
                    progress.SetMessage("Procesando, espere por favor...");
                    progress.SetCancelable(false);
                    progress.Show();

                    // The record is looked up by the session key chosen in the spinner; a null
                    // result ends the flow here with an error and the dialog closed.
                    EntidadRelacionTiendaGrupo rendGasto = fnGrales.GetRendicionGastoRALLEVAN(idsessionrelaciontiendagrupo);

                    if (rendGasto != null)
                    {
                        // Both dates are today's date in dd/MM/yyyy. The kilometres come from the
                        // field text passed in, and the route string is built from the record's
                        // store id and today's date.
                        Mob_RendicionGasto rendicion = new Mob_RendicionGasto
                        {
                            FECHAALTATIENDA = System.DateTime.Today.ToString("dd'/'MM'/'yyyy"),
                            FECHASUBIDARENDICIONGASTO = System.DateTime.Today.ToString("dd'/'MM'/'yyyy"),
                            OBSERVACION = rendGasto.Observacion,
                            IMPORTEVARIOS = rendGasto.ImporteVarios,
                            IDSESSIONTIENDAGRUPO = rendGasto.IdSessiontiendaGrupo,
                            KMRECORRIDOS = Kmrecorridos,
                            IDUSUARIO = iduser.ToString(),
                            RECORRIDOS = fnGrales.GetStringRecorridos(rendGasto.IdTienda, DateTime.Today.ToString("dd'/'MM'/'yyyy")),
                            KMESTABLECIDOS = rendGasto.KmEstablecidos
                        };

                        ListaMobileExportacionRendicionGasto Lmob = new ListaMobileExportacionRendicionGasto();
                        Lmob.Mobile_RendicionGasto = rendicion;
                        ws_exportacion.PutExportacionRendicionGastosMobileAsync(Lmob);
                        // Removing the handler before adding it keeps a single subscription on the
                        // shared client, even when the report is sent again from the same screen.
                        ws_exportacion.PutExportacionRendicionGastosMobileCompleted -= ws_exportacion_PutExportacionRendicionGastosMobileCompleted;
                        ws_exportacion.PutExportacionRendicionGastosMobileCompleted += new ExportService.PutExportacionRendicionGastosMobileCompletedEventHandler(ws_exportacion_PutExportacionRendicionGastosMobileCompleted);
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
                    // Forces a garbage collection after each confirmation, whether it succeeded or
                    // failed.
                    GC.Collect();
                }
            });

            alert.SetNegativeButton("Cancelar", (senderAlert, args) => { });

            Dialog dialog = alert.Create();
            dialog.Show();
        }

        /// <summary>
        /// Asks before deleting every ticket image stored for the session key. The result "OK" is
        /// reported as success; any other result produces a failure notice rather than an error
        /// dialog.
        /// </summary>
        public void AbrirPopUpEliminarTickets(string idsessionrelacion)
        {
            string textMensaje = string.Empty;

            View view = this.LayoutInflater.Inflate(Resource.Layout.Popup_EliminarTicketRendicionGasto_Layout, null);

            Android.App.AlertDialog.Builder alert = new AlertDialog.Builder(this);
            alert.SetView(view);
            alert.SetTitle("Rendición de Gastos");
            TextView tvFecha = view.FindViewById<TextView>(Resource.Id.tvfecha);
            TextView tvMensaje = view.FindViewById<TextView>(Resource.Id.informacion);

            tvFecha.SetText("Fecha de Rendición: " + fechaRendicion.Text.ToString(), TextView.BufferType.Editable);
            tvMensaje.SetText("Está seguro de eliminar todos los tickets de la tienda?", TextView.BufferType.Editable);

            alert.SetPositiveButton("OK", (senderAlert, args) =>
            {
                try
                {
                    // The spinner is shown and dismissed inside this handler because the deletion
                    // call returns its result directly.
                    progress = new ProgressDialog(this);
                    progress.Indeterminate = true;
                    progress.SetProgressStyle(ProgressDialogStyle.Spinner);
                    progress.SetMessage("Procesando, espere por favor...");
                    progress.SetCancelable(false);
                    progress.Show();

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
                    GC.Collect();
                }
            });

            alert.SetNegativeButton("Cancelar", (senderAlert, args) => { });

            Dialog dialog = alert.Create();
            dialog.Show();
        }

        /// <summary>
        /// Runs when the report upload completes. On "OK" it marks the store's report as sent for
        /// the screen's date, then either uploads each stored image or, with none counted,
        /// finishes. Any other reply closes the progress dialog and is shown as an error.
        /// </summary>
        void ws_exportacion_PutExportacionRendicionGastosMobileCompleted(object sender, ExportService.PutExportacionRendicionGastosMobileCompletedEventArgs e)
        {
            try
            {
                // Reading e.Result throws when the service call failed or was cancelled, which
                // lands in the catch below.
                Ws_Respuesta = e.Result;
                if (Ws_Respuesta == "OK")
                {
                     string FechaRend = fechaRendicion.Text;
                     // Uses the same store key as the spinner lookups, taken from _tienda, with
                     // the date text shown in the field.
                     fnGrales.ActualizarEstadoRendicionGastoRALLEVAN(_tienda.ToString().Split('-')[0].Trim(), FechaRend);

                    // The branch uses the count taken at the save click, while the loop walks the
                    // image list fetched now.
                    if (_cantidadImagenes > 0)
                    {
                        IList<EntidadImagenesRendicionGasto> listRend = fnGrales.GetImagenesRendicionGastoRALLEVAN(idsessionrelaciontiendagrupo);
                        foreach (EntidadImagenesRendicionGasto imgRendicion in listRend)
                        {
                            ListaMobileExportacionRendicionGastosImagen LmobImagen = new ListaMobileExportacionRendicionGastosImagen();

                            // Each image request carries its own file data, name and amount plus
                            // the total count from the click and the user id.
                            ViewImagenRendicionGasto imgRend = new ViewImagenRendicionGasto
                            {
                                IdSessionTiendaGrupo = imgRendicion.IdSessionTiendaGrupo,
                                NombreFile = imgRendicion.NombreFile,
                                Archivo = imgRendicion.Archivo,
                                Importe = imgRendicion.Importe,
                                CantidadImagenes = _cantidadImagenes.ToString(),
                                idusuario = iduser.ToString(),
                                FechaSubidaRendicionGasto = imgRendicion.fechasubidarendiciongasto 
                            };

                            LmobImagen.Mobile_ImagenRendicionGasto = imgRend;
                            // All image uploads are started without waiting for each other; their
                            // replies arrive through the single handler subscribed below.
                            ws_exportacion.PutExportacionImagenRendicionGastosMobileAsync(LmobImagen);
                            ws_exportacion.PutExportacionImagenRendicionGastosMobileCompleted -= ws_exportacion_PutExportacionImagenRendicionGastosMobileCompleted;
                            ws_exportacion.PutExportacionImagenRendicionGastosMobileCompleted += new ExportService.PutExportacionImagenRendicionGastosMobileCompletedEventHandler(ws_exportacion_PutExportacionImagenRendicionGastosMobileCompleted);
                        }

                    }
                    else
                    {
                        // With no images, the report upload alone completes the export and the
                        // closing notice leads back to the schedule.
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
            catch (Exception ex)
            {
                // Failures here, including a failed service call, close the progress dialog and
                // show the exception message in a plain error dialog.
                progress.Dismiss();
                Android.App.AlertDialog.Builder exe = new AlertDialog.Builder(this);
                exe.SetTitle("Error");
                exe.SetMessage(ex.Message);
                exe.SetNegativeButton("Cerrar", (senderAlert3, args3) =>
                {

                });

                Android.App.Dialog dialogAlertExe = exe.Create();
                dialogAlertExe.Show();
            }
            finally
            {
                GC.Collect();
            }
        }

        /// <summary>
        /// Handles the reply to a single image upload. Only the reply text "Finalizar" closes the
        /// progress spinner and shows the final message that returns to the schedule. The reply
        /// "OK" waits for the remaining images; any other text closes the spinner and is shown as
        /// an error.
        /// </summary>
        void ws_exportacion_PutExportacionImagenRendicionGastosMobileCompleted(object sender, ExportService.PutExportacionImagenRendicionGastosMobileCompletedEventArgs e)
        {
            try
            {
                Ws_Respuesta = e.Result;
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
            catch (Exception ex)
            {
                // The same error dialog as the report handler's, so an image failure also closes
                // the spinner and leaves the user on this screen.
                progress.Dismiss();
                Android.App.AlertDialog.Builder exe = new AlertDialog.Builder(this);
                exe.SetTitle("Error");
                exe.SetMessage(ex.Message);
                exe.SetNegativeButton("Cerrar", (senderAlert3, args3) =>
                {

                });

                Android.App.Dialog dialogAlertExe = exe.Create();
                dialogAlertExe.Show();
            }
            finally
            {
                GC.Collect();
            }
        }

        /// <summary>
        /// Error notice whose only button, Cerrar, simply dismisses it.
        /// </summary>
        public void AvisoError(string error)
        {
            Android.App.AlertDialog.Builder dialog = new AlertDialog.Builder(this);
            dialog.SetTitle("Error");
            dialog.SetMessage(error.ToString());
            dialog.SetNegativeButton("Cerrar", (senderAlert, args) =>
            {

            });

            Android.App.Dialog dialogAbout = dialog.Create();
            dialogAbout.Show();
        }

        /// <summary>
        /// Information notice whose only button, Cerrar, simply dismisses it.
        /// </summary>
        public void AvisoInformacion(string mensaje)
        {
            Android.App.AlertDialog.Builder dialog = new AlertDialog.Builder(this);
            dialog.SetTitle("Información");
            dialog.SetMessage(mensaje.ToString());
            dialog.SetNegativeButton("Cerrar", (senderAlert, args) =>
            {

            });

            Android.App.Dialog dialogAbout = dialog.Create();
            dialogAbout.Show();
        }

        /// <summary>
        /// Unlike the other notices, closing this one opens the schedule with the user's id, type
        /// and profile and finishes this activity along with those below it in the task.
        /// </summary>
        public void AvisoFinalizacionExportacion(string mensaje)
        {
            Android.App.AlertDialog.Builder dialog = new AlertDialog.Builder(this);
            dialog.SetTitle("Información");
            dialog.SetMessage(mensaje);
            dialog.SetNegativeButton("Cerrar", (senderAlert1, args1) =>
            {
                Intent cronogramaActivity = new Intent(this, typeof(CronogramaActivity));
                cronogramaActivity.PutExtra("iduser", iduser);
                cronogramaActivity.PutExtra("tipo", tipo);
                cronogramaActivity.PutExtra("perfil", perfil);
                StartActivity(cronogramaActivity);
                FinishAffinity();
            });

            Android.App.Dialog dialogAbout = dialog.Create();
            dialogAbout.Show();
        }

        /// <summary>
        /// The same navigation as the closing notice but without a dialog; the action bar's Up item
        /// calls it.
        /// </summary>
        public void NuevaInstancia()
        {
            //CODIGO PARA VOLVER A LA ACTIVIDAD PRINCIPAL
            Intent cronogramaActivity = new Intent(this, typeof(CronogramaActivity));
            cronogramaActivity.PutExtra("iduser", iduser);
            cronogramaActivity.PutExtra("tipo", tipo);
            cronogramaActivity.PutExtra("perfil", perfil);
            StartActivity(cronogramaActivity);
            FinishAffinity();
        }
    }
}
