/*
 * Checks the app's local data layer through one FuncionesGrales, on a database file deleted before
 * every test. Most tests first run CargarLogin, which fills every table the way the login load
 * does and then links the minimum-quantity, price and facing rows to the movements. After that,
 * the assertions act on sample M1 and read back counts, list positions and states. The static
 * builders at the end fix the seed values (campaign 2024, chain 10, store 20, user 7).
 * Store-matching results such as which price or category rows count depend on those values.
 */
using System.Collections.Generic;
using System.Linq;
using com.dalviren.consumomasivo;
using com.dalviren.consumomasivo.Entidades;
using com.dalviren.consumomasivo.Funciones_Genericas;
using com.dalviren.consumomasivo.ImportService;
using Xunit;

namespace ConsumoMasivo.Tests
{
    /// <summary>
    /// The local data layer through FuncionesGrales, on a fresh database per test.
    /// </summary>
    public class DatosTests
    {
        /// <summary>
        /// xUnit makes a new instance of the class for each test, so this field and the database
        /// wipe in the constructor happen once per test.
        /// </summary>
        private readonly FuncionesGrales fg = new FuncionesGrales();

        public DatosTests()
        {
            // With the file deleted, no table exists until CargarLogin creates them; the first
            // assertion of the login test depends on that.
            BaseTemporal.Nueva();
        }

        [Fact]
        public void CargaDelLogin_MarcaLasMedicionesPendientes()
        {
            // First run: no user table yet, so the login goes to the web service.
            Assert.Null(fg.Get_Login_Usuario("ana", "123", "ZALVITIA"));

            // Seeds user ana/123, whose ZALVITIA is true and OSA false, so only the ZALVITIA login
            // below finds the user.
            CargarLogin();

            Assert.Equal(7, fg.Get_Login_Usuario("ana", "123", "ZALVITIA").idUser);
            Assert.Null(fg.Get_Login_Usuario("ana", "123", "OSA"));
            Assert.Null(fg.Get_Login_Usuario("ana", "mal", "ZALVITIA"));
            // Takes the user id, not a country id: user 7 has IdPais 2, which CargarPaisesRALLEVAN
            // loaded as PERU.
            Assert.Equal(Resource.Drawable.peru, fg.Get_DescripcionPais(7));
            // The lot table must exist even though CargarLotesFMGGOSA was given an empty list.
            Assert.True(fg.ExisteTabla("EntidadLote"));

            // 111 has a minimum-quantity row (5) and a price row, both at store 20, so linking
            // sets both states with empty measured values; it has no facing row.
            EntidadMovimientos arroz = fg.GetMovimientoxMuestraGtin("M1", "111");
            Assert.Equal("CUASIFALTANTE", arroz.EstadoCuasifaltante);
            Assert.Equal(5, arroz.CuasifaltanteSeteado);
            Assert.Equal("", arroz.CuasifaltanteRelevado);
            Assert.Equal("PRECIO", arroz.EstadoPrecio);
            Assert.Equal("", arroz.Precio);
            Assert.Null(arroz.EstadoFrenteProducto);
            // The price row of 222 belongs to another store.
            Assert.Null(fg.GetMovimientoxMuestraGtin("M1", "222").EstadoPrecio);
            // Only 333 has a facing row, so only it gets the FRENTE PRODUCTO state.
            EntidadMovimientos aceite = fg.GetMovimientoxMuestraGtin("M1", "333");
            Assert.Equal("FRENTE PRODUCTO", aceite.EstadoFrenteProducto);
            Assert.Equal("", aceite.Frente);

            // Linking again (after a sample is downloaded again) keeps what was measured.
            Assert.Equal("OK", fg.AceptarPrecio("111", "M1", "10,50"));
            // If linking reset the stored price to empty, the next assertion would fail; the value
            // keeps the comma it was given with.
            fg.RelacionarMovimientos_Cuas_Frente_Prec();
            Assert.Equal("10,50", fg.GetMovimientoxMuestraGtin("M1", "111").Precio);
        }

