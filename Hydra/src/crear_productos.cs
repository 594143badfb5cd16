namespace Hydra
{
    /// <summary>
    /// Menu "Crear Producto": editar_productos in its new-product mode, whose create button runs
    /// the same creation path as duplicating a product.
    /// </summary>
    public class crear_productos : editar_productos
    {
        public crear_productos(bool Modo) : base()
        {
            Text = "Crear Producto ---(" + Hydra_API.HAgente.LicenciaTitulo + ")";
        }
    }
}
