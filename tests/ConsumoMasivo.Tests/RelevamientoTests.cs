/*
 * Walks the first check and its photo screens as a user would. Each test builds a fresh database
 * and Driver for one device through Pasos, logs in, and opens row 0 and its first check. It then
 * scans, taps and types through text commands. Each Run returns the screen dump, and the asserts
 * match widget lines in it, while Mov and fg read the stored movements and images back to show
 * what the screens wrote. The two devices differ in sample, item count, scanner and photo
 * activity, so theories pass the device and the helpers pick the matching sample or screen name.
 */
using System.IO;
using System.Linq;
using com.dalviren.consumomasivo.Entidades;
using com.dalviren.consumomasivo.Funciones_Genericas;
using Xunit;
using Importacion = com.dalviren.consumomasivo.ImportService;

namespace ConsumoMasivo.Tests
{
    /// <summary>
    /// The first check (E1-E11) and its photos (F1, F3) from the start, through the host's driver,
    /// against the web-service replacement: Relevamiento1Activity (camera scanner) and
    /// CapturaFotoActivity on a CELULAR, Relevamiento1Activity_tc25 (Zebra scanner) and
    /// CapturaFoltoActivity_TC25 on a TC25. The expense ticket photo (F2) is in GastosTests.
    /// Seed: relevador1 (CELULAR-0001) checks M1001, relevador2 (TC25-0001) M2001, both in
    /// ZALVITIA mode, where supplier 1001 asks a photo of its missing items. In order:
    /// M1001 7791001000016 (price, expiry; 1001), 7791001000023 (facings; 1001),
    ///       7791001000030 (quasi-missing, min 6; 1001), 7791002000015 (price, facings; 1002),
    ///       7791002000022 (lot; 1002), 7791002000039 (1002), 7791003000014, 7791003000021 (1003);
    /// M2001 7791001000016 (expiry; 1001), 7791001000023 (quasi-missing, min 8; 1001),
    ///       7791002000015 (price), 7791002000039 (facings), 7791003000021 (lot), 7791003000038.
    /// </summary>
    public class RelevamientoTests : IClassFixture<Servidor>
    {
        /// <summary>
        /// Device ids that Pasos.Nuevo sets for the app; each one stands for one user and one
        /// sample.
        /// </summary>
        const string Celular = "CELULAR-0001", Tc25 = "TC25-0001";

        /// <summary>
        /// xUnit builds the class again for each test, so each test gets its own FuncionesGrales.
        /// </summary>
        readonly FuncionesGrales fg = new FuncionesGrales();

        /// <summary>
        /// The parameter only makes xUnit hand over the class's shared fixture instance; nothing of
        /// it is kept.
        /// </summary>
        public RelevamientoTests(Servidor servidor)
        {
        }

        /// <summary>
        /// The phone id gives M1001; any other id gives M2001.
        /// </summary>
        static string Muestra(string dispositivo) => dispositivo == Celular ? "M1001" : "M2001";

        /// <summary>
        /// Marker of the device's photo activity as the dump prints it.
        /// </summary>
        static string Foto(string dispositivo) => dispositivo == Celular ? "(CapturaFotoActivity)" : "(CapturaFoltoActivity_TC25)";

        /// <summary>
        /// Called after each step instead of keeping the object, so each assert does a new lookup
        /// of the item by sample and code.
        /// </summary>
        EntidadMovimientos Mov(string muestra, string gtin) => fg.GetMovimientoxMuestraGtin(muestra, gtin);

