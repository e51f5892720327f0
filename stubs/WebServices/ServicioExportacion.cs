// Stand-in for the backend's ExportService.asmx: keeps the uploaded visits, photos, expense
// reports and tickets in the store (Almacen), with the app's own ExportService data classes.
using System.ServiceModel;
using com.dalviren.consumomasivo.ExportService;

namespace WebServices
{
    [ServiceContract(Namespace = "http://tempuri.org/")]
    public interface IExportService
    {
        [OperationContract] string PutExportacionMobile(ListaMobileExportacion lista);
        [OperationContract] string PutExportacionImagenesMobile(ListaMobileImagenes lista);
        [OperationContract] string PutExportacionRendicionGastosMobile(ListaMobileExportacionRendicionGasto lista);
        [OperationContract] string PutExportacionImagenRendicionGastosMobile(ListaMobileExportacionRendicionGastosImagen lista);
    }

    public class ServicioExportacion : IExportService
    {
        readonly Almacen a;

        public ServicioExportacion(Almacen almacen)
        {
            a = almacen;
        }

        static string T(object valor) => Almacen.Texto(valor);

        /// <summary>Guarda la visita subida; cada movimiento queda con su último estado.</summary>
        public string PutExportacionMobile(ListaMobileExportacion lista)
        {
            lock (a)
            {
                a.Visitas.Add(lista);
                if (lista.Mobile_Movimientos != null)
                {
                    if (!a.MovimientosSubidos.TryGetValue(lista.muestra, out var subidos))
                        a.MovimientosSubidos[lista.muestra] = subidos = new Dictionary<string, ViewMovimiento>();
                    foreach (var m in lista.Mobile_Movimientos)
                        subidos[m.IDRENGLON] = m;
                }
                return "OK";
            }
        }

        /// <summary>Guarda la foto; "Finalizar" cuando llegó la última de la sesión.</summary>
        public string PutExportacionImagenesMobile(ListaMobileImagenes lista)
        {
            return Recibir("visita/" + T(lista.idUsuario) + "/" + T(lista.idSession), lista.Mobile_Imagen, Convert.ToInt32(lista.cantidadImagenes));
        }

        /// <summary>
        /// Guarda la rendición de gastos y deja enviados los recorridos de su sesión.
        /// </summary>
        public string PutExportacionRendicionGastosMobile(ListaMobileExportacionRendicionGasto lista)
        {
            lock (a)
            {
                var rendicion = lista.Mobile_RendicionGasto;
                a.Rendiciones.Add(rendicion);
                foreach (var t in a.Tiendas.Where(t => t.IdSessionTiendaGrupo == rendicion.IDSESSIONTIENDAGRUPO))
                {
                    t.Estado = "ENVIADO";
                    t.KmRecorridos = rendicion.KMRECORRIDOS;
                    t.ImporteVarios = rendicion.IMPORTEVARIOS;
                    t.Observacion = rendicion.OBSERVACION;
                }
                return "OK";
            }
        }

        /// <summary>Guarda el ticket; "Finalizar" cuando llegó el último de la sesión.</summary>
        public string PutExportacionImagenRendicionGastosMobile(ListaMobileExportacionRendicionGastosImagen lista)
        {
            var ticket = lista.Mobile_ImagenRendicionGasto;
            return Recibir("gasto/" + T(ticket.idusuario) + "/" + T(ticket.IdSessionTiendaGrupo), ticket, Convert.ToInt32(ticket.CantidadImagenes));
        }

        string Recibir(string sesion, object imagen, int cantidad)
        {
            lock (a)
            {
                if (!a.SesionesImagenes.TryGetValue(sesion, out var recibidas))
                    a.SesionesImagenes[sesion] = recibidas = new List<object>();
                recibidas.Add(imagen);
                if (recibidas.Count < cantidad)
                    return "OK";
                a.Imagenes.AddRange(recibidas);
                a.SesionesImagenes.Remove(sesion);
                return "Finalizar";
            }
        }
    }
}
