/*
 * SQLite-net row for one survey result, tied to a detail item, survey, campaign, chain, local,
 * provider, survey number and sample; all these ids are text, unlike the integer ids in the survey
 * tables.
 */
using SQLite;

namespace com.dalviren.consumomasivo.Entidades
{
    public class EntidadEncuestaResultado
    {
        [PrimaryKey, AutoIncrement, Column("Id")]
        public int Id { get; set; }

        public string IdEncDetalle { get; set; }

        public string IdEncuesta { get; set; }

        public string IdCampaña { get; set; }

        public string IdCadena { get; set; }

        public string IdLocal { get; set; }

        public string IdProveedor { get; set; }

        public string NroEncuesta { get; set; }

        public string Muestra { get; set; }
    }
}
