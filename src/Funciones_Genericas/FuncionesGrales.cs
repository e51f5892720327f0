/*
 * Reads rows from the local SQLite database: the schedule, store routes, category surveys, survey
 * headers, observations and a filtered provider list. It also builds a number from the current
 * time. Each query method gets its own connection from contexto.CreateDB and builds the result
 * with ToList inside try. It then closes and disposes that connection in finally and forces a
 * garbage collection. GetStringRecorridos builds on Get_Detalle_Recorridos, and the filter methods
 * compare against state values returned by other members of the class, such as Leido,
 * Cuasifaltante and Cambiocodigo.
 */
using System;
using System.Collections.Generic;
using com.dalviren.consumomasivo.Context;
using com.dalviren.consumomasivo.Entidades;
using System.Linq.Expressions;
using SQLite;
using System.Linq;

namespace com.dalviren.consumomasivo.Funciones_Genericas
{
    public partial class FuncionesGrales
    {

        /// <summary>
        /// Returns the sum of year, month, day, hour, minute and second, not a concatenation, so 10
        /// minutes 20 seconds and 20 minutes 10 seconds both add 30 to the result.
        /// </summary>
        public Decimal NumAleatorio()
        {
            return Convert.ToDecimal(DateTime.Now.Year + DateTime.Now.Month + DateTime.Now.Day + DateTime.Now.Hour + DateTime.Now.Minute + DateTime.Now.Second);
        }

        public List<EntidadCronograma> Get_Detalle_Cronograma(string _idUser)
        {
            SQLiteConnection cnx = contexto.CreateDB();

            try
            {
                // Sorts by Muestra and keeps only the rows of the given user; ToList runs the
                // query here, while the connection is still open, because finally closes it before
                // the caller reads the list.
                return cnx.Table<EntidadCronograma>().OrderBy(x => x.Muestra).Where(x => x.idUser == _idUser).ToList();
            }
            catch (Exception ex2)
            {
                throw ex2;
            }
            finally
            {
                cnx.Close();
                cnx.Dispose();
                GC.Collect();
            }
        }

    

        public List<EntidadRelacionTiendaGrupo> Get_Detalle_Recorridos(string tienda, string fecha)
        {
            SQLiteConnection cnx = contexto.CreateDB();

            try
            {
                // Both the store id and the date must match exactly, since the date is compared as
                // a string.
                return cnx.Table<EntidadRelacionTiendaGrupo>().Where(z => z.IdTienda == tienda && z.FechaAltaRecorrido == fecha).ToList();
            }
            catch (Exception ex2)
            {
                throw ex2;
            }
            finally
            {
                cnx.Close();
                cnx.Dispose();
                GC.Collect();
            }

        }

        /// <summary>
        /// Joins each route as "DesCadena - DescLocal", separated by "///", so rows A/B and C/D
        /// give "A - B///C - D"; no rows, or any exception, gives an empty string.
        /// </summary>
        public string GetStringRecorridos(string idtienda, string fecha)
        {
            try
            {
                string valor = string.Empty;
                List<EntidadRelacionTiendaGrupo> listaDetalle = Get_Detalle_Recorridos(idtienda, fecha);

                foreach(EntidadRelacionTiendaGrupo erela in listaDetalle)
                {
                    // The first entry gets no leading separator.
                    if (valor == string.Empty)
                    {
                        valor = erela.DesCadena + " - " + erela.DescLocal;
                    }
                    else
                    {
                        valor = valor + "///" + erela.DesCadena + " - " + erela.DescLocal;
                    }
                }

                return valor;
            }
            catch(Exception ex)
            {
                return string.Empty;
            }
            
        }

        public List<EntidadRelevaCat2> Get_Detalle_Categoria()
        {
            SQLiteConnection cnx = contexto.CreateDB();

            try
            {
                return cnx.Table<EntidadRelevaCat2>().ToList();
            }
            catch (Exception ex2)
            {
                throw ex2;
            }
            finally
            {
                cnx.Close();
                cnx.Dispose();
                GC.Collect();
            }
        }

        public List<EntidadRelevaCat2> GetRelevaCategoria(EntidadCronograma ecronograma)
        {
            SQLiteConnection cnx = contexto.CreateDB();

            // The ids are converted to int before the query so they compare against the entity's
            // integer columns as plain local values.
            int Idcadena = Convert.ToInt32(ecronograma.IdCadena);
            int Idlocal = Convert.ToInt32(ecronograma.IdLocaL);

            try
            {
                // Results come back in Id order, unlike GetRelevaCategoriaSinLeer, which applies
                // no ordering.
                return cnx.Table<EntidadRelevaCat2>().Where(x => x.IdCadena == Idcadena && x.IdLocal == Idlocal).OrderBy(l => l.Id).ToList();
            }
            catch (Exception ex2)
            {
                throw ex2;
            }
            finally
            {
                cnx.Close();
                cnx.Dispose();
                GC.Collect();
            }
        }

