using System;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using System.Linq.Expressions;
using com.dalviren.consumomasivo.Context;
using com.dalviren.consumomasivo.Entidades;

namespace com.dalviren.consumomasivo.Funciones_Genericas
{
    public partial class FuncionesGrales
    {
        #region ObtenerListaMotivosRallevanUsuario

        /// <summary>
        /// Obtiene lista de motivos
        /// </summary>
        public List<string> GetMotivosRALLEVAN(string IDUSER)
        {    
            // The result holds one "ID_SUBMOTIVO - DETALLE" string per row for this user, so
            // GetPosicion can later find an ID in it. A user with no rows gets an empty list. Any
            // failure returns null instead, so callers must handle both cases.
            List<string> lista = new List<string>();
            var db = contexto.CreateDB();
            try
            {
                var motivosUsuarios = db.Table<EntidadMotivos>().Where(z => z.IDUSER == IDUSER);
                // The list is ordered by ID_SUBMOTIVO, so a list position found by GetPosicion
                // refers to this order.
                var motivosUsuarioslist = motivosUsuarios.OrderBy(z => z.ID_SUBMOTIVO).ToList();
                foreach (var item in motivosUsuarioslist)
                {
                    lista.Add(item.ID_SUBMOTIVO + " - " + item.DETALLE);
                }
                return lista;
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                // This runs after the return value is chosen, so the connection is released
                // whether the query succeeded or failed.
                db.Close();
                db.Dispose();
                System.GC.Collect();
            }
        }

