/*
 * SQLite-net row for one user with login, profile, group, feature flags, a Logueado marker,
 * campaign and country; idUser is separate from the autoincrement Id.
 */
using SQLite;

namespace com.dalviren.consumomasivo.Entidades
{
    public class EntidadUsuario
    {
        [PrimaryKey, AutoIncrement, Column("Id")]
        public int Id { get; set; }
        public int idUser { get; set; }
        public string Nombre { get; set; }
        public string Pass { get; set; }
        public string Login { get; set; }
        /// <summary>
        /// Perfil, the four flags and Pais are nullable, so an unset value reads as null rather
        /// than 0 or false, while Logueado starts at 0.
        /// </summary>
        public int? Perfil { get; set; }
        public string IdGrupo { get; set; }
        public string Borrado { get; set; }
        public bool? TL { get; set; }
        public bool? ZALVITIA { get; set; }
        public bool? OSA { get; set; }
        public bool? SCORECARD { get; set; }
        public int Logueado { get; set; }
        public string Campania { get; set; }
        public decimal? Pais { get; set; }
    }
}
