/*
 * SQLite-net lookup row pairing a Descripcion with a Valor; Borrado is a string here, not a bool.
 */
using SQLite;

namespace com.dalviren.consumomasivo.Entidades
{
    public class EntidadEstado
    {
        [PrimaryKey, AutoIncrement, Column("Id")]
        public int Id { get; set; }
        public string Descripcion { get; set; }
        public string Valor { get; set; }
        public string Borrado { get; set; }
    }
}
