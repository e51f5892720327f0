/*
 * Drives the visit menu through the host's Driver as a user would. Pasos supplies the shared
 * steps: fresh database and device id, login, opening a schedule row, and closing a visit.
 * FuncionesGrales either writes states straight into storage or reads the stored schedule back.
 * Each test builds its own Driver inside a using block, so its screens end with the test, while
 * one class fixture instance is shared by every test here. Screens come back as text dumps.
 * Botones reduces a dump to the menu's button ids with an enabled mark, Fila picks one schedule
 * row, and the asserts match on those strings or on the replacement service's answers.
 */
using System;
using System.Linq;
using com.dalviren.consumomasivo.Context;
using com.dalviren.consumomasivo.Entidades;
using com.dalviren.consumomasivo.Funciones_Genericas;
using Host;
using Xunit;
using Importacion = com.dalviren.consumomasivo.ImportService;

namespace ConsumoMasivo.Tests
{
    /// <summary>
    /// The visit menu (D1-D11) from the start, through the host's driver, against the web-service
    /// replacement: log in, open a visit, press its buttons. Seed: relevador1 (CELULAR-0001, group
    /// 10 with relevador3) has M1001 (8 movements, 3 category fronts, 2 surveys) and M1002;
    /// relevador2 (TC25-0001, alone in group 20) has M2001 (6 movements) and M2002. The
    /// replacement keeps what is uploaded and split for the whole class: every test that needs an
    /// upload makes its own (the last one counts) and splits all its missing items again; M1002 is
    /// split by no test, and M2002 is uploaded by none (the refusal test needs it so).
    /// </summary>
    public class MenuVisitaTests : IClassFixture<Servidor>
    {
        /// <summary>
        /// The parameter only makes xUnit hand over the class's shared fixture instance; the body
        /// keeps nothing of it.
        /// </summary>
        public MenuVisitaTests(Servidor servidor)
        {
        }

        /// <summary>The menu's buttons shown, in screen order: "+" usable, "-" off.</summary>
        static string Botones(string pantalla) =>
            string.Join(" ", pantalla.Split('\r', '\n')
                                     .Where(l => l.StartsWith("btn") && l.Contains(" ImageButton"))
                                     .Select(l => l.Substring(0, l.IndexOf(' ')) + (l.EndsWith("(disabled)") ? "-" : "+")));

        /// <summary>The schedule's row of the sample.</summary>
        static string Fila(string pantalla, string muestra) =>
            pantalla.Split('\r', '\n').Single(l => l.Contains("Muestra=\"" + muestra + "\""));

        /// <summary>
        /// Fresh database on the given device, logged in and left on the visit menu of schedule row
        /// fila, where 0 is the first row. The caller owns the returned Driver and disposes it.
        /// Each call starts from an empty database, so nothing from an earlier Menu carries over.
        /// </summary>
        static Driver Menu(string dispositivo = "CELULAR-0001", int fila = 0)
        {
            var d = Pasos.Nuevo(dispositivo);
            Pasos.Ingresar(d);
            // The screen text is dropped here; callers take what they need from their next Run.
            Pasos.AbrirVisita(d, fila);
            return d;
        }

        /// <summary>Logs in, uploads the sample's first check and splits the second one to this user alone; stays on the menu.</summary>
        static void Repartido(Driver d, string muestra, int faltantes)
        {
            Pasos.Ingresar(d);
            // The check is done, closed, uploaded and then reopened, so the menu has the split
            // enabled and the replacement holds this sample's upload with faltantes missing items.
            Pasos.PrimerRelevamientoSubido(d, muestra, faltantes: faltantes);
            d.Run("tap btnCruceAutomatico");
            // The first OK starts the split and shows the group's users with the logged-in one
            // already ticked. The second OK accepts that selection unchanged, so every missing
            // item goes to this user.
            d.Run("dialog OK");
            d.Run("dialog OK");
            // Closes the finish notice and leaves the driver on the visit menu with the second
            // check enabled.
            d.Run("dialog Cerrar");
        }

        // ---- jobs ------------------------------------------------------------------------------------

