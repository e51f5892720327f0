using System;
using Host;
using Xunit;
using Xunit.Abstractions;
namespace ConsumoMasivo.Tests
{
    public class TmpInsDebug : IClassFixture<Servidor>
    {
        readonly ITestOutputHelper o;
        public TmpInsDebug(Servidor s, ITestOutputHelper o) { this.o = o; }
        [Fact]
        public void Seq()
        {
            using (var d = Pasos.Nuevo())
            {
                d.Start();
                d.Run("tap btnIniciarZalvitia");
                d.Run("tap loginButton");
            }
            using (var d = Pasos.Nuevo())
            {
                string s = Pasos.Ingresar(d);
                o.WriteLine(s);
                Assert.Contains("Cronograma", s);
            }
        }
    }
}
