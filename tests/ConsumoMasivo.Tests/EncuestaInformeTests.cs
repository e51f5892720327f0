/*
 * Drives the app's screens through the host Driver, using text commands such as tap, type, check,
 * pick, menu, dialog and up, and checks the screen text each Run returns or the driver's last
 * toast and open dialog. One Servidor is shared by every test of the class through IClassFixture.
 * Menu logs in on a new driver and opens the visit menu; the report tests instead first upload a
 * visit with Pasos. The theories repeat one flow on both devices, passing the screen and control
 * names that differ. Some tests also read stored values back through FuncionesGrales.
 */
using System.Linq;
using com.dalviren.consumomasivo.Activity_InformeRelevamineto;
using com.dalviren.consumomasivo.Funciones_Genericas;
using Host;
using Xunit;

namespace ConsumoMasivo.Tests
{
    /// <summary>
    /// The screens the visit menu opens (H1 category fronts, I1 survey, J1-J2 visit report, K1
    /// general observation) from the start, through the host's driver, against the web-service
    /// replacement; the plain screens on CELULAR-0001 (visit M1001: 3 category fronts, 2 surveys
    /// of 3 questions), the tc25 ones on TC25-0001 (visit M2001: 2 category fronts, 1 survey).
    /// Survey answers are radio buttons with the answer's id: question 1 has 1-2, 2 has 3-5, 3
    /// has 6-7.
    /// </summary>
    public class EncuestaInformeTests : IClassFixture<Servidor>
    {
        /// <summary>
        /// The parameter is unused; taking it is what makes xUnit build the shared Servidor before
        /// the first test.
        /// </summary>
        public EncuestaInformeTests(Servidor servidor)
        {
        }

        static bool Tc25(string dispositivo) => dispositivo == "TC25-0001";

        /// <summary>
        /// The caller owns the returned driver and disposes it with using.
        /// </summary>
        static Driver Menu(string dispositivo)
        {
            var d = Pasos.Nuevo(dispositivo);
            Pasos.Ingresar(d);
            Pasos.AbrirVisita(d);
            return d;
        }

        // ---- jobs ------------------------------------------------------------------------------------

        [Theory]
        [InlineData("CELULAR-0001", "RelevaCategoriaActivity", "YOGURES|GASEOSAS|DETERGENTES")]
        [InlineData("TC25-0001", "RelevaCategoriaActivity_TC25", "LECHES|JUGOS")]
        public void H1_FrentePorCategoria_CadaUnaConSuCantidad_LaUltimaTermina(string dispositivo, string pantalla, string categorias)
        {
            // InlineData can only pass a string, so the names come pipe-separated; their count
            // must match the screen's total.
            string[] nombres = categorias.Split('|');
            using (var d = Menu(dispositivo))
            {
                string s = d.Run("tap btnFrenteCategoria");
                Assert.Contains("(" + pantalla + ")", s);
                Assert.Contains("txtContadorHasta TextView \"" + nombres.Length + "\"", s);

                for (int i = 0; i < nombres.Length; i++)
                {
                    if (i > 0)
                        s = d.Run("tap btnHaciaAdelante");
                    Assert.Contains("txtDescripcion TextView \"" + nombres[i] + "\"", s);
                    // Category i gets quantity i + 4: 4, 5, 6 on CELULAR-0001, 4, 5 on TC25-0001.
                    d.Run("tap btnCantidad");
                    d.Run("type txtcantidad " + (i + 4));
                    s = d.Run("dialog OK");
                    if (i == 0)
                    {
                        Assert.Contains("txtcantidad TextView \"4\"", s);
                        d.Run("tap btnHaciaAdelante");
                        s = d.Run("tap btnHaciaAtras");
                        Assert.Contains("txtcantidad TextView \"4\"", s);
                    }
                }

                // s is the text after the last quantity's OK, when the finishing dialog is open.
                Assert.Contains("El Relevamiento por Categoria ha finalizado exitosamente.", s);
                s = d.Run("dialog Cerrar");
                Assert.Contains("btnFrenteCategoria ImageButton (disabled)", s);
            }
        }

