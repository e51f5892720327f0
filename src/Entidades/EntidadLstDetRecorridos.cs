/*
 * Plain wrapper holding one Recorrido string, with no SQLite-net attributes.
 */
namespace com.dalviren.consumomasivo.Entidades
{
    public class EntidadLstDetRecorridos
    {
        public string Recorrido { get; set; }
    }
}
