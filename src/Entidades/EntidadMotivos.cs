/*
 * SQLite-net row for one ID_SUBMOTIVO per CAMPANIA and IDCADENA; IDRENGLON is the autoincrement
 * key stored in the Id column.
 */
using SQLite;

namespace com.dalviren.consumomasivo.Entidades
{
    public class EntidadMotivos
    {
        [PrimaryKey, AutoIncrement, Column("Id")]
        public int IDRENGLON { get; set; }

        public string CAMPANIA { get; set; }

        public string IDCADENA { get; set; }

        public string ID_SUBMOTIVO { get; set; }

        public string DETALLE { get; set; }

        public string BORRADO { get; set; }

        /// <summary>
        /// CANTIDAD is a nullable bool, so null, false and true are three distinct states.
        /// </summary>
        public bool? CANTIDAD { get; set; }

        public string ENTERO { get; set; }

        public string IDUSER { get; set; }
    }
}
