/*
 * Drives the assortment-list screens of a CELULAR and a TC25 through the host's text driver, then
 * checks both the screen dumps and the stored movements. Each test picks a Caso with De, opens a
 * fresh driver with Pasos.Nuevo and usually calls Abrir, which runs the Caso's first-check
 * commands and opens the list. After that, Lista and Opcion switch lists or choose menu options,
 * Texto reads a view's text out of a dump, and Recorrer pages through a whole list. Tests share no
 * driver: each disposes its own at the end of its using block, and xUnit builds a new class
 * instance for every test.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using com.dalviren.consumomasivo.Entidades;
using com.dalviren.consumomasivo.Funciones_Genericas;
using Host;
using Xunit;

namespace ConsumoMasivo.Tests
{
    /// <summary>
    /// The assortment list (G1-G8) from the start, through the host's driver, against the
    /// web-service replacement: ListadoSurtidoActivity on a CELULAR, ListadoSurtidoActivity_tc25 on
    /// a TC25. Each test first does a first check on its real screen (see Caso) that reads some
    /// items, leaves one quasi-missing, marks one not found, one missing and recodes one; then the
    /// list rules: what each list holds, the filters, the parameter rows, the category paging.
    /// </summary>
    public class ListadoTests : IClassFixture<Servidor>
    {
        /// <summary>
        /// The device ids fed to the theories. De compares only against Celular, so any other
        /// string selects the TC25 case.
        /// </summary>
        const string Celular = "CELULAR-0001", Tc25 = "TC25-0001";

        /// <summary>
        /// Reads the stored movements (Mov) and the visit schedule (G7) so tests can check what the
        /// screen actions wrote.
        /// </summary>
        readonly FuncionesGrales fg = new FuncionesGrales();

        /// <summary>
        /// Taking the Servidor fixture through IClassFixture makes xUnit create it once and share
        /// it across every test in the class. The empty body means the parameter exists only to tie
        /// the fixture to the class.
        /// </summary>
        public ListadoTests(Servidor servidor)
        {
        }

        /// <summary>One device kind: the list screen's view ids, its first check and what the lists then hold (by Orden).</summary>
        sealed class Caso
        {
            /// <summary>
            /// Muestra is the sample key Mov looks movements up by. Pantalla and Foto are the
            /// activity tags searched for in dumps to tell which screen is showing.
            /// </summary>
            public string Muestra, Pantalla, Foto;
            /// <summary>
            /// The same roles carry different view ids on each device, so tests read these fields
            /// instead of literal ids.
            /// </summary>
            public string Orden, Codigo, Descripcion, Estado, Total, Atras, Adelante, Listas, Opciones, NoEncontrado, Faltante, Cambio, NuevoCodigo, Aceptar, Google;
            /// <summary>
            /// On the CELULAR both pop-up quantity fields are the same view id, "txtCantidad".
            /// </summary>
            public string Motivos, CantidadMotivo, Proveedores, BotonCantidad, ValorCantidad, PopUpCantidad, PopUpCategoria;
            /// <summary>Commands on the first-check screen, from its first item.</summary>
            public string[] PrimerRelevamiento;
            /// <summary>Answers to the pending-measurements pop-up of an item, by Orden.</summary>
            public Dictionary<int, string[]> Mediciones;
            /// <summary>Codes by Orden (index 0 unused).</summary>
            public string[] Codigos;
            /// <summary>
            /// Orders in each list after the first check, in paging order; Leidos[0] is the item
            /// shown when the list opens.
            /// </summary>
            public int[] Leidos, Faltantes, NoEncontrados;
            /// <summary>
            /// Order of the item recoded in the first check, of the quasi-missing item, and of the
            /// only read item in the BEBIDAS sector.
            /// </summary>
            public int CambioCodigo, Cuasifaltante, Bebidas;
            /// <summary>
            /// The new code typed for the recoded item and the missing reason the FALTANTES list
            /// shows after "FALTANTE ".
            /// </summary>
            public string CodigoNuevo, Motivo;
            /// <summary>
            /// Category names in the order the category list pages through them; the length is the
            /// total it shows.
            /// </summary>
            public string[] Categorias;
        }

        /// <summary>
        /// Traced through the commands: scanning reads 1, 2 and 3 (3 with a quasi-missing quantity
        /// of 3). Not found then lands on 4 with price 310, the recode on 5, a scan reads 6, and
        /// missing marks 7 with reason 10. Item 8 of the nine Codigos slots stays unread and sits
        /// in no list.
        /// </summary>
        static readonly Caso CasoCelular = new Caso
        {
            Muestra = "M1001", Pantalla = "(ListadoSurtidoActivity)", Foto = "(CapturaFotoActivity)",
            Orden = "txtordenDisplay", Codigo = "txtcodigoproducto", Descripcion = "txtdescripcionproducto", Estado = "txtEstado", Total = "txtOrdenTotal",
            Atras = "bntAtras", Adelante = "btnAdelante", Listas = "btnMenuLeido", Opciones = "btnListado",
            NoEncontrado = "btnnoencontrado", Faltante = "btnfaltante", Cambio = "btnCambioCodigo", NuevoCodigo = "txtCambioCodigo", Aceptar = "btnAceptar", Google = "btnNoMuestra",
            Motivos = "spinMotivo", CantidadMotivo = "txtcantidad", Proveedores = "ddlproveedor",
            BotonCantidad = "btncuasifaltante", ValorCantidad = "txtcuasifaltante", PopUpCantidad = "txtCantidad", PopUpCategoria = "txtCantidad",
            PrimerRelevamiento = new[]
            {
                "scan 7791001000016", "type precio 150", "tap vencimiento", "date 20/12/2027", "dialog OK",
                "scan 7791001000023", "type frente 4", "dialog OK",
                "scan 7791001000030", "type cuasifaltante 3", "dialog OK",
                "tap buttonNoEncontrado", "type precio 310", "dialog OK",
                "tap buttonCambioCodigo", "type lote L1", "dialog OK", "type editTextCambioCodigo 7790000000001", "tap buttonOk",
                "scan 7791002000039",
                "tap buttonFaltante", "dialog OK",
            },
            Mediciones = new Dictionary<int, string[]>
            {
                [1] = new[] { "type txtprecio 155", "tap txtvencimiento", "date 01/02/2028" },
                [2] = new[] { "type txtFrente 5" },
            },
            Codigos = new[] { null, "7791001000016", "7791001000023", "7791001000030", "7791002000015", "7791002000022", "7791002000039", "7791003000014", "7791003000021" },
            Leidos = new[] { 1, 2, 3, 6 }, Faltantes = new[] { 7 }, NoEncontrados = new[] { 4 },
            CambioCodigo = 5, Cuasifaltante = 3, Bebidas = 6, CodigoNuevo = "7790000000001", Motivo = "10",
            Categorias = new[] { "YOGURES", "GASEOSAS", "DETERGENTES" },
        };

        /// <summary>
        /// Traced the same way: 1 and 2 are read (2 quasi-missing with 3), 3 is not found, 4 is
        /// read, 5 is recoded, and 6 is marked missing with the reason at spinner position 3,
        /// stored as 13. Every code from 1 to 6 ends in some list.
        /// </summary>
        static readonly Caso CasoTc25 = new Caso
        {
            Muestra = "M2001", Pantalla = "(ListadoSurtidoActivity_tc25)", Foto = "(CapturaFoltoActivity_TC25)",
            Orden = "_lblOrden", Codigo = "_lblNombreCampania", Descripcion = "inputDescripcion", Estado = "txtLeido", Total = "lblContadorHasta",
            Atras = "HaciaAtras", Adelante = "HaciaAdelante", Listas = "btnListado", Opciones = "btnSectores",
            NoEncontrado = "btnNE", Faltante = "btnFaltante", Cambio = "btnCC", NuevoCodigo = "inputCambioCodigo", Aceptar = "btnOk", Google = "btnGoogle",
            Motivos = "spinner", CantidadMotivo = "cantidadF", Proveedores = "spprovedores",
            BotonCantidad = "btncantidad", ValorCantidad = "inputcantidad", PopUpCantidad = "cantcuasi", PopUpCategoria = "inputcantidadcategoria",
            PrimerRelevamiento = new[]
            {
                "scan 7791001000016", "tap vencimiento", "date 10/10/2027", "dialog OK",
                "scan 7791001000023", "type cuasifaltante 3", "dialog OK",
                "tap buttonNoEncontrado", "type precio 99", "dialog OK",
                "scan 7791002000039", "type frente 2", "dialog OK",
                "tap buttonCambioCodigo", "type lote L1", "dialog OK", "type editTextCambioCodigo 7790000000009", "tap buttonOk",
                "tap buttonFaltante", "pick MotivoProveedor 3", "dialog OK",
            },
            Mediciones = new Dictionary<int, string[]>
            {
                [1] = new[] { "tap cantvencimiento", "date 01/02/2028" },
                [2] = new[] { "type cantcuasi 9" },
            },
            Codigos = new[] { null, "7791001000016", "7791001000023", "7791002000015", "7791002000039", "7791003000021", "7791003000038" },
            Leidos = new[] { 1, 2, 4 }, Faltantes = new[] { 6 }, NoEncontrados = new[] { 3 },
            CambioCodigo = 5, Cuasifaltante = 2, Bebidas = 4, CodigoNuevo = "7790000000009", Motivo = "13",
            Categorias = new[] { "LECHES", "JUGOS" },
        };

        /// <summary>
        /// Anything but the CELULAR id falls through to the TC25 case.
        /// </summary>
        static Caso De(string dispositivo) => dispositivo == Celular ? CasoCelular : CasoTc25;

        /// <summary>
        /// Finds the stored movement by sample and by the code at that order, so each Codigos index
        /// must match the Orden the screen shows.
        /// </summary>
        EntidadMovimientos Mov(Caso c, int orden) => fg.GetMovimientoxMuestraGtin(c.Muestra, c.Codigos[orden]);

        /// <summary>The text a view shows on the screen ("" when none), or null when the view is not shown.</summary>
        static string Texto(string pantalla, string id)
        {
            // Each dump line reads: the id, a class name, an optional one-character check mark in
            // brackets, optional quoted text, then an optional "(disabled)". Multiline lets ^ and
            // $ match every line, and the escaped id is taken literally. For example, `txtEstado
            // TextView "LEIDO"` gives LEIDO, while `btnfrente ImageButton (disabled)` matches with
            // no text, so group 1 is "".
            Match m = Regex.Match(pantalla, "^ *" + Regex.Escape(id) + " [A-Za-z]+(?: \\[.\\])?(?: \"(.*)\")?(?: \\(disabled\\))?$", RegexOptions.Multiline);
            return m.Success ? m.Groups[1].Value : null;
        }

        /// <summary>The id of the radio button with that text, or the position of that spinner item.</summary>
        static string Radio(string pantalla, string texto) => Regex.Match(pantalla, "#(\\d+) RadioButton \\[.\\] \"" + texto + "\"").Groups[1].Value;

        /// <summary>
        /// The text goes into the pattern unescaped, as in Radio. When nothing matches,
        /// Groups[1].Value is "", so the later pick or check command gets an empty argument rather
        /// than an error.
        /// </summary>
        static string Posicion(string pantalla, string texto) => Regex.Match(pantalla, "(\\d+): \"" + texto + "\"").Groups[1].Value;

        /// <summary>Logs in, does the first check of the first visit on its screen, back to the visit menu, opens the list.</summary>
        static string Abrir(Driver d, Caso c)
        {
            // The commands act on whichever item is current at that moment, so their order decides
            // which Orden ends up in each list.
            Pasos.AbrirPrimerRelevamiento(d);
            foreach (string comando in c.PrimerRelevamiento)
                d.Run(comando);
            // Leaving the first check must land on the visit menu; otherwise AbrirListado would
            // run against the wrong screen.
            Assert.Contains("(MenuPpalRalleVanActivity)", d.Run("up"));
            // The list opens on LEIDOS, the read list, as G1 shows through its toast.
            return Pasos.AbrirListado(d);
        }

        /// <summary>Logs in with the first check done, all but the first item missing; opens the list of the missing.</summary>
        static void Faltantes(Driver d, Caso c)
        {
            Pasos.Ingresar(d);
            // Writes the first check straight into the data. Codigos.Length - 2 gives 7 on the
            // CELULAR (9 - 2), which marks items 2 to 8 missing and leaves 1 read.
            Pasos.PrimerRelevamientoHecho(c.Muestra, faltantes: c.Codigos.Length - 2);
            Pasos.AbrirVisita(d);
            Pasos.AbrirListado(d);
            // The dump is dropped; callers drive the FALTANTES list from here.
            Lista(d, c, "FALTANTES");
        }

        static string Lista(Driver d, Caso c, string titulo)
        {
            // Opens the list menu and picks the title, returning the dump after the choice. Opcion
            // does the same through the options button.
            d.Run("tap " + c.Listas);
            return d.Run("menu " + titulo);
        }

        static string Opcion(Driver d, Caso c, string titulo)
        {
            d.Run("tap " + c.Opciones);
            return d.Run("menu " + titulo);
        }

        static string Medir(Driver d, Caso c, int orden)
        {
            // Only orders 1 and 2 have answers, so any other order throws KeyNotFoundException.
            // The answers fill the pending-measurements pop-up before OK closes it.
            foreach (string comando in c.Mediciones[orden])
                d.Run(comando);
            return d.Run("dialog OK");
        }

        /// <summary>Pages forward from the shown item until an item comes again; the orders seen, the shown one first.</summary>
        static List<int> Recorrer(Driver d, Caso c, string pantalla)
        {
            // Orders in the sequence Forward showed them.
            var vistos = new List<int>();
            // Stops when an order repeats: that happens on wrap-around, or, on a list that stops
            // at its end, when Forward shows the last item again. The count of 20 bounds it
            // otherwise. For example, READ on the CELULAR shows 1, 2, 3, 6 and then 1 again,
            // giving [1, 2, 3, 6]. If the Orden view is missing, Texto gives null and int.Parse
            // throws.
            for (int orden = int.Parse(Texto(pantalla, c.Orden)); !vistos.Contains(orden) && vistos.Count < 20; orden = int.Parse(Texto(d.Run("tap " + c.Adelante), c.Orden)))
                vistos.Add(orden);
            return vistos;
        }

        [Theory]
        [InlineData(Celular)]
        [InlineData(Tc25)]
        public void G1_ListaVacia_AvisaYDejaLaPantallaEnBlanco(string dispositivo)
        {
            var c = De(dispositivo);
            using (var d = Pasos.Nuevo(dispositivo))
            {
                // No first check is run, so every list but the parameters has nothing to show.
                Pasos.Ingresar(d);
                Pasos.AbrirVisita(d);
                // Nothing checked yet: no list but the parameters has items.
                string s = Pasos.AbrirListado(d);

                Assert.Contains(c.Pantalla, s);
                Assert.Contains("toast: No hay registros con el estado LEIDOS", s);
                // With no records the total view shows "x" instead of a count.
                Assert.Equal("x", Texto(s, c.Total));
                // The code view is still on the screen but empty, so Texto gives "" and not null.
                Assert.Equal("", Texto(s, c.Codigo));
                Assert.Contains("toast: No hay registros con el estado FALTANTES", Lista(d, c, "FALTANTES"));
                Assert.Empty(d.Crashes);
            }
        }

        [Theory]
        [InlineData(Celular)]
        [InlineData(Tc25)]
        public void G1_CambiarDeListado_MuestraElPrimeroDeCadaLista(string dispositivo)
        {
            var c = De(dispositivo);
            using (var d = Pasos.Nuevo(dispositivo))
            {
                string s = Abrir(d, c);
                Assert.Contains(c.Pantalla, s);
                Assert.Equal(c.Codigos[c.Leidos[0]], Texto(s, c.Codigo));
                Assert.Equal("LEIDO", Texto(s, c.Estado));
                // The total is the number of items in the shown list, not the position of the
                // current one.
                Assert.Equal(c.Leidos.Length.ToString(), Texto(s, c.Total));

                s = Lista(d, c, "CAMBIO CODIGO");
                Assert.Equal(c.Codigos[c.CambioCodigo], Texto(s, c.Codigo));
                Assert.Equal("CAMBIO CODIGO " + c.CodigoNuevo, Texto(s, c.Estado));

                s = Lista(d, c, "FALTANTES");
                Assert.Equal(c.Codigos[c.Faltantes[0]], Texto(s, c.Codigo));
                Assert.Equal("FALTANTE " + c.Motivo, Texto(s, c.Estado));

                s = Lista(d, c, "NO ENCONTRADOS");
                Assert.Equal(c.Codigos[c.NoEncontrados[0]], Texto(s, c.Codigo));
                Assert.Equal("NO ENCONTRADO", Texto(s, c.Estado));
                // Only the not-found list shows the chkmotivos tick box, which G4 uses to mark
                // several items at once.
                Assert.NotNull(Texto(s, "chkmotivos"));

                s = Lista(d, c, "PARÁMETROS");
                Assert.Equal(c.Codigos[1], Texto(s, c.Codigo));
                // Items 1 to 5 each had a measurement asked, whatever their state, which gives a
                // total of 5 (see Listas_CadaUnaConSusMovimientos).
                Assert.Equal("5", Texto(s, c.Total));
                Assert.Equal("Precio", Texto(s, "lblprecio"));

                s = Lista(d, c, "FRENTE POR CATEGORÍA");
                // On the category list the code view holds the shelf label and the description
                // view the category name.
                Assert.Equal("Góndola", Texto(s, c.Codigo));
                Assert.Equal(c.Categorias[0], Texto(s, c.Descripcion));
                Assert.Equal(c.Categorias.Length.ToString(), Texto(s, c.Total));
                Assert.Empty(d.Crashes);
            }
        }

        [Theory]
        [InlineData(Celular)]
        [InlineData(Tc25)]
        public void G2_AdelanteYAtras_RecorrenLaListaEnCirculo(string dispositivo)
        {
            var c = De(dispositivo);
            using (var d = Pasos.Nuevo(dispositivo))
            {
                Abrir(d, c);

                // The lambda ignores its element and uses Leidos only for the number of taps.
                // Starting on 1 of {1, 2, 3, 6}, Forward shows 2, 3, 6 and then 1 again.
                var adelante = c.Leidos.Select(o => Texto(d.Run("tap " + c.Adelante), c.Orden)).ToList();
                // Continuing from 1, Back shows 6, 3, 2, 1, the reverse of Leidos, which proves
                // both directions wrap.
                var atras = c.Leidos.Select(o => Texto(d.Run("tap " + c.Atras), c.Orden)).ToList();

                Assert.Equal(c.Leidos.Skip(1).Concat(c.Leidos.Take(1)).Select(o => o.ToString()), adelante);
                Assert.Equal(c.Leidos.Reverse().Select(o => o.ToString()), atras);
            }
        }

        [Theory]
        [InlineData(Celular)]
        [InlineData(Tc25)]
        public void G3_Escanear_OtroCodigoSeRechaza_ElMostradoPideLoPendienteYVuelveALeido(string dispositivo)
        {
            var c = De(dispositivo);
            using (var d = Pasos.Nuevo(dispositivo))
            {
                Abrir(d, c);

                // Scanning a read item other than the shown one is refused, and the shown item
                // stays.
                string s = d.Run("scan " + c.Codigos[c.Leidos[1]]);
                Assert.Contains("scaneado no se corresponde con el", s);
                Assert.Equal(c.Codigos[c.Leidos[0]], Texto(s, c.Codigo));

                // Codigos[1] is the shown item on both devices. Scanning it opens the information
                // pop-up for its pending measurements, which Medir then answers.
                Assert.Contains("-- dialog \"Información\" --", d.Run("scan " + c.Codigos[1]));
                s = Medir(d, c, 1);
                Assert.Equal(c.Codigos[1], Texto(s, c.Codigo));
                Assert.Equal("LEIDO", Texto(s, c.Estado));
                // The stored expiry must equal the date typed in Mediciones[1].
                Assert.Equal("01/02/2028", Mov(c, 1).Vencimiento);

                // Scanned from the missing list, the item is read again and leaves that list.
                Lista(d, c, "FALTANTES");
                d.Run("scan " + c.Codigos[c.Faltantes[0]]);
                EntidadMovimientos m = Mov(c, c.Faltantes[0]);
                Assert.Equal("LEIDO", m.EstadoLectura);
                // Reading the item again clears its missing reason to "0".
                Assert.Equal("0", m.IdSubmotivo);
                // READ grows by the item taken off FALTANTES.
                Assert.Equal((c.Leidos.Length + 1).ToString(), Texto(Lista(d, c, "LEIDOS"), c.Total));
            }
        }

        [Theory]
        [InlineData(Celular)]
        [InlineData(Tc25)]
        public void G4_CambioDeCodigo_ConElCodigoEscaneado(string dispositivo)
        {
            var c = De(dispositivo);
            using (var d = Pasos.Nuevo(dispositivo))
            {
                Abrir(d, c);

                d.Run("tap " + c.Cambio);
                // Tapping Cambio on item 1 first raises its pending-measurements pop-up; the
                // new-code field stays empty until a scan fills it.
                string s = Medir(d, c, 1);
                Assert.Equal("", Texto(s, c.NuevoCodigo));
                s = d.Run("scan 7790000000123");
                Assert.Equal("7790000000123", Texto(s, c.NuevoCodigo));
                s = d.Run("tap " + c.Aceptar);

                Assert.Contains("toast: CAMBIO CODIGO", s);
                // Once recoded, item 1 leaves READ, so the list moves on to the next read item.
                Assert.Equal(c.Codigos[c.Leidos[1]], Texto(s, c.Codigo));
                Assert.Equal("7790000000123", Mov(c, 1).CambioCodigo);
                // Counts the item recoded in the first check plus item 1.
                Assert.Equal("2", Texto(Lista(d, c, "CAMBIO CODIGO"), c.Total));
            }
        }

        /// <summary>
        /// A read item marked not found joins the one the first check left; both are ticked for
        /// several reasons and one missing reason with a quantity is given to both at once.
        /// </summary>
        [Theory]
        [InlineData(Celular)]
        [InlineData(Tc25)]
        public void G4_NoEncontrado_YFaltanteConMotivoParaVarios(string dispositivo)
        {
            var c = De(dispositivo);
            int segundo = c.Leidos[1];
            using (var d = Pasos.Nuevo(dispositivo))
            {
                Abrir(d, c);
                // Moves from Leidos[0] to the second read item.
                d.Run("tap " + c.Adelante);

                Assert.Contains("toast: NO ENCONTRADOS", d.Run("tap " + c.NoEncontrado));
                Assert.Equal("NO ENCONTRADO", Mov(c, segundo).EstadoLectura);

                string s = Lista(d, c, "NO ENCONTRADOS");
                Assert.Equal(c.Codigos[segundo], Texto(s, c.Codigo));
                // Ticks the shown item, then Forward brings up the one left by the first check,
                // which is ticked as well.
                d.Run("check chkmotivos");
                Assert.Equal(c.Codigos[c.NoEncontrados[0]], Texto(d.Run("tap " + c.Adelante), c.Codigo));
                d.Run("check chkmotivos");
                // The missing mark applies to every ticked item.
                d.Run("tap " + c.Faltante);
                // 12 - STOCK EN DEPOSITO SIN REPONER asks a quantity.
                Assert.Contains("title TextView \"Cantidad\"", d.Run("pick " + c.Motivos + " 2"));
                d.Run("type " + c.CantidadMotivo + " 7");
                d.Run("dialog OK");

                foreach (int orden in new[] { segundo, c.NoEncontrados[0] })
                {
                    EntidadMovimientos m = Mov(c, orden);
                    Assert.Equal("FALTANTE", m.EstadoLectura);
                    Assert.Equal("12", m.IdSubmotivo);
                    Assert.Equal("7", m.Stock);
                }
                // Both items move to FALTANTES, which leaves the not-found list empty.
                Assert.Contains("toast: No hay registros con el estado NO ENCONTRADOS", Lista(d, c, "NO ENCONTRADOS"));
            }
        }

        /// <summary>The unreadable mark and its photo, then a product photo; back on the list the same item of the same list shows.</summary>
        [Theory]
        [InlineData(Celular)]
        [InlineData(Tc25)]
        public void G4_Ilegible_ConFoto_YFotoDeProducto(string dispositivo)
        {
            var c = De(dispositivo);
            int segundo = c.Leidos[1];
            using (var d = Pasos.Nuevo(dispositivo))
            {
                Abrir(d, c);
                d.Run("tap " + c.Adelante);

                Opcion(d, c, "PRODUCTO ILEGIBLE");
                // Medir answers item 2's pending pop-up; the OK then opens the photo screen.
                Assert.Contains(c.Foto, Medir(d, c, segundo));
                // The photo file name carries the unreadable tag and the item's code.
                Assert.Contains("_ILEGIBLE_" + c.Codigos[segundo] + "_", Pasos.Foto(d));
                string s = d.Run("up");

                Assert.Contains(c.Pantalla, s);
                Assert.Equal(c.Codigos[segundo], Texto(s, c.Codigo));
                Assert.Equal("LEIDO", Texto(s, c.Estado));
                // Marking an item unreadable stores Estado "2" on its movement but leaves its
                // reading state at LEIDO.
                Assert.Equal("2", Mov(c, segundo).Estado);

                Assert.Contains(c.Foto, Opcion(d, c, "SACAR FOTOS DE PRODUCTOS"));
                Assert.Contains("_GTIN_" + c.Codigos[segundo] + "_", d.Run("tap cameraButton"));
            }
        }

        [Theory]
        [InlineData(Celular)]
        [InlineData(Tc25)]
        public void G5_FiltrarPorSectorYPorProveedor(string dispositivo)
        {
            var c = De(dispositivo);
            using (var d = Pasos.Nuevo(dispositivo))
            {
                Abrir(d, c);

                string s = Opcion(d, c, "FILTRAR POR SECTORES");
                // Radio gives the id of the BEBIDAS radio button in the sector dialog, and check
                // ticks it.
                d.Run("check " + Radio(s, "BEBIDAS"));
                s = d.Run("dialog OK");
                Assert.Equal(c.Codigos[c.Bebidas], Texto(s, c.Codigo));
                Assert.Equal("1", Texto(s, c.Total));
                // A list of one item shows that same item again on Forward.
                Assert.Equal(c.Codigos[c.Bebidas], Texto(d.Run("tap " + c.Adelante), c.Codigo));

                s = Opcion(d, c, "RETIRAR FILTRO POR SECTORES");
                Assert.Equal(c.Codigos[c.Leidos[0]], Texto(s, c.Codigo));
                Assert.Equal(c.Leidos.Length.ToString(), Texto(s, c.Total));

                s = Opcion(d, c, "FILTRAR POR PROVEEDORES");
                d.Run("pick " + c.Proveedores + " " + Posicion(s, "1001 - LACTEOS DEL VALLE"));
                // Supplier 1001 holds every read item except the BEBIDAS one, and paging keeps the
                // same order.
                Assert.Equal(c.Leidos.Where(o => o != c.Bebidas), Recorrer(d, c, d.Run("dialog OK")));

                s = Opcion(d, c, "RETIRAR FILTRO POR PROVEEDORES");
                Assert.Equal(c.Leidos.Length.ToString(), Texto(s, c.Total));
            }
        }

        /// <summary>Every item read: Cancel on the supplier dialog leaves the list unfiltered.</summary>
        [Theory]
        [InlineData(Celular)]
        [InlineData(Tc25)]
        public void G5_FiltroPorProveedor_CancelarNoFiltra(string dispositivo)
        {
            var c = De(dispositivo);
            using (var d = Pasos.Nuevo(dispositivo))
            {
                Pasos.Ingresar(d);
                // Called without missing items, so every item starts read.
                Pasos.PrimerRelevamientoHecho(c.Muestra);
                Pasos.AbrirVisita(d);
                Pasos.AbrirListado(d);
                Opcion(d, c, "FILTRAR POR PROVEEDORES");

                // Codigos has an unused slot 0, so its length minus one is the number of items: 8
                // on the CELULAR and 6 on the TC25.
                Assert.Equal(c.Codigos.Length - 1, Recorrer(d, c, d.Run("dialog Cancelar")).Count);
            }
        }

        [Fact]
        public void G5_BuscarPorDescripcion_Tc25()
        {
            var c = CasoTc25;
            using (var d = Pasos.Nuevo(Tc25))
            {
                Abrir(d, c);

                d.Run("tap btnLupa");
                d.Run("type inputbusqueda leche");
                string s = d.Run("dialog OK");
                // On the TC25, "leche" matches the description of item 2 only.
                Assert.Equal("7791001000023", Texto(s, c.Codigo));
                Assert.Equal("1", Texto(s, c.Total));

                d.Run("tap btnLupa");
                d.Run("type inputbusqueda zzz");
                s = d.Run("dialog OK");
                Assert.Contains("toast: No hay registros para la busqueda seleccionada.", s);
                // A search with no match keeps the whole read list.
                Assert.Equal(c.Leidos.Length.ToString(), Texto(s, c.Total));
            }
        }

        /// <summary>A category search that finds nothing shows the categories again with their total.</summary>
        [Fact]
        public void G5_BuscarCategoriaSinResultado_Tc25()
        {
            var c = CasoTc25;
            using (var d = Pasos.Nuevo(Tc25))
            {
                // No first check is run: the search works on the categories alone.
                Pasos.Ingresar(d);
                Pasos.AbrirVisita(d);
                Pasos.AbrirListado(d);
                Lista(d, c, "FRENTE POR CATEGORÍA");
                d.Run("tap btnLupa");
                d.Run("type inputbusqueda zzz");
                string s = d.Run("dialog OK");

                Assert.Equal(c.Categorias[0], Texto(s, c.Descripcion));
                Assert.Equal(c.Categorias.Length.ToString(), Texto(s, c.Total));
            }
        }

        [Theory]
        [InlineData(Celular)]
        [InlineData(Tc25)]
        public void G6_UnaMedicion_CantidadMayorQueCero(string dispositivo)
        {
            var c = De(dispositivo);
            using (var d = Pasos.Nuevo(dispositivo))
            {
                Abrir(d, c);
                string s = Lista(d, c, "PARÁMETROS");
                // Pages through PARÁMETROS at most five times looking for the quasi-missing order;
                // if it is never found, the next assertion fails.
                for (int i = 0; i < 5 && Texto(s, c.Orden) != c.Cuasifaltante.ToString(); i++)
                    s = d.Run("tap " + c.Adelante);
                // The value shown is the quasi-missing quantity 3 typed in the first check on both
                // devices.
                Assert.Equal("3", Texto(s, c.ValorCantidad));

                d.Run("tap " + c.BotonCantidad);
                // A zero is refused with a toast and the pop-up stays open, so a second value is
                // typed into the same field.
                d.Run("type " + c.PopUpCantidad + " 0");
                s = d.Run("dialog OK");
                Assert.Contains("toast: Debe ingresar una cantidad superior a cero.", s);
                d.Run("type " + c.PopUpCantidad + " 9");
                s = d.Run("dialog OK");

                Assert.Equal("9", Texto(s, c.ValorCantidad));
                EntidadMovimientos m = Mov(c, c.Cuasifaltante);
                Assert.Equal("9", m.CuasifaltanteRelevado);
                // No longer below the minimum.
                Assert.Equal("LEIDO", m.EstadoLectura);
            }
        }

        [Theory]
        [InlineData(Celular)]
        [InlineData(Tc25)]
        public void G7_FrentePorCategoria_ContarCadaUnaLasTermina(string dispositivo)
        {
            var c = De(dispositivo);
            using (var d = Pasos.Nuevo(dispositivo))
            {
                // The first check is run only to reach the list; the loop then counts each
                // category once.
                Abrir(d, c);
                string s = Lista(d, c, "FRENTE POR CATEGORÍA");
                for (int i = 0; i < c.Categorias.Length; i++)
                {
                    Assert.Equal(c.Categorias[i], Texto(s, c.Descripcion));
                    d.Run("tap " + c.BotonCantidad);
                    // Gives category i the count i + 1 and then pages on; Forward after the last
                    // one runs past the end.
                    d.Run("type " + c.PopUpCategoria + " " + (i + 1));
                    Assert.Equal((i + 1).ToString(), Texto(d.Run("dialog OK"), c.ValorCantidad));
                    s = d.Run("tap " + c.Adelante);
                }

                // Once every category has a count, the schedule's category state becomes "F".
                Assert.Equal("F", fg.GetCronogramaPorMuestra(c.Muestra).EstadoRelevaCategoria);
            }
        }

        [Theory]
        [InlineData(Celular)]
        [InlineData(Tc25)]
        public void G8_BuscarElCodigoEnLaWeb(string dispositivo)
        {
            var c = De(dispositivo);
            using (var d = Pasos.Nuevo(dispositivo))
            {
                Abrir(d, c);

                // The button hands the shown code to a web search outside the app.
                string s = d.Run("tap " + c.Google);

                Assert.Contains("sent outside: android.intent.action.VIEW https://www.google.com/search?", s);
                // The code is matched between & separators, so the query parameter must hold
                // exactly the shown code.
                Assert.Contains("&q=" + c.Codigos[c.Leidos[0]] + "&", s);
            }
        }

        /// <summary>
        /// LACTEOS filter in FALTANTES (2 and 3 of 2-8 missing): the last one scanned is read
        /// again and the list goes on within the filter, not to the next missing item (4, BEBIDAS).
        /// </summary>
        [Fact]
        public void G3_EscanearConFiltroPorSector_SigueEnElFiltro()
        {
            var c = CasoCelular;
            using (var d = Pasos.Nuevo(Celular))
            {
                // The data sets items 2 to 8 missing, and the LACTEOS sector keeps only 2 and 3 of
                // them.
                Faltantes(d, c);
                string s = Opcion(d, c, "FILTRAR POR SECTORES");
                d.Run("check " + Radio(s, "LACTEOS"));
                d.Run("dialog OK");
                Assert.Equal(c.Codigos[3], Texto(d.Run("tap " + c.Adelante), c.Codigo));

                d.Run("scan " + c.Codigos[3]);
                // Answers the quantity pop-up the scan raises for item 3.
                d.Run("type txtCantidad 6");
                s = d.Run("dialog OK");

                Assert.Equal("LEIDO", Mov(c, 3).EstadoLectura);
                // With 3 read, the filtered list shows 2, its only other item.
                Assert.Equal(c.Codigos[2], Texto(s, c.Codigo));
            }
        }

        /// <summary>FALTANTES filtered by supplier 1001 (2 and 3 of 2-8 missing): Back on 2 goes round to 3.</summary>
        [Fact]
        public void G2_FaltantesConFiltroPorProveedor_AtrasDaLaVuelta()
        {
            var c = CasoCelular;
            using (var d = Pasos.Nuevo(Celular))
            {
                Faltantes(d, c);
                string s = Opcion(d, c, "FILTRAR POR PROVEEDORES");
                d.Run("pick " + c.Proveedores + " " + Posicion(s, "1001 - LACTEOS DEL VALLE"));
                // The filter opens on the lowest order it keeps.
                Assert.Equal("2", Texto(d.Run("dialog OK"), c.Orden));

                // Back from the first item wraps to the last one in the filter.
                Assert.Equal("3", Texto(d.Run("tap " + c.Atras), c.Orden));
            }
        }

        /// <summary>CAMBIO CODIGO with the quasi-missing 3 recoded too: Back goes 3, 5, 3 as Forward does.</summary>
        [Fact]
        public void G2_CambioCodigo_AtrasRecorreTambienElCuasifaltante()
        {
            var c = CasoCelular;
            using (var d = Pasos.Nuevo(Celular))
            {
                Abrir(d, c);
                // Two Forward taps from 1 reach the quasi-missing item 3.
                d.Run("tap " + c.Adelante);
                d.Run("tap " + c.Adelante);
                d.Run("tap " + c.Cambio);
                // Answers the pop-up the recode raises for item 3 before scanning the new code.
                d.Run("type txtCantidad 3");
                d.Run("dialog OK");
                d.Run("scan 7790000000123");
                d.Run("tap " + c.Aceptar);
                // Recoding does not clear the quasi-missing state.
                Assert.Equal("CUASIFALTANTE", Mov(c, 3).EstadoLectura);

                string s = Lista(d, c, "CAMBIO CODIGO");
                Assert.Equal("3", Texto(s, c.Orden));
                s = d.Run("tap " + c.Atras);
                Assert.Equal("5", Texto(s, c.Orden));
                // CAMBIO CODIGO holds 3 and the first check's 5.
                Assert.Equal("2", Texto(s, c.Total));
                Assert.Equal("3", Texto(d.Run("tap " + c.Atras), c.Orden));
            }
        }

        /// <summary>
        /// Read holds the quasi-missing item but not the recoded or the unread one; each other list
        /// its own state; the parameters every item with a measurement asked, whatever its state,
        /// and its paging stops at the last instead of going round.
        /// </summary>
        [Fact]
        public void Listas_CadaUnaConSusMovimientos()
        {
            var c = CasoCelular;
            using (var d = Pasos.Nuevo(Celular))
            {
                // Recorrer ends when 1 comes back, so the READ list is left showing 1.
                Assert.Equal(new[] { 1, 2, 3, 6 }, Recorrer(d, c, Abrir(d, c)));
                Assert.Equal("1", Texto(d.Run("screen"), c.Orden));
                Assert.Equal(new[] { 5 }, Recorrer(d, c, Lista(d, c, "CAMBIO CODIGO")));
                Assert.Equal(new[] { 7 }, Recorrer(d, c, Lista(d, c, "FALTANTES")));
                Assert.Equal(new[] { 4 }, Recorrer(d, c, Lista(d, c, "NO ENCONTRADOS")));
                // Each list is opened on its first item and walked through whole.
                Assert.Equal(new[] { 1, 2, 3, 4, 5 }, Recorrer(d, c, Lista(d, c, "PARÁMETROS")));
                // PARÁMETROS is left on 5 because Forward on the last item stays there.
                Assert.Equal("5", Texto(d.Run("screen"), c.Orden));
            }
        }

        /// <summary>The sector filter offers the sectors of the shown list only; Cancel stays in that list (an item is still unread).</summary>
        [Fact]
        public void Sectores_LosDeLaLista_YCancelarSigueEnElla()
        {
            var c = CasoCelular;
            using (var d = Pasos.Nuevo(Celular))
            {
                Abrir(d, c);
                // After the first check the CELULAR's missing list holds only item 7.
                Lista(d, c, "FALTANTES");

                string s = Opcion(d, c, "FILTRAR POR SECTORES");
                // Only the sector of item 7 is offered, unticked.
                Assert.Contains("RadioButton [ ] \"LIMPIEZA\"", s);
                Assert.DoesNotContain("\"LACTEOS\"", s);
                Assert.DoesNotContain("\"BEBIDAS\"", s);

                s = d.Run("dialog Cancelar");
                Assert.Equal(c.Codigos[7], Texto(s, c.Codigo));
                Assert.Equal("FALTANTE 10", Texto(s, c.Estado));
            }
        }

        /// <summary>
        /// Item 4 (not found in the first check) was asked price and facings: price shows its
        /// value; facings "0" (set by not found) can no longer be entered; lot was not asked.
        /// </summary>
        [Fact]
        public void Parametros_CadaFilaSegunSuMedicion()
        {
            var c = CasoCelular;
            using (var d = Pasos.Nuevo(Celular))
            {
                Abrir(d, c);
                Lista(d, c, "PARÁMETROS");
                // Three Forward taps from item 1 reach item 4.
                d.Run("tap " + c.Adelante);
                d.Run("tap " + c.Adelante);
                string s = d.Run("tap " + c.Adelante);

                Assert.Equal("4", Texto(s, c.Orden));
                Assert.Equal("310", Texto(s, "txtlecturaprecio"));
                // Matching the whole line between newlines separates an enabled button from one
                // followed by "(disabled)".
                Assert.Contains("\nbtnprecio ImageButton\n", s);
                Assert.Equal("0", Texto(s, "txtlecturafrente"));
                Assert.Contains("\nbtnfrente ImageButton (disabled)\n", s);
                // Null means the lot button is not on the screen at all.
                Assert.Null(Texto(s, "btnlote"));
            }
        }

        [Fact]
        public void Categorias_PaginanHastaLosExtremos()
        {
            var c = CasoTc25;
            using (var d = Pasos.Nuevo(Tc25))
            {
                // The first check is run; the two TC25 categories stay unchanged.
                Abrir(d, c);
                Lista(d, c, "FRENTE POR CATEGORÍA");

                // Back on the first category stays there instead of wrapping.
                Assert.Equal("LECHES", Texto(d.Run("tap " + c.Atras), c.Descripcion));
                Assert.Equal("JUGOS", Texto(d.Run("tap " + c.Adelante), c.Descripcion));
                // Forward on the last category also stays.
                Assert.Equal("JUGOS", Texto(d.Run("tap " + c.Adelante), c.Descripcion));
                Assert.Equal("LECHES", Texto(d.Run("tap " + c.Atras), c.Descripcion));
            }
        }
    }
}
