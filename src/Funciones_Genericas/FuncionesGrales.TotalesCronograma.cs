/*
 * Count, look up and update rows in the local SQLite store by sample and status code, each call
 * opening its own connection from contexto.CreateDB() and closing and disposing it in a finally
 * block. The counting methods read the status codes from helper methods, filter EntidadMovimientos
 * or EntidadRelevaCat2 rows with sqlite-net LINQ, load the matches into a list and return its
 * length. The two Aceptar methods edit one movement row and report the outcome as a string ("OK"
 * or a message) instead of throwing. The only shared state is contexto.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Web.Services;
using com.dalviren.consumomasivo.Entidades;
using SQLite;
using com.dalviren.consumomasivo.Context;

namespace com.dalviren.consumomasivo.Funciones_Genericas
{
    public partial class FuncionesGrales
    {
        /// <summary>
        /// Counts the movement rows of a sample whose EstadoPrecio equals the code returned by
        /// Precio().
        /// </summary>
        public int GetTotalesMovimientoxPrecio(string muestra)
        {
            SQLiteConnection db = contexto.CreateDB();
            List<EntidadMovimientos> resultado = null;
            // The code is read once before the query, so the lambda compares against a plain local
            // string.
            string vPrecio = Precio();
            try
            {
                // All matching rows are loaded into memory and the count is taken from the list,
                // not as a SQL COUNT.
                resultado = (from z in db.Table<EntidadMovimientos>()
                             where z.IdMuestra == muestra
                                  && z.EstadoPrecio == vPrecio
                             select z).ToList();
                if (resultado != null)
                {
                    return resultado.Count();
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                // The finally block runs on every exit, including the return inside try and a
                // rethrow, so the per-call connection is always closed and disposed.
                db.Close();
                db.Dispose();
                GC.Collect();
            }
            // Reached only when the query result is null.
            return 0;
        }

        /// <summary>
        /// Same counting as the price version, but matches EstadoFrenteProducto against the code
        /// from FrenteProducto().
        /// </summary>
        public int GetTotalesMovimientoxFrente(string muestra)
        {
            SQLiteConnection db = contexto.CreateDB();
            List<EntidadMovimientos> resultado = null;
            string vFrente = FrenteProducto();
            try
            {
                resultado = (from z in db.Table<EntidadMovimientos>()
                             where z.IdMuestra == muestra
                                  && z.EstadoFrenteProducto == vFrente
                             select z).ToList();
                if (resultado != null)
                {
                    return resultado.Count();
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                db.Close();
                db.Dispose();
                GC.Collect();
            }
            return 0;
        }  

        /// <summary>
        /// A row is counted once if any one of its three status fields matches, e.g. a row with
        /// only EstadoPrecio matching adds 1, and so does a row matching all three.
        /// </summary>
        public int GetTotalesMovimientoxCantidadFrentePrecio(string muestra, string busqueda)
        {
            SQLiteConnection db = contexto.CreateDB();
            List<EntidadMovimientos> resultado = null;
            string vCantidad = Cuasifaltante();
            string vPrecio = Precio();
            string vFrente = FrenteProducto();
            try
            {
                // An empty search string means no text filter; any other value also requires
                // Descripcion to contain it.
                if (busqueda != string.Empty)
                {
                    resultado = (from z in db.Table<EntidadMovimientos>()
                                 where z.IdMuestra == muestra
                                     && (z.EstadoCuasifaltante == vCantidad || z.EstadoPrecio == vPrecio || z.EstadoFrenteProducto == vFrente)
                                     && z.Descripcion.Contains(busqueda)
                                 select z).ToList();
                }
                else
                {
                    resultado = (from z in db.Table<EntidadMovimientos>()
                                 where z.IdMuestra == muestra
                                     && (z.EstadoCuasifaltante == vCantidad || z.EstadoPrecio == vPrecio || z.EstadoFrenteProducto == vFrente)
                                 select z).ToList();
                }
                if (resultado != null)
                {
                    return resultado.Count();
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                db.Close();
                db.Dispose();
                GC.Collect();
            }
            return 0;
        }

        /// <summary>
        /// Counts EntidadRelevaCat2 rows for the chain and local of the given schedule entry,
        /// optionally narrowed by a substring of Cat2; a null entry gives 0.
        /// </summary>
        public int GetTotalesxCategoria(EntidadCronograma eCronograma, string busqueda)
        {
            SQLiteConnection db = contexto.CreateDB();
            List<EntidadRelevaCat2> resultado = null;
            // The ids are converted to int so they can be compared with the int columns;
            // Convert.ToInt32 turns a null value into 0.
            int idLocal = eCronograma != null ? Convert.ToInt32(eCronograma.IdLocaL) : 0;
            int idCadena = eCronograma != null ? Convert.ToInt32(eCronograma.IdCadena) : 0;
            try
            {
                if (eCronograma != null)
                {
                    if (busqueda != string.Empty)
                    {
                        // If the table does not exist, resultado stays null and the method returns
                        // 0 rather than failing on a missing table.
                        if (ExisteTabla("EntidadRelevaCat2"))
                        {
                            TableQuery<EntidadRelevaCat2> resultadoConsulta = db.Table<EntidadRelevaCat2>();
                            resultadoConsulta = resultadoConsulta.Where(z => z.IdCadena == idCadena && z.IdLocal == idLocal && z.Cat2.Contains(busqueda));
                            // The ordering by Orden has no effect on the count returned.
                            resultado = resultadoConsulta.OrderBy(z => z.Orden).ToList();
                        }
                    }
                    else
                    {
                        if (ExisteTabla("EntidadRelevaCat2"))
                        {
                            TableQuery<EntidadRelevaCat2> resultadoConsulta = db.Table<EntidadRelevaCat2>();
                            resultadoConsulta = resultadoConsulta.Where(z => z.IdCadena == idCadena && z.IdLocal == idLocal);
                            resultado = resultadoConsulta.OrderBy(z => z.Orden).ToList();
                        }
                    }
                    if (resultado != null)
                    {
                        return resultado.Count();
                    }
                    return 0;
                }
                return 0;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                db.Close();
                db.Dispose();
                GC.Collect();
            }
        }

        /// <summary>
        /// Returns the first schedule entry whose Muestra equals vMuestra, or null; errors are
        /// rethrown after the connection is closed.
        /// </summary>
        public EntidadCronograma GetCronogramaPorMuestra(string vMuestra)
        {
            SQLiteConnection db = contexto.CreateDB();
            EntidadCronograma resultado = null;

            try
            {
                resultado = (from z in db.Table<EntidadCronograma>()
                             where z.Muestra == vMuestra
                             select z).FirstOrDefault();
                if (resultado != null)
                {
                    return resultado;
                }
                else
                {
                    return null;
                }
            }
            catch 
            {
                throw;
            }
            finally
            {
                db.Close();
                db.Dispose();
                GC.Collect();
            }
        }


        /// <summary>
        /// Returns the total number of schedule rows, or -1 on any exception, so callers can tell a
        /// failure apart from an empty table (0).
        /// </summary>
        public int GetCronogramas()
        {
            SQLiteConnection db = contexto.CreateDB();
            try
            {
              
                int totalRegistros = db.Table<EntidadCronograma>().Count();

                return totalRegistros;
            }
            catch 
            {
                return -1;
            }
            finally
            {
                db.Close();
                db.Dispose();
                GC.Collect();
            }
        }

        /// <summary>
        /// Records a replacement code for a sample's product: CodigoEan stays as the old code and
        /// the new code goes into CambioCodigo.
        /// </summary>
        public string AceptarCambioCodigo(string gtinNuevo, string gtinold, string muestra, string Relevamiento)
        {
            SQLiteConnection db = contexto.CreateDB();            
            try
            {
                // An empty new code is rejected before the database is queried.
                if (gtinNuevo != string.Empty)
                {
                    EntidadMovimientos resultado = db.Table<EntidadMovimientos>().Where(z => z.IdMuestra == muestra
                        && z.CodigoEan == gtinold).FirstOrDefault();
                    if (resultado != null)
                    {
                        ClearValores(resultado);
                        resultado.CambioCodigo = gtinNuevo;
                        // A Quiebre equal to QuiebreCuasifaltante() is kept; any other value
                        // becomes QuiebreNo().
                        resultado.Quiebre = resultado.Quiebre == QuiebreCuasifaltante() ? resultado.Quiebre : QuiebreNo();
                        // Likewise, a read state of Cuasifaltante() is preserved and every other
                        // state becomes Leido().
                        resultado.EstadoLectura = resultado.EstadoLectura == Cuasifaltante() ? Cuasifaltante() : Leido();
                        // Reading time is stored as zero-padded 24-hour "HH:mm", e.g. 9:05 becomes
                        // "09:05"; hour and minute come from one clock read.
                        resultado.LecturaHora = System.DateTime.Now.ToString("HH':'mm");

                        // sqlite-net Update writes the row back, matched by its primary key.
                        db.Update(resultado);

                        return "OK";
                    }
                    else
                    {
                        return "No existe el Gtin en el maestro.";
                    }
                }
                else
                {
                    return "Debe ingresar un Gtin Nuevo para hacer el cambio de Gtin.";
                }
            }
            catch (Exception ex)
            {
                // Exceptions are returned as their message text, so callers must compare the
                // result with "OK" to detect success.
                return ex.Message;
            }
            finally
            {
                db.Close();
                db.Dispose();
                GC.Collect();
            }
        }

        /// <summary>
        /// Applies a missing-product reason to the first movement row of the sample with the given
        /// code; the reason's leading code decides whether a quantity is mandatory.
        /// </summary>
        public string AceptarFaltante(string gtin, string muestra, object motivo, string cantidad, string Relevamiento)
        {
            SQLiteConnection db = contexto.CreateDB();
            try
            {
                if (motivo.ToString() != string.Empty)
                {
                    // The reason text is split on '-' and its first part, trimmed, is the code
                    // checked, e.g. "12 - Roto" is checked as "12".
                    string[] partesMotivo = (motivo.ToString().Split('-'));
                    bool requiereCantidad = VerificarCantidadMotivo(partesMotivo[0].Trim());
                    EntidadMovimientos resultado = db.Table<EntidadMovimientos>().Where(z => z.IdMuestra == muestra
                        && z.CodigoEan == gtin).FirstOrDefault();
                    if (resultado != null)
                    {
                        // ClearValores runs on the loaded row before the quantity check, and the
                        // row is not written back in this method; any saving is left to
                        // ActualizarMotivo.
                        ClearValores(resultado);
                        if (requiereCantidad)
                        { 
                            // A quantity is demanded only when VerificarCantidadMotivo returned
                            // true; null and empty are both treated as missing.
                            if (cantidad == null || cantidad == string.Empty)
                            {
                                return "El motivo requiere una cantidad.";
                            }
                        }
                        // With checkMultiMotivo equal to "1", the multi-reason path is used and
                        // the sample's reason check marks are cleared afterwards; any other value
                        // takes the single-reason path.
                        if(resultado.checkMultiMotivo=="1")
                        {                            
                            ActualizarMotivo(resultado, partesMotivo, requiereCantidad, true, cantidad);
                            ClearChkMotivos(muestra);
                        }
                        else
                            {
                                ActualizarMotivo(resultado, partesMotivo, requiereCantidad, false, cantidad);
                            }
                        return "OK";
                    }
                    else
                    {
                        return "No existe el Gtin en el maestro.";
                    }
                }
                else
                {
                    return "Debe ingresar un motivo.";
                }
            }
            catch (Exception ex)
            {
                // As in AceptarCambioCodigo, failures come back as the exception message instead
                // of being thrown.
                return ex.Message;
            }
            finally
            {
                db.Close();
                db.Dispose();
                GC.Collect();
            }
        }

    }    
}
