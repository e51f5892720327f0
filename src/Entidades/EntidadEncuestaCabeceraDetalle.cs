/*
 * Plain class without SQLite-net attributes that groups a survey's IdEncuesta, Orden, Descripcion
 * and Estado with its EntidadEncuestaDetalle items in LstDetalle.
 */
using System.Collections.Generic;

namespace com.dalviren.consumomasivo.Entidades
{
    public class EntidadEncuestaCabeceraDetalle
    {
        public int IdEncuesta { get; set; }

        public int Orden { get; set; }

        public string Descripcion { get; set; }

        public string Estado { get; set; }

        public IList<EntidadEncuestaDetalle> LstDetalle { get; set; }
    }
}
