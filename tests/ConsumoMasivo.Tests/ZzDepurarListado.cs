using Xunit;
using Xunit.Abstractions;
namespace ConsumoMasivo.Tests
{
    public class ZzDepurarListado : IClassFixture<Servidor>
    {
        readonly ITestOutputHelper o;
        public ZzDepurarListado(Servidor s, ITestOutputHelper o) { this.o = o; }
        [Fact]
        public void A()
        {
            using (var d = Pasos.Nuevo("TC25-0001")) { Pasos.Ingresar(d); Pasos.AbrirVisita(d); o.WriteLine(Pasos.AbrirListado(d)); }
            using (var d = Pasos.Nuevo("CELULAR-0001"))
            {
                o.WriteLine(Pasos.AbrirPrimerRelevamiento(d));
                foreach (var c in new[] { "scan 7791001000016", "type precio 150", "tap vencimiento", "date 20/12/2027", "dialog OK", "scan 7791001000023" })
                    o.WriteLine("> " + c + "\n" + d.Run(c));
            }
        }
    }
}
