/*
 * SQLite-net row holding the ComnetarioVisita text for one IdProveedor and Muestra, with Tipo as a
 * free-text string.
 */
using SQLite;

namespace com.dalviren.consumomasivo.Entidades
{
    public class EntidadEncuestaResultadoObservacion
    {
        [PrimaryKey, AutoIncrement, Column("Id")]
        public int Id { get; set; }
        public string IdProveedor { get; set; }
        public string ComnetarioVisita { get; set; }
        public string Muestra { get; set; }
        public string Tipo { get; set; }
    }
}
