/*
 * Hides screen controls according to the functions assigned to a user's profile for a campaign,
 * and handles three local SQLite tasks: reading a prior submotive, building a movement's display
 * label, and saving a schedule row. PermisologiaBotones fetches the assigned functions once and
 * checks that list in memory for each button. It only hides controls and never shows them, so
 * callers must start with them visible. GetMotivoAnterior and ActualizarCronograma each open their
 * own connection from the shared contexto field and close it in finally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.dalviren.consumomasivo.Entidades;
using com.dalviren.consumomasivo.Context;
using System.Security.Cryptography;
using Android.Widget;
using System.Net.Mail;
using SQLite;
using Android.Net;

namespace com.dalviren.consumomasivo.Funciones_Genericas
{
    public partial class FuncionesGrales
    {  
        /// <summary>
        /// Connection factory used by GetMotivoAnterior and ActualizarCronograma, each of which
        /// creates and disposes its own connection per call.
        /// </summary>
        DataContext contexto = new DataContext();

        /// <summary>
        /// Controla la permisología de los usuarios de acuerdo a los permisos
        /// </summary>
        /// <param name="crono">Muestra</param>
        /// <param name="perfil">Perfil de acceso del usuario usuario</param>
        /// <param name="btncc">Boton</param>
        /// <param name="spcc">Control donde se carga el Boton.</param>
        /// <param name="btnfa">Boton</param>
        /// <param name="spfa">Control donde se carga el Boton.</param>
        /// <param name="btnen">Boton</param>
        /// <param name="spne">Control donde se carga el Boton.</param>
        /// <param name="chkmotivo">Checkbox de motivos multiples en relevamiento de campos</param>
        /// /// <param name="Actividad">Nombre de la pantalla que llama el metodo</param>
        public void PermisologiaBotones(EntidadCronograma crono, string perfil,
            ImageButton btncc, Space spcc,
            ImageButton btnfa, Space spfa,
            ImageButton btnen, Space spne,
            CheckBox chkmotivo,
            string Actividad)
        {
            // Fetched once for the profile and the schedule's campaign; every check below filters
            // this same list in memory.
            IList<EntidadFuncionesAsignadas> funciones = GetFunciones(perfil, crono.Campania);  //Funciones Asignadas
            // Each screen block runs only when Actividad equals that screen's value; if none
            // matches, no control is changed.
            if (Actividad == PrimerRelevamiento())
            {
                // Descripcion must equal the trimmed, upper-cased function name exactly. A count
                // of zero means the function is not assigned, so the button and its Space are both
                // set Gone and the layout slot collapses.
                if (funciones.Where(x => x.Descripcion == FuncionCambioCodigo().Trim().ToUpper()).Count() == 0)
                {
                    btncc.Visibility = Android.Views.ViewStates.Gone;
                    spcc.Visibility = Android.Views.ViewStates.Gone;
                }

                // On the first-pass screen, the not-found and missing buttons are governed by the
                // first-pass functions.
                if (funciones.Where(x => x.Descripcion == FuncionNoEncontrado1Releva().Trim().ToUpper()).Count() == 0)
                {
                    btnen.Visibility = Android.Views.ViewStates.Gone;
                    spne.Visibility = Android.Views.ViewStates.Gone;
                }

                if (funciones.Where(x => x.Descripcion == FuncionFaltante1Releva().Trim().ToUpper()).Count() == 0)
                {
                    btnfa.Visibility = Android.Views.ViewStates.Gone;
                    spfa.Visibility = Android.Views.ViewStates.Gone;
                }
            }

            // Same checks as the first-pass screen, except that the not-found and missing buttons
            // depend on the second-pass functions; code change uses the same function on both
            // screens.
            if (Actividad == SegundoRelevamiento())
            {

                if (funciones.Where(x => x.Descripcion == FuncionCambioCodigo().Trim().ToUpper()).Count() == 0)
                {
                    btncc.Visibility = Android.Views.ViewStates.Gone;
                    spcc.Visibility = Android.Views.ViewStates.Gone;
                }


                if (funciones.Where(x => x.Descripcion == FuncionNoEncontrado2Releva().Trim().ToUpper()).Count() == 0)
                {
                    btnen.Visibility = Android.Views.ViewStates.Gone;
                    spne.Visibility = Android.Views.ViewStates.Gone;
                }

                if (funciones.Where(x => x.Descripcion == FuncionFaltante2Releva().Trim().ToUpper()).Count() == 0)
                {
                    btnfa.Visibility = Android.Views.ViewStates.Gone;
                    spfa.Visibility = Android.Views.ViewStates.Gone;
                }
            }

            // On the listing menu, a missing function hides its button only when crono.Estado
            // belongs to the pass that function covers.
            if (Actividad == MenuListado())
            {
                if (funciones.Where(x => x.Descripcion == FuncionCambioCodigo().Trim().ToUpper()).Count() == 0)
                {
                    btncc.Visibility = Android.Views.ViewStates.Gone;
                    spcc.Visibility = Android.Views.ViewStates.Gone;
                }

                // These four checks compare Descripcion to the function name without Trim or
                // ToUpper, so the stored text must match the returned name as it stands.
                if (funciones.Where(x => x.Descripcion == FuncionNoEncontrado1Releva()).Count() == 0)
                {
                    // Example: Estado equal to EstadoReleva1 with the first-pass not-found
                    // function unassigned hides btnen; with Estado equal to EstadoReleva2 this
                    // check hides nothing and only the check at 101 can hide it.
                    if (crono.Estado == EstadoIniciado() || crono.Estado == EstadoGenerado() || crono.Estado == EstadoReleva1() || crono.Estado == EstadoDALVIREN() || crono.Estado == EstadoRelevando())
                    {
                        btnen.Visibility = Android.Views.ViewStates.Gone;
                        spne.Visibility = Android.Views.ViewStates.Gone;
                    }
                }

                if (funciones.Where(x => x.Descripcion == FuncionNoEncontrado2Releva()).Count() == 0)
                {
                    // The DALVIREN state appears in both the first-pass and second-pass lists, so
                    // for that state both functions are checked, and either missing one hides the
                    // button.
                    if (crono.Estado == EstadoReleva2() || crono.Estado == EstadoDALVIREN())
                    {
                        btnen.Visibility = Android.Views.ViewStates.Gone;
                        spne.Visibility = Android.Views.ViewStates.Gone;
                    }
                }

                if (funciones.Where(x => x.Descripcion == FuncionFaltante1Releva()).Count() == 0)
                {
                    if (crono.Estado == EstadoIniciado() || crono.Estado == EstadoGenerado() || crono.Estado == EstadoReleva1() || crono.Estado == EstadoDALVIREN() || crono.Estado == EstadoRelevando())
                    {
                        btnfa.Visibility = Android.Views.ViewStates.Gone;
                        spfa.Visibility = Android.Views.ViewStates.Gone;
                    }
                }

                if (funciones.Where(x => x.Descripcion == FuncionFaltante2Releva()).Count() == 0)
                {
                    if (crono.Estado == EstadoReleva2() || crono.Estado == EstadoDALVIREN())
                    {
                        btnfa.Visibility = Android.Views.ViewStates.Gone;
                        spfa.Visibility = Android.Views.ViewStates.Gone;
                    }
                }


                // Set to Invisible rather than Gone, so the checkbox keeps its space in the
                // layout; only the listing menu checks this function.
                if (funciones.Where(x => x.Descripcion == FuncionMulticheckMotivos().Trim().ToUpper()).Count() == 0)
                {
                    chkmotivo.Visibility = Android.Views.ViewStates.Invisible;
                }

            }

        }

        /// <summary>
        /// Returns ID_SUBMOTIVO as text for the chain, store and GTIN, or an empty string when no
        /// row matches or any exception occurs, so callers cannot tell the two cases apart.
        /// </summary>
        public string GetMotivoAnterior(int cadena, int local, string gtin)
        {
            SQLiteConnection conn = contexto.CreateDB();

            try
            {
                // If several rows match, FirstOrDefault takes the first one the query returns.
                var pre = conn.Table<EntidadMotivosAnteriores>()
                    .Where(z => z.IDCADENA == cadena && z.IDLOCAL == local && z.GTIN == gtin).FirstOrDefault();

                if (pre != null)
                {
                    return pre.ID_SUBMOTIVO.ToString();
                }

                return string.Empty;
            }
            catch (Exception)
            {
                return string.Empty;
            }
            finally
            {
                // Runs on every path, including both returns and the catch, so the connection is
                // closed before the method exits.
                conn.Close();
                conn.Dispose();
                System.GC.Collect();
            }
        }

        /// <summary>
        /// Builds the upper-cased description with optional suffixes. A PLU that is not blank is
        /// always appended, while Stock is shown only when the schedule's first pass equals
        /// EstadoRelevaCerrado. Example: "leche", PLU "123", Stock "5" gives "LECHE  //STOCK: 5
        /// //PLU: 123" when that pass is closed and "LECHE  //PLU: 123" otherwise.
        /// </summary>
        public string SetDescripcion(EntidadMovimientos movimiento)
        {
            try
            {
                // Looked up before any branch. Any exception raised anywhere in the try falls back
                // to the bare upper-cased description at 259.
                EntidadCronograma cronograma = GetCronogramaPorMuestra(movimiento.IdMuestra);

                // Null and whitespace-only values are treated alike: both count as absent.
                if (movimiento.PLU != null && movimiento.Stock != null)
                {
                    if (movimiento.PLU.Trim() != string.Empty && movimiento.Stock.Trim() != string.Empty)
                    {
                        if (cronograma.EstadoPrimerRelevamiento == EstadoRelevaCerrado())
                        {
                            return movimiento.Descripcion.ToUpper() + "  //STOCK: " + movimiento.Stock + "  //PLU: " + movimiento.PLU;
                        }
                        else { return movimiento.Descripcion.ToUpper() + "  //PLU: " + movimiento.PLU; }
                    }
                    else if (movimiento.PLU.Trim() != string.Empty && movimiento.Stock.Trim() == string.Empty)
                    {
                        return movimiento.Descripcion.ToUpper() + "  //PLU: " + movimiento.PLU;
                    }
                    else if (movimiento.PLU.Trim() == string.Empty && movimiento.Stock.Trim() != string.Empty)
                    {
                        if (cronograma.EstadoPrimerRelevamiento == EstadoRelevaCerrado())
                        {
                            return movimiento.Descripcion.ToUpper() + "  //STOCK: " + movimiento.Stock;
                        }
                        else
                        {
                            return movimiento.Descripcion.ToUpper();
                        }
                    }
                    // Reached only when both PLU and Stock are blank after trimming.
                    return movimiento.Descripcion.ToUpper();
                }
                else if (movimiento.PLU != null)
                {
                    if (movimiento.PLU.Trim() != string.Empty)
                    {
                        return movimiento.Descripcion.ToUpper() + "  //PLU: " + movimiento.PLU;
                    }
                    else
                    {
                        if (movimiento.Stock != null)
                        {
                            if (movimiento.Stock.Trim() != string.Empty)
                            {
                                if (cronograma.EstadoPrimerRelevamiento == EstadoRelevaCerrado())
                                {
                                    return movimiento.Descripcion.ToUpper() + "  //STOCK: " + movimiento.Stock;
                                }
                                else
                                {
                                    return movimiento.Descripcion.ToUpper();
                                }
                            }
                            else
                            {
                                return movimiento.Descripcion.ToUpper();
                            }
                        }
                        else
                        {
                            return movimiento.Descripcion.ToUpper();
                        }
                    }
                }
                else if (movimiento.Stock != null)
                {
                    if (movimiento.Stock.Trim() != string.Empty)
                    {
                        if (cronograma.EstadoPrimerRelevamiento == EstadoRelevaCerrado())
                        {
                            return movimiento.Descripcion.ToUpper() + "  //STOCK: " + movimiento.Stock;
                        }
                        else
                        {
                            return movimiento.Descripcion.ToUpper();
                        }
                    }
                    else
                    {
                        return movimiento.Descripcion.ToUpper();
                    }
                }
                else
                {
                    // Both PLU and Stock are null.
                    return movimiento.Descripcion.ToUpper();
                }
            }
            catch (Exception)
            {
                return movimiento.Descripcion.ToUpper();
            }
        }
               

        /// <summary>
        /// Actualiza los relevamientos y cambio de codigo realizados
        /// </summary>
        /// <param name="crono">Colocar el objeto correspondiente al cronograma, los atributos primordiales son: Muestra y Estado</param>
        /// <returns>OK si la actualización fue exitosa, en el caso contrario el mensaje de SQLite.Exception</returns>
     
        public string ActualizarCronograma(EntidadCronograma crono)
        {
            // Opened per call and closed, disposed and collected in finally on both the success
            // and the error path.
            SQLiteConnection conn = contexto.CreateDB();

            try
            {
                // The row is looked up by Muestra alone; no other field of crono is used to pick
                // the row, which then takes every field of crono.
                var _query = conn.Table<EntidadCronograma>().Where(z => z.Muestra == crono.Muestra).FirstOrDefault();
                // Copies the matched row's primary key onto crono, so the Update below targets
                // that existing row. If no row has this Muestra, _query is null, the access
                // throws, and the catch returns the exception's message.
                crono.Id = _query.Id;
                // Overwrites every mapped column of the row with crono's values, not just Estado.
                conn.Update(crono);

                return "OK";
            }
            catch (Exception ex)
            {
                // Any failure comes back as text instead of "OK", so callers must compare the
                // result with "OK" to detect success.
                return ex.Message;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
                System.GC.Collect();
            }
        }
    }
}
