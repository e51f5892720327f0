/*
 * SQLite-net survey item row keyed by Id_, so Id and IdEncuesta are plain integer columns that
 * nothing here keeps unique.
 */
using SQLite;

namespace com.dalviren.consumomasivo.Entidades
{
    public class EntidadEncuestaDetalle
    {
        [PrimaryKey, AutoIncrement, Column("Id_")]
        public int Id_ { get; set; }

        public int Id { get; set; }

        public int IdEncuesta { get; set; }

        public int Orden { get; set; }

        public string Descripcion { get; set; }
    }
}
