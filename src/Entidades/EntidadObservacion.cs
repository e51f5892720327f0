/*
 * SQLite-net row holding an observation text per integer CAMPAÑA and IDPAIS; ID maps to the Id
 * column.
 */
using SQLite;

namespace com.dalviren.consumomasivo.Entidades
{
    public class EntidadObservacion
    {
        [PrimaryKey, AutoIncrement, Column("Id")]
        public int ID { get; set; }

        public string DESCRIPCION { get; set; }

        public int CAMPAÑA { get; set; }

        public int IDPAIS { get; set; }
    }
}
