/*
 * Reads and updates movement rows in a local SQLite database, looked up by sample id and EAN/GTIN
 * code. It also finds the next category in descending order. Each method opens its own connection
 * with contexto.CreateDB(), then closes and disposes it in a finally block followed by
 * GC.Collect(). No connection is shared between calls, so each call sees whatever the database
 * holds at that moment. The two GetMovimientoPorGtin variants mark a scanned item as read and
 * write it back, while the remaining movement lookups and counters only query.
 */
using Android.Media;
using com.dalviren.consumomasivo.Context;
using com.dalviren.consumomasivo.Entidades;
using System;
using System.Collections.Generic;
using System.Linq;
using static SQLite.SQLite3;

namespace com.dalviren.consumomasivo.Funciones_Genericas
{
    public partial class FuncionesGrales
    {
        /// <summary>
        /// Returns the first category that GetCategoria yields for this schedule in descending
        /// order, starting from the position after vOrden, or null when that list is empty. For
        /// example, vOrden "3" becomes dOrden 4. A null vOrden converts to 0, giving 1, and a
        /// non-numeric one makes Convert.ToInt32 throw a FormatException that the catch rethrows.
        /// </summary>
        public Entidades.EntidadRelevaCat2 GetCategoriasPorOrdenDesendente(EntidadCronograma cronograma, string vOrden, string busqueda)
        {
            var db = contexto.CreateDB();
            try
            {
                IList<Entidades.EntidadRelevaCat2> listadoCategoria;
                int dOrden = Convert.ToInt32(vOrden) + 1;
                int idLocal = Convert.ToInt32(cronograma.IdLocaL);
                int idCadena = Convert.ToInt32(cronograma.IdCadena);
                string enproceso = EstadoRelevaxCategoriaIniciado();
                string finalizado = EstadoRelevaxCategoriaFinalizado();
                listadoCategoria = GetCategoria(cronograma, Descendente(), dOrden, busqueda);
                // Only the first element is used, because the loop returns on its first pass.
                foreach (var categoria in listadoCategoria)
                {
                    return categoria;
                }
                return null;
            }
            catch (Exception ex)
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
        /// Marks the first movement matching the sample and GTIN as read: ClearValores resets its
        /// values, the read state and time are set, Quiebre gets the QuiebreNo() value, and the row
        /// is saved. When nothing matches, it returns null without writing.
        /// </summary>
        public Entidades.EntidadMovimientos GetMovimientoPorGtin(string vMuestra, string vGtin, string Relevamiento)
        {
            var db = contexto.CreateDB();
            try
            {
                var items = db.Table<Entidades.EntidadMovimientos>();
                // FirstOrDefault picks a single row even if several share the same sample and
                // code, and yields null when none do.
                Entidades.EntidadMovimientos movimiento = items.Where(z => z.IdMuestra == vMuestra && z.CodigoEan == vGtin).FirstOrDefault();
                if (movimiento != null)
                {
                    ClearValores(movimiento);
                    // A row already in the Cuasifaltante state keeps it, and any other state
                    // becomes Leido.
                    movimiento.EstadoLectura = movimiento.EstadoLectura == Cuasifaltante() ? Cuasifaltante() : Leido();
                    // Time is stored as zero-padded 24-hour "HH:mm", e.g. 9:05 becomes "09:05".
                    // Hour and minute come from one DateTime.Now read.
                    movimiento.LecturaHora = DateTime.Now.ToString("HH':'mm");
                    movimiento.Quiebre = QuiebreNo();
                    db.Update(movimiento);
                }
                return movimiento;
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
        /// Same lookup as GetMovimientoPorGtin, but without ClearValores or the Quiebre change. The
        /// state becomes Leido unconditionally, even for a Cuasifaltante row, and only IdSubmotivo
        /// and Stock are blanked to empty strings before the update.
        /// </summary>
        public Entidades.EntidadMovimientos GetMovimientoPorGtinSinEstado(string vMuestra, string vGtin, string Relevamiento)
        {
            var db = contexto.CreateDB();
            try
            {
                var items = db.Table<Entidades.EntidadMovimientos>();
                Entidades.EntidadMovimientos movimiento = items.Where(z => z.IdMuestra == vMuestra && z.CodigoEan == vGtin).FirstOrDefault();
                if (movimiento != null)
                {
                    movimiento.EstadoLectura = Leido();
                    movimiento.LecturaHora = DateTime.Now.ToString("HH':'mm");
                    movimiento.IdSubmotivo = "";
                    movimiento.Stock = "";
                    db.Update(movimiento);
                }
                return movimiento;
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
        /// Read-only lookup of the first movement for the sample and GTIN, returning null when none
        /// matches.
        /// </summary>
        public Entidades.EntidadMovimientos GetMovimientoxMuestraGtin(string vMuestra, string vGtin)
        {
            var db = contexto.CreateDB();
            try
            {
                var items = db.Table<Entidades.EntidadMovimientos>();
                return items.Where(z => z.IdMuestra == vMuestra && z.CodigoEan == vGtin).FirstOrDefault();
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
        /// Returns all movements of the sample as a list materialized before the connection closes,
        /// so the caller can still use it afterwards, or an empty list when the sample has none.
        /// </summary>
        public IList<Entidades.EntidadMovimientos> GetMovimientoxMuestra(string vMuestra)
        {
            var db = contexto.CreateDB();
            try
            {
                var items = db.Table<Entidades.EntidadMovimientos>();
                return items.Where(z => z.IdMuestra == vMuestra).ToList();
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
        /// Counts the sample's movements whose EstadoLectura equals estado exactly. ToList never
        /// yields null, so the method returns the count, which is zero when nothing matches.
        /// </summary>
        public int GetTotalesMovimiento(string muestra, string estado)
        {
            var db = contexto.CreateDB();
            try
            {
                var items = db.Table<Entidades.EntidadMovimientos>();
                List<Entidades.EntidadMovimientos> movimientos = items.Where(z => z.IdMuestra == muestra && z.EstadoLectura == estado).ToList();
                if (movimientos != null)
                {
                    db.Dispose();
                    return movimientos.Count();
                }
                return 0;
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
        /// Counts the sample's movements whose Releva equals the value from SegundoRelevamiento(),
        /// returning zero when none match.
        /// </summary>
        public int GetTotalesMovimiento2Releva(string muestra)
        {
            var db = contexto.CreateDB();
            try
            {
                string segundoReleva = SegundoRelevamiento();
                var items = db.Table<Entidades.EntidadMovimientos>();
                List<Entidades.EntidadMovimientos> movimientos = items.Where(z => z.IdMuestra == muestra && z.Releva == segundoReleva).ToList();
                if (movimientos != null)
                {
                    return movimientos.Count();
                }
                return 0;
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

    }
}
