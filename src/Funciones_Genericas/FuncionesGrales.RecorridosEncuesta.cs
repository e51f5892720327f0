/*
 * Reads survey and store-route data from a local SQLite database; every method opens its own
 * connection through contexto.CreateDB(), runs one query on one table, and closes, disposes and
 * forces a garbage collection in its finally block, so no connection is shared between calls. The
 * route lookups key relation rows by store id and route date, and the session id one of them
 * returns is the key that GetImagenesRendicionGastoRALLEVAN filters receipt images by. The survey
 * readers filter result rows by sample, provider or survey number, and two checks report whether a
 * matching answer already exists. Failures are handled by group: route lookups return null or an
 * empty string, survey readers rethrow, and the existence checks return false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.dalviren.consumomasivo.Context;
using com.dalviren.consumomasivo.Entidades;
using System.Web.Services;
using SQLite;

namespace com.dalviren.consumomasivo.Funciones_Genericas
{
    public partial class FuncionesGrales
    {
        #region METODOS PARA BSC
        /// <summary>
        /// Returns every receipt image row whose IdSessionTiendaGrupo equals the given id, or null
        /// if the query fails, so callers see null for an error and an empty list for no matches.
        /// </summary>
        public IList<EntidadImagenesRendicionGasto> GetImagenesRendicionGastoRALLEVAN(string idsessiongrupotiendagrupo)
        {
            var db = contexto.CreateDB();
            try
            {
                return db.Table<EntidadImagenesRendicionGasto>().Where(z => z.IdSessionTiendaGrupo == idsessiongrupotiendagrupo).ToList();
            }
            catch (Exception ex)
            {
                return null;
            }
            finally
            {
                db.Close();
                db.Dispose();
                // Runs after every query in this file, forcing a full collection once the
                // connection has been disposed.
                GC.Collect();
            }
        }

        /// <summary>
        /// With no row for the store and date, FirstOrDefault yields null, reading KmEstablecidos
        /// throws NullReferenceException, and the catch turns that into string.Empty.
        /// </summary>
        public string GetKmEstablecidosRALLEVAN(string idtienda, string fecha)
        {
            var db = contexto.CreateDB();
            try
            {
                // When several rows share a store and date, only the first one SQLite returns is
                // used, since the query has no ordering.
                var relaciontiendagrupo = db.Table<EntidadRelacionTiendaGrupo>()
                         .Where(z => z.IdTienda == idtienda && z.FechaAltaRecorrido == fecha).FirstOrDefault();

                return relaciontiendagrupo.KmEstablecidos;
            }
            catch (Exception ex)
            {
                return string.Empty;
            }
            finally
            {
                db.Close();
                db.Dispose();
                GC.Collect();
            }
        }

        /// <summary>
        /// Uses the same store and date lookup as GetKmEstablecidosRALLEVAN but returns the session
        /// id that keys the receipt images.
        /// </summary>
        public string GetIdSessionRelacionTiendaGrupoRALLEVAN(string idtienda, string fecha)
        {
            var db = contexto.CreateDB();
            try
            {
                var relaciontiendagrupo = db.Table<EntidadRelacionTiendaGrupo>()
                         .Where(z => z.IdTienda == idtienda && z.FechaAltaRecorrido == fecha).FirstOrDefault();

                // With no matching row this returns string.Empty, which then matches no receipt
                // images in GetImagenesRendicionGastoRALLEVAN.
                return relaciontiendagrupo.IdSessiontiendaGrupo;
            }
            catch (Exception ex)
            {
                return string.Empty;
            }
            finally
            {
                db.Close();
                db.Dispose();
                GC.Collect();
            }
        }

        /// <summary>
        /// Same lookup again, returning the kilometres travelled instead of the set kilometres; no
        /// row or a failed query gives string.Empty.
        /// </summary>
        public string GetKmRecorridosRALLEVAN(string idtienda, string fecha)
        {
            var db = contexto.CreateDB();
            try
            {
                var relaciontiendagrupo = db.Table<EntidadRelacionTiendaGrupo>()
                         .Where(z => z.IdTienda == idtienda && z.FechaAltaRecorrido == fecha).FirstOrDefault();

                return relaciontiendagrupo.KmRecorridos;
            }
            catch (Exception ex)
            {
                return string.Empty;
            }
            finally
            {
                db.Close();
                db.Dispose();
                GC.Collect();
            }
        }


        #endregion

     

        #region Metodos | ENCUESTA  


       



        /// <summary>
        /// Loads the whole detail table with no filter; unlike the route lookups, a failure is
        /// rethrown after the finally block closes the connection.
        /// </summary>
        public IList<EntidadEncuestaDetalle> GetEncuestaDetalle()
        {
            var db = contexto.CreateDB();

            try
            {
                return db.Table<EntidadEncuestaDetalle>().ToList();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                db.Close();
                db.Dispose();
                GC.Collect();
            }
        }
        /// <summary>
        /// Both the sample and the provider id must match exactly; an empty list means no answers
        /// for that pair.
        /// </summary>
        public IList<EntidadEncuestaResultado> GetBitacoraResultadoXMuestraProveedor(string muestra, string proveedor)
        {
            var db = contexto.CreateDB();
            try
            {
                return db.Table<EntidadEncuestaResultado>().Where(z => z.Muestra == muestra && z.IdProveedor == proveedor).ToList();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                db.Close();
                db.Dispose();
                GC.Collect();
            }
        }
        public IList<EntidadEncuestaResultado> GetBitacoraResultadoXMuestra(string muestra)
        {
            var db = contexto.CreateDB();
            try
            {
                return db.Table<EntidadEncuestaResultado>().Where(z => z.Muestra == muestra).ToList();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                db.Close();
                db.Dispose();
                GC.Collect();
            }
        }
     
        /// <summary>
        /// Filters on the upper-case MUESTRA column of the general-observation table.
        /// </summary>
        public IList<EntidadObservacionGralProveedor> GetObservacionGralProveedor(string muestra)
        {
            var db = contexto.CreateDB();
            try
            {
                return db.Table<EntidadObservacionGralProveedor>().Where(z => z.MUESTRA == muestra).ToList();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                db.Close();
                db.Dispose();
                GC.Collect();
            }
        }
        /// <summary>
        /// Rows must match both the survey number and the sample.
        /// </summary>
        public IList<EntidadEncuestaResultado> GetBitacoraResultadoXEncuesta(string encuesta, string muestra)
        {
            var db = contexto.CreateDB();
            try
            {
                return db.Table<EntidadEncuestaResultado>().Where(z => z.NroEncuesta == encuesta && z.Muestra == muestra).ToList();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                db.Close();
                db.Dispose();
                GC.Collect();
            }
        }
        public IList<EntidadEncuestaDetalle> GetEncuestaDetallexId(int id)
        {
            var db = contexto.CreateDB();

            try
            {
                // Keeps only the detail rows belonging to the survey with this numeric id.
                var listaderespuestasxencuesta = db.Table<EntidadEncuestaDetalle>().Where(z => z.IdEncuesta == id).ToList();
                var listaderespuestasOrdenadaspor_IdEncuesta = listaderespuestasxencuesta.OrderBy(x => x.IdEncuesta).ToList();
                return listaderespuestasOrdenadaspor_IdEncuesta;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                db.Close();
                db.Dispose();
                GC.Collect();
            }
        }
        /// <summary>
        /// True when at least one result row matches the sample, detail id, survey id and provider
        /// code together; false when none match or the query fails.
        /// </summary>
        public bool ObtenerIdRespuestaBitacora(string muestra, string objProveedor, string idDetalle, string idEncuesta)
        {
            // As in the other readers, the finally block closes and disposes this connection.
            var db = contexto.CreateDB();
            // The provider code is the text before the first '-', trimmed: "P01 - Norte" gives
            // "P01", and a string with no '-' is used whole. This parse runs outside the try, so a
            // null argument throws to the caller instead of returning false.
            var proveedor = objProveedor.Split('-')[0].Trim();
            try
            {
                var cantidadderespuestas = db.Table<EntidadEncuestaResultado>().Where(z => (z.Muestra == muestra && z.IdEncDetalle == idDetalle && z.IdEncuesta == idEncuesta && z.IdProveedor == proveedor)).Count();
                if (cantidadderespuestas > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // A failed query is reported the same as no matching answer.
                return false;
            }
            finally
            {
                db.Close();
                db.Dispose();
                GC.Collect();
            }
        }
        public bool ObtenerIdRespuestaEncuesta(string muestra, string objEncuesta, string idDetalle, string idEncuesta)
        {
            // This connection is also closed in the finally block, as in ObtenerIdRespuestaBitacora.
            var db = contexto.CreateDB();
            // The survey number is the text between the first and second '.', trimmed: "Encuesta.
            // 12" gives "12", "3.2.1" gives "2". With no '.' index 1 does not exist, and since
            // this is outside the try the exception reaches the caller.
            var encuesta = objEncuesta.Split('.')[1].Trim();
            try
            {
                // Same check as ObtenerIdRespuestaBitacora, but matching on the survey number
                // instead of the provider id.
                var cantidadderespuestas = db.Table<EntidadEncuestaResultado>().Where(z => (z.Muestra == muestra && z.IdEncDetalle == idDetalle && z.IdEncuesta == idEncuesta && z.NroEncuesta == encuesta)).Count();
                if (cantidadderespuestas > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                return false;
            }
            finally
            {
                db.Close();
                db.Dispose();
                GC.Collect();
            }
        }
     
     
     
        #endregion
    }
}
