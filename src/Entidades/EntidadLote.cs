/*
 * SQLite-net row naming one CODIGOEAN per IDCAMPAÑA, IDCADENA and integer IDLOCAL, laid out the
 * same as EntidadPrecio and EntidadVencimiento.
 */
using SQLite;

namespace com.dalviren.consumomasivo.Entidades
{
    public class EntidadLote
    {
        [PrimaryKey, AutoIncrement, Column("Id")]
        public int ID { get; set; }

        public string CODIGOEAN { get; set; }

        public string IDCAMPAÑA { get; set; }

        public string IDCADENA { get; set; }

        public int IDLOCAL { get; set; }
    }
}
