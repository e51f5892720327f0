using SQLite;

namespace com.dalviren.consumomasivo.Entidades
{
    /// <summary>
    /// One SQLite-net table row per user; Perfil and the TL, ZALVITIA, OSA and SCORECARD flags are
    /// nullable, so a missing value stays null rather than false or zero.
    /// </summary>
    public class EntidadCadenaProveedor
    {
        [PrimaryKey, AutoIncrement, Column("Id")]
        public int Id { get; set; }
        public int idUser { get; set; }
        public string idCliente { get; set; }
        public string Nombre { get; set; }
        public string Pass { get; set; }
        public string Login { get; set; }
        public int? Perfil { get; set; }
        public string IdGrupo { get; set; }

        public string Borrado { get; set; }
        public bool? TL { get; set; }
        public bool? ZALVITIA { get; set; }
        public bool? OSA { get; set; }
        public bool? SCORECARD { get; set; }
        public string usuarioLogeado { get; set; }
        public bool? ZALVITIAFotoFaltante { get; set; }
        public bool? OSAFotoFaltante { get; set; }
    }
}
