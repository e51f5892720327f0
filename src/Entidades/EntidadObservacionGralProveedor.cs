/*
 * SQLite-net row holding a general DESCRIPCION for one PROVEEDOR and MUESTRA, all stored as text.
 */
using SQLite;

namespace com.dalviren.consumomasivo.Entidades
{
    public class EntidadObservacionGralProveedor
    {
        [PrimaryKey, AutoIncrement, Column("Id")]
        public int ID { get; set; }

        public string DESCRIPCION { get; set; }

        public string PROVEEDOR { get; set; }

        public string MUESTRA { get; set; }
    }
}
