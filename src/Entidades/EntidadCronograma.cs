/*
 * SQLite-net row for one Campania, IdCadena and IdLocaL entry with its sample, group,
 * descriptions, overall Estado and one status string per stage, plus a general observation; every
 * field but the key is text.
 */
using SQLite;

namespace com.dalviren.consumomasivo.Entidades
{
    public class EntidadCronograma
    {
       [PrimaryKey, AutoIncrement, Column("Id")]
       public int Id { get; set; }
       public string Campania { get; set; }

       public string IdCadena { get; set; }

       public string IdLocaL { get; set; }

       /// <summary>
       /// Fecha_Relgs1 is a string, so sorting or comparing it follows text order, not date order.
       /// </summary>
       public string Fecha_Relgs1 { get; set; }

       public string Muestra { get; set; }

       public string Estado { get; set; }

       public string IdGrupo { get; set; }

       public string DesCadena { get; set; }

       public string DescLocal { get; set; }

       /// <summary>
       /// Each Estado* column holds one stage's status as free text, and nothing here restricts its
       /// values.
       /// </summary>
       public string EstadoPrimerRelevamiento { get; set; }

       public string EstadoSegundoRelevamiento { get; set; }

       public string EstadoBitacora { get; set; }

       public string EstadoRelevaCategoria { get; set; }

       public string EstadoEncuesta { get; set; }

       public string EstadoCierreyControl { get; set; }
       public string EstadoInformeRelevamiento { get; set; }
       public string EstadoAsignacionMotivosAutomaticos { get; set; }

       public string idUser { get; set; }

       public string ObservacionGral { get; set; }
    }
}
