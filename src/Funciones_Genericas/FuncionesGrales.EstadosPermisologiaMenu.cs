using System;
using System.Linq;
using SQLite;
using com.dalviren.consumomasivo.Context;
using com.dalviren.consumomasivo.Entidades;

namespace com.dalviren.consumomasivo.Funciones_Genericas
{
    public partial class FuncionesGrales
    {
        //Actualiza estado de frente producto.
        public void SetEstadoFrenteProducto(EntidadMovimientos item)
        {
            SQLiteConnection conn = contexto.CreateDB();
            try
            {
                // Only the first row that matches IdMuestra plus CodigoEan is updated. Any
                // duplicate rows for the same sample and EAN keep their old state.
                var carga = conn.Table<EntidadMovimientos>().Where(z => z.IdMuestra == item.IdMuestra && z.CodigoEan == item.CodigoEan).FirstOrDefault();

                // When no row matches, the call does nothing and reports nothing, so the caller
                // cannot tell an update from a miss.
                if (carga != null)
                {
                    carga.EstadoFrenteProducto = FrenteProducto();
                    // Frente is cleared together with the state change, so the stored front value
                    // never survives the new EstadoFrenteProducto.
                    carga.Frente = string.Empty;
                    conn.Update(carga);
                }
                return;
            }
            catch (Exception ex)
            {
                // A bare throw keeps the original stack trace. The connection is still released by
                // finally.
                throw;
            }
            finally
            {
                // This runs on both the success and the rethrow paths, so the connection opened by
                // CreateDB is always closed and disposed.
                conn.Close();
                conn.Dispose();
                GC.Collect();
            }
        }

        //Actualiza estado de vencimiento.
        public void SetEstadoVencimiento(EntidadMovimientos item)
        {
            SQLiteConnection conn = contexto.CreateDB();
            try
            {
                var carga = conn.Table<EntidadMovimientos>().Where(z => z.IdMuestra == item.IdMuestra && z.CodigoEan == item.CodigoEan).FirstOrDefault();

                if (carga != null)
                {
                    carga.EstadoVencimiento = Vencimiento();
                    // The Vencimiento value is cleared whenever its state is set, and the cleared
                    // value is what gets saved.
                    carga.Vencimiento = string.Empty;
                    conn.Update(carga);
                }
                return;
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
                GC.Collect();
            }
        }
        
        //Actualiza estado de lote.
        public void SetEstadoLote(EntidadMovimientos item)
        {
            SQLiteConnection conn = contexto.CreateDB();
            try
            {
                var carga = conn.Table<EntidadMovimientos>().Where(z => z.IdMuestra == item.IdMuestra && z.CodigoEan == item.CodigoEan).FirstOrDefault();

                if (carga != null)
                {
                    carga.EstadoLote = Lote();
                    // Lote is cleared at the same time as EstadoLote and both are written in a
                    // single Update.
                    carga.Lote = string.Empty;
                    conn.Update(carga);
                }
                return;
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
                GC.Collect();
            }
        }

        //Actualiza estado del cronograma.
        public void SetEstadoCronograma(string estado, string muestra)
        {
            SQLiteConnection conn = contexto.CreateDB();
            try
            {
                // The schedule is found by Muestra alone. If several rows share a Muestra, only
                // the first one changes.
                var carga = conn.Table<EntidadCronograma>().Where(z => z.Muestra == muestra).FirstOrDefault();

                if (carga != null)
                {
                    carga.Estado = estado;
                    conn.Update(carga);
                }
                return;
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
                GC.Collect();
            }
        }

        //Actualiza estado de la Asignacion de Motivos Automaticos
        public void SetEstadoAsignacionMotivosAutomaticos(string muestra)
        {
            SQLiteConnection conn = contexto.CreateDB();
            try
            {
                var carga = conn.Table<EntidadCronograma>().Where(z => z.Muestra == muestra).FirstOrDefault();

                if (carga != null)
                {
                    // All three states change together in a single Update: the first round is
                    // closed, the second is started and automatic reason assignment is marked
                    // finished. Nothing changes if the sample has no schedule row.
                    carga.EstadoPrimerRelevamiento = EstadoRelevaCerrado();
                    carga.EstadoSegundoRelevamiento = EstadoRelevaIniciado();
                    carga.EstadoAsignacionMotivosAutomaticos = EstadoAsignacionMotivosFinalizado();
                    conn.Update(carga);
                }
                return;
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
                GC.Collect();
            }
        }

