/*
 * SQLite-net row recording one GTIN's ID_SUBMOTIVO for a chain, local, country and campaign, with
 * every id an integer, unlike EntidadMotivos, where they are text.
 */
using SQLite;

namespace com.dalviren.consumomasivo.Entidades
{
    public class EntidadMotivosAnteriores
    {
        [PrimaryKey, AutoIncrement, Column("Id")]
        public int ID { get; set; }

        public int IDCADENA { get; set; }

        public int IDLOCAL { get; set; }

        public int IDPAIS { get; set; }

        public int IDCAMPAÑA { get; set; }

        public int ID_SUBMOTIVO { get; set; }

        public string GTIN { get; set; }
    }
}
