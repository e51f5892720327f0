// Stand-in for the backend's ImportService.asmx: the downloads (device mask, login with all its
// tables, movements, categories, surveys), the second-check split and the visit report, done on
// the store (Almacen) with the app's own ImportService data classes.
using System.Globalization;
using System.ServiceModel;
using com.dalviren.consumomasivo.ImportService;
using ResultadoMascara = com.dalviren.consumomasivo.ImportService.MascaraMobile;
using ResultadoImportacion = com.dalviren.consumomasivo.ImportService.MobileImportacion;
using ResultadoMovimientos = com.dalviren.consumomasivo.ImportService.MovimientosMobile;
using ResultadoCategorias = com.dalviren.consumomasivo.ImportService.CategoriasMobile;
using ResultadoBitacora = com.dalviren.consumomasivo.ImportService.BitacoraMobile;
using ResultadoControlStock = com.dalviren.consumomasivo.ImportService.ControlStockMobile;
using ResultadoInforme = com.dalviren.consumomasivo.ImportService.InformeRelevamientoMobile;
using ResultadoEnvioInforme = com.dalviren.consumomasivo.ImportService.SalidaInformeRelevamiento;

namespace WebServices
{
    [ServiceContract(Namespace = "http://tempuri.org/")]
    public interface IImportService
    {
        [OperationContract] ResultadoMascara GetMascarasByUsuario(string imei);
        [OperationContract] ResultadoImportacion GetImportacionMobile(string login, string pass, string tipo, string imei);
        [OperationContract] ResultadoMovimientos GetImportacionMobileMovimientos(string idUser, string muestra, string pais);
        [OperationContract] ResultadoBitacora GetImportacionMobileBitacora(string campania, string pais);
        [OperationContract] ResultadoCategorias GetImportacionMobileCategorias(string campania, string idCadena, string idLocal, string pais);
        [OperationContract] ResultadoMovimientos GetMovimientosMobile2Relevamiento(string idUser, string muestra, string pais);
        [OperationContract] ResultadoControlStock GetControlStock2RelevaAutomatico(string idUser, string muestra, string cadena);
        [OperationContract] ResultadoInforme GetInformeRelevamiento(string muestra, string campania);
        [OperationContract] string SetDivision2Relevamiento(string ids, string muestra, string cantidad);
        [OperationContract] ResultadoEnvioInforme EnviarInformeRelevamiento(EntradaInformeRelevamiento informe);
    }

    public class ServicioImportacion : IImportService
    {
        readonly Almacen a;

        public ServicioImportacion(Almacen almacen)
        {
            a = almacen;
        }

        static string T(object valor) => Almacen.Texto(valor);

        static string Hoy() => DateTime.Today.ToString("dd'/'MM'/'yyyy", CultureInfo.InvariantCulture);

        /// <summary>La máscara del dispositivo; null si no está registrado.</summary>
        public ResultadoMascara GetMascarasByUsuario(string imei)
        {
            lock (a)
            {
                var mascara = a.Mascaras.FirstOrDefault(m => m.IMEI == imei);
                if (mascara == null)
                    return null;
                var usuario = a.Usuarios.FirstOrDefault(u => T(u.idUser) == T(mascara.iduser));
                return Almacen.Especificar(new ResultadoMascara
                {
                    Version = a.Version,
                    iduser = T(mascara.iduser),
                    login = usuario == null ? string.Empty : usuario.login
                });
            }
        }

