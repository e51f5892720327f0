/*
 * Plain class without SQLite-net attributes that holds one string result per validation area: the
 * Movimientos* groups, Bitacora, Categoria, Imagenes, Encuesta and an Error string, each null
 * until set.
 */
namespace com.dalviren.consumomasivo.Entidades
{
    public class EntidadLstValidacion
    {
        public string MovimientosNoLeidos { get; set; }

        public string MovimientosNoEncontrados { get; set; }

        public string MovimientosCuasifaltantes { get; set; }

        public string MovimientosPrecios { get; set; }

        public string MovimientosFrentes { get; set; }

        public string MovimientosFaltantes { get; set; }

        public string Bitacora { get; set; }

        public string Categoria { get; set; }

        public string Error { get; set; }

        public string Imagenes { get; set; }

        public string MovimientosLotes { get; set; }

        public string MovimientosVencimientos { get; set; }

        public string Encuesta { get; set; }
    }
}