        [Fact]
        public void Listas_OrdenYTotales()
        {
            CargarLogin();

            // With nothing read, the first unread row is order 1, and Contador reports the 3
            // unread rows.
            EntidadMovimientos primero = fg.GetMovimientoPorOrdenAscendente("M1", "1", 0, "", "", "", "");
            Assert.Equal(1, primero.Orden);
            Assert.Equal("3", primero.Contador);
            Assert.Equal(3, fg.GetTotalesMovimientoxEstado("M1", fg.NoLeido(), "", "", ""));
            // Fourth argument filters by sector: FIDEOS and ACEITE are sector B, giving 2.
            Assert.Equal(2, fg.GetTotalesMovimientoxEstado("M1", fg.NoLeido(), "", "B", ""));
            // Fifth argument filters by supplier: ARROZ and ACEITE belong to C1, giving 2.
            Assert.Equal(2, fg.GetTotalesMovimientoxEstado("M1", fg.NoLeido(), "", "", "C1"));
            // Description FIDEOS plus sector B leaves one row.
            Assert.Equal(1, fg.GetTotalesMovimientoxEstado("M1", fg.NoLeido(), "FIDEOS", "B", ""));

            // Looking up a GTIN marks it LEIDO, which moves one row from the unread count to the
            // read count.
            Assert.Equal("LEIDO", fg.GetMovimientoPorGtin("M1", "111", "1").EstadoLectura);
            Assert.Equal(1, fg.GetTotalesMovimientoxEstado("M1", fg.Leido(), "", "", ""));
            Assert.Equal(2, fg.GetTotalesMovimientoxEstado("M1", fg.NoLeido(), "", "", ""));
            // With 111 read, the first unread row is now order 2.
            Assert.Equal(2, fg.GetMovimientoPorOrdenAscendente("M1", "1", 0, "", "", "", "").Orden);
            // Past the end the unread list starts again; the PARÁMETROS list does not.
            Assert.Equal(2, fg.GetMovimientoPorOrdenAscendente("M1", "4", 0, "", "", "", "").Orden);
            // This list holds the rows that need quantity, price or facing: 111 and 333, which is
            // why its count below is 2.
            Assert.Equal("111", fg.GetMovimientoPorOrdenAscendente("M1", "1", 0, fg.ItemPrecioFrenteCantidad(), "", "", "").CodigoEan);
            Assert.Null(fg.GetMovimientoPorOrdenAscendente("M1", "4", 0, fg.ItemPrecioFrenteCantidad(), "", "", ""));
            Assert.Equal(2, fg.GetMovimientosXFrenteCantidadPrecio("M1").Count);
        }

        [Fact]
        public void Faltante_ConMotivo()
        {
            CargarLogin();

            // With no reason the quantity is not checked at all.
            Assert.Equal("Debe ingresar un motivo.", fg.AceptarFaltante("222", "M1", "", "", "1"));
            // Reason 5 was loaded with CANTIDAD true, so it needs a quantity.
            Assert.Equal("El motivo requiere una cantidad.", fg.AceptarFaltante("222", "M1", "5 - SIN STOCK", "", "1"));
            Assert.Equal("OK", fg.AceptarFaltante("222", "M1", "5 - SIN STOCK", "3", "1"));

            // The reason text is id, dash, detail, and the row keeps only the id; a quantity of 3
            // is stored as stock -3.
            EntidadMovimientos fideos = fg.GetMovimientoxMuestraGtin("M1", "222");
            Assert.Equal("FALTANTE", fideos.EstadoLectura);
            Assert.Equal("5", fideos.IdSubmotivo);
            Assert.Equal("S", fideos.Quiebre);
            Assert.Equal("-3", fideos.Stock);
            Assert.Equal(1, fg.GetTotalesMovimientoxEstado("M1", fg.Faltante(), "", "", ""));
            // Supplier C2 asks for a photo of its missing products in ZALVITIA only.
            Assert.Equal(1, fg.GetPideFotoFaltante(fideos, "ZALVITIA"));
            Assert.Equal(0, fg.GetPideFotoFaltante(fideos, "OSA"));
            Assert.Equal(0, fg.GetPideFotoFaltante(fg.GetMovimientoxMuestraGtin("M1", "111"), "ZALVITIA"));
        }