        /// <summary>
        /// Ingreso: controla usuario, contraseña, modo (ZALVITIA/OSA) y dispositivo; devuelve las
        /// visitas del usuario con todo lo que la app carga al ingresar, o el motivo del rechazo.
        /// </summary>
        public ResultadoImportacion GetImportacionMobile(string login, string pass, string tipo, string imei)
        {
            lock (a)
            {
                var usuario = a.Usuarios.FirstOrDefault(u => u.login == login);
                if (usuario == null || usuario.pass != pass)
                    return new ResultadoImportacion { Mobile_logueado = "Usuario y Password incorrecto." };
                bool? habilitado = tipo == "ZALVITIA" ? usuario.ZALVITIA : tipo == "OSA" ? usuario.OSA : null;
                if (habilitado != true)
                    return new ResultadoImportacion { Mobile_logueado = "El usuario no tiene habilitado el modo " + tipo + "." };
                var mascara = a.Mascaras.FirstOrDefault(m => m.IMEI == imei);
                if (mascara == null)
                    return new ResultadoImportacion { Mobile_logueado = "No esta registrado el dispositivo " + imei + "." };
                if (T(mascara.iduser) != "0" && T(mascara.iduser) != T(usuario.idUser))
                    return new ResultadoImportacion { Mobile_logueado = "El dispositivo " + imei + " esta asignado a otro usuario." };

                string id = T(usuario.idUser);
                // Las visitas del usuario son las muestras donde tiene movimientos, del primer
                // relevamiento o asignados en el reparto del segundo.
                var muestras = a.Movimientos.Where(m => T(m.ID_USER) == id || T(m.ID_USER_2RELEV) == id).Select(m => m.ID_MUESTRA).Distinct().ToList();
                var cronograma = a.Cronograma.Where(c => muestras.Contains(c.Muestra)).ToList();
                foreach (var c in cronograma)
                    c.Fecha_Relgs1 = Hoy();
                bool DeLasVisitas(object campania, object cadena, object local) =>
                    cronograma.Any(c => c.Campania == T(campania) && c.IdCadena == T(cadena) && c.IdLocaL == T(local));
                var campanias = cronograma.Select(c => c.Campania).Distinct().ToList();
                var proveedores = a.Movimientos.Where(m => muestras.Contains(m.ID_MUESTRA)).Select(m => m.CODEMPRE).Distinct().ToList();
                var tiendas = a.Tiendas.Where(t => t.IdGrupo == usuario.IdGrupo).ToList();
                foreach (var t in tiendas)
                    t.FechaAltaRecorridoTienda = DateTime.SpecifyKind(DateTime.Today, DateTimeKind.Unspecified);

                return Almacen.Especificar(new ResultadoImportacion
                {
                    Mobile_logueado = "OK",
                    Mobile_Usuarios = usuario,
                    Mobile_Mascara = mascara,
                    Mobile_Cronograma = cronograma.ToArray(),
                    Mobile_Movimientos = MovimientosDelDia(a.Movimientos.Where(m => T(m.ID_USER) == id && muestras.Contains(m.ID_MUESTRA))),
                    Mobile_Estados = a.Estados.ToArray(),
                    Mobile_Parametrizacion = a.Funcionalidades.TryGetValue(T(usuario.perfil), out var funciones) ? funciones.ToArray() : new Mob_Funcionalidades[0],
                    Mobile_Paises = a.Paises.ToArray(),
                    Mobile_Locales = a.Locales.Where(l => cronograma.Any(c => c.IdLocaL == T(l.idRenglon))).ToArray(),
                    Mobile_Precio = a.Precios.Where(x => DeLasVisitas(x.IDCAMPAÑA, x.IDCADENA, x.IDLOCAL)).ToArray(),
                    Mobile_Frente_Producto = a.Frentes.Where(x => DeLasVisitas(x.IDCAMPAÑA, x.IDCADENA, x.IDLOCAL)).ToArray(),
                    Mobile_Cuasifaltantes = a.Cuasifaltantes.Where(x => DeLasVisitas(x.IDCAMPAÑA, x.IDCADENA, x.IDLOCAL)).ToArray(),
                    Mobile_Lotes = a.Lotes.Where(x => DeLasVisitas(x.IDCAMPAÑA, x.IDCADENA, x.IDLOCAL)).ToArray(),
                    Mobile_Vencimientos = a.Vencimientos.Where(x => DeLasVisitas(x.IDCAMPAÑA, x.IDCADENA, x.IDLOCAL)).ToArray(),
                    Mobile_Frente_Categoria = a.Categorias.Where(x => DeLasVisitas(x.IDCAMPAÑA, x.IDCADENA, x.IDLOCAL)).ToArray(),
                    Mobile_Encuesta_Cabecera = a.EncuestaCabecera.Where(x => T(x.IdPais) == T(usuario.IdPais)).ToArray(),
                    Mobile_Encuesta_Detalle = a.EncuestaDetalle.Where(x => T(x.IdPais) == T(usuario.IdPais)).ToArray(),
                    Mobile_Motivos = a.Motivos.Where(x => campanias.Contains(x.CAMPANIA)).ToArray(),
                    Mobile_MotivoAnterior = a.MotivosAnteriores.Where(x => cronograma.Any(c => c.IdCadena == T(x.IDCADENA) && c.IdLocaL == T(x.IDLOCAL))).ToArray(),
                    Mobile_Observaciones = a.Observaciones.Where(x => campanias.Contains(T(x.Campaña))).ToArray(),
                    Mobile_CadenaProveedor = a.Usuarios.Where(u => T(u.perfil) == "3" && proveedores.Contains(u.idCliente)).ToArray(),
                    Mobile_Tiendas = tiendas.ToArray()
                });
            }
        }

