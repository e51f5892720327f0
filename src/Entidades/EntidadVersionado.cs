/*
 * SQLite-net row holding a versionado string for one idpais, both stored as text.
 */
using SQLite;

namespace com.dalviren.consumomasivo.Entidades
{
    public class EntidadVersionado
    {
        [PrimaryKey, AutoIncrement, Column("Id")]
        public int ID { get; set; }

        public string idpais { get; set; }

        public string versionado { get; set; }
    }
}
