// Stand-in for the backend's database: the store of the web-service replacement, seeded from
// semilla.json and kept in memory for the life of the process, with what the app uploads.
using System.Collections;
using System.Globalization;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using com.dalviren.consumomasivo.ExportService;
using com.dalviren.consumomasivo.ImportService;

namespace WebServices
{
    public class Almacen
    {
        // Semilla (semilla.json): los datos maestros, con los nombres de las clases del servicio.
        public string Version { get; set; }
        public List<Usuarios> Usuarios { get; set; }
        public List<Mob_Mascaras> Mascaras { get; set; }
        public Dictionary<string, List<Mob_Funcionalidades>> Funcionalidades { get; set; }
        public List<Mob_Estados> Estados { get; set; }
        public List<Mob_Paises> Paises { get; set; }
        public List<Locales> Locales { get; set; }
        public List<com.dalviren.consumomasivo.ImportService.CronogramaMobile> Cronograma { get; set; }
        public List<Movimientos> Movimientos { get; set; }
        public List<Mob_Precio> Precios { get; set; }
        public List<Mob_Frente> Frentes { get; set; }
        public List<Mob_Cuasifaltante> Cuasifaltantes { get; set; }
        public List<Mob_Lote> Lotes { get; set; }
        public List<Mob_Vencimiento> Vencimientos { get; set; }
        public List<Mob_RelevamientoCat2> Categorias { get; set; }
        public List<Mob_EncuestaCabecera> EncuestaCabecera { get; set; }
        public List<Mob_EncuestaDetalle> EncuestaDetalle { get; set; }
        public List<MotivosCampania> Motivos { get; set; }
        public List<Mob_MotivosAnteriores> MotivosAnteriores { get; set; }
        public List<Mob_Observaciones> Observaciones { get; set; }
        public List<TiendasMobile> Tiendas { get; set; }

        // Lo que sube la app.
        // Muestra -> IDRENGLON -> último estado subido del movimiento.
        [JsonIgnore] public Dictionary<string, Dictionary<string, ViewMovimiento>> MovimientosSubidos = new Dictionary<string, Dictionary<string, ViewMovimiento>>();
        [JsonIgnore] public List<ListaMobileExportacion> Visitas = new List<ListaMobileExportacion>();
        [JsonIgnore] public List<EntradaInformeRelevamiento> Informes = new List<EntradaInformeRelevamiento>();
        [JsonIgnore] public List<Mob_RendicionGasto> Rendiciones = new List<Mob_RendicionGasto>();
        // Sesión de subida (usuario/sesión) -> imágenes recibidas hasta completar la cantidad anunciada.
        [JsonIgnore] public Dictionary<string, List<object>> SesionesImagenes = new Dictionary<string, List<object>>();
        [JsonIgnore] public List<object> Imagenes = new List<object>();

        public static Almacen Cargar(string archivo)
        {
            var opciones = new JsonSerializerOptions { NumberHandling = JsonNumberHandling.AllowReadingFromString };
            var almacen = JsonSerializer.Deserialize<Almacen>(File.ReadAllText(archivo), opciones);
            foreach (var p in typeof(Almacen).GetProperties())
                Especificar(p.GetValue(almacen));
            return almacen;
        }

        /// <summary>
        /// XmlSerializer escribe un miembro de tipo valor solo si su "XxxSpecified" es true: lo
        /// marca para cada valor presente, en el objeto y en los que cuelgan de él.
        /// </summary>
        public static T Especificar<T>(T objeto)
        {
            if (objeto == null || objeto is string)
                return objeto;
            if (objeto is IEnumerable lista)
            {
                foreach (var item in lista)
                    Especificar(item);
                return objeto;
            }
            foreach (var p in objeto.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (p.GetIndexParameters().Length > 0)
                    continue;
                var especificado = objeto.GetType().GetProperty(p.Name + "Specified");
                var valor = p.GetValue(objeto);
                if (especificado != null && especificado.PropertyType == typeof(bool) && especificado.CanWrite)
                    especificado.SetValue(objeto, valor != null);
                else if (valor != null && !p.PropertyType.IsValueType && p.PropertyType != typeof(string) && p.PropertyType != typeof(byte[]))
                    Especificar(valor);
            }
            return objeto;
        }

        /// <summary>Texto de un valor del servicio tal como lo imprime la app ("5", no "5.0").</summary>
        public static string Texto(object valor)
        {
            return Convert.ToString(valor, CultureInfo.InvariantCulture);
        }
    }
}