        [Fact]
        public void CambioDeCodigo()
        {
            CargarLogin();

            Assert.Equal("Debe ingresar un Gtin Nuevo para hacer el cambio de Gtin.", fg.AceptarCambioCodigo("", "111", "M1", "1"));
            // 999 is not loaded either, yet the next call succeeds, so it is the current GTIN (444
            // here) that must exist among the loaded movements.
            Assert.Equal("No existe el Gtin en el maestro.", fg.AceptarCambioCodigo("999", "444", "M1", "1"));
            Assert.Equal("OK", fg.AceptarCambioCodigo("999", "111", "M1", "1"));

            Assert.Equal("999", fg.GetMovimientoxMuestraGtin("M1", "111").CambioCodigo);
            // A changed code leaves the read state: it counts only in its own state.
            Assert.Equal(0, fg.GetTotalesMovimientoxEstado("M1", fg.Leido(), "", "", ""));
            Assert.Equal(1, fg.GetTotalesMovimientoxEstado("M1", fg.Cambiocodigo(), "", "", ""));
            Assert.Equal("111", fg.GetMovimientoPorOrdenAscendente("M1", "1", 0, fg.ItemCambioCodigo(), "", "", "").CodigoEan);
        }

        [Fact]
        public void Categorias_HastaFinalizado()
        {
            CargarLogin();
            EntidadCronograma crono = fg.GetCronogramaPorMuestra("M1");

            // Categories are matched on the schedule's chain and store: store 55 has none.
            Assert.True(fg.ExisteRelevaCategoria(crono));
            Assert.False(fg.ExisteRelevaCategoria(new EntidadCronograma { IdCadena = "10", IdLocaL = "55" }));
            // Two categories are at store 20; LACTEOS at store 99 is left out.
            Assert.Equal(2, fg.GetTotalesxCategoria(crono, ""));
            EntidadRelevaCat2 primera = fg.GetCategoriasPorOrdenAscendente(crono, "1", 2, "");
            Assert.Equal("GALLETITAS", primera.Cat2);
            EntidadRelevaCat2 segunda = fg.GetCategoriasPorOrdenAscendente(crono, "2", 2, "");
            Assert.Equal("GASEOSAS", segunda.Cat2);
            // Unlike the unread list, the category list does not wrap past the last position.
            Assert.Null(fg.GetCategoriasPorOrdenAscendente(crono, "3", 2, ""));
            Assert.Equal(1, fg.GetCategoriasPorOrdenDesendente(crono, "1", "").Orden);
            // The last argument filters by name, so starting at 1 with GAS skips GALLETITAS.
            Assert.Equal("GASEOSAS", fg.GetCategoriasPorOrdenAscendente(crono, "1", 2, "GAS").Cat2);

            // The first answer puts the visit's category state at I; answering the last one ends
            // it with Finalizado and state F.
            Assert.Equal("OK", fg.AceptarProductoCategoria("4", primera.Id.ToString(), "M1"));
            Assert.Equal("I", fg.GetCronogramaPorMuestra("M1").EstadoRelevaCategoria);
            Assert.Equal("Finalizado", fg.AceptarProductoCategoria("6", segunda.Id.ToString(), "M1"));
            Assert.Equal("F", fg.GetCronogramaPorMuestra("M1").EstadoRelevaCategoria);
        }