        [Theory]
        [InlineData(Celular, "(Relevamiento1Activity)", "8", "7791003000021")]
        [InlineData(Tc25, "(Relevamiento1Activity_tc25)", "6", "7791003000038")]
        public void E1_PrimerItemSinLeer_AdelanteYAtras(string dispositivo, string pantalla, string total, string ultimo)
        {
            using (var d = Pasos.Nuevo(dispositivo))
            {
                // Opens row 0 and its first check. The screen starts on order 1, unread, with the
                // counter at the unread total.
                string s = Pasos.AbrirPrimerRelevamiento(d);

                Assert.Contains(pantalla, s);
                Assert.Contains("textViewordenDisplay TextView \"1\"", s);
                Assert.Contains("textViewproductoDisplay TextView \"7791001000016\"", s);
                Assert.Contains("YOGUR FIRME FRUTILLA 190 G", s);
                Assert.Contains("editTextleido EditText \"NO LEIDO\"", s);
                Assert.Contains("txtContadorHasta TextView \"" + total + "\"", s);
                // Only the phone has a camera scanner to turn on and off.
                Assert.Equal(dispositivo == Celular, s.Contains("buttonScanner"));

                // Forward moves one item along in order.
                Assert.Contains("textViewproductoDisplay TextView \"7791001000023\"", d.Run("tap buttonHaciaAdelante"));
                // Back shows the previous item, and from the first one the last.
                Assert.Contains("textViewproductoDisplay TextView \"7791001000016\"", d.Run("tap buttonHaciaAtras"));
                Assert.Contains("textViewproductoDisplay TextView \"" + ultimo + "\"", d.Run("tap buttonHaciaAtras"));
                // The host recorded no crash while paging.
                Assert.Empty(d.Crashes);
            }
        }

        /// <summary>
        /// A code of no item of the visit; then the shown item, whose pending measurements the
        /// popup asks for; then another item with nothing pending, which is read at once.
        /// </summary>
        [Theory]
        [InlineData(Celular, true)]
        [InlineData(Tc25, false)]
        public void E2_Escanear_PideLasMedicionesPendientesYMarcaLeido(string dispositivo, bool conPrecio)
        {
            string muestra = Muestra(dispositivo);
            using (var d = Pasos.Nuevo(dispositivo))
            {
                Pasos.AbrirPrimerRelevamiento(d);

                // An unknown code only shows a toast and leaves the shown item in place.
                string s = d.Run("scan 7799999999999");
                Assert.Contains("toast: No existe el Gtin en el maestro.", s);
                Assert.Contains("textViewproductoDisplay TextView \"7791001000016\"", s);

                // Item 1 has an expiry pending on both devices and a price only on the phone;
                // facings are not asked for.
                s = d.Run("scan 7791001000016");
                Assert.Contains("-- dialog \"Información\" --", s);
                Assert.Contains("\n  vencimiento EditText", s);
                Assert.Equal(conPrecio, s.Contains("\n  precio EditText"));
                Assert.DoesNotContain("\n  frente EditText", s);
                if (conPrecio)
                    d.Run("type precio 10.555");
                d.Run("tap vencimiento");
                // The expiry is set through the date picker that tapping the field opens, not by
                // typing.
                d.Run("date 31/12/2027");
                s = d.Run("dialog OK");

                Assert.Contains("textViewproductoDisplay TextView \"7791001000023\"", s);
                // The counter counts unread items: one read takes the phone from 8 to 7 and the
                // TC25 from 6 to 5.
                Assert.Contains("txtContadorHasta TextView \"" + (dispositivo == Celular ? "7" : "5") + "\"", s);
                EntidadMovimientos leido = Mov(muestra, "7791001000016");
                Assert.Equal("LEIDO", leido.EstadoLectura);
                Assert.Equal("31/12/2027", leido.Vencimiento);
                // The TC25 never asked for a price, so a null Precio is compared as empty.
                Assert.Equal(conPrecio ? "10,55" : "", leido.Precio ?? "");

                // Order 6 has nothing pending: it is read without a popup and the screen stays.
                string sexto = dispositivo == Celular ? "7791002000039" : "7791003000038";
                s = d.Run("scan " + sexto);
                Assert.DoesNotContain("-- dialog", s);
                Assert.Contains("textViewproductoDisplay TextView \"7791001000023\"", s);
                Assert.Equal("LEIDO", Mov(muestra, sexto).EstadoLectura);
                // Item 2, still on display, stays unread: scanning a different code does not touch
                // it.
                Assert.Equal("NO LEIDO", Mov(muestra, "7791001000023").EstadoLectura);
            }
        }

