/*
 * SQLite-net row pairing a device imei with a tipo and iduser, all kept as text.
 */
using SQLite;

namespace com.dalviren.consumomasivo.Entidades
{
    public class EntidadMascara
    {
        [PrimaryKey, AutoIncrement, Column("Id")]
        public int Id { get; set; }
        public string imei { get; set; }
        public string tipo { get; set; }
        public string iduser { get; set; }
    }
}
