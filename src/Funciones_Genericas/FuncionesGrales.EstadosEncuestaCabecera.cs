/*
 * Turns survey state codes into display labels and looks up survey headers with their detail rows
 * by position in the Orden sequence, stepping forward or backward from a given order number within
 * one Aplica group. Each lookup opens its own connection through contexto.CreateDB and then closes
 * it, disposes it and forces a garbage collection in finally. The ascending lookups turn the
 * requested order into "Orden greater than order minus one" and the descending one into "Orden
 * less than order plus one". Each lookup returns only its first match, or null. Query exceptions
 * are rethrown, while the two label methods catch them and return null.
 */
using Android.App;
using com.dalviren.consumomasivo.Context;
using com.dalviren.consumomasivo.Entidades;
using System;
using System.Collections.Generic;
using System.Linq;

using Android.Telephony;
using Android.Util;
using Android.Views;
using Android.Content;
using Android.Database.Sqlite;
using Android.Content.Res;
using Android.OS;
using System.Security.Cryptography;
using Android.Database;
using Android.Provider;
using Android.Graphics;
using Android.Net;


namespace com.dalviren.consumomasivo.Funciones_Genericas
{
    public partial class FuncionesGrales
    {
        /// <summary>
        /// Builds a movement's label from its state code and adds movement data for some states: a
        /// code change appends CambioCodigo, and a missing item appends IdSubmotivo. Codes that
        /// match no branch, and any exception, give null.
        /// </summary>
        public string GetEstadoValor(EntidadMovimientos eMovimientos, string estado)
        {
            try
            {
                if (estado == ItemLeidos())
                {
                    return Leido();
                }
                if (estado == ItemCambioCodigo())
                {
                    return Cambiocodigo() + " " + eMovimientos.CambioCodigo;
                }
                if (estado == ItemFaltantes())
                {
                    // When VerificarCantidadMotivo accepts the trimmed submotive, the label also
                    // carries the Stock quantity. A null IdSubmotivo makes Trim throw, and the
                    // catch turns that into null.
                    var reporteCantidad = VerificarCantidadMotivo(eMovimientos.IdSubmotivo.Trim());
                    if (reporteCantidad == false)
                    {
                        return Faltante() + " " + eMovimientos.IdSubmotivo;
                    }
                    return Faltante() + " " + eMovimientos.IdSubmotivo + " Cantidad: " + eMovimientos.Stock;
                }
                // An empty string, not null, marks this recognised state as having no label.
                if (estado == ItemFrentePorCategoria())
                {
                    return string.Empty;
                }
                if (estado == ItemPrecioFrenteCantidad())
                {
                    // This state takes its text from the reading state stored on the movement
                    // instead of a fixed label.
                    return eMovimientos.EstadoLectura;
                }
                if (estado == ItemNoEncontrados())
                {
                    return NoEncuentro();
                }
                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Maps a state code to a generic label without movement data. Unlike GetEstadoValor, the
        /// code-change and price states both give the read label, and the per-product front state
        /// gives Cuasifaltante. Unknown codes or any exception return null.
        /// </summary>
        public string GetEstado(string estado)
        {
            try
            {
                if (estado == ItemLeidos())
                {
                    return Leido();
                }
                if (estado == ItemCambioCodigo())
                {
                    return Leido();
                }
                if (estado == ItemFaltantes())
                {
                    return Faltante();
                }
                if (estado == ItemFrentePorCategoria())
                {
                    return string.Empty;
                }
                if (estado == ItemFrentePorProducto())
                {
                    return Cuasifaltante();
                }
                if (estado == ItemNoEncontrados())
                {
                    return NoEncuentro();
                }
                if (estado == ItemPrecio())
                {
                    return Leido();
                }
                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Finds the first header in the aplica group whose Orden is at least vOrden and pairs it
        /// with its detail rows sorted by Orden. A vOrden that does not parse as an integer makes
        /// Convert.ToInt32 throw, and that exception is rethrown.
        /// </summary>
        public EntidadEncuestaCabeceraDetalle GetEncuestaCabeceraPorOrdenAscendente(string vOrden, int contador, string aplica)
        {
            SQLite.SQLiteConnection db = contexto.CreateDB();
            try
            {
                IList<EntidadEncuestaCabecera> lstEncuesta;
                // All detail rows are loaded once and then filtered in memory for the chosen
                // header.
                IList<EntidadEncuestaDetalle> lstDetalle = db.Table<EntidadEncuestaDetalle>().ToList();
                // Subtracting one lets the strict ">" include vOrden itself. With vOrden "3" this
                // gives 2, so headers with Orden 3, 4 and up qualify, and Orden 3 is returned if
                // it exists, otherwise the next higher one.
                var siguientemenosuno = Convert.ToInt32(vOrden) - 1;
                lstEncuesta = db.Table<EntidadEncuestaCabecera>().Where(z => z.Orden > siguientemenosuno && z.Aplica==aplica).OrderBy(z => z.Orden).ToList();
                // The loop returns on its first pass, so only the lowest matching Orden is used;
                // an empty list falls through to null.
                foreach (var item in lstEncuesta)
                {
                    return new EntidadEncuestaCabeceraDetalle()
                    {
                        IdEncuesta = item.Id,
                        Orden = item.Orden,
                        Descripcion = item.Descripcion,
                                        LstDetalle = lstDetalle.Where(t1 => t1.IdEncuesta == item.Id).OrderBy(t1 => t1.Orden).Select(t1 => t1).ToList()
                    };
                }

                return null;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // The connection is closed and disposed here on success, on a null result and on
                // an exception alike.
                db.Close();
                db.Dispose();
                GC.Collect();
            }
        }
        /// <summary>
        /// Returns the header with the lowest Orden in the group that fits a store size, or null
        /// when that group has none.
        /// </summary>
        public EntidadEncuestaCabecera GetMinimoItemCabecera(string tamanio)
        {
            SQLite.SQLiteConnection db = contexto.CreateDB();
            try
            {
                // Hipermercado, Supermercado, Minimercado and Proximercado map to Retails, and any
                // other size maps to Farmacias. A null tamanio makes Trim throw; the exception is
                // rethrown after finally closes the connection.
                var aplica = tamanio.Trim() == Hipermercado() ? Retails() : tamanio.Trim() == Supermercado() ? Retails() : tamanio.Trim() == Minimercado() ? Retails() : tamanio.Trim() == Proximercado() ? Retails() : Farmacias();
                return db.Table<EntidadEncuestaCabecera>().Where(z => z.Aplica==aplica).OrderBy(z => z.Orden).FirstOrDefault();
            }
            catch (Exception)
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
        /// Does the same minimum-Orden lookup, but the Aplica value is passed in directly instead
        /// of being derived from a store size.
        /// </summary>
        public EntidadEncuestaCabecera GetMinimoItemCabeceraBitacora(string tipo)
        {
            SQLite.SQLiteConnection db = contexto.CreateDB();
            try
            {
                return db.Table<EntidadEncuestaCabecera>().Where(z => z.Aplica == tipo).OrderBy(z => z.Orden).FirstOrDefault();
            }
            catch (Exception)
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
        /// Runs the same ascending lookup as GetEncuestaCabeceraPorOrdenAscendente, with tipo as
        /// the Aplica value. It returns the first header with Orden at or above vOrden plus its
        /// ordered detail rows, or null.
        /// </summary>
        public EntidadEncuestaCabeceraDetalle GetEncuestaCabeceraPorOrdenAscendenteZALVITIA(string vOrden, int contador, string tipo)
        {
            SQLite.SQLiteConnection db = contexto.CreateDB();
            try
            {
                IList<EntidadEncuestaCabecera> lstEncuesta;
                IList<EntidadEncuestaDetalle> lstDetalle = db.Table<EntidadEncuestaDetalle>().ToList();
                var siguientemenosuno = Convert.ToInt32(vOrden) - 1;
                lstEncuesta = db.Table<EntidadEncuestaCabecera>().Where(z => z.Orden > siguientemenosuno && z.Aplica == tipo).OrderBy(z => z.Orden).ToList();
                foreach (var item in lstEncuesta)
                {
                    return new EntidadEncuestaCabeceraDetalle()
                    {
                        IdEncuesta = item.Id,
                        Orden = item.Orden,
                        Descripcion = item.Descripcion,
                        LstDetalle = lstDetalle.Where(t1 => t1.IdEncuesta == item.Id).OrderBy(t1 => t1.Orden).Select(t1 => t1).ToList()
                    };
                }

                return null;
            }
            catch (Exception)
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
        /// Steps backward: returns the header in the aplica group with the highest Orden not above
        /// vOrden, with its detail rows in ascending Orden.
        /// </summary>
        public EntidadEncuestaCabeceraDetalle GetEncuestaCabeceraPorOrdenDescendente(string vOrden, string aplica)
        {
            SQLite.SQLiteConnection db = contexto.CreateDB();
            try
            {
                IList<EntidadEncuestaCabecera> lstEncuesta;
                // This variable holds vOrden plus one, which together with "<"
                // makes the comparison inclusive.
                var ordenmasuno = Convert.ToInt32(vOrden) + 1;
                IList<EntidadEncuestaDetalle> lstDetalle = db.Table<EntidadEncuestaDetalle>().ToList();
                // Descending order puts the nearest header at or below vOrden first. For example,
                // with vOrden "5" and headers 2, 4 and 7, the bound is 6, headers 2 and 4 are
                // kept, and 4 is returned.
                lstEncuesta = db.Table<EntidadEncuestaCabecera>().Where(z => z.Orden < ordenmasuno && z.Aplica==aplica).OrderByDescending(z => z.Orden).ToList();
                foreach (var item in lstEncuesta)
                {
                    return new EntidadEncuestaCabeceraDetalle()
                    {
                        IdEncuesta = item.Id,
                        Orden = item.Orden,
                        Descripcion = item.Descripcion,
                       LstDetalle = lstDetalle.Where(t1 => t1.IdEncuesta == item.Id).OrderBy(t1 => t1.Orden).Select(t1 => t1).ToList()
                    };
                }
                return null;
            }
            catch (Exception)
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
        /// Returns the first category that GetCategoria gives for the schedule, the ascending
        /// direction, vOrden minus one and the search text, or null when it gives none.
        /// </summary>
        public EntidadRelevaCat2 GetCategoriasPorOrdenAscendente(EntidadCronograma cronograma, string vOrden, int contador, string busqueda)
        {
            SQLite.SQLiteConnection db = contexto.CreateDB();
            try
            {
                IList<EntidadRelevaCat2> lstCategoria;
                // Uses the same minus-one offset as the header lookups, so vOrden "4" is passed as
                // 3.
                int orden = Convert.ToInt32(vOrden) - 1;
                int edsSocio = Convert.ToInt32(cronograma.IdLocaL);
                int cadenaSocio = Convert.ToInt32(cronograma.IdCadena);
                string estadoIniciado = EstadoRelevaxCategoriaIniciado();
                string estadoFinalizado = EstadoRelevaxCategoriaFinalizado();
                lstCategoria = GetCategoria(cronograma, Ascendente(), orden, busqueda);

                foreach (var item in lstCategoria)
                {
                    return item;
                }
                return null;
            }
            catch (Exception)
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
