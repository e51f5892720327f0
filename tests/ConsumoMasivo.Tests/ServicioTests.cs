using System;
using System.Linq;
using Xunit;
using Exportacion = com.dalviren.consumomasivo.ExportService;
using Importacion = com.dalviren.consumomasivo.ImportService;

namespace ConsumoMasivo.Tests
{
    /// <summary>
    /// Each web method through the app's own proxies against the web-service replacement
    /// (stubs/WebServices), fresh for this class, on its seed data (semilla.json).
    /// </summary>
    public class ServicioTests : IClassFixture<Servidor>
    {
        private readonly Importacion.ImportService importacion = new Importacion.ImportService();
        private readonly Exportacion.ExportService exportacion = new Exportacion.ExportService();

        public ServicioTests(Servidor servidor)
        {
        }

        [Fact]
        public void Mascara_DelDispositivo()
        {
            Importacion.MascaraMobile mascara = importacion.GetMascarasByUsuario("TC25-0001");

            Assert.Equal("1.5.6", mascara.Version);
            Assert.Equal("2", mascara.iduser);
            Assert.Equal("relevador2", mascara.login);
        }

        [Fact]
        public void Mascara_DispositivoDesconocido_EsNula()
        {
            Assert.Null(importacion.GetMascarasByUsuario("CELULAR-9999"));
        }

        [Fact]
        public void Ingreso_DevuelveLasVisitasDelUsuarioYTodasLasTablas()
        {
            Importacion.MobileImportacion r = importacion.GetImportacionMobile("relevador1", "1234", "ZALVITIA", "CELULAR-0001");

            Assert.Equal("OK", r.Mobile_logueado);
            foreach (var lista in typeof(Importacion.MobileImportacion).GetProperties().Where(p => p.PropertyType.IsArray))
                Assert.NotNull(lista.GetValue(r));
            Assert.Equal(1, r.Mobile_Usuarios.idUser);
            Assert.Equal("CELULAR", r.Mobile_Mascara.TIPO);
            Assert.Equal(new[] { "M1001", "M1002" }, r.Mobile_Cronograma.Select(c => c.Muestra));
            Assert.Equal(DateTime.Today.ToString("dd'/'MM'/'yyyy"), r.Mobile_Cronograma[0].Fecha_Relgs1);
            Assert.Equal(new[] { "101", "201" }, r.Mobile_Locales.Select(l => l.idRenglon.ToString()));
            Assert.Equal(14, r.Mobile_Movimientos.Length);
            Assert.All(r.Mobile_Movimientos, m => Assert.Equal(1, m.ID_USER));
            Assert.DoesNotContain(r.Mobile_Movimientos, m => m.CODIGO_EAN.StartsWith("0"));
            Assert.Equal(new[] { "0", "1", "2", "5", "6", "7" }, r.Mobile_Estados.Select(e => e.VALOR.ToString()));
            Assert.Contains(r.Mobile_Parametrizacion, f => f.DESCRIPCION == "1RELEVA");
            Assert.All(r.Mobile_Parametrizacion, f => Assert.Equal(f.DESCRIPCION.ToUpper(), f.DESCRIPCION));
            // Measurements asked for the products of the user's stores only.
            Assert.All(r.Mobile_Precio, p => Assert.Contains(p.IDLOCAL, new[] { 101, 201 }));
            Assert.NotEmpty(r.Mobile_Frente_Producto);
            Assert.NotEmpty(r.Mobile_Cuasifaltantes);
            Assert.NotEmpty(r.Mobile_Lotes);
            Assert.NotEmpty(r.Mobile_Vencimientos);
            Assert.Equal(new[] { "1001", "1002", "1003" }, r.Mobile_CadenaProveedor.Select(p => p.idCliente));
            Assert.All(r.Mobile_Tiendas, t => Assert.Equal(DateTime.Today, t.FechaAltaRecorridoTienda));
            Assert.Equal(2, r.Mobile_Tiendas.Select(t => t.IdTienda).Distinct().Count());
        }

        [Fact]
        public void Ingreso_ClaveIncorrecta_Rechaza()
        {
            Importacion.MobileImportacion r = importacion.GetImportacionMobile("relevador1", "9999", "ZALVITIA", "CELULAR-0001");

            Assert.Equal("Usuario y Password incorrecto.", r.Mobile_logueado);
            Assert.Null(r.Mobile_Cronograma);
        }

        [Fact]
        public void Ingreso_DispositivoDesconocido_Rechaza()
        {
            Importacion.MobileImportacion r = importacion.GetImportacionMobile("relevador1", "1234", "ZALVITIA", "CELULAR-9999");

            Assert.Equal("No esta registrado el dispositivo CELULAR-9999.", r.Mobile_logueado);
        }

