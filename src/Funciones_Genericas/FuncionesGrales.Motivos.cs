using Android.App;
using Android.Content;
using Android.Database;
using Android.OS;
using Android.Runtime;
using Android.Speech;
using Android.Views;
using Android.Widget;
using com.dalviren.consumomasivo.Context;
using com.dalviren.consumomasivo.Entidades;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;

namespace com.dalviren.consumomasivo.Funciones_Genericas
{
    public partial class FuncionesGrales
    {
        /// <summary>
        /// Marks one movement, or every checked movement of the same sample when chekeado is true,
        /// as missing with the first entry of idSubmotivo as reason. idSubmotivo must hold at least
        /// one element; an empty array throws inside the try, and any failure goes back to the
        /// caller with nothing saved.
        /// </summary>
        public void ActualizarMotivo(EntidadMovimientos movimiento, string[] idSubmotivo, Boolean requiere, Boolean chekeado, string cantidad)
        {
            SQLiteConnection dbConnection = contexto.CreateDB();

            try
            {
                // Single mode updates the object passed in, so the caller's copy and the database
                // stay in step.
                if (!chekeado)
                {
                    movimiento.IdSubmotivo = idSubmotivo[0].Trim();
                    movimiento.IdValido = idSubmotivo[0].Trim();
                    movimiento.EstadoLectura = Faltante();
                    movimiento.Quiebre = QuiebreSi();
                    // Minutes are zero-padded to two digits, so 9:05 is stored as "09:05"; hour
                    // and minute come from one read of DateTime.Now.
                    movimiento.LecturaHora = DateTime.Now.ToString("HH':'mm");
                    if (requiere)
                    {
                        // When the reason's integer matches Negativo() the quantity is stored with
                        // a leading minus, so a cantidad of "3" becomes "-3"; Positivo() and any
                        // other value keep it unsigned. The stock is only touched when requiere is
                        // true and is otherwise left as it was.
                        movimiento.Stock = (GetEnteroMotivo(idSubmotivo[0].Trim()).Equals(Positivo())
                            ? cantidad
                            : (GetEnteroMotivo(idSubmotivo[0].Trim()).Equals(Negativo())
                            ? "-" + cantidad
                            : cantidad));
                    }

                    // A near-missing item marked missing has its surveyed count reset to "0", and
                    // its Quiebre is overwritten with "N" after QuiebreSi() was set above, so this
                    // check must stay after that assignment.
                    if (movimiento.EstadoCuasifaltante == Cuasifaltante())
                    {
                        movimiento.CuasifaltanteRelevado = "0";
                        movimiento.Quiebre = QuiebreNo();
                    }
                    // Each counter whose state flag is active is reset to "0" so a missing product
                    // carries no front, lot or expiry reading.
                    if (movimiento.EstadoFrenteProducto == FrenteProducto())
                    {
                        movimiento.Frente = "0";
                    }
                    if (movimiento.EstadoLote == Lote())
                    {
                        movimiento.Lote = "0";
                    }
                    if (movimiento.EstadoVencimiento == Vencimiento())
                    {
                        movimiento.Vencimiento = "0";
                    }
                    dbConnection.Update(movimiento);
                }
                else
                {
                    // In multi-reason mode the passed movimiento only supplies IdMuestra; its own
                    // fields are not changed unless its stored row has checkMultiMotivo "1". An
                    // empty result list updates nothing.
                    List<EntidadMovimientos> chequeados = (from z in dbConnection.Table<EntidadMovimientos>()
                                                           where (z.IdMuestra == movimiento.IdMuestra) && (z.checkMultiMotivo == "1")
                                                           select z).ToList<EntidadMovimientos>();
                    foreach (var chequeado1 in chequeados)
                    {
                        chequeado1.IdSubmotivo = idSubmotivo[0].Trim();
                        chequeado1.IdValido = idSubmotivo[0].Trim();
                        chequeado1.EstadoLectura = Faltante();
                        chequeado1.Quiebre = QuiebreSi();
                        chequeado1.LecturaHora = DateTime.Now.ToString("HH':'mm");
                        if (requiere)
                        {
                            chequeado1.Stock = (GetEnteroMotivo(idSubmotivo[0].Trim()).Equals(Positivo())
                                ? cantidad
                                : (GetEnteroMotivo(idSubmotivo[0].Trim()).Equals(Negativo())
                                ? "-" + cantidad
                                : cantidad));
                        }
                        if (chequeado1.EstadoCuasifaltante == Cuasifaltante())
                        {
                            chequeado1.CuasifaltanteRelevado = "0";
                            chequeado1.Quiebre = QuiebreNo();
                        }
                        if (chequeado1.EstadoFrenteProducto == FrenteProducto())
                        {
                            chequeado1.Frente = "0";
                        }
                        if (chequeado1.EstadoLote == Lote())
                        {
                            chequeado1.Lote = "0";
                        }
                        if (chequeado1.EstadoVencimiento == Vencimiento())
                        {
                            chequeado1.Vencimiento = "0";
                        }
                        dbConnection.Update(chequeado1);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // The finally block runs on every path, including the rethrow from the catch, so
                // the connection is always closed.
                dbConnection.Close();
                dbConnection.Dispose();
                // Force Garbage Collector to clean up unused DB connections
                GC.Collect();
            }
        }

        /// <summary>
        /// Unchecks every movement of the sample that was selected for multi-reason, usually after
        /// ActualizarMotivo has applied the reason to them.
        /// </summary>
        public void ClearChkMotivos(string muestra)
        {
            SQLiteConnection dbConnection = contexto.CreateDB();

            try
            {
                List<EntidadMovimientos> chequeados = (from z in dbConnection.Table<EntidadMovimientos>()
                                                       where (z.IdMuestra == muestra) && (z.checkMultiMotivo == "1")
                                                       select z).ToList<EntidadMovimientos>();
                foreach (var chequeado1 in chequeados)
                {
                    chequeado1.checkMultiMotivo = "0";
                    dbConnection.Update(chequeado1);
                }
            }
            catch (Exception)
            {
                return;
            }
            finally
            {
                dbConnection.Close();
                dbConnection.Dispose();
                // Force Garbage Collector to clean up unused DB connections
                GC.Collect();
            }
        }

        /// <summary>
        /// Resets the reason and reading time in memory only; the caller must save the entity.
        /// </summary>
        public void ClearValores(EntidadMovimientos movimiento)
        {
            movimiento.CambioCodigo = string.Empty;
            movimiento.IdSubmotivo = "0";
            movimiento.IdValido = "0";
            movimiento.LecturaHora = string.Empty;
        }

        /// <summary>
        /// Returns "OK" on success, otherwise a user-facing message or the exception text. A null
        /// gtin is not equal to string.Empty and goes on to the lookup.
        /// </summary>
        public string AceptarProductoIlegible(string muestra, string gtin)
        {
            SQLiteConnection dbConnection = contexto.CreateDB();

            try
            {
                if (gtin != string.Empty)
                {
                    // FirstOrDefault takes only the first row when a sample holds the same EAN
                    // more than once.
                    EntidadMovimientos movGtin = dbConnection.Table<EntidadMovimientos>().Where(z => z.IdMuestra == muestra && z.CodigoEan == gtin).FirstOrDefault();

                    if (movGtin != null)
                    {
                        // A near-missing break or read state is preserved; anything else becomes
                        // not-broken and read.
                        movGtin.Quiebre = movGtin.Quiebre == QuiebreCuasifaltante() ? movGtin.Quiebre : QuiebreNo();
                        movGtin.EstadoLectura = movGtin.EstadoLectura == Cuasifaltante() ? Cuasifaltante() : Leido();
                        movGtin.Estado = EstadoIlegible();

                        movGtin.LecturaHora = DateTime.Now.ToString("HH':'mm");
                        dbConnection.Update(movGtin);
                        return "OK";
                    }
                    return "No existe el Gtin en el maestro.";
                }
                return "No se pudo obtener el Gtin.";
            }
            catch (Exception Ex)
            {
                return Ex.Message;
            }
            finally
            {
                dbConnection.Close();
                dbConnection.Dispose();
                GC.Collect();
            }
        }

        /// <summary>
        /// The Relevamiento parameter is not read by this method.
        /// </summary>
        public string AceptaNoEncuentro(string gtin, string muestra, string Relevamiento)
        {

            SQLiteConnection dbConnection = contexto.CreateDB();

            try
            {

                if (gtin != string.Empty)
                {
                    EntidadMovimientos movGtin = dbConnection.Table<EntidadMovimientos>().Where(z => z.IdMuestra == muestra && z.CodigoEan == gtin).FirstOrDefault();

                    if (movGtin != null)
                    {
                        // Clearing first drops any earlier reason so a not-found product does not
                        // keep a missing reason.
                        ClearValores(movGtin);

                        movGtin.EstadoLectura = NoEncuentro();
                        movGtin.Quiebre = QuiebreNo();
                        movGtin.LecturaHora = DateTime.Now.ToString("HH':'mm");

                        if (movGtin.EstadoCuasifaltante == Cuasifaltante())
                        {
                            movGtin.CuasifaltanteRelevado = "0";
                            movGtin.Quiebre = QuiebreNo();
                        }
                        if (movGtin.EstadoFrenteProducto == FrenteProducto())
                        {
                            movGtin.Frente = "0";
                        }
                        if (movGtin.EstadoLote == Lote())
                        {
                            movGtin.Lote = "0";
                        }
                        if (movGtin.EstadoVencimiento == Vencimiento())
                        {
                            movGtin.Vencimiento = "0";
                        }
                        dbConnection.Update(movGtin);
                        return "OK";
                    }
                    return "No existe el Gtin en el maestro.";
                }
                return "No se pudo obtener el Gtin.";
            }
            catch (Exception Ex)
            {
                return Ex.Message;

            }
            finally
            {
                dbConnection.Close();
                dbConnection.Dispose();
                GC.Collect();
            }
        }
    }
}
