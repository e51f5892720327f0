/*
 * SQLite-net row pairing a CODIGOEAN with a minimum quantity per campaign, chain and local; only
 * CANTMINIMA and IDLOCAL are integers.
 */
using SQLite;

namespace com.dalviren.consumomasivo.Entidades
{
    public class EntidadCuasifaltante
    {
        [PrimaryKey, AutoIncrement, Column("Id")]
        public int ID { get; set; }

        public string CODIGOEAN { get; set; }

        public int CANTMINIMA { get; set; }

        public string IDCAMPAÑA { get; set; }

        public string IDCADENA { get; set; }

        public int IDLOCAL { get; set; }
    }
}
