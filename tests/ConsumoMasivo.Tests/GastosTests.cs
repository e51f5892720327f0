/*
 * Drives the expense-report screen end to end through a Driver and runs the store scenarios once
 * per device kind, using view ids chosen by De. Each test makes a device with Pasos.Nuevo, logs
 * in, and opens the expense screen. It then sends text commands (pick, tap, menu, type, dialog,
 * up) and asserts on the screen dump that each command returns. xUnit shares one Servidor instance
 * across the tests of the class. The send test checks the result twice: on the device that sent,
 * and on a fresh device whose only source for the sent store is the server.
 */
using System;
using System.Threading;
using com.dalviren.consumomasivo.Context;
using Host;
using Xunit;

namespace ConsumoMasivo.Tests
{
    /// <summary>
    /// The expense report (L1-L5) from the start, through the host's driver, against the
    /// web-service replacement: RendicionGastos_Activity on a CELULAR, RendicionGastos_TC25_Activity
    /// on a TC25. Seed: relevador1 (CELULAR-0001) has stores 501 and 502 today, relevador2
    /// (TC25-0001) 504 and 503.
    /// </summary>
    public class GastosTests : IClassFixture<Servidor>
    {
        /// <summary>The ids of the expense screen of each device kind (each has its own layout).</summary>
        sealed class Ids
        {
            /// <summary>
            /// These are the ids that driver commands take and that appear in the screen dump, as
            /// in "lblestado TextView \"PENDIENTE\"".
            /// </summary>
            public string Tiendas, Opciones, Km, Estado, Nota, Importe;
        }

        /// <summary>
        /// Only the exact id "TC25-0001" selects the TC25 layout; any other id gets the CELULAR
        /// ids. For example, De("CELULAR-0001").Km is "txtKmRecorridos" and De("TC25-0001").Km is
        /// "txtkm".
        /// </summary>
        static Ids De(string dispositivo) => dispositivo == "TC25-0001"
            ? new Ids { Tiendas = "spinner", Opciones = "MenuOpciones", Km = "txtkm", Estado = "lblestadorecorrido", Nota = "observacion", Importe = "importevarios" }
            : new Ids { Tiendas = "spinTiendaRendicionGasto", Opciones = "btnMenuOpcionesRendicionGasto", Km = "txtKmRecorridos", Estado = "lblestado", Nota = "txtPopUpObservacion", Importe = "txtPopUpImporteVarios" };

        public GastosTests(Servidor servidor)
        {
        }

        /// <summary>
        /// The expense screen is reached from the schedule, so the login must come first; the
        /// result is the dump of the expense screen.
        /// </summary>
        static string Abrir(Driver d)
        {
            Pasos.Ingresar(d);
            return Pasos.AbrirGastos(d);
        }

        [Theory]
        [InlineData("CELULAR-0001", "RendicionGastos_Activity", "501 - ZONA NORTE", "NORTE PALERMO", "502 - ZONA OESTE", "NORTE CABALLITO")]
        [InlineData("TC25-0001", "RendicionGastos_TC25_Activity", "504 - ZONA CENTRO", "SOL NUNEZ", "503 - ZONA SUR", "NORTE BELGRANO")]
        public void L1_TiendasDeHoy_CadaUnaConSusRecorridos(string dispositivo, string pantalla, string tienda0, string recorrido0, string tienda1, string recorrido1)
        {
            var ids = De(dispositivo);
            using (var d = Pasos.Nuevo(dispositivo))
            {
                string s = Abrir(d);

                // The dump shows the top activity's name in parentheses, so this proves the device
                // kind opened its own screen.
                Assert.Contains("(" + pantalla + ")", s);
                // A leading "*" marks the selected spinner entry: the first store is selected on
                // opening and its routes (recorrido0) are listed.
                Assert.Contains("*0: \"" + tienda0 + "\"", s);
                Assert.Contains("1: \"" + tienda1 + "\"", s);
                Assert.Contains(recorrido0, s);
                Assert.Contains(ids.Estado + " TextView \"PENDIENTE\"", s);

                // Picking entry 1 reloads the routes: the second store's route appears and the
                // first store's route is gone.
                s = d.Run("pick " + ids.Tiendas + " 1");
                Assert.Contains(recorrido1, s);
                Assert.DoesNotContain(recorrido0, s);
            }
        }

