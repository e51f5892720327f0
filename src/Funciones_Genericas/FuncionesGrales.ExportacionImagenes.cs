/*
 * Builds the export object that carries one sample's locally stored survey data to the export
 * service, and offers the SQLite lookups, deletion and image-byte helpers that go with it.
 * GetListaMobileExportacion checks, section by section, whether the user's profile enables a menu
 * by comparing the menu's stored description with the menu name. It fills only the matching parts
 * of the export, copying each local entity into its flat view type, with text fields. The database
 * helpers each open a connection through contexto.CreateDB and close it in a finally block. Each
 * helper turns a failure into a null, empty or message return value instead of throwing.
 */
using System.Linq;
using com.dalviren.consumomasivo.Context;
using SQLite;
using System;
using com.dalviren.consumomasivo.Entidades;
using com.dalviren.consumomasivo.ExportService;
using System.Collections.Generic;
using System.IO;

namespace com.dalviren.consumomasivo.Funciones_Genericas
{
    public partial class FuncionesGrales
    {
        /// <summary>
        /// Assembles the ListaMobileExportacion for one sample. Each region reads local rows for
        /// the sample and copies them into the service's view types only when the profile enables
        /// that menu. Disabled sections leave their array properties unset.
        /// </summary>
        public com.dalviren.consumomasivo.ExportService.ListaMobileExportacion GetListaMobileExportacion(string muestra, int iduser, string cantidadEncuestas)
        {
            com.dalviren.consumomasivo.ExportService.ListaMobileExportacion lista = new com.dalviren.consumomasivo.ExportService.ListaMobileExportacion();
            // The user is looked up by iduser and its idUser value is sent as trimmed text.
            lista.idUsuario = GetUsuario(iduser).idUser.ToString().Trim();
            lista.muestra = muestra;
            lista.cantidadEncuestas = cantidadEncuestas;

            CronogramaMobile cronogramaMobile = new CronogramaMobile();

            #region CRONOGRAMA
            // Read once and reused further down, where the front/category section looks up its
            // rows by this schedule object.
            EntidadCronograma cronograma = GetCronogramaPorMuestra(muestra);
            // Only the first pass is enabled here, because the second menu's description is null.
            // The schedule is then sent with the EstadoDALVIREN state.
            if (GetFuncionesXPerfilFuncion(MenuReleva1()).Descripcion == MenuReleva1() && GetFuncionesXPerfilFuncion(MenuReleva2()).Descripcion == null)
            {
                cronogramaMobile.IdCadena = cronograma.IdCadena;
                cronogramaMobile.IdGrupo = cronograma.IdGrupo;
                cronogramaMobile.IdLocaL = cronograma.IdLocaL;
                cronogramaMobile.Campania = cronograma.Campania;
                cronogramaMobile.DesCadena = cronograma.DesCadena;
                cronogramaMobile.DescLocal = cronograma.DescLocal;
                cronogramaMobile.Muestra = cronograma.Muestra;
                cronogramaMobile.Estado = EstadoDALVIREN();
                cronogramaMobile.Fecha_Relgs1 = cronograma.Fecha_Relgs1;
            }
            // Both passes are enabled, so the state sent depends on how far the schedule's passes
            // have got.
            if (GetFuncionesXPerfilFuncion(MenuReleva1()).Descripcion == MenuReleva1()
                && GetFuncionesXPerfilFuncion(MenuReleva2()).Descripcion == MenuReleva2())
            {
                // && binds tighter than ||, so this reads as "first pass finished" OR ("first pass
                // closed" AND "second pass started"). For example, first closed with second not
                // started falls through to the else branch.
                if (cronograma.EstadoPrimerRelevamiento == EstadoRelevaFinalizado() ||
                    cronograma.EstadoPrimerRelevamiento == EstadoRelevaCerrado() && cronograma.EstadoSegundoRelevamiento == EstadoRelevaIniciado())
                {
                    cronogramaMobile.IdCadena = cronograma.IdCadena;
                    cronogramaMobile.IdGrupo = cronograma.IdGrupo;
                    cronogramaMobile.IdLocaL = cronograma.IdLocaL;
                    cronogramaMobile.Campania = cronograma.Campania;
                    cronogramaMobile.DesCadena = cronograma.DesCadena;
                    cronogramaMobile.DescLocal = cronograma.DescLocal;
                    cronogramaMobile.Muestra = cronograma.Muestra;
                    cronogramaMobile.Estado = EstadoReleva1();
                    cronogramaMobile.Fecha_Relgs1 = cronograma.Fecha_Relgs1;
                }
                else
                {
                    cronogramaMobile.IdCadena = cronograma.IdCadena;
                    cronogramaMobile.IdGrupo = cronograma.IdGrupo;
                    cronogramaMobile.IdLocaL = cronograma.IdLocaL;
                    cronogramaMobile.Campania = cronograma.Campania;
                    cronogramaMobile.DesCadena = cronograma.DesCadena;
                    cronogramaMobile.DescLocal = cronograma.DescLocal;
                    cronogramaMobile.Muestra = cronograma.Muestra;
                    cronogramaMobile.Estado = EstadoDALVIREN();
                    cronogramaMobile.Fecha_Relgs1 = cronograma.Fecha_Relgs1;
                }
            }
            // Always assigned. If neither profile branch matched, cronogramaMobile is sent with its
            // default fields.
            lista.Mobile_Cronograma = cronogramaMobile;
            #endregion
            #region MOVIMIENTOS
            // Unlike the schedule, movements are exported when either pass menu is enabled, not
            // only when both are.
            if (GetFuncionesXPerfilFuncion(MenuReleva1()).Descripcion == MenuReleva1() ||
                GetFuncionesXPerfilFuncion(MenuReleva2()).Descripcion == MenuReleva2())
            {
                IList<ViewMovimiento> viewmovimientos = new List<ViewMovimiento>();
                IList<EntidadMovimientos> movimientos = GetMovimientoxMuestra(muestra);

                foreach (var movimiento in movimientos)
                {
                    ViewMovimiento view = new ViewMovimiento();
                    // Only the value "2" is passed through; every other state, including null, is
                    // sent as "1".
                    view.ESTADO = movimiento.Estado == "2" ? movimiento.Estado : "1";
                    // Read rows report which pass read them: PrimerRelevamiento when Releva
                    // matches it, and SegundoRelevamiento for any other value. Missing rows and
                    // unknown reading states both map to NoseRelevo, and near-missing rows map to
                    // Cuasifalta.
                    view.LECTURA = movimiento.EstadoLectura == Leido() ?
                        movimiento.Releva == PrimerRelevamiento() ? PrimerRelevamiento() : SegundoRelevamiento() :
                        movimiento.EstadoLectura == Faltante() ? NoseRelevo() :
                        movimiento.EstadoLectura == Cuasifaltante() ? Cuasifalta() : NoseRelevo();

                    // The break flag follows the same reading state. Read gives QuiebreNo, missing
                    // gives QuiebreSi, near-missing gives QuiebreCuasifaltante, and any other
                    // state falls back to QuiebreNo.
                    view.QUIEBRE = movimiento.EstadoLectura == Leido() ?
                        QuiebreNo() : movimiento.EstadoLectura == Faltante() ?
                        QuiebreSi() : movimiento.EstadoLectura == Cuasifaltante() ?
                        QuiebreCuasifaltante() : QuiebreNo();

                    // Null text fields are sent as empty strings, so the service always receives a
                    // value for each column.
                    view.LECTURA_HORA = movimiento.LecturaHora == null ? string.Empty : movimiento.LecturaHora;
                    view.ID_SUBMOTIVO = movimiento.IdSubmotivo == null ? string.Empty : movimiento.IdSubmotivo;
                    view.ID_VALIDO = movimiento.IdValido == null ? string.Empty : movimiento.IdValido;
                    view.STOCK = movimiento.Stock == null ? string.Empty : movimiento.Stock;
                    view.CUASIFALTANTE_PARAMETRIZADO = movimiento.CuasifaltanteSeteado.ToString();
                    view.CUASIFALTANTE_RELEVADO = movimiento.CuasifaltanteRelevado == null ? string.Empty : movimiento.CuasifaltanteRelevado;
                    view.NUEVOCODIGO = movimiento.CambioCodigo == null ? string.Empty : movimiento.CambioCodigo;
                    view.PRECIO = movimiento.Precio == null ? string.Empty : movimiento.Precio;
                    view.FRENTE = movimiento.Frente == null ? string.Empty : movimiento.Frente;
                    view.LOTE = movimiento.Lote == null ? string.Empty : movimiento.Lote;
                    view.VENCIMIENTO = movimiento.Vencimiento == null ? string.Empty : movimiento.Vencimiento;
                    view.IDRENGLON = movimiento.IdRenglon.ToString();
                    view.IDMUESTRA = movimiento.IdMuestra.ToString();
                    view.RELEVA = movimiento.Releva.ToString();

                    viewmovimientos.Add(view);
                }
                lista.Mobile_Movimientos = viewmovimientos.ToArray();
            }
            #endregion
            #region FRENTE / CATEGORIA
            if (GetFuncionesXPerfilFuncion(MenuFrenteCategoria()).Descripcion == MenuFrenteCategoria())
            {
                IList<ViewCategoria> viewCat2 = new List<ViewCategoria>();
                // Categories are fetched by the schedule read above, not by the sample string
                // directly.
                IList<EntidadRelevaCat2> categorias = GetRelevaCategoria(cronograma);
                foreach (EntidadRelevaCat2 cat in categorias)
                {
                    ViewCategoria view = new ViewCategoria();
                    view.IDCAMPAÑA = cat.IdCampaña.ToString();
                    view.IDCADENA = cat.IdCadena.ToString();
                    view.IDLOCAL = cat.IdLocal.ToString();
                    view.CAT1 = cat.Cat1;
                    view.CAT2 = cat.Cat2;
                    view.CANTIDAD_RELEVADA = cat.CantidadRelevada;
                    view.FECHA_RELGS1 = cat.FechaRelevado;
                    viewCat2.Add(view);
                }
                lista.Mobile_Resultado_FrenteCategoria = viewCat2.ToArray();
            }
            #endregion
            #region ENCUESTA
            if (GetFuncionesXPerfilFuncion(MenuEncuesta()).Descripcion == MenuEncuesta())
            {
                IList<ViewCabeceraBitacora> listaVCabecera = new List<ViewCabeceraBitacora>();
                IList<ViewDetalleBitacora> listaVDetalle = new List<ViewDetalleBitacora>();

                    IList<EntidadEncuestaResultado> bitacoraCabecera = GetBitacoraResultadoXMuestra(muestra);

                    // Grouping by NroEncuesta yields one entry per distinct survey number. For
                    // example, five result rows over surveys A and B give two headers.
                    var encuestas = bitacoraCabecera.GroupBy(g => new { g.NroEncuesta }).Select(g => new { g.Key, count = g.Count() }).ToList(); 

                if (bitacoraCabecera != null)
                {
                    foreach (var vc in encuestas)
                    {
                        
                        // The header's ids come from the first result row of that survey.
                        EntidadEncuestaResultado bitacoraCabecera1 = GetBitacoraResultadoXEncuesta(vc.Key.NroEncuesta, muestra).FirstOrDefault();
                        ViewCabeceraBitacora view = new ViewCabeceraBitacora();
                        view.ID = bitacoraCabecera1.Id.ToString();
                        view.IDCAMPAÑA = bitacoraCabecera1.IdCampaña.ToString();
                        view.IDCADENA = bitacoraCabecera1.IdCadena.ToString();
                        view.IDLOCAL = bitacoraCabecera1.IdLocal.ToString();
                        view.ID_MUESTRA = bitacoraCabecera1.Muestra.ToString();
                        // Provider and comment are always sent empty in the header.
                        view.IDPROVEEDOR = string.Empty;
                        view.ENCUESTA = vc.Key.NroEncuesta;
                        view.COMENTARIO = string.Empty;
                        listaVCabecera.Add(view);

                       // All result rows of the survey become detail lines. For example, a survey
                       // with three answers adds one header and three details.
                       var respuestas = GetBitacoraResultadoXEncuesta(vc.Key.NroEncuesta,muestra);

                        foreach (var cab in respuestas)
                        {
                            ViewDetalleBitacora viewx = new ViewDetalleBitacora();
                            // Details point at the header by the same Id sent in the header's ID,
                            // which keeps them linked on the receiving side.
                            viewx.IDCABECERA = bitacoraCabecera1.Id.ToString();
                            viewx.IDENCUESTACABECERA = cab.IdEncuesta;
                            viewx.IDENCUESTADETALLE = cab.IdEncDetalle;
                            listaVDetalle.Add(viewx);
                        }
                    }
                }
                lista.Mobile_Encuesta_Cabecera_Resultado = listaVCabecera.ToArray();
                lista.Mobile_Encuesta_Detalle_Resultado = listaVDetalle.ToArray();
            }
            #endregion
            #region OBSERVACIONES GRAL
            if (GetFuncionesXPerfilFuncion(MenuObservacionGral()).Descripcion == MenuObservacionGral())
            {
                IList<ViewObservacionGral> listaobservaciones = new List<ViewObservacionGral>();

                IList<EntidadObservacionGralProveedor> observaciones = GetObservacionGralProveedor(muestra);
                foreach (EntidadObservacionGralProveedor obs in observaciones)
                {
                    ViewObservacionGral view = new ViewObservacionGral();
                    // Each observation is copied field by field, with the provider id taken from
                    // PROVEEDOR.
                    view.MUESTRA = obs.MUESTRA;
                    view.IDPROVEEDOR = obs.PROVEEDOR;
                    view.DESCRIPCION = obs.DESCRIPCION;
                    listaobservaciones.Add(view);
                }
                lista.Mobile_ObservacionGralProveedor = listaobservaciones.ToArray();
            }
            #endregion
            return lista;
        }