        /// <summary>
        /// Obtiene la posicion en la lista del motivo ingresado
        /// </summary>
        public int GetPosicion(List<string> motivos, string motivoIngresado)
        {
            // Entries are expected as "ID - DETALLE", as built by GetMotivosRALLEVAN and
            // GetIdMotivoRALLEVAN. Only the text before the first '-' is compared, trimmed, so "12 -
            // Rotura" matches "12". A null list, a null entry or no match all give -1, so -1 means
            // "not selectable" whatever the cause.
            try
            { 
                for (int i = 0; i < motivos.Count; i++)
                {
                    // The match is exact and case-sensitive, and motivoIngresado is not trimmed. "
                    // 12" never matches "12". The first matching index wins if two entries share
                    // an ID.
                    if (motivos[i].Split('-')[0].Trim() == motivoIngresado)
                    {
                        return i;
                    }
                }
                return -1;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// Obtiene motivos por ID motivo
        /// </summary>
        public List<string> GetIdMotivoRALLEVAN(string IDUSER, string InputMotivoIngresado)
        {
            // Only rows matching both the user and this exact submotivo ID are returned, in the
            // same "ID - DETALLE" format. No match gives an empty list, and a failure gives null.
            List<string> lista = new List<string>();
            var db = contexto.CreateDB();
            try
            {
                // No ordering is applied here. If several rows share the ID, they come back in the
                // order the table returns them.
                IList<EntidadMotivos> motivosUsuarios = db.Table<EntidadMotivos>().Where(z => z.IDUSER == IDUSER && z.ID_SUBMOTIVO == InputMotivoIngresado).ToList();
                foreach (EntidadMotivos item in motivosUsuarios)
                {
                    lista.Add(item.ID_SUBMOTIVO + " - " + item.DETALLE);
                }
                return lista;
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                db.Close();
                db.Dispose();
                System.GC.Collect();
            }
        }

        /// <summary>
        /// Obtiene los usuarios RALLEVAN
        /// </summary>
        public List<string> GetUsuariosRALLEVAN(ImportService.Usuarios[] usuarios)
        {    
            // A null array, or a user with a null nombre, throws inside the try, so the whole
            // result becomes null rather than a partial list.
            try
            {
                List<string> lista = new List<string>();

                foreach (var item in usuarios)
                {
                    // ToUpper uses the current culture, so the displayed names can differ between
                    // device locales.
                    lista.Add(item.idUser + " - " + item.nombre.ToUpper());
                }
                return lista;
            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion

        #region ConstantesTiposenEntity

        /// <summary>
        /// Obtiene estado en la DB Ilegible
        /// </summary>
        public string EstadoIlegible()
        {
            // EstadoIlegible and EstadoDALVIREN both return "2". A stored value of "2" cannot tell
            // these two states apart.
            return "2";
        }

        /// <summary>
        /// Obtiene estado en la DB DALVIREN
        /// </summary>
        public string EstadoDALVIREN()
        {
            return "2";
        }

        /// <summary>
        /// Obtiene estado en la DB Iniciado
        /// </summary>
        public string EstadoIniciado()
        {
            // The numeric states are "0", "1", "2", "5", "6" and "7". These strings are compared
            // by value, so changing one changes every comparison made against it.
            return "0";
        }

        /// <summary>
        /// Obtiene estado en la DB Generado
        /// </summary>
        public string EstadoGenerado()
        {
            return "1";
        }

        /// <summary>
        /// Obtiene estado en la DB Releva
        /// </summary>
        public string EstadoRelevando()
        {
            return "5";
        }

        /// <summary>
        /// Obtiene estado en la DB Releva1
        /// </summary>
        public string EstadoReleva1()
        {
            return "6";
        }

        /// <summary>
        /// Obtiene estado en la DB Releva2
        /// </summary>
        public string EstadoReleva2()
        {
            return "7";
        }

        /// <summary>
        /// Obtiene estado  Asignación Motivos iniciado
        /// </summary>
        public string EstadoAsignacionMotivosIniciado()
        {
            // "I", "F" and "C" are shared by the motive-assignment, RELEVA, category, log, survey,
            // closing and report states. A value only has meaning together with the record it
            // belongs to.
            return "I";
        }

        /// <summary>
        /// Obtiene estado  Asignación Motivos finalizado
        /// </summary>
        public string EstadoAsignacionMotivosFinalizado()
        {
            return "F";
        }

        /// <summary>
        /// Obtiene estado Asignación Motivos cerrado
        /// </summary>
        public string EstadoAsignacionMotivosCerrado()
        {
            return "C";
        }

        /// <summary>
        /// Obtiene estado para validar si ya hay registrado información en RELEVA menu control cierre
        /// </summary>
        public string EstadoRelevaIniciado()
        {
            return "I";
        }

        /// <summary>
        /// Obtiene estado para validar si finalizado RELEVAMIENTO DE CHEQUEO FOTOS
        /// </summary>
        public string EstadoRelevaFinalizado()
        {
            return "F";
        }

        /// <summary>
        /// Obtiene estado cerrado en RELEVAMIENTO DE CHEQUEO FOTOS
        /// </summary>
        public string EstadoRelevaCerrado()
        {
            return "C";
        }

        /// <summary>
        /// Obtiene estado de registrada la categoria
        /// </summary>
        public string EstadoRelevaxCategoriaIniciado()
        {
            return "I";
        }

        /// <summary>
        /// Obtiene estado finalizada de registrada la categoria
        /// </summary>
        public string EstadoRelevaxCategoriaFinalizado()
        {
            return "F";
        }

        /// <summary>
        /// Obtiene estado de registrada la bitacora
        /// </summary>
        public string EstadoBitacoraIniciado()
        {
            return "I";
        }

        /// <summary>
        /// Obtiene estado finalizada de registrada la bitacora
        /// </summary>
        public string EstadoBitacoraFinalizado()
        {
            return "F";
        }

        /// <summary>
        /// Obtiene estado de registrada la encuesta
        /// </summary>
        public string EstadoEncuestaIniciado()
        {
            return "I";
        }

        /// <summary>
        /// Obtiene estado finalizada la encuesta
        /// </summary>
        public string EstadoEncuestaFinalizado()
        {
            return "F";
        }

        /// <summary>
        /// Obtiene estado de registrado el cierre y control
        /// </summary>
        public string EstadoCierreyControlIniciado()
        {
            return "I";
        }

        /// <summary>
        /// Obtiene estado finalizado el cierre y control
        /// </summary>
        public string EstadoCierreyControlFinalizado()
        {
            return "F";
        }

        /// <summary>
        /// Obtiene estado de registrada el informe de relevamiento
        /// </summary>
        public string EstadoInformeRelevamientoIniciado()
        {
            return "I";
        }

        /// <summary>
        /// Obtiene estado finalizada el informe de relevamiento
        /// </summary>
        public string EstadoInformeRelevamientoFinalizado()
        {
            return "F";
        }

        /// <summary>
        /// Devuelve el pais "ARGENTINA"
        /// </summary>
        public string Argentina()
        {
            return "ARGENTINA";
        }

        /// <summary>
        /// Devuelve el pais "PERU"
        /// </summary>
        public string Peru()
        {
            return "PERU";
        }

        /// <summary>
        /// Devuelve el pais "ECUADOR"
        /// </summary>
        public string Ecuador()
        {
            return "ECUADOR";
        }

        /// <summary>
        /// Devuelve el pais "PANAMA"
        /// </summary>
        public string Panama()
        {
            return "PANAMA";
        }

        /// <summary>
        /// Devuelve el menu de "1RELEVA"
        /// </summary>
        public string MenuReleva1()
        {
            return "1RELEVA";
        }

        /// <summary>
        /// Devuelve el menu de "ENVIO1RELEVA"
        /// </summary>
        public string MenuEnvioReleva1()
        {
            return "ENVIO1RELEVA";
        }

        /// <summary>
        /// Devuelve el menu de "2RELEVA"
        /// </summary>
        public string MenuReleva2()
        {
            return "2RELEVA";
        }

        /// <summary>
        /// Devuelve el menu de "CONTROLCIERRE"
        /// </summary>
        public string MenuCierre()
        {
            return "CONTROLCIERRE";
        }

        /// <summary>
        /// Devuelve el menu de "CRUCESTOCK"
        /// </summary>
        public string MenuCruceStock()
        {
            return "CRUCESTOCK";
        }

        /// <summary>
        /// Devuelve el menu de "CUASIFALTANTE"
        /// </summary>
        public string MenuCuasifaltante()
        {
            return "CUASIFALTANTE";
        }

        /// <summary>
        /// Devuelve el menu de "PRECIO"
        /// </summary>
        public string MenuPrecio()
        {
            // MenuPrecio and Precio both return "PRECIO". A key compared against one also matches
            // the other.
            return "PRECIO";
        }

        /// <summary>
        /// Devuelve el menu de "FRENTEPRODUCTO"
        /// </summary>
        public string MenuFrenteProducto()
        {
            return "FRENTEPRODUCTO";
        }

        /// <summary>
        /// Devuelve el estado "PENDIENTE"
        /// </summary>
        public string Estado_RG_Pendiente()
        {
            return "PENDIENTE";
        }

        /// <summary>
        /// Devuelve el estado "ENVIADO"
        /// </summary>
        public string Estado_RG_Enviado()
        {
            return "ENVIADO";
        }

        /// <summary>
        /// Devuelve el menu de "NOENCONTRADO"
        /// </summary>
        public string MenuNoEncontrado()
        {
            return "NOENCONTRADO";
        }

        /// <summary>
        /// Devuelve el menu de "FALTANTE"
        /// </summary>
        public string MenuFaltante()
        {
            // MenuFaltante and Faltante both return "FALTANTE".
            return "FALTANTE";
        }

        /// <summary>
        /// Devuelve el menu de "FRENTE CATEGORIA"
        /// </summary>
        public string MenuFrenteCategoria()
        {
            return "FRENTECATEGORIA";
        }

        /// <summary>
        /// Devuelve el texto de la funcion que realiza el filtrado de la FrenteCategoria"
        /// </summary>
        public string FiltroFrenteCategoria()
        {
            return "FILTROFRENTECATEGORIA";
        }

        /// <summary>
        /// Devuelve el texto de la funcion que realiza el filtrado del Faltante de 1 relevamiento"
        /// </summary>
        public string FiltroFaltante1Releva()
        {
            return "FILTROFALTANTE1RELEVA";
        }

        /// <summary>
        /// Devuelve el texto de la funcion que realiza el filtrado del Faltante de 2 relevamiento"
        /// </summary>
        public string FiltroFaltante2Releva()
        {
            return "FILTROFALTANTE2RELEVA";
        }

        /// <summary>
        /// Devuelve el texto de la funcion para utilizar el multicheck del motivo"
        /// </summary>
        public string FuncionMulticheckMotivos()
        {
            return "FUNCIONMULTICHECK";
        }

        /// <summary>
        /// Devuelve el texto de la funcion que ingresa observacion general del menu de control cierre"
        /// </summary>
        public string MenuObservacionGral()
        {
            return "OBSERVACIONGRAL";
        }

        /// <summary>
        /// Devuelve el texto del listado de productos con cambio de gtin"
        /// </summary>
        public string MenuListadoCambioGtin()
        {
            return "LISTADOCAMBIOGTIN";
        }

        /// <summary>
        /// Devuelve el texto  "LISTADO"
        /// </summary>
        public string MenuListado()
        {
            return "LISTADO";
        }

        /// <summary>
        /// Devuelve el texto  "ENCUESTA"
        /// </summary>
        public string MenuEncuesta()
        {
            return "ENCUESTA";
        }

        /// <summary>
        /// Devuelve el texto  "RENDICIONGASTO"
        /// </summary>
        public string MenuRendicionGasto()
        {
            return "RENDICIONGASTO";
        }

        /// <summary>
        /// Devuelve el texto  "PrecioFrente-Cuasifalta"
        /// </summary>
        public string MenuPrecioFrenteProducto()
        {
            // The menu key "PREFRECUAS" differs from its caption. FiltroPrecioFrenteProducto adds
            // the "FILTRO" prefix to the same key.
            return "PREFRECUAS";
        }

        /// <summary>
        /// Devuelve el texto  "FILTROPREFRECUAS"
        /// </summary>
        public string FiltroPrecioFrenteProducto()
        {
            return "FILTROPREFRECUAS";
        }

        /// <summary>
        /// Devuelve el texto de la funcion que realiza el filtrado del cambio de codigo"
        /// </summary>
        public string FiltroCambioCodigo()
        {
            return "FILTROCAMBIOCODIGO";
        }

        /// <summary>
        /// Devuelve el texto  "MOTIVOSAUTOMATICOS"
        /// </summary>
        public string MenuMotivosAutomaticos()
        {
            return "MOTIVOSAUTOMATICOS";
        }

        /// <summary>
        /// Devuelve el texto  "INICIALIZARTABLAS"
        /// </summary>
        public string MenuInicializarTablas()
        {
            return "INICIALIZARTABLAS";
        }

        /// <summary>
        /// Devuelve el texto  "INFORMERELEVA"
        /// </summary>
        public string MenuInformeRelevamiento()
        {
            return "INFORMERELEVA";
        }

        /// <summary>
        /// Devuelve el texto de TC25 cuando se utiliza el escaneo de imagenes por videos
        /// </summary>
        public string MenuTC25()
        {
            return "TC25";
        }

        /// <summary>
        /// device CELULAR
        /// </summary>
        public string MenuCamara()
        {
            return "CELULAR";
        }

        /// <summary>
        /// device TABLET
        /// </summary>
        public string MenuTablet()
        {
            return "TABLET";
        }

        /// <summary>
        ///  ENVIONE_1RELEVA
        /// </summary>
        public string MenuNE1Releva()
        {
            return "ENVIONE_1RELEVA";
        }

        /// <summary>
        ///  ENVIONE_2RELEVA
        /// </summary>
        public string MenuNE2Releva()
        {
            return "ENVIONE_2RELEVA";
        }

        /// <summary>
        /// Devuelve el texto "LEIDO"
        /// </summary>
        public string Leido()
        {
            return "LEIDO";
        }

        /// <summary>
        /// Devuelve el texto "NO ENCONTRADO"
        /// </summary>
        public string NoEncuentro()
        {
            return "NO ENCONTRADO";
        }

        /// <summary>
        /// Devuelve el texto "FALTANTE"
        /// </summary>
        public string Faltante()
        {
            return "FALTANTE";
        }

        /// <summary>
        /// Devuelve el texto "NO LEIDO"
        /// </summary>
        public string NoLeido()
        {
            return "NO LEIDO";
        }

        /// <summary>
        /// Devuelve el texto "PRECIO"
        /// </summary>
        public string Precio()
        {
            return "PRECIO";
        }

        /// <summary>
        /// Devuelve el texto "FRENTE PRODUCTO"
        /// </summary>
        public string FrenteProducto()
        {
            return "FRENTE PRODUCTO";
        }

        /// <summary>
        /// Devuelve el texto "VENCIMIENTO"
        /// </summary>
        public string Vencimiento()
        {
            return "VENCIMIENTO";
        }

        /// <summary>
        /// Devuelve el texto "LOTE"
        /// </summary>
        public string Lote()
        {
            return "LOTE";
        }

        /// <summary>
        /// Devuelve el texto "CUASIFALTANTE"
        /// </summary>
        public string Cuasifaltante()
        {
            return "CUASIFALTANTE";
        }

        /// <summary>
        /// Devuelve el texto "CAMBIO CODIGO"
        /// </summary>
        public string Cambiocodigo()
        {
            return "CAMBIO CODIGO";
        }

        /// <summary>
        /// Devuelve el texto "PRODUCTO ILEGIBLE"
        /// </summary>
        public string ProductoIlegible()
        {
            return "PRODUCTO ILEGIBLE";
        }

        /// <summary>
        /// Devuelve el numero 1 cuando se selecciona el primer relevamiento
        /// </summary>
        public string PrimerRelevamiento()
        {
            // PrimerRelevamiento and SegundoRelevamiento return "1" and "2", which are the same
            // strings as EstadoGenerado and EstadoIlegible. Values from different groups must not
            // be compared with each other.
            return "1";
        }

        /// <summary>
        /// Devuelve el numero 2 cuando se selecciona el segundo relevamiento
        /// </summary>
        public string SegundoRelevamiento()
        {
            return "2";
        }

        /// <summary>
        /// Devuelve el numero 0 cuando no se relevo en los 2 relevamientos
        /// </summary>
        public string NoseRelevo()
        {
            return "0";
        }

        /// <summary>
        /// Devuelve el numero 3 cuando la codificacion del producto es con la terminacion "000" (cuasifalta)
        /// </summary>
        public string Cuasifalta()
        {
            // "3" sits beside "0", "1" and "2" as the survey-round marker, for products the
            // documentation says end in "000".
            return "3";
        }

        /// <summary>
        /// Devuelve el nombre de farmacia
        /// </summary>
        public string Farmacia()
        {
            // Store types are single letters. Proximercado's "P" is the same as Positivo's, so a
            // comparison must know which field it reads.
            return "F";
        }

        /// <summary>
        /// Devuelve el nombre de hipermercado
        /// </summary>
        public string Hipermercado()
        {
            return "H";
        }

        /// <summary>
        /// Devuelve el nombre de supermercado
        /// </summary>
        public string Supermercado()
        {
            return "S";
        }

        /// <summary>
        /// Devuelve el nombre de minimercado
        /// </summary>
        public string Minimercado()
        {
            return "M";
        }

        /// <summary>
        /// Devuelve el nombre de proximercado
        /// </summary>
        public string Proximercado()
        {
            return "P";
        }

        /// <summary>
        /// Devuelve el nombre de retails
        /// </summary>
        public string Retails()
        {
            return "RETAILS";
        }

        /// <summary>
        /// Devuelve el nombre de farmacias
        /// </summary>
        public string Farmacias()
        {
            return "FARMACIAS";
        }

        /// <summary>
        /// Es el nombre de la funcion donde se le realiza el filtro
        /// </summary>
        public string FuncionCambioCodigo()
        {
            return "FUNCIONCAMBIOCODIGO";
        }

        /// <summary>
        /// Es el nombre de la funcion donde se le realiza el filtro del faltante de 1 relevamiento
        /// </summary>
        public string FuncionFaltante1Releva()
        {
            return "FUNCIONFALTANTE1RELEVA";
        }

        /// <summary>
        /// Es el nombre de la funcion donde se le realiza el filtro del faltante de 2 relevamiento
        /// </summary>
        public string FuncionFaltante2Releva()
        {
            return "FUNCIONFALTANTE2RELEVA";
        }

        /// <summary>
        /// Es el nombre de la funcion donde se le realiza el filtro del No Encontrado de 1 relevamiento
        /// </summary>
        public string FuncionNoEncontrado1Releva()
        {
            return "FUNCIONNOENCONTRADO1RELEVA";
        }

        /// <summary>
        /// Es el nombre de la funcion donde se le realiza el filtro del No Encontrado de 2 relevamiento
        /// </summary>
        public string FuncionNoEncontrado2Releva()
        {
            return "FUNCIONNOENCONTRADO2RELEVA";
        }

        /// <summary>
        /// Es el nombre de la funcion donde se le realiza el filtro del No Encontrado de 1 relevamiento
        /// </summary>
        public string FiltroNoEncontrado1Releva()
        {
            return "FILTRONOENCONTRADO1RELEVA";
        }

        /// <summary>
        /// Es el nombre de la funcion donde se le realiza el filtro del No Encontrado de 2 relevamiento
        /// </summary>
        public string FiltroNoEncontrado2Releva()
        {
            return "FILTRONOENCONTRADO2RELEVA";
        }

        /// <summary>
        ///  Devuelve el nombre de P-Positivo
        /// </summary>
        public string Positivo()
        {
            // Negativo and QuiebreNo both return "N".
            return "P";
        }

        /// <summary>
        ///  Devuelve el nombre de N-Negativo
        /// </summary>
        public string Negativo()
        {
            return "N";
        }

        /// <summary>
        ///  Devuelve el nombre de C-Cuasifaltante (gtins de Listado que no se registraron en el movimiento)
        /// </summary>
        public string QuiebreCuasifaltante()
        {
            return "C";
        }

        /// <summary>
        ///  Devuelve el nombre de N-No (gtins de movimiento que no están el listado)
        /// </summary>
        public string QuiebreNo()
        {
            return "N";
        }

        /// <summary>
        ///  Devuelve el nombre de S-Si (gtins de movimiento que están en el listado)
        /// </summary>
        public string QuiebreSi()
        {
            return "S";
        }

        /// <summary>
        ///  Devuelve el número 2 que indica un usuario de CADENA
        /// </summary>
        public int PerfilCadena()
        {
            // Profiles are integers, unlike the other codes here, so they must be compared as
            // numbers and not as strings.
            return 2;
        }

        /// <summary>
        ///  Devuelve el número 3 que indica un usuario de PROVEEDOR
        /// </summary>
        public int PerfilProveedor()
        { 
            return 3;
        }

        /// <summary>
        ///  Devuelve el número 11 que indica un usuario de COORDINADOR
        /// </summary>
        public int PerfilCoordinador()
        { 
            return 11;
        }

        /// <summary>
        ///  Devuelve el número 12 que indica un usuario de AUDITOR
        /// </summary>
        public int PerfilAuditor()
        {
            return 12;
        }

        /// <summary>
        ///  Devuel el tipo GTIN, si lo escaneado contiene códigos de barra
        /// </summary>
        public string TipoGtin()
        {
            return "GTIN";
        }

        /// <summary>
        ///  Devuel el tipo GTIN, si lo escaneado contiene códigos de barra de faltante foto
        /// </summary>
        public string TipoGtinFaltanteFoto()
        {
            return "GTINFALTANTEFOTO";
        }

        /// <summary>
        ///  Devuelve el tipo BITACORA, si lo escaneado contiene letras
        /// </summary>
        public string TipoBitacora()
        {
            return "BITACORA";
        }

        /// <summary>
        ///  Devuelve el tipo RENDICION GASTO, si lo escaneado contiene letras
        /// </summary>
        public string TipoRendicionGasto()
        {
            // TipoRendicionGasto, MenuRendicionGasto and ItemRENDICIONGASTOS all return
            // "RENDICIONGASTO". Changing one without the others breaks any match between a menu
            // key, an item caption and a type.
            return "RENDICIONGASTO";
        }

        /// <summary>
        ///  Devuelve el tipo ILEGIBLE, si lo escaneado contiene letras
        /// </summary>
        public string TipoiLegible()
        {
            return "ILEGIBLE";
        }

        /// <summary>
        ///  Devuelve el tipo ENCUESTA, si lo escaneado contiene letras
        /// </summary>
        public string TipoEncuesta()
        {
            // TipoEncuesta, MenuEncuesta and ItemEncuesta all return "ENCUESTA".
            return "ENCUESTA";
        }

        /// <summary>
        ///  Devuelve el Texto ELIMINAR IMAGENES DEL MAESTRO
        /// </summary>
        public string ItemEliminarImagenes()
        {
            return "ELIMINAR IMAGENES DEL MAESTRO";
        }

        /// <summary>
        ///  Devuelve el Texto TRAER MOVIMIENTOS 1 RELEVAMIENTO
        /// </summary>
        public string ItemTRAERMOVIMIENTOS1RELEVA()
        {
            return "TRAER MOVIMIENTOS 1 RELEVAMIENTO";
        }

        /// <summary>
        ///  Devuelve el Texto TRAER MOVIMIENTOS 2 RELEVAMIENTO
        /// </summary>
        public string ItemTRAERMOVIMIENTOS2RELEVA()
        {
            return "TRAER MOVIMIENTOS 2 RELEVAMIENTO";
        }

        /// <summary>
        ///  Devuelve el Texto TRAER CATEGORIAS
        /// </summary>
        public string ItemTRAERCATEGORIAS()
        {
            return "TRAER CATEGORIAS";
        }

        /// <summary>
        ///  Devuelve el Texto RENDICIONGASTO
        /// </summary>
        public string ItemRENDICIONGASTOS()
        {
            return "RENDICIONGASTO";
        }

        
        /// <summary>
        ///  Devuelve el Texto TRAER ENCUESTAS
        /// </summary>
        public string ItemTRAERENCUESTAS()
        {
            return "TRAER ENCUESTAS";
        }
        
        /// <summary>
        ///  Devuelve el Texto REENVIAR INFORMACIÓN A DALVIREN
        /// </summary>
        public string ItemREENVIARINFORMACIONGS1()
        {
            return "REENVIAR INFORMACIÓN A DALVIREN";
        }

        /// <summary>
        ///  Devuelve el Texto LEIDOS
        /// </summary>
        public string ItemLeidos()
        {
            return "LEIDOS";
        }

        /// <summary>
        ///  Devuelve el Texto SACAR FOTOS DE PRODUCTOS
        /// </summary>
        public string ItemSacarFoto()
        {
            return "SACAR FOTOS DE PRODUCTOS";
        }

        /// <summary>
        ///  Devuelve el Texto AGREGAR TICKET
        /// </summary>
        public string ItemFoto()
        {
            return "AGREGAR TICKET";
        }

        /// <summary>
        ///  Devuelve el Texto AGREGAR OBSERVACIÓN
        /// </summary>
        public string ItemObservacion()
        {
            return "AGREGAR OBSERVACIÓN";
        }

        /// <summary>
        ///  Devuelve el Texto ELIMINAR TICKETS
        /// </summary>
        public string ItemEliminarTicket()
        {
            return "ELIMINAR TICKETS";
        }

        /// <summary>
        ///  Devuelve el Texto AGREGAR COMENTARIO VISITA
        /// </summary>
        public string ItemInformeRelevamiento()
        {
            return "AGREGAR COMENTARIO VISITA";
        }

        /// <summary>
        ///  Devuelve el Texto FILTRAR POR SECTORES
        /// </summary>
        public string ItemFiltroSector()
        {
            return "FILTRAR POR SECTORES";
        }

        /// <summary>
        ///  Devuelve el Texto RETIRAR FILTRO POR SECTORES
        /// </summary>
        public string ItemQuitarFiltroSector()
        {
            return "RETIRAR FILTRO POR SECTORES";
        }

        /// <summary>
        ///  Devuelve el Texto FILTRAR POR PROVEEDORES
        /// </summary>
        public string ItemFiltroProveedor()
        {
            return "FILTRAR POR PROVEEDORES";
        }

        /// <summary>
        ///  Devuelve el Texto RETIRAR FILTRO POR PROVEEDORES
        /// </summary>
        public string ItemQuitarFiltroProveedor()
        {
            return "RETIRAR FILTRO POR PROVEEDORES";
        }

        /// <summary>
        ///  Devuelve el Texto FINALIZAR MAESTRO
        /// </summary>
        public string ItemFinalizarMaestro()
        {
            return "FINALIZAR MAESTRO";
        }

        /// <summary>
        ///  Devuelve el Texto PRODUCTO ILEGIBLE
        /// </summary>
        public string ItemProductoIlegible()
        {
            // This caption is the same text as ProductoIlegible.
            return "PRODUCTO ILEGIBLE";
        }

        /// <summary>
        ///  Devuelve el Texto FALTANTES
        /// </summary>
        public string ItemFaltantes()
        {
            return "FALTANTES";
        }

        /// <summary>
        ///  Devuelve el Texto NO ENCONTRADOS
        /// </summary>
        public string ItemNoEncontrados()
        {
            return "NO ENCONTRADOS";
        }

        /// <summary>
        ///  Devuelve el Texto CAMBIO CODIGO
        /// </summary>
        public string ItemCambioCodigo()
        {
            // This caption is the same text as Cambiocodigo.
            return "CAMBIO CODIGO";
        }

        /// <summary>
        ///  Devuelve el Texto FRENTE POR PRODUCTO
        /// </summary>
        public string ItemFrentePorProducto()
        {
            return "FRENTE POR PRODUCTO"; 
        }

        /// <summary>
        ///  Devuelve el Texto PRECIO POR PRODUCTO
        /// </summary>
        public string ItemPrecio()
        {
            return "PRECIO POR PRODUCTO";
        }

        /// <summary>
        ///  Devuelve el Texto FRENTE POR CATEGORÍA
        /// </summary>
        public string ItemFrentePorCategoria()
        {
            return "FRENTE POR CATEGORÍA";
        }

        /// <summary>
        ///  Devuelve el Texto BITÁCORA
        /// </summary>
        public string ItemBitacora()
        {
            return "BITÁCORA";
        }

        /// <summary>
        ///  Devuelve el Texto ENCUESTA
        /// </summary>
        public string ItemEncuesta()
        {
            return "ENCUESTA";
        }

        /// <summary>
        ///  Devuelve el Texto CANTIDAD POR PRODUCTO
        /// </summary>
        public string ItemCuasifaltante()
        {
            // ItemCuasifaltante returns "CANTIDAD POR PRODUCTO", not a form of "CUASIFALTANTE".
            // Match on the returned text, not on the method name.
            return "CANTIDAD POR PRODUCTO";
        }

        /// <summary>
        /// Devuelve el Texto PARÁMETROS
        /// </summary>
        public string ItemPrecioFrenteCantidad()
        {
            // ItemPrecioFrenteCantidad returns "PARÁMETROS". This caption contains an accented
            // character, so comparisons must keep the exact text.
            return "PARÁMETROS";
        }

        /// <summary>
        /// Devuelve el Texto ASC
        /// </summary>
        public string Ascendente()
        {
            return "ASC";
        }

        /// <summary>
        /// Devuelve el Texto DESC
        /// </summary>
        public string Descendente()
        {
            return "DESC";
        }

        /// <summary>
        /// Devuelve el Texto ZALVITIA
        /// </summary>
        public string ZALVITIA()
        {
            return "ZALVITIA";
        }

        /// <summary>
        /// Devuelve el Texto OSA
        /// </summary>
        public string OSA()
        {
            return "OSA";
        }
        #endregion
        #region STOREDSPRODUCTOS

        /// <summary>
        /// Borra los movimientos del usuario y de la muestra
        /// </summary>
        public string EliminarRegistrosMovimientos(string usuario, string muestra)
        {
            var db = contexto.CreateDB();
            // The result is a status string, not an exception. "OK" means no rows are left for
            // this user and sample, including when there were none to begin with. Any other value
            // is a message to show the user.
            try
            {
                //Borro los movimientos dependiendo del usuario y la muestra logueada
                IList<EntidadMovimientos> Movimientos  = db.Table<EntidadMovimientos>().Where(z => z.IdUSer == usuario && z.IdMuestra == muestra).ToList();
                if (Movimientos.Count > 0)
                {
                    foreach (var item in Movimientos)
                    {
                        db.Delete(item);
                    }

                    //Verifico si pudimos o no eliminar los movimientos pasados para el control de borrado
                    IList<EntidadMovimientos> Movimientoslist = db.Table<EntidadMovimientos>().Where(z => z.IdUSer == usuario && z.IdMuestra == muestra).ToList();
                    if (Movimientoslist.Count > 0)
                    {
                        return "No se pudieron eliminar los movimientos asignados para la muestra "+ muestra + " intente nuevamente traer los movimientos.";
                    }
                    else
                    {
                        return "OK";
                    }
                }
                else
                {
                    return "OK";
                }
            }
            catch (Exception ex)
            {
                // The exception text is returned in place of "OK". Callers can only tell success
                // from failure by comparing with "OK".
                return ex.Message;
            }
            finally
            {
                // The connection is closed and disposed on every path, including the early returns
                // and the catch. A full garbage collection is then forced after each call.
                db.Close();
                db.Dispose();
                System.GC.Collect();
            }
        }

        /// <summary>
        /// Borra las categorias de la campaña, la cadena y el local
        /// </summary>
        public string EliminarRegistrosCategorias(int campania, int cadena, int local)
        {
            var db = contexto.CreateDB();
            // This follows the same status-string rule as EliminarRegistrosMovimientos. "OK" is
            // returned when nothing matched or when every match was removed, and any other text is
            // an error message.
            try
            {
                //Borro las categorias dependiendo de la campaña, la cadena y el local
                IList<EntidadRelevaCat2> Categorias = db.Table<EntidadRelevaCat2>().Where(z => z.IdCampaña == campania && z.IdCadena == cadena && z.IdLocal == local).ToList();
                if (Categorias.Count > 0)
                {
                    foreach (var item in Categorias)
                    {
                        db.Delete(item);
                    }

                    //Verifico si pudimos o no eliminar las categorias para el control de borrado
                    IList<EntidadRelevaCat2> Categoriaslist = db.Table<EntidadRelevaCat2>().Where(z => z.IdCampaña == campania && z.IdCadena == cadena && z.IdLocal == local).ToList();
                    if (Categoriaslist.Count > 0)
                    {
                        return "No se pudieron eliminar las categorias, intente nuevamente traer las categorias.";
                    }
                    else
                    {
                        return "OK";
                    }
                }
                else
                {
                    return "OK";
                }
            }
            catch (Exception ex)
            {
                // The exception message is returned as the result, so any value other than "OK"
                // means failure.
                return ex.Message;
            }
            finally
            {
                db.Close();
                db.Dispose();
                System.GC.Collect();
            }
        }
        #endregion

    }


}
