/*
 * SQLite-net row pairing a text IdPais with its descripcion, separate from the integer ID key.
 */
using SQLite;

namespace com.dalviren.consumomasivo.Entidades
{
    public class EntidadPais
    {
        [PrimaryKey, AutoIncrement, Column("ID")]
        public int ID { get; set; }

        public string IdPais { get; set; }

        public string descripcion { get; set; }
    }
}