        //Metodo Cierre y control
        public void SetEstadoCierreControl(string estado, string muestra)
        {
            SQLiteConnection conn = contexto.CreateDB();
            try
            {
                var carga = conn.Table<EntidadCronograma>().Where(z => z.Muestra == muestra).FirstOrDefault();

                if (carga != null)
                {
                    carga.EstadoCierreyControl = estado;
                    conn.Update(carga);
                }
                return;
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
                GC.Collect();
            }
        }

        //Metodo Actualiza el Estado de Los relevamiento The bitacora.
        public void SetEstadoRelevamiento(string estado, string muestra, string relevamiento)
        {
            SQLiteConnection conn = contexto.CreateDB();
            try
            {
                var carga = conn.Table<EntidadCronograma>().Where(z => z.Muestra == muestra).FirstOrDefault();

                if (carga != null)
                {
                    //Valida si es un relevamiento 1 o 2.
                    if (relevamiento == PrimerRelevamiento())
                    {
                        carga.EstadoPrimerRelevamiento = estado;
                        conn.Update(carga);
                    }
                    else
                    {
                        carga.EstadoSegundoRelevamiento = estado;
                        conn.Update(carga);
                    }
                }
                return;
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
                GC.Collect();
            }
        }

        #region PermisologíaMenu
        //Pop Up Menu Menu: Permisología según Funciones Asignadas.
        //Se le pasa el id del Pop up, Perfil del usuario logueado, campaña y el estado del relevamiento
        //para saber a que listado de observaciones debe acceder.
        public void PermisologiaMenu(Android.Widget.PopupMenu p, string perfil, string campania, string relevamiento)
        {
            //Obtiene las Funciones Asignadas
            var funciones = GetFunciones(perfil, campania);

            //Valida cual no esta en la lista de Funciones asignadas y la Oculta del Menu.
            //Filtro de Cambio de Código.
            if (funciones.Where(x => x.Descripcion == FiltroCambioCodigo()).Count() == 0)
            {
                // FindItem returns null if this id is not in the inflated menu, and the SetVisible
                // call then throws, so every menu passed in must contain all of these items.
                p.Menu.FindItem(Resource.Id.mnuCambiarCodigo).SetVisible(false);
            }
            //Filtro de Precio Frente a Producto
            if (funciones.Where(x => x.Descripcion == FiltroPrecioFrenteProducto()).Count() == 0)
            {
                p.Menu.FindItem(Resource.Id.mnuPrecioPublicado).SetVisible(false);
            }
            //Filtro de Precio Frente a Categoria
            if (funciones.Where(x => x.Descripcion == FiltroFrenteCategoria()).Count() == 0)
            {
                p.Menu.FindItem(Resource.Id.mnuPrecioPublicadoFrenteCategoria).SetVisible(false);
            }
            //Filtro de Faltante 1 Releva.
            if (funciones.Where(x => x.Descripcion == FiltroFaltante1Releva()).Count() == 0)
            {
                //Segun el estado del relevamiento oculta la opción de Faltante.
                if(relevamiento == EstadoIniciado() || relevamiento == EstadoGenerado() || relevamiento == EstadoRelevando() || relevamiento == EstadoReleva1() || relevamiento == EstadoDALVIREN())
                {
                    p.Menu.FindItem(Resource.Id.mnuFaltante).SetVisible(false);
                }
                

            }
            //Filtro de Faltante 2 Releva.
            if (funciones.Where(x => x.Descripcion == FiltroFaltante2Releva()).Count() == 0)
            {
                //Segun el estado del relevamiento oculta la opción de Faltante.
                 if(relevamiento == EstadoReleva2() || relevamiento == EstadoDALVIREN())
                {
                    p.Menu.FindItem(Resource.Id.mnuFaltante).SetVisible(false);
                }
            }
            //Filtro de No Encontrado 1 Releva.
            if (funciones.Where(x => x.Descripcion == FiltroNoEncontrado1Releva()).Count() == 0)
            {
                //Segun el estado del relevamiento oculta la opción de No Encontrado.
                if (relevamiento == EstadoIniciado() || relevamiento == EstadoGenerado() || relevamiento == EstadoRelevando() || relevamiento == EstadoReleva1() || relevamiento == EstadoDALVIREN())
                {
                    p.Menu.FindItem(Resource.Id.mnuNoEncontrado).SetVisible(false);
                }
            }
            //Filtro de No Encontrado 2 Releva.
            if (funciones.Where(x => x.Descripcion == FiltroNoEncontrado2Releva()).Count() == 0)
            {
                //Segun el estado del relevamiento oculta la opción de No Encontrado.
                if (relevamiento == EstadoReleva2() ||  relevamiento == EstadoDALVIREN())
                {
                    p.Menu.FindItem(Resource.Id.mnuNoEncontrado).SetVisible(false);
                }
            }
        }

