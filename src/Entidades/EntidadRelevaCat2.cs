/*
 * SQLite-net row for one Cat1 and Cat2 pair at an integer campaign, chain and local, with its
 * status, Orden, SubOrden and date.
 */
using SQLite;

namespace com.dalviren.consumomasivo.Entidades
{
    public class EntidadRelevaCat2
    {
        [PrimaryKey, AutoIncrement, Column("Id")]
        public int Id { get; set; }

        public int IdCampaña { get; set; }

        public int IdLocal { get; set; }

        public string Cat1 { get; set; }

        public string Cat2 { get; set; }

        public int IdCadena { get; set; }

        /// <summary>
        /// CantidadRelevada is text even though the ids beside it are integers, so it needs parsing
        /// before any counting.
        /// </summary>
        public string CantidadRelevada { get; set; }

        public string EstadoRelevaCategoria { get; set; }

        public int Orden { get; set; }

        public int SubOrden { get; set; }

        public string FechaRelevado { get; set; }
    }
}
