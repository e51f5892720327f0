/*
 * Checks whether a sample's captured data is complete enough to upload, turns the result into
 * user-facing text, and sets a per-product multi-reason flag in the local SQLite store.
 * ValidarInformacionSubir runs one check per area (unread, not found, missing,
 * price/front/quantity/lot/expiry, survey, category). Profile functions and the schedule's survey
 * states enable or relax each check, and each writes "OK" or a message into one
 * EntidadLstValidacion. DevolverMensaje then joins every non-"OK" message into one string, or
 * returns "OK". ProcesarMultimotivos stands apart: each call opens its own connection and writes
 * one flag on one movement.
 */
using System;
using System.Linq;

namespace com.dalviren.consumomasivo.Funciones_Genericas
{
    public partial class FuncionesGrales
    {
        /// <summary>
        /// Each check compares a count with zero: no offending movements gives "OK", any gives a
        /// fixed message. A function counts as enabled when GetFuncionesXPerfilFuncion returns an
        /// entry whose Descripcion equals the requested name. The cronograma for the sample
        /// supplies the first-survey, second-survey and questionnaire states that relax some
        /// checks.
        /// </summary>
        public Entidades.EntidadLstValidacion ValidarInformacionSubir(string muestra, int perfil)
        {
            Entidades.EntidadLstValidacion lstValidacion = new Entidades.EntidadLstValidacion();
            try
            {
                // The expected marker values are read once here and then compared against each
                // movement's state fields inside the lambdas below.
                string vPrecio = Precio();
                string vFrente = FrenteProducto();
                string vCantidad = Cuasifaltante();
                string vLote = Lote();
                string vVencimiento = Vencimiento();
                Entidades.EntidadCronograma cronograma = GetCronogramaPorMuestra(muestra);
                // Every field but Bitacora starts as an empty string, so none is null if an
                // exception stops validation part way through. No check below covers the log, so
                // Bitacora starts as "OK".
                lstValidacion.Error = "";
                lstValidacion.Bitacora = "OK";
                lstValidacion.Categoria = "";
                lstValidacion.Imagenes = "";
                lstValidacion.MovimientosCuasifaltantes = "";
                lstValidacion.MovimientosFaltantes = "";
                lstValidacion.MovimientosFrentes = "";
                lstValidacion.MovimientosNoEncontrados = "";
                lstValidacion.MovimientosNoLeidos = "";
                lstValidacion.MovimientosPrecios = "";
                lstValidacion.MovimientosVencimientos = "";
                lstValidacion.MovimientosLotes = "";
                lstValidacion.MovimientosNoLeidos = GetMovimientosXEstado(muestra, NoLeido()).ToList().Count() == 0 ? "OK" : "Hay Gtines NO LEIDOS.";
                // Not-found items are accepted wholesale only when the profile has this function
                // and the first survey is finished or closed. Otherwise a single movement in
                // NoEncuentro state fails the check.
                if (GetFuncionesXPerfilFuncion(MenuNE1Releva()).Descripcion == MenuNE1Releva() && (cronograma.EstadoPrimerRelevamiento == EstadoRelevaFinalizado() || cronograma.EstadoPrimerRelevamiento == EstadoRelevaCerrado()))
                    lstValidacion.MovimientosNoEncontrados = "OK";
                else
                    lstValidacion.MovimientosNoEncontrados = GetMovimientosXEstado(muestra, NoEncuentro()).ToList().Count() == 0 ? "OK" : "Hay Gtines NO ENCONTRADOS.";
                if (GetFuncionesXPerfilFuncion(MenuPrecioFrenteProducto()).Descripcion == MenuPrecioFrenteProducto())
                {
                    // Each of these five lines queries the movements again. It flags a row whose
                    // state marks the field as required while the captured value is exactly
                    // string.Empty; a null value does not equal string.Empty and is not flagged.
                    // Example: a row with EstadoPrecio == vPrecio and Precio "" yields the PRECIO
                    // message.
                    lstValidacion.MovimientosCuasifaltantes = GetMovimientosXFrenteCantidadPrecio(muestra).ToList().Where(z => z.EstadoCuasifaltante == vCantidad && z.CuasifaltanteRelevado == string.Empty).Count() == 0 ? "OK" : "Hay Gtines que requieren CANTIDADES POR PRODUCTO.";
                    lstValidacion.MovimientosPrecios = GetMovimientosXFrenteCantidadPrecio(muestra).ToList().Where(z => z.EstadoPrecio == vPrecio && z.Precio == string.Empty).ToList().Count() == 0 ? "OK" : "Hay Gtines que requieren PRECIO.";
                    lstValidacion.MovimientosFrentes = GetMovimientosXFrenteCantidadPrecio(muestra).ToList().Where(z => z.EstadoFrenteProducto == vFrente && z.Frente == string.Empty).ToList().Count() == 0 ? "OK" : "Hay Gtines que requieren FRENTE POR PRODUCTO.";
                    lstValidacion.MovimientosLotes = GetMovimientosXFrenteCantidadPrecio(muestra).ToList().Where(z => z.EstadoLote == vLote && z.Lote == string.Empty).ToList().Count() == 0 ? "OK" : "Hay Gtines que requieren LOTE.";
                    lstValidacion.MovimientosVencimientos = GetMovimientosXFrenteCantidadPrecio(muestra).ToList().Where(z => z.EstadoVencimiento == vVencimiento && z.Vencimiento == string.Empty).ToList().Count() == 0 ? "OK" : "Hay Gtines que requieren VENCIMIENTO.";
                }
                else
                {
                    // Without the price/front menu none of these fields are required, so all five
                    // pass.
                    lstValidacion.MovimientosCuasifaltantes = ("OK");
                    lstValidacion.MovimientosPrecios = ("OK");
                    lstValidacion.MovimientosFrentes = ("OK");
                    lstValidacion.MovimientosVencimientos = ("OK");
                    lstValidacion.MovimientosLotes = ("OK");
                }

                // With the faltante function and the first survey finished or closed, missing
                // items are allowed, but each needs an IdSubmotivo. In every other case of this
                // block, even one missing item fails the check.
                if (GetFuncionesXPerfilFuncion(MenuReleva1()).Descripcion == MenuReleva1())
                {
                    if (GetFuncionesXPerfilFuncion(FuncionFaltante1Releva()).Descripcion == FuncionFaltante1Releva())
                    {
                        if (cronograma.EstadoPrimerRelevamiento == EstadoRelevaFinalizado() || cronograma.EstadoPrimerRelevamiento == EstadoRelevaCerrado())
                            lstValidacion.MovimientosFaltantes = (GetMovimientosXEstado(muestra, Faltante()).ToList().Where(z => z.IdSubmotivo == string.Empty).ToList().Count() == 0 ? "OK" : "Hay Gtines FALTANTES sin su motivo.");
                        else
                            lstValidacion.MovimientosFaltantes = (GetMovimientosXEstado(muestra, Faltante()).ToList().Count() == 0 ? "OK" : "No puede tener FALTANTES en el 1 relevamiento");
                    }
                    else
                        lstValidacion.MovimientosFaltantes = (GetMovimientosXEstado(muestra, Faltante()).ToList().Count() == 0 ? "OK" : "No puede tener FALTANTES en el 1 relevamiento");
                }
                // This block runs after the first-survey block and overwrites
                // MovimientosFaltantes, so when the profile has both menus this result is the one
                // kept. When the condition below does not hold, the check passes outright.
                if (GetFuncionesXPerfilFuncion(MenuReleva2()).Descripcion == MenuReleva2())
                {
                    if (GetFuncionesXPerfilFuncion(FuncionFaltante2Releva()).Descripcion == FuncionFaltante2Releva())
                    {
                        if (cronograma.EstadoSegundoRelevamiento == EstadoRelevaFinalizado() || cronograma.EstadoPrimerRelevamiento == EstadoRelevaCerrado())
                            lstValidacion.MovimientosFaltantes = GetMovimientosXEstado(muestra, Faltante()).ToList().Where(z => z.IdSubmotivo == string.Empty).ToList().Count() == 0 ? "OK" : "Hay Gtines FALTANTES sin su motivo.";
                        else
                            lstValidacion.MovimientosFaltantes = "OK";
                    }
                    else
                        lstValidacion.MovimientosFaltantes = "OK";
                }

                // The survey check applies only once the questionnaire is finished. The local's
                // size picks the header with the minimum item, and that header's Aplica gives the
                // header count. A local with 0 expected surveys passes; otherwise any row returned
                // by GetCantidadEncuestasXLocal means unanswered questions.
                if (GetFuncionesXPerfilFuncion(MenuEncuesta()).Descripcion == MenuEncuesta() && cronograma.EstadoEncuesta == EstadoEncuestaFinalizado())
                {
                    Entidades.EntidadLocal local = GetLocal(Convert.ToInt32(cronograma.IdLocaL));
                    Entidades.EntidadEncuestaCabecera cabecera = GetMinimoItemCabecera(local.IDTAMANIO);
                    int cantidadCabeceras = GetTotalEncuestaCabecera(cabecera.Aplica);
                    int cantidadEncuestas = Convert.ToInt32(local.ENCUESTAS);
                    lstValidacion.Encuesta = cantidadEncuestas != 0 ? GetCantidadEncuestasXLocal(cronograma, cantidadCabeceras, cantidadEncuestas).ToList().Count() == 0 ? "OK" : "Hay preguntas no contestadas en las encuestas." : lstValidacion.Encuesta = "OK";
                }
                else
                    lstValidacion.Encuesta = "OK";

                // A category front fails when its CantidadRelevada is null; an empty list passes.
                if (GetFuncionesXPerfilFuncion(MenuFrenteCategoria()).Descripcion == MenuFrenteCategoria())
                    lstValidacion.Categoria = GetRelevaCategoria(cronograma).ToList().Where(z => z.CantidadRelevada == null).ToList().Count() == 0 ? "OK" : "Hay frentes por categoría que no tienen cantidades.";
                else
                    lstValidacion.Categoria = "OK";


                lstValidacion.Imagenes = GetImagenes(muestra).ToList().Count() == 0 ? "OK" : "OK";

                return lstValidacion;
            }
            catch (Exception ex)
            {
                // Checks after the failing step do not run, so the returned object is only partly
                // filled. Callers need to read Error, which DevolverMensaje does not consult.
                lstValidacion.Error = ex.Message;
                return lstValidacion;
            }
        }