        [Theory]
        [InlineData("CELULAR-0001", "EncuestaActivity", "btnSiguiente", "btnAnterior", "btnFinalizarEncuesta", "btnEncuesta ImageButton\n")]
        [InlineData("TC25-0001", "EncuestaActivity_tc25", "btnHaciaAdelante", "btnHaciaAtras", "btnConfirmarOferta", "btnEncuesta ImageButton (disabled)\n")]
        public void I1_Encuesta_ContestarYCerrar(string dispositivo, string pantalla, string siguiente, string anterior, string finalizar, string botonDespues)
        {
            using (var d = Menu(dispositivo))
            {
                d.Run("tap btnEncuesta");
                string s = d.Run("dialog OK");
                Assert.Contains("(" + pantalla + ")", s);
                Assert.Contains("\"Encuesta Nro. 1\"", s);
                Assert.Contains("\"LA GONDOLA DEL PROVEEDOR ESTA ORDENADA?\"", s);

                // One answer per question, within each one's id range: 1, 4, 6.
                d.Run("check 1");
                d.Run("tap " + siguiente);
                d.Run("check 4");
                d.Run("tap " + siguiente);
                d.Run("check 6");
                // Going back shows question 2 with answer 4 still checked.
                s = d.Run("tap " + anterior);
                Assert.Contains("#4 RadioButton [x] \"SI, EN PUNTERA\"", s);

                s = d.Run("tap " + finalizar);
                Assert.Contains("La encuesta Nro.1 ha finalizado exitosamente.", s);
                s = d.Run("dialog Cerrar");
                Assert.Contains("(MenuPpalRalleVanActivity)", s);
                // The expected text ends in a newline so that on CELULAR-0001 the button line must
                // have nothing after ImageButton; carriage returns are removed so that match
                // holds.
                Assert.Contains(botonDespues, s.Replace("\r", ""));
            }
        }

        [Theory]
        [InlineData("CELULAR-0001", "ObservacionGral_Activity")]
        [InlineData("TC25-0001", "ObservacionGral_TC25_Activity")]
        public void K1_Observacion_DelProveedor(string dispositivo, string pantalla)
        {
            using (var d = Menu(dispositivo))
            {
                d.Run("tap btnObservacionGral");
                // Spinner position 1 selects supplier 1003.
                d.Run("pick spinner 1");
                string s = d.Run("dialog OK");
                Assert.Contains("(" + pantalla + ")", s);
                Assert.Contains("lblLocalProveedor TextView \"1003 - HOGAR LIMPIO SA\"", s);

                d.Run("type editObsGral gondola desordenada");
                s = d.Run("tap btnGuardarObservacionGralGuardar");
                Assert.Contains("La Observación se ha guardado exitosamente.", s);
                s = d.Run("dialog Cerrar");
                Assert.Contains("(MenuPpalRalleVanActivity)", s);

                string muestra = Tc25(dispositivo) ? "M2001" : "M1001";
                // Reads the stored text directly from the same database by sample and supplier.
                Assert.Equal("gondola desordenada", new FuncionesGrales().GetObservacionGralProveedor(muestra, "1003"));
                d.Run("tap btnObservacionGral");
                d.Run("pick spinner 1");
                s = d.Run("dialog OK");
                // Reopening the screen for the same supplier shows the saved text.
                Assert.Contains("editObsGral EditText \"gondola desordenada\"", s);
            }
        }