        [Fact]
        public void Ingreso_DispositivoDeOtroUsuario_Rechaza()
        {
            Importacion.MobileImportacion r = importacion.GetImportacionMobile("relevador1", "1234", "ZALVITIA", "TC25-0001");

            Assert.Equal("El dispositivo TC25-0001 esta asignado a otro usuario.", r.Mobile_logueado);
        }

        [Fact]
        public void Ingreso_ModoNoHabilitado_Rechaza()
        {
            Importacion.MobileImportacion r = importacion.GetImportacionMobile("relevador2", "1234", "OSA", "TC25-0001");

            Assert.Equal("El usuario no tiene habilitado el modo OSA.", r.Mobile_logueado);
        }

        [Fact]
        public void Movimientos_DeLaVisita()
        {
            Importacion.MovimientosMobile r = importacion.GetImportacionMobileMovimientos("1", "M1001", "1");

            Assert.Equal("OK", r.Resultado);
            Assert.Equal(Enumerable.Range(1, 8), r.Mobile_Movimientos.Select(m => m.ORDEN.Value));
            Assert.All(r.Mobile_Movimientos, m => Assert.Equal("M1001", m.ID_MUESTRA));
        }

        [Fact]
        public void Bitacora_PreguntasConSusRespuestas()
        {
            Importacion.BitacoraMobile r = importacion.GetImportacionMobileBitacora("120", "1");

            Assert.Equal("OK", r.Resultado);
            Assert.Equal(5, r.Mobile_Cabecera.Length);
            Assert.All(r.Mobile_Cabecera, c => Assert.True(r.Mobile_Detalle.Count(d => d.IDENCUESTA == c.ID) >= 2));
        }

        [Fact]
        public void Categorias_DelLocal()
        {
            Importacion.CategoriasMobile r = importacion.GetImportacionMobileCategorias("120", "3", "101", "1");

            Assert.Equal("OK", r.Resultado);
            Assert.Equal(new[] { "YOGURES", "GASEOSAS", "DETERGENTES" }, r.Mobile_Categorias.Select(c => c.CAT2));
        }

        [Fact]
        public void SegundoRelevamiento_SinReparto_Close()
        {
            Importacion.MovimientosMobile r = importacion.GetMovimientosMobile2Relevamiento("2", "M2001", "1");

            Assert.Equal("CLOSE", r.Resultado);
            Assert.Empty(r.Mobile_Movimientos);
        }

        [Fact]
        public void CruceDeStock_LosNoLeidosDelPrimerRelevamiento()
        {
            SubirPrimerRelevamiento("M1001", 3, 5, 8);

            Importacion.ControlStockMobile r = importacion.GetControlStock2RelevaAutomatico("1", "M1001", "SUP");

            Assert.Equal("OK", r.Mensaje);
            Assert.Equal(new[] { 3, 5, 8 }, r.lstMovimientos.Select(m => m.IDRENGLON));
            // The checkers of the user's group.
            Assert.Equal(new[] { 1, 3 }, r.lstusuarios.Select(u => u.idUser));
        }

        [Fact]
        public void CruceDeStock_SinSubida_Rechaza()
        {
            Importacion.ControlStockMobile r = importacion.GetControlStock2RelevaAutomatico("2", "M2002", "FAR");

            Assert.Equal("No se subio el primer relevamiento de la muestra M2002.", r.Mensaje);
        }

        [Fact]
        public void Reparto_AsignaElSegundoRelevamiento()
        {
            SubirPrimerRelevamiento("M1001", 3, 5, 8);

            Assert.Equal("OK", importacion.SetDivision2Relevamiento("1-3", "M1001", "2"));

            Importacion.MovimientosMobile propio = importacion.GetMovimientosMobile2Relevamiento("1", "M1001", "1");
            Assert.Equal("OK", propio.Resultado);
            Assert.Equal(new[] { 3, 5 }, propio.Mobile_Movimientos.Select(m => m.IDRENGLON));
            Assert.Equal(new int?[] { 1, 2 }, propio.Mobile_Movimientos.Select(m => m.ORDEN_2RELEV));
            Importacion.MovimientosMobile otro = importacion.GetMovimientosMobile2Relevamiento("3", "M1001", "1");
            Assert.Equal(8, otro.Mobile_Movimientos.Single().IDRENGLON);
            Assert.Equal(3, otro.Mobile_Movimientos.Single().ID_USER_2RELEV);
        }

        [Fact]
        public void Informe_CuentaLoSubido()
        {
            SubirPrimerRelevamiento("M1001", 3, 5, 8);

            Importacion.InformeRelevamientoMobile r = importacion.GetInformeRelevamiento("M1001", "120");

            Assert.Equal("OK", r.Mensaje);
            Assert.Equal(8, r.CantidadMediciones);
            Assert.Equal(5, r.CantidadLeidos);
            Assert.Equal(3, r.CantidadFaltantes);
            Assert.Equal(62.5m, r.PorcentajeZALVITIA);
        }

