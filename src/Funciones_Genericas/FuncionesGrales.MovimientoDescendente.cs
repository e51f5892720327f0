/*
 * Finds the previous item of a chosen list of movement records for one sample, so the user can
 * step backwards through that list. It opens one database connection from contexto and picks the
 * list by comparing itemListadoSurtido with the values of the Item helper methods. Each list's
 * query keeps the sample's rows in that list's states, and may narrow them by sector, by company
 * code or by a description search. The rows are loaded sorted by descending Orden, then searched
 * in memory for the first one below the shown Orden, wrapping to the highest positive Orden when
 * none is below. The finally block closes and disposes the connection on every exit, including
 * each early return and any exception.
 */
using com.dalviren.consumomasivo.Entidades;
using System;
using System.Linq;

namespace com.dalviren.consumomasivo.Funciones_Genericas
{
     public partial class FuncionesGrales
    {
        /// <summary>
        /// Returns one item from the chosen list of sample vMuestra, or null. Callers pass the
        /// shown Orden minus one, so it returns the item with the highest Orden below the shown one,
        /// that is the previous item of the list. If there is none, it wraps to the item with the
        /// highest Orden above zero. The returned item's Contador holds the size of the filtered
        /// list as text.
        /// </summary>
        public EntidadMovimientos GetMovimientoPorOrdenDescendente(string vMuestra, string vOrden, string itemListadoSurtido, string busqueda, string sector, string codempre)
        {
            // aux starts as an empty object, but every branch below replaces it with the result of
            // FirstOrDefault before returning it. Callers therefore get either a row of the chosen
            // list or null, never this empty instance.
            var aux = new EntidadMovimientos();
            // The connection is created before the try so the finally block can reach it. It is
            // shared by every branch and closed there, whichever branch returns.
            var conexion = contexto.CreateDB();

            // The try wraps every early return, so the finally block closes the connection after
            // the result has been chosen and before the caller receives it.
            try
            {
                
                // Convert.ToInt32 throws on text that is not numeric, and it turns a null vOrden
                // into 0. Example: vOrden "5" (shown Orden 6) gives 6, so the highest Orden below 6
                // is taken.
                int ordenmasuno = Convert.ToInt32(vOrden) + 1;

                #region "LISTADOS DE PICKING"

                // An empty list item selects the unread picking list. busqueda is never applied
                // here; only sector or codempre can narrow it. For example, an empty item with
                // busqueda "ab" still walks every unread row of the sample.
                if (itemListadoSurtido == string.Empty)
                {
                    //Picking NO LEIDO
                    var noleido = NoLeido();
                    // sector is tested before codempre, so when both are set the sector filter
                    // wins and codempre is ignored. codempre is used only when sector is empty.
                    if (sector == string.Empty && codempre == string.Empty)
                    {
                        // The filtered list is fully loaded with ToList before the Orden test.
                        // aux1 therefore still holds every row of the list when its count is
                        // written to Contador.
                        var aux1 = conexion.Table<EntidadMovimientos>().Where(z => z.IdMuestra == vMuestra && z.EstadoLectura == noleido)
                       .OrderByDescending(z => z.Orden).ToList();


                        // The list is sorted by descending Orden, so the first item below the
                        // threshold is the previous one. If two items share that Orden,
                        // FirstOrDefault takes the first of them in the descending order.
                        aux = aux1.Where(z => z.Orden < ordenmasuno).FirstOrDefault();
                        // Contador is set only on the row held in memory; this method makes no
                        // call that writes it back to the table. For example, aux1 holding 7 rows
                        // gives Contador "7".
                        if (aux != null)
                            aux.Contador = aux1.Count().ToString();
                        else
                        {
                            // Nothing lies below the shown item, so this wraps to the highest Orden
                            // above zero. Example: the list holds Orden 9, 4 and 2, and Back is
                            // pressed on item 2, so item 9 is returned. Items with Orden zero or
                            // below are never returned by this fallback.
                            aux = aux1.Where(z => z.Orden > 0).FirstOrDefault();
                            // The fallback also fails when aux1 is empty or every Orden in it is
                            // zero or below. aux is then null, and no Contador is set.
                            if (aux != null)
                                aux.Contador = aux1.Count().ToString();
                        }
                    }
                    else if (sector != string.Empty)
                    {

                        // Sector.Contains(sector) is a substring test, not equality, so sector "2"
                        // also keeps rows whose Sector is "12" or "20".
                        var aux1 = conexion.Table<EntidadMovimientos>().Where(z => z.IdMuestra == vMuestra && z.EstadoLectura == noleido && z.Sector.Contains(sector))
                       .OrderByDescending(z => z.Orden).ToList();

                        // The same rule applies as without a filter. With Orden values 8, 5 and 3
                        // in aux1 and ordenmasuno 6, the row with Orden 5 is returned.
                        aux = aux1.Where(z => z.Orden < ordenmasuno).FirstOrDefault();
                        if (aux != null)
                            aux.Contador = aux1.Count().ToString();
                        else
                        {
                            aux = aux1.Where(z => z.Orden > 0).FirstOrDefault();

                            // Contador counts the rows left after the sector filter, not all
                            // unread rows of the sample.
                            if (aux != null)
                                aux.Contador = aux1.Count().ToString();

                        }
                    }
                    else if (codempre != string.Empty)
                    {

                        // Unlike sector, codempre must equal CodEmpre exactly; a partial code does
                        // not match.
                        var aux1 = conexion.Table<EntidadMovimientos>().Where(z => z.IdMuestra == vMuestra && z.EstadoLectura == noleido && z.CodEmpre == codempre)
                       .OrderByDescending(z => z.Orden).ToList();


                        // With Orden values 8, 5 and 3 and shown Orden 3, ordenmasuno is 3 and
                        // nothing lies below it, so the fallback returns the row with Orden 8.
                        aux = aux1.Where(z => z.Orden < ordenmasuno).FirstOrDefault();
                        if (aux != null)
                            aux.Contador = aux1.Count().ToString();
                        else
                        {
                            aux = aux1.Where(z => z.Orden > 0).FirstOrDefault();
                            if (aux != null)
                                aux.Contador = aux1.Count().ToString();

                        }
                    }
                    
                    // The picking branch always returns here, so the later list checks are never
                    // reached when the list item is empty.
                    return aux;
                }
                #endregion



                #region "LISTADOS DE CARDING"
                //CAMBIO CODIGO
                if (itemListadoSurtido == ItemCambioCodigo())
                {
                    // The code change list is the read and quasi-missing items whose CambioCodigo
                    // holds a value, as in the forward lookup. An item counts as changed when that
                    // value is neither null nor empty.
                    var cCodigo = Leido();
                    // A row counts only when EstadoLectura equals the read state or the
                    // quasi-missing state. A row in any other reading state is left out, even if
                    // CambioCodigo holds a value.
                    var cCuasifaltante = Cuasifaltante();
                    // busqueda is applied only when neither sector nor codempre is set. Once
                    // either filter is set, the search text is ignored for this list.
                    if (sector == string.Empty && codempre == string.Empty)
                    {
                        if (busqueda == string.Empty)
                        {
                            // Both the null test and the "" test are needed. A row with
                            // CambioCodigo null and one with CambioCodigo "" are both treated as
                            // having no code change and are dropped.
                            var aux1 = conexion.Table<EntidadMovimientos>().Where(z => z.IdMuestra == vMuestra && (z.EstadoLectura == cCodigo || z.EstadoLectura == cCuasifaltante) && (z.CambioCodigo != null && z.CambioCodigo != ""))
                            .OrderByDescending(z => z.Orden).ToList();

                            // Contador here counts the whole unsearched code change list, so it
                            // stays the same whatever Orden is shown.
                            aux = aux1.Where(z => z.Orden < ordenmasuno).FirstOrDefault();
                            if (aux != null)
                                aux.Contador = aux1.Count().ToString();
                            else
                            {
                                aux = aux1.Where(z => z.Orden > 0).FirstOrDefault();
                                if (aux != null)
                                    aux.Contador = aux1.Count().ToString();

                            }
                        }
                        else
                        {
                            // Descripcion.Contains(busqueda) keeps rows whose description holds
                            // the search text anywhere. For example, "ab" keeps both "slab" and
                            // "about".
                            var aux1 = conexion.Table<EntidadMovimientos>().Where(z => z.IdMuestra == vMuestra && (z.EstadoLectura == cCodigo || z.EstadoLectura == cCuasifaltante) && (z.CambioCodigo != null && z.CambioCodigo != "") && z.Descripcion.Contains(busqueda))
                            .OrderByDescending(z => z.Orden).ToList();

                            // Contador here counts only rows that match the search. For example,
                            // 12 changed rows of which 3 contain the search text give Contador
                            // "3".
                            aux = aux1.Where(z => z.Orden < ordenmasuno).FirstOrDefault();
                            if (aux != null)
                                aux.Contador = aux1.Count().ToString();
                            else
                            {
                                aux = aux1.Where(z => z.Orden > 0).FirstOrDefault();
                                if (aux != null)
                                    aux.Contador = aux1.Count().ToString();

                            }
                        }
                    }
                    else if (sector != string.Empty)
                    {
                        // Sector is again a substring test, and any busqueda passed in is not
                        // applied in this branch.
                        var aux1 = conexion.Table<EntidadMovimientos>().Where(z => z.IdMuestra == vMuestra && (z.EstadoLectura == cCodigo || z.EstadoLectura == cCuasifaltante) && (z.CambioCodigo != null && z.CambioCodigo != "") && z.Sector.Contains(sector))
                          .OrderByDescending(z => z.Orden).ToList();

                        aux = aux1.Where(z => z.Orden < ordenmasuno).FirstOrDefault();
                        if (aux != null)
                            aux.Contador = aux1.Count().ToString();
                        else
                        {
                            aux = aux1.Where(z => z.Orden > 0).FirstOrDefault();
                            if (aux != null)
                                aux.Contador = aux1.Count().ToString();

                        }
                    }
                    else if (codempre != string.Empty)
                    {
                        // CodEmpre must match exactly, and busqueda is not applied here either.
                        var aux1 = conexion.Table<EntidadMovimientos>().Where(z => z.IdMuestra == vMuestra && (z.EstadoLectura == cCodigo || z.EstadoLectura == cCuasifaltante) && (z.CambioCodigo != null && z.CambioCodigo != "") && z.CodEmpre == codempre)
                             .OrderByDescending(z => z.Orden).ToList();
                        aux = aux1.Where(z => z.Orden < ordenmasuno).FirstOrDefault();
                        if (aux != null)
                            aux.Contador = aux1.Count().ToString();
                        else
                        {
                            aux = aux1.Where(z => z.Orden > 0).FirstOrDefault();
                            if (aux != null)
                                aux.Contador = aux1.Count().ToString();
                        }
                    }
                    // Every path of the code change branch ends here, so a non-matching filter
                    // combination returns null rather than falling through to another list.
                    return aux;
                }


                //FALTANTES
                if (itemListadoSurtido == ItemFaltantes())
                {
                    // The missing list has no CambioCodigo test, so rows in the missing state
                    // appear whether or not they carry a code change.
                    var faltante = Faltante();
                    // The filter rules are the same as for the code change list: sector wins over
                    // codempre, and the search applies only when neither is set.
                    if (sector == string.Empty && codempre == string.Empty)
                    {
                        if (busqueda == string.Empty)
                        {
                            var aux1 = conexion.Table<EntidadMovimientos>().Where(z => z.IdMuestra == vMuestra && z.EstadoLectura == faltante)
                                .OrderByDescending(z => z.Orden).ToList();

                            // Example: missing rows with Orden 10, 7 and 2 and shown Orden 7 give
                            // ordenmasuno 7. Orden 7 itself is not below 7, so the row with Orden
                            // 2 is returned.
                            aux = aux1.Where(z => z.Orden < ordenmasuno).FirstOrDefault();
                            if (aux != null)
                                aux.Contador = aux1.Count().ToString();
                            else
                            {
                                aux = aux1.Where(z => z.Orden > 0).FirstOrDefault();

                                if (aux != null)
                                    aux.Contador = aux1.Count().ToString();
                            }
                        }
                        else
                        {
                            var aux1 = conexion.Table<EntidadMovimientos>().Where(z => z.IdMuestra == vMuestra && z.EstadoLectura == faltante && z.Descripcion.Contains(busqueda))
                                .OrderByDescending(z => z.Orden).ToList();

                            aux = aux1.Where(z => z.Orden < ordenmasuno).FirstOrDefault();
                            if (aux != null)
                                aux.Contador = aux1.Count().ToString();
                            else
                            {
                                aux = aux1.Where(z => z.Orden > 0).FirstOrDefault();

                                if (aux != null)
                                    aux.Contador = aux1.Count().ToString();
                            }
                            
                        }
                    }
                    else if (sector != string.Empty)
                    {
                        var aux1 = conexion.Table<EntidadMovimientos>().Where(z => z.IdMuestra == vMuestra && z.EstadoLectura == faltante && z.Sector.Contains(sector))
                           .OrderByDescending(z => z.Orden).ToList();

                        aux = aux1.Where(z => z.Orden < ordenmasuno).FirstOrDefault();
                        if (aux != null)
                            aux.Contador = aux1.Count().ToString();
                        else
                        {
                            aux = aux1.Where(z => z.Orden > 0).FirstOrDefault();

                            if (aux != null)
                                aux.Contador = aux1.Count().ToString();
                        }
                    }
                    else if (codempre != string.Empty)
                    {
                        var aux1 = conexion.Table<EntidadMovimientos>().Where(z => z.IdMuestra == vMuestra && z.EstadoLectura == faltante && z.CodEmpre == codempre)
                             .OrderByDescending(z => z.Orden).ToList();

                        aux = aux1.Where(z => z.Orden < ordenmasuno).FirstOrDefault();
                        if (aux != null)
                            aux.Contador = aux1.Count().ToString();
                        else
                        {
                            aux = aux1.Where(z => z.Orden > 0).FirstOrDefault();

                            if (aux != null)
                                aux.Contador = aux1.Count().ToString();
                        }
                    }
                    // The missing branch always returns here, with a row or with null.
                    return aux;
                }


                //NO ENCONTRADOS
                if (itemListadoSurtido == ItemNoEncontrados())
                {
                    // Only rows whose EstadoLectura equals the not-found state are kept;
                    // CambioCodigo plays no part in this list.
                    var noEncotrado = NoEncuentro();
                    if (sector == string.Empty && codempre == string.Empty)
                    {
                        if (busqueda == string.Empty)
                        {
                            // Contador counts every not-found row of the sample, because no filter
                            // is set on this path.
                            var aux1 = conexion.Table<EntidadMovimientos>().Where(z => z.IdMuestra == vMuestra && z.EstadoLectura == noEncotrado)
                                .OrderByDescending(z => z.Orden).ToList();

                            aux = aux1.Where(z => z.Orden < ordenmasuno).FirstOrDefault();
                            if (aux != null)
                                aux.Contador = aux1.Count().ToString();
                            else
                            {
                                aux = aux1.Where(z => z.Orden > 0).FirstOrDefault();

                                if (aux != null)
                                    aux.Contador = aux1.Count().ToString();
                            }

                        }
                        else
                        {
                            // The search narrows the list before the Orden test, so the previous
                            // row is the previous matching row, not the previous row of the full
                            // list.
                            var aux1 = conexion.Table<EntidadMovimientos>().Where(z => z.IdMuestra == vMuestra && z.EstadoLectura == noEncotrado && z.Descripcion.Contains(busqueda))
                                .OrderByDescending(z => z.Orden).ToList();

                            aux = aux1.Where(z => z.Orden < ordenmasuno).FirstOrDefault();
                            if (aux != null)
                                aux.Contador = aux1.Count().ToString();
                            else
                            {
                                aux = aux1.Where(z => z.Orden > 0).FirstOrDefault();

                                if (aux != null)
                                    aux.Contador = aux1.Count().ToString();
                            }

                        }
                    }
                    else if (sector != string.Empty)
                    {
                        var aux1 = conexion.Table<EntidadMovimientos>().Where(z => z.IdMuestra == vMuestra && z.EstadoLectura == noEncotrado && z.Sector.Contains(sector))
                          .OrderByDescending(z => z.Orden).ToList();

                        aux = aux1.Where(z => z.Orden < ordenmasuno).FirstOrDefault();
                        if (aux != null)
                            aux.Contador = aux1.Count().ToString();
                        else
                        {
                            aux = aux1.Where(z => z.Orden > 0).FirstOrDefault();

                            if (aux != null)
                                aux.Contador = aux1.Count().ToString();
                        }
                    }
                    else if (codempre != string.Empty)
                    {
                        var aux1 = conexion.Table<EntidadMovimientos>().Where(z => z.IdMuestra == vMuestra && z.EstadoLectura == noEncotrado && z.CodEmpre == codempre)
                             .OrderByDescending(z => z.Orden).ToList();

                        aux = aux1.Where(z => z.Orden < ordenmasuno).FirstOrDefault();
                        if (aux != null)
                            aux.Contador = aux1.Count().ToString();
                        else
                        {
                            aux = aux1.Where(z => z.Orden > 0).FirstOrDefault();
                            if (aux != null)
                                aux.Contador = aux1.Count().ToString();
                        }
                    }

                    // The not-found branch always returns here.
                    return aux;
                }


                //PRECIO, FRENTE O CANTIDAD
                if (itemListadoSurtido == ItemPrecioFrenteCantidad())
                {
                    var precio = Precio();
                    // cantidad comes from Cuasifaltante() but is compared with
                    // EstadoCuasifaltante, not with EstadoLectura as in the other lists.
                    var cantidad = Cuasifaltante();
                    var frente = FrenteProducto();
                    var vencimiento = Vencimiento();
                    var lote = Lote();

                    // This list ignores sector and codempre entirely; only busqueda can narrow it.
                    if (busqueda == string.Empty)
                    {
                        // A row joins this list when any one of its five state fields matches. For
                        // example, a row whose EstadoLote equals lote appears once, even if its
                        // price, quantity, front and expiry states do not match.
                        var aux1 = conexion.Table<EntidadMovimientos>().Where(z => z.IdMuestra == vMuestra && (z.EstadoPrecio == precio || z.EstadoCuasifaltante == cantidad || z.EstadoFrenteProducto == frente || z.EstadoVencimiento == vencimiento || z.EstadoLote == lote))
                               .OrderByDescending(z => z.Orden).ToList();

                        aux = aux1.Where(z => z.Orden < ordenmasuno).FirstOrDefault();
                        if (aux != null)
                            aux.Contador = aux1.Count().ToString();
                        else
                        {
                            aux = aux1.Where(z => z.Orden > 0).FirstOrDefault();

                            if (aux != null)
                                aux.Contador = aux1.Count().ToString();
                        }

                    }
                    else
                    {
                        // The search is joined to the five-way state test with AND. A row must
                        // match at least one state and also contain the search text.
                        var aux1 = conexion.Table<EntidadMovimientos>().Where(z => z.IdMuestra == vMuestra && (z.EstadoPrecio == precio || z.EstadoCuasifaltante == cantidad || z.EstadoFrenteProducto == frente || z.EstadoVencimiento == vencimiento || z.EstadoLote == lote) && z.Descripcion.Contains(busqueda))
                                  .OrderByDescending(z => z.Orden).ToList();

                        aux = aux1.Where(z => z.Orden < ordenmasuno).FirstOrDefault();
                        if (aux != null)
                            aux.Contador = aux1.Count().ToString();
                        else
                        {
                            aux = aux1.Where(z => z.Orden > 0).FirstOrDefault();

                            if (aux != null)
                                aux.Contador = aux1.Count().ToString();
                        }

                    }
                    // The price, front or quantity branch always returns here.
                    return aux;
                }



                #endregion

                #region "LISTADO DE LEIDOS"
                // The read list keeps rows in the read or quasi-missing state whose CambioCodigo
                // is null or "". These are exactly the rows the code change list drops from the
                // same two states.
                if (itemListadoSurtido == ItemLeidos())
                {
                    //Leidos
                    var leidos = Leido();
                    var cuasifaltante = Cuasifaltante();
                    var noEncontrados = NoEncuentro();


                    // Filter order is the same as in the other lists: sector is tested first, then
                    // codempre, and busqueda applies only when neither is set.
                    if (sector == string.Empty && codempre == string.Empty)
                    {
                        if (busqueda == string.Empty)
                        {
                            // Items that carry a code change are left out of this list, with or
                            // without a filter. They are shown in the code change list instead.
                            var aux1 = conexion.Table<EntidadMovimientos>().Where(z => z.IdMuestra == vMuestra && (z.EstadoLectura == leidos || z.EstadoLectura == cuasifaltante) && (z.CambioCodigo == null || z.CambioCodigo == ""))
                                   .OrderByDescending(z => z.Orden).ToList();

                            // Example: read rows with Orden 4, 3 and 1 and shown Orden 4 give
                            // ordenmasuno 4, so the row with Orden 3 is returned and Contador is
                            // "3".
                            aux = aux1.Where(z => z.Orden < ordenmasuno).FirstOrDefault();
                            if (aux != null)
                                aux.Contador = aux1.Count().ToString();
                            else
                            {
                                aux = aux1.Where(z => z.Orden > 0).FirstOrDefault();
                                if (aux != null)
                                    aux.Contador = aux1.Count().ToString();
                            }
                        }
                        else
                        {
                            // The search and the code change exclusion both narrow the list before
                            // the count, so Contador counts only rows meeting both.
                            var aux1 = conexion.Table<EntidadMovimientos>().Where(z => z.IdMuestra == vMuestra && (z.EstadoLectura == leidos || z.EstadoLectura == cuasifaltante) && z.Descripcion.Contains(busqueda) && (z.CambioCodigo == null || z.CambioCodigo == ""))
                                    .OrderByDescending(z => z.Orden).ToList();

                            aux = aux1.Where(z => z.Orden < ordenmasuno).FirstOrDefault();
                            if (aux != null)
                                aux.Contador = aux1.Count().ToString();
                            else
                            {
                                aux = aux1.Where(z => z.Orden > 0).FirstOrDefault();
                                if (aux != null)
                                    aux.Contador = aux1.Count().ToString();
                            }
                            
                        }
                    }
                    else if (sector != string.Empty)
                    {

                        // As with no filter, items that carry a code change are left out.
                        var aux1 = conexion.Table<EntidadMovimientos>().Where(z => z.IdMuestra == vMuestra && (z.EstadoLectura == leidos || z.EstadoLectura == cuasifaltante) && (z.CambioCodigo == null || z.CambioCodigo == "") && z.Sector.Contains(sector))
                         .OrderByDescending(z => z.Orden).ToList();

                        aux = aux1.Where(z => z.Orden < ordenmasuno).FirstOrDefault();
                        if (aux != null)
                            aux.Contador = aux1.Count().ToString();
                        else
                        {
                            aux = aux1.Where(z => z.Orden > 0).FirstOrDefault();
                            if (aux != null)
                                aux.Contador = aux1.Count().ToString();
                        }
                    }
                    else if (codempre != string.Empty)
                    {
                        // As in the other lists, codempre must equal CodEmpre exactly.
                        var aux1 = conexion.Table<EntidadMovimientos>().Where(z => z.IdMuestra == vMuestra && (z.EstadoLectura == leidos || z.EstadoLectura == cuasifaltante) && (z.CambioCodigo == null || z.CambioCodigo == "") && z.CodEmpre == codempre)
                         .OrderByDescending(z => z.Orden).ToList();

                        aux = aux1.Where(z => z.Orden < ordenmasuno).FirstOrDefault();
                        if (aux != null)
                            aux.Contador = aux1.Count().ToString();
                        else
                        {
                            aux = aux1.Where(z => z.Orden > 0).FirstOrDefault();
                            if (aux != null)
                                aux.Contador = aux1.Count().ToString();
                        }
                    }

                    // The read branch always returns here.
                    return aux;
                }
                #endregion

                // Any list item value that matches none of the branches returns null without
                // running a query. The finally block still closes the connection.
                return null;
            }
            catch (Exception)
            {

                // throw; rethrows the same exception with its original stack trace. The finally
                // block still closes the connection as the exception leaves the method.
                throw;
            }
            finally
            {
                // The connection is closed before Dispose. Both run after the return value has
                // already been chosen.
                conexion.Close();
                conexion.Dispose();
                // GC.Collect forces a full garbage collection on every call, so each backward step
                // pays for one collection.
                GC.Collect();
            }
        }
        
    }
}
