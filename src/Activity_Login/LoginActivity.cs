/*
 * Drives the login screen. It reads the profile type and app version from the launching intent and
 * brands the logo for the OSA or ZALVITIA profile. While no EntidadUsuario table exists, it asks
 * the import service which user is tied to this device and whether the app version is current. A
 * login tap first tries a local credential lookup: on a match it opens CronogramaActivity
 * directly, and otherwise, for OSA and ZALVITIA, it starts a remote import whose completion
 * handler reloads the local tables before opening CronogramaActivity. Exceptions caught in each
 * handler are shown in an alert dialog rather than rethrown.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Support.V4.Content;
using Android.Widget;
using com.dalviren.consumomasivo.Activity_Cronograma;
using com.dalviren.consumomasivo.Entidades;
using com.dalviren.consumomasivo.Funciones_Genericas;
using com.dalviren.consumomasivo.ImportService;
using Android.Provider;
using Android.Database;
using System.Collections.Generic;
using Android.Views;

namespace com.dalviren.consumomasivo.Activity_Login
{
    [Activity(Label = "Consumo Masivo", ScreenOrientation = ScreenOrientation.Portrait)]
    public class LoginActivity : Activity
    {
        /// <summary>
        /// Spinner opened by Btnlogin_Click. It is closed either on that click's own paths or, once
        /// a remote import is started, in the finally block of
        /// SERVICE_GetImportacionMobileCompleted, so both methods depend on this one field.
        /// </summary>
        ProgressDialog progress;

        /// <summary>
        /// Service proxy whose async calls report back through completion events; both handlers in
        /// this class are attached to this single instance.
        /// </summary>
        ImportService.ImportService ws = new ImportService.ImportService();
        FuncionesGrales fnGrales = new FuncionesGrales();

        ImageButton btnlogin = null;
        EditText txtusername, txtPassword = null;
        private bool _blnKeyboard = false;
        /// <summary>
        /// Profile type from the launching intent. It selects the logo and the branch taken in each
        /// login switch, and it is passed on to CronogramaActivity.
        /// </summary>
        private string tipo = string.Empty;
        /// <summary>
        /// App version from the launching intent, compared against the version the server returns
        /// in SERVICE_GetMascarasByUsuarioCompleted.
        /// </summary>
        private string version = string.Empty;
        /// <summary>
        /// Device identifier read by GetImei in OnCreate and sent with both service requests.
        /// </summary>
        public string Imei = string.Empty;
        ImageButton btlogo, btnImei = null;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            try
            {

                // Keeps the screen on while this activity is visible, including while it waits on
                // the service.
                Window.SetFlags(WindowManagerFlags.KeepScreenOn, WindowManagerFlags.KeepScreenOn);

                ActionBar.SetDisplayShowHomeEnabled(false);
                ActionBar.SetDisplayShowTitleEnabled(true);
                ActionBar.SetBackgroundDrawable(new ColorDrawable(Color.ParseColor("#FF8200")));

                // Shows the up arrow, whose tap reaches OnOptionsItemSelected as the
                // Android.Resource.Id.Home item.
                ActionBar.SetDisplayHomeAsUpEnabled(true);

                // Both extras are read before the layout is set. A missing extra yields null,
                // which matches neither profile below and differs from any version string the
                // server returns.
                this.tipo = Intent.GetStringExtra("tipo");
                this.version = Intent.GetStringExtra("version");

                base.OnCreate(savedInstanceState);
                // Using this Layout
                SetContentView(Resource.Layout.LoginLayout);

                //Finding and Assigning Events to the Button
                btnlogin = FindViewById<ImageButton>(Resource.Id.loginButton);
                txtusername = FindViewById<EditText>(Resource.Id.username);
                txtPassword = FindViewById<EditText>(Resource.Id.password);

                btnlogin.Click += Btnlogin_Click;

                btlogo = FindViewById<ImageButton>(Resource.Id.imbLogo);
                btnImei = FindViewById<ImageButton>(Resource.Id.btnImei);

                // When tipo matches neither OSA nor ZALVITIA, the logo keeps the image defined in the
                // layout.
                if (tipo == fnGrales.OSA())
                {
                    Drawable logo = ContextCompat.GetDrawable(ApplicationContext, Resource.Drawable.LogoOSA);
                    btlogo.SetImageDrawable(logo);

                }
                if (tipo == fnGrales.ZALVITIA())
                {
                    Drawable logo = ContextCompat.GetDrawable(ApplicationContext, Resource.Drawable.LogoZALVITIA);
                    btlogo.SetImageDrawable(logo);
                }


                // Resolved before the service request below, which sends it.
                Imei = GetImei();



                // The user and version check runs only while the EntidadUsuario table does not
                // exist; once it exists, no version comparison is made on this screen.
                if (!fnGrales.ExisteTabla("EntidadUsuario"))
                {
                    // The result of this request is handled by
                    // SERVICE_GetMascarasByUsuarioCompleted on the same proxy instance.
                    ws.GetMascarasByUsuarioAsync(Imei);
                    ws.GetMascarasByUsuarioCompleted += SERVICE_GetMascarasByUsuarioCompleted;
                }

                // Shows the device identifier in an information dialog, reading it again instead
                // of using the Imei field.
                btnImei.Click += (e, g) =>
                    {
                        string mensaje = string.Empty;
                        mensaje = GetImei();
                        AvisoInformacion(mensaje);

                    };
            }
            catch (Exception ex)
            {
                // Any failure during setup, such as a null view from FindViewById, is reported in
                // this dialog while the activity stays open.
                AlertDialog.Builder alert = new AlertDialog.Builder(this);
                alert.SetTitle("Error");
                alert.SetMessage(ex.Message.ToString());
                alert.SetPositiveButton("Cerrar", (senderAlert, args) =>
                {


                });

                Dialog dialog = alert.Create();
                dialog.Show();
            }
        }

        /// <summary>
        /// Shared information dialog; its only button closes it without further action.
        /// </summary>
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
        /// The empty override keeps the Back key from leaving this screen; the up arrow in the
        /// action bar is the way back to MainActivity.
        /// </summary>
        public override void OnBackPressed()
        {

        }

        /// <summary>
        /// Validates the fields and tries the local login through Get_Login_Usuario. It then either
        /// navigates at once or, for OSA and ZALVITIA with no local match, starts the remote import
        /// whose outcome arrives in SERVICE_GetImportacionMobileCompleted.
        /// </summary>
        private void Btnlogin_Click(object sender, EventArgs e)
        {

            try
            {
                var activity1 = this;
                // A new dialog is created on each tap and stored in the shared field, so the
                // import handler closes the one from the latest tap.
                progress = new ProgressDialog(this);
                progress.Indeterminate = true;
                progress.SetProgressStyle(Android.App.ProgressDialogStyle.Spinner);
                progress.SetMessage("Procesando, espere por favor...");
                // Not cancelable, so the user cannot tap again until some path dismisses it.
                progress.SetCancelable(false);
                progress.Show();

                // The check uses the raw text, so whitespace-only input passes here and reaches
                // the lookup as an empty string after Trim.
                if (txtusername.Text != string.Empty && txtPassword.Text != string.Empty)
                {
                    // Sends the trimmed credentials plus the profile type; a null result means no
                    // local match and leads to the server branch below.
                    EntidadUsuario entidadusuario = fnGrales.Get_Login_Usuario(txtusername.Text.ToString().Trim(), txtPassword.Text.ToString().Trim(), this.tipo);

                    if (entidadusuario == null)
                    {
                        // The TL profile, like any type other than OSA and ZALVITIA, makes no call
                        // here; its progress dialog is closed so the screen stays usable.
                        switch (this.tipo)
                        {
                            case "TL"://TABLEROS DE DECISION y PROMOCION Y MERCHANDISING
                            default:
                                progress.Dismiss();
                                break;
                            case "OSA":
                                // The progress dialog stays open here; it is closed in the finally
                                // block of the import handler.
                                ws.GetImportacionMobileAsync(txtusername.Text.Trim(), txtPassword.Text.Trim(), this.tipo, Imei);
                                // Removing before adding keeps a single subscription on the shared
                                // proxy, so repeated login attempts do not run the handler more
                                // than once per completion.
                                ws.GetImportacionMobileCompleted -= SERVICE_GetImportacionMobileCompleted;
                                ws.GetImportacionMobileCompleted += SERVICE_GetImportacionMobileCompleted;
                                break;
                            case "ZALVITIA":
                                ws.GetImportacionMobileAsync(txtusername.Text.Trim(), txtPassword.Text.Trim(), this.tipo, Imei);
                                ws.GetImportacionMobileCompleted -= SERVICE_GetImportacionMobileCompleted;
                                ws.GetImportacionMobileCompleted += SERVICE_GetImportacionMobileCompleted;
                                break;
                        }

                    }
                    else
                    {
                        // A local match needs no network call, so the spinner closes before any
                        // navigation; for TL nothing further happens.
                        progress.Dismiss();
                        switch (this.tipo)
                        {
                            case "TL"://TABLEROS DE DECISION y PROMOCION Y MERCHANDISING
                                break;
                            case "OSA": ///OSA 

                                // CronogramaActivity receives the extras iduser, tipo and perfil.
                                // FinishAffinity then closes this activity and those below it in
                                // the task, so Back cannot return to the login.
                                Intent cronogramaOSAActivity = new Intent(this, typeof(CronogramaActivity));
                                cronogramaOSAActivity.PutExtra("iduser", entidadusuario.idUser.ToString());
                                cronogramaOSAActivity.PutExtra("tipo", this.tipo.ToString());
                                cronogramaOSAActivity.PutExtra("perfil", entidadusuario.Perfil.ToString());
                                StartActivity(cronogramaOSAActivity);
                                activity1.FinishAffinity();
                                break;
                            case "ZALVITIA":

                                Intent cronZALVITIA = new Intent(this, typeof(CronogramaActivity));
                                cronZALVITIA.PutExtra("iduser", entidadusuario.idUser.ToString());
                                cronZALVITIA.PutExtra("tipo", this.tipo);
                                cronZALVITIA.PutExtra("perfil", entidadusuario.Perfil.ToString());
                                StartActivity(cronZALVITIA);
                                activity1.FinishAffinity();
                                break;


                        }
                    }
                }
                else
                {
                    // Empty field: the spinner is closed before the error is shown.
                    progress.Dismiss();
                    AlertDialog.Builder alert = new AlertDialog.Builder(this);
                    alert.SetTitle("Error");
                    alert.SetMessage("Debe ingresar usuario y password.");
                    alert.SetPositiveButton("Cerrar", (senderAlert, args) =>
                    {


                    });

                    Dialog dialog = alert.Create();
                    dialog.Show();
                }
            }
            catch (Exception ex)
            {
                // Dismissing here covers exceptions thrown after the spinner was shown, such as a
                // failing local lookup.
                progress.Dismiss();
                AlertDialog.Builder alert = new AlertDialog.Builder(this);
                alert.SetTitle("Error");
                alert.SetMessage(ex.Message.ToString());
                alert.SetPositiveButton("Cerrar", (senderAlert, args) =>
                {


                });
                Dialog dialog = alert.Create();
                dialog.Show();

            }
        }

        /// <summary>
        /// Returns Settings.Secure.AndroidId read through the content resolver; every use of the
        /// device ID in this class comes from here.
        /// </summary>
        private string GetImei()
        {
            string ssAI = Settings.Secure.GetString(ContentResolver, Settings.Secure.AndroidId);
            return ssAI;

        }

        /// <summary>
        /// Handles the server login. A null result means rejected credentials, and a
        /// Mobile_logueado other than OK is shown as the server's own message. Only on OK are the
        /// local tables cleared with BorrarTablasRALLEVAN and refilled from the response before
        /// CronogramaActivity opens.
        /// </summary>
        private void SERVICE_GetImportacionMobileCompleted(object sender, ImportService.GetImportacionMobileCompletedEventArgs e)
        {
            try
            {

                if (e.Result != null)
                {
                    if (e.Result.Mobile_logueado == "OK")
                    {
                        // The clear must report OK before any load runs; otherwise nothing is
                        // loaded and the user is asked to retry.
                        if (fnGrales.BorrarTablasRALLEVAN() == "OK")
                        {
                            Usuarios entidadUsuario = e.Result.Mobile_Usuarios;
                            // ToList throws ArgumentNullException on a null collection. That lands
                            // in the catch below and its message is shown, before any load call
                            // has run.
                            List<CronogramaMobile> entidadCronograma = e.Result.Mobile_Cronograma.ToList();
                            List<Mob_Estados> entidadEstados = e.Result.Mobile_Estados.ToList();
                            List<Movimientos> entidadMovimientos = e.Result.Mobile_Movimientos.ToList();
                            List<Mob_Funcionalidades> entidadParametrizacion = e.Result.Mobile_Parametrizacion.ToList();
                            List<Mob_Frente> entidadFrenteProducto = e.Result.Mobile_Frente_Producto.ToList();
                            List<Mob_RelevamientoCat2> entidadFrenteCategoria = e.Result.Mobile_Frente_Categoria.ToList();
                            List<Mob_Precio> entidadPrecio = e.Result.Mobile_Precio.ToList();
                            List<Mob_EncuestaCabecera> entidadEncuestaCabecera = e.Result.Mobile_Encuesta_Cabecera.ToList();
                            List<Mob_EncuestaDetalle> entidadEncuestaDetalle = e.Result.Mobile_Encuesta_Detalle.ToList();
                            List<MotivosCampania> entidadMotivosCampania = e.Result.Mobile_Motivos.ToList();
                            List<Mob_Cuasifaltante> entidadCuasifaltantes = e.Result.Mobile_Cuasifaltantes.ToList();
                            List<Usuarios> entidadProveedor = e.Result.Mobile_CadenaProveedor.ToList();
                            List<Mob_Vencimiento> entidadVencimientos = e.Result.Mobile_Vencimientos.ToList();
                            List<Mob_Lote> entidadLotes = e.Result.Mobile_Lotes.ToList();
                            Mob_Mascaras entidadMascaras = e.Result.Mobile_Mascara;
                            Locales[] entidadLocales = e.Result.Mobile_Locales;
                            Mob_Paises[] entidadPaises = e.Result.Mobile_Paises;
                            Mob_MotivosAnteriores[] entidadMotivosAnteriores = e.Result.Mobile_MotivoAnterior;
                            Mob_Observaciones[] entidadObservaciones = e.Result.Mobile_Observaciones;
                            List<TiendasMobile> entidadTiendas = e.Result.Mobile_Tiendas.ToList();


                            // Both lists must be non-empty before loading, and
                            // entidadCronograma[0] below relies on this check.
                            // BorrarTablasRALLEVAN has already run when either check fails.
                            if (entidadCronograma.Count > 0)
                            {
                                if (entidadMovimientos.Count > 0)
                                {

                                    // Users are loaded first; the cronograma load right after
                                    // receives the same user entity.
                                    fnGrales.CargarUsuariosRALLEVAN(entidadUsuario);
                                    fnGrales.CargarCronogramasRALLEVAN(entidadCronograma, entidadUsuario);
                                    fnGrales.CargarEstadosRALLEVAN(entidadEstados);
                                    // Movements are loaded with the value returned by
                                    // PrimerRelevamiento as the second argument.
                                    fnGrales.CargarMovimientosRALLEVAN(entidadMovimientos, fnGrales.PrimerRelevamiento());
                                    // Takes the Campania of the first cronograma and the user's
                                    // perfil as arguments; with several cronogramas, only index 0
                                    // supplies the campaign.
                                    fnGrales.CargarFuncionesAsignadasRALLEVAN(entidadParametrizacion, entidadCronograma[0].Campania, entidadUsuario.perfil.ToString());
                                    fnGrales.CargarMotivosRALLEVAN(entidadMotivosCampania, entidadUsuario.idUser.ToString());
                                    fnGrales.CargarCuasifaltantesFMGGOSA(entidadCuasifaltantes);
                                    fnGrales.CargarPreciosFMGGOSA(entidadPrecio);
                                    fnGrales.CargarFrenteProductoFMGGOSA(entidadFrenteProducto);
                                    fnGrales.CargarEncuestaCabeceraRALLEVAN(entidadEncuestaCabecera);
                                    fnGrales.CargarEncuestaDetalleRALLEVAN(entidadEncuestaDetalle);
                                    fnGrales.CargarFrenteCategoriaRALLEVAN(entidadFrenteCategoria);
                                    // These calls and the similar ones below take no data from the
                                    // response.
                                    fnGrales.CargarImagenesRALLEVAN();
                                    fnGrales.CargarEncuestaResultadoRALLEVAN();
                                    fnGrales.CargarEncuestaResultadoObservacionRALLEVAN();
                                    fnGrales.CargarCadenaProveedorRALLEVAN(entidadProveedor, entidadUsuario.idUser.ToString());
                                    fnGrales.CargarMascaraRALLEVAN(entidadMascaras);
                                    fnGrales.CargarVencimientosFMGGOSA(entidadVencimientos);
                                    fnGrales.CargarLotesFMGGOSA(entidadLotes);

                                    fnGrales.CargarLocalesRALLEVAN(entidadLocales);
                                    fnGrales.CargarPaisesRALLEVAN(entidadPaises);
                                    fnGrales.CargarMotivosAnterioresRALLEVAN(entidadMotivosAnteriores);
                                    fnGrales.CargarObservacionesRALLEVAN(entidadObservaciones);
                                    fnGrales.CargarObservacionesGralProveedorRALLEVAN();

                                    //se carga la relacion de l nueva tabla tiendas grupo
                                    fnGrales.CargarRelacionTiendaGrupoRALLEVAN(entidadTiendas);
                                    fnGrales.CargarImagenesRendicionGastosRALLEVAN();

                                    // Runs after every load call above, so each table they fill
                                    // has been loaded by the time it is called.
                                    fnGrales.RelacionarMovimientos_Cuas_Frente_Prec();

                                    // Uses the server user's perfil member rather than the Perfil
                                    // of the local EntidadUsuario used in the click handler.
                                    Intent cronogramaActivity = new Intent(this, typeof(CronogramaActivity));
                                    cronogramaActivity.PutExtra("iduser", entidadUsuario.idUser.ToString());
                                    cronogramaActivity.PutExtra("tipo", this.tipo.ToString());
                                    cronogramaActivity.PutExtra("perfil", entidadUsuario.perfil.ToString());
                                    StartActivity(cronogramaActivity);
                                    FinishAffinity();
                                }
                                else
                                {
                                    AlertDialog.Builder alert = new AlertDialog.Builder(this);
                                    alert.SetTitle("Error");
                                    alert.SetMessage("No hay movimientos disponibles para el usuario logueado, avise a sistemas.");
                                    alert.SetNegativeButton("Cerrar", (senderAlert, args) =>
                                    {


                                    });

                                    Dialog dialog = alert.Create();
                                    dialog.Show();
                                }
                            }
                            else
                            {
                                AlertDialog.Builder alert = new AlertDialog.Builder(this);
                                alert.SetTitle("Error");
                                alert.SetMessage("No hay cronogramas disponibles para el usuario logueado, avise a sistemas.");
                                alert.SetNegativeButton("Cerrar", (senderAlert, args) =>
                                {


                                });

                                Dialog dialog = alert.Create();
                                dialog.Show();
                            }

                        }
                        else
                        {
                            AlertDialog.Builder alert = new AlertDialog.Builder(this);
                            alert.SetTitle("Error");
                            alert.SetMessage("No se pudieron eliminar las tablas, vuelva a intentarlo y si el problema persiste avise a Sistemas.");
                            alert.SetNegativeButton("Cerrar", (senderAlert, args) =>
                            {


                            });

                            Dialog dialog = alert.Create();
                            dialog.Show();
                        }
                    }
                    else
                    {
                        AlertDialog.Builder alert = new AlertDialog.Builder(this);
                        alert.SetTitle("Error");
                        // The server's status text becomes the message, so any value other than OK
                        // is shown to the user as-is.
                        alert.SetMessage(e.Result.Mobile_logueado);
                        alert.SetNegativeButton("Cerrar", (senderAlert, args) =>
                        {
                        });

                        Dialog dialog = alert.Create();
                        dialog.Show();
                    }

                }
                else
                {
                    // A response with no result at all is reported as wrong credentials.
                    AlertDialog.Builder alert = new AlertDialog.Builder(this);
                    alert.SetTitle("Error");
                    alert.SetMessage("Usuario y Password incorrecto.");
                    alert.SetNegativeButton("Cerrar", (senderAlert, args) =>
                    {
                    });

                    Dialog dialog = alert.Create();
                    dialog.Show();
                }
            }
            catch (Exception ex)
            {
                // Also catches failures from any load call; load calls that ran before the failure
                // are not undone here.
                AlertDialog.Builder alert = new AlertDialog.Builder(this);
                alert.SetTitle("Error");
                alert.SetMessage(ex.Message.ToString());
                alert.SetNegativeButton("Cerrar", (senderAlert, args) =>
                {


                });

                Dialog dialog = alert.Create();
                dialog.Show();
            }
            finally
            {
                // Closes the spinner opened by Btnlogin_Click on every outcome, including the
                // success path after FinishAffinity.
                progress.Dismiss();
            }

        }

        /// <summary>
        /// Applies the device check. No result means the device ID is not registered, and a version
        /// different from the intent's blocks login. Otherwise a non-zero iduser fills and locks
        /// the username for that device.
        /// </summary>
        private void SERVICE_GetMascarasByUsuarioCompleted(object sender, ImportService.GetMascarasByUsuarioCompletedEventArgs e)
        {
            try
            {
                if (e.Result != null)
                {

                    // Only the server value is trimmed before the exact string comparison. For
                    // example, a server Version of " 2.1" matches an intent version of "2.1",
                    // while "2.10" does not.
                    if (e.Result.Version.ToString().Trim() != version)
                    {
                        txtusername.Enabled = false;
                        txtPassword.Enabled = false;

                        AlertDialog.Builder alert = new AlertDialog.Builder(this);
                        alert.SetTitle("Información");
                        alert.SetMessage("La versión actual es " + e.Result.Version.ToString() + " debe actualizar su dispositivo.");
                        // Both fields stay disabled and Ok finishes the activity, so login is not
                        // possible with a differing version.
                        alert.SetPositiveButton("Ok", (senderAlert, args) =>
                        {
                            Finish();
                        });

                        Dialog dialog = alert.Create();
                        dialog.Show();
                    }
                    else
                    {
                        // The string "0" marks a device with no fixed user, and the username stays
                        // editable; any other id pins the field to the server's login.
                        if (e.Result.iduser != "0")
                        {
                            txtusername.Text = e.Result.login.Trim();
                            txtusername.Enabled = false;
                        }
                        else
                        {
                            txtusername.Enabled = true;
                        }
                    }
                }
                else
                {
                    AlertDialog.Builder alert = new AlertDialog.Builder(this);
                    alert.SetTitle("Error");
                    alert.SetMessage("No esta registrado el Identificador del dispositivo, avise a Sistemas.");
                    alert.SetNegativeButton("Cerrar", (senderAlert, args) =>
                    {
                    });

                    Dialog dialog = alert.Create();
                    dialog.Show();
                }


            }
            catch (Exception ex)
            {
                AlertDialog.Builder alert = new AlertDialog.Builder(this);
                alert.SetTitle("Error");
                alert.SetMessage(ex.Message.ToString());
                alert.SetNegativeButton("Cerrar", (senderAlert, args) =>
                {


                });

                Dialog dialog = alert.Create();
                dialog.Show();
            }
            finally
            {
                // Forces a garbage collection on every outcome of this handler, success or
                // failure.
                System.GC.Collect();
            }
        }

        /// <summary>
        /// The up arrow enabled in OnCreate reopens MainActivity and closes this activity and those
        /// below it via FinishAffinity; every other item goes to the base handler.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            var id = item.ItemId;
            if (id == Android.Resource.Id.Home)
            {
                Intent mainActivity = new Intent(this, typeof(MainActivity));
                StartActivity(mainActivity);
                FinishAffinity();
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }

    }
}