        public List<EntidadRelevaCat2> GetRelevaCategoriaSinLeer(EntidadCronograma ecronograma)
        {
            // The state value is read before the connection opens and is then used as a fixed
            // value in the query.
            string Estado = EstadoRelevaxCategoriaIniciado();
            SQLiteConnection cnx = contexto.CreateDB();

            try
            {
                int Idcadena = Convert.ToInt32(ecronograma.IdCadena);
                int Idlocal = Convert.ToInt32(ecronograma.IdLocaL);

                // Keeps only the rows of this chain and store whose category state equals the
                // value from EstadoRelevaxCategoriaIniciado.
                return cnx.Table<EntidadRelevaCat2>().Where(x => x.IdCadena == Idcadena && x.IdLocal == Idlocal && x.EstadoRelevaCategoria == Estado).ToList();
            }
            catch (Exception ex2)
            {
                throw ex2;
            }
            finally
            {
                cnx.Close();
                cnx.Dispose();
                GC.Collect();
            }
        }

        public IList<EntidadEncuestaCabecera> GetEncuestaCabecera()
        {
            SQLiteConnection cnx = contexto.CreateDB();

            try
            {
                return cnx.Table<EntidadEncuestaCabecera>().ToList();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                cnx.Close();
                cnx.Dispose();
                GC.Collect();
            }
        }

        public IList<EntidadObservacion> GetObservaciones()
        {
            SQLiteConnection cnx = contexto.CreateDB();

            try
            {
                return cnx.Table<EntidadObservacion>().ToList();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                cnx.Close();
                cnx.Dispose();
                GC.Collect();
            }
        }

        public List<string> GetFiltroProveedores(int perfil, string muestra, string usuario, string estado)
        {
            List<string> valor = new List<string>();
            SQLiteConnection cnx = contexto.CreateDB();

            try
            {
                // Starts from the providers of this profile and logged-in user, sorted by name;
                // the branches below keep only those with matching movements in the sample.
                var datosfiltro = cnx.Table<EntidadCadenaProveedor>().Where(z => z.Perfil == perfil && z.usuarioLogeado == usuario).OrderBy(z => z.Nombre).ToList();
                
                if (estado != Cambiocodigo())
                {
                    if (estado == Leido())
                    {
                        // The states are read into locals so the query compares against fixed
                        // values; a "read" filter also accepts the Cuasifaltante state.
                        var leido = Leido();
                        var cuasifaltante = Cuasifaltante();
                        var datosmuestras = cnx.Table<EntidadMovimientos>().Where(m => m.IdMuestra == muestra && (m.EstadoLectura == leido || m.EstadoLectura == cuasifaltante)).ToList();
                        // Join yields a provider once for every matching movement, where idCliente
                        // equals CodEmpre.
                        datosfiltro = datosfiltro.Join(datosmuestras, t1 => t1.idCliente, t2 => t2.CodEmpre, (t1, t2) => t1).ToList();
                    }
                    else
                    {
                        var datosmuestras = cnx.Table<EntidadMovimientos>().Where(m => m.IdMuestra == muestra && m.EstadoLectura == estado).ToList();
                        datosfiltro = datosfiltro.Join(datosmuestras, t1 => t1.idCliente, t2 => t2.CodEmpre, (t1, t2) => t1).ToList();
                    }
                }
                else
                {
                    // The code-change filter is handled as read movements with a non-null,
                    // non-empty CambioCodigo; estado is overwritten so the query uses the Leido
                    // value.
                    estado = Leido();
                    var datosmuestras = cnx.Table<EntidadMovimientos>().Where(m => m.IdMuestra == muestra && m.EstadoLectura == estado && m.CambioCodigo != null && m.CambioCodigo != "").ToList();
                    datosfiltro = datosfiltro.Join(datosmuestras, t1 => t1.idCliente, t2 => t2.CodEmpre, (t1, t2) => t1).ToList();
                }

                // Join hands back the same provider object for each repeat, so Distinct collapses
                // those repeats to one entry each.
                var results = datosfiltro.Distinct().ToList();

                foreach (EntidadCadenaProveedor eproveedor in results)
                {
                    // Each entry is formatted as "idCliente - Nombre".
                    valor.Add(eproveedor.idCliente + " - " + eproveedor.Nombre);
                }

                return valor;
               
            }
            catch (Exception)
            {
                // Any failure goes back to the caller, which shows its message.
                throw;
            }
            finally
            {
                // Runs on both success and rethrow, so the connection is released either way.
                cnx.Close();
                cnx.Dispose();
                GC.Collect();
            }


        }
    }
}
