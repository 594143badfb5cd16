/*
 * Opens pedidos_negados and checks that its private btnLimpiar has an image, which needs the
 * form's resources to load.
 */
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
                Button limpiar = Forma.Campo<Button>(forma, "btnLimpiar");
                Assert.NotNull(limpiar.Image);
            }
        }
    }
}
