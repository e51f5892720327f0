/*
 * Reads and updates local database tables for survey completion, store lists, expense-report state
 * and expense-report ticket images. Every method except ExisteEncuesta opens its own context from
 * contexto.CreateDB(). In its finally block it closes and disposes that context and forces a
 * garbage collection, so no connection is shared between calls. GetCantidadEncuestasXLocal loads a
 * sample's answer rows and asks ExisteEncuesta about each survey number. The RALLEVAN methods
 * build "id - name" strings for pickers, read or mark a store's expense-report state by store id
 * and date, and fetch, count or delete images by session id. The catching methods turn failures
 * into null, an empty string, zero or the exception text, except the state update, which rethrows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.dalviren.consumomasivo.Entidades;
using com.dalviren.consumomasivo.Context;

namespace com.dalviren.consumomasivo.Funciones_Genericas
{
    public partial class FuncionesGrales
    {
        /// <summary>
        /// Returns a label for each survey from 1 to cantidadEncuestaXLocal that lacks a complete
        /// set of answers. With 3 surveys and 10 questions, where only survey 2 has 10 rows, the
        /// result is "Encuesta Nro. 1" and "Encuesta Nro. 3". It returns null both for a count of
        /// zero or less and on any error, so callers must tell null apart from an empty list, which
        /// means every survey is complete.
        /// </summary>
        public List<string> GetCantidadEncuestasXLocal(EntidadCronograma cronograma, int cantidadPreguntasTotales, int cantidadEncuestaXLocal)
        {
            var context = contexto.CreateDB();
            try
            {
                // The query runs before the count check, so a non-positive count still reads the
                // table. The ordering does not affect the result, because ExisteEncuesta regroups
                // the rows.
                var result = context.Table<EntidadEncuestaResultado>().Where(m => m.Muestra == cronograma.Muestra).OrderBy(d => d.NroEncuesta).ToList();
                List<string> lstEncuestasantiguas = new List<string>();

                if (cantidadEncuestaXLocal <= 0)
                {
                    return null;
                }

                for (int i = 1; i <= cantidadEncuestaXLocal; i++)
                {
                    // ExisteEncuesta regroups the whole list on each call, so the work grows with
                    // the number of surveys times the number of rows.
                    if (ExisteEncuesta(i, result, cantidadPreguntasTotales) == false)
                    {
                        lstEncuestasantiguas.Add("Encuesta Nro. " + i);
                    }
                }

                return lstEncuestasantiguas;
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                context.Close();
                context.Dispose();
                System.GC.Collect();
            }
        }

        /// <summary>
        /// Groups the rows by NroEncuesta and returns true only when the group for the given survey
        /// has exactly cantidadPreguntasTotales rows. Surplus rows count as incomplete, just like
        /// missing rows. It has no catch, so a NroEncuesta that Convert.ToInt32 cannot convert
        /// throws, and GetCantidadEncuestasXLocal then returns null.
        /// </summary>
        public Boolean ExisteEncuesta(int encuesta, IList<EntidadEncuestaResultado> lstencuestatotal, int cantidadPreguntasTotales)
        {
            var querry = (from p in lstencuestatotal
                          group p by new { p.NroEncuesta } into g
                          select new
                          {
                              id = g.Key,
                              total = g.Count()
                          }).ToList();


            foreach (var item in querry)
            {
                if (Convert.ToInt32(item.id.NroEncuesta) == encuesta && cantidadPreguntasTotales == item.total)
                {
                    return true;
                }
            }
            return false;
        }

        public EntidadLocal GetLocal(int numlocal)
        {
            var context = contexto.CreateDB();
            try
            {
                // Returns null both when no row has this IDRENGLON and when the query fails.
                return context.Table<EntidadLocal>().Where(z => z.IDRENGLON == numlocal).FirstOrDefault();
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                context.Close();
                context.Dispose();
                System.GC.Collect();
            }
        }

        #region RALLEVAN
        
        /// <summary>
        /// Lists the chains or providers of this profile and user that have at least one movement
        /// in the sample, formatted as "idCliente - Nombre", in name order.
        /// </summary>
        public List<string> GetCadenaProveedorRALLEVAN(int perfil, string muestra, string usuario)
        {
            List<string> lstPE = new List<string>();
            var context = contexto.CreateDB();

            try
            {
                var res = context.Table<EntidadMovimientos>().Where(m => m.IdMuestra == muestra).ToList();
                // The join yields the same provider object once per matching movement. A provider
                // with three movements appears three times, and Distinct collapses the repeats.
                var result2 = (from t1 in context.Table<EntidadCadenaProveedor>().Where(z => z.Perfil == perfil && z.usuarioLogeado == usuario).OrderBy(z => z.Nombre)
                              join t2 in res on t1.idCliente equals t2.CodEmpre
                              select t1).Distinct().ToList();
               

                foreach (var per in result2)
                {
                    lstPE.Add(per.idCliente + " - " + per.Nombre);
                }

                return lstPE;
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                context.Close();
                context.Dispose();
                System.GC.Collect();
            }
        }

        /// <summary>
        /// Matches FechaAltaRecorrido by exact string equality, so fecha must use the same format
        /// as the stored value. A null DesTienda makes ToUpper throw, and the whole list becomes
        /// null.
        /// </summary>
        public List<string> GetTiendasRALLEVAN(string fecha)
        {
            List<string> lsttiendas = new List<string>();
            var context = contexto.CreateDB();

            try
            {
                var result = context.Table<EntidadRelacionTiendaGrupo>().Where(l => l.FechaAltaRecorrido == fecha).OrderBy(z => z.DesTienda).ToList();

                foreach(var tienda in result)
                {
                    lsttiendas.Add(tienda.IdTienda + " - " + tienda.DesTienda.ToUpper());
                }

                return lsttiendas;
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                context.Close();
                context.Dispose();
                System.GC.Collect();
            }
        }

        public string GetEstadoRendicionGastoRALLEVAN(string idtienda, string fecha)
        {
            var context = contexto.CreateDB();
            try
            {
                // When no row matches, result is null, reading Estado throws, and the catch
                // returns String.Empty. A missing row therefore looks the same as a failed query.
                var result = context.Table<EntidadRelacionTiendaGrupo>().Where(z => z.IdTienda == idtienda && z.FechaAltaRecorrido == fecha).FirstOrDefault();
                return result.Estado;
            }
            catch (Exception)
            {
                return String.Empty;
            }
            finally
            {
                context.Close();
                context.Dispose();
                System.GC.Collect();
            }
        }

        /// <summary>
        /// Marks the first row for this store and date with Estado_RG_Enviado() and saves it. It
        /// does nothing when no row matches. Errors are rethrown after the finally block has closed
        /// the context.
        /// </summary>
        public void ActualizarEstadoRendicionGastoRALLEVAN(string idtienda, String fecha)
        {
            var context = contexto.CreateDB();
            try
            {
                var result = context.Table<EntidadRelacionTiendaGrupo>().Where(z => z.IdTienda == idtienda && z.FechaAltaRecorrido == fecha).FirstOrDefault();
                if (result != null)
                {
                    result.Estado = Estado_RG_Enviado();
                    context.Update(result);
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                context.Close();
                context.Dispose();
                System.GC.Collect();
            }
        }

        public EntidadRelacionTiendaGrupo GetRendicionGastoRALLEVAN(string idsessionTiendaGrupo)
        {
            var context = contexto.CreateDB();
            try
            {

                // Returns null both when no row has this session id and on error.
                return context.Table<EntidadRelacionTiendaGrupo>().Where(z => z.IdSessiontiendaGrupo == idsessionTiendaGrupo).FirstOrDefault();
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                context.Close();
                context.Dispose();
                System.GC.Collect();
            }
        }

        /// <summary>
        /// Deletes every image row of the session one at a time and returns "OK", including when
        /// there were none. It returns a fixed message if rows remain, or the exception text on
        /// failure, so callers must compare the result with "OK".
        /// </summary>
        public String EliminarImagenesTicketRALLEVAN(String idsessionTiendaGrupo)
        {
            var context = contexto.CreateDB();
            try
            {
                IList<EntidadImagenesRendicionGasto> result = context.Table<EntidadImagenesRendicionGasto>().Where(z => z.IdSessionTiendaGrupo == idsessionTiendaGrupo).ToList();
                if (result.Count > 0)
                {
                    foreach (EntidadImagenesRendicionGasto entidadimagen in result)
                    {
                        context.Delete(entidadimagen);
                    }
                    // Re-reads the table after deleting so that any rows still present are
                    // reported rather than assumed gone.
                    IList<EntidadImagenesRendicionGasto> resultsalida = context.Table<EntidadImagenesRendicionGasto>().Where(z => z.IdSessionTiendaGrupo == idsessionTiendaGrupo).ToList();

                    if (resultsalida.Count > 0)
                    {
                        return "No se pudieron eliminar las imagenes de la tienda";
                    }
                }
                return "OK";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
            finally
            {
                context.Close();
                context.Dispose();
                System.GC.Collect();
            }
        }

        public Int32 GetCantidadImagenesRendicionGastoRALLEVAN(String idsessiongrupotiendagrupo)
        {
            var context = contexto.CreateDB();
            try
            {
                // A result of 0 means either that there are no images or that the count failed.
                return context.Table<EntidadImagenesRendicionGasto>().Where(z => z.IdSessionTiendaGrupo == idsessiongrupotiendagrupo).Count();
            }
            catch (Exception)
            {
                return 0;
            }
            finally
            {
                context.Close();
                context.Dispose();
                System.GC.Collect();
            }
        }

        #endregion
    }
}