        /// <summary>With a price pending the price comes first; without, the item is marked at once.</summary>
        [Fact]
        public void E3_NoEncontrado_ConPrecioPendientePrimeroElPrecio()
        {
            using (var d = Pasos.Nuevo(Celular))
            {
                Pasos.AbrirPrimerRelevamiento(d);

                // Item 1 has a price pending, so not found asks for the price first.
                string s = d.Run("tap buttonNoEncontrado");
                Assert.Contains("-- dialog \"Informe de Precio\" --", s);
                d.Run("type precio 12,30");
                s = d.Run("dialog OK");
                Assert.Contains("textViewproductoDisplay TextView \"7791001000023\"", s);
                Assert.Equal("NO ENCONTRADO", Mov("M1001", "7791001000016").EstadoLectura);
                // The price is stored as typed, comma included.
                Assert.Equal("12,30", Mov("M1001", "7791001000016").Precio);

                // Item 2 asks only for facings, so not found marks it at once and moves on to item
                // 3.
                s = d.Run("tap buttonNoEncontrado");
                Assert.DoesNotContain("-- dialog", s);
                Assert.Contains("textViewproductoDisplay TextView \"7791001000030\"", s);
                Assert.Equal("NO ENCONTRADO", Mov("M1001", "7791001000023").EstadoLectura);
            }
        }

        /// <summary>
        /// Item 2 belongs to supplier 1001, which asks a photo of its missing items in ZALVITIA:
        /// the reason with its quantity is saved, then the photo screen of the device opens with
        /// its reason pre-ticked.
        /// </summary>
        [Theory]
        [InlineData(Celular)]
        [InlineData(Tc25)]
        public void E4_Faltante_ConMotivoYCantidad_YFotoQuePideElProveedor(string dispositivo)
        {
            string muestra = Muestra(dispositivo);
            using (var d = Pasos.Nuevo(dispositivo))
            {
                Pasos.AbrirPrimerRelevamiento(d);
                // Moves to item 2, supplier 1001, whose missing items need a photo in this mode.
                d.Run("tap buttonHaciaAdelante");

                string s = d.Run("tap buttonFaltante");
                Assert.Contains("-- dialog \"Faltante\" --", s);
                // Reason 10 is preselected at entry 0.
                Assert.Contains("*0: \"10 - SIN STOCK EN GONDOLA\"", s);
                // Typing a code and pressing buttonOk selects that reason in the list. Reason 12
                // is entry 2 and brings up a quantity field.
                d.Run("type InputMotivo 12");
                s = d.Run("tap buttonOk");
                Assert.Contains("*2: \"12 - STOCK EN DEPOSITO SIN REPONER\"", s);
                Assert.Contains("Cantidad EditText", s);
                d.Run("type Cantidad 3");
                s = d.Run("dialog OK");

                Assert.Contains(Foto(dispositivo), s);
                EntidadMovimientos faltante = Mov(muestra, "7791001000023");
                Assert.Equal("FALTANTE", faltante.EstadoLectura);
                Assert.Equal("12", faltante.IdSubmotivo);
                // The quantity is stored in Stock as typed, 3. Reason 14 stores its quantity
                // negated instead.
                Assert.Equal("3", faltante.Stock);

                s = Pasos.Foto(d);
                // The photo name carries its kind and the item's code, and reason #3 comes already
                // ticked.
                Assert.Contains("_GTINFALTANTEFOTO_7791001000023_", s);
                Assert.Contains("#3 CheckBox [x] \"FLEJE INCORRECTO\"", s);
                d.Run("tap btnGuardarMotivos");
                s = d.Run("up");
                // Leaving the photo screen returns to the check, which has already moved on to
                // order 3.
                Assert.Contains("textViewordenDisplay TextView \"3\"", s);

                EntidadImagenes foto = fg.GetImagenes(muestra).Single();
                Assert.Equal("GTIN", foto.Tipo);
                Assert.Equal("7791001000023", foto.Gtin);
                // The saved image keeps the pre-ticked reason as its observation.
                Assert.Equal("FLEJE INCORRECTO", foto.Observacion);
            }
        }