        [Fact]
        public void D1_VisitaNueva_BotonesDelPerfilSegunLosEstados()
        {
            using (var d = Pasos.Nuevo())
            {
                Pasos.Ingresar(d);
                // Row 0 for this device is its first sample, so the menu shows that master.
                string s = Pasos.AbrirVisita(d);

                Assert.Contains("(MenuPpalRalleVanActivity)", s);
                Assert.Contains("txtMaestro TextView \"M1001\"", s);
                // On a new visit the first check and each step that needs no upload are usable.
                // The split, the second check and the report stay off until later states.
                Assert.Equal("btnPRelevamiento+ btnCruceAutomatico- btnSRelevamiento- btnListado+ btnFrenteCategoria+ btnObservacionGral+ btnEncuesta+ btnInformeRelevamiento- btnControlCierre+", Botones(s));
            }
        }

        /// <summary>
        /// The dialog lists the visit's suppliers with entry 0, marked by *, preselected. Picking
        /// entry 2 (supplier 1001) and confirming writes that supplier into the menu's label.
        /// </summary>
        [Fact]
        public void D5_Observacion_ElegirProveedor()
        {
            using (var d = Menu())
            {
                string s = d.Run("tap btnObservacionGral");
                Assert.Contains("-- dialog \"Observación General\" --", s);
                Assert.Contains("*0: \"1002 - BEBIDAS ANDINAS\"", s);
                Assert.Contains("2: \"1001 - LACTEOS DEL VALLE\"", s);

                d.Run("pick spinner 2");
                s = d.Run("dialog OK");

                Assert.Contains("lblLocalProveedor TextView \"1001 - LACTEOS DEL VALLE\"", s);
            }
        }

        [Fact]
        public void D6_Encuesta_AnularUnaYLuegoLaOtra_ApagaElBoton()
        {
            using (var d = Menu())
            {
                string s = d.Run("tap btnEncuesta");
                Assert.Contains("*0: \"Encuesta Nro. 1\"", s);
                Assert.Contains("1: \"Encuesta Nro. 2\"", s);

                // Anular acts on the selected entry, here the first survey, and asks for
                // confirmation before anything changes.
                s = d.Run("dialog Anular");
                Assert.Contains("Esta seguro de anular la encuesta Encuesta Nro. 1 ?", s);
                s = d.Run("dialog OK");
                Assert.Equal("Encuesta anulada.", d.LastToast);
                Assert.Contains("*0: \"Encuesta Nro. 2\"", s);
                Assert.DoesNotContain("Encuesta Nro. 1", s);

                // The remaining survey is now entry 0, so this second pass annuls it.
                d.Run("dialog Anular");
                s = d.Run("dialog OK");

                Assert.Contains("No hay más encuestas para seleccionar de la lista.", s);
                Assert.Contains("btnEncuesta ImageButton (disabled)", s);
                // The survey state is read back from the stored schedule row, not from the screen.
                Assert.Equal("F", new FuncionesGrales().GetCronogramaPorMuestra("M1001").EstadoEncuesta);
            }
        }

        /// <summary>
        /// After the upload of the first check with 3 missing items, the reconciliation offers
        /// them to the users of the group; split between two, each gets a run of them.
        /// </summary>
        [Fact]
        public void D7_Conciliacion_RepartirEntreDos()
        {
            using (var d = Pasos.Nuevo())
            {
                Pasos.Ingresar(d);
                // Three missing items become three movements for the second check; the replacement
                // splits them from this upload.
                Pasos.PrimerRelevamientoSubido(d, "M1001", faltantes: 3);

                d.Run("tap btnCruceAutomatico");
                string s = d.Run("dialog OK");
                Assert.Contains("Usted tiene 3 registros para el Segundo Relevamiento.", s);
                Assert.Contains("#1 CheckBox [x] \"JUAN PEREZ\"", s);
                Assert.Contains("#3 CheckBox [ ] \"CARLOS DIAZ\"", s);

                // Ticks the third user next to the already ticked first one, so the three items
                // are shared by two people.
                d.Run("check 3");
                s = d.Run("dialog OK");

                Assert.Contains("Generación del Segundo Relevamiento finalizada exitosamente.", s);
                // Removing \r lets the newline mark the end of the button's line, which proves it
                // has no (disabled) suffix on either line ending.
                Assert.Contains("btnSRelevamiento ImageButton\n", s.Replace("\r", ""));
                EntidadCronograma c = new FuncionesGrales().GetCronogramaPorMuestra("M1001");
                // First check closed (C), second check in progress (I), automatic assignment
                // finished (F).
                Assert.Equal(new[] { "C", "I", "F" }, new[] { c.EstadoPrimerRelevamiento, c.EstadoSegundoRelevamiento, c.EstadoAsignacionMotivosAutomaticos });
                var servicio = new Importacion.ImportService();
                // Three items over two people: the replacement reports 2 movements for id 1 and 1
                // for id 3.
                Assert.Equal(2, servicio.GetMovimientosMobile2Relevamiento("1", "M1001", "1").Mobile_Movimientos.Length);
                Assert.Equal(1, servicio.GetMovimientosMobile2Relevamiento("3", "M1001", "1").Mobile_Movimientos.Length);
            }
        }

