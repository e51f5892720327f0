/*
 * The same-named subset of EntidadCronograma's properties, without its key, campaign or stage
 * statuses, in a class with no SQLite-net attributes.
 */
namespace com.dalviren.consumomasivo.Entidades
{
    public class EntidadLstDetCronograma
    {
       
        public string IdCadena { get; set; }

        public string IdLocaL { get; set; }

        public string Fecha_Relgs1 { get; set; }

        public string Muestra { get; set; }

        public string Estado { get; set; }

        public string DesCadena { get; set; }

        public string DescLocal { get; set; }
    }
}