        /// <summary>The new code typed on the phone, read by the Zebra scanner on the TC25.</summary>
        [Theory]
        [InlineData(Celular, "type editTextCambioCodigo 7790000000001")]
        [InlineData(Tc25, "scan 7790000000001")]
        public void E5_CambioDeCodigo(string dispositivo, string nuevoCodigo)
        {
            string muestra = Muestra(dispositivo);
            using (var d = Pasos.Nuevo(dispositivo))
            {
                Pasos.AbrirPrimerRelevamiento(d);
                // The last item has nothing pending, so the code field opens at once.
                string gtin = dispositivo == Celular ? "7791003000021" : "7791003000038";
                // Back from item 1 goes to the last item.
                d.Run("tap buttonHaciaAtras");

                Assert.Contains("editTextCambioCodigo EditText", d.Run("tap buttonCambioCodigo"));
                // On either device the field shows the new code before OK.
                Assert.Contains("editTextCambioCodigo EditText \"7790000000001\"", d.Run(nuevoCodigo));
                string s = d.Run("tap buttonOk");

                Assert.DoesNotContain("editTextCambioCodigo", s);
                EntidadMovimientos cambiado = Mov(muestra, gtin);
                Assert.Equal("7790000000001", cambiado.CambioCodigo);
                // The new code is stored on the same movement, found here by its old code, and
                // that movement is also marked read.
                Assert.Equal("LEIDO", cambiado.EstadoLectura);
            }
        }

        [Fact]
        public void E6_FiltrarPorSectorYPorProveedor_YQuitarFiltro()
        {
            using (var d = Pasos.Nuevo(Tc25))
            {
                Pasos.AbrirPrimerRelevamiento(d);

                // Sector and supplier filters, illegible, photos and finish are menu entries
                // behind buttonSectores.
                d.Run("tap buttonSectores");
                string s = d.Run("menu FILTRAR POR SECTORES");
                Assert.Contains("-- dialog \"Filtro por Sectores\" --", s);
                Assert.Contains("#3 RadioButton [ ] \"LIMPIEZA\"", s);
                // Sector #3 holds two items of M2001.
                d.Run("check 3");
                s = d.Run("dialog OK");
                Assert.Contains("textViewproductoDisplay TextView \"7791003000021\"", s);
                // The counter follows the filter and shows 2 unread items.
                Assert.Contains("txtContadorHasta TextView \"2\"", s);
                Assert.Contains("textViewproductoDisplay TextView \"7791003000038\"", d.Run("tap buttonHaciaAdelante"));
                // Forward wraps around within the filtered items.
                Assert.Contains("textViewproductoDisplay TextView \"7791003000021\"", d.Run("tap buttonHaciaAdelante"));

                d.Run("tap buttonSectores");
                s = d.Run("menu RETIRAR FILTRO POR SECTORES");
                Assert.Contains("textViewproductoDisplay TextView \"7791001000016\"", s);
                // Removing the filter goes back to item 1 with all 6 unread.
                Assert.Contains("txtContadorHasta TextView \"6\"", s);

                d.Run("tap buttonSectores");
                s = d.Run("menu FILTRAR POR PROVEEDORES");
                Assert.Contains("-- dialog \"Proveedores\" --", s);
                Assert.Contains("*0: \"1002 - BEBIDAS ANDINAS\"", s);
                // Accepting the preselected supplier 1002 leaves its 2 items of M2001.
                s = d.Run("dialog OK");
                Assert.Contains("textViewproductoDisplay TextView \"7791002000015\"", s);
                Assert.Contains("txtContadorHasta TextView \"2\"", s);

                d.Run("tap buttonSectores");
                s = d.Run("menu RETIRAR FILTRO POR PROVEEDORES");
                Assert.Contains("textViewproductoDisplay TextView \"7791001000016\"", s);
                Assert.Contains("txtContadorHasta TextView \"6\"", s);
            }
        }

        /// <summary>Cancel on the supplier dialog leaves the unread items unfiltered.</summary>
        [Fact]
        public void E6_FiltroPorProveedor_CancelarNoFiltra()
        {
            using (var d = Pasos.Nuevo(Tc25))
            {
                Pasos.AbrirPrimerRelevamiento(d);
                d.Run("tap buttonSectores");
                d.Run("menu FILTRAR POR PROVEEDORES");
                // Cancel sets no filter, so forward moves to item 2 with all 6 still counted.
                d.Run("dialog Cancelar");

                string s = d.Run("tap buttonHaciaAdelante");
                Assert.Contains("textViewproductoDisplay TextView \"7791001000023\"", s);
                Assert.Contains("txtContadorHasta TextView \"6\"", s);
            }
        }