        /// <summary>J1 and J2: after the upload, the report gets a visit comment and goes to the replacement.</summary>
        [Theory]
        [InlineData("CELULAR-0001", "M1001", "InformeRelevamientoActivity", "btnfiltro1", "txtObservaciones", "btnEnviarInforme", "txtNombApell", "txtPosicion", "txtTelefono", "txtEmail")]
        [InlineData("TC25-0001", "M2001", "InformeRelevamientoActivity_tc25", "btnFiltroinforme", "txtComentarioZALVITIA", "btnInformerelevam", "txtRNombreApellido", "txtRPosicion", "txtRTelefono", "txtREmail")]
        public void J1_J2_Informe_ComentarioYEnvio(string dispositivo, string muestra, string pantalla, string filtro, string comentario, string enviar, string nombre, string posicion, string telefono, string email)
        {
            using (var d = Pasos.Nuevo(dispositivo))
            {
                Pasos.Ingresar(d);
                // The report needs an uploaded visit, which this step makes, with 2 missing
                // products.
                Pasos.PrimerRelevamientoSubido(d, muestra, faltantes: 2);
                d.Run("tap btnInformeRelevamiento");
                string s = d.Run("dialog OK");
                Assert.Contains("(" + pantalla + ")", s);

                s = d.Run("tap " + filtro);
                // The filter button opens a popup menu, from which the comment is added.
                Assert.Contains("-- popup menu: Agregar comentario visita --", s);
                d.Run("menu Agregar comentario visita");
                d.Run("type " + comentario + " buena atencion del encargado");
                d.Run("dialog OK");
                Assert.Equal("Comentario de visita guardado.", d.LastToast);

                d.Run("type " + nombre + " Ana Lopez");
                d.Run("type " + posicion + " Encargada");
                d.Run("type " + telefono + " 1144445555");
                d.Run("type " + email + " ana.lopez@norte.example");
                s = d.Run("tap " + enviar);
                Assert.Contains("-- dialog \"Informe de Relevamiento.\" --", s);
                // The confirmation names the sample before anything is sent.
                Assert.Contains("\"Maestro: " + muestra + "\"", s);
                s = d.Run("dialog OK");
                Assert.Contains("El informe de relevamiento se ha guardado y se ha enviado por mail correctamente.", s);

                // The final dialog's button is Ok, not OK.
                s = d.Run("dialog Ok");
                Assert.Contains("(CronogramaActivity)", s);
            }
        }

        // ---- rules -------------------------------------------------------------------------------------

        /// <summary>A survey closes only when every question is answered; until then it stays offered.</summary>
        [Fact]
        public void Encuesta_ConPreguntasSinContestar_NoSeCierra()
        {
            using (var d = Menu("CELULAR-0001"))
            {
                d.Run("tap btnEncuesta");
                d.Run("dialog OK");
                // Answers question 1 with 2 and question 2 with 5; question 3 stays unanswered.
                d.Run("check 2");
                d.Run("tap btnSiguiente");
                d.Run("check 5");

                string s = d.Run("tap btnFinalizarEncuesta");

                Assert.Equal("No se pudo cerrar la encuesta, verifique de que todas las preguntas esten contestadas.", d.LastToast);
                Assert.Contains("(EncuestaActivity)", s);
                // The refusal is only a toast: no dialog opens and the survey screen stays.
                Assert.Null(d.Dialog);
                d.Run("up");
                s = d.Run("tap btnEncuesta");
                // Back on the menu, the survey list still offers Encuesta Nro. 1 at position 0.
                Assert.Contains("*0: \"Encuesta Nro. 1\"", s);
            }
        }

        [Fact]
        public void Observacion_VaciaSeRechaza_ParaTodosLosProveedoresSeGuardaEnCadaUno()
        {
            using (var d = Menu("CELULAR-0001"))
            {
                d.Run("tap btnObservacionGral");
                d.Run("dialog OK");

                d.Run("tap btnGuardarObservacionGralGuardar");
                // An empty observation gets a toast and no dialog, so nothing is saved.
                Assert.Equal("Debe ingresar una Observación.", d.LastToast);
                Assert.Null(d.Dialog);

                // With chkLocales checked, one save writes the same text for each supplier, 1001
                // to 1003.
                d.Run("check chkLocales");
                d.Run("type editObsGral faltan carteles");
                d.Run("tap btnGuardarObservacionGralGuardar");

                var fg = new FuncionesGrales();
                Assert.Equal(new[] { "1001", "1002", "1003" }, fg.GetObservacionGralProveedor("M1001").Select(o => o.PROVEEDOR).OrderBy(p => p));
                Assert.All(fg.GetObservacionGralProveedor("M1001"), o => Assert.Equal("faltan carteles", o.DESCRIPCION));
            }
        }

