using Hydra_API;
using System;
using System.Data;
using System.Drawing;

namespace Hydra {
    /// <summary>
    /// Lista de clientes: con editar, doble clic abre el cliente; sin editar, elige uno y cierra con OK
    /// </summary>
    public class listar_clientes : ListaBuscable {
        public int idCliente = -1;
        public string NombreCliente;

        public listar_clientes(bool editar) : base(editar, editar ? "Clientes" : "Seleccione un cliente", new Size(900, 500),
            "Cliente", "Id", "Nombre", "ApellidoPaterno", "ApellidoMaterno") { }

        protected override DataTable Buscar(string status) {
            return HAgente.BuscarClientes(new[] { "Nombre", "ApellidoPaterno", "ApellidoMaterno", "Celular", "Email", "TipoCliente", "TipoPrecio", "Status" }, status);
        }

        protected override bool Elegir(DataRowView fila) {
            idCliente = Convert.ToInt32(fila["Id"]);
            NombreCliente = fila["Cliente"].ToString();
            return editar && new crear_clientes(idCliente).ShowDialog() == System.Windows.Forms.DialogResult.OK;
        }
    }
}
