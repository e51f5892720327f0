/*
 * SQLite-net row for an assigned function per Perfil and Campania; Perfil is text here but int? in
 * EntidadUsuario.
 */
using SQLite;

namespace com.dalviren.consumomasivo.Entidades
{
    public class EntidadFuncionesAsignadas
    {
        [PrimaryKey, AutoIncrement, Column("Id")]
        public int Id { get; set; }

        public string Descripcion { get; set; }

        public string Perfil { get; set; }

        public string Campania { get; set; }

    }
}
