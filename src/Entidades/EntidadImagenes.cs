/*
 * SQLite-net row storing one image's bytes in Archivo, which sqlite-net keeps as a BLOB, together
 * with its file name, type, observation, sample, GTIN, provider and campaign.
 */
using SQLite;

namespace com.dalviren.consumomasivo.Entidades
{
    public class EntidadImagenes
    {
        [PrimaryKey, AutoIncrement, Column("_Id")]
        public int _Id { get; set; }

        public string Muestra { get; set; }

        public string Gtin { get; set; }

        public string Proveedor { get; set; }

        public string Tipo { get; set; }

        public byte[] Archivo { get; set; }

        public string Campaña { get; set; }

        public string NombreFile { get; set; }

        public string Observacion { get; set; }

    }
}