        /// <summary>
        /// Returns the visit comment of the first observation row matching the sample and provider.
        /// When no row matches, FirstOrDefault yields null, the property access throws, and the
        /// catch returns an empty string instead.
        /// </summary>
        public string GetComentarioXmuestra(string muestra, string proveedor)
        {
            try
            {
                SQLiteConnection conn = contexto.CreateDB();
                var q = from i in conn.Table<com.dalviren.consumomasivo.Entidades.EntidadEncuestaResultadoObservacion>()
                        where i.Muestra == muestra && i.IdProveedor == proveedor
                        select i;
                return q.FirstOrDefault().ComnetarioVisita;
            }
            catch (Exception)
            {
                return string.Empty;
            }
            finally
            {
                // Runs after every return path, so the connection opened above is closed whether
                // the query succeeded or failed.
                contexto.CloseDB();
            }
        }

        /// <summary>
        /// Returns the chain/provider rows for a profile as a list, which is empty when none match.
        /// </summary>
        public IList<com.dalviren.consumomasivo.Entidades.EntidadCadenaProveedor> Getproveedores(int perfil)
        {
            try
            {
                SQLiteConnection conn = contexto.CreateDB();
                var q = from i in conn.Table<com.dalviren.consumomasivo.Entidades.EntidadCadenaProveedor>()
                        where i.Perfil == perfil
                        select i;
                return q.ToList();
            }
            catch (Exception)
            {
                // A failed query returns null rather than an empty list, so callers can tell an
                // error apart from no providers.
                return null;
            }
            finally
            {
                contexto.CloseDB();
            }
        }