        /// <summary>
        /// L2, L3 and L5 together: the second store of the list (not the first) gets two
        /// tickets and a note and is sent. The final message comes only once the replacement got
        /// the report and both tickets ("Finalizar"); a new device then receives the store as sent.
        /// </summary>
        [Theory]
        [InlineData("CELULAR-0001")]
        [InlineData("TC25-0001")]
        public void L2_L3_L5_DosTicketsYNota_SeEnvianYSoloEsaTiendaQuedaEnviada(string dispositivo)
        {
            var ids = De(dispositivo);
            using (var d = Pasos.Nuevo(dispositivo))
            {
                Abrir(d);
                // Store 1 is selected, not store 0, so the test can later show that only the
                // selected store changed state.
                d.Run("pick " + ids.Tiendas + " 1");

                d.Run("tap " + ids.Opciones);
                d.Run("menu Agregar Ticket");
                // The photo is taken before the amount is typed; the amount uses a comma as
                // decimal separator.
                Pasos.Foto(d);
                d.Run("type txtImporteRendicionGasto 150,50");
                d.Run("tap btnGuardarMotivos");
                // The file name carries the second the photo was taken: a second ticket in the
                // same second would take the first one's name.
                Thread.Sleep(1000);
                Pasos.Foto(d);
                d.Run("type txtImporteRendicionGasto 80");
                d.Run("tap btnGuardarMotivos");
                // "up" leaves the ticket capture. The "*" still on entry 1 shows that the selected
                // store survived both tickets.
                string s = d.Run("up");
                Assert.Contains("*1: ", s);

                d.Run("tap " + ids.Opciones);
                d.Run("menu Agregar Observación");
                d.Run("type " + ids.Nota + " Peaje y almuerzo");
                d.Run("type " + ids.Importe + " 25");
                // The toast confirms that the note and the extra amount were stored before the
                // send.
                Assert.Contains("toast: Observación Guardada.", d.Run("dialog OK"));

                // The kilometres go in before the send. The send button only asks for
                // confirmation; OK performs the send.
                d.Run("type " + ids.Km + " 120");
                Assert.Contains("Está seguro de enviar la Rendición de Gastos a DALVIREN?", d.Run("tap btnGuardarRendicion"));
                s = d.Run("dialog OK");
                Assert.Contains("Se ha Exportado satisfactoriamente la Rendición de Gastos a DALVIREN.", s);
                // One final message: the reply handlers are attached once.
                Assert.Single(Android.App.HostHooks.Dialogs);

                // Closing the final message returns to the schedule. Reopening the screen reads
                // the store states again, so the states below come from stored data.
                Assert.Contains("(CronogramaActivity)", d.Run("dialog Cerrar"));
                Pasos.AbrirGastos(d);
                Assert.Contains(ids.Estado + " TextView \"ENVIADO\"", d.Run("pick " + ids.Tiendas + " 1"));
                Assert.Contains(ids.Estado + " TextView \"PENDIENTE\"", d.Run("pick " + ids.Tiendas + " 0"));
                Assert.Empty(d.Crashes);
            }

            // A second device logs in from scratch, so the sent state, the 120 km, the note and
            // the 25 can only have come back from the server.
            using (var d = Pasos.Nuevo(dispositivo))
            {
                Abrir(d);
                string s = d.Run("pick " + ids.Tiendas + " 1");
                Assert.Contains(ids.Estado + " TextView \"ENVIADO\"", s);
                Assert.Contains(ids.Km + " EditText \"120\"", s);
                d.Run("tap " + ids.Opciones);
                s = d.Run("menu Agregar Observación");
                Assert.Contains(ids.Nota + " EditText \"Peaje y almuerzo\"", s);
                Assert.Contains(ids.Importe + " EditText \"25\"", s);
                // Cancel leaves the note dialog unchanged; store 0 must still be pending on this
                // device too.
                d.Run("dialog Cancelar");
                Assert.Contains(ids.Estado + " TextView \"PENDIENTE\"", d.Run("pick " + ids.Tiendas + " 0"));
            }
        }

