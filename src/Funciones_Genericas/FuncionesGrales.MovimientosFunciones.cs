/*
 * Manages a local database through connections from contexto.CreateDB(). It deletes the stored
 * survey results for one sample, loads downloaded movements into EntidadMovimientos rows, and
 * reads assigned functions. Each method opens its own connection and does its work inside try. Its
 * finally block then closes and disposes that connection and forces a garbage collection, so no
 * connection is shared between calls. Errors come back as return values (a message string, "Error"
 * or null) instead of escaping as exceptions.
 */
using com.dalviren.consumomasivo.Context;
using com.dalviren.consumomasivo.Entidades;
using com.dalviren.consumomasivo.ImportService;
using Java.Lang;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace com.dalviren.consumomasivo.Funciones_Genericas
{
    public partial class FuncionesGrales
    {
        /// <summary>
        /// Returns "OK" when the cleanup succeeds. Otherwise it returns a message naming the
        /// sample, or the exception's message text. Observation rows are only looked at on the path
        /// where result rows for the sample existed and were all deleted. If the sample had no
        /// result rows, its observations are left untouched.
        /// </summary>
        public string EliminarRegistrosBitacora(string muestra)
        {
            var conexion = contexto.CreateDB();

            try
            {
                // Both tables are dropped whole rather than filtered by muestra, so header and
                // detail rows of every sample are removed, not only this one.
                if (ExisteTabla("EntidadEncuestaCabecera"))
                {
                    conexion.CreateCommand("drop table 'EntidadEncuestaCabecera'").ExecuteNonQuery();
                }

                if (ExisteTabla("EntidadEncuestaDetalle"))
                {
                    conexion.CreateCommand("drop table 'EntidadEncuestaDetalle'").ExecuteNonQuery();
                }

                var bitacora = conexion.Table<EntidadEncuestaResultado>()
                                       .Where(z => z.Muestra == muestra)
                                       .ToList();

                if (bitacora.Count > 0)
                {
                    foreach (var item in bitacora) { conexion.Delete(item); }

                    // The query is run again after the deletes to confirm that none of the
                    // sample's rows remain. Any leftover row sends control to the failure message
                    // in the else branch.
                    var bitacora2 = conexion.Table<EntidadEncuestaResultado>()
                                    .Where(z => z.Muestra == muestra)
                                    .ToList();

                    if (bitacora2.Count == 0)
                    {
                        var bitacoraObservaciones = conexion.Table<EntidadEncuestaResultadoObservacion>()
                                                         .Where(z => z.Muestra == muestra)
                                                         .ToList();

                        // With no observations for the sample, the method falls through to "OK".
                        if (bitacoraObservaciones.Count > 0)
                        {
                            foreach (var item in bitacoraObservaciones) { conexion.Delete(item); }

                            var bitacoraObservaciones2 = conexion.Table<EntidadEncuestaResultadoObservacion>()
                                                               .Where(z => z.Muestra == muestra)
                                                               .ToList();

                            if (bitacoraObservaciones2.Count > 0)
                            {
                                return "No se pudieron eliminar las observaciones de las bitacoras asignadas para la muestra " + muestra + " intente nuevamente traer la bitacoras.";
                            }
                        }
                    }
                    else
                    {
                        return "No se pudieron eliminar las bitacoras asignadas para la muestra " + muestra + " intente nuevamente traer la bitacoras.";
                    }
                }

                return "OK";
            }
            catch (System.Exception ex)
            {
                // Any exception, including one from dropping a table, becomes its message text, so
                // callers receive a string on every path.
                return ex.Message;
            }
            finally
            {
                // This runs on every return path, including the early failure messages, so the
                // connection is always closed before the result reaches the caller.
                conexion.Close();
                conexion.Dispose();
                System.GC.Collect();
            }

        }

        #region CargarTablaRelevamiento


        /// <summary>
        /// Builds one EntidadMovimientos row per downloaded movement and inserts it. It returns
        /// "OK" after the loop, or a fixed message for an empty list. Any exception returns
        /// "Error", and that includes a null list, whose Count access throws. No transaction is
        /// opened here, so rows inserted before a failure stay in the table.
        /// </summary>
        public string CargarMovimientosRALLEVAN(List<ImportService.Movimientos> movimientos, string relevamiento)
        {
            var conexion = contexto.CreateDB();
            try
            {
                if (movimientos.Count > 0)
                {
                    conexion.CreateTable<EntidadMovimientos>();

                    foreach (var mov in movimientos)
                    {
                        // IDCADENA, NUMLOCAL and CODIGO_EAN are trimmed, so a null in any of them
                        // throws and the whole load returns "Error". IdUSer and Orden take ID_USER
                        // and ORDEN when relevamiento equals PrimerRelevamiento(), and
                        // ID_USER_2RELEV and ORDEN_2RELEV otherwise. For example, the second
                        // survey round stores that round's user and order. Each new row starts
                        // with EstadoLectura = NoLeido(), an empty CambioCodigo, and "0" for both
                        // Contador and checkMultiMotivo.
                        var movAux = new EntidadMovimientos()
                        {
                            IdRenglon = mov.IDRENGLON,
                            Campania = mov.CAMPANIA,
                            IdMuestra = mov.ID_MUESTRA,
                            IdCadena = mov.IDCADENA.Trim(),
                            NumLocal = mov.NUMLOCAL.Trim(),
                            FechaRelgs1 = mov.FECHA_RELGS1,
                            CodigoEan = mov.CODIGO_EAN.Trim(),
                            Descripcion = mov.DESCRIPCION,
                            Marca = mov.MARCA,
                            IdSubmotivo = mov.ID_SUBMOTIVO,
                            IdMotCadena = mov.ID_MOT_CADENA,
                            IdMotProv = mov.ID_MOT_PROV,
                            IdValido = mov.ID_VALIDO,
                            CodEmpre = mov.CODEMPRE,
                            Estado = mov.ESTADO,
                            Quiebre = mov.QUIEBRE,
                            Lectura = mov.LECTURA,
                            LecturaHora = mov.LECTURA_HORA,
                            Cat1 = mov.CAT1,
                            Cat2 = mov.CAT2,
                            Familia = mov.FAMILIA,
                            SubFamilia = mov.SUBFAMILIA,
                            Stock = mov.STOCK,
                            StockCd = mov.STOCK_CD,
                            Pedido = mov.PEDIDO,
                            Transito = mov.TRANSITO,
                            Cat3 = mov.CAT3,
                            SubCat3 = mov.SUB_CAT3,
                            Categoria = mov.CATEGORIA,
                            Ec = mov.EC,
                            Rol = mov.ROL,
                            Entrega = mov.ENTREGA,
                            CantSugerida = mov.CANT_SUGERIDA,
                            PedidoCd = mov.PEDIDO_CD,
                            PedidoProv = mov.PEDIDO_PROV,
                            Mp = mov.MP,
                            Imagen = mov.IMAGEN,
                            //Agregados Tabla Movimientos
                            IdUSer = relevamiento == PrimerRelevamiento() ? mov.ID_USER.ToString() : mov.ID_USER_2RELEV.ToString(),
                            Orden = relevamiento == PrimerRelevamiento() ? Convert.ToInt32(mov.ORDEN) : Convert.ToInt32(mov.ORDEN_2RELEV),
                            Precio = mov.PRECIO.ToString(),
                            Frente = mov.FRENTE.ToString(),
                            CuasifaltanteRelevado = mov.CUASIFALTANTE_RELEVADO.ToString(),
                            CambioCodigo = string.Empty,
                            EstadoLectura = NoLeido(),
                            Sector = mov.SECTOR,
                            Releva = relevamiento,
                            Contador = "0",
                            Vencimiento = mov.VENCIMIENTO,
                            Lote = mov.LOTE,
                            PLU = mov.PLU,
                            checkMultiMotivo = "0"
                        };

                        // Each row is inserted on its own as soon as it is built.
                        conexion.Insert(movAux);
                    }

                    return "OK";
                }
                else
                {
                    return "Este usuario no tiene movimientos asignados.";
                }

            }
            catch (System.Exception)
            {
                return "Error";
            }
            finally
            {
                conexion.Close();
                conexion.Dispose();
                System.GC.Collect();
            }

        }



        #endregion

        /// <summary>
        /// Returns every function row matching both perfil and campania, or an empty list when none
        /// match. It returns null only when the query throws, so callers must handle both an empty
        /// result and null.
        /// </summary>
        public IList<EntidadFuncionesAsignadas> GetFunciones(string perfil, string campania)
        {
            var lista = new List<EntidadFuncionesAsignadas>();

            var conexion = contexto.CreateDB();
            var funcionesAsignadas = new EntidadFuncionesAsignadas();

            try
            {
                lista = conexion.Table<EntidadFuncionesAsignadas>()
                                .Where(z => z.Perfil == perfil
                                            && z.Campania == campania)
                                .ToList();
                return lista;

            }
            catch (System.Exception)
            {
                return null;
            }
            finally
            {
                conexion.Close();
                conexion.Dispose();
                System.GC.Collect();
            }
        }

        /// <summary>
        /// Looks up a function by Descripcion alone, ignoring profile and campaign, and takes the
        /// first match.
        /// </summary>
        public EntidadFuncionesAsignadas GetFuncionesXPerfilFuncion(string funcion)
        {
            var conexion = contexto.CreateDB();
            var funcionesAsignadas = new EntidadFuncionesAsignadas();

            try
            {
                var aux = conexion.Table<EntidadFuncionesAsignadas>()
                                  .Where(z => z.Descripcion == funcion)
                                  .FirstOrDefault();

                // There are three distinct outcomes: the stored row, a new default
                // EntidadFuncionesAsignadas when nothing matches, or null when the query throws.
                if (aux != null)
                    return aux;
                else
                    return funcionesAsignadas;
            }
            catch (System.Exception)
            {
                return null;
            }
            finally
            {
                conexion.Close();
                conexion.Dispose();
                System.GC.Collect();
            }
        }
    }
}