        /// <summary>Split on the same menu: the close asks for the second check first.</summary>
        [Fact]
        public void D7_Conciliacion_YLuegoElCierreEnElMismoMenu_PideElSegundo()
        {
            using (var d = Pasos.Nuevo())
            {
                // One missing item, split to this user alone. The test stays on the same menu
                // without opening the second check.
                Repartido(d, "M1001", 1);

                string s = Pasos.CerrarVisita(d);

                // The close is refused until the second check's button has been pressed.
                Assert.Contains("Presione el botón del Sgundo relevamiento, antes de hacer el cierre.", s);
            }
        }

        /// <summary>After the split, the second check's movements come down and its screen opens.</summary>
        [Theory]
        [InlineData("CELULAR-0001", "M1001", 3, "Relevamiento1Activity")]
        [InlineData("TC25-0001", "M2001", 2, "Relevamiento1Activity_tc25")]
        public void D8_SegundoRelevamiento_BajaLoAsignadoYLoAbre(string dispositivo, string muestra, int faltantes, string pantalla)
        {
            using (var d = Pasos.Nuevo(dispositivo))
            {
                // With the split going to this user alone, the whole run of missing items is
                // assigned here: 3 on the phone and 2 on the TC25.
                Repartido(d, muestra, faltantes);

                // Opening the second check downloads the assigned movements before the device's
                // check screen shows.
                string s = d.Run("tap btnSRelevamiento");

                Assert.Contains("(" + pantalla + ")", s);
                Assert.Contains("txtContadorHasta TextView \"" + faltantes + "\"", s);
                Assert.Contains("buttonNoEncontrado ImageButton", s);
                var fg = new FuncionesGrales();
                // Every local movement of the sample now belongs to the second check, and there
                // are exactly faltantes of them, so the first check's rows are no longer stored
                // locally.
                Assert.All(fg.GetMovimientoxMuestra(muestra), m => Assert.Equal(fg.SegundoRelevamiento(), m.Releva));
                Assert.Equal(faltantes, fg.GetMovimientoxMuestra(muestra).Count);
                Assert.Equal(fg.EstadoReleva2(), fg.GetCronogramaPorMuestra(muestra).Estado);
            }
        }

        /// <summary>In OSA mode the second check downloads nothing: the wait closes at once.</summary>
        [Fact]
        public void D8_SegundoRelevamiento_EnModoOsa_NoQuedaEsperando()
        {
            using (var d = Pasos.Nuevo())
            {
                // Logs in through the OSA button instead of Pasos.Ingresar, which always uses
                // ZALVITIA mode.
                d.Start();
                d.Run("tap btnIniciarOsa");
                d.Run("type password 1234");
                d.Run("tap loginButton");
                // Setting the assignment state directly enables the second check without any
                // upload or split.
                new FuncionesGrales().SetEstadoAsignacionMotivosAutomaticos("M1001");
                Pasos.AbrirVisita(d);

                string s = d.Run("tap btnSRelevamiento");

                Assert.Contains("(MenuPpalRalleVanActivity)", s);
                // The tap stays on the menu and no waiting dialog is shown.
                Assert.DoesNotContain("Procesando, espere por favor...", s);
            }
        }

