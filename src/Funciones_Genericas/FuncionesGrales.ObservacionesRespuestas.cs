/*
 * Reads and writes observations, amounts and survey answers in a local SQLite database through
 * sqlite-net tables. Every method opens its own connection with contexto.CreateDB, looks up a row
 * by key, then updates it, inserts one or returns a field. Each method closes and disposes the
 * connection in finally. Save methods report "OK" or an error text instead of throwing. Read
 * methods fall back to null, an empty string or false. The two answer-saving methods also call
 * GetCronogramaPorMuestra to fill the chain, campaign and store columns of new rows.
 */
using Android.Telephony;
using com.dalviren.consumomasivo.Context;
using com.dalviren.consumomasivo.Entidades;
using System;
using System.Linq;

using Android.Content;
using SQLite;
using Android.OS;
using Java.Lang;
using System.Runtime;

namespace com.dalviren.consumomasivo.Funciones_Genericas
{
    public partial class FuncionesGrales
    {
        /// <summary>
        /// Sets Importe on the first EntidadImagenesRendicionGasto row whose NombreFile equals
        /// nombrearchivo. It never inserts. With no match it returns the fixed message, on an
        /// exception it returns that exception's text, and otherwise it returns "OK".
        /// </summary>
        public string GuardarTicket(string importe, string nombrearchivo)
        {
            // CreateDB runs before the try, so an error while opening the connection reaches the
            // caller as an exception rather than as a returned message.
            var db = contexto.CreateDB();
            try
            {
                var tableInfo = db.GetTableInfo("EntidadImagenesRendicionGasto");
                TableQuery<EntidadImagenesRendicionGasto> table = db.Table<EntidadImagenesRendicionGasto>();

                // If several rows share the file name, only the first one returned is changed.
                var query = table.Where(z => z.NombreFile == nombrearchivo).FirstOrDefault();
                if (query != null)
                {
                    query.Importe = importe;
                    db.Update(query);
                }
                else
                {
                    return "No se especifico el nombre del archivo.";
                }
                return "OK";
            }
            catch (System.Exception ex)
            {
                return ex.Message;
            }
            finally
            {
                // The finally block also runs on the early "No se especifico" return and on the
                // catch path, so the connection is closed before any result string reaches the
                // caller.
                db.Close();
                db.Dispose();
                System.GC.Collect();
            }
        }

        /// <summary>
        /// Unlike GuardarTicket, this writes the same observation and amount to every row that
        /// shares the session id. When no row matches, it still returns "OK" and nothing is
        /// written.
        /// </summary>
        public string GuardarObservacionRendicionGasto(string observacion, string importevarios,string idsessionrelacion)
        {
            var db = contexto.CreateDB();
            try
            {
                var tableInfo = db.GetTableInfo("EntidadRelacionTiendaGrupo");
                TableQuery<EntidadRelacionTiendaGrupo> table = db.Table<EntidadRelacionTiendaGrupo>();

                // ToList loads all matches first, and each row is then saved by its own Update
                // call. An exception partway through leaves the earlier rows already changed while
                // the method returns the error text.
                var query = table.Where(z => z.IdSessiontiendaGrupo == idsessionrelacion).ToList();
                foreach(var item in query)
                {
                    item.Observacion = observacion;
                    item.ImporteVarios = importevarios;
                    db.Update(item);
                }
                return "OK";
            }
            catch (System.Exception ex)
            {
                return ex.Message;
            }
            finally
            {
                db.Close();
                db.Dispose();
                System.GC.Collect();
            }
        }

