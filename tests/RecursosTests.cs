using System.Windows.Forms;
using Hydra.Pedidos1;
using Xunit;

namespace Hydra.Tests
{
    public class RecursosTests
    {
        [Fact]
        public void LaPantallaAbreConSusImagenes()
        {
            using (pedidos_negados forma = new pedidos_negados())
            {
                Button limpiar = (Button)typeof(pedidos_negados).GetField("btnLimpiar", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(forma);
                Assert.NotNull(limpiar.Image);
            }
        }
    }
}
