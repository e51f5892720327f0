/*
 * SQLite-net row storing an image as bytes in Archivo under an IdSessionTiendaGrupo; Importe and
 * the upload date are text, so they need parsing before any arithmetic.
 */
using SQLite;

namespace com.dalviren.consumomasivo.Entidades
{
    public class EntidadImagenesRendicionGasto
    {
        [PrimaryKey, AutoIncrement, Column("_Id")]
        public int _Id { get; set; }

        public string IdSessionTiendaGrupo { get; set; }         

        public byte[] Archivo { get; set; }

        public string NombreFile { get; set; }

        public string Importe { get; set; }

        public  string fechasubidarendiciongasto { get; set; }

    }
}