        //Pop Up Menu Opciones: Permisología según Funciones Asignadas.
        //Se le pasa el id del Pop up, Perfil del usuario logueado y campaña
        public void PermisologiaMenuOpciones(Android.Widget.PopupMenu p, string perfil, string campania)
        {
            //Obtiene las Funciones Asignadas
            var funciones = GetFunciones(perfil, campania);

            //Filtro de Menu Releva 1.
            if (funciones.Where(x => x.Descripcion == MenuReleva1()).Count() == 0)
            {
                p.Menu.FindItem(Resource.Id.mnuRelevamiento1).SetVisible(false);
            }
            //Filtro de Menu Releva 2.
            if (funciones.Where(x => x.Descripcion == MenuReleva2()).Count() == 0)
            {
                p.Menu.FindItem(Resource.Id.mnuRelevamiento2).SetVisible(false);
            }
            //Filtro de Menu Frente Categoria.
            if (funciones.Where(x => x.Descripcion == MenuFrenteCategoria()).Count() == 0)
            {
                p.Menu.FindItem(Resource.Id.mnuprecioCategoria).SetVisible(false);
            }
            //Filtro de Menu Encuesta.
            if (funciones.Where(x => x.Descripcion == MenuEncuesta()).Count() == 0)
            {
                p.Menu.FindItem(Resource.Id.mnuEncuesta).SetVisible(false);
            }
        }

        //Pop Up Menu Listado: se oculta la opcion de finalizar la muestra.
        public void PermisologiaMenuListado(Android.Widget.PopupMenu p)
        {
            // This hides the item for every caller with no permission check, so visibility depends
            // only on which menu is passed in.
            p.Menu.FindItem(Resource.Id.mnuFinalizarMuestra).SetVisible(false);
        }

        //Pop Up Menu Encuesta: Permisología de acceso a la bitácora.
        public void PermisoBitacora(Android.Widget.PopupMenu p)
        {
            // All six items are hidden unconditionally, and each id must exist in the menu,
            // otherwise FindItem returns null.
            p.Menu.FindItem(Resource.Id.mnuActualizar).SetVisible(false);
            p.Menu.FindItem(Resource.Id.mnuDetalleMuestra).SetVisible(false);
            p.Menu.FindItem(Resource.Id.mnuDireccion).SetVisible(false);
            p.Menu.FindItem(Resource.Id.mnuInicioFin).SetVisible(false);
            p.Menu.FindItem(Resource.Id.mnuFinalizarMuestra).SetVisible(false);
            p.Menu.FindItem(Resource.Id.mnuReasignarMotivos).SetVisible(false);
        }
        #endregion PermisologíaMenu

        //Verifica si el string se puede convertir a un numero
        public bool IsNumeric(string value)
        {
            // An empty or null value is not numeric. char.IsNumber accepts any Unicode numeric
            // character, not just '0' to '9', so a true result does not guarantee that int.Parse
            // will succeed.
            return !string.IsNullOrEmpty(value) && value.All(char.IsNumber);
        }

    }//Final Clase


}
