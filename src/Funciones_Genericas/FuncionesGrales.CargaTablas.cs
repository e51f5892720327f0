/*
 * Loads reference and campaign data received by the mobile app into local SQLite-net tables, wipes
 * those tables, and reads a few values back. Each method opens its own connection from
 * contexto.CreateDB, does its work inside a try block, and closes, disposes and collects in
 * finally, so no connection outlives a call. The list loaders create their table when it is
 * missing and insert one row per input item. Apart from the state loader, they never check for
 * existing rows, so a clean reload needs BorrarTablasRALLEVAN first. Failures come back as status
 * strings rather than exceptions: "OK" on success, "Error" or the exception message on failure,
 * and an empty string or null from the lookups.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using com.dalviren.consumomasivo.Entidades;
using com.dalviren.consumomasivo.ImportService;
using com.dalviren.consumomasivo.Context;

namespace com.dalviren.consumomasivo.Funciones_Genericas
{
    public partial class FuncionesGrales
    {
        /// <summary>
        /// Resolves the login for a device identifier in two steps. The first EntidadMascara row
        /// with that imei gives a user id, and the EntidadUsuario row with that id gives the Login.
        /// Every miss or failure ends as an empty string, including a mascara table that does not
        /// exist yet, so callers cannot tell "no mask" from an error.
        /// </summary>
        public string GetMascara(string imei)
        {
            // CreateDB is called before the try, so an exception there reaches the caller instead
            // of becoming an empty string. The same holds in every method here.
            var con = contexto.CreateDB();

            try
            {
                // FirstOrDefault takes a single row, so if repeated CargarMascaraRALLEVAN calls
                // stored the same imei more than once, only one of those rows is used.
                var oitem = con.Table<EntidadMascara>().Where(x => x.imei == imei).FirstOrDefault();

                if (oitem != null)
                {
                    // iduser is stored as text (see CargarMascaraRALLEVAN). Null converts to 0 and
                    // falls into the empty branch. Non-numeric text throws and is caught, which
                    // also yields an empty string.
                    int midUser = Convert.ToInt32(oitem.iduser);
                    if (midUser != 0)
                    { 
                     // The user query runs on the same connection. When no user has that id,
                     // FirstOrDefault yields null, reading Login throws, and the catch below turns
                     // that into an empty string.
                     return con.Table<EntidadUsuario>().Where(z => z.idUser == midUser).FirstOrDefault().Login;
                    }
                    else
                    {
                        return string.Empty;
                    }

                 }
                else
                {
                    return string.Empty;
                }
            }
            catch (Exception)
            {
                return string.Empty;
            }
            finally
            {
                // Runs on every exit path, including the returns inside try, so the connection is
                // closed even when a query throws. Every method in this class ends with this same
                // close, dispose and collect sequence.
                con.Close();
                con.Dispose();
                GC.Collect();
            }
        }
        /// <summary>
        /// Drops each listed table that currently exists, one by one on a single connection. Unlike
        /// the loaders, a failure returns the exception's message instead of "Error", so "OK" is
        /// the only success value.
        /// </summary>
        public string BorrarTablasRALLEVAN()
        {
            var con = contexto.CreateDB();
            try
            {

                // Each drop is guarded by ExisteTabla, so tables that were never created are
                // skipped rather than making the SQL fail. The drops are not wrapped in a
                // transaction: if one throws, the tables dropped before it stay dropped and the
                // ones after it are left in place.
                if (ExisteTabla("EntidadMotivosAnteriores"))
                {
                    // Dropping the whole table, rather than deleting its rows, means the next
                    // loader's CreateTable rebuilds it from the current entity definition.
                    con.CreateCommand("drop table 'EntidadMotivosAnteriores'").ExecuteNonQuery();
                }

                if (ExisteTabla("EntidadPais"))
                {
                    con.CreateCommand("drop table 'EntidadPais'").ExecuteNonQuery();
                }

                // EntidadUsuario is dropped as well, so login data from the previous load is gone
                // and CargarUsuariosRALLEVAN starts from an empty table.
                if (ExisteTabla("EntidadUsuario"))
                {
                    con.CreateCommand("drop table 'EntidadUsuario'").ExecuteNonQuery();
                }

                if (ExisteTabla("EntidadCronograma"))
                {
                    con.CreateCommand("drop table 'EntidadCronograma'").ExecuteNonQuery();
                }
                if (ExisteTabla("EntidadEstado"))
                {
                    con.CreateCommand("drop table 'EntidadEstado'").ExecuteNonQuery();
                }
                if (ExisteTabla("EntidadFunciones"))
                {
                    con.CreateCommand("drop table 'EntidadFunciones'").ExecuteNonQuery();
                }
                if (ExisteTabla("EntidadFuncionesAsignadas"))
                {
                    con.CreateCommand("drop table 'EntidadFuncionesAsignadas'").ExecuteNonQuery();
                }
                if (ExisteTabla("EntidadMovimientos"))
                {
                    con.CreateCommand("drop table 'EntidadMovimientos'").ExecuteNonQuery();
                }
                if (ExisteTabla("EntidadMotivos"))
                {
                    con.CreateCommand("drop table 'EntidadMotivos'").ExecuteNonQuery();
                }
                if (ExisteTabla("EntidadCuasifaltante"))
                {
                    con.CreateCommand("drop table 'EntidadCuasifaltante'").ExecuteNonQuery();
                }
                // No loader here fills EntidadImagenes. Dropping it discards whatever rows it
                // holds, and CargarImagenesRALLEVAN only recreates it empty.
                if (ExisteTabla("EntidadImagenes"))
                {
                    con.CreateCommand("drop table 'EntidadImagenes'").ExecuteNonQuery();
                }
                if (ExisteTabla("EntidadPrecio"))
                {
                    con.CreateCommand("drop table 'EntidadPrecio'").ExecuteNonQuery();
                }
                if (ExisteTabla("EntidadEncuestaCabecera"))
                {
                    con.CreateCommand("drop table 'EntidadEncuestaCabecera'").ExecuteNonQuery();
                }
                if (ExisteTabla("EntidadEncuestaDetalle"))
                {
                    con.CreateCommand("drop table 'EntidadEncuestaDetalle'").ExecuteNonQuery();
                }
                if (ExisteTabla("EntidadFrenteProducto"))
                {
                    con.CreateCommand("drop table 'EntidadFrenteProducto'").ExecuteNonQuery();
                }
                if (ExisteTabla("EntidadRelevaCat2"))
                {
                    con.CreateCommand("drop table 'EntidadRelevaCat2'").ExecuteNonQuery();
                }
                if (ExisteTabla("EntidadLstDetCronograma"))
                {
                    con.CreateCommand("drop table 'EntidadLstDetCronograma'").ExecuteNonQuery();
                }
                if (ExisteTabla("EntidadCadenaProveedor"))
                {
                    con.CreateCommand("drop table 'EntidadCadenaProveedor'").ExecuteNonQuery();
                }
                //Resultados
                if (ExisteTabla("EntidadEncuestaResultado"))
                {
                    con.CreateCommand("drop table 'EntidadEncuestaResultado'").ExecuteNonQuery();
                }

                //Resultados
                if (ExisteTabla("EntidadEncuestaResultadoObservacion"))
                {
                    con.CreateCommand("drop table 'EntidadEncuestaResultadoObservacion'").ExecuteNonQuery();
                }

                // After this drop, GetMascara finds no table, throws inside its try and returns an
                // empty string until CargarMascaraRALLEVAN runs again.
                if (ExisteTabla("EntidadMascara"))
                {
                         con.CreateCommand("drop table 'EntidadMascara'").ExecuteNonQuery();
                }
                if (ExisteTabla("EntidadVencimiento"))
                {
                    con.CreateCommand("drop table 'EntidadVencimiento'").ExecuteNonQuery();
                }
                if (ExisteTabla("EntidadLote"))
                {
                    con.CreateCommand("drop table 'EntidadLote'").ExecuteNonQuery();
                }
                if (ExisteTabla("EntidadLocal"))
                {
                    con.CreateCommand("drop table 'EntidadLocal'").ExecuteNonQuery();
                }
                if (ExisteTabla("EntidadVersionado"))
                {
                    con.CreateCommand("drop table 'EntidadVersionado'").ExecuteNonQuery();
                }
                if (ExisteTabla("EntidadObservacion"))
                {
                    con.CreateCommand("drop table 'EntidadObservacion'").ExecuteNonQuery();
                }
                if (ExisteTabla("EntidadObservacionGralProveedor"))
                {
                    con.CreateCommand("drop table 'EntidadObservacionGralProveedor'").ExecuteNonQuery();
                }

                if (ExisteTabla("EntidadRelacionTiendaGrupo"))
                {
                    con.CreateCommand("drop table 'EntidadRelacionTiendaGrupo'").ExecuteNonQuery();
                }
                //Rendiciones de Gasto
                if (ExisteTabla("EntidadImagenesRendicionGasto"))
                {
                    con.CreateCommand("drop table 'EntidadImagenesRendicionGasto'").ExecuteNonQuery();
                }

                // Reached only when every table that existed was dropped without an exception.
                return "OK";
            }
            catch (Exception ex)
            {
                // The raw exception message is returned instead of the "Error" used by the
                // loaders, so any value other than "OK" means failure here.
                return ex.Message;
            }
            finally
            {
                con.Close();
                con.Dispose();
                GC.Collect();
            }
        }
        /// <summary>
        /// Inserts a single row for the user received from the service and marks it as logged in.
        /// </summary>
        public string CargarUsuariosRALLEVAN(Usuarios usuario)
        {
            var con = contexto.CreateDB();
            try
            {
                
                // In SQLite-net, CreateTable creates the table only when it is missing, so
                // repeated calls here are harmless. Rows are never cleared, though: loading the
                // same user again adds another row unless BorrarTablasRALLEVAN ran first.
                con.CreateTable<Entidades.EntidadUsuario>();

                // Fields are copied one to one, with a few renames such as Scorcard to SCORECARD
                // and Transporte_Logistica to TL. Logueado is always set to 1 and is not taken
                // from the input. A null usuario throws while its fields are read, so the method
                // returns "Error" before anything is inserted.
                Entidades.EntidadUsuario oIte = new Entidades.EntidadUsuario
                {
                    idUser = usuario.idUser,
                    Login = usuario.login,
                    Pass = usuario.pass,
                    Perfil = usuario.perfil,
                    IdGrupo = usuario.IdGrupo,
                    Nombre = usuario.nombre,
                    ZALVITIA = usuario.ZALVITIA,
                    OSA = usuario.OSA,
                    SCORECARD = usuario.Scorcard,
                    TL = usuario.Transporte_Logistica,
                    Borrado = usuario.borrado,
                    Logueado = 1,
                    Pais = usuario.IdPais

                };
                
                con.Insert(oIte);

               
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
        /// Stores the device-to-user mapping that GetMascara later reads. It returns "OK" after
        /// inserting, null when mascaras is null, and "Error" on any exception, so callers see
        /// three distinct outcomes.
        /// </summary>
        public string CargarMascaraRALLEVAN(Mob_Mascaras mascaras)
        {
            var con = contexto.CreateDB();
            try
            {
                // The null check comes before CreateTable, so a null argument leaves the database
                // untouched and does not even create the table.
                if(mascaras != null)
                { 
                 con.CreateTable<Entidades.EntidadMascara>();

                 Entidades.EntidadMascara oIte = new Entidades.EntidadMascara
                 {
                       imei = mascaras.IMEI,
                       tipo = mascaras.TIPO,
                       iduser = mascaras.iduser.ToString(),
                 };
                 con.Insert(oIte);
                 return "OK";
                 }
                // Null, rather than "OK" or "Error", signals that there was nothing to store.
                return null;
            }
            catch (Exception)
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
        /// Inserts one EntidadCadenaProveedor row per user in the list and stamps each row with the
        /// usuarioLogeado argument. An empty list still creates the table and returns "OK". A null
        /// list throws in the foreach and returns "Error".
        /// </summary>
        public string CargarCadenaProveedorRALLEVAN(List<Usuarios> usuario, string usuarioLogeado)
        {
            var con = contexto.CreateDB();
            try
            {
                
                con.CreateTable<Entidades.EntidadCadenaProveedor>();

                foreach(var item in usuario)
                {
                    Entidades.EntidadCadenaProveedor oIte = new Entidades.EntidadCadenaProveedor
                    {
                        idUser = item.idUser,
                        Login = item.login,
                        Pass = item.pass,
                        Perfil = item.perfil,
                        IdGrupo = item.IdGrupo,
                        Nombre = item.nombre,
                        ZALVITIA = item.ZALVITIA,
                        OSA = item.OSA,
                        SCORECARD = item.Scorcard,
                        TL = item.Transporte_Logistica,
                        Borrado = item.borrado,
                        idCliente = item.idCliente,
                        usuarioLogeado = usuarioLogeado,
                        ZALVITIAFotoFaltante = item.ZALVITIAFotoFaltante,
                        OSAFotoFaltante = item.OSAFotoFaltante
                        

                    };

                    // Each Insert commits on its own. An exception part way through the list
                    // leaves the earlier rows stored while the method reports "Error", and the
                    // other list loaders below behave the same way.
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
        /// Builds one EntidadCronograma row per schedule item. Identifying fields are copied from
        /// the service item, while the progress states are filled from local helper methods rather
        /// than from the item.
        /// </summary>
        public string CargarCronogramasRALLEVAN(List<CronogramaMobile> cronograma, Usuarios usuario)
        {
            var con = contexto.CreateDB();
            try
            {
                
                con.CreateTable<Entidades.EntidadCronograma>();

                foreach(var item in cronograma)
                {
                    // None of the Estado fields come from the item: each comes from a helper such
                    // as EstadoReleva1 or EstadoRelevaIniciado, called once per row. idUser is the
                    // same for every row, converted to text from the single usuario argument, so a
                    // null usuario only fails when the list has at least one item. ObservacionGral
                    // starts empty.
                    Entidades.EntidadCronograma oIte = new Entidades.EntidadCronograma
                    {
                        Campania = item.Campania,
                        DesCadena = item.DesCadena,
                        DescLocal = item.DescLocal,
                        Muestra = item.Muestra,
                        Estado = EstadoReleva1(),
                        Fecha_Relgs1 = item.Fecha_Relgs1,
                        IdCadena = item.IdCadena,
                        IdGrupo = item.IdGrupo,
                        IdLocaL = item.IdLocaL,
                        EstadoPrimerRelevamiento = EstadoRelevaIniciado(),
                        EstadoSegundoRelevamiento = EstadoRelevaFinalizado(),
                        EstadoBitacora = EstadoBitacoraIniciado(),
                        EstadoRelevaCategoria = EstadoRelevaxCategoriaIniciado(),
                        EstadoEncuesta = EstadoEncuestaIniciado(),
                        EstadoCierreyControl = EstadoCierreyControlIniciado(),
                        EstadoInformeRelevamiento = EstadoInformeRelevamientoIniciado(),
                        EstadoAsignacionMotivosAutomaticos = EstadoAsignacionMotivosIniciado(),
                        idUser = usuario.idUser.ToString(),
                        ObservacionGral = string.Empty,
                        

                    };

                    con.Insert(oIte);
                }

                return "OK";
            }
            catch (Exception)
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
        /// Loads the state catalogue and skips any item whose description is already stored, so
        /// repeated loads do not duplicate states even without BorrarTablasRALLEVAN.
        /// </summary>
        public string CargarEstadosRALLEVAN(List<Mob_Estados> estado)
        {
            var con = contexto.CreateDB();
            try
            {
                
                con.CreateTable<EntidadEstado>();

                
                    foreach(var item in estado)
                    {
                    // The count is taken before each insert, so a description repeated within the
                    // same list is also caught. With two items described "A", the first is
                    // inserted, and the second sees a count of 1 and is skipped. The match is on
                    // Descripcion only, so a changed VALOR or BORRADO for an existing description
                    // is never written.
                    var cantidad = con.Table<EntidadEstado>().Where(z => z.Descripcion == item.DESCRIPCION).Count();

                    if (cantidad == 0)
                    {
                        // Borrado is copied exactly as received, and GetEstadoMobile only returns
                        // rows whose Borrado is exactly "N".
                        Entidades.EntidadEstado oIte = new Entidades.EntidadEstado
                        {
                            Descripcion = item.DESCRIPCION,
                            Valor = item.VALOR.ToString(),
                            Borrado = item.BORRADO
                        };
                        con.Insert(oIte);
                    }
                    }

                // Returned even when every item was skipped as already present.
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
        /// Inserts one row per assigned function and tags each row with the campaign and profile
        /// passed in, not with values from the item.
        /// </summary>
        public string CargarFuncionesAsignadasRALLEVAN(List<Mob_Funcionalidades> funcionesAsignadas, string campania, string perfil)
        {
            var con = contexto.CreateDB();
            try
            {
                
                con.CreateTable<EntidadFuncionesAsignadas>();


                foreach(var item in funcionesAsignadas)
                {
                        // Convert.ToInt32 turns a null ID into 0 and throws on non-numeric text.
                        // That aborts the loop and returns "Error", and rows inserted before that
                        // point stay.
                        Entidades.EntidadFuncionesAsignadas oIte = new Entidades.EntidadFuncionesAsignadas
                        {
                            Id = Convert.ToInt32(item.ID),
                            Descripcion = item.DESCRIPCION,
                            Campania = campania,
                            Perfil = perfil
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
        /// Inserts the campaign reasons as received, with each row stamped with the IDUSER
        /// argument. The fields are copied without any conversion.
        /// </summary>
        public string CargarMotivosRALLEVAN(List<MotivosCampania> motivos, string IDUSER)
        {
            var con = contexto.CreateDB();
            try
            {
                
                con.CreateTable<EntidadMotivos>();

                foreach(var item in motivos)
                {
                    Entidades.EntidadMotivos oIte = new Entidades.EntidadMotivos
                    {
                        IDRENGLON = item.IDRENGLON,
                        CAMPANIA = item.CAMPANIA,
                        CANTIDAD = item.CANTIDAD,
                        ID_SUBMOTIVO = item.ID_SUBMOTIVO,
                        DETALLE = item.DETALLE,
                        ENTERO = item.ENTERO,
                        IDUSER = IDUSER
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
        /// Inserts one country row per item, with the id converted to text by Convert.ToString.
        /// </summary>
        public string CargarPaisesRALLEVAN(IList<Mob_Paises> lstPaises)
        {
            var con = contexto.CreateDB();
            try
            {
                
                con.CreateTable<Entidades.EntidadPais>();


                foreach (var item in lstPaises)
                {
                    Entidades.EntidadPais oIte = new Entidades.EntidadPais
                    {
                        IdPais = Convert.ToString(item.IDPAIS),
                        descripcion = item.DESCRIPCION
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
        /// Inserts observation rows and converts Id, Campaña and idpais to int. Any value that is
        /// not numeric text stops the load with "Error".
        /// </summary>
        public string CargarObservacionesRALLEVAN(IList<Mob_Observaciones> lstObservaciones)
        {
            var con = contexto.CreateDB();
            try
            {
                
                con.CreateTable<Entidades.EntidadObservacion>();


                foreach (var item in lstObservaciones)
                {
                    Entidades.EntidadObservacion oIte = new Entidades.EntidadObservacion
                    {
                        ID = Convert.ToInt32(item.Id),
                        DESCRIPCION = item.Descripcion,
                        CAMPAÑA = Convert.ToInt32(item.Campaña),
                        IDPAIS = Convert.ToInt32(item.idpais)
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
        /// Follows the same pattern for previous-campaign reasons. Every id field goes through
        /// Convert.ToInt32, and GTIN is the only field copied without conversion.
        /// </summary>
        public string CargarMotivosAnterioresRALLEVAN(IList<Mob_MotivosAnteriores> lstMotivosAnteriores)
        {
            var con = contexto.CreateDB();
            try
            {
                
                con.CreateTable<Entidades.EntidadMotivosAnteriores>();


                foreach (var item in lstMotivosAnteriores)
                {
                    Entidades.EntidadMotivosAnteriores oIte = new Entidades.EntidadMotivosAnteriores
                    {
                        ID = Convert.ToInt32(item.ID),
                        IDCADENA = Convert.ToInt32(item.IDCADENA),
                        IDCAMPAÑA = Convert.ToInt32(item.IDCAMPAÑA),
                        IDLOCAL = Convert.ToInt32(item.IDLOCAL),
                        GTIN = item.GTIN,
                        ID_SUBMOTIVO = Convert.ToInt32(item.ID_SUBMOTIVO),
                        IDPAIS = Convert.ToInt32(item.IDPAIS),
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
        /// Inserts survey detail lines with ID, ORDEN and IDENCUESTA converted to int. Orden is
        /// stored as given and is not used for sorting here.
        /// </summary>
        public string CargarEncuestaDetalleRALLEVAN(List<Mob_EncuestaDetalle> encuestaDetalle)
        {
            var con = contexto.CreateDB();
            try
            {
                
                con.CreateTable<EntidadEncuestaDetalle>();

                foreach(var item in encuestaDetalle)
                {
                    Entidades.EntidadEncuestaDetalle oIte = new Entidades.EntidadEncuestaDetalle
                    {
                        Id = Convert.ToInt32(item.ID),
                        Descripcion = item.DESCRIPCION,
                        Orden = Convert.ToInt32(item.ORDEN),
                        IdEncuesta = Convert.ToInt32(item.IDENCUESTA)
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
        /// Only makes sure the image table exists. It inserts nothing and returns "OK" unless the
        /// existence check or the creation throws.
        /// </summary>
        public string CargarImagenesRALLEVAN()
        {
            var con = contexto.CreateDB();
            try
            {
                
                // This check is what the caller relies on to keep images taken earlier, so only
                // BorrarTablasRALLEVAN removes them.
                if (ExisteTabla("EntidadImagenes") == false)
                {
                    con.CreateTable<EntidadImagenes>();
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
        /// Applies the same create-if-missing step to the expense image table, so rows already
        /// stored there survive a reload.
        /// </summary>
        public string CargarImagenesRendicionGastosRALLEVAN()
        {
           var con = contexto.CreateDB();
            try
            {
                
                if (ExisteTabla("EntidadImagenesRendicionGasto") == false)
                {
                    con.CreateTable<EntidadImagenesRendicionGasto>();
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
        /// Creates the general supplier observation table only when it is absent, leaving any
        /// existing rows untouched.
        /// </summary>
        public string CargarObservacionesGralProveedorRALLEVAN()
        {
            var con = contexto.CreateDB();
            try
            {
                
                if (ExisteTabla("EntidadObservacionGralProveedor") == false)
                {
                    con.CreateTable<EntidadObservacionGralProveedor>();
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
        /// Inserts store-group links for a route and normalises two fields on the way in.
        /// </summary>
        public string CargarRelacionTiendaGrupoRALLEVAN(List<TiendasMobile> relaciontiendagrupo)
        {
            var con = contexto.CreateDB();
            try
            {
               con.CreateTable<EntidadRelacionTiendaGrupo>();


                foreach (var item in relaciontiendagrupo)
                {
                    // A KmRecorridos of exactly "0" is stored as empty text, while other values
                    // such as "0.0" are copied unchanged. FechaAltaRecorrido goes through
                    // Convert.ToDateTime, which reads text under the current culture, and is
                    // rewritten as day/month/four-digit year. The quoted slashes keep '/' as the
                    // separator even where the culture uses another one. A value that cannot be
                    // converted throws and returns "Error".
                    Entidades.EntidadRelacionTiendaGrupo oIte = new Entidades.EntidadRelacionTiendaGrupo
                    {
                        Campania = item.Campania,
                        IdCadena = item.IdCadena,
                        IdLocaL = item.IdLocaL,
                        IdGrupo = item.IdGrupo,
                        IdTienda = item.IdTienda,
                        DesCadena = item.DesCadena,
                        DescLocal = item.DescLocal,
                        KmEstablecidos = item.KmEstablecidos,
                        DesTienda = item.DesTienda,                        
                        KmRecorridos = (item.KmRecorridos == "0") ? string.Empty : item.KmRecorridos,
                        FechaAltaRecorrido = Convert.ToDateTime(item.FechaAltaRecorridoTienda).ToString("dd'/'MM'/'yyyy"),
                        IdSessiontiendaGrupo = item.IdSessionTiendaGrupo,
                        ImporteVarios = item.ImporteVarios,
                        Estado = item.Estado,
                        Observacion = item.Observacion
                    };

                    con.Insert(oIte);
                }


                // Reached once every item is inserted. An empty list still creates the table and
                // returns "OK".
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
        /// Creates the survey result table only when it is missing, so results already stored
        /// survive a reload.
        /// </summary>
        public string CargarEncuestaResultadoRALLEVAN()
        {
            var con = contexto.CreateDB();
            try
            {
                
                if (ExisteTabla("EntidadEncuestaResultado") == false)
                {
                    con.CreateTable<EntidadEncuestaResultado>();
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
        /// Applies the same create-if-missing step to survey result observations.
        /// </summary>
        public string CargarEncuestaResultadoObservacionRALLEVAN()
        {
            var con = contexto.CreateDB();
            try
            {
                
                if (ExisteTabla("EntidadEncuestaResultadoObservacion") == false)
                {
                    con.CreateTable<EntidadEncuestaResultadoObservacion>();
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
        /// Looks up a state by its stored Valor text, which CargarEstadosRALLEVAN produced by calling
        /// ToString on the numeric value.
        /// </summary>
        public EntidadEstado GetEstadoMobile(string estado)
        {
            var con = contexto.CreateDB();


            try
            {


                // Both conditions must hold. A matching Valor with a Borrado other than "N" gives
                // null, just as no match or a query failure does. When several rows share the
                // Valor, only the first is returned.
                return con.Table<EntidadEstado>().Where(x => x.Valor == estado && x.Borrado == "N").FirstOrDefault();
            }
            catch (Exception)
            {
                // Null therefore covers not found, marked deleted and error alike, so callers must
                // check for it before using the result.
                return null;
            }
            finally
            {
                con.Close();
                con.Dispose();
                GC.Collect();
            }
        }

    }
}