        /// <summary>
        /// Percent read is leidos over mediciones, where leidos is mediciones minus faltantes. On
        /// the phone 5 of 8 gives 62.5 %; on the TC25 4 of 6 gives 66.67 %.
        /// </summary>
        [Theory]
        [InlineData("CELULAR-0001", "M1001", "InformeRelevamientoActivity", "txtMediciones", "txtLeidos", "txtFaltantes", "txtPorcentaje", "8", "5", "3", "62.5 %")]
        [InlineData("TC25-0001", "M2001", "InformeRelevamientoActivity_tc25", "txtfmginfor_mediciones_pop", "txtfmginfor_leidos_pop", "txtfmginfor_faltantes_pop", "txtfmginfor_zalvitia_pop", "6", "4", "2", "66.67 %")]
        public void D9_Informe_CuentaLoSubido(string dispositivo, string muestra, string pantalla, string idMediciones, string idLeidos, string idFaltantes, string idPorcentaje, string mediciones, string leidos, string faltantes, string porcentaje)
        {
            using (var d = Pasos.Nuevo(dispositivo))
            {
                Pasos.Ingresar(d);
                // faltantes arrives as text so it can also be matched on screen, so it is
                // converted to a number for the upload step.
                Pasos.PrimerRelevamientoSubido(d, muestra, faltantes: Convert.ToInt32(faltantes));

                d.Run("tap btnInformeRelevamiento");
                // The report button asks for confirmation first, and the report screen comes only
                // after OK.
                string s = d.Run("dialog OK");

                Assert.Contains("(" + pantalla + ")", s);
                Assert.Contains(idMediciones + " TextView \"" + mediciones + "\"", s);
                Assert.Contains(idLeidos + " TextView \"" + leidos + "\"", s);
                Assert.Contains(idFaltantes + " TextView \"" + faltantes + "\"", s);
                Assert.Contains(idPorcentaje + " TextView \"" + porcentaje + "\"", s);
            }
        }

        /// <summary>
        /// The visit and its two photos go up; the replacement answers "Finalizar" on the second
        /// photo, and only then the one closing notice shows. The visit goes back to the first
        /// check's state with that check closed, as the upload told the replacement.
        /// </summary>
        [Fact]
        public void D10_Cierre_SubeLaVisitaYLuegoSusFotos()
        {
            using (var d = Pasos.Nuevo())
            {
                Pasos.Ingresar(d);
                // Done locally with 2 photos and 3 missing items; nothing is uploaded before the
                // close.
                Pasos.PrimerRelevamientoHecho("M1001", fotos: 2, faltantes: 3);
                Pasos.AbrirVisita(d);

                string s = Pasos.CerrarVisita(d);

                Assert.Contains("Se ha Exportado satisfactoriamente la información a DALVIREN.", s);
                // The host recorded only one dialog for the whole close, even though the visit and
                // both photos went up.
                Assert.Single(Android.App.HostHooks.Dialogs);
                s = d.Run("dialog Cerrar");
                Assert.Contains("(CronogramaActivity)", s);
                // The schedule row ends with its state label, back at the first check.
                Assert.EndsWith("Estado=\"PRIMER RELEVAMIENTO\"", Fila(s, "M1001"));
                var fg = new FuncionesGrales();
                EntidadCronograma c = fg.GetCronogramaPorMuestra("M1001");
                Assert.Equal(new[] { fg.EstadoReleva1(), "C", "F" }, new[] { c.Estado, c.EstadoPrimerRelevamiento, c.EstadoCierreyControl });
                // The replacement's report counts what the close uploaded: all 8 movements, 3 of
                // them missing.
                Importacion.InformeRelevamientoMobile informe = new Importacion.ImportService().GetInformeRelevamiento("M1001", "120");
                Assert.Equal(8, informe.CantidadMediciones);
                Assert.Equal(3, informe.CantidadFaltantes);
            }
        }

        /// <summary>Nothing checked yet: the close lists what is missing, one line each.</summary>
        [Fact]
        public void D10_Cierre_SinRelevar_ListaSoloLoQueFalta()
        {
            using (var d = Menu())
            {
                Pasos.CerrarVisita(d);

                // The close answers with an AlertDialog whose Message holds one line per missing
                // part. This test pins only its first and last lines.
                string mensaje = ((Android.App.AlertDialog)d.Dialog).Message;
                Assert.StartsWith("Hay Gtines NO LEIDOS.\n", mensaje);
                Assert.EndsWith("\nHay frentes por categoría que no tienen cantidades.\n", mensaje);
            }
        }

        /// <summary>The closing notice closed with Back: closed again from the same menu, the notice comes once.</summary>
        [Fact]
        public void D10_CerrarDosVecesDesdeElMismoMenu_UnSoloAviso()
        {
            using (var d = Pasos.Nuevo())
            {
                Pasos.Ingresar(d);
                Pasos.PrimerRelevamientoHecho("M1001", fotos: 1);
                Pasos.AbrirVisita(d);
                Pasos.CerrarVisita(d);
                // Back dismisses the success notice instead of its Cerrar button, which leaves the
                // same menu open.
                d.Run("back");

                Pasos.CerrarVisita(d);

                // Among all dialogs the host recorded, the success message appears once, so the
                // second close produced no second notice.
                Assert.Single(Android.App.HostHooks.Dialogs.OfType<Android.App.AlertDialog>(), x => x.Message == "Se ha Exportado satisfactoriamente la información a DALVIREN.");
            }
        }