        /// <summary>
        /// Matches on the trimmed gtin and the sample. When several rows match, only the first is
        /// updated; when none does, nothing is written. chk true stores "1" and false stores "0".
        /// </summary>
        public void ProcesarMultimotivos(string gtin, bool chk, string muestra)
        {
            // The connection is created outside the try, so a failure here reaches the caller.
            // Failures after it, including a null gtin at Trim, are swallowed, and the finally
            // block still closes and disposes the connection.
            SQLite.SQLiteConnection conexion = contexto.CreateDB();
            try
            {
                string codigo = gtin.Trim();
                Entidades.EntidadMovimientos movimiento = conexion.Table<Entidades.EntidadMovimientos>().Where(z => (z.CodigoEan == codigo && z.IdMuestra == muestra)).FirstOrDefault();
                if(movimiento != null)
                { 
                    if (chk)
                        movimiento.checkMultiMotivo = "1";
                    else
                        movimiento.checkMultiMotivo = "0";
                    conexion.Update(movimiento);
                } 
               
            }
            catch (Exception)
            {
            }
            finally { conexion.Close(); conexion.Dispose(); GC.Collect(); }
        }


        /// <summary>
        /// Messages are appended in a fixed order, each followed by "\n"; Imagenes and Error are
        /// not consulted. Example: failing unread and price checks give "Hay Gtines NO LEIDOS.\nHay
        /// Gtines que requieren PRECIO.\n". A null field is not "OK" and concatenates as empty,
        /// adding just "\n".
        /// </summary>
        public string DevolverMensaje(Entidades.EntidadLstValidacion lstValidacion)
        {
            string mensaje = string.Empty;
            // If lstValidacion itself is null, the first field access throws and the catch returns
            // that exception's message instead of a validation text.
            try
            {
                if (lstValidacion.MovimientosNoEncontrados != "OK")
                    mensaje = mensaje + lstValidacion.MovimientosNoEncontrados + "\n";

                if (lstValidacion.MovimientosNoLeidos != "OK")
                    mensaje = mensaje + lstValidacion.MovimientosNoLeidos + "\n";

                if (lstValidacion.MovimientosCuasifaltantes != "OK")
                    mensaje = mensaje + lstValidacion.MovimientosCuasifaltantes + "\n";

                if (lstValidacion.MovimientosFaltantes != "OK")
                    mensaje = mensaje + lstValidacion.MovimientosFaltantes + "\n";

                if (lstValidacion.MovimientosFrentes != "OK")
                    mensaje = mensaje + lstValidacion.MovimientosFrentes + "\n";

                if (lstValidacion.MovimientosPrecios != "OK")
                    mensaje = mensaje + lstValidacion.MovimientosPrecios + "\n";

                if (lstValidacion.MovimientosLotes != "OK")
                    mensaje = mensaje + lstValidacion.MovimientosLotes + "\n";

                if (lstValidacion.MovimientosVencimientos != "OK")
                    mensaje = mensaje + lstValidacion.MovimientosVencimientos + "\n";

                if (lstValidacion.Categoria != "OK")
                    mensaje = mensaje + lstValidacion.Categoria + "\n";

                if (lstValidacion.Bitacora != "OK")
                    mensaje = mensaje + lstValidacion.Bitacora + "\n";

                if (lstValidacion.Encuesta != "OK")
                    mensaje = mensaje + lstValidacion.Encuesta + "\n";

                // With nothing appended, the result is "OK", the same sentinel the fields use, so
                // callers can test one value.
                if (mensaje == string.Empty)
                    mensaje = "OK";

                return mensaje;
            }
            catch (Exception ex)
            { return ex.Message; }
        }


    }

}
