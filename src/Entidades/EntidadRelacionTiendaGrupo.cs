/*
 * SQLite-net row linking a chain and local to a store and group within a campaign, with set and
 * travelled kilometres, a route date, a session id, a miscellaneous amount, a status and an
 * observation.
 */
using SQLite;

namespace com.dalviren.consumomasivo.Entidades
{
    public class EntidadRelacionTiendaGrupo
    {
        [PrimaryKey, AutoIncrement, Column("Id")]
        public int Id { get; set; }
        public string Campania { get; set; }

        public string IdCadena { get; set; }

        public string IdLocaL { get; set; }

        public string IdTienda { get; set; }

        public string IdGrupo { get; set; }

        public string DesTienda { get; set; }
       
        public string DesCadena { get; set; }

        public string DescLocal { get; set; }

        /// <summary>
        /// KmEstablecidos, KmRecorridos and ImporteVarios are text, so comparing or adding them
        /// needs parsing first.
        /// </summary>
        public string KmEstablecidos { get; set; }

        public string KmRecorridos { get; set; }

        public string FechaAltaRecorrido { get; set; }

        public string IdSessiontiendaGrupo { get; set; }

        public string ImporteVarios { get; set; }

        public string Estado { get; set; }

        public string Observacion { get; set; }
    }
}