        /// <summary>Los movimientos del primer relevamiento de la visita, otra vez.</summary>
        public ResultadoMovimientos GetImportacionMobileMovimientos(string idUser, string muestra, string pais)
        {
            lock (a)
            {
                var movimientos = MovimientosDelDia(a.Movimientos.Where(m => m.ID_MUESTRA == muestra && T(m.ID_USER) == idUser));
                if (movimientos.Length == 0)
                    return new ResultadoMovimientos { Resultado = "No hay movimientos de la muestra " + muestra + " para el usuario." };
                return Almacen.Especificar(new ResultadoMovimientos { Resultado = "OK", Mobile_Movimientos = movimientos });
            }
        }

        /// <summary>Las preguntas de las encuestas del país, con sus respuestas.</summary>
        public ResultadoBitacora GetImportacionMobileBitacora(string campania, string pais)
        {
            lock (a)
            {
                var cabecera = a.EncuestaCabecera.Where(x => T(x.IdPais) == pais).ToArray();
                if (cabecera.Length == 0)
                    return new ResultadoBitacora { Resultado = "No hay encuestas para el pais " + pais + "." };
                return Almacen.Especificar(new ResultadoBitacora
                {
                    Resultado = "OK",
                    Mobile_Cabecera = cabecera,
                    Mobile_Detalle = a.EncuestaDetalle.Where(x => T(x.IdPais) == pais).ToArray()
                });
            }
        }

        /// <summary>Las categorías del local para el frente por categoría.</summary>
        public ResultadoCategorias GetImportacionMobileCategorias(string campania, string idCadena, string idLocal, string pais)
        {
            lock (a)
            {
                var categorias = a.Categorias.Where(x => T(x.IDCAMPAÑA) == campania && T(x.IDCADENA) == idCadena && T(x.IDLOCAL) == idLocal).ToArray();
                if (categorias.Length == 0)
                    return new ResultadoCategorias { Resultado = "No hay categorias para el local " + idLocal + "." };
                return Almacen.Especificar(new ResultadoCategorias { Resultado = "OK", Mobile_Categorias = categorias });
            }
        }

        /// <summary>
        /// Los movimientos que el reparto del segundo relevamiento asignó al usuario; "CLOSE"
        /// cuando no le tocó ninguno.
        /// </summary>
        public ResultadoMovimientos GetMovimientosMobile2Relevamiento(string idUser, string muestra, string pais)
        {
            lock (a)
            {
                var movimientos = MovimientosDelDia(a.Movimientos.Where(m => m.ID_MUESTRA == muestra && T(m.ID_USER_2RELEV) == idUser));
                if (movimientos.Length == 0)
                    return new ResultadoMovimientos { Resultado = "CLOSE", Mobile_Movimientos = movimientos };
                return Almacen.Especificar(new ResultadoMovimientos { Resultado = "OK", Mobile_Movimientos = movimientos });
            }
        }