        /// <summary>The pending expiry is asked first; the item is read and its photo filed as illegible.</summary>
        [Fact]
        public void E7_ProductoIlegible_ConFoto()
        {
            using (var d = Pasos.Nuevo(Tc25))
            {
                Pasos.AbrirPrimerRelevamiento(d);

                d.Run("tap buttonSectores");
                // Item 1 on the TC25 has its expiry pending, so that popup comes before the photo
                // screen.
                Assert.Contains("\n  vencimiento EditText", d.Run("menu PRODUCTO ILEGIBLE"));
                d.Run("tap vencimiento");
                d.Run("date 01/06/2027");
                string s = d.Run("dialog OK");
                Assert.Contains("(CapturaFoltoActivity_TC25)", s);

                Assert.Contains("_ILEGIBLE_7791001000016_", Pasos.Foto(d));
                s = d.Run("up");
                Assert.Contains("textViewproductoDisplay TextView \"7791001000023\"", s);

                EntidadMovimientos ilegible = Mov("M2001", "7791001000016");
                // Besides Estado, illegible marks the item read with the typed expiry.
                Assert.Equal("2", ilegible.Estado);
                Assert.Equal("LEIDO", ilegible.EstadoLectura);
                Assert.Equal("01/06/2027", ilegible.Vencimiento);
                // Stored as the only image, of kind ILEGIBLE.
                Assert.Equal("ILEGIBLE", fg.GetImagenes("M2001").Single().Tipo);
            }
        }

        /// <summary>E8 and F1: a product photo tagged with two reasons is stored with them.</summary>
        [Theory]
        [InlineData(Celular)]
        [InlineData(Tc25)]
        public void E8_F1_FotoDeProducto_ConMotivos(string dispositivo)
        {
            string muestra = Muestra(dispositivo);
            using (var d = Pasos.Nuevo(dispositivo))
            {
                Pasos.AbrirPrimerRelevamiento(d);
                d.Run("tap buttonSectores");
                string s = d.Run("menu SACAR FOTOS DE PRODUCTOS");
                Assert.Contains(Foto(dispositivo), s);
                // The save-reasons button appears only after a photo is taken.
                Assert.DoesNotContain("btnGuardarMotivos", s);

                s = Pasos.Foto(d);
                Assert.Contains("mensajefotofmg TextView \"Seleccione los motivos de la foto\"", s);
                Assert.Contains("#1 CheckBox [ ] \"PRODUCTO DANADO\"", s);
                // Reasons #1 and #2 are ticked in that order.
                d.Run("check 1");
                d.Run("check 2");
                s = d.Run("tap btnGuardarMotivos");
                // Saving removes the file name line from the screen.
                Assert.DoesNotContain("txtFile", s);
                // Up returns to the check still on item 1: a product photo does not move or mark
                // the item.
                Assert.Contains("textViewproductoDisplay TextView \"7791001000016\"", d.Run("up"));

                EntidadImagenes foto = fg.GetImagenes(muestra).Single();
                Assert.Equal("GTIN", foto.Tipo);
                Assert.Equal("7791001000016", foto.Gtin);
                // The observation joins the ticked labels with a hyphen, in checkbox order.
                Assert.Equal("PRODUCTO DANADO-PRECIO NO EXHIBIDO", foto.Observacion);
                Assert.StartsWith(muestra + "_GTIN_7791001000016_", foto.NombreFile);
                Assert.NotEmpty(foto.Archivo);
                // The picture is also written as a file under the data folder that
                // CONSUMOMASIVO_DATA names.
                string carpeta = Path.Combine(System.Environment.GetEnvironmentVariable("CONSUMOMASIVO_DATA"), "Pictures", "ImagenesConsumoMasivo");
                Assert.True(File.Exists(Path.Combine(carpeta, foto.NombreFile)));
            }
        }