        /// <summary>
        /// Back on the menu keeps it open. Up returns to the schedule, after which the host's
        /// activity stack holds only that screen.
        /// </summary>
        [Fact]
        public void D11_Inicio_VuelveAlCronograma()
        {
            using (var d = Menu())
            {
                string s = d.Run("back");
                Assert.Contains("(MenuPpalRalleVanActivity)", s);

                s = d.Run("up");

                Assert.Contains("(CronogramaActivity)", s);
                Assert.Single(Android.App.HostHooks.Stack);
            }
        }

        // ---- rules: which buttons the states and the profile's functions enable -----------------------

        [Theory]
        [InlineData("primer terminado", "btnPRelevamiento- btnCruceAutomatico+ btnSRelevamiento- btnListado+ btnFrenteCategoria+ btnObservacionGral+ btnEncuesta+ btnInformeRelevamiento+ btnControlCierre+")]
        [InlineData("reparto hecho", "btnPRelevamiento- btnCruceAutomatico+ btnSRelevamiento+ btnListado- btnFrenteCategoria+ btnObservacionGral+ btnEncuesta+ btnInformeRelevamiento- btnControlCierre+")]
        [InlineData("enviada con encuesta pendiente", "btnPRelevamiento- btnCruceAutomatico- btnSRelevamiento- btnListado- btnFrenteCategoria- btnObservacionGral- btnEncuesta+ btnInformeRelevamiento+ btnControlCierre+")]
        [InlineData("enviada y encuesta terminada", "btnPRelevamiento- btnCruceAutomatico- btnSRelevamiento- btnListado- btnFrenteCategoria- btnObservacionGral- btnEncuesta- btnInformeRelevamiento+ btnControlCierre-")]
        [InlineData("categorias terminadas", "btnPRelevamiento+ btnCruceAutomatico- btnSRelevamiento- btnListado+ btnFrenteCategoria- btnObservacionGral+ btnEncuesta+ btnInformeRelevamiento- btnControlCierre+")]
        public void Botones_SegunLosEstadosDeLaVisita(string estado, string botones)
        {
            using (var d = Pasos.Nuevo())
            {
                Pasos.Ingresar(d);
                var fg = new FuncionesGrales();
                // After login each case writes its states straight through FuncionesGrales, so the
                // menu that AbrirVisita builds reads them. Every case touches only M1001, which is
                // row 0.
                switch (estado)
                {
                    case "primer terminado":
                        // The first check is done but not uploaded: the first check turns off and
                        // the split and report turn on.
                        Pasos.PrimerRelevamientoHecho("M1001");
                        break;
                    case "reparto hecho":
                        // Marks the automatic assignment as done without a split, which enables
                        // the second check and turns the list off.
                        fg.SetEstadoAsignacionMotivosAutomaticos("M1001");
                        break;
                    case "enviada con encuesta pendiente":
                    case "enviada y encuesta terminada":
                        // A sent visit is the schedule state plus both checks closed. Only the
                        // survey, the report and the close can remain enabled.
                        fg.SetEstadoCronograma(fg.EstadoDALVIREN(), "M1001");
                        fg.SetEstadoRelevamiento(fg.EstadoRelevaCerrado(), "M1001", fg.PrimerRelevamiento());
                        fg.SetEstadoRelevamiento(fg.EstadoRelevaCerrado(), "M1001", fg.SegundoRelevamiento());
                        // Only the finished variant also finishes the survey, which turns off both
                        // the survey and the close buttons.
                        if (estado.EndsWith("terminada"))
                            fg.AceptarFinalizarCargaEncuesta("M1001");
                        break;
                    case "categorias terminadas":
                        // Finished categories turn off only the fronts button.
                        fg.AceptarFinalizarCargaCategoria("M1001");
                        break;
                }

                Assert.Equal(botones, Botones(Pasos.AbrirVisita(d)));
            }
        }

        /// <summary>Only the profile's functions show their buttons; the list comes with any of them.</summary>
        [Fact]
        public void Botones_SoloLosDeLasFuncionesDelPerfil()
        {
            using (var d = Pasos.Nuevo())
            {
                Pasos.Ingresar(d);
                // Every assigned function is deleted before loading just two, so none from the
                // login remain.
                using (var db = new DataContext().CreateDB())
                    db.DeleteAll<EntidadFuncionesAsignadas>();
                var fg = new FuncionesGrales();
                // Select's index gives IDs 1 and 2 to the two function descriptions.
                fg.CargarFuncionesAsignadasRALLEVAN(new[] { fg.MenuReleva1(), fg.MenuEncuesta() }
                    .Select((f, i) => new Importacion.Mob_Funcionalidades { ID = i + 1, DESCRIPCION = f }).ToList(), "120", "12");

                // Buttons of other functions are absent from the dump rather than disabled, so
                // only three ids are listed.
                Assert.Equal("btnPRelevamiento+ btnListado+ btnEncuesta+", Botones(Pasos.AbrirVisita(d)));
            }
        }

