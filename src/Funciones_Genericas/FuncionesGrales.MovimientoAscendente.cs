/*
 * Finds the next stock-movement record of one sample in ascending Orden sequence, within a list
 * chosen by itemListadoSurtido, and returns it with its Contador set to the size of that list. It
 * opens a SQLite connection, filters rows by reading state, optionally narrowed by a description
 * search or by sector or company code, and sorts them by Orden. It takes the first row at or after
 * the requested order. If there is none, most lists wrap around to the first row with a positive
 * Orden. Every exception becomes a null result, and the connection is closed and disposed on every
 * exit path.
 */
namespace com.dalviren.consumomasivo.Funciones_Genericas {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    
    
    public partial class FuncionesGrales {
        
        /// <summary>
        /// Returns null when the request matches no block, the filtered rows are empty, the first
        /// candidate has Orden of zero or less, or anything throws. The contador argument is not
        /// read here. Only one of busqueda, sector and codempre narrows a query, checked in that
        /// order. A non-empty search ignores sector and codempre. A sector ignores codempre.
        /// </summary>
        public com.dalviren.consumomasivo.Entidades.EntidadMovimientos GetMovimientoPorOrdenAscendente(string vMuestra, string vOrden, int contador, string itemListadoSurtido, string busqueda, string sector, string codempre) {
            // A new connection is created on each call and released in the finally block, so
            // nothing stays open between calls.
            SQLite.SQLiteConnection DB = this.contexto.CreateDB();
            try {
                System.Collections.Generic.IList<com.dalviren.consumomasivo.Entidades.EntidadMovimientos> list = new System.Collections.Generic.List<com.dalviren.consumomasivo.Entidades.EntidadMovimientos>();
                // vOrden is the order to resume from. With whole-number Orden values, the test
                // Orden > vOrden - 1 is the same as Orden >= vOrden, so the current order itself
                // can be returned again. A non-numeric vOrden makes Convert.ToInt32 throw, and the
                // catch then returns null. A null vOrden converts to 0, which gives -1 here, so
                // the first row with a non-negative Orden is chosen.
                int siguientemenosuno = System.Convert.ToInt32(vOrden) - 1;
                com.dalviren.consumomasivo.Entidades.EntidadMovimientos q;
                // Each list kind is recognised by comparing itemListadoSurtido with the value
                // returned by a member of this class. The first block whose comparison is true
                // handles the request.
                if (itemListadoSurtido == this.ItemFaltantes()) {
                    // The state value is read into a local before the query, so the predicate
                    // compares against a plain captured value rather than calling a method for
                    // each row.
                    var faltante = this.Faltante();
                    // With an empty search, sector and codempre decide the filter. Otherwise only
                    // the description text narrows the faltantes rows.
                    if (busqueda == string.Empty) {
                        if ((sector == string.Empty) && (codempre == string.Empty)) {
                            // The rows are sorted by Orden ascending, so each FirstOrDefault below
                            // returns the lowest matching Orden.
                            list = DB.Table<com.dalviren.consumomasivo.Entidades.EntidadMovimientos>().Where(z => ((z.IdMuestra == vMuestra) && (z.EstadoLectura == faltante))).OrderBy(z => z.Orden).ToList();
                            if (list.Count() > 0) {
                                // Example: rows with Orden 3, 5 and 8 and vOrden "6" give a
                                // threshold of 5. The first Orden greater than 5 is 8, so that row
                                // is chosen.
                                q = list.Where(z => (z.Orden > siguientemenosuno)).FirstOrDefault();
                                if (q != null) {
                                    // Contador holds the total number of rows in the filtered list
                                    // as text, not the position of the chosen row. It is set only
                                    // on the returned object, and nothing is written back to the
                                    // database here.
                                    q.Contador = list.Count().ToString();
                                } else {
                                    // Wrap-around: with rows 3, 5 and 8 and vOrden "9", no Orden
                                    // is above 8, so the search restarts and returns the row with
                                    // Orden 3. Rows with Orden zero or less are never picked by
                                    // this fallback.
                                    q = list.Where(z => (z.Orden > 0)).FirstOrDefault();
                                    if (q != null) {
                                        q.Contador = list.Count().ToString();
                                    }
                                }
                                // q can still be null here if every row in the list has Orden of
                                // zero or less.
                                return q;
                            }
                            return null;
                        } else if (sector != string.Empty) {
                            // The sector is matched as a substring of z.Sector, so a short sector
                            // value can match several sectors.
                            list = DB.Table<com.dalviren.consumomasivo.Entidades.EntidadMovimientos>().Where(z => (((z.IdMuestra == vMuestra) && (z.EstadoLectura == faltante)) && z.Sector.Contains(sector))).OrderBy(z => z.Orden).ToList();
                            if (list.Count() > 0) {
                                q = list.Where(z => (z.Orden > siguientemenosuno)).FirstOrDefault();
                                if (q != null) {
                                    q.Contador = list.Count().ToString();
                                } else {
                                    q = list.Where(z => (z.Orden > 0)).FirstOrDefault();
                                    if (q != null) {
                                        q.Contador = list.Count().ToString();
                                    }
                                }
                                return q;
                            }
                            // No faltantes row matched the sector, so the query is repeated
                            // without it. Clearing the local only affects the rest of this call.
                            sector = string.Empty;
                            list = DB.Table<com.dalviren.consumomasivo.Entidades.EntidadMovimientos>().Where(z => ((z.IdMuestra == vMuestra) && (z.EstadoLectura == faltante))).OrderBy(z => z.Orden).ToList();
                            if (list.Count() > 0) {
                                // The fallback does not use vOrden. It returns the first row with
                                // a positive Orden across the whole sample.
                                q = list.Where(z => (z.Orden > 0)).FirstOrDefault();
                                if (q != null) {
                                    q.Contador = list.Count().ToString();
                                }
                                return q;
                            }
                        } else if (codempre != string.Empty) {
                            // Unlike sector, the company code must match CodEmpre exactly.
                            list = DB.Table<com.dalviren.consumomasivo.Entidades.EntidadMovimientos>().Where(z => (((z.IdMuestra == vMuestra) && (z.EstadoLectura == faltante)) && (z.CodEmpre == codempre))).OrderBy(z => z.Orden).ToList();
                            if (list.Count() > 0) {
                                q = list.Where(z => (z.Orden > siguientemenosuno)).FirstOrDefault();
                                if (q != null) {
                                    q.Contador = list.Count().ToString();
                                } else {
                                    q = list.Where(z => (z.Orden > 0)).FirstOrDefault();
                                    if (q != null) {
                                        q.Contador = list.Count().ToString();
                                    }
                                }
                                return q;
                            }
                            // Same fallback as the sector case: the company filter is dropped and
                            // the search starts from the lowest positive Orden.
                            codempre = string.Empty;
                            list = DB.Table<com.dalviren.consumomasivo.Entidades.EntidadMovimientos>().Where(z => ((z.IdMuestra == vMuestra) && (z.EstadoLectura == faltante))).OrderBy(z => z.Orden).ToList();
                            if (list.Count() > 0) {
                                q = list.Where(z => (z.Orden > 0)).FirstOrDefault();
                                if (q != null) {
                                    q.Contador = list.Count().ToString();
                                }
                                return q;
                            }
                        }
                    } else {
                        // A non-empty busqueda is matched as a substring of Descripcion. If
                        // nothing matches, null is returned, with no fallback to the unfiltered
                        // list.
                        list = DB.Table<com.dalviren.consumomasivo.Entidades.EntidadMovimientos>().Where(z => ((z.IdMuestra == vMuestra) && (z.EstadoLectura == faltante) && z.Descripcion.Contains(busqueda))).OrderBy(z => z.Orden).ToList();
                        if (list.Count() > 0) {
                            q = list.Where(z => (z.Orden > siguientemenosuno)).FirstOrDefault();
                            if (q != null) {
                                q.Contador = list.Count().ToString();
                            } else {
                                q = list.Where(z => (z.Orden > 0)).FirstOrDefault();
                                if (q != null) {
                                    q.Contador = list.Count().ToString();
                                }
                            }
                            return q;
                        }
                        return null;
                    }
                }
                // A faltantes request whose sector or company fallback also finds no rows leaves
                // its block without returning and reaches this comparison. It ends at the final
                // return null unless a later item value compares equal. This block repeats the
                // faltantes logic with the not-found reading state.
                if (itemListadoSurtido == this.ItemNoEncontrados()) {
                    var noencontrado = this.NoEncuentro();
                    if (busqueda == string.Empty) {
                        // With no search, sector or company code, all not-found rows of the sample
                        // are candidates, with the usual resume-then-wrap selection.
                        if ((sector == string.Empty) && (codempre == string.Empty)) {
                            list = DB.Table<com.dalviren.consumomasivo.Entidades.EntidadMovimientos>().Where(z => ((z.IdMuestra == vMuestra) && (z.EstadoLectura == noencontrado))).OrderBy(z => z.Orden).ToList();
                            if (list.Count() > 0) {
                                q = list.Where(z => (z.Orden > siguientemenosuno)).FirstOrDefault();
                                if (q != null) {
                                    q.Contador = list.Count().ToString();
                                } else {
                                    q = list.Where(z => (z.Orden > 0)).FirstOrDefault();
                                    if (q != null) {
                                        q.Contador = list.Count().ToString();
                                    }
                                }
                                return q;
                            }
                            return null;
                        } else if (sector != string.Empty) {
                            // The not-found rows are narrowed by a sector substring. An empty
                            // result falls back to the whole not-found list.
                            list = DB.Table<com.dalviren.consumomasivo.Entidades.EntidadMovimientos>().Where(z => (((z.IdMuestra == vMuestra) && (z.EstadoLectura == noencontrado)) && z.Sector.Contains(sector))).OrderBy(z => z.Orden).ToList();
                            if (list.Count() > 0) {
                                q = list.Where(z => (z.Orden > siguientemenosuno)).FirstOrDefault();
                                if (q != null) {
                                    q.Contador = list.Count().ToString();
                                } else {
                                    q = list.Where(z => (z.Orden > 0)).FirstOrDefault();
                                    if (q != null) {
                                        q.Contador = list.Count().ToString();
                                    }
                                }
                                return q;
                            }
                            // The sector is cleared and the unfiltered not-found list is searched
                            // from its lowest positive Orden, ignoring vOrden.
                            sector = string.Empty;
                            list = DB.Table<com.dalviren.consumomasivo.Entidades.EntidadMovimientos>().Where(z => ((z.IdMuestra == vMuestra) && (z.EstadoLectura == noencontrado))).OrderBy(z => z.Orden).ToList();
                            if (list.Count() > 0) {
                                q = list.Where(z => (z.Orden > 0)).FirstOrDefault();
                                if (q != null) {
                                    q.Contador = list.Count().ToString();
                                }
                                return q;
                            }
                        } else if (codempre != string.Empty) {
                            // Exact company-code match on the not-found rows. An empty result
                            // falls back below in the same way as the sector case.
                            list = DB.Table<com.dalviren.consumomasivo.Entidades.EntidadMovimientos>().Where(z => (((z.IdMuestra == vMuestra) && (z.EstadoLectura == noencontrado)) && (z.CodEmpre == codempre))).OrderBy(z => z.Orden).ToList();
                            if (list.Count() > 0) {
                                q = list.Where(z => (z.Orden > siguientemenosuno)).FirstOrDefault();
                                if (q != null) {
                                    q.Contador = list.Count().ToString();
                                } else {
                                    q = list.Where(z => (z.Orden > 0)).FirstOrDefault();
                                    if (q != null) {
                                        q.Contador = list.Count().ToString();
                                    }
                                }
                                return q;
                            }
                            codempre = string.Empty;
                            list = DB.Table<com.dalviren.consumomasivo.Entidades.EntidadMovimientos>().Where(z => ((z.IdMuestra == vMuestra) && (z.EstadoLectura == noencontrado))).OrderBy(z => z.Orden).ToList();
                            if (list.Count() > 0) {
                                q = list.Where(z => (z.Orden > 0)).FirstOrDefault();
                                if (q != null) {
                                    q.Contador = list.Count().ToString();
                                }
                                return q;
                            }
                        }
                    } else {
                        // The description search on not-found rows returns null when nothing
                        // matches, with no fallback.
                        list = DB.Table<com.dalviren.consumomasivo.Entidades.EntidadMovimientos>().Where(z => ((z.IdMuestra == vMuestra) && (z.EstadoLectura == noencontrado) && z.Descripcion.Contains(busqueda))).OrderBy(z => z.Orden).ToList();
                        if (list.Count() > 0) {
                            q = list.Where(z => (z.Orden > siguientemenosuno)).FirstOrDefault();
                            if (q != null) {
                                q.Contador = list.Count().ToString();
                            } else {
                                q = list.Where(z => (z.Orden > 0)).FirstOrDefault();
                                if (q != null) {
                                    q.Contador = list.Count().ToString();
                                }
                            }
                            return q;
                        }
                        return null;
                    }
                }
                // The code-change list holds rows whose reading state is either the read value or
                // the near-missing value and whose CambioCodigo is neither null nor empty.
                if (itemListadoSurtido == this.ItemCambioCodigo()) {
                    var cCodigo = this.Leido();
                    var cCuasifaltante = this.Cuasifaltante();
                    if (busqueda == string.Empty) {
                        if ((sector == string.Empty) && (codempre == string.Empty)) {
                            // Both null and "" are excluded, because a column can hold either when
                            // no code change was recorded.
                            list = DB.Table<com.dalviren.consumomasivo.Entidades.EntidadMovimientos>().Where(z => (((z.IdMuestra == vMuestra) && ((z.EstadoLectura == cCodigo) || (z.EstadoLectura == cCuasifaltante))) && ((z.CambioCodigo != null) && (z.CambioCodigo != "")))).OrderBy(z => z.Orden).ToList();
                            if (list.Count() > 0) {
                                q = list.Where(z => (z.Orden > siguientemenosuno)).FirstOrDefault();
                                if (q != null) {
                                    q.Contador = list.Count().ToString();
                                } else {
                                    q = list.Where(z => (z.Orden > 0)).FirstOrDefault();
                                    if (q != null) {
                                        q.Contador = list.Count().ToString();
                                    }
                                }
                                return q;
                            }
                            return null;
                        } else if (sector != string.Empty) {
                            // The same code-change conditions, plus a sector substring. An empty
                            // result drops the sector below.
                            list = DB.Table<com.dalviren.consumomasivo.Entidades.EntidadMovimientos>().Where(z => ((((z.IdMuestra == vMuestra) && ((z.EstadoLectura == cCodigo) || (z.EstadoLectura == cCuasifaltante))) && ((z.CambioCodigo != null) && (z.CambioCodigo != ""))) && z.Sector.Contains(sector))).OrderBy(z => z.Orden).ToList();
                            if (list.Count() > 0) {
                                q = list.Where(z => (z.Orden > siguientemenosuno)).FirstOrDefault();
                                if (q != null) {
                                    q.Contador = list.Count().ToString();
                                } else {
                                    q = list.Where(z => (z.Orden > 0)).FirstOrDefault();
                                    if (q != null) {
                                        q.Contador = list.Count().ToString();
                                    }
                                }
                                return q;
                            }
                            // The fallback repeats the unfiltered code-change query and returns
                            // its first row with a positive Orden, whatever vOrden was.
                            sector = string.Empty;
                            list = DB.Table<com.dalviren.consumomasivo.Entidades.EntidadMovimientos>().Where(z => (((z.IdMuestra == vMuestra) && ((z.EstadoLectura == cCodigo) || (z.EstadoLectura == cCuasifaltante))) && ((z.CambioCodigo != null) && (z.CambioCodigo != "")))).OrderBy(z => z.Orden).ToList();
                            if (list.Count() > 0) {
                                q = list.Where(z => (z.Orden > 0)).FirstOrDefault();
                                if (q != null) {
                                    q.Contador = list.Count().ToString();
                                }
                                return q;
                            }
                        } else if (codempre != string.Empty) {
                            // The company code is compared for equality on top of the code-change
                            // conditions.
                            list = DB.Table<com.dalviren.consumomasivo.Entidades.EntidadMovimientos>().Where(z => (((z.IdMuestra == vMuestra) && ((z.EstadoLectura == cCodigo) || (z.EstadoLectura == cCuasifaltante))) && ((z.CambioCodigo != null) && (z.CambioCodigo != ""))) && (z.CodEmpre == codempre)).OrderBy(z => z.Orden).ToList();
                            if (list.Count() > 0) {
                                q = list.Where(z => (z.Orden > siguientemenosuno)).FirstOrDefault();
                                if (q != null) {
                                    q.Contador = list.Count().ToString();
                                } else {
                                    q = list.Where(z => (z.Orden > 0)).FirstOrDefault();
                                    if (q != null) {
                                        q.Contador = list.Count().ToString();
                                    }
                                }
                                return q;
                            }
                            // The company filter is dropped and the first positive-Orden
                            // code-change row is returned, or control falls through if there is
                            // none.
                            codempre = string.Empty;
                            list = DB.Table<com.dalviren.consumomasivo.Entidades.EntidadMovimientos>().Where(z => (((z.IdMuestra == vMuestra) && ((z.EstadoLectura == cCodigo) || (z.EstadoLectura == cCuasifaltante))) && ((z.CambioCodigo != null) && (z.CambioCodigo != "")))).OrderBy(z => z.Orden).ToList();
                            if (list.Count() > 0) {
                                q = list.Where(z => (z.Orden > 0)).FirstOrDefault();
                                if (q != null) {
                                    q.Contador = list.Count().ToString();
                                }
                                return q;
                            }
                        }
                    } else {
                        // The description search within code-change rows has no wrap-to-unfiltered
                        // fallback. An empty match returns null.
                        list = DB.Table<com.dalviren.consumomasivo.Entidades.EntidadMovimientos>().Where(z => (((z.IdMuestra == vMuestra) && ((z.EstadoLectura == cCodigo) || (z.EstadoLectura == cCuasifaltante))) && ((z.CambioCodigo != null) && (z.CambioCodigo != "")) && z.Descripcion.Contains(busqueda))).OrderBy(z => z.Orden).ToList();
                        if (list.Count() > 0) {
                            q = list.Where(z => (z.Orden > siguientemenosuno)).FirstOrDefault();
                            if (q != null) {
                                q.Contador = list.Count().ToString();
                            } else {
                                q = list.Where(z => (z.Orden > 0)).FirstOrDefault();
                                if (q != null) {
                                    q.Contador = list.Count().ToString();
                                }
                            }
                            return q;
                        }
                        return null;
                    }
                }
                // The read list uses the same two states as the code-change list but requires
                // CambioCodigo to be null or empty. Together the two lists split those rows, so no
                // row belongs to both.
                if (itemListadoSurtido == this.ItemLeidos()) {
                    var leidos = this.Leido();
                    var cuasifaltante = this.Cuasifaltante();
                    if (busqueda == string.Empty) {
                        if ((sector == string.Empty) && (codempre == string.Empty)) {
                            // Read rows without a code change, sorted by Orden, with the usual
                            // resume-then-wrap selection.
                            list = DB.Table<com.dalviren.consumomasivo.Entidades.EntidadMovimientos>().Where(z => (((z.IdMuestra == vMuestra) && ((z.EstadoLectura == leidos) || (z.EstadoLectura == cuasifaltante))) && ((z.CambioCodigo == null) || (z.CambioCodigo == "")))).OrderBy(z => z.Orden).ToList();
                            if (list.Count() > 0) {
                                q = list.Where(z => (z.Orden > siguientemenosuno)).FirstOrDefault();
                                if (q != null) {
                                    q.Contador = list.Count().ToString();
                                } else {
                                    q = list.Where(z => (z.Orden > 0)).FirstOrDefault();
                                    if (q != null) {
                                        q.Contador = list.Count().ToString();
                                    }
                                }
                                return q;
                            }
                            return null;
                        } else if (sector != string.Empty) {
                            // Read rows narrowed by a sector substring. An empty result falls back
                            // to all read rows.
                            list = DB.Table<com.dalviren.consumomasivo.Entidades.EntidadMovimientos>().Where(z => ((((z.IdMuestra == vMuestra) && ((z.EstadoLectura == leidos) || (z.EstadoLectura == cuasifaltante))) && ((z.CambioCodigo == null) || (z.CambioCodigo == ""))) && z.Sector.Contains(sector))).OrderBy(z => z.Orden).ToList();
                            if (list.Count() > 0) {
                                q = list.Where(z => (z.Orden > siguientemenosuno)).FirstOrDefault();
                                if (q != null) {
                                    q.Contador = list.Count().ToString();
                                } else {
                                    q = list.Where(z => (z.Orden > 0)).FirstOrDefault();
                                    if (q != null) {
                                        q.Contador = list.Count().ToString();
                                    }
                                }
                                return q;
                            }
                            // The fallback ignores both the sector and vOrden and returns the
                            // lowest positive-Orden read row.
                            sector = string.Empty;
                            list = DB.Table<com.dalviren.consumomasivo.Entidades.EntidadMovimientos>().Where(z => (((z.IdMuestra == vMuestra) && ((z.EstadoLectura == leidos) || (z.EstadoLectura == cuasifaltante))) && ((z.CambioCodigo == null) || (z.CambioCodigo == "")))).OrderBy(z => z.Orden).ToList();
                            if (list.Count() > 0) {
                                q = list.Where(z => (z.Orden > 0)).FirstOrDefault();
                                if (q != null) {
                                    q.Contador = list.Count().ToString();
                                }
                                return q;
                            }
                        } else if (codempre != string.Empty) {
                            // Read rows narrowed by an exact company code.
                            list = DB.Table<com.dalviren.consumomasivo.Entidades.EntidadMovimientos>().Where(z => (((z.IdMuestra == vMuestra) && ((z.EstadoLectura == leidos) || (z.EstadoLectura == cuasifaltante))) && ((z.CambioCodigo == null) || (z.CambioCodigo == ""))) && (z.CodEmpre == codempre)).OrderBy(z => z.Orden).ToList();
                            if (list.Count() > 0) {
                                q = list.Where(z => (z.Orden > siguientemenosuno)).FirstOrDefault();
                                if (q != null) {
                                    q.Contador = list.Count().ToString();
                                } else {
                                    q = list.Where(z => (z.Orden > 0)).FirstOrDefault();
                                    if (q != null) {
                                        q.Contador = list.Count().ToString();
                                    }
                                }
                                return q;
                            }
                            // The company filter is cleared and the unfiltered read list is
                            // searched from its lowest positive Orden.
                            codempre = string.Empty;
                            list = DB.Table<com.dalviren.consumomasivo.Entidades.EntidadMovimientos>().Where(z => (((z.IdMuestra == vMuestra) && ((z.EstadoLectura == leidos) || (z.EstadoLectura == cuasifaltante))) && ((z.CambioCodigo == null) || (z.CambioCodigo == "")))).OrderBy(z => z.Orden).ToList();
                            if (list.Count() > 0) {
                                q = list.Where(z => (z.Orden > 0)).FirstOrDefault();
                                if (q != null) {
                                    q.Contador = list.Count().ToString();
                                }
                                return q;
                            }
                        }
                    } else {
                        // The description search on read rows returns null when nothing matches.
                        list = DB.Table<com.dalviren.consumomasivo.Entidades.EntidadMovimientos>().Where(z => (((z.IdMuestra == vMuestra) && ((z.EstadoLectura == leidos) || (z.EstadoLectura == cuasifaltante))) && ((z.CambioCodigo == null) || (z.CambioCodigo == "")) && z.Descripcion.Contains(busqueda))).OrderBy(z => z.Orden).ToList();
                        if (list.Count() > 0) {
                            q = list.Where(z => (z.Orden > siguientemenosuno)).FirstOrDefault();
                            if (q != null) {
                                q.Contador = list.Count().ToString();
                            } else {
                                q = list.Where(z => (z.Orden > 0)).FirstOrDefault();
                                if (q != null) {
                                    q.Contador = list.Count().ToString();
                                }
                            }
                            return q;
                        }
                        return null;
                    }
                }
                // This list takes a row when any one of five independent state columns carries its
                // flag value, not a single reading state. Sector and company code are not applied
                // here.
                if (itemListadoSurtido == this.ItemPrecioFrenteCantidad()) {
                    var precio = this.Precio();
                    // The value returned by Cuasifaltante() is compared with EstadoCuasifaltante.
                    // The other four values are each compared with their own state column.
                    var cantidad = this.Cuasifaltante();
                    var frente = this.FrenteProducto();
                    var lote = this.Lote();
                    var vencimiento = this.Vencimiento();
                    if (busqueda == string.Empty) {
                        // Unlike the other lists, there is no wrap-around. Only rows at or after
                        // vOrden can be returned.
                        list = DB.Table<com.dalviren.consumomasivo.Entidades.EntidadMovimientos>().Where(z => ((z.IdMuestra == vMuestra) && (((((z.EstadoPrecio == precio) || (z.EstadoCuasifaltante == cantidad)) || (z.EstadoFrenteProducto == frente)) || (z.EstadoVencimiento == vencimiento)) || (z.EstadoLote == lote)))).OrderBy(z => z.Orden).ToList();
                        if (list.Count() > 0) {
                            // Example: rows 3, 5 and 8 with vOrden "9" give no row above 8, so
                            // null is returned instead of restarting at 3.
                            q = list.Where(z => (z.Orden > siguientemenosuno)).FirstOrDefault();
                            if (q != null) {
                                q.Contador = list.Count().ToString();
                            } else {
                                return null;
                            }
                            return q;
                        }
                        return null;
                    }
                    // The search variant adds a Descripcion substring test to the same five-flag
                    // condition and also returns null past the last row.
                    list = DB.Table<com.dalviren.consumomasivo.Entidades.EntidadMovimientos>().Where(z => (((z.IdMuestra == vMuestra) && (((((z.EstadoPrecio == precio) || (z.EstadoCuasifaltante == cantidad)) || (z.EstadoFrenteProducto == frente)) || (z.EstadoVencimiento == vencimiento)) || (z.EstadoLote == lote))) && z.Descripcion.Contains(busqueda))).OrderBy(z => z.Orden).ToList();
                    if (list.Count() > 0) {
                        q = list.Where(z => (z.Orden > siguientemenosuno)).FirstOrDefault();
                        if (q != null) {
                            q.Contador = list.Count().ToString();
                        } else {
                            return null;
                        }
                        return q;
                    }
                    return null;
                }
                // An empty itemListadoSurtido selects the not-yet-read rows. busqueda is not
                // consulted in this block, so a search text has no effect here.
                if (itemListadoSurtido == string.Empty) {
                    var noleido = this.NoLeido();
                    if (sector == string.Empty && codempre == string.Empty) {
                        // All unread rows of the sample, with resume-then-wrap selection.
                        list = DB.Table<com.dalviren.consumomasivo.Entidades.EntidadMovimientos>().Where(z => ((z.IdMuestra == vMuestra) && (z.EstadoLectura == noleido))).OrderBy(z => z.Orden).ToList();
                        if (list.Count() > 0) {
                            q = list.Where(z => (z.Orden > siguientemenosuno)).FirstOrDefault();
                            if (q != null) {
                                q.Contador = list.Count().ToString();
                            } else {
                                q = list.Where(z => (z.Orden > 0)).FirstOrDefault();
                                if (q != null) {
                                    q.Contador = list.Count().ToString();
                                }
                            }
                            return q;
                        }
                        return null;
                    } else if (sector != string.Empty) {
                        // Unread rows narrowed by a sector substring. An empty result falls back
                        // to all unread rows.
                        list = DB.Table<com.dalviren.consumomasivo.Entidades.EntidadMovimientos>().Where(z => ((z.IdMuestra == vMuestra) && (z.EstadoLectura == noleido) && z.Sector.Contains(sector))).OrderBy(z => z.Orden).ToList();
                        if (list.Count() > 0) {
                            q = list.Where(z => (z.Orden > siguientemenosuno)).FirstOrDefault();
                            if (q != null) {
                                q.Contador = list.Count().ToString();
                            } else {
                                q = list.Where(z => (z.Orden > 0)).FirstOrDefault();
                                if (q != null) {
                                    q.Contador = list.Count().ToString();
                                }
                            }
                            return q;
                        }
                        // The sector is cleared and the first unread row with a positive Orden is
                        // returned, regardless of vOrden.
                        sector = string.Empty;
                        list = DB.Table<com.dalviren.consumomasivo.Entidades.EntidadMovimientos>().Where(z => ((z.IdMuestra == vMuestra) && (z.EstadoLectura == noleido))).OrderBy(z => z.Orden).ToList();
                        if (list.Count() > 0) {
                            q = list.Where(z => (z.Orden > 0)).FirstOrDefault();
                            if (q != null) {
                                q.Contador = list.Count().ToString();
                            }
                            return q;
                        }
                    } else if (codempre != string.Empty) {
                        // Unread rows narrowed by an exact company code.
                        list = DB.Table<com.dalviren.consumomasivo.Entidades.EntidadMovimientos>().Where(z => ((z.IdMuestra == vMuestra) && (z.EstadoLectura == noleido) && (z.CodEmpre == codempre))).OrderBy(z => z.Orden).ToList();
                        if (list.Count() > 0) {
                            q = list.Where(z => (z.Orden > siguientemenosuno)).FirstOrDefault();
                            if (q != null) {
                                q.Contador = list.Count().ToString();
                            } else {
                                q = list.Where(z => (z.Orden > 0)).FirstOrDefault();
                                if (q != null) {
                                    q.Contador = list.Count().ToString();
                                }
                            }
                            return q;
                        }
                        // The company filter is cleared for the fallback over all unread rows.
                        codempre = string.Empty;
                        list = DB.Table<com.dalviren.consumomasivo.Entidades.EntidadMovimientos>().Where(z => ((z.IdMuestra == vMuestra) && (z.EstadoLectura == noleido))).OrderBy(z => z.Orden).ToList();
                        if (list.Count() > 0) {
                            q = list.Where(z => (z.Orden > 0)).FirstOrDefault();
                            if (q != null) {
                                q.Contador = list.Count().ToString();
                            }
                            return q;
                        }
                    }
                    // Reached when a sector or company fallback over unread rows also finds
                    // nothing.
                    return null;
                }
                // No block recognised itemListadoSurtido, or a block above fell through without
                // returning.
                return null;
            } catch (System.Exception) {
                return null;
            } finally {
                // This runs after every return, including the one in the catch, so the connection
                // is always closed and disposed.
                DB.Close();
                DB.Dispose();
                // A full garbage collection is forced on every call, after the connection is
                // released.
                System.GC.Collect();
            }
        }
    }
}
