/*
 * Saves values captured on the device for a sample ("muestra") into a local SQLite database. Each
 * method opens its own connection through contexto.CreateDB and loads the matching row: a schedule
 * row by sample, a movement row by sample plus GTIN, or a category row by numeric Id. It then sets
 * the value together with a state marker from a helper, calls Update, and closes the connection in
 * finally. The record methods catch any exception and return its message, so callers compare the
 * result with "OK" rather than catching. The image methods instead insert new rows holding bytes
 * passed through ResizeImage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;
using System.Xml.Serialization;
using Android.App;
using Android.Util;
using com.dalviren.consumomasivo.Context;
using com.dalviren.consumomasivo.Entidades;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using Java.Net;
using Java.Security;
using Android.Content;
using Android.OS;
using Android.Net;
using Android.Graphics.Drawables;
using Android.Graphics;
using Android.Provider;
using Android.Media;
using Android.Telephony;

namespace com.dalviren.consumomasivo.Funciones_Genericas
{
    public partial class FuncionesGrales
    {
        #region Aceptar Datos
        
     
        /// <summary>
        /// Marks the log state of the first schedule row for the sample as finished. If no row
        /// matches, FirstOrDefault yields null, the assignment throws NullReferenceException, and
        /// the caller receives that exception's message instead of "OK".
        /// </summary>
        public string AceptarFinalizarCargaBitacora(string muestra)
        {
            SQLiteConnection conexion = contexto.CreateDB();
            try
            {
                // ToList loads every match before FirstOrDefault, so if a sample has several
                // schedule rows, only the first is changed.
                EntidadCronograma info = conexion.Table<EntidadCronograma>().Where(z => z.Muestra == muestra).ToList().FirstOrDefault();
                info.EstadoBitacora = EstadoBitacoraFinalizado();
                conexion.Update(info);
                return "OK";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
            finally
            {
                // Runs in finally, so the connection is released after a success, an early return
                // or a caught exception alike; GC.Collect then forces a full collection on every
                // call.
                conexion.Close();
                conexion.Dispose();
                GC.Collect();
            }
        }
        /// <summary>
        /// Same lookup and null behaviour as AceptarFinalizarCargaBitacora, but it sets the survey
        /// state instead of the log state.
        /// </summary>
        public string AceptarFinalizarCargaEncuesta(string muestra)
        {
            SQLiteConnection conexion = contexto.CreateDB();
            try
            {
                EntidadCronograma info = conexion.Table<EntidadCronograma>().Where(z => z.Muestra == muestra).ToList().FirstOrDefault();
                info.EstadoEncuesta = EstadoEncuestaFinalizado();
                conexion.Update(info);
                return "OK";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
            finally
            {
                conexion.Close();
                conexion.Dispose();
                GC.Collect();
            }
        }
        /// <summary>
        /// This overload writes nothing; it only checks that the number of stored answers for the
        /// sample and survey number equals the expected question count. For example, 10 expected
        /// and 8 stored gives null, while 10 and 10 gives "OK". A database error returns the
        /// exception text, so callers must tell apart null, "OK" and any other string.
        /// </summary>
        public string AceptarFinalizarCargaEncuesta(string muestra,string encuesta, int cantidadPreguntas)
        {
            SQLiteConnection conexion = contexto.CreateDB();
            try
            {
                IList<EntidadEncuestaResultado> info = conexion.Table<EntidadEncuestaResultado>().Where(z => z.Muestra == muestra && z.NroEncuesta == encuesta).ToList();
                // The check is exact equality, so having more stored rows than questions also
                // yields null.
                if (cantidadPreguntas != info.Count)
                {
                    return null;
                }                
                return "OK";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
            finally
            {
                conexion.Close();
                conexion.Dispose();
                GC.Collect();
            }
        }
        /// <summary>
        /// Stores a price on the movement row for the sample and GTIN. Only the exact empty string
        /// skips the work and returns "OK" without querying; a null price passes the check and is
        /// written.
        /// </summary>
        public string AceptarPrecio(string gtin, string muestra, string precio)
        {
            SQLiteConnection conexion = contexto.CreateDB();
            try
            {
                if (precio != string.Empty)
                {
                    // The GTIN argument is matched against CodigoEan, and the sample against
                    // IdMuestra.
                    EntidadMovimientos info = conexion.Table<EntidadMovimientos>().Where(z => z.IdMuestra == muestra && z.CodigoEan == gtin).ToList().FirstOrDefault();
                    if (info != null)
                    {
                        info.Precio = precio;
                        // The state marker is set together with the value, so the row records that
                        // the price field was captured.
                        info.EstadoPrecio = Precio();
                        conexion.Update(info);
                        return "OK";
                    }
                    else
                    {
                        // Returned when the sample has no movement row for this GTIN; nothing is
                        // written.
                        return "No existe el Gtin en el maestro.";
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
                conexion.Close();
                conexion.Dispose();
                GC.Collect();
            }
        }
        /// <summary>
        /// Same flow as AceptarPrecio, applied to the batch value and its state.
        /// </summary>
        public string AceptarLote(string gtin, string muestra, string lote)
        {
            SQLiteConnection conexion = contexto.CreateDB();
            try
            {
                if (lote != string.Empty)
                {
                    EntidadMovimientos info = conexion.Table<EntidadMovimientos>().Where(z => z.IdMuestra == muestra && z.CodigoEan == gtin).ToList().FirstOrDefault();
                    if (info != null)
                    {
                        info.Lote = lote;
                        info.EstadoLote = Lote();
                        conexion.Update(info);
                        return "OK";
                    }
                    else
                    {
                        return "No existe el Gtin en el maestro.";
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
                conexion.Close();
                conexion.Dispose();
                GC.Collect();
            }
        }
        /// <summary>
        /// Same flow as AceptarPrecio, applied to the expiry value and its state.
        /// </summary>
        public string AceptarVencimiento(string gtin, string muestra, string vencimiento)
        {
            SQLiteConnection conexion = contexto.CreateDB();
            try
            {
                if (vencimiento != string.Empty)
                {
                    EntidadMovimientos info = conexion.Table<EntidadMovimientos>().Where(z => z.IdMuestra == muestra && z.CodigoEan == gtin).ToList().FirstOrDefault();
                    if (info != null)
                    {
                        info.Vencimiento = vencimiento;
                        info.EstadoVencimiento = Vencimiento();
                        conexion.Update(info);
                        return "OK";
                    }
                    else
                    {
                        return "No existe el Gtin en el maestro.";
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
                conexion.Close();
                conexion.Dispose();
                GC.Collect();
            }
        }
        /// <summary>
        /// Same flow as AceptarPrecio, but after a successful update it falls through to the final
        /// "OK" instead of returning inside the branch; the result is the same.
        /// </summary>
        public string AceptarFrente(string gtin, string muestra, string frente)
        {
            SQLiteConnection conexion = contexto.CreateDB();
            try
            {
                if (frente != string.Empty)
                {
                    EntidadMovimientos info = conexion.Table<EntidadMovimientos>().Where(z => z.IdMuestra == muestra && z.CodigoEan == gtin).ToList().FirstOrDefault();
                    if (info != null)
                    {
                        info.Frente = frente;
                        info.EstadoFrenteProducto = FrenteProducto();
                        conexion.Update(info);
                    }
                    else
                    {
                        return "No existe el Gtin en el maestro.";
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
                conexion.Close();
                conexion.Dispose();
                GC.Collect();
            }
        }
        /// <summary>
        /// Records the counted quantity for one category item by numeric Id. Non-numeric
        /// identificador text makes Convert.ToInt32 throw, and its message is returned. The
        /// schedule is fetched before the quantity check, so the lookup happens even when cantidad
        /// is empty.
        /// </summary>
        public string AceptarProductoCategoria(string cantidad, string identificador, string muestra)
        {            
            SQLiteConnection conexion = contexto.CreateDB();
            try
            {
                int id = Convert.ToInt32(identificador);
                EntidadCronograma cronograma = GetCronogramaPorMuestra(muestra);
                if (cantidad != string.Empty)
                {
                    EntidadRelevaCat2 info = conexion.Table<EntidadRelevaCat2>().Where(z => z.Id == id).ToList().FirstOrDefault();
                    if (info != null)
                    {
                        info.CantidadRelevada = cantidad;
                        // The date is stored as text in the current culture's short date format.
                        info.FechaRelevado = DateTime.Now.ToShortDateString();
                        info.EstadoRelevaCategoria = EstadoRelevaxCategoriaFinalizado();
                        conexion.Update(info);
                        // After this item is updated, the remaining unread items for the schedule
                        // are queried again. When none are left, the schedule itself is marked
                        // finished and "Finalizado" is returned instead of "OK", so the caller can
                        // tell that this item closed the category.
                        List<EntidadRelevaCat2> sinLeer = GetRelevaCategoriaSinLeer(cronograma).ToList();
                        if (sinLeer.Count() == 0)
                        {
                            cronograma.EstadoRelevaCategoria = EstadoRelevaxCategoriaFinalizado();
                            conexion.Update(cronograma);
                            return "Finalizado";
                        }
                    }
                    else
                    {
                        // Returned when no category row has the parsed Id; an empty cantidad
                        // instead skips straight to "OK".
                        return "Debe ingresar una cantidad.";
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
                conexion.Close();
                conexion.Dispose();
                GC.Collect();
            }
        }
        /// <summary>
        /// Records a near-out-of-stock count for a movement row. ClearValores runs on the row
        /// before the empty check, but this method only saves the row when cantCuasifaltante has
        /// text.
        /// </summary>
        public string AceptarCuasifaltante(string gtin, string muestra, string cantCuasifaltante, int cantMinima)
        {
            SQLiteConnection conexion = contexto.CreateDB();
            try
            {
                EntidadMovimientos info = conexion.Table<EntidadMovimientos>().Where(z => z.IdMuestra == muestra && z.CodigoEan == gtin).ToList().FirstOrDefault();
                if (info != null)
                {
                    ClearValores(info);
                    if (cantCuasifaltante != string.Empty)
                    {
                        // The count counts as near-missing only when strictly between 0 and
                        // cantMinima. With cantMinima 5, a count of 3 sets the near-missing
                        // reading state and break marker. A count of 0, 5, 7 or a negative number
                        // sets the read state and the no-break marker. Both branches store the
                        // count and EstadoCuasifaltante. Non-numeric text throws FormatException,
                        // and its message is returned.
                        if (cantMinima > Convert.ToInt32(cantCuasifaltante) && Convert.ToInt32(cantCuasifaltante) > 0)
                        {
                            info.CuasifaltanteRelevado = cantCuasifaltante;
                            info.EstadoCuasifaltante = Cuasifaltante();
                            info.EstadoLectura = Cuasifaltante();
                            info.Quiebre = QuiebreCuasifaltante();
                            conexion.Update(info);
                        }
                        else
                        {
                            info.CuasifaltanteRelevado = cantCuasifaltante;
                            info.EstadoCuasifaltante = Cuasifaltante();
                            info.EstadoLectura = Leido();
                            info.Quiebre = QuiebreNo();
                            conexion.Update(info);
                        }
                    }
                    return "OK";
                }
                else
                {
                    return "No existe el Gtin en el maestro.";
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
            finally
            {
                conexion.Close();
                conexion.Dispose();
                GC.Collect();
            }
        }
        /// <summary>
        /// Treats both '.' and ',' as decimal separators and keeps at most two decimals, cutting
        /// off the rest rather than rounding. For example, "12.345" gives "12,34" and "12.5" gives
        /// "12,5". "15" and "1.234,5" (three parts after the split) come back unchanged. A null
        /// input throws inside the try, so the method returns string.Empty.
        /// </summary>
        public string FormatearPrecio(string precio)
        {
            try
            {
                string[] parseo = precio.Replace(".", ",").Split(',');
                if (parseo.Count() == 2)
                {
                    if (parseo[1].Length > 2)
                    {
                        return parseo[0] + "," + parseo[1].Substring(0, 2);
                    }

                    return parseo[0] + "," + parseo[1];
                    
                }
                else
                {
                    return precio;
                }
                    
            }

            catch (Exception)
            {
                return string.Empty;
            }
        }
       
        /// <summary>
        /// Applies the near-missing count first, then each non-empty optional field (price, front,
        /// batch, expiry), with a separate Update after each step. If a later step throws, the
        /// earlier updates stay saved and the exception message is returned.
        /// </summary>
        public string AceptarCuasifaltantePrecioFrente(string gtin, string muestra, string cantCuasifaltante, int cantMinima, string cantPrecio, string cantFrente, string cantLote, string cantVencimiento)
        {
            SQLiteConnection conexion = contexto.CreateDB();
            try
            {


                EntidadMovimientos info = conexion.Table<EntidadMovimientos>().Where(z => z.IdMuestra == muestra && z.CodigoEan == gtin).ToList().FirstOrDefault();
                if (info != null)
                {
                    if (cantCuasifaltante != string.Empty)
                    {
                        // Uses the same strictly-between-0-and-cantMinima rule as
                        // AceptarCuasifaltante, but here ClearValores runs only when a count was
                        // given.
                        if (cantMinima > Convert.ToInt32(cantCuasifaltante) && Convert.ToInt32(cantCuasifaltante) > 0)
                        {
                            // ClearValores runs before the optional fields below are set, so
                            // values written later in this same call are not reset by it.
                            ClearValores(info);
                            info.CuasifaltanteRelevado = cantCuasifaltante;
                            info.EstadoCuasifaltante = Cuasifaltante();
                            // The reading time is stored as 24-hour "HH:mm", with a literal colon.
                            info.LecturaHora = DateTime.Now.ToString("HH':'mm");
                            info.EstadoLectura = Cuasifaltante();
                            info.Quiebre = QuiebreCuasifaltante();
                            conexion.Update(info);
                        }
                        else
                        {
                            ClearValores(info);
                            info.CuasifaltanteRelevado = cantCuasifaltante;
                            info.EstadoCuasifaltante = Cuasifaltante();
                            info.EstadoLectura = Leido();
                            info.LecturaHora = DateTime.Now.ToString("HH':'mm");
                            info.Quiebre = QuiebreNo();
                            conexion.Update(info);
                        }
                    }
                    if (cantPrecio != string.Empty)
                    {
                        // The price goes through FormatearPrecio first. Because that method
                        // returns an empty string on error, the price can end up empty while
                        // EstadoPrecio is still set.
                        info.Precio = FormatearPrecio(cantPrecio);
                        info.EstadoPrecio = Precio();
                        conexion.Update(info);
                    }
                    if (cantFrente != string.Empty)
                    {
                        info.Frente = cantFrente;
                        info.EstadoFrenteProducto = FrenteProducto();
                        conexion.Update(info);
                    }
                    if (cantLote != string.Empty)
                    {
                        info.Lote = cantLote;
                        info.EstadoLote = Lote();
                        conexion.Update(info);
                    }
                    if (cantVencimiento != string.Empty)
                    {
                        info.Vencimiento = cantVencimiento;
                        info.EstadoVencimiento = Vencimiento();
                        conexion.Update(info);
                    }
                    return "OK";                    
                }
                else
                {
                    return "No existe el Gtin en el maestro.";
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
            finally
            {
                conexion.Close();
                conexion.Dispose();
                GC.Collect();
            }
        }

        /// <summary>
        /// Inserts a new image row for a sample and GTIN on each call; no check for existing rows
        /// is shown. Both GTIN photo types are stored under TipoGtin, so the two cannot be told
        /// apart in the table afterwards.
        /// </summary>
        public string GuardarImagenRALLEVAN(string muestra, string clase, string proveedor, string gtin, string archivo, string campaña, byte[] archivoByte)
        {
            SQLiteConnection conexion = contexto.CreateDB();
            EntidadImagenes info = new EntidadImagenes();
            try
            {
                if (clase == TipoGtin() || clase == TipoGtinFaltanteFoto())
                {
                    clase = TipoGtin();
                }

                // The bytes returned by ResizeImage with bounds 800 and 800 are stored, not the
                // original bytes.
                byte[] bitmapResize = ResizeImage(archivoByte, 800, 800);


                // The table info result is discarded.
                conexion.GetTableInfo("EntidadImagenes");
                info = new EntidadImagenes()
                {
                    Muestra = muestra,
                    Tipo = clase,
                    Proveedor = proveedor,
                    Gtin = gtin,
                    NombreFile = archivo,
					Campaña = campaña,
					Archivo = bitmapResize
                };
                conexion.Insert(info);
                return "OK";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
            finally
            {
                conexion.Close();
                conexion.Dispose();
                GC.Collect();
            }
        }

        /// <summary>
        /// Inserts an image row tied to a store-group session id, stamped with today's date as
        /// text.
        /// </summary>
        public string GuardarImagenRendicionGastoRALLEVAN(string idsessionRelacionTiendaGrupo, string archivo, byte[] archivoByte)
        {
            SQLiteConnection conexion = contexto.CreateDB();
            EntidadImagenesRendicionGasto info = new EntidadImagenesRendicionGasto();
            try
            {
                byte[] bitmapResize = ResizeImage(archivoByte, 800, 800);
                // The quoted slashes are literal, so the stored date is always dd/MM/yyyy whatever
                // the culture's date separator.
                string Today = DateTime.Today.ToString("dd'/'MM'/'yyyy");

                


                conexion.GetTableInfo("EntidadImagenesRendicionGasto");
                info = new EntidadImagenesRendicionGasto()
                {
                    IdSessionTiendaGrupo = idsessionRelacionTiendaGrupo,
                    NombreFile = archivo,                    
                    Archivo = bitmapResize,
                    fechasubidarendiciongasto = Today
                };
                conexion.Insert(info);
                return "OK";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
            finally
            {
                conexion.Close();
                conexion.Dispose();
                GC.Collect();
            }
        }
        #endregion

       
    }
}