        /// <summary>
        /// Cruce de stock tras la subida del primer relevamiento: los movimientos que quedaron sin
        /// leer (faltantes, no encontrados) van al segundo relevamiento; se devuelven con los
        /// relevadores del grupo del usuario para repartirlos.
        /// </summary>
        public ResultadoControlStock GetControlStock2RelevaAutomatico(string idUser, string muestra, string cadena)
        {
            lock (a)
            {
                if (!a.MovimientosSubidos.ContainsKey(muestra))
                    return new ResultadoControlStock { Mensaje = "No se subio el primer relevamiento de la muestra " + muestra + "." };
                var usuario = a.Usuarios.First(u => T(u.idUser) == idUser);
                var relevadores = a.Usuarios.Where(u => u.IdGrupo == usuario.IdGrupo && T(u.perfil) == T(usuario.perfil) && u.borrado != "S")
                                            .Select(u => new Usuarios { idUser = u.idUser, login = u.login, nombre = u.nombre, perfil = u.perfil, IdGrupo = u.IdGrupo, IdPais = u.IdPais })
                                            .ToArray();
                return Almacen.Especificar(new ResultadoControlStock
                {
                    Mensaje = "OK",
                    lstusuarios = relevadores,
                    lstMovimientos = ParaSegundoRelevamiento(muestra).ToArray()
                });
            }
        }

        /// <summary>
        /// Reparte los movimientos del segundo relevamiento entre los usuarios elegidos ("12-40"),
        /// en tramos seguidos según el orden del primero.
        /// </summary>
        public string SetDivision2Relevamiento(string ids, string muestra, string cantidad)
        {
            lock (a)
            {
                var usuarios = ids.Split('-', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
                var movimientos = ParaSegundoRelevamiento(muestra);
                int porUsuario = (movimientos.Count + usuarios.Length - 1) / usuarios.Length;
                for (int i = 0; i < movimientos.Count; i++)
                {
                    movimientos[i].ID_USER_2RELEV = Convert.ToInt32(usuarios[i / porUsuario]);
                    movimientos[i].ORDEN_2RELEV = i % porUsuario + 1;
                    Almacen.Especificar(movimientos[i]);
                }
                return "OK";
            }
        }

        /// <summary>
        /// Informe de la visita sobre lo último subido de cada movimiento: mediciones, leídos
        /// (leído en el 1.º o 2.º relevamiento o cuasifaltante), faltantes (el resto) y el
        /// porcentaje de leídos.
        /// </summary>
        public ResultadoInforme GetInformeRelevamiento(string muestra, string campania)
        {
            lock (a)
            {
                if (!a.MovimientosSubidos.TryGetValue(muestra, out var subidos))
                    return new ResultadoInforme { Mensaje = "No hay movimientos subidos de la muestra " + muestra + "." };
                int mediciones = subidos.Count;
                int leidos = subidos.Values.Count(v => v.LECTURA == "1" || v.LECTURA == "2" || v.LECTURA == "3");
                return Almacen.Especificar(new ResultadoInforme
                {
                    Mensaje = "OK",
                    CantidadMediciones = mediciones,
                    CantidadLeidos = leidos,
                    CantidadFaltantes = mediciones - leidos,
                    PorcentajeZALVITIA = Math.Round(leidos * 100m / mediciones, 2)
                });
            }
        }

        /// <summary>Guarda el informe de la visita.</summary>
        public ResultadoEnvioInforme EnviarInformeRelevamiento(EntradaInformeRelevamiento informe)
        {
            lock (a)
            {
                a.Informes.Add(informe);
                return new ResultadoEnvioInforme { Mensaje = "OK" };
            }
        }

        /// <summary>Movimientos del primer relevamiento subidos sin leer (LECTURA "0").</summary>
        List<Movimientos> ParaSegundoRelevamiento(string muestra)
        {
            if (!a.MovimientosSubidos.TryGetValue(muestra, out var subidos))
                return new List<Movimientos>();
            return a.Movimientos.Where(m => m.ID_MUESTRA == muestra
                                            && subidos.TryGetValue(T(m.IDRENGLON), out var v)
                                            && v.RELEVA == "1" && v.LECTURA == "0")
                                .OrderBy(m => m.ORDEN)
                                .ToList();
        }

        /// <summary>Los movimientos pedidos, fechados hoy.</summary>
        static Movimientos[] MovimientosDelDia(IEnumerable<Movimientos> movimientos)
        {
            var lista = movimientos.ToArray();
            foreach (var m in lista)
                m.FECHA_RELGS1 = Hoy();
            return lista;
        }
    }
}
