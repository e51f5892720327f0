/*
 * SQLite-net row carrying IDRENGLON, NUMLOCAL, ENCUESTAS, IDCACDENA and IDTAMANIO; only ID and
 * IDRENGLON are integers, the rest text.
 */
using SQLite;

namespace com.dalviren.consumomasivo.Entidades
{
    public class EntidadLocal
    {
        [PrimaryKey, AutoIncrement, Column("ID")]
        public int ID { get; set; }

        public int IDRENGLON { get; set; }

        public string NUMLOCAL { get; set; }

        public string ENCUESTAS { get; set; }

        public string IDCACDENA { get; set; }

        public string IDTAMANIO { get; set; }
    }
}