        [Fact]
        public void Encuesta_RespuestasYCierre()
        {
            CargarLogin();
            EntidadCronograma crono = fg.GetCronogramaPorMuestra("M1");
            // Store 20 has IdTamanio H, and the first header found for it applies to RETAILS; the
            // RETAILS total of 2 leaves out the FARMACIAS header.
            EntidadEncuestaCabecera primera = fg.GetMinimoItemCabecera(fg.GetLocal(20).IDTAMANIO);
            int preguntas = fg.GetTotalEncuestaCabecera(primera.Aplica);

            Assert.Equal("RETAILS", primera.Aplica);
            Assert.Equal(2, preguntas);
            Assert.Equal(new[] { 1, 2 }, fg.GetEncuestaCabeceraZALVITIA("RETAILS").Select(z => z.Id));

            Assert.Equal("OK", fg.GuardarRespuestaEncuesta("11", "M1", "1", "Encuesta Nro. 1"));
            // With only question 1 answered, closing returns null and the survey stays listed as
            // pending.
            Assert.Null(fg.AceptarFinalizarCargaEncuesta("M1", "1", preguntas));
            Assert.Equal(new[] { "Encuesta Nro. 1" }, fg.GetCantidadEncuestasXLocal(crono, preguntas, 1));
            Assert.True(fg.ObtenerIdRespuestaEncuesta("M1", "Encuesta Nro. 1", "11", "1"));

            Assert.Equal("OK", fg.GuardarRespuestaEncuesta("21", "M1", "2", "Encuesta Nro. 1"));
            // Changing an answer replaces it.
            Assert.Equal("OK", fg.GuardarRespuestaEncuesta("12", "M1", "1", "Encuesta Nro. 1"));
            Assert.Equal("OK", fg.AceptarFinalizarCargaEncuesta("M1", "1", preguntas));
            Assert.Empty(fg.GetCantidadEncuestasXLocal(crono, preguntas, 1));
            Assert.False(fg.ObtenerIdRespuestaEncuesta("M1", "Encuesta Nro. 1", "11", "1"));
        }

        [Fact]
        public void Subida_ValidacionYListaDeExportacion()
        {
            CargarLogin();

            // Before any work, every check fails and closing the sample returns NPC.
            EntidadLstValidacion antes = fg.ValidarInformacionSubir("M1", fg.PerfilProveedor());
            Assert.Equal("Hay Gtines NO LEIDOS.", antes.MovimientosNoLeidos);
            Assert.Equal("Hay Gtines que requieren CANTIDADES POR PRODUCTO.", antes.MovimientosCuasifaltantes);
            Assert.Equal("Hay Gtines que requieren PRECIO.", antes.MovimientosPrecios);
            Assert.Equal("Hay Gtines que requieren FRENTE POR PRODUCTO.", antes.MovimientosFrentes);
            Assert.Equal("Hay frentes por categoría que no tienen cantidades.", antes.Categoria);
            Assert.Equal("NPC", fg.AceptarFinalizarMaestro("M1"));

            foreach (string gtin in new[] { "111", "222", "333" })
            {
                // Each lookup marks the GTIN read, clearing the unread check.
                fg.GetMovimientoPorGtin("M1", gtin, "1");
            }
            // 111 gets 3 units against its minimum of 5 and price 10.555.
            Assert.Equal("OK", fg.AceptarCuasifaltantePrecioFrente("111", "M1", "3", 5, "10.555", "", "", ""));
            Assert.Equal("OK", fg.AceptarFrente("333", "M1", "4"));
            foreach (EntidadRelevaCat2 categoria in fg.GetRelevaCategoria(fg.GetCronogramaPorMuestra("M1")))
            {
                // Each category at store 20 gets 2 facings, which the export later reports.
                fg.AceptarProductoCategoria("2", categoria.Id.ToString(), "M1");
            }
            Assert.Equal("OK", fg.AceptarFinalizarMaestro("M1"));
            Assert.Equal("F", fg.GetCronogramaPorMuestra("M1").EstadoPrimerRelevamiento);

            EntidadLstValidacion despues = fg.ValidarInformacionSubir("M1", fg.PerfilProveedor());
            Assert.All(new[] { despues.Categoria, despues.Imagenes, despues.MovimientosCuasifaltantes, despues.MovimientosFaltantes, despues.MovimientosFrentes, despues.MovimientosNoEncontrados, despues.MovimientosNoLeidos, despues.MovimientosPrecios, despues.MovimientosLotes, despues.MovimientosVencimientos, despues.Encuesta }, v => Assert.Equal("OK", v));

            var lista = fg.GetListaMobileExportacion("M1", 7, "1");
            Assert.Equal("7", lista.idUsuario);
            // Only the first check is enabled for this profile, so the visit goes out as state 2.
            Assert.Equal("2", lista.Mobile_Cronograma.Estado);
            var arroz = lista.Mobile_Movimientos.Single(z => z.IDRENGLON == "1");
            Assert.Equal(new[] { "3", "C", "10,55", "5", "3" }, new[] { arroz.LECTURA, arroz.QUIEBRE, arroz.PRECIO, arroz.CUASIFALTANTE_PARAMETRIZADO, arroz.CUASIFALTANTE_RELEVADO });
            // 222, read with nothing more asked, goes out with reading 1.
            Assert.Equal("1", lista.Mobile_Movimientos.Single(z => z.IDRENGLON == "2").LECTURA);
            Assert.Equal(new[] { "2", "2" }, lista.Mobile_Resultado_FrenteCategoria.Select(z => z.CANTIDAD_RELEVADA));
            // No general observation was stored, so this part is null.
            Assert.Null(lista.Mobile_ObservacionGralProveedor);
        }