        /// <summary>
        /// Every item gets a result (one not found, the rest read through their popups); the last
        /// scan finishes the check. The later upload carries the results: the replacement's visit
        /// report counts them, and only the not-found item goes on to the second check.
        /// </summary>
        [Fact]
        public void E9_Finalizar_YLaSubidaLlevaLoRelevado()
        {
            using (var d = Pasos.Nuevo(Celular))
            {
                Pasos.AbrirPrimerRelevamiento(d);
                // Item 1: not found, with its pending price.
                d.Run("tap buttonNoEncontrado");
                d.Run("type precio 5");
                d.Run("dialog OK");
                d.Run("scan 7791001000023");
                d.Run("type frente 2");
                d.Run("dialog OK");
                // Item 3: quasi-missing 2 is below its minimum of 6.
                d.Run("scan 7791001000030");
                d.Run("type cuasifaltante 2");
                d.Run("dialog OK");
                d.Run("scan 7791002000015");
                d.Run("type precio 8");
                d.Run("type frente 1");
                d.Run("dialog OK");
                d.Run("scan 7791002000022");
                d.Run("type lote L9");
                d.Run("dialog OK");
                // Items 6 and 7 have nothing pending, so a scan alone reads them.
                d.Run("scan 7791002000039");
                d.Run("scan 7791003000014");
                // Scanning item 8, the last unread one, finishes the check.
                string s = d.Run("scan 7791003000021");

                Assert.Contains("El relevamiento de la muestra M1001 finalizo exitosamente", s);
                Assert.Equal("F", fg.GetCronogramaPorMuestra("M1001").EstadoPrimerRelevamiento);
                s = d.Run("dialog Cerrar");
                Assert.Contains("(MenuPpalRalleVanActivity)", s);
                Assert.Contains("btnPRelevamiento ImageButton (disabled)", s);

                // The close also needs the category fronts, which this run has not counted yet.
                Pasos.FrentesPorCategoria(d);
                Assert.Contains("Se ha Exportado satisfactoriamente", Pasos.CerrarVisita(d));
                Assert.Empty(d.Crashes);
            }

            // These reads run after the Driver is disposed and query the replacement directly.
            var import = new Importacion.ImportService();
            Importacion.InformeRelevamientoMobile informe = import.GetInformeRelevamiento("M1001", "120");
            Assert.Equal(8, informe.CantidadMediciones);
            // 7 read and 1 missing out of 8: only the not-found item counts as missing, while the
            // quasi-missing one counts as read.
            Assert.Equal(7, informe.CantidadLeidos);
            Assert.Equal(1, informe.CantidadFaltantes);
            // The second check's control returns only the not-found item's code.
            Assert.Equal(new[] { "7791001000016" }, import.GetControlStock2RelevaAutomatico("1", "M1001", "3").lstMovimientos.Select(m => m.CODIGO_EAN));
        }

        [Fact]
        public void E10_BuscarElCodigoEnLaWeb()
        {
            using (var d = Pasos.Nuevo(Celular))
            {
                Pasos.AbrirPrimerRelevamiento(d);
                // The search button sends a VIEW intent out of the app: a web search with the
                // shown item's code as the q parameter.
                string s = d.Run("tap buttonGoogle");
                Assert.Contains("sent outside: android.intent.action.VIEW https://www.google.com/search?", s);
                Assert.Contains("&q=7791001000016&", s);
            }
        }

        [Fact]
        public void E11_CamaraDelTelefono_SeApagaYSeEnciende()
        {
            using (var d = Pasos.Nuevo(Celular))
            {
                // The phone's check opens with its camera scanner on.
                Assert.Contains("(camera scanner open", Pasos.AbrirPrimerRelevamiento(d));

                Assert.DoesNotContain("(camera scanner open", d.Run("tap buttonScanner"));
                // With the scanner off, a scan gets the answer that no scanner is reading, and the
                // app sees nothing.
                Assert.StartsWith("no scanner is reading", d.Run("scan 7791002000039"));

                Assert.Contains("(camera scanner open", d.Run("tap buttonScanner"));
                d.Run("scan 7791002000039");
                // Once the scanner is back on, the same scan reads the item.
                Assert.Equal("LEIDO", Mov("M1001", "7791002000039").EstadoLectura);
            }
        }