        /// <summary>
        /// Reads the whole file at the given path into memory. A missing file or read error is not
        /// caught here and reaches the caller.
        /// </summary>
        public byte[] Imagen_A_Bytes(string ruta)
        {
            // lee la imagen y la guarda en un buffer de bytes para enviarla por la red
            using (FileStream fstrm = new FileStream(@ruta, FileMode.Open, FileAccess.Read))
            {
                Byte[] buf = new Byte[fstrm.Length];
                BinaryReader reader = new BinaryReader(fstrm);
                // Convert.ToInt32 throws OverflowException for files longer than Int32.MaxValue
                // bytes, so only files below that size can be read this way.
                buf = reader.ReadBytes(Convert.ToInt32(fstrm.Length));
                return buf;
            }
        }

        /// <summary>
        /// Scales the image to fit the given bounding size while keeping its proportions, then
        /// returns it re-encoded as PNG bytes. Portrait images are fitted by height and others by
        /// width.
        /// </summary>
        public byte[] ResizeImage(byte[] imageData, float width, float height)
        {
            // carga los bytes en un bitmap
            Android.Graphics.BitmapFactory.Options options = new Android.Graphics.BitmapFactory.Options();
            options.InPurgeable = true;
            Android.Graphics.Bitmap original = Android.Graphics.BitmapFactory.DecodeByteArray(imageData, 0, imageData.Length, options);

            // calcula el ratio
            float newHeight;
            float newWidth;

            int OriginalHeight = original.Height;
            int OriginalWidth = original.Width;

            // Worked example for width 600 and height 800. A 3000x4000 portrait gives a ratio of
            // 4000/800 = 5 and a new size of 600x800. A 4000x3000 landscape with width 800 gives a
            // ratio of 5 and 800x600. Square images take the width branch.
            if (OriginalHeight > OriginalWidth)
            {
                newHeight = height;
                // int divided by float is float division, so the ratio keeps its fraction. The new
                // sizes are truncated to whole pixels by the int casts below.
                float sourceRatio = OriginalHeight / height;
                newWidth = OriginalWidth / sourceRatio;
            }
            else
            {
                newWidth = width;
                float sourceRatio = OriginalWidth / width;
                newHeight = OriginalHeight / sourceRatio;
            }

            // crea un nuevo bitmap con las nuevas dimensiones y bajar el peso del bitmap original
            Android.Graphics.Bitmap resizedImage = Android.Graphics.Bitmap.CreateScaledBitmap(original, (int)newWidth, (int)newHeight, true);
            // Limpia el archivo original, salvo que el escalado haya devuelto el mismo bitmap
            // (tamaño igual al pedido), que todavía se comprime abajo.
            if (resizedImage != original)
                original.Recycle();

            // toma los bytes del nuevo bitmap limpiando las imagenes auxiliares y el buffer
            using (MemoryStream ms = new MemoryStream())
            {
                // PNG is lossless, so the quality argument has no effect on the output. Recycling
                // comes after compressing, because a recycled bitmap can no longer be drawn or
                // encoded.
                resizedImage.Compress(Android.Graphics.Bitmap.CompressFormat.Png, 100, ms);
                resizedImage.Recycle();
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Deletes every image row of the sample and reports the outcome as text. It returns "OK"
        /// on success and when the sample had no images, a retry message if rows remain, or the
        /// exception message on failure.
        /// </summary>
        public string EliminarImagenes(string muestra)
        {
            try
            {
                SQLiteConnection conn = contexto.CreateDB();
                var q = from i in conn.Table<com.dalviren.consumomasivo.Entidades.EntidadImagenes>()
                        where i.Muestra == muestra
                        select i;

                var imagenes = q.ToList();

                if (imagenes.Count > 0)
                {
                    foreach (var img in imagenes)
                    {
                        // Rows are deleted one at a time by entity, so each delete uses the row's
                        // primary key.
                        conn.Delete(img);
                    }

                    // The table is queried again to confirm the deletes took effect before
                    // reporting success.
                    var q1 = from i in conn.Table<com.dalviren.consumomasivo.Entidades.EntidadImagenes>()
                             where i.Muestra == muestra
                             select i;

                    var imagenesDespuesBorrado = q1.ToList();

                    if (imagenesDespuesBorrado.Count > 0)
                    {
                        return "No se pudieron eliminar las imagenes asignadas para la muestra " + muestra + " intente nuevamente eliminar las imagenes.";
                    }
                }
                return "OK";
            }
            catch (Exception e)
            {
                // Errors come back as text in the same return channel as "OK", so callers must
                // compare the string to detect failure.
                return e.Message;
            }
            finally
            {
                contexto.CloseDB();
            }
        }
    }
}