        // ---- rules: the split's checks ------------------------------------------------------------------

        [Fact]
        public void Conciliacion_SinSubirElPrimero_ElServidorLaRechaza()
        {
            using (var d = Pasos.Nuevo("TC25-0001"))
            {
                Pasos.Ingresar(d);
                // Row 1 of the TC25 user, done locally with 2 missing items but never closed or
                // uploaded.
                Pasos.PrimerRelevamientoHecho("M2002", faltantes: 2);
                string s = Pasos.AbrirVisita(d, 1);
                // The split button is enabled locally, with no (disabled) suffix, even though
                // nothing went up.
                Assert.Contains("btnCruceAutomatico ImageButton\n", s.Replace("\r", ""));

                d.Run("tap btnCruceAutomatico");
                s = d.Run("dialog OK");

                // The replacement refuses the split, and the second check stays disabled.
                Assert.Contains("No se subio el primer relevamiento de la muestra M2002.", s);
                Assert.Contains("btnSRelevamiento ImageButton (disabled)", s);
            }
        }

        /// <summary>
        /// One missing item: first no user ticked, then more users ticked than that one movement.
        /// Both OKs are refused, and the assignment state stays I.
        /// </summary>
        [Fact]
        public void Conciliacion_NadieOMasPersonasQueMovimientos_VuelveAPreguntar()
        {
            using (var d = Pasos.Nuevo())
            {
                Pasos.Ingresar(d);
                Pasos.PrimerRelevamientoSubido(d, "M1001", faltantes: 1);
                d.Run("tap btnCruceAutomatico");
                d.Run("dialog OK");

                // Unticks the logged-in user, the only one ticked, which leaves the selection
                // empty.
                d.Run("check 1");
                string s = d.Run("dialog OK");
                Assert.Contains("Debe seleccionar al menos una persona.", s);

                d.Run("check 3");
                s = d.Run("dialog OK");
                Assert.Contains("la Cantidad de personas seleccionadas debe ser menor ó igual a la cantidad de movimientos", s);
                Assert.Equal("I", new FuncionesGrales().GetCronogramaPorMuestra("M1001").EstadoAsignacionMotivosAutomaticos);
            }
        }

        /// <summary>
        /// Nothing left for a second check: the local movements go, the replacement answers
        /// "CLOSE" to the download, both checks are closed and the schedule comes back.
        /// </summary>
        [Fact]
        public void Conciliacion_SinMovimientos_CierraAmbosRelevamientos()
        {
            using (var d = Pasos.Nuevo())
            {
                Pasos.Ingresar(d);
                // No faltantes, so the upload leaves nothing missing for M1002, which is row 1.
                Pasos.PrimerRelevamientoSubido(d, "M1002", fila: 1);
                d.Run("tap btnCruceAutomatico");
                string s = d.Run("dialog OK");
                // The split reports that there is nothing to assign before any user list appears.
                Assert.Contains("No se realizara un Segundo Relevamiento.", s);

                s = d.Run("dialog OK");

                Assert.Contains("(CronogramaActivity)", s);
                Assert.EndsWith("Estado=\"SEGUNDO RELEVAMIENTO\"", Fila(s, "M1002"));
                var fg = new FuncionesGrales();
                Assert.Empty(fg.GetMovimientoxMuestra("M1002"));
                EntidadCronograma c = fg.GetCronogramaPorMuestra("M1002");
                // Both checks are closed and the visit stands at the second check's state.
                Assert.Equal(new[] { "C", "C", fg.EstadoReleva2() }, new[] { c.EstadoPrimerRelevamiento, c.EstadoSegundoRelevamiento, c.Estado });

                // With no movements left there is no supplier to observe either.
                Pasos.AbrirVisita(d, 1);
                s = d.Run("tap btnObservacionGral");
                Assert.Contains("No hay más proveedores para seleccionar de la lista.", s);
                Assert.Contains("btnObservacionGral ImageButton (disabled)", s);
            }
        }
    }
}