        /// <summary>
        /// The login load as LoginActivity runs it: user 7 (Peru) with one visit, sample M1 of
        /// chain 10 and store 20, and three products, of which 111 has a minimum quantity and a
        /// price to take and 333 its facings.
        /// </summary>
        private void CargarLogin()
        {
            Usuarios usuario = new Usuarios { idUser = 7, login = "ana", pass = "123", nombre = "ANA", perfil = 3, ZALVITIA = true, OSA = false, IdPais = 2 };
            CronogramaMobile cronograma = new CronogramaMobile { Campania = "2024", IdCadena = "10", IdLocaL = "20", IdGrupo = "1", Muestra = "M1", DesCadena = "SUPER", DescLocal = "CENTRO", Fecha_Relgs1 = "01/01/2024" };

            // Clears every table first, so loading twice does not duplicate rows.
            Assert.Equal("OK", fg.BorrarTablasRALLEVAN());
            fg.CargarUsuariosRALLEVAN(usuario);
            fg.CargarCronogramasRALLEVAN(new List<CronogramaMobile> { cronograma }, usuario);
            // All three rows start in the first-survey state; ORDEN and IDRENGLON come from the
            // first argument.
            fg.CargarMovimientosRALLEVAN(new List<Movimientos> { Movimiento(1, "111", "ARROZ", "A", "C1"), Movimiento(2, "222", "FIDEOS", "B", "C2"), Movimiento(3, "333", "ACEITE", "B", "C1") }, fg.PrimerRelevamiento());
            // Ids 1 to 5 come from each function's position in the array.
            fg.CargarFuncionesAsignadasRALLEVAN(new[] { "1RELEVA", "FUNCIONFALTANTE1RELEVA", "PREFRECUAS", "FRENTECATEGORIA", "ENCUESTA" }.Select((d, i) => new Mob_Funcionalidades { ID = i + 1, DESCRIPCION = d }).ToList(), "2024", "3");
            fg.CargarMotivosRALLEVAN(new List<MotivosCampania> { new MotivosCampania { IDRENGLON = 1, CAMPANIA = "2024", ID_SUBMOTIVO = "5", DETALLE = "SIN STOCK", CANTIDAD = true, ENTERO = "N" } }, "7");
            Assert.Equal("OK", fg.CargarCuasifaltantesFMGGOSA(new List<Mob_Cuasifaltante> { new Mob_Cuasifaltante { CODIGOEAN = "111", CANTMINIMA = 5, IDCAMPAÑA = "2024", IDCADENA = "10", IDLOCAL = 20 } }));
            // The 222 price row is for store 99, so linking leaves 222 without a price state.
            Assert.Equal("OK", fg.CargarPreciosFMGGOSA(new List<Mob_Precio> { new Mob_Precio { CODIGOEAN = "111", IDCAMPAÑA = "2024", IDCADENA = "10", IDLOCAL = 20 }, new Mob_Precio { CODIGOEAN = "222", IDCAMPAÑA = "2024", IDCADENA = "10", IDLOCAL = 99 } }));
            Assert.Equal("OK", fg.CargarFrenteProductoFMGGOSA(new List<Mob_Frente> { new Mob_Frente { CODIGOEAN = "333", IDCAMPAÑA = "2024", IDCADENA = "10", IDLOCAL = 20 } }));
            Assert.Equal("OK", fg.CargarEncuestaCabeceraRALLEVAN(new List<Mob_EncuestaCabecera> { Cabecera(1, 1, "RETAILS"), Cabecera(2, 2, "RETAILS"), Cabecera(3, 1, "FARMACIAS") }));
            fg.CargarEncuestaDetalleRALLEVAN(new List<Mob_EncuestaDetalle> { Detalle(11, 1), Detalle(12, 1), Detalle(21, 2), Detalle(22, 2) });
            Assert.Equal("OK", fg.CargarFrenteCategoriaRALLEVAN(new List<Mob_RelevamientoCat2> { Categoria(20, "GALLETITAS"), Categoria(99, "LACTEOS"), Categoria(20, "GASEOSAS") }));
            fg.CargarImagenesRALLEVAN();
            fg.CargarEncuestaResultadoRALLEVAN();
            fg.CargarEncuestaResultadoObservacionRALLEVAN();
            fg.CargarCadenaProveedorRALLEVAN(new List<Usuarios> { new Usuarios { idUser = 30, idCliente = "C2", nombre = "PROV2", perfil = 3, ZALVITIAFotoFaltante = true, OSAFotoFaltante = false } }, "7");
            Assert.Equal("OK", fg.CargarVencimientosFMGGOSA(new List<Mob_Vencimiento>()));
            Assert.Equal("OK", fg.CargarLotesFMGGOSA(new List<Mob_Lote>()));
            // idRenglon 20 is the id GetLocal(20) finds; IdTamanio H selects the survey headers.
            Assert.Equal("OK", fg.CargarLocalesRALLEVAN(new[] { new Locales { idRenglon = 20, numLocal = "20", Encuestas = 1, idcadena = "10", IdTamanio = "H" } }));
            fg.CargarPaisesRALLEVAN(new[] { new Mob_Paises { IDPAIS = 1, DESCRIPCION = "ARGENTINA" }, new Mob_Paises { IDPAIS = 2, DESCRIPCION = "PERU" } });
            fg.CargarObservacionesGralProveedorRALLEVAN();
            // Must run after the minimum-quantity, price and facing loads, since it links their
            // rows to the movements.
            Assert.Equal("OK", fg.RelacionarMovimientos_Cuas_Frente_Prec());
        }