        [Fact]
        public void EnvioDelInforme()
        {
            var informe = new Importacion.EntradaInformeRelevamiento { Muestra = "M1001", Cadena = "3", Campania = "120", Local = "101", Mediciones = "8", Leidos = "5", Faltantes = "3", PorcentjeZALVITIA = "62.5", Comentario = "SIN COMENTARIO", NombreApellido = "ANA LOPEZ", Posicion = "ENCARGADA", Email = "ANA@EJEMPLO.COM", Telefono = "1144556677", idpais = "1", DescCadena = "SUPERMERCADOS NORTE(NORTE PALERMO)" };

            Assert.Equal("OK", importacion.EnviarInformeRelevamiento(informe).Mensaje);
        }

        [Fact]
        public void Fotos_FinalizaConLaUltimaDeLaSesion()
        {
            Assert.Equal("OK", exportacion.PutExportacionImagenesMobile(Foto("a.png")));
            Assert.Equal("Finalizar", exportacion.PutExportacionImagenesMobile(Foto("b.png")));
        }

        [Fact]
        public void RendicionDeGastos_QuedaEnviada()
        {
            var rendicion = new Exportacion.Mob_RendicionGasto { IDSESSIONTIENDAGRUPO = "9003", IDUSUARIO = "2", KMRECORRIDOS = "25", KMESTABLECIDOS = "22", IMPORTEVARIOS = "150", OBSERVACION = "PEAJE", RECORRIDOS = "SUPERMERCADOS NORTE - NORTE BELGRANO", FECHAALTATIENDA = DateTime.Today.ToString("dd'/'MM'/'yyyy"), FECHASUBIDARENDICIONGASTO = DateTime.Today.ToString("dd'/'MM'/'yyyy") };

            Assert.Equal("OK", exportacion.PutExportacionRendicionGastosMobile(new Exportacion.ListaMobileExportacionRendicionGasto { Mobile_RendicionGasto = rendicion }));

            Importacion.TiendasMobile tienda = importacion.GetImportacionMobile("relevador2", "1234", "ZALVITIA", "TC25-0001").Mobile_Tiendas.Single(t => t.IdSessionTiendaGrupo == "9003");
            Assert.Equal("ENVIADO", tienda.Estado);
            Assert.Equal("25", tienda.KmRecorridos);
        }

        [Fact]
        public void Tickets_FinalizaConElUltimoDeLaSesion()
        {
            Assert.Equal("OK", exportacion.PutExportacionImagenRendicionGastosMobile(Ticket("t1.png")));
            Assert.Equal("Finalizar", exportacion.PutExportacionImagenRendicionGastosMobile(Ticket("t2.png")));
        }

        /// <summary>The first check of the visit, uploaded with these rows not read.</summary>
        private void SubirPrimerRelevamiento(string muestra, params int[] noLeidos)
        {
            var movimientos = importacion.GetImportacionMobileMovimientos("1", muestra, "1").Mobile_Movimientos
                .Select(m => new Exportacion.ViewMovimiento { IDRENGLON = m.IDRENGLON.ToString(), IDMUESTRA = muestra, RELEVA = "1", ESTADO = "1", LECTURA = noLeidos.Contains(m.IDRENGLON) ? "0" : "1", QUIEBRE = noLeidos.Contains(m.IDRENGLON) ? "S" : "N" })
                .ToArray();
            var lista = new Exportacion.ListaMobileExportacion { idUsuario = "1", muestra = muestra, cantidadEncuestas = "2", Mobile_Movimientos = movimientos };

            Assert.Equal("OK", exportacion.PutExportacionMobile(lista));
        }

        private static Exportacion.ListaMobileImagenes Foto(string nombre)
        {
            return new Exportacion.ListaMobileImagenes
            {
                Mobile_Imagen = new Exportacion.ViewImagenes { Muestra = "M1001", NombreFile = nombre, Tipo = "PRODUCTO", Archivo = new byte[] { 137, 80, 78, 71 } },
                cantidadImagenes = "2",
                idSession = "4071",
                idUsuario = "1"
            };
        }

        private static Exportacion.ListaMobileExportacionRendicionGastosImagen Ticket(string nombre)
        {
            return new Exportacion.ListaMobileExportacionRendicionGastosImagen
            {
                Mobile_ImagenRendicionGasto = new Exportacion.ViewImagenRendicionGasto { IdSessionTiendaGrupo = "9001", NombreFile = nombre, Importe = "1200", CantidadImagenes = "2", idusuario = "1", Archivo = new byte[] { 137, 80, 78, 71 } }
            };
        }
    }
}
