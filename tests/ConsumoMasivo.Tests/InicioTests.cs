/*
 * Tests the launcher, the login and the schedule end to end through a Driver, each test on a
 * device from Pasos.Nuevo, and then the rules those screens rely on. Results are read three ways:
 * from the screen dump each driver command returns, from the driver's and HostHooks' record of
 * activities, dialogs and intents, and from the local database through FuncionesGrales or
 * DataContext. Actions on schedule rows go through Fila, which opens a row's options menu, picks
 * an entry and confirms it. Enviar and EnviarCerrada build on Fila to mark a visit as checked and
 * send it once or twice. Because xUnit shares the Servidor fixture across the class, what reaches
 * the server persists between tests.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Widget;
using com.dalviren.consumomasivo;
using com.dalviren.consumomasivo.Context;
using com.dalviren.consumomasivo.Entidades;
using com.dalviren.consumomasivo.Funciones_Genericas;
using Host;
using Xunit;
using Importacion = com.dalviren.consumomasivo.ImportService;

namespace ConsumoMasivo.Tests
{
    /// <summary>
    /// Launcher (A1-A5), login (B1-B5) and schedule (C1-C10) from the start, through the host's
    /// driver, against the web-service replacement; then the rules these jobs rest on. Seed:
    /// relevador1 on CELULAR-0001 has M1001 (8 movements) and M1002 (6); relevador2 on TC25-0001.
    /// The server lives as long as the class: only M1001 is ever split for a second check.
    /// </summary>
    public class InicioTests : IClassFixture<Servidor>
    {
        /// <summary>
        /// The finish notice of a visit send. The C9 tests count the dialogs whose message is
        /// exactly this text to prove it appears once.
        /// </summary>
        const string Exportado = "Se ha Exportado satisfactoriamente la información a DALVIREN.";
        /// <summary>
        /// Reads and seeds the local tables directly, bypassing the screens, for setup and for
        /// checks.
        /// </summary>
        readonly FuncionesGrales fg = new FuncionesGrales();

        public InicioTests(Servidor servidor)
        {
        }

        /// <summary>Logs in online (Pasos.Ingresar) and checks that the schedule opened.</summary>
        static string Ingresar(Driver d)
        {
            // The dump is the assertion message, so a failed login shows which screen came up
            // instead of the schedule.
            string s = Pasos.Ingresar(d);
            Assert.True(s.Contains("(CronogramaActivity)"), s);
            return s;
        }

        /// <summary>
        /// Gives null when no dialog is open or the dialog is not an AlertDialog, so an equality
        /// check fails on null instead of throwing.
        /// </summary>
        static string Mensaje(Driver d) => (d.Dialog as AlertDialog)?.Message;

        static string Fila(Driver d, int fila, string opcion)
        {
            // Opens the options of row N in the detpromoLista list, where row 0 is the first
            // visit. OK then answers the confirmation the option raises, and the returned dump is
            // what follows it.
            d.Run("row detpromoLista " + fila + " ItemOpciones");
            d.Run("menu " + opcion);
            return d.Run("dialog OK");
        }

        /// <summary>From the schedule: the visit of row N, checked and with its photos, is sent again (C9) and the schedule reopens.</summary>
        static string Enviar(Driver d, int fila, string muestra, int fotos = 0, int faltantes = 0)
        {
            // Marks the sample's first check as done locally, with the given photo and
            // missing-item counts. The result dialog of the resend is then closed with Cerrar.
            Pasos.PrimerRelevamientoHecho(muestra, fotos, faltantes);
            Fila(d, fila, "Reenviar información a DALVIREN");
            return d.Run("dialog Cerrar");
        }

        /// <summary>The visit sent whole: its first check (Enviar), then sent again with no second check, which closes it.</summary>
        static string EnviarCerrada(Driver d, int fila, string muestra, int faltantes = 0)
        {
            // The first send carries no photos. faltantes decides what remains for a second check:
            // C6 passes 2, and the other callers pass 0.
            Enviar(d, fila, muestra, faltantes: faltantes);
            Fila(d, fila, "Reenviar información a DALVIREN");
            return d.Run("dialog Cerrar");
        }

        // ---- Launcher ------------------------------------------------------------------------

        [Theory]
        [InlineData("btnIniciarZalvitia", "ZALVITIA")]
        [InlineData("btnIniciarOsa", "OSA")]
        public void A1_ElModoElegido_AbreElIngresoConSuTipoYLaVersion(string boton, string tipo)
        {
            using (var d = Pasos.Nuevo())
            {
                // Start opens the launcher only; no login happens.
                d.Start();
                string s = d.Run("tap " + boton);

                Assert.Contains("(LoginActivity)", s);
                // The chosen mode and the app version reach the login screen as intent extras.
                Assert.Equal(tipo, d.Top.Intent.GetStringExtra("tipo"));
                Assert.Equal("1.5.6", d.Top.Intent.GetStringExtra("version"));
            }
        }

        [Fact]
        public void A2_Actualizar_EnviaElEnlaceDeDescargaAfueraYCierra()
        {
            using (var d = Pasos.Nuevo())
            {
                d.Start();
                d.Run("tap imgVersion");
                Assert.Equal("Actualizar Versión Mobile.", ((AlertDialog)d.Dialog).Title);
                // OK hands a view intent to another app. d.Outside records intents leaving the
                // app, and there must be exactly one; Top being null shows the app closed
                // afterwards.
                d.Run("dialog OK");

                Assert.Equal(Android.Content.Intent.ActionView, d.Outside.Single().Action);
                Assert.EndsWith("/ConsumoMasivoMobile.apk", d.Outside.Single().Data.ToString());
                Assert.Null(d.Top);
            }
        }

        [Fact]
        public void A3_Inicializar_BorraLasFotosDeAmbasCarpetasYLasTablas()
        {
            using (var d = Pasos.Nuevo())
            {
                Ingresar(d);
                // One file goes into each of the two picture folders under the public Pictures
                // directory, the two sets that initializing must empty.
                string fotos = Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryPictures).AbsolutePath;
                string[] archivos = { Path.Combine(fotos, "ImagenesConsumoMasivo", "a.png"), Path.Combine(fotos, "ImagenesRendicionGastoConsumoMasivo", "b.png") };
                foreach (var a in archivos)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(a));
                    File.WriteAllBytes(a, Pasos.Png);
                }
                // Two "up" steps walk back from the schedule through the login to the launcher,
                // where the initialize button is.
                d.Run("up");
                d.Run("up");

                d.Run("tap btnIniciarInicializar");
                d.Run("dialog OK");

                Assert.Equal("La inicialización de las tablas finalizo exitosamente.", Mensaje(d));
                Assert.All(archivos, a => Assert.False(File.Exists(a)));
                // ExisteTabla being false means the tables were dropped, not just emptied.
                Assert.False(fg.ExisteTabla("EntidadUsuario"));
                Assert.False(fg.ExisteTabla("EntidadCronograma"));
            }
        }

        /// <summary>A picture folder that cannot be listed (a file in its place) is skipped; the tables go.</summary>
        [Fact]
        public void A3_Inicializar_ConUnaCarpetaQueNoSeLista_BorraLasTablas()
        {
            string carpeta = Path.Combine(Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryPictures).AbsolutePath, "ImagenesConsumoMasivo");
            using (var d = Pasos.Nuevo())
            {
                Ingresar(d);
                // Any real folder is removed, and then a file is written at the folder's own path,
                // so listing that folder fails.
                if (Directory.Exists(carpeta))
                    Directory.Delete(carpeta, true);
                Directory.CreateDirectory(Path.GetDirectoryName(carpeta));
                File.WriteAllBytes(carpeta, Pasos.Png);
                d.Run("up");
                d.Run("up");
                try
                {
                    d.Run("tap btnIniciarInicializar");
                    d.Run("dialog OK");

                    Assert.Equal("La inicialización de las tablas finalizo exitosamente.", Mensaje(d));
                    Assert.False(fg.ExisteTabla("EntidadUsuario"));
                }
                finally
                {
                    // The file is removed even if an assertion fails, so later tests can create
                    // the real folder at that path.
                    File.Delete(carpeta);
                }
            }
        }

        [Fact]
        public void A4_LosInterruptoresMuestranElEstadoDeLaRed()
        {
            using (var d = Pasos.Nuevo())
            {
                d.Start();
                var wifi = d.Top.FindViewById<Switch>(Resource.Id.wifi_Switch);
                var internet = d.Top.FindViewById<Switch>(Resource.Id.internet_Switch);

                // The expected text follows each switch's checked state, so the test holds
                // whatever the host's network is. The internet switch only displays its state,
                // which is why it is disabled.
                Assert.Equal(wifi.Checked ? "WIFI CONECTADO" : "WIFI DESCONECTADO", wifi.Text);
                Assert.Equal(internet.Checked ? "INTERNET CONECTADO" : "INTERNET DESCONECTADO", internet.Text);
                Assert.False(internet.Enabled);
            }
        }

        [Theory]
        [InlineData("tap btnSalir")]
        [InlineData("back")]
        public void A5_Salir_CierraLaApp(string orden)
        {
            using (var d = Pasos.Nuevo())
            {
                d.Start();
                // The exit button and the back key must both leave the activity stack empty.
                d.Run(orden);

                Assert.Null(d.Top);
            }
        }

        // ---- Login ---------------------------------------------------------------------------

        [Fact]
        public void B1_DispositivoConocido_LlenaYBloqueaElUsuario()
        {
            using (var d = Pasos.Nuevo("TC25-0001"))
            {
                d.Start();
                string s = d.Run("tap btnIniciarZalvitia");

                // A registered device gets its user filled in and locked, and no dialog is shown.
                Assert.Contains("username EditText \"relevador2\" (disabled)", s);
                Assert.Null(d.Dialog);
            }
        }

        [Fact]
        public void B2_MuestraElIdentificadorDelDispositivo()
        {
            using (var d = Pasos.Nuevo("TC25-0001"))
            {
                d.Start();
                d.Run("tap btnIniciarZalvitia");
                d.Run("tap btnImei");

                // The device id is shown as the dialog's message.
                Assert.Equal("TC25-0001", Mensaje(d));
            }
        }

        [Fact]
        public void B3_IngresoEnLinea_CargaLasTablasYAbreLaAgenda()
        {
            using (var d = Pasos.Nuevo())
            {
                string s = Ingresar(d);

                Assert.Contains("Muestra=\"M1001\"", s);
                Assert.Contains("Muestra=\"M1002\"", s);
                // Only the schedule remains on the stack; the launcher and the login are not kept
                // behind it.
                Assert.Equal(1, HostHooks.Stack.Count);
                Assert.Equal("CELULAR", fg.Get_Dispositivo().tipo);
                // 14 is M1001's 8 plus M1002's 6 movements, all loaded as unread by the login.
                Assert.Equal(14, fg.GetTotalesMovimiento("M1001", fg.NoLeido()) + fg.GetTotalesMovimiento("M1002", fg.NoLeido()));
            }
        }

        /// <summary>The second start finds the user stored: no device check, the name is typed, and the device's data stay.</summary>
        [Fact]
        public void B4_IngresoLocal_TrasUnIngresoEnLinea_ConservaLosDatosDelDispositivo()
        {
            using (var d = Pasos.Nuevo())
            {
                Ingresar(d);
                // An image is stored for M1001 while the first device is live, so the second start
                // can check that it survives.
                fg.GuardarImagenRALLEVAN("M1001", fg.TipoGtin(), "1001", "7791001000016", "foto.png", "120", Pasos.Png);
            }
            // A plain Driver starts on the local data left by the first block, which the second
            // login must find.
            using (var d = new Driver())
            {
                d.Start();
                d.Run("tap btnIniciarZalvitia");
                var usuario = d.Top.FindViewById<EditText>(Resource.Id.username);
                // The field is enabled and empty: the local login skips the device lookup, so the
                // name has to be typed.
                Assert.True(usuario.Enabled && usuario.Text == "");
                d.Run("type username relevador1");
                d.Run("type password 1234");
                string s = d.Run("tap loginButton");

                Assert.Contains("(CronogramaActivity)", s);
                // The image stored before is still the only one for M1001 after the local login.
                Assert.Equal(1, fg.GetImagenes("M1001").Count);
            }
        }

        [Fact]
        public void B5_Inicio_VuelveAlLanzador()
        {
            using (var d = Pasos.Nuevo())
            {
                d.Start();
                d.Run("tap btnIniciarOsa");
                // "up" from the login returns to the launcher, leaving a single activity.
                string s = d.Run("up");

                Assert.Contains("(MainActivity)", s);
                Assert.Equal(1, HostHooks.Stack.Count);
            }
        }

        // ---- Schedule ------------------------------------------------------------------------

        [Fact]
        public void C1_LasVisitasConSuEstadoYColor_YLaBanderaDelPais()
        {
            using (var d = Pasos.Nuevo("TC25-0001"))
            {
                string s = Ingresar(d);

                // Row 0 must show the chain with the branch in parentheses, the sample, today's
                // date in dd/MM/yyyy and the state label.
                Assert.Contains("0: ItemOpciones | Cadena=\"SUPERMERCADOS NORTE(NORTE BELGRANO)\" | Muestra=\"M2001\" | FechaEjecucion=\"" + DateTime.Today.ToString("dd'/'MM'/'yyyy") + "\" | Estado=\"PRIMER RELEVAMIENTO\"", s);
                Assert.Contains("Muestra=\"M2002\"", s);
                TextView estado = null;
                // The row view is built through the list's adapter, inside HostHooks.Invoke, so
                // the colour of the state text can be read.
                HostHooks.Invoke(() =>
                {
                    var lista = d.Top.FindViewById<ListView>(Resource.Id.detpromoLista);
                    estado = lista.RawAdapter.GetView(0, null, lista).FindViewById<TextView>(Resource.Id.Estado);
                });
                Assert.Equal(Android.Graphics.Color.Purple, estado.TextColor);
                // The options menu item micono carries the country flag drawable as its icon.
                Assert.Equal(Resource.Drawable.argentina, ((Android.Views.MenuItem)d.Top.OptionsMenu.FindItem(Resource.Id.micono)).Icon);
            }
        }

        [Fact]
        public void C2_AbrirUnaVisita_AbreSuMenu()
        {
            using (var d = Pasos.Nuevo())
            {
                Ingresar(d);
                // Row 1 is M1002. The menu screen receives the sample, the user id and the profile
                // as intent extras.
                string s = Pasos.AbrirVisita(d, 1);

                Assert.Contains("(MenuPpalRalleVanActivity)", s);
                Assert.Equal("M1002", d.Top.Intent.GetStringExtra("muestra"));
                Assert.Equal("1", d.Top.Intent.GetStringExtra("iduser"));
                Assert.Equal("12", d.Top.Intent.GetStringExtra("perfil"));
            }
        }

        [Theory]
        [InlineData("CELULAR-0001", "RendicionGastos_Activity")]
        [InlineData("TC25-0001", "RendicionGastos_TC25_Activity")]
        public void C3_Gastos_AbreLaPantallaDelTipoDeDispositivo(string dispositivo, string pantalla)
        {
            using (var d = Pasos.Nuevo(dispositivo))
            {
                Ingresar(d);
                string s = Pasos.AbrirGastos(d);

                Assert.Contains("(" + pantalla + ")", s);
            }
        }

        [Fact]
        public void C4_EliminarImagenes_BorraLasDeEseMaestro()
        {
            using (var d = Pasos.Nuevo())
            {
                Ingresar(d);
                // Each sample gets an image; deleting from row 0 must remove only M1001's image
                // and leave M1002's.
                fg.GuardarImagenRALLEVAN("M1001", fg.TipoGtin(), "1001", "7791001000016", "a.png", "120", Pasos.Png);
                fg.GuardarImagenRALLEVAN("M1002", fg.TipoGtin(), "1003", "7791003000038", "b.png", "120", Pasos.Png);

                Fila(d, 0, "Eliminar imagenes del maestro");

                Assert.Equal("Las imagenes fueron eliminadas satisfactoriamente.", Mensaje(d));
                Assert.Empty(fg.GetImagenes("M1001"));
                Assert.Single(fg.GetImagenes("M1002"));
            }
        }

        [Fact]
        public void C5_TraerMovimientos1_VuelveALosDelServidorSinLeer()
        {
            using (var d = Pasos.Nuevo())
            {
                Ingresar(d);
                // The first check is marked done, so the import visibly resets it: 8 unread
                // movements again and first-check state "I".
                Pasos.PrimerRelevamientoHecho("M1001");

                Fila(d, 0, "Traer movimientos 1 relevamiento");

                Assert.Equal("Se han importado todos los movimientos correctamente.", Mensaje(d));
                Assert.Equal(8, fg.GetTotalesMovimiento("M1001", fg.NoLeido()));
                Assert.Equal("I", fg.GetCronogramaPorMuestra("M1001").EstadoPrimerRelevamiento);
            }
        }

        /// <summary>After the visit was sent with two missing items and the group split them (here, all to relevador1).</summary>
        [Fact]
        public void C6_TraerMovimientos2_TrasElReparto_PasaAlSegundoRelevamiento()
        {
            using (var d = Pasos.Nuevo())
            {
                Ingresar(d);
                // Two missing items remain after the send. The server call answers "OK" once it
                // has stored how they are split.
                EnviarCerrada(d, 0, "M1001", faltantes: 2);
                Assert.Equal("OK", new Importacion.ImportService().SetDivision2Relevamiento("1", "M1001", "1"));

                Fila(d, 0, "Traer movimientos 2 relevamiento");

                Assert.Equal("Se han importado todos los movimientos correctamente.", Mensaje(d));
                // The two missing items come back as unread movements. The overall, first-check
                // and second-check states read 7, C and I.
                Assert.Equal(2, fg.GetTotalesMovimiento("M1001", fg.NoLeido()));
                var crono = fg.GetCronogramaPorMuestra("M1001");
                Assert.Equal(new[] { "7", "C", "I" }, new[] { crono.Estado, crono.EstadoPrimerRelevamiento, crono.EstadoSegundoRelevamiento });
            }
        }

        [Fact]
        public void C7_TraerCategorias_VuelvenSinCantidades()
        {
            using (var d = Pasos.Nuevo())
            {
                Ingresar(d);
                Pasos.PrimerRelevamientoHecho("M1001");

                Fila(d, 0, "Traer categorias");

                Assert.Equal("Se han importado todas las categorías correctamente.", Mensaje(d));
                var categorias = fg.GetRelevaCategoria(fg.GetCronogramaPorMuestra("M1001"));
                Assert.NotEmpty(categorias);
                // Imported categories carry no CantidadRelevada, so any quantity entered before is
                // gone.
                Assert.All(categorias, c => Assert.Null(c.CantidadRelevada));
            }
        }

        [Fact]
        public void C8_TraerEncuestas_ReabreLaEncuestaDeLaVisita()
        {
            using (var d = Pasos.Nuevo())
            {
                Ingresar(d);
                using (var db = new DataContext().CreateDB())
                {
                    // The survey is marked finished directly in the table, so the import must
                    // visibly set it back to started.
                    var crono = db.Table<EntidadCronograma>().Where(c => c.Muestra == "M1001").First();
                    crono.EstadoEncuesta = fg.EstadoEncuestaFinalizado();
                    db.Update(crono);
                }

                Fila(d, 0, "Traer encuestas");

                Assert.Equal("Se han importado todas las Encuestas correctamente.", Mensaje(d));
                Assert.Equal(fg.EstadoEncuestaIniciado(), fg.GetCronogramaPorMuestra("M1001").EstadoEncuesta);
                // The import also brings survey headers for RETAILS.
                Assert.True(fg.GetTotalEncuestaCabecera("RETAILS") > 0);
            }
        }

        /// <summary>
        /// Two photos: the finish notice comes once, when the server has both ("Finalizar"). The
        /// profile has both checks, so the visit stays in the first-check state with the second to do.
        /// </summary>
        [Fact]
        public void C9_Reenviar_SubeLaVisitaYSusFotos_ConUnSoloAvisoFinal()
        {
            using (var d = Pasos.Nuevo())
            {
                Ingresar(d);
                // Two photos make two uploads, and the notice must still come once.
                Pasos.PrimerRelevamientoHecho("M1002", fotos: 2);

                Fila(d, 1, "Reenviar información a DALVIREN");

                // HostHooks.Dialogs keeps every dialog shown, so exactly one of them may carry the
                // finish text.
                Assert.Single(HostHooks.Dialogs.OfType<AlertDialog>(), x => x.Message == Exportado);
                string s = d.Run("dialog Cerrar");
                Assert.Contains("Muestra=\"M1002\" | FechaEjecucion=\"" + DateTime.Today.ToString("dd'/'MM'/'yyyy") + "\" | Estado=\"PRIMER RELEVAMIENTO\"", s);
                Assert.Null(d.Dialog);
                // The server's report for M1002 counts 6 measurements, matching M1002's six seeded
                // movements.
                Assert.Equal("6", new Importacion.ImportService().GetInformeRelevamiento("M1002", "120").CantidadMediciones.ToString());
                EntidadCronograma crono = fg.GetCronogramaPorMuestra("M1002");
                Assert.Equal(fg.EstadoRelevaCerrado(), crono.EstadoPrimerRelevamiento);
                Assert.NotEqual(fg.EstadoRelevaCerrado(), crono.EstadoSegundoRelevamiento);
            }
        }

        /// <summary>The finish notice closed with Back: sent again from the same schedule, it comes once.</summary>
        [Fact]
        public void C9_ReenviarDosVecesDesdeElMismoCronograma_UnSoloAviso()
        {
            using (var d = Pasos.Nuevo())
            {
                Ingresar(d);
                Pasos.PrimerRelevamientoHecho("M1002", fotos: 1);
                Fila(d, 1, "Reenviar información a DALVIREN");
                // Back closes the notice instead of Cerrar, so the second send runs from the same
                // schedule activity.
                d.Run("back");

                Fila(d, 1, "Reenviar información a DALVIREN");

                Assert.Single(HostHooks.Dialogs.OfType<AlertDialog>(), x => x.Message == Exportado);
            }
        }

        /// <summary>
        /// No visits stored for the user (relevador1's schedule emptied), who logs in again on the
        /// device: the schedule gives its notice.
        /// </summary>
        [Fact]
        public void C1_SinVisitas_AvisaQueNoHayTareas()
        {
            using (var d = Pasos.Nuevo())
            {
                Ingresar(d);
                // "up" returns to the login. The schedule rows are deleted before logging in
                // again, with the user already stored.
                d.Run("up");
                using (var db = new DataContext().CreateDB())
                    db.DeleteAll<EntidadCronograma>();

                d.Run("type username relevador1");
                d.Run("type password 1234");
                d.Run("tap loginButton");
                Assert.Equal("No hay tareas asignadas, Avise a Sistemas.", Mensaje(d));
            }
        }

        /// <summary>Online, a user with no visits (relevador4, on the tablet any user may use) is refused and nothing is kept.</summary>
        [Fact]
        public void Ingreso_UsuarioSinVisitas_ElIngresoLoRechaza()
        {
            // On TABLET-0001 the user field is left free, so another user can be typed in.
            using (var d = Pasos.Nuevo("TABLET-0001"))
            {
                d.Start();
                d.Run("tap btnIniciarZalvitia");
                d.Run("type username relevador4");
                d.Run("type password 1234");
                d.Run("tap loginButton");

                Assert.Equal("No hay cronogramas disponibles para el usuario logueado, avise a sistemas.", Mensaje(d));
                // No user table exists afterwards: the refused login stored nothing.
                Assert.False(fg.ExisteTabla("EntidadUsuario"));
            }
        }

        [Fact]
        public void C10_Inicio_VuelveAlIngreso()
        {
            using (var d = Pasos.Nuevo())
            {
                Ingresar(d);
                string s = d.Run("up");

                Assert.Contains("(LoginActivity)", s);
                Assert.Equal(1, HostHooks.Stack.Count);
            }
        }

        // ---- Rules ---------------------------------------------------------------------------

        /// <summary>An older build of the app (its version in the launcher) against the server's 1.5.6.</summary>
        [Fact]
        public void Version_DistintaALaDelServidor_BloqueaElIngresoYCierra()
        {
            using (var d = Pasos.Nuevo())
            {
                d.Start();
                // Reflection sets the launcher's private nroVersion field, so the app reports an
                // older version than the server's.
                typeof(MainActivity).GetField("nroVersion", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(d.Top, "1.5.5");
                d.Run("tap btnIniciarZalvitia");

                Assert.Equal("La versión actual es 1.5.6 debe actualizar su dispositivo.", Mensaje(d));
                Assert.False(d.Top.FindViewById<EditText>(Resource.Id.username).Enabled);
                Assert.False(d.Top.FindViewById<EditText>(Resource.Id.password).Enabled);
                // Confirming the version notice returns to the launcher.
                Assert.Contains("(MainActivity)", d.Run("dialog Ok"));
            }
        }

        [Fact]
        public void Ingreso_CamposVacios_LoPide()
        {
            using (var d = Pasos.Nuevo())
            {
                d.Start();
                d.Run("tap btnIniciarZalvitia");
                d.Run("tap loginButton");

                Assert.Equal("Debe ingresar usuario y password.", Mensaje(d));
                // An empty login is refused locally, before any table is created.
                Assert.False(fg.ExisteTabla("EntidadUsuario"));
            }
        }

        [Fact]
        public void Ingreso_ClaveIncorrecta_ElServidorLoRechaza()
        {
            using (var d = Pasos.Nuevo())
            {
                // The second argument replaces the seed password with a wrong one.
                Pasos.Ingresar(d, "999");

                Assert.Equal("Usuario y Password incorrecto.", Mensaje(d));
                // d.Screen() dumps the current screen without sending a command; the login stays
                // open.
                Assert.Contains("(LoginActivity)", d.Screen());
                Assert.False(fg.ExisteTabla("EntidadUsuario"));
            }
        }

        [Fact]
        public void Dispositivo_Desconocido_AvisaAlAbrirYElServidorRechazaElIngreso()
        {
            using (var d = Pasos.Nuevo("XYZ"))
            {
                d.Start();
                string s = d.Run("tap btnIniciarZalvitia");
                Assert.Equal("No esta registrado el Identificador del dispositivo, avise a Sistemas.", Mensaje(d));
                // An unknown device gets a warning, and the user field is left enabled.
                Assert.DoesNotContain("(disabled)", s);

                d.Run("dialog Cerrar");
                d.Run("type username relevador1");
                d.Run("type password 1234");
                d.Run("tap loginButton");

                // The server's refusal names the unknown device id.
                Assert.Equal("No esta registrado el dispositivo XYZ.", Mensaje(d));
            }
        }

        [Fact]
        public void Reenviar_ConLaVisitaSinRelevar_ListaLoQueFaltaYNoSube()
        {
            using (var d = Pasos.Nuevo())
            {
                Ingresar(d);

                Fila(d, 0, "Reenviar información a DALVIREN");

                // The one message lists both problems: the unread GTINs first, then the categories
                // without quantities. State "6" shows that nothing was sent.
                Assert.StartsWith("Hay Gtines NO LEIDOS.", Mensaje(d));
                Assert.Contains("Hay frentes por categoría que no tienen cantidades.", Mensaje(d));
                Assert.Equal("6", fg.GetCronogramaPorMuestra("M1001").Estado);
            }
        }

        [Fact]
        public void VisitaEnviada_AvisaAntesDeAbrir_OkAbreElMenu()
        {
            using (var d = Pasos.Nuevo())
            {
                Ingresar(d);
                EnviarCerrada(d, 1, "M1002");

                Pasos.AbrirVisita(d, 1);
                // A closed visit asks "Control y Cierre" before opening: Cancel stays on the
                // schedule, and OK opens the menu.
                Assert.Equal("Control y Cierre", ((AlertDialog)d.Dialog).Title);
                Assert.Contains("(CronogramaActivity)", d.Run("dialog Cancelar"));

                Pasos.AbrirVisita(d, 1);
                Assert.Contains("(MenuPpalRalleVanActivity)", d.Run("dialog OK"));
            }
        }

        [Fact]
        public void TraerMovimientos1_DeUnaVisitaEnviada_LaReabre()
        {
            using (var d = Pasos.Nuevo())
            {
                Ingresar(d);
                EnviarCerrada(d, 1, "M1002");

                Fila(d, 1, "Traer movimientos 1 relevamiento");

                var crono = fg.GetCronogramaPorMuestra("M1002");
                Assert.Equal(new[] { "6", "I", "F" }, new[] { crono.Estado, crono.EstadoPrimerRelevamiento, crono.EstadoSegundoRelevamiento });
            }
        }

        [Fact]
        public void TraerMovimientos2_EnElPrimerRelevamiento_NoSePide()
        {
            using (var d = Pasos.Nuevo())
            {
                Ingresar(d);

                Fila(d, 0, "Traer movimientos 2 relevamiento");

                // The import is refused during the first check, and M1001's 8 unread movements are
                // left as they were.
                Assert.Equal("No se pueden bajar los movimientos, los mismos deben estar en estado del Segundo relevamiento o en estado DALVIREN.", Mensaje(d));
                Assert.Equal(8, fg.GetTotalesMovimiento("M1001", fg.NoLeido()));
            }
        }

        /// <summary>Sent with nothing left for a second check: the server answers "CLOSE" and the local movements go.</summary>
        [Fact]
        public void TraerMovimientos2_SinReparto_BorraLosMovimientosLocales()
        {
            using (var d = Pasos.Nuevo())
            {
                Ingresar(d);
                EnviarCerrada(d, 1, "M1002");

                Fila(d, 1, "Traer movimientos 2 relevamiento");

                Assert.Equal("No hay movimientos para bajar.", Mensaje(d));
                // After "CLOSE" no read movements remain for M1002, and the visit's state becomes
                // "2".
                Assert.Equal(0, fg.GetTotalesMovimiento("M1002", fg.Leido()));
                Assert.Equal("2", fg.GetCronogramaPorMuestra("M1002").Estado);
            }
        }
    }
}
