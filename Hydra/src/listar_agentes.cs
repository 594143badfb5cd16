using Hydra_API;
using System;
using System.Data;
using System.Drawing;

namespace Hydra {
    /// <summary>
    /// Lista de agentes: con editar, doble clic abre el agente; sin editar, elige uno y cierra con OK
    /// </summary>
    public class listar_agentes : ListaBuscable {
        public string NombreAgente;
        public string EmailAgente;

        public listar_agentes(bool editar) : base(editar, editar ? "Agentes" : "Seleccione un agente", new Size(700, 450),
            "Agente", "Id", "FotoBinary", "Nombre", "ApellidoPaterno", "ApellidoMaterno") { }

        protected override DataTable Buscar(string status) {
            return HAgente.Buscaragentes(new[] { "Nombre", "ApellidoPaterno", "ApellidoMaterno", "Celular", "Email", "Status" }, status);
        }

        protected override bool Elegir(DataRowView fila) {
            NombreAgente = fila["Agente"].ToString();
            EmailAgente = fila["Email"].ToString();
            return editar && new crear_agente(Convert.ToInt32(fila["Id"])).ShowDialog() == System.Windows.Forms.DialogResult.OK;
        }
    }
}