        /// <summary>
        /// The popup refuses an empty pending field and a quasi-missing quantity of zero: it opens
        /// again and nothing is written.
        /// </summary>
        [Fact]
        public void Mediciones_VaciasOCuasifaltanteCero_SeRechazan()
        {
            using (var d = Pasos.Nuevo(Celular))
            {
                Pasos.AbrirPrimerRelevamiento(d);

                // Item 1 on the phone asks for both price and expiry; only the price is typed.
                d.Run("scan 7791001000016");
                d.Run("type precio 10");
                string s = d.Run("dialog OK");
                Assert.Contains("toast: Debe ingresar las cantidades solicitadas.", s);
                Assert.Contains("\n  vencimiento EditText", s);
                // Back closes the reopened popup.
                d.Run("back");

                d.Run("scan 7791001000030");
                // Item 3's quasi-missing quantity of 0 is refused the same way.
                d.Run("type cuasifaltante 0");
                s = d.Run("dialog OK");
                Assert.Contains("toast: Debe ingresar las cantidades solicitadas.", s);
                Assert.Contains("\n  cuasifaltante EditText", s);

                Assert.Equal("NO LEIDO", Mov("M1001", "7791001000016").EstadoLectura);
                // Precio stays an empty string, so the typed price was not written.
                Assert.Equal("", Mov("M1001", "7791001000016").Precio);
                Assert.Equal("NO LEIDO", Mov("M1001", "7791001000030").EstadoLectura);
            }
        }

        /// <summary>Below the minimum (6) the item is quasi-missing; at the minimum it is just read.</summary>
        [Theory]
        [InlineData("5", "CUASIFALTANTE")]
        [InlineData("6", "LEIDO")]
        public void Cuasifaltante_SegunElMinimo(string cantidad, string estado)
        {
            using (var d = Pasos.Nuevo(Celular))
            {
                Pasos.AbrirPrimerRelevamiento(d);
                d.Run("scan 7791001000030");
                d.Run("type cuasifaltante " + cantidad);
                d.Run("dialog OK");

                EntidadMovimientos item = Mov("M1001", "7791001000030");
                Assert.Equal(estado, item.EstadoLectura);
                // The typed quantity is kept in both cases, so only the state tells them apart.
                Assert.Equal(cantidad, item.CuasifaltanteRelevado);
            }
        }

        /// <summary>
        /// A reason that needs a quantity is refused without one (the dialog opens again and the
        /// item stays unread); an unknown typed reason is refused; with the quantity it is saved.
        /// Item 8 (supplier 1003) asks no photo.
        /// </summary>
        [Fact]
        public void Faltante_MotivoConCantidad()
        {
            using (var d = Pasos.Nuevo(Celular))
            {
                Pasos.AbrirPrimerRelevamiento(d);
                // Back from item 1 lands on item 8.
                d.Run("tap buttonHaciaAtras");
                string s = d.Run("tap buttonFaltante");
                // Reason 10, the preselected one, needs no quantity.
                Assert.DoesNotContain("Cantidad EditText", s);

                d.Run("type InputMotivo 99");
                // An unknown code is refused with a toast that names it.
                Assert.Contains("toast: El motivo ingresado 99 no existe.", d.Run("tap buttonOk"));

                d.Run("type InputMotivo 14");
                Assert.Contains("Cantidad EditText", d.Run("tap buttonOk"));
                s = d.Run("dialog OK");
                Assert.Contains("toast: El motivo requiere una cantidad.", s);
                Assert.Contains("-- dialog \"Faltante\" --", s);
                Assert.Equal("NO LEIDO", Mov("M1001", "7791003000021").EstadoLectura);

                d.Run("type InputMotivo 14");
                d.Run("tap buttonOk");
                d.Run("type Cantidad 2");
                s = d.Run("dialog OK");
                // No dialog follows the save, since this supplier asks for no photo.
                Assert.DoesNotContain("-- dialog", s);

                EntidadMovimientos faltante = Mov("M1001", "7791003000021");
                Assert.Equal("FALTANTE", faltante.EstadoLectura);
                Assert.Equal("14", faltante.IdSubmotivo);
                // Reason 14 stores the quantity negated: 2 becomes -2.
                Assert.Equal("-2", faltante.Stock);
            }
        }

