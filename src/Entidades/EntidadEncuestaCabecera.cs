/*
 * SQLite-net survey header row keyed by Id_, so Id is an ordinary integer column that nothing here
 * keeps unique.
 */
using SQLite;

namespace com.dalviren.consumomasivo.Entidades
{
    public class EntidadEncuestaCabecera
    {
        [PrimaryKey, AutoIncrement, Column("Id_")]
        public int Id_ { get; set; }

        public int Id { get; set; }

        public int Orden { get; set;}

        public string Descripcion { get; set; }

        public string Aplica { get; set; }
    }
}