        /// <summary>Every contact field is required, and the e-mail must look like one.</summary>
        [Fact]
        public void Informe_FaltanDatosOEmailInvalido_NoSeEnvia()
        {
            using (var d = Pasos.Nuevo())
            {
                Pasos.Ingresar(d);
                Pasos.PrimerRelevamientoSubido(d, "M1001", faltantes: 1);
                d.Run("tap btnInformeRelevamiento");
                d.Run("dialog OK");
                d.Run("type txtNombApell Ana Lopez");
                d.Run("type txtPosicion Encargada");
                d.Run("type txtEmail ana.lopez@norte.example");

                // The telephone is still empty, so the missing-fields message appears.
                string s = d.Run("tap btnEnviarInforme");
                Assert.Contains("Debe ingresar todos los campos para el envio del informe (Nombre y Apellido - Teléfono - Email - Posición).", s);
                d.Run("dialog Cerrar");

                d.Run("type txtTelefono 1144445555");
                // An address with no dot after the @ is refused, in a dialog titled Información.
                d.Run("type txtEmail ana.lopez@norte");
                s = d.Run("tap btnEnviarInforme");
                Assert.Contains("Email invalido.", s);
                Assert.Equal("Información", ((Android.App.AlertDialog)d.Dialog).Title);
            }
        }

        /// <summary>Before any upload the replacement has no report; asking again says so once more, not twice.</summary>
        [Fact]
        public void Informe_SinSubirLaVisita_ElMensajeDelServidorUnaVezPorPedido()
        {
            using (var d = Pasos.Nuevo())
            {
                Pasos.Ingresar(d);
                // The first survey is done for M1002 but not uploaded, so the server has no
                // movements for it.
                Pasos.PrimerRelevamientoHecho("M1002");
                Pasos.AbrirVisita(d, 1);

                for (int vez = 0; vez < 2; vez++)
                {
                    d.Run("tap btnInformeRelevamiento");
                    string s = d.Run("dialog OK");

                    Assert.Contains("No hay movimientos subidos de la muestra M1002.", s);
                    // Exactly one dialog is open on each request, so the message is not shown
                    // twice.
                    Assert.Single(Android.App.HostHooks.Dialogs);
                    d.Run("dialog Cerrar");
                }
            }
        }

        /// <summary>Read plus missing must add up to the measurements the report got.</summary>
        [Fact]
        public void Informe_TotalesQueNoSuman_NoSeEnvia()
        {
            using (var d = Menu("CELULAR-0001"))
            {
                // Builds the report's intent by hand so the totals can disagree: 5 read plus 2
                // missing is 7, not the 8 measurements.
                var informe = new Android.Content.Intent(d.Top, typeof(InformeRelevamientoActivity));
                foreach (var extra in new[] { "iduser=1", "tipo=ZALVITIA", "perfil=12", "muestra=M1001", "mediciones=8", "leidos=5", "faltantes=2", "porcentaje=62.5" })
                    informe.PutExtra(extra.Split('=')[0], extra.Split('=')[1]);
                // StartActivity runs through HostHooks.Invoke, and Pump then lets the new screen
                // appear before typing.
                Android.App.HostHooks.Invoke(() => d.Top.StartActivity(informe));
                d.Pump();
                d.Run("type txtNombApell Ana Lopez");
                d.Run("type txtPosicion Encargada");
                d.Run("type txtTelefono 1144445555");
                d.Run("type txtEmail ana.lopez@norte.example");

                string s = d.Run("tap btnEnviarInforme");

                Assert.Contains("La sumatoria de (leidos + faltantes) debe ser igual al total de mediciones, avise a sistemas", s);
                // The totals check comes before the confirmation question, which never appears.
                Assert.DoesNotContain("Esta seguro de generar", s);
            }
        }
    }
}
