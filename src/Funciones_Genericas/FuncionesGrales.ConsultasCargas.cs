/*
 * Reads and updates the device's local SQLite store through SQLite-net. Each method opens its own
 * connection from contexto and closes, disposes and collects it in finally, so no connection is
 * shared between calls. The query methods answer login, the country flag, movement counts and
 * lists, survey headers, store categories, images and photo rules. The Finalizar methods move a
 * sample's schedule states to finished, and the Cargas methods turn downloaded lists into table
 * rows. RelacionarMovimientos_Cuas_Frente_Prec reads the five FMGGOSA tables and flags the
 * matching movements, so those loads have to run first for their rows to take effect.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using SQLite;
using com.dalviren.consumomasivo.Entidades;
using com.dalviren.consumomasivo.ImportService;

namespace com.dalviren.consumomasivo.Funciones_Genericas
{
    public partial class FuncionesGrales
    {
        #region Consultas

        /// <summary>
        /// True when the local database holds a table of that name.
        /// </summary>
        public bool ExisteTabla(string tabla)
        {
            // The connection is opened before try, so finally always closes and disposes it,
            // whether the method returns or throws.
            var con = contexto.CreateDB();
            try
            {
                // GetTableInfo lists the table's columns. A table that does not exist has no
                // columns, so the count is 0 and the answer is false; nothing is created.
                return con.GetTableInfo(tabla).Count > 0;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                con.Close();
                con.Dispose();
                GC.Collect();
            }
        }

        /// <summary>
        /// Local login: the stored user with this login and password, enabled for the audit type
        /// chosen at the start screen. Null when there is none, also on the first run, before any
        /// user table exists; the caller then asks the web service.
        /// </summary>
        public EntidadUsuario Get_Login_Usuario(string usuario, string pass, string tipo)
        {
            var con = contexto.CreateDB();
            try
            {
                // This guard makes a fresh install answer null instead of failing on a query
                // against a missing table.
                if (!ExisteTabla("EntidadUsuario"))
                {
                    return null;
                }

                // Login and password are compared exactly in the SQL query. Only the matching rows
                // are brought into memory.
                List<EntidadUsuario> lista = con.Table<EntidadUsuario>().Where(z => z.Login == usuario && z.Pass == pass).ToList();
                // The audit-type flag is chosen in memory on the fetched list. If tipo equals
                // ZALVITIA() the ZALVITIA flag must be true; else, if it equals OSA(), the OSA
                // flag must be true. Any other tipo falls to the TL flag. If several users match,
                // the first one wins.
                return lista.Where(z => tipo == ZALVITIA() ? z.ZALVITIA == true : tipo == OSA() ? z.OSA == true : z.TL == true).FirstOrDefault();
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                con.Close();
                con.Dispose();
                GC.Collect();
            }
        }

        public EntidadUsuario GetUsuario(int idUser)
        {
            var con = contexto.CreateDB();
            try
            {
                // Null when no stored user has this id. A query error is rethrown to the caller.
                return con.Table<EntidadUsuario>().Where(z => z.idUser == idUser).FirstOrDefault();
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                con.Close();
                con.Dispose();
                GC.Collect();
            }
        }

        /// <summary>
        /// The device row loaded at login (CargarMascaraRALLEVAN); null when there is none.
        /// </summary>
        public EntidadMascara Get_Dispositivo()
        {
            var con = contexto.CreateDB();
            try
            {
                // Unlike most queries here, any failure, such as the table not existing yet, is
                // swallowed and also gives null.
                return con.Table<EntidadMascara>().FirstOrDefault();
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                con.Close();
                con.Dispose();
                GC.Collect();
            }
        }

        /// <summary>
        /// Drawable id of the user's country flag: user Pais → EntidadPais.descripcion. An unknown
        /// user or country shows the Argentine flag.
        /// </summary>
        public int Get_DescripcionPais(int idUser)
        {
            var con = contexto.CreateDB();
            try
            {
                EntidadUsuario usuario = con.Table<EntidadUsuario>().Where(z => z.idUser == idUser).FirstOrDefault();
                if (usuario == null)
                {
                    // A missing user gives the Argentine flag without looking up any country.
                    return Resource.Drawable.argentina;
                }

                // The country id is stored as text by CargarPaisesRALLEVAN.
                string idPais = Convert.ToString(usuario.Pais);
                EntidadPais pais = con.Table<EntidadPais>().Where(z => z.IdPais == idPais).FirstOrDefault();
                // A missing country row or a null description becomes an empty string. That
                // matches none of the three comparisons below, so the method ends on the Argentine
                // flag.
                string descripcion = pais == null || pais.descripcion == null ? string.Empty : pais.descripcion.Trim().ToUpper();

                if (descripcion == Peru())
                    return Resource.Drawable.peru;
                if (descripcion == Ecuador())
                    return Resource.Drawable.ecuador;
                if (descripcion == Panama())
                    return Resource.Drawable.panama;
                return Resource.Drawable.argentina;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                con.Close();
                con.Dispose();
                GC.Collect();
            }
        }

        /// <summary>
        /// Counts the sample's movements in one reading state, with the rules of the lists
        /// (GetMovimientoPorOrdenAscendente): LEIDO also takes the quasi-missing rows but not the
        /// code changes, CAMBIO CODIGO takes the read rows with a new code. A description search
        /// goes before the sector, and the sector before the supplier.
        /// </summary>
        public int GetTotalesMovimientoxEstado(string muestra, string estado, string busqueda, string sector, string codempre)
        {
            var db = contexto.CreateDB();
            try
            {
                // The state values are copied into locals so the query builder sees plain values,
                // not method calls, inside the lambdas.
                string leido = Leido();
                string cuasifaltante = Cuasifaltante();
                TableQuery<EntidadMovimientos> consulta = db.Table<EntidadMovimientos>().Where(z => z.IdMuestra == muestra);

                // For example, with estado = Leido(), a read row with CambioCodigo "X" is left out
                // here. It is counted under Cambiocodigo() instead, so the two totals never count
                // the same row. Any other estado is matched literally against EstadoLectura.
                if (estado == Leido())
                    consulta = consulta.Where(z => (z.EstadoLectura == leido || z.EstadoLectura == cuasifaltante) && (z.CambioCodigo == null || z.CambioCodigo == ""));
                else if (estado == Cambiocodigo())
                    consulta = consulta.Where(z => (z.EstadoLectura == leido || z.EstadoLectura == cuasifaltante) && z.CambioCodigo != null && z.CambioCodigo != "");
                else
                    consulta = consulta.Where(z => z.EstadoLectura == estado);

                // Only one of the three extra filters applies. With busqueda "AB" and sector "S1",
                // only the description filter is used and the sector is ignored. All three empty
                // means no extra filter.
                if (busqueda != string.Empty)
                    consulta = consulta.Where(z => z.Descripcion.Contains(busqueda));
                else if (sector != string.Empty)
                    consulta = consulta.Where(z => z.Sector.Contains(sector));
                else if (codempre != string.Empty)
                    consulta = consulta.Where(z => z.CodEmpre == codempre);

                // Count runs as a SQL COUNT over the built query, so no rows are loaded into
                // memory.
                return consulta.Count();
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

        public IList<EntidadMovimientos> GetMovimientosXEstado(string muestra, string estado)
        {
            var db = contexto.CreateDB();
            try
            {
                // Unlike GetTotalesMovimientoxEstado, the state is matched literally: LEIDO here
                // does not take quasi-missing rows, and no order is applied.
                return db.Table<EntidadMovimientos>().Where(z => z.IdMuestra == muestra && z.EstadoLectura == estado).ToList();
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
        /// The sample's movements that carry any of the five measurement flags (the PARÁMETROS
        /// list).
        /// </summary>
        public IList<EntidadMovimientos> GetMovimientosXFrenteCantidadPrecio(string muestra)
        {
            var db = contexto.CreateDB();
            try
            {
                // The five flag values are copied into locals for the query, as in
                // GetTotalesMovimientoxEstado.
                string precio = Precio();
                // The quantity flag is the Cuasifaltante() value, the same one
                // RelacionarMovimientos_Cuas_Frente_Prec writes into EstadoCuasifaltante.
                string cantidad = Cuasifaltante();
                string frente = FrenteProducto();
                string lote = Lote();
                string vencimiento = Vencimiento();
                // A row is returned if any single flag matches. The rows come sorted by Orden, so
                // the list follows the sample's sequence.
                return db.Table<EntidadMovimientos>().Where(z => z.IdMuestra == muestra && (z.EstadoPrecio == precio || z.EstadoCuasifaltante == cantidad || z.EstadoFrenteProducto == frente || z.EstadoVencimiento == vencimiento || z.EstadoLote == lote)).OrderBy(z => z.Orden).ToList();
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
        /// Number of survey questions (headers) for a store kind, RETAILS or FARMACIAS.
        /// </summary>
        public int GetTotalEncuestaCabecera(string aplica)
        {
            var db = contexto.CreateDB();
            try
            {
                // Aplica is matched exactly, so a value other than the two store kinds simply
                // counts 0.
                return db.Table<EntidadEncuestaCabecera>().Where(z => z.Aplica == aplica).Count();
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

        public IList<EntidadEncuestaCabecera> GetEncuestaCabeceraZALVITIA(string aplica)
        {
            var db = contexto.CreateDB();
            try
            {
                // These are the same rows GetTotalEncuestaCabecera counts, sorted by Orden for
                // display.
                return db.Table<EntidadEncuestaCabecera>().Where(z => z.Aplica == aplica).OrderBy(z => z.Orden).ToList();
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
        /// True when the schedule's chain and store have categories to count.
        /// </summary>
        public bool ExisteRelevaCategoria(EntidadCronograma cronograma)
        {
            var db = contexto.CreateDB();
            try
            {
                // On a device that has not loaded categories yet, this answers false instead of
                // querying a missing table.
                if (!ExisteTabla("EntidadRelevaCat2"))
                {
                    return false;
                }
                // The schedule keeps chain and store ids in a form that is converted here. A value
                // that cannot be converted throws, and the exception is rethrown.
                int idCadena = Convert.ToInt32(cronograma.IdCadena);
                int idLocal = Convert.ToInt32(cronograma.IdLocaL);
                // Any category row for the pair is enough to answer true.
                return db.Table<EntidadRelevaCat2>().Where(z => z.IdCadena == idCadena && z.IdLocal == idLocal).Count() > 0;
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
        /// The store's categories whose name contains busqueda, seen from position orden:
        /// Ascendente() gives those after it, nearest first; Descendente() those before it,
        /// nearest first.
        /// </summary>
        public IList<EntidadRelevaCat2> GetCategoria(EntidadCronograma cronograma, string sentido, int orden, string busqueda)
        {
            var db = contexto.CreateDB();
            try
            {
                int idCadena = Convert.ToInt32(cronograma.IdCadena);
                int idLocal = Convert.ToInt32(cronograma.IdLocaL);
                // As in ExisteRelevaCategoria, chain and store are converted to integers before
                // the query.
                TableQuery<EntidadRelevaCat2> consulta = db.Table<EntidadRelevaCat2>().Where(z => z.IdCadena == idCadena && z.IdLocal == idLocal);
                // An empty search leaves every category of the store; otherwise only names
                // containing the text remain.
                if (busqueda != string.Empty)
                {
                    consulta = consulta.Where(z => z.Cat2.Contains(busqueda));
                }
                if (sentido == Descendente())
                {
                    // orden itself is excluded in both directions. With orders 1 to 5 and orden 3,
                    // descending gives 2, 1 and ascending gives 4, 5.
                    return consulta.Where(z => z.Orden < orden).OrderByDescending(z => z.Orden).ToList();
                }
                // Any sentido other than Descendente() lands here. Passing orden 0 returns the
                // whole store list from the start.
                return consulta.Where(z => z.Orden > orden).OrderBy(z => z.Orden).ToList();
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

        public IList<EntidadImagenes> GetImagenes(string muestra)
        {
            var db = contexto.CreateDB();
            try
            {
                // All image rows of the sample, in table order; no sort is applied.
                return db.Table<EntidadImagenes>().Where(z => z.Muestra == muestra).ToList();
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
        /// 1 when the movement's supplier wants a photo of a missing product in this audit type
        /// (OSA or ZALVITIA), else 0.
        /// </summary>
        public int GetPideFotoFaltante(EntidadMovimientos movimiento, string tipo)
        {
            var db = contexto.CreateDB();
            try
            {
                string codempre = movimiento.CodEmpre;
                // The supplier is the first chain-supplier row whose idCliente equals the
                // movement's CodEmpre. No such row means no photo is asked for.
                EntidadCadenaProveedor proveedor = db.Table<EntidadCadenaProveedor>().Where(z => z.idCliente == codempre).FirstOrDefault();
                if (proveedor == null)
                {
                    return 0;
                }
                // A tipo other than OSA or ZALVITIA yields null. A null flag counts as false, so
                // both cases return 0.
                bool? pideFoto = tipo == OSA() ? proveedor.OSAFotoFaltante : tipo == ZALVITIA() ? proveedor.ZALVITIAFotoFaltante : null;
                return pideFoto == true ? 1 : 0;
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

        #endregion

        #region Finalizar

        /// <summary>
        /// Closes the running check of the sample. "NPC" while unread products remain; "OK" once
        /// the first check (or, after it, the second) is marked finished; when neither check is
        /// running, a message, and the caller sends the user to the list to control the loaded
        /// data.
        /// </summary>
        public string AceptarFinalizarMaestro(string muestra)
        {
            // Each returned string is meant for the caller to act on. Only the exact texts "OK"
            // and "NPC" signal outcomes; anything else is a message to show.
            SQLiteConnection conexion = contexto.CreateDB();
            try
            {
                string noLeido = NoLeido();
                // The unread check comes first, so the schedule is left untouched while any
                // product of the sample is still NoLeido.
                if (conexion.Table<EntidadMovimientos>().Where(z => z.IdMuestra == muestra && z.EstadoLectura == noLeido).Count() > 0)
                {
                    return "NPC";
                }

                EntidadCronograma info = conexion.Table<EntidadCronograma>().Where(z => z.Muestra == muestra).FirstOrDefault();
                // The first check takes precedence. If both checks are started, one call finishes
                // only the first, and a second call finishes the second.
                if (info.EstadoPrimerRelevamiento == EstadoRelevaIniciado())
                {
                    info.EstadoPrimerRelevamiento = EstadoRelevaFinalizado();
                }
                else if (info.EstadoSegundoRelevamiento == EstadoRelevaIniciado())
                {
                    info.EstadoSegundoRelevamiento = EstadoRelevaFinalizado();
                }
                else
                {
                    return "El relevamiento de la muestra " + muestra + " ya estaba finalizado.";
                }
                // The update is written only when one of the two states changed; the
                // already-finished branch returns before it.
                conexion.Update(info);
                return "OK";
            }
            catch (Exception ex)
            {
                // Failures, including a query error, come back as the exception text instead of
                // being thrown.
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
        /// Marks the category count of the sample's schedule as finished: "OK" or the exception
        /// message.
        /// </summary>
        public string AceptarFinalizarCargaCategoria(string muestra)
        {
            SQLiteConnection conexion = contexto.CreateDB();
            try
            {
                EntidadCronograma info = conexion.Table<EntidadCronograma>().Where(z => z.Muestra == muestra).FirstOrDefault();
                // The state is set whether or not it was already finished, so repeating the call
                // returns "OK" again.
                info.EstadoRelevaCategoria = EstadoRelevaxCategoriaFinalizado();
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

        #endregion

        #region Cargas

        /// <summary>
        /// Survey headers from the download. "OK" when all rows are inserted, "Error" otherwise.
        /// </summary>
        public string CargarEncuestaCabeceraRALLEVAN(List<Mob_EncuestaCabecera> encuestaCabecera)
        {
            var con = contexto.CreateDB();
            try
            {
                // CreateTable only adds the table when it is missing. Existing rows are not
                // removed here, so each load adds its rows to whatever is already stored.
                con.CreateTable<EntidadEncuestaCabecera>();

                foreach (var item in encuestaCabecera)
                {
                    EntidadEncuestaCabecera oIte = new EntidadEncuestaCabecera
                    {
                        Id = Convert.ToInt32(item.ID),
                        Orden = Convert.ToInt32(item.ORDEN),
                        Descripcion = item.DESCRIPCION,
                        Aplica = item.APLICA
                    };
                    // Each Insert is written on its own. If a later item fails to convert, the
                    // rows already inserted stay, and the method reports "Error".
                    con.Insert(oIte);
                }

                return "OK";
            }
            catch
            {
                return "Error";
            }
            finally
            {
                con.Close();
                con.Dispose();
                GC.Collect();
            }
        }

        /// <summary>
        /// Categories to count, all started and with no quantity yet. The download carries no
        /// order, so each store's categories are numbered 1, 2, ... in the order they arrive.
        /// </summary>
        public string CargarFrenteCategoriaRALLEVAN(List<Mob_RelevamientoCat2> frenteCategoria)
        {
            var con = contexto.CreateDB();
            try
            {
                con.CreateTable<EntidadRelevaCat2>();

                foreach (var item in frenteCategoria)
                {
                    int idCadena = Convert.ToInt32(item.IDCADENA);
                    int idLocal = Convert.ToInt32(item.IDLOCAL);
                    // The count is read after the previous inserts, so numbering restarts for each
                    // chain and store pair. Example: three items for store (1, 10) and one for (1,
                    // 11) get orders 1, 2, 3 and 1. Rows already stored for a store raise the
                    // starting number.
                    int orden = con.Table<EntidadRelevaCat2>().Where(z => z.IdCadena == idCadena && z.IdLocal == idLocal).Count() + 1;

                    EntidadRelevaCat2 oIte = new EntidadRelevaCat2
                    {
                        IdCampaña = Convert.ToInt32(item.IDCAMPAÑA),
                        IdCadena = idCadena,
                        IdLocal = idLocal,
                        Cat1 = item.CAT1,
                        Cat2 = item.CAT2,
                        EstadoRelevaCategoria = EstadoRelevaxCategoriaIniciado(),
                        Orden = orden,
                        SubOrden = orden
                    };
                    con.Insert(oIte);
                }

                return "OK";
            }
            catch
            {
                return "Error";
            }
            finally
            {
                con.Close();
                con.Dispose();
                GC.Collect();
            }
        }

        /// <summary>
        /// Store rows from the download, one per item. "OK" when all are inserted, "Error" on any
        /// failure.
        /// </summary>
        public string CargarLocalesRALLEVAN(IList<Locales> locales)
        {
            var con = contexto.CreateDB();
            try
            {
                // As with the other loads, the table is created when missing and new rows are
                // added to any existing ones.
                con.CreateTable<EntidadLocal>();

                foreach (var item in locales)
                {
                    EntidadLocal oIte = new EntidadLocal
                    {
                        IDRENGLON = Convert.ToInt32(item.idRenglon),
                        NUMLOCAL = item.numLocal,
                        ENCUESTAS = Convert.ToString(item.Encuestas),
                        IDCACDENA = item.idcadena,
                        IDTAMANIO = item.IdTamanio
                    };
                    con.Insert(oIte);
                }

                return "OK";
            }
            catch
            {
                return "Error";
            }
            finally
            {
                con.Close();
                con.Dispose();
                GC.Collect();
            }
        }

        /// <summary>
        /// Loads one FMGGOSA table: creates it, even for an empty list, and inserts one row per
        /// downloaded item. "OK", or "Error" on failure.
        /// </summary>
        private string CargarTablaFMGGOSA<TDescarga, TEntidad>(List<TDescarga> lista, Func<TDescarga, TEntidad> convertir) where TEntidad : new()
        {
            var con = contexto.CreateDB();
            try
            {
                // The table is created before the loop, so an empty list still leaves an existing,
                // empty table for the relation step to read.
                con.CreateTable<TEntidad>();

                foreach (var item in lista)
                {
                    // The converter runs once per item, in list order. A conversion error stops
                    // the loop, keeps earlier rows, and turns into "Error".
                    con.Insert(convertir(item));
                }

                return "OK";
            }
            catch
            {
                return "Error";
            }
            finally
            {
                con.Close();
                con.Dispose();
                GC.Collect();
            }
        }

        /// <summary>
        /// Minimum quantities per EAN, campaign, chain and store; RelacionarMovimientos_Cuas_Frente_Prec
        /// puts them on the movements.
        /// </summary>
        public string CargarCuasifaltantesFMGGOSA(List<Mob_Cuasifaltante> cuasifaltantes)
        {
            // Only this table carries a value besides the keys: the minimum quantity later copied
            // to CuasifaltanteSeteado.
            return CargarTablaFMGGOSA(cuasifaltantes, item => new EntidadCuasifaltante
            {
                CODIGOEAN = item.CODIGOEAN,
                CANTMINIMA = Convert.ToInt32(item.CANTMINIMA),
                IDCAMPAÑA = Convert.ToString(item.IDCAMPAÑA),
                IDCADENA = Convert.ToString(item.IDCADENA),
                IDLOCAL = Convert.ToInt32(item.IDLOCAL)
            });
        }

        /// <summary>
        /// Only the key fields are kept. A row's presence alone tells the relation step that the
        /// product's price must be taken.
        /// </summary>
        public string CargarPreciosFMGGOSA(List<Mob_Precio> precios)
        {
            return CargarTablaFMGGOSA(precios, item => new EntidadPrecio
            {
                CODIGOEAN = item.CODIGOEAN,
                IDCAMPAÑA = Convert.ToString(item.IDCAMPAÑA),
                IDCADENA = Convert.ToString(item.IDCADENA),
                IDLOCAL = Convert.ToInt32(item.IDLOCAL)
            });
        }

        /// <summary>
        /// As with prices, only the key is stored. A matching row is what flags the facings
        /// measurement.
        /// </summary>
        public string CargarFrenteProductoFMGGOSA(List<Mob_Frente> frentes)
        {
            return CargarTablaFMGGOSA(frentes, item => new EntidadFrenteProducto
            {
                CODIGOEAN = item.CODIGOEAN,
                IDCAMPAÑA = Convert.ToString(item.IDCAMPAÑA),
                IDCADENA = Convert.ToString(item.IDCADENA),
                IDLOCAL = Convert.ToInt32(item.IDLOCAL)
            });
        }

        /// <summary>
        /// As with prices, only the key is stored. A matching row is what flags the expiry
        /// measurement.
        /// </summary>
        public string CargarVencimientosFMGGOSA(List<Mob_Vencimiento> vencimientos)
        {
            return CargarTablaFMGGOSA(vencimientos, item => new EntidadVencimiento
            {
                CODIGOEAN = item.CODIGOEAN,
                IDCAMPAÑA = Convert.ToString(item.IDCAMPAÑA),
                IDCADENA = Convert.ToString(item.IDCADENA),
                IDLOCAL = Convert.ToInt32(item.IDLOCAL)
            });
        }

        /// <summary>
        /// As with prices, only the key is stored. A matching row is what flags the lot
        /// measurement.
        /// </summary>
        public string CargarLotesFMGGOSA(List<Mob_Lote> lotes)
        {
            return CargarTablaFMGGOSA(lotes, item => new EntidadLote
            {
                CODIGOEAN = item.CODIGOEAN,
                IDCAMPAÑA = Convert.ToString(item.IDCAMPAÑA),
                IDCADENA = Convert.ToString(item.IDCADENA),
                IDLOCAL = Convert.ToInt32(item.IDLOCAL)
            });
        }

        /// <summary>
        /// Marks on every movement the measurements still to take, from the FMGGOSA tables matched
        /// by EAN, campaign, chain and store: quasi-missing (with its minimum quantity in
        /// CuasifaltanteSeteado), price, facings, expiry and lot. Each marked value is emptied, so
        /// the upload check asks for it. A movement that already carries a flag keeps it and its
        /// value, because this also runs after a single sample is downloaded again.
        /// </summary>
        public string RelacionarMovimientos_Cuas_Frente_Prec()
        {
            var con = contexto.CreateDB();
            try
            {
                string vCantidad = Cuasifaltante();
                string vPrecio = Precio();
                string vFrente = FrenteProducto();
                string vVencimiento = Vencimiento();
                string vLote = Lote();

                // All five tables are read into memory once. Each movement is then matched by
                // scanning these lists instead of querying per movement. A table that was never
                // created makes the read fail, and the method returns "Error".
                List<EntidadCuasifaltante> cuasifaltantes = con.Table<EntidadCuasifaltante>().ToList();
                List<EntidadPrecio> precios = con.Table<EntidadPrecio>().ToList();
                List<EntidadFrenteProducto> frentes = con.Table<EntidadFrenteProducto>().ToList();
                List<EntidadVencimiento> vencimientos = con.Table<EntidadVencimiento>().ToList();
                List<EntidadLote> lotes = con.Table<EntidadLote>().ToList();

                foreach (EntidadMovimientos mov in con.Table<EntidadMovimientos>().ToList())
                {
                    bool cambio = false;

                    // The first quasi-missing row that matches supplies the minimum quantity. The
                    // lookup runs even when the flag is already set, but its result is then
                    // ignored.
                    EntidadCuasifaltante cuasifaltante = cuasifaltantes.Where(z => Corresponde(mov, z.CODIGOEAN, z.IDCAMPAÑA, z.IDCADENA, z.IDLOCAL)).FirstOrDefault();
                    if (cuasifaltante != null && mov.EstadoCuasifaltante != vCantidad)
                    {
                        mov.EstadoCuasifaltante = vCantidad;
                        mov.CuasifaltanteSeteado = cuasifaltante.CANTMINIMA;
                        mov.CuasifaltanteRelevado = string.Empty;
                        cambio = true;
                    }
                    // The flag test goes first, so an already-flagged movement skips the scan of
                    // the price list.
                    if (mov.EstadoPrecio != vPrecio && precios.Any(z => Corresponde(mov, z.CODIGOEAN, z.IDCAMPAÑA, z.IDCADENA, z.IDLOCAL)))
                    {
                        mov.EstadoPrecio = vPrecio;
                        mov.Precio = string.Empty;
                        cambio = true;
                    }
                    if (mov.EstadoFrenteProducto != vFrente && frentes.Any(z => Corresponde(mov, z.CODIGOEAN, z.IDCAMPAÑA, z.IDCADENA, z.IDLOCAL)))
                    {
                        mov.EstadoFrenteProducto = vFrente;
                        mov.Frente = string.Empty;
                        cambio = true;
                    }
                    if (mov.EstadoVencimiento != vVencimiento && vencimientos.Any(z => Corresponde(mov, z.CODIGOEAN, z.IDCAMPAÑA, z.IDCADENA, z.IDLOCAL)))
                    {
                        mov.EstadoVencimiento = vVencimiento;
                        mov.Vencimiento = string.Empty;
                        cambio = true;
                    }
                    if (mov.EstadoLote != vLote && lotes.Any(z => Corresponde(mov, z.CODIGOEAN, z.IDCAMPAÑA, z.IDCADENA, z.IDLOCAL)))
                    {
                        mov.EstadoLote = vLote;
                        mov.Lote = string.Empty;
                        cambio = true;
                    }

                    // Only movements that gained at least one flag are written back. Rows with
                    // nothing new are left untouched, which keeps values already entered on a
                    // second run.
                    if (cambio)
                    {
                        con.Update(mov);
                    }
                }

                return "OK";
            }
            catch
            {
                return "Error";
            }
            finally
            {
                con.Close();
                con.Dispose();
                GC.Collect();
            }
        }

        private bool Corresponde(EntidadMovimientos mov, string codigoEan, string campania, string cadena, int local)
        {
            // The campaign and chain compare as text. The store is an int turned into text, so
            // local 7 matches NumLocal "7" but not "07".
            return mov.CodigoEan == codigoEan && mov.Campania == campania && mov.IdCadena == cadena && mov.NumLocal == local.ToString();
        }

        #endregion
    }
}