        [Fact]
        public void Finalizar_ConItemsSinLeer_SeRechaza()
        {
            using (var d = Pasos.Nuevo(Tc25))
            {
                Pasos.AbrirPrimerRelevamiento(d);
                d.Run("tap buttonSectores");
                // Finishing from the menu while every item is still unread is refused with a
                // toast, and the check screen stays.
                string s = d.Run("menu FINALIZAR MAESTRO");

                Assert.Contains("toast: El maestro no se puede cerrar, han quedado registros sin leer.", s);
                Assert.Contains("(Relevamiento1Activity_tc25)", s);
                Assert.Equal("I", fg.GetCronogramaPorMuestra("M2001").EstadoPrimerRelevamiento);
            }
        }

        /// <summary>
        /// F3: an illegible product cannot leave without its photo; a product photo cannot leave
        /// until its reasons are saved, and saving needs at least one.
        /// </summary>
        [Fact]
        public void F3_SalidaDeLaFoto()
        {
            using (var d = Pasos.Nuevo(Celular))
            {
                Pasos.AbrirPrimerRelevamiento(d);
                // The last item has nothing pending, so the photo screen opens at once.
                d.Run("tap buttonHaciaAtras");
                d.Run("tap buttonSectores");
                Assert.Contains("(CapturaFotoActivity)", d.Run("menu PRODUCTO ILEGIBLE"));
                string s = d.Run("up");
                // Up without a photo is refused, and the photo screen stays.
                Assert.Contains("toast: Para un Producto Ilegible debe tomar una fotografía.", s);
                Assert.Contains("(CapturaFotoActivity)", s);
                Pasos.Foto(d);
                Assert.Contains("(Relevamiento1Activity)", d.Run("up"));

                d.Run("tap buttonSectores");
                d.Run("menu SACAR FOTOS DE PRODUCTOS");
                Pasos.Foto(d);
                s = d.Run("up");
                Assert.Contains("toast: Debe seleccionar al menos un motivo.", s);
                Assert.Contains("(CapturaFotoActivity)", s);
                // Saving with no reason ticked is answered with a dialog, which Cerrar then
                // dismisses.
                s = d.Run("tap btnGuardarMotivos");
                Assert.Contains("Debe seleccionar al menos un motivo.", s);
                Assert.DoesNotContain("cameraButton", s);
                d.Run("dialog Cerrar");
                d.Run("check 4");
                d.Run("tap btnGuardarMotivos");
                Assert.Contains("(Relevamiento1Activity)", d.Run("up"));
                // Ordered by kind, GTIN comes before ILEGIBLE: the product photo keeps reason #4,
                // and the illegible one has no observation, with null counted as empty.
                Assert.Equal(new[] { "PRODUCTO FUERA DE LUGAR", "" }, fg.GetImagenes("M1001").OrderBy(i => i.Tipo).Select(i => i.Observacion ?? ""));
            }
        }

        /// <summary>F3: after a photo saved with its reasons, a second photo cannot leave without its own.</summary>
        [Fact]
        public void F3_SegundaFotoSinMotivos_NoSale()
        {
            using (var d = Pasos.Nuevo(Celular))
            {
                Pasos.AbrirPrimerRelevamiento(d);
                d.Run("tap buttonSectores");
                d.Run("menu SACAR FOTOS DE PRODUCTOS");
                Pasos.Foto(d);
                d.Run("check 1");
                d.Run("tap btnGuardarMotivos");
                // This second photo, taken after the first was saved, starts with no reasons of
                // its own.
                Pasos.Foto(d);

                // Leaving is refused now, even though the first photo had its reasons saved.
                string s = d.Run("up");

                Assert.Contains("toast: Debe seleccionar al menos un motivo.", s);
                Assert.Contains("(CapturaFotoActivity)", s);
            }
        }
    }
}