        private static Movimientos Movimiento(int orden, string gtin, string descripcion, string sector, string proveedor)
        {
            // IDRENGLON equals the order, so export rows 1 and 2 are 111 and 222.
            return new Movimientos { IDRENGLON = orden, CAMPANIA = "2024", ID_MUESTRA = "M1", IDCADENA = "10", NUMLOCAL = "20", CODIGO_EAN = gtin, DESCRIPCION = descripcion, SECTOR = sector, CODEMPRE = proveedor, ID_USER = 7, ORDEN = orden };
        }

        private static Mob_EncuestaCabecera Cabecera(int id, int orden, string aplica)
        {
            return new Mob_EncuestaCabecera { ID = id, ORDEN = orden, DESCRIPCION = "PREGUNTA " + id, APLICA = aplica };
        }

        private static Mob_EncuestaDetalle Detalle(int id, int idEncuesta)
        {
            // The order equals the id, so answers sort as their ids do.
            return new Mob_EncuestaDetalle { ID = id, IDENCUESTA = idEncuesta, ORDEN = id, DESCRIPCION = "RESPUESTA " + id };
        }

        private static Mob_RelevamientoCat2 Categoria(int local, string nombre)
        {
            // Campaign and chain are numbers here, unlike the movement rows, but the same values
            // 2024 and 10.
            return new Mob_RelevamientoCat2 { IDCAMPAÑA = 2024, IDCADENA = 10, IDLOCAL = local, CAT1 = "ALMACEN", CAT2 = nombre };
        }
    }
}