        /// <summary>
        /// Returns the first row for the session id. It returns null both when nothing matches and
        /// when the query throws, so a caller cannot tell the two cases apart.
        /// </summary>
        public EntidadRelacionTiendaGrupo GetObservacionRendicionGasto(string idsessionrelacion)
        {
            var db = contexto.CreateDB();
            try
            {
                var tableInfo = db.GetTableInfo("EntidadRelacionTiendaGrupo");
                TableQuery<EntidadRelacionTiendaGrupo> table = db.Table<EntidadRelacionTiendaGrupo>();
                return table.Where(z => z.IdSessiontiendaGrupo == idsessionrelacion).FirstOrDefault();
            }
            catch (System.Exception ex)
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
        /// Works the same way as GuardarTicket, but on EntidadImagenes: it sets Observacion on the
        /// first row with the given file name and never inserts.
        /// </summary>
        public string GuardarObservacion(string observacion, string nombrearchivo)
        {
            var db = contexto.CreateDB();
            try
            {
                var tableInfo = db.GetTableInfo("EntidadImagenes");
                TableQuery<EntidadImagenes> table = db.Table<EntidadImagenes>();

                var query = table.Where(z => z.NombreFile == nombrearchivo).FirstOrDefault();
                if (query != null)
                {
                    query.Observacion = observacion;
                    db.Update(query);
                }
                else
                {
                    return "No se especifico el nombre del archivo.";
                }
                return "OK";
            }
            catch (System.Exception ex)
            {
                return ex.Message;
            }
            finally
            {
                db.Close();
                db.Dispose();
                System.GC.Collect();
            }
        }


        /// <summary>
        /// Upserts one observation per sample and supplier pair. A matching row gets a new
        /// DESCRIPCION; otherwise a new row is inserted with all three values.
        /// </summary>
        public string GuardarObservacionGralProveedor(string muestra, string proveedor, string descripcion)
        {
            var db = contexto.CreateDB();
            try
            {
                // The supplier is trimmed before both the lookup and the insert, so " 12 - ACME "
                // and "12 - ACME" reach the same row. A null supplier throws here, and the caller
                // receives that exception's message.
                proveedor = proveedor.Trim();

                var tableInfo = db.GetTableInfo("EntidadObservacionGralProveedor");
                TableQuery<EntidadObservacionGralProveedor> table = db.Table<EntidadObservacionGralProveedor>();

                // Only the supplier is trimmed; muestra must match exactly as it is passed in.
                var query = table.Where(z => z.MUESTRA == muestra && z.PROVEEDOR == proveedor).FirstOrDefault();
                if (query != null)
                {
                    query.DESCRIPCION = descripcion;
                    db.Update(query);
                }
                else
                {
                    var entidad = new EntidadObservacionGralProveedor
                    {
                        MUESTRA = muestra,
                        PROVEEDOR = proveedor,
                        DESCRIPCION = descripcion
                    };
                    db.Insert(entidad);
                }
                return "OK";
            }
            catch (System.Exception ex)
            {
                return ex.Message;
            }
            finally
            {
                db.Close();
                db.Dispose();
                System.GC.Collect();
            }
        }

        /// <summary>
        /// Uses the same trimmed key as GuardarObservacionGralProveedor, so it finds rows saved
        /// there. It returns an empty string when no row exists or an exception occurs, and returns
        /// whatever DESCRIPCION holds when a row matches.
        /// </summary>
        public string GetObservacionGralProveedor(string muestra, string proveedor)
        {
            var db = contexto.CreateDB();
            try
            {
                proveedor = proveedor.Trim();
                var tableInfo = db.GetTableInfo("EntidadObservacionGralProveedor");
                TableQuery<EntidadObservacionGralProveedor> table = db.Table<EntidadObservacionGralProveedor>();

                var query = table.Where(z => z.MUESTRA == muestra && z.PROVEEDOR == proveedor).FirstOrDefault();

                return query==null?string.Empty:query.DESCRIPCION;
            }
            catch (System.Exception ex)
            {
                return string.Empty;
            }
            finally
            {
                db.Close();
                db.Dispose();
                System.GC.Collect();
            }
        }


        /// <summary>
        /// Upserts an answer keyed on sample, header id (stored as IdEncuesta) and supplier code.
        /// An existing row only gets its IdEncDetalle replaced.
        /// </summary>
        public string GuardarRespuestaBitacora(string idDBitacoraDetalle, string muestra, string idBitacoraCabecera, string proveedor)
        {
            var db = contexto.CreateDB();
            EntidadEncuestaResultado query = new EntidadEncuestaResultado();
            try
            {
                var lista = db.Table<EntidadEncuestaResultado>().ToList();
                var bProveedor = string.Empty;
                // The supplier code is the trimmed text before the first '-', so "15 - Norte"
                // becomes "15". Text without a '-' is used whole after trimming.
                bProveedor = proveedor.Split('-')[0].Trim();

                var table = db.Table<EntidadEncuestaResultado>();
                query = table.Where(z => z.Muestra == muestra && z.IdEncuesta == idBitacoraCabecera && z.IdProveedor==bProveedor).FirstOrDefault();

                // This is fetched before the branch, but only the insert branch uses it, copying
                // IdCadena, Campania and IdLocaL onto the new row. A null result here would make
                // that branch throw, and the catch would return the message with nothing inserted.
                var entidad = GetCronogramaPorMuestra(muestra);
                
                if (query != null)
                {
                    query.IdEncDetalle = idDBitacoraDetalle;
                    db.Update(query);
                }
                else
                {

                    var entidadEnc = new EntidadEncuestaResultado
                    {
                        Muestra = muestra,
                        IdEncuesta = idBitacoraCabecera,
                        IdEncDetalle = idDBitacoraDetalle,
                        IdCadena = entidad.IdCadena,
                        IdCampaña = entidad.Campania,
                        IdLocal = entidad.IdLocaL,
                        IdProveedor = bProveedor
                    };
                    db.Insert(entidadEnc);
                }
                return "OK";
            }
            catch (System.Exception ex)
            {
                return ex.Message;
            }
            finally
            {
                db.Close();
                db.Dispose();
                System.GC.Collect();
            }
        }

        /// <summary>
        /// Mirrors GuardarRespuestaBitacora, except that it keys on the survey number instead of
        /// the supplier. New rows here leave IdProveedor unset, and new bitacora rows leave
        /// NroEncuesta unset.
        /// </summary>
        public string GuardarRespuestaEncuesta(string idDEncuestaDetalle, string muestra, string idEncuestaCabecera, string encuesta)
        {
            var db = contexto.CreateDB();
            EntidadEncuestaResultado query = new EntidadEncuestaResultado();
            try
            {
                var lista = db.Table<EntidadEncuestaResultado>().ToList();
                var bEncuesta = string.Empty;
                
                // The survey number is the trimmed text between the first and second '.', so
                // "Encuesta. 3" becomes "3". Text without a '.' has no element at index 1 and
                // throws; the catch returns that message and nothing is saved.
                bEncuesta = encuesta.Split('.')[1].Trim();

                var table = db.Table<EntidadEncuestaResultado>();
                // Matching needs all three values to be equal, so the same sample and header with
                // a different survey number produces a separate row.
                query = table.Where(z => z.Muestra == muestra && z.IdEncuesta == idEncuestaCabecera && z.NroEncuesta==bEncuesta).FirstOrDefault();

                var entidad = GetCronogramaPorMuestra(muestra);
                
                if (query != null)
                {
                    query.IdEncDetalle = idDEncuestaDetalle;
                    db.Update(query);
                }
                else
                {

                    var entidadEnc = new EntidadEncuestaResultado
                    {
                        Muestra = muestra,
                        IdEncuesta = idEncuestaCabecera,
                        IdEncDetalle = idDEncuestaDetalle,
                        IdCadena = entidad.IdCadena,
                        IdCampaña = entidad.Campania,
                        IdLocal = entidad.IdLocaL,
                        NroEncuesta= bEncuesta
                    };
                    db.Insert(entidadEnc);
                }
                return "OK";
            }
            catch (System.Exception ex)
            {
                return ex.Message;
            }
            finally
            {
                db.Close();
                db.Dispose();
                System.GC.Collect();
            }
        }


        /// <summary>
        /// Returns true only when a motivo row has this ID_SUBMOTIVO and CANTIDAD equal to true. A
        /// missing row and an exception both give false.
        /// </summary>
        public bool VerificarCantidadMotivo(string vMotivo)
        {
            var db = contexto.CreateDB();
            try
            {
                TableQuery<EntidadMotivos> table = db.Table<EntidadMotivos>();
                var query = table.Where(z => z.ID_SUBMOTIVO == vMotivo && z.CANTIDAD.Equals(true)).FirstOrDefault();
                if (query != null)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                return false;
            }
            finally
            {
                db.Close();
                db.Dispose();
                System.GC.Collect();
            }
        }

        /// <summary>
        /// Returns ENTERO from the first motivo with this ID_SUBMOTIVO. A missing row, a null
        /// ENTERO and an exception all produce an empty string, so callers see a single "no value"
        /// result for all three.
        /// </summary>
        public string GetEnteroMotivo(string vMotivo)
        {
            var db = contexto.CreateDB();
            try
            {
                TableQuery<EntidadMotivos> table = db.Table<EntidadMotivos>();
                var query = table.Where(z => z.ID_SUBMOTIVO == vMotivo).FirstOrDefault();
                if (query != null)
                {
                    if (query.ENTERO != null)
                    {
                        return query.ENTERO;
                    }
                    return string.Empty;
                }
                else
                {
                    return string.Empty;
                }
            }
            catch (System.Exception ex)
            {
                return string.Empty;
            }
            finally
            {
                db.Close();
                db.Dispose();
                System.GC.Collect();
            }
        }
    }
}