        [Theory]
        [InlineData("CELULAR-0001")]
        [InlineData("TC25-0001")]
        public void L4_EliminarTickets_LaTiendaQuedaSinTickets(string dispositivo)
        {
            var ids = De(dispositivo);
            using (var d = Pasos.Nuevo(dispositivo))
            {
                // No pick is made, so the ticket goes to store 0, which is selected on opening.
                Abrir(d);
                d.Run("tap " + ids.Opciones);
                d.Run("menu Agregar Ticket");
                Pasos.Foto(d);
                d.Run("type txtImporteRendicionGasto 10");
                d.Run("tap btnGuardarMotivos");
                d.Run("up");

                d.Run("tap " + ids.Opciones);
                // Deleting asks for confirmation. OK removes the images and shows a result
                // message, which Cerrar closes.
                Assert.Contains("Está seguro de eliminar todos los tickets de la tienda?", d.Run("menu Eliminar Tickets"));
                Assert.Contains("Las imagenes de la tienda fueron eliminadas satisfactoriamente.", d.Run("dialog OK"));
                d.Run("dialog Cerrar");

                d.Run("type " + ids.Km + " 5");
                // Kilometres are filled in, so the refusal can only be due to the missing tickets.
                Assert.Contains("Usted no tienen ningún ticket agregado", d.Run("tap btnGuardarRendicion"));
                d.Run("dialog Cancelar");
            }
        }

        [Fact]
        public void SinTiendasHoy_Avisa()
        {
            using (var d = Pasos.Nuevo())
            {
                // The online login creates and fills the tables, which the next lines then
                // rewrite.
                Pasos.Ingresar(d);
                // Yesterday's routes, as on a device that logs in locally the next day.
                var db = new DataContext().CreateDB();
                // Every route row gets yesterday's date, so no store matches today. The quoted
                // slashes keep "/" whatever the culture's date separator is.
                db.Execute("UPDATE EntidadRelacionTiendaGrupo SET FechaAltaRecorrido = ?", DateTime.Today.AddDays(-1).ToString("dd'/'MM'/'yyyy"));
                db.Close();

                // The dump taken when the screen opens must carry the notice and no store label.
                string s = Pasos.AbrirGastos(d);
                Assert.Contains("No hay tiendas asignadas.", s);
                // Every seeded store label contains "ZONA", so its absence shows the list is
                // empty.
                Assert.DoesNotContain("ZONA", s);
            }
        }

        [Fact]
        public void Ticket_SinImporte_NoSeGuardaNiSeSale()
        {
            using (var d = Pasos.Nuevo("TC25-0001"))
            {
                Abrir(d);
                d.Run("tap MenuOpciones");
                d.Run("menu Agregar Ticket");
                Pasos.Foto(d);

                string s = d.Run("tap btnGuardarMotivos");
                Assert.Contains("Debe ingresar el importe del ticket.", s);
                s = d.Run("dialog Cerrar");
                Assert.DoesNotContain("cameraButton", s);
                // Going up without an amount repeats the error as a toast and keeps the capture
                // activity on top, so the user cannot leave a ticket that has no amount.
                s = d.Run("up");
                Assert.Contains("toast: Debe ingresar el importe del ticket.", s);
                Assert.Contains("(CapturaFoltoActivity_TC25)", s);

                d.Run("type txtImporteRendicionGasto 35");
                Assert.Contains("cameraButton", d.Run("tap btnGuardarMotivos"));
                // Once a ticket is saved, "up" returns to the TC25 expense screen.
                Assert.Contains("(RendicionGastos_TC25_Activity)", d.Run("up"));
            }
        }
    }
}
