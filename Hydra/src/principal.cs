/*
 * Builds the application's main window, a maximized form whose only control is a menu strip. The
 * constructor fills that strip with one of two layout methods, chosen by
 * HAgente.ShouldUseTabletDesign. The menu is then shaped at run time from HAgente state. The
 * supply type hides or shows some entries, HAgente's Complete event sets Enabled across the tree
 * from the license and, on a local host, hides all but a core of menus, and Load brings back a
 * reduced Configuración menu. Most leaf items open one screen, usually modal, passing values read
 * from HAgente at click time. Both layouts must keep assigning the fields the constructor and
 * handlers use, because that code runs the same way whichever layout was built.
 */
using Hydra_API;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace Hydra
{
    /// <summary>
    /// Holds one field per menu entry. Each handler below is attached to its item inside the layout
    /// methods, and both layouts attach the same handler method, so one handler serves that item in
    /// either design. Menu visibility and Enabled state change at run time in the constructor, in
    /// the Complete handler, in principal_Load and in the Franquicias Click handler.
    /// </summary>
    public class principal : Form
    {
        public Panel TODO;
        /// <summary>
        /// Top-level "Sucursales" menu. In both layouts its dropdown holds the same five entries:
        /// create and list branches, agent assignment, create channel and list channels. It is one
        /// of the menus hidden on a local host.
        /// </summary>
        public ToolStripMenuItem sucursalesToolStripMenuItem;
        /// <summary>
        /// Opens crear_sucursal, passing HAgente.LicenciaTitulo as read at the moment of the click.
        /// Its Name string is not the same in the two layouts.
        /// </summary>
        public ToolStripMenuItem CrearSucursalToolStripMenuItem;
        /// <summary>
        /// Labelled "Listar sucursales" with the shortcut Ctrl+S in both layouts. Its Click goes to
        /// listarSucursalToolStripMenuItem1_Click, which opens the branch search form in its
        /// listing mode.
        /// </summary>
        public ToolStripMenuItem crearToolStripMenuItem1;
        public ToolStripMenuItem asignaciónDeAgentesToolStripMenuItem;
        public ToolStripMenuItem crearCanalToolStripMenuItem;
        public ToolStripMenuItem listarCanalesToolStripMenuItem;
        /// <summary>
        /// Top-level "Productos" menu, one of the four business menus kept on the strip on a local
        /// host. Desktop adds "Listar Caracteristicas" and "Listar Entidades" to its dropdown.
        /// Tablet has only create, list and brands.
        /// </summary>
        public ToolStripMenuItem productosToolStripMenuItem;
        public ToolStripMenuItem crearProductosToolStripMenuItem;
        public ToolStripMenuItem listarProductosToolStripMenuItem;
        /// <summary>
        /// Its Text is set in both layouts and twice more in the constructor. The last of those
        /// assignments decides the label the user first sees.
        /// </summary>
        public ToolStripMenuItem listarMarcasToolStripMenuItem;
        /// <summary>
        /// Top-level "Pedidos" menu, kept on a local host. The two layouts list its entries in
        /// different orders. Only desktop includes "Listar Consigna" and "Listar Gastos".
        /// </summary>
        public ToolStripMenuItem pedidosToolStripMenuItem;
        /// <summary>
        /// "Crear Pedidos", Ctrl+P in both layouts. Unlike most entries, it opens its window
        /// modeless.
        /// </summary>
        public ToolStripMenuItem crearPedidos1ToolStripMenuItem;
        public ToolStripMenuItem listarPedidosToolStripMenuItem1;
        /// <summary>
        /// Opens the order list in consignment mode. Its Visible state is driven by the supply type
        /// in the Complete handler, on desktop only.
        /// </summary>
        public ToolStripMenuItem listarConsignaToolStripMenuItem;
        public ToolStripMenuItem recorridoPorAgenteToolStripMenuItem;
        /// <summary>
        /// "Pedidos Negados" opens pedidos_negados. The tablet layout creates it hidden, and
        /// nothing in this class shows it again.
        /// </summary>
        public ToolStripMenuItem negadosToolStripMenuItem;
        /// <summary>
        /// Labelled "Verificar Producto" but opens the negado form. Tablet creates it hidden.
        /// </summary>
        public ToolStripMenuItem verificarProductoToolStripMenuItem;
        /// <summary>
        /// Opens Listar_Presupuestos with HAgente.LicenciaId, so the list is tied to the license
        /// active at click time.
        /// </summary>
        public ToolStripMenuItem listarPresupuestosToolStripMenuItem;
        public ToolStripMenuItem listarDevolucionesToolStripMenuItem;
        /// <summary>
        /// Top-level "Proveedores" menu with supplier and purchase order entries. It is hidden on a
        /// local host.
        /// </summary>
        public ToolStripMenuItem proveedoresToolStripMenuItem;
        public ToolStripMenuItem crearProveedorToolStripMenuItem;
        public ToolStripMenuItem listarProveedorToolStripMenuItem;
        public ToolStripMenuItem crearOrdenDeCompraToolStripMenuItem1;
        public ToolStripMenuItem listarÓrdenesDeCompraToolStripMenuItem;
        /// <summary>
        /// Top-level "Franquicias" menu. Each time its Click handler runs, it rewrites the Visible
        /// state of the first two dropdown items and the Text of the first one. "Devolucion" is not
        /// touched there. Tablet starts the menu hidden.
        /// </summary>
        public ToolStripMenuItem FranquiciatoolStripMenuItem;
        /// <summary>
        /// Example: with supply type "Franquicia", a click on Franquicias shows this item as
        /// "Recepción de inventario". With "Surtidora" it shows as "Envío de inventario". With
        /// "Normal" it is hidden. Its handler also returns silently for user types outside its
        /// list.
        /// </summary>
        public ToolStripMenuItem listarSugerenciasReabastecerToolStripMenuItem;
        /// <summary>
        /// Shown only for supply type "Franquicia" once the Franquicias menu has been clicked.
        /// Before the first click it keeps the Visible value from the layout method.
        /// </summary>
        public ToolStripMenuItem verPropuestasDeReabastecimientoToolStripMenuItem;
        /// <summary>
        /// Opens DevolucionFranquicia. Desktop adds it to the Franquicias dropdown. Tablet creates
        /// it hidden and adds it to no menu.
        /// </summary>
        public ToolStripMenuItem devolucionToolStripMenuItem;
        /// <summary>
        /// Top-level "CortesDiarios" menu: multi-day cut, list, daily cut and cash drawer. It is
        /// hidden on a local host, and tablet starts it hidden as well.
        /// </summary>
        public ToolStripMenuItem CortesDiariosToolStripMenuItem;
        public ToolStripMenuItem crearVariosCortesToolStripMenuItem;
        public ToolStripMenuItem listarCortesDiariosToolStripMenuItem;
        public ToolStripMenuItem crearCortesDiariosToolStripMenuItem;
        /// <summary>
        /// "AbrirCaja" sends a drawer-open command to the configured printer. It has no screen of
        /// its own.
        /// </summary>
        public ToolStripMenuItem abrirCajaToolStripMenuItem;
        /// <summary>
        /// Top-level "Reportes" menu with six report entries, hidden on a local host.
        /// </summary>
        public ToolStripMenuItem reportesToolStripMenuItem;
        public ToolStripMenuItem productosPedidosToolStripMenuItem;
        public ToolStripMenuItem abonosADetalleToolStripMenuItem;
        public ToolStripMenuItem reporteDeVentasZalbevexToolStripMenuItem;
        public ToolStripMenuItem reporteDiarioDeVentaToolStripMenuItem;
        /// <summary>
        /// "Reporte Diario Detallado" is created hidden in both layouts. Nothing in this class
        /// makes it visible.
        /// </summary>
        public ToolStripMenuItem reporteDiarioDetalladoToolStripMenuItem;
        /// <summary>
        /// "Metas" opens ConfiguracionReporte. Tablet creates it hidden.
        /// </summary>
        public ToolStripMenuItem metasToolStripMenuItem;
        /// <summary>
        /// Top-level "Herramientas" menu. Its only child is "Importar Datos", and it is hidden on a
        /// local host.
        /// </summary>
        public ToolStripMenuItem herramientasToolStripMenuItem;
        /// <summary>
        /// "Importar Datos" holds the import entries and the formats download. Desktop has seven
        /// children, including "Caracteristicas". Tablet has six.
        /// </summary>
        public ToolStripMenuItem importarDatosToolStripMenuItem;
        /// <summary>
        /// The import "Productos" submenu, whose two children pass "Productos" or "Editar
        /// Productos" to SubirDesdeExcel. The constructor sets its visibility from the supply type.
        /// </summary>
        public ToolStripMenuItem productosToolStripMenuItem1;
        public ToolStripMenuItem crearToolStripMenuItem3;
        public ToolStripMenuItem editarToolStripMenuItem2;
        /// <summary>
        /// Import of agents. Desktop creates it hidden. Tablet leaves it visible.
        /// </summary>
        public ToolStripMenuItem agentesToolStripMenuItem1;
        public ToolStripMenuItem clientesToolStripMenuItem1;
        /// <summary>
        /// Labelled "Almacén Gral.". It passes "Almacen", without an accent, to SubirDesdeExcel.
        /// </summary>
        public ToolStripMenuItem almacénGralToolStripMenuItem;
        /// <summary>
        /// Import of suppliers. Like the agents import, desktop creates it hidden and tablet leaves
        /// it visible.
        /// </summary>
        public ToolStripMenuItem proveedoresToolStripMenuItem1;
        /// <summary>
        /// "Descargar Formatos" hands a download address to an external opener instead of showing a
        /// form.
        /// </summary>
        public ToolStripMenuItem descargarFormatosToolStripMenuItem;
        /// <summary>
        /// Top-level "Almacenes" menu, kept on a local host. Both layouts give it four entries:
        /// route warehouses, branch warehouse, transfers and inventory check.
        /// </summary>
        public ToolStripMenuItem almacenesToolStripMenuItem;
        public ToolStripMenuItem almacenesEnRutaToolStripMenuItem;
        public ToolStripMenuItem almacenEnSucursalToolStripMenuItem;
        public ToolStripMenuItem traspasosToolStripMenuItem;
        /// <summary>
        /// "Verificar Inventario" reuses one shared window instead of creating a new one on each
        /// click.
        /// </summary>
        public ToolStripMenuItem verificarInventarioToolStripMenuItem;
        /// <summary>
        /// Top-level "Configuración" menu. It is hidden on a local host, and principal_Load may
        /// show it again with only two children visible.
        /// </summary>
        public ToolStripMenuItem configuracionToolStripMenuItem;
        public ToolStripMenuItem usuariosMasterAdminToolStripMenuItem;
        public ToolStripMenuItem licenciasMasterAdminToolStripMenuItem;
        /// <summary>
        /// "Sugerencias" opens ver_sugerencias to read suggestions. Sending one goes through
        /// toolStripMenuItem3 under Ayuda.
        /// </summary>
        public ToolStripMenuItem sugerenciasToolStripMenuItem;
        /// <summary>
        /// principal_Load matches this item by its Name "perfilToolStripMenuItem", which both
        /// layouts set.
        /// </summary>
        public ToolStripMenuItem perfilToolStripMenuItem;
        /// <summary>
        /// Opens Asignacion. Tablet creates it hidden.
        /// </summary>
        public ToolStripMenuItem asignarLicenciasAUnUsuarioToolStripMenuItem;
        /// <summary>
        /// principal_Load matches this item by its Name "generalToolStripMenuItem", which both
        /// layouts set.
        /// </summary>
        public ToolStripMenuItem generalToolStripMenuItem;
        /// <summary>
        /// Top-level "Agentes" menu, hidden on a local host.
        /// </summary>
        public ToolStripMenuItem AgentesToolStripMenuItem;
        public ToolStripMenuItem crearToolStripMenuItem2;
        public ToolStripMenuItem editarToolStripMenuItem1;
        /// <summary>
        /// Labelled "Asignación de clientes..." in both layouts. It opens asignacion_clientes with
        /// -1.
        /// </summary>
        public ToolStripMenuItem asignarTodosLosAgentesToolStripMenuItem;
        /// <summary>
        /// Top-level "Clientes" menu, kept on a local host.
        /// </summary>
        public ToolStripMenuItem clientesToolStripMenuItem;
        public ToolStripMenuItem crearToolStripMenuItem;
        public ToolStripMenuItem listarClientesToolStripMenuItem;
        /// <summary>
        /// Opens listar_clientes_vip. Desktop colours it maroon; tablet leaves the default colour.
        /// </summary>
        public ToolStripMenuItem clientesVIPToolStripMenuItem;
        /// <summary>
        /// The Ayuda menu. The Complete handler skips it in the license pass and keeps it in the
        /// local-host pass. Because the recursion starts only from items that are not skipped, its
        /// children keep their layout Enabled state too.
        /// </summary>
        public ToolStripMenuItem tsmAyuda;
        /// <summary>
        /// Labelled "Enviar sugerencias". It opens crear_sugerencias modeless.
        /// </summary>
        public ToolStripMenuItem toolStripMenuItem3;
        public ToolStripMenuItem acercaDeToolStripMenuItem;
        /// <summary>
        /// "Cerrar Sesión" is exempt from both passes of the Complete handler, in the same way as
        /// Ayuda. Desktop places it after Ayuda and tablet before it.
        /// </summary>
        public ToolStripMenuItem salirToolStripMenuItem;
        /// <summary>
        /// The single top-level strip. Both passes of the Complete handler walk its Items. Both
        /// layouts also assign it to MainMenuStrip.
        /// </summary>
        public MenuStrip menuStrip1;
        /// <summary>
        /// These five are private, unlike the items above, so code outside this class cannot reach
        /// them. Only the desktop layout assigns them.
        /// </summary>
        private ToolStripMenuItem listarCaracteristicasToolStripMenuItem;
        private ToolStripMenuItem caracteristicasToolStripMenuItem;
        private ToolStripMenuItem listarEntidadesToolStripMenuItem;
        private ToolStripMenuItem listarGastosToolStripMenuItem1;
        private ToolStripMenuItem configuracionImagenesToolStripMenuItem;

        public IContainer components = null;

        /// <summary>
        /// Chooses between two layouts that assign the same fields. Items that only the desktop
        /// layout creates (characteristics, entities, expenses, images configuration) stay null in
        /// the tablet layout. Code that touches them must tolerate null.
        /// </summary>
        public principal(bool tablet = false)
        {
            // The tablet flag comes from HAgente, not from the constructor argument.
            if(HAgente.ShouldUseTabletDesign) InitializeComponentTablet();
            else InitializeComponent();

            // The concatenation adds no separator, so ClasificacionProductos must carry its own
            // trailing space for the label to read naturally.
            listarMarcasToolStripMenuItem.Text = "Listar " + HAgente.ClasificacionProductos + "Marcas";

            // Subscribed after the layout method has run, so every menu field the handler touches
            // already exists. Until the event fires, items keep the Enabled state set by the
            // designer code.
            HAgente.Eventos.Complete += CompleteEvents_Complete;

            // This fixed label is assigned after the prefixed one, so "Listar Marcas" is the Text
            // the item has when the form opens.
            listarMarcasToolStripMenuItem.Text = "Listar Marcas";
            // Both layout methods already set Maximized. This assignment repeats it after the menu
            // setup.
            WindowState = FormWindowState.Maximized;
            // The data-import "Productos" submenu is hidden when the supply type is "Surtidora"
            // and shown for any other value. The comparison is exact and case-sensitive.
            productosToolStripMenuItem1.Visible = HAgente.TipoAbastecimiento != "Surtidora";
           
        }


        /// <summary>
        /// Runs when HAgente reports completion. It applies the license to the whole menu tree,
        /// then on a local host hides everything except a small core. The enabling pass runs first,
        /// so the hiding pass can override its Visible effects.
        /// </summary>
        private void CompleteEvents_Complete(HAgente.CompleteEventArgs args)
        {

            // "Ayuda" and "Cerrar Sesión" are skipped so that help and sign-out stay usable even
            // when no license is available. Both loops cast every strip entry to
            // ToolStripMenuItem. That holds only while the strip and its dropdowns contain nothing
            // but menu items. A separator or other ToolStripItem added in either layout would
            // throw InvalidCastException here.
            foreach (ToolStripMenuItem item in menuStrip1.Items) if (!tsmAyuda.Equals(item)) if (!salirToolStripMenuItem.Equals(item)) EstablecerEnabled(item);
            // In the tablet layout the "Listar Consigna" item is created but never added to any
            // menu, so its visibility is left alone there. On desktop it appears only for the
            // "Surtidora" supply type.
            if(!HAgente.ShouldUseTabletDesign) listarConsignaToolStripMenuItem.Visible = HAgente.TipoAbastecimiento == "Surtidora";

            // On a local host only Ayuda, Cerrar Sesión, Pedidos, Clientes, Almacenes and
            // Productos stay on the strip. Every other top-level menu and all of its descendants
            // are hidden, not merely disabled.
            if (HAgente.EstoyEnLocalHost)
            {
                // Example: a local host with no license. The first pass disables every menu except
                // Ayuda and Cerrar Sesión. This pass then hides Sucursales, Proveedores,
                // Franquicias, CortesDiarios, Reportes, Herramientas, Configuración and Agentes.
                // Pedidos, Clientes, Almacenes and Productos stay visible but disabled.
                foreach(ToolStripMenuItem item in menuStrip1.Items) 
                    if(!item.IsAnyOf(tsmAyuda, salirToolStripMenuItem, pedidosToolStripMenuItem, clientesToolStripMenuItem, almacenesToolStripMenuItem, productosToolStripMenuItem)) 
                        EstablecerEnabledLocal(item);
            }
        }

        /// <summary>
        /// Recursively hides an item and every descendant. A null item is ignored, which also ends
        /// the recursion. This method only ever sets Visible to false; nothing in this class
        /// restores those items afterwards.
        /// </summary>
        private void EstablecerEnabledLocal(ToolStripMenuItem Item)
        {
            // A null check here also covers the five desktop-only fields, which are null in the
            // tablet layout. They are reached only through DropDownItems, though, so a null does
            // not arrive this way in practice.
            if (Item == null) return;
            // Hidden, not disabled, so the entry disappears from the strip or dropdown. Its
            // Enabled value from the license pass is left unchanged.
            Item.Visible = false;
            // The same cast rule applies as in the handler: each dropdown entry must be a
            // ToolStripMenuItem.
            foreach (ToolStripMenuItem i in Item.DropDownItems) EstablecerEnabledLocal(i);
        }

        /// <summary>
        /// Recursively sets Enabled on an item and all its descendants to whether a license is
        /// available. A null item is ignored.
        /// </summary>
        private void EstablecerEnabled(ToolStripMenuItem Item)
        {
            // Items reached through DropDownItems are never null in the layouts shown. The check
            // matters only if a caller passes a field directly.
            if (Item == null) return;
            // The flag is applied as it stands, so the pass enables as well as disables. If it
            // runs again after LicenciaDisponible changes, every item it reaches follows the new
            // value.
            Item.Enabled = HAgente.LicenciaDisponible;
            // Descendants are set explicitly rather than relying on the parent. This keeps a
            // submenu item's own Enabled flag consistent if it is reached another way, such as
            // through its shortcut keys.
            foreach (ToolStripMenuItem i in Item.DropDownItems) EstablecerEnabled(i);
        }

        /// <summary>
        /// Signing out restarts the whole application instead of closing only this form, so all
        /// per-session state held in HAgente starts over on the next login.
        /// </summary>
        private void salirToolStripMenuItem_Click(object sender, EventArgs e) => Application.Restart();

        /// <summary>
        /// This is the main window, so closing it ends the message loop for every other open form
        /// as well, including the modeless ones opened from this menu.
        /// </summary>
        private void principal_FormClosed(object sender, FormClosedEventArgs e) => Application.Exit();

        /// <summary>
        /// Like most handlers here, it builds a new form on each click. ShowDialog blocks until the
        /// user closes that form, so the main menu cannot be used meanwhile.
        /// </summary>
        private void licenciasMasterAdminToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shown from the "Licencias" entry under Configuración. The constructor takes no
            // arguments.
            listar_licencias_ma x = new listar_licencias_ma();
            x.ShowDialog();
        }

        /// <summary>
        /// Opens the user search form from "Usuarios" under Configuración. It is modal, like the
        /// licenses screen.
        /// </summary>
        private void usuariosMasterAdminToolStripMenuItem_Click(object sender, EventArgs e)
        {
            buscador_usuarios_ma x = new buscador_usuarios_ma();
            x.ShowDialog();
        }

        /// <summary>
        /// Wired to "Crear Cliente" in both layouts. This method name does not match any field
        /// name.
        /// </summary>
        private void crearClientesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // HAgente.LicenciaTitulo is read at click time, so a license change during the session
            // shows in the next form opened.
            crear_clientes x = new crear_clientes(HAgente.LicenciaTitulo);
            x.ShowDialog();
        }

        /// <summary>
        /// Opens the client list from "Listar Clientes".
        /// </summary>
        private void listarClientesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The VIP list has its own form, listar_clientes_vip, and does not reuse this one.
            listar_clientes x = new listar_clientes(true);
            x.ShowDialog();
        }

        /// <summary>
        /// Wired to the item stored in CrearSucursalToolStripMenuItem.
        /// </summary>
        private void crearSucursalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Like the client create form, it receives the current license title.
            crear_sucursal x = new crear_sucursal(HAgente.LicenciaTitulo);
            x.ShowDialog();
        }

        /// <summary>
        /// Reached from the item labelled "Listar sucursales", also through Ctrl+S.
        /// </summary>
        private void listarSucursalToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // The same search form is opened with (false, true, false) from "Almacén en Sucursal"
            // to act as a picker. Here no result is read after it closes.
            buscador_sucursal x = new buscador_sucursal(true, false, false);
            x.ShowDialog();
        }

        /// <summary>
        /// Reached from "Crear Producto" or Ctrl+C.
        /// </summary>
        private void crearProductosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // crear_productos is given false. No other call in this class passes a different
            // value.
            crear_productos x = new crear_productos(false);
            x.ShowDialog();
        }

        /// <summary>
        /// Reached from "Listar Productos" or Ctrl+I.
        /// </summary>
        private void listarProductosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The first argument is -1, the same value given to asignacion_clientes from the
            // Agentes menu.
            listar_productos x = new listar_productos(-1, true);
            x.ShowDialog();
        }


        /// <summary>
        /// Opens crear_agente from "Crear agentes".
        /// </summary>
        private void crearAgentesToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            crear_agente x = new crear_agente();
            x.ShowDialog();
        }

        /// <summary>
        /// Wired to the item labelled "Listar agentes". It opens the agent list.
        /// </summary>
        private void editarAgentesToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // The agent list receives true, as the client, channel and purchase order lists do
            // from their menu entries.
            listar_agentes x = new listar_agentes(true);
            x.ShowDialog();
        }

        /// <summary>
        /// Reached from the item labelled "Asignación de clientes..." in the Agentes menu.
        /// </summary>
        private void asignarTodosLosAgentesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The only argument is -1.
            asignacion_clientes x = new asignacion_clientes(-1);
            x.ShowDialog();
        }

        /// <summary>
        /// Opened modeless with Show, unlike most screens here, so several order windows can be
        /// open while the main menu stays usable.
        /// </summary>
        private void crearPedidos1ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The form is created fresh on each click, so each click adds another open order
            // window.
            crear_pedidos1 x = new crear_pedidos1();
            // Show returns at once and the local reference is dropped. The window stays alive as
            // an open form until the user closes it.
            x.Show();
        }

        /// <summary>
        /// Reached from "Listar Pedidos" or Ctrl+L.
        /// </summary>
        private void listarPedidosToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // The false argument selects the normal order list. The "Listar Consigna" handler
            // passes true to the same form.
            Form x = new listar_pedidos1(false);
            // The variable is typed as Form. ShowDialog comes from Form, so nothing else about
            // listar_pedidos1 is needed here.
            x.ShowDialog();
        }

        /// <summary>
        /// Opens ruta_del_agente from "Recorrido por Agente", which desktop shows in maroon.
        /// </summary>
        private void recorridoPorAgenteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Typed as Form, like the order list handler.
            Form x = new ruta_del_agente();
            x.ShowDialog();
        }

        /// <summary>
        /// Wired to "Asignación de agentes..." in the Sucursales menu. It takes no argument, unlike
        /// the client assignment screen.
        /// </summary>
        private void asignaciónDeAgentesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            asignacion_agentes x = new asignacion_agentes();
            x.ShowDialog();
        }

        private void productosToolStripMenuItem1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the route warehouse list from "Almacenes en Ruta".
        /// </summary>
        private void almacenesEnRutaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Created without arguments, so it does not depend on a chosen branch, unlike the
            // branch warehouse list.
            Form x = new listar_almacen_ruta();
            x.ShowDialog();
        }

        /// <summary>
        /// Agents import. Desktop creates this item hidden.
        /// </summary>
        private void agentesToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // The import handlers differ only in the string passed to SubirDesdeExcel. That string
            // is the only thing telling the form which import to run.
            SubirDesdeExcel x = new SubirDesdeExcel("Agentes");
            x.ShowDialog();
        }

        /// <summary>
        /// Clients import, visible in both layouts.
        /// </summary>
        private void clientesToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Passes "Clientes". The client create and list screens live under the Clientes menu
            // instead.
            SubirDesdeExcel x = new SubirDesdeExcel("Clientes");
            x.ShowDialog();
        }

        /// <summary>
        /// Also modeless, so the user can keep working while writing a suggestion.
        /// </summary>
        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
            // A new suggestion window is created on each click, so several can be open at once.
            crear_sugerencias x = new crear_sugerencias();
            // Show returns immediately, and the main menu stays usable while the suggestion is
            // written.
            x.Show();
        }
        /// <summary>
        /// Opens ver_sugerencias from Configuración.
        /// </summary>
        private void sugerenciasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ver_sugerencias x = new ver_sugerencias();
            x.ShowDialog();
        }

        /// <summary>
        /// Opens the profile editor.
        /// </summary>
        private void perfilToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The editor receives HAgente.UsuarioId, so it always edits the signed-in user's own
            // data.
            CambiarDatos x = new CambiarDatos(HAgente.UsuarioId);
            x.ShowDialog();
        }

        /// <summary>
        /// Two steps: the user first picks a branch, and its warehouse list opens only if that
        /// picker closes with OK. Cancelling or closing the picker opens nothing.
        /// </summary>
        private void almacenEnSucursalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The arguments (false, true, false) put the search form in picker mode. Compare
            // (true, false, false) from "Listar sucursales".
            buscador_sucursal y = new buscador_sucursal(false, true, false);
            // The picker is modal, so its result and selected values are ready when ShowDialog
            // returns.
            y.ShowDialog();
            // IdSucursal and NombreSucursal are read only after an OK result, when the picker has
            // presumably filled them in.
            if (y.DialogResult.Equals(DialogResult.OK))
            {
                // The selected branch id and name are passed to the warehouse list. That list
                // opens only after the picker has closed.
                listar_almacen_general x = new listar_almacen_general(y.IdSucursal, y.NombreSucursal);
                x.ShowDialog();
            }
        }

        /// <summary>
        /// Opens listar_marcas. It takes no arguments, whatever label the constructor gave the
        /// item.
        /// </summary>
        private void listarMarcasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            listar_marcas x = new listar_marcas();
            x.ShowDialog();
        }

        private void productosToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Wired to "Verificar Producto" in both layouts, although the form it opens is negado.
        /// </summary>
        private void verificarProductoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // negado is built with no arguments and shown modally.
            negado x = new negado();
            x.ShowDialog();
        }

        /// <summary>
        /// Wired to "Pedidos Negados".
        /// </summary>
        private void negadosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Named through its namespace, Hydra.Pedidos1.
            Hydra.Pedidos1.pedidos_negados x = new Hydra.Pedidos1.pedidos_negados();
            x.ShowDialog();
        }

        private void testFacturasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            test_factura x = new test_factura();
            x.ShowDialog();
        }

        /// <summary>
        /// Import for "Almacén Gral.".
        /// </summary>
        private void almacénGralToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The string "Almacen" carries no accent, unlike the menu text.
            SubirDesdeExcel x = new SubirDesdeExcel("Almacen");
            x.ShowDialog();
        }

        private void proveedoresToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens crear_proveedores from "Crear proveedor".
        /// </summary>
        private void crearProveedorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            crear_proveedores x = new crear_proveedores();
            x.ShowDialog();
        }

        /// <summary>
        /// Opens the supplier list from "Listar proveedores".
        /// </summary>
        private void listarProveedorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Passes (true, false).
            listar_proveedores x = new listar_proveedores(true, false);
            x.ShowDialog();
        }

        /// <summary>
        /// Opens crear_orden from "Crear Orden de Compra".
        /// </summary>
        private void crearOrdenDeCompraToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            crear_orden x = new crear_orden();
            x.ShowDialog();
        }

        /// <summary>
        /// Opens the purchase order list from "Listar Órdenes de Compra".
        /// </summary>
        private void listarÓrdenesDeCompraToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Passes true, like the other list screens opened from this menu.
            listar_ordenes x = new listar_ordenes(true);
            x.ShowDialog();
        }

        /// <summary>
        /// Opens Asignacion from "Asignar Licencias a un Usuario". On tablets the item starts
        /// hidden.
        /// </summary>
        private void asignarLicenciasAUnUsuarioToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Asignacion x = new Asignacion();
            x.ShowDialog();
        }

        /// <summary>
        /// Suppliers import. Like the agents import, desktop creates its item hidden.
        /// </summary>
        private void proveedoresToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Passes "Proveedores" as the import kind.
            SubirDesdeExcel x = new SubirDesdeExcel("Proveedores");
            x.ShowDialog();
        }

        /// <summary>
        /// Opens the "Productos Pedidos" report.
        /// </summary>
        private void productosPedidosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            productos_pedidos x = new productos_pedidos();
            x.ShowDialog();
        }

        /// <summary>
        /// Opens the "Abonos a Detalle" report.
        /// </summary>
        private void abonosADetalleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            abonos_detalle x = new abonos_detalle();
            x.ShowDialog();
        }

        /// <summary>
        /// Child "Crear" under the import "Productos" submenu.
        /// </summary>
        private void crearToolStripMenuItem3_Click(object sender, EventArgs e)
        {
            // "Productos" selects a product import that creates records. The sibling "Editar"
            // passes "Editar Productos".
            SubirDesdeExcel x = new SubirDesdeExcel("Productos");
            x.ShowDialog();
        }

        /// <summary>
        /// Child "Editar" under the import "Productos" submenu.
        /// </summary>
        private void editarToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            // Both product import entries sit under productosToolStripMenuItem1, so when the
            // constructor hides that submenu they disappear together.
            SubirDesdeExcel x = new SubirDesdeExcel("Editar Productos");
            x.ShowDialog();
        }

        /// <summary>
        /// Opens Acerca_De from Ayuda. Ayuda is exempt from both passes of the Complete handler, so
        /// this stays reachable.
        /// </summary>
        private void acercaDeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Acerca_De x = new Acerca_De();
            x.ShowDialog();
        }

        /// <summary>
        /// Opens crear_canal from the Sucursales menu.
        /// </summary>
        private void crearCanalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            crear_canal x = new crear_canal();
            x.ShowDialog();
        }

        /// <summary>
        /// Opens reportes_ventas from the sales report entry.
        /// </summary>
        private void reporteDeVentasZalbevexToolStripMenuItem_Click(object sender, EventArgs e)
        {
            reportes_ventas x = new reportes_ventas();
            x.ShowDialog();
        }

        /// <summary>
        /// Opens no form. It hands a download address to an external program.
        /// </summary>
        private void descargarFormatosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Process.Start runs xdg-open with the address as its argument, and the download is
            // left to whatever program that opens. If the xdg-open executable cannot be found,
            // Process.Start throws and this handler does not catch it.
            Process.Start("xdg-open", "http://www.descargas.example/hydra/dev/download/FormatosImportacion.zip");
        }

        /// <summary>
        /// Opens the channel list from "Listar Canales".
        /// </summary>
        private void listarCanalesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Passes true, as listar_clientes, listar_agentes and listar_ordenes do.
            listar_canales x = new listar_canales(true);
            x.ShowDialog();
        }

        /// <summary>
        /// Opens TraspasosAlmacen from "Traspasos De Almacen".
        /// </summary>
        private void traspasosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TraspasosAlmacen x = new TraspasosAlmacen();
            x.ShowDialog();
        }

        /// <summary>
        /// Only the listed user types may open this screen. Anyone else gets no window and no
        /// message, even though the menu item is enabled for them. To grant access to a new role,
        /// add its type constant to this list.
        /// </summary>
        private void listarSugerenciasReabastecerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The role check runs on each click, so the user's current HAgente.UsuarioTipoId
            // decides every time.
            if (!HAgente.UsuarioTipoId.IsAnyOf(HAgente.TU_ADMIN_SUPERIOR, HAgente.TU_ADMIN_LICENCIAS, HAgente.TU_SUPERVISOR_LICENCIAS, HAgente.TU_DUENO, HAgente.TU_JEFE_ALMACEN, HAgente.TU_ADMINISTRADOR_VENTAS, HAgente.TU_COMPRAS, HAgente.TU_ADMIN_FRANQUICIA)) return;
            // Reached only when the role check above passed.
            Listar_Reabastecimiento x = new Listar_Reabastecimiento();
            x.ShowDialog();
        }
        /// <summary>
        /// The DialogResult is read before the form is shown. A constructor that sets Abort (for
        /// example, when there is nothing to display) makes the click do nothing instead of showing
        /// an empty dialog.
        /// </summary>
        private void verPropuestasDeReabastecimientoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Load has not run at this point because the form is not shown yet. Only the
            // constructor could have set DialogResult.
            Listar_Propuesta x = new Listar_Propuesta();
            // Any other DialogResult value, including None, lets the dialog open.
            if (x.DialogResult != DialogResult.Abort) x.ShowDialog();
        }

        /// <summary>
        /// Wired to the Click of the "Franquicias" top menu, so the submenu is reconfigured each
        /// time that menu is clicked. Anything set on these two items elsewhere is overwritten
        /// here.
        /// </summary>
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // For the supply type "Normal" the first entry is hidden. For any other value,
            // including an unrecognised one, it is shown.
            listarSugerenciasReabastecerToolStripMenuItem.Visible = !HAgente.TipoAbastecimiento.Equals("Normal");
            // "Propuestas de Reabastecimiento" appears only for the supply type "Franquicia".
            // Every other supply type, "Normal" included, hides it.
            verPropuestasDeReabastecimientoToolStripMenuItem.Visible = HAgente.TipoAbastecimiento.Equals("Franquicia");
            // The same item reads "Recepción de inventario" on the franchise side and "Envío de
            // inventario" on every other side. This replaces the placeholder text set in the
            // layout code.
            listarSugerenciasReabastecerToolStripMenuItem.Text = HAgente.TipoAbastecimiento.Equals("Franquicia") ? "Recepción de inventario" : "Envío de inventario";
        }

        /// <summary>
        /// Opens crear_cortediario from "Crear Cortes Diarios".
        /// </summary>
        private void crearCortesDiariosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            crear_cortediario x = new crear_cortediario();
            x.ShowDialog();
        }

        /// <summary>
        /// Opens listar_cortediario from "Listar Cortes Diarios".
        /// </summary>
        private void listarCortesDiariosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            listar_cortediario x = new listar_cortediario();
            x.ShowDialog();
        }

        /// <summary>
        /// Opens ReporteVentaDiaria from "Reporte Diario de Venta".
        /// </summary>
        private void reporteDiarioDeVentaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ReporteVentaDiaria x = new ReporteVentaDiaria();
            x.ShowDialog();
        }

        /// <summary>
        /// Opens the detailed daily report. Its menu item starts hidden in both layouts.
        /// </summary>
        private void reporteDiarioDetalladoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ReporteVentaDiariaDetallada x = new ReporteVentaDiariaDetallada();
            x.ShowDialog();
        }

        /// <summary>
        /// Wired to "Metas", which opens ConfiguracionReporte.
        /// </summary>
        private void metasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ConfiguracionReporte x = new ConfiguracionReporte();
            x.ShowDialog();
        }

        /// <summary>
        /// Opens DevolucionFranquicia. On tablets its item is in no menu.
        /// </summary>
        private void devolucionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DevolucionFranquicia x = new DevolucionFranquicia();
            x.ShowDialog();
        }

        /// <summary>
        /// Opens Listar_Presupuestos for the current license.
        /// </summary>
        private void listarPresupuestosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // HAgente.LicenciaId is read at click time.
            Listar_Presupuestos x = new Listar_Presupuestos(HAgente.LicenciaId);
            x.ShowDialog();
        }

        /// <summary>
        /// Opens ListarDevoluciones from the Pedidos menu.
        /// </summary>
        private void listarDevolucionesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ListarDevoluciones x = new ListarDevoluciones();
            x.ShowDialog();
        }

        /// <summary>
        /// Opens crear_cortevarios from "Crear Corte Varios Dias".
        /// </summary>
        private void crearVariosCortesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            crear_cortevarios x = new crear_cortevarios();
            x.ShowDialog();
        }

        /// <summary>
        /// Opens the cash drawer through whichever printer is configured. Codes 0 and 3 send a
        /// fixed byte sequence to a printer named in the code. Codes 1 and 2 use the Ticketmpop
        /// helper. Any other code sends a byte sequence to the printer name stored in the
        /// configuration.
        /// </summary>
        private void abrirCajaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A queue name passed to the raw printer helper must match the installed Windows
            // printer name exactly, or the bytes go nowhere.
            if (HAgente.ImpresoraConfigurada == 0)
            {
                // The byte array is turned into a string because SendStringToPrinter takes a
                // string. This branch and the code-3 branch each name their printer queue
                // directly.
                Hydra_API.RawPrinterHelper.SendStringToPrinter("EPSON TM-T20II Receipt5", System.Text.Encoding.ASCII.GetString(new byte[] { 27, 112, 48, 55, 121 }));
            }
            else if (HAgente.ImpresoraConfigurada == 3)
            {
                // Code 3 and the final fallback send the same byte sequence. Only the target
                // printer name differs.
                Hydra_API.RawPrinterHelper.SendStringToPrinter("EC Printer EC-PM-80320", System.Text.Encoding.ASCII.GetString(new byte[] { 27, 112, 0, 40, 168 }));
            }
            else if (HAgente.ImpresoraConfigurada.IsAnyOf<short>(1, 2))
            {
                // Codes 1 and 2 skip the raw sequence. A new Ticketmpop is created on each click.
                Hydra_API.Ticketmpop tip = new Hydra_API.Ticketmpop();
                // AbrirCajareg is called with no printer name, so the target is whatever
                // Ticketmpop itself uses.
                tip.AbrirCajareg();
            }
            else
            {
                // Any code other than 0, 1, 2 or 3 lands here. The target is
                // HAgente.NombreImpresoraGenerica as read at click time.
                RawPrinterHelper.SendStringToPrinter(HAgente.NombreImpresoraGenerica, System.Text.Encoding.ASCII.GetString(new byte[] { 27, 112, 0, 40, 168 }));
            }
        }

        /// <summary>
        /// Opens configuracion_general. principal_Load keeps this entry visible whenever it
        /// restores a hidden Configuración menu.
        /// </summary>
        private void generalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Built without arguments and shown modally.
            configuracion_general x = new configuracion_general();
            x.ShowDialog();
        }

        /// <summary>
        /// Runs on Load. If the configuration menu was hidden, it is shown again, but only with
        /// "Configuracion General" and "Perfil" visible. Every user therefore keeps access to those
        /// two screens.
        /// </summary>
        private void principal_Load(object sender, EventArgs e)
        {
            // Within this class only EstablecerEnabledLocal hides this menu. So this block matters
            // when the local-host pass has already run before Load.
            if (!configuracionToolStripMenuItem.Visible)
            {
                // Showing the parent does not bring back its children, because the local-host pass
                // hid each one by its own flag. The loop that follows sets each child explicitly.
                configuracionToolStripMenuItem.Visible = true;
                // Children are matched by their Name strings, not by field reference. Renaming
                // either item's Name in a layout method would silently hide it here.
                foreach (ToolStripItem item in configuracionToolStripMenuItem.DropDownItems) item.Visible = item.Name == "generalToolStripMenuItem" || item.Name == "perfilToolStripMenuItem";
            }
            // The null check is required because the tablet layout never creates the images item,
            // so the field stays null there. Only the user "usuario_superior" sees this item; the
            // comparison is exact and case-sensitive.
            if (HAgente.Usuario != "usuario_superior" && configuracionImagenesToolStripMenuItem != null)
            {
                // Example: on desktop, a user named anything other than "usuario_superior" loses
                // this entry even when the rest of Configuración is visible.
                configuracionImagenesToolStripMenuItem.Visible = false;
            }
        }

        /// <summary>
        /// Wired only in the desktop layout, to the images configuration item.
        /// </summary>
        private void ConfiguracionesImagenesToolStripMenuItem_Click(object o, EventArgs e)
        {
            // Opens Configuracion_imagenes modally.
            Configuracion_imagenes x = new Configuracion_imagenes();
            x.ShowDialog();
        }

        /// <summary>
        /// A single shared instance: the first click shows it, and later clicks bring the already
        /// visible window to the front instead of opening a second copy.
        /// </summary>
        private void verificarInventarioToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Instancia is reached through the type name, so every click goes to one shared
            // window. Select focuses the existing window instead of building a second one.
            if (!frmVerificarInventario.Instancia.Visible) frmVerificarInventario.Instancia.Show();
            else frmVerificarInventario.Instancia.Select();
        }

        /// <summary>
        /// Opens listar_clientes_vip from "Clientes VIP".
        /// </summary>
        private void clientesVIPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            listar_clientes_vip x = new listar_clientes_vip();
            x.ShowDialog();
        }

        /// <summary>
        /// Reuses the order list form with true to show consignment orders.
        /// </summary>
        private void listarConsignaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same form as "Listar Pedidos", built with true.
            listar_pedidos1 x = new listar_pedidos1(true);
            x.ShowDialog();
        }

        /// <summary>
        /// The same form serves characteristics (false) and entities (true). These items exist only
        /// in the desktop layout.
        /// </summary>
        private void listarCaracteristicasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the characteristics list. The entities handler below passes true to the same
            // form.
            listar_caracteristicas x = new listar_caracteristicas(false);
            x.ShowDialog();
        }

        private void caracteristicasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Import entry present only in the desktop "Importar Datos" submenu.
            SubirDesdeExcel x = new SubirDesdeExcel("Caracteristicas");
            x.ShowDialog();
        }

        private void listarEntidadesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the entities list through the same form as characteristics.
            listar_caracteristicas x = new listar_caracteristicas(true);
            x.ShowDialog();
        }

        private void listarGastosToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Opens listar_gastos from "Listar Gastos", which only desktop has.
            listar_gastos x = new listar_gastos();
            x.ShowDialog();
        }

        /// <summary>
        /// Standard designer disposal. The container is disposed only when disposing managed
        /// resources and only if it was ever assigned.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // disposing is false when the call comes from a finalizer. Managed objects such as the
            // container must not be touched then.
            if (disposing && components != null)
            {
                // The container is null unless something assigns it, which neither layout method
                // does. In that case this line is skipped.
                components.Dispose();
            }
            // Always runs. Form's own disposal releases the controls added to Controls, including
            // menuStrip1.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Desktop layout. It creates every menu field, including the five desktop-only ones, then
        /// fills each dropdown and the strip, and finally sets size, icon, title and the FormClosed
        /// and Load handlers. Layout is suspended around the additions so the strip is measured
        /// once. Client size is 1463 by 745, with a 1357 by 715 minimum.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(principal));
            this.sucursalesToolStripMenuItem = new ToolStripMenuItem();
            this.CrearSucursalToolStripMenuItem = new ToolStripMenuItem();
            this.crearToolStripMenuItem1 = new ToolStripMenuItem();
            this.asignaciónDeAgentesToolStripMenuItem = new ToolStripMenuItem();
            this.crearCanalToolStripMenuItem = new ToolStripMenuItem();
            this.listarCanalesToolStripMenuItem = new ToolStripMenuItem();
            this.productosToolStripMenuItem = new ToolStripMenuItem();
            this.crearProductosToolStripMenuItem = new ToolStripMenuItem();
            this.listarProductosToolStripMenuItem = new ToolStripMenuItem();
            this.listarMarcasToolStripMenuItem = new ToolStripMenuItem();
            this.listarCaracteristicasToolStripMenuItem = new ToolStripMenuItem();
            this.listarEntidadesToolStripMenuItem = new ToolStripMenuItem();
            this.pedidosToolStripMenuItem = new ToolStripMenuItem();
            this.crearPedidos1ToolStripMenuItem = new ToolStripMenuItem();
            this.listarPedidosToolStripMenuItem1 = new ToolStripMenuItem();
            this.listarConsignaToolStripMenuItem = new ToolStripMenuItem();
            this.recorridoPorAgenteToolStripMenuItem = new ToolStripMenuItem();
            this.negadosToolStripMenuItem = new ToolStripMenuItem();
            this.verificarProductoToolStripMenuItem = new ToolStripMenuItem();
            this.listarPresupuestosToolStripMenuItem = new ToolStripMenuItem();
            this.listarDevolucionesToolStripMenuItem = new ToolStripMenuItem();
            this.listarGastosToolStripMenuItem1 = new ToolStripMenuItem();
            this.proveedoresToolStripMenuItem = new ToolStripMenuItem();
            this.crearProveedorToolStripMenuItem = new ToolStripMenuItem();
            this.listarProveedorToolStripMenuItem = new ToolStripMenuItem();
            this.crearOrdenDeCompraToolStripMenuItem1 = new ToolStripMenuItem();
            this.listarÓrdenesDeCompraToolStripMenuItem = new ToolStripMenuItem();
            this.FranquiciatoolStripMenuItem = new ToolStripMenuItem();
            this.listarSugerenciasReabastecerToolStripMenuItem = new ToolStripMenuItem();
            this.verPropuestasDeReabastecimientoToolStripMenuItem = new ToolStripMenuItem();
            this.devolucionToolStripMenuItem = new ToolStripMenuItem();
            this.CortesDiariosToolStripMenuItem = new ToolStripMenuItem();
            this.crearVariosCortesToolStripMenuItem = new ToolStripMenuItem();
            this.listarCortesDiariosToolStripMenuItem = new ToolStripMenuItem();
            this.crearCortesDiariosToolStripMenuItem = new ToolStripMenuItem();
            this.abrirCajaToolStripMenuItem = new ToolStripMenuItem();
            this.reportesToolStripMenuItem = new ToolStripMenuItem();
            this.productosPedidosToolStripMenuItem = new ToolStripMenuItem();
            this.abonosADetalleToolStripMenuItem = new ToolStripMenuItem();
            this.reporteDeVentasZalbevexToolStripMenuItem = new ToolStripMenuItem();
            this.reporteDiarioDeVentaToolStripMenuItem = new ToolStripMenuItem();
            this.reporteDiarioDetalladoToolStripMenuItem = new ToolStripMenuItem();
            this.metasToolStripMenuItem = new ToolStripMenuItem();
            this.herramientasToolStripMenuItem = new ToolStripMenuItem();
            this.importarDatosToolStripMenuItem = new ToolStripMenuItem();
            this.productosToolStripMenuItem1 = new ToolStripMenuItem();
            this.crearToolStripMenuItem3 = new ToolStripMenuItem();
            this.editarToolStripMenuItem2 = new ToolStripMenuItem();
            this.agentesToolStripMenuItem1 = new ToolStripMenuItem();
            this.clientesToolStripMenuItem1 = new ToolStripMenuItem();
            this.almacénGralToolStripMenuItem = new ToolStripMenuItem();
            this.proveedoresToolStripMenuItem1 = new ToolStripMenuItem();
            this.caracteristicasToolStripMenuItem = new ToolStripMenuItem();
            this.descargarFormatosToolStripMenuItem = new ToolStripMenuItem();
            this.almacenesToolStripMenuItem = new ToolStripMenuItem();
            this.almacenesEnRutaToolStripMenuItem = new ToolStripMenuItem();
            this.almacenEnSucursalToolStripMenuItem = new ToolStripMenuItem();
            this.traspasosToolStripMenuItem = new ToolStripMenuItem();
            this.verificarInventarioToolStripMenuItem = new ToolStripMenuItem();
            this.configuracionToolStripMenuItem = new ToolStripMenuItem();
            this.usuariosMasterAdminToolStripMenuItem = new ToolStripMenuItem();
            this.licenciasMasterAdminToolStripMenuItem = new ToolStripMenuItem();
            this.sugerenciasToolStripMenuItem = new ToolStripMenuItem();
            this.perfilToolStripMenuItem = new ToolStripMenuItem();
            this.asignarLicenciasAUnUsuarioToolStripMenuItem = new ToolStripMenuItem();
            this.generalToolStripMenuItem = new ToolStripMenuItem();
            this.configuracionImagenesToolStripMenuItem = new ToolStripMenuItem();
            this.AgentesToolStripMenuItem = new ToolStripMenuItem();
            this.crearToolStripMenuItem2 = new ToolStripMenuItem();
            this.editarToolStripMenuItem1 = new ToolStripMenuItem();
            this.asignarTodosLosAgentesToolStripMenuItem = new ToolStripMenuItem();
            this.clientesToolStripMenuItem = new ToolStripMenuItem();
            this.crearToolStripMenuItem = new ToolStripMenuItem();
            this.listarClientesToolStripMenuItem = new ToolStripMenuItem();
            this.clientesVIPToolStripMenuItem = new ToolStripMenuItem();
            this.tsmAyuda = new ToolStripMenuItem();
            this.toolStripMenuItem3 = new ToolStripMenuItem();
            this.acercaDeToolStripMenuItem = new ToolStripMenuItem();
            this.salirToolStripMenuItem = new ToolStripMenuItem();
            this.menuStrip1 = new MenuStrip();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // sucursalesToolStripMenuItem
            // 
            this.sucursalesToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.CrearSucursalToolStripMenuItem,
            this.crearToolStripMenuItem1,
            this.asignaciónDeAgentesToolStripMenuItem,
            this.crearCanalToolStripMenuItem,
            this.listarCanalesToolStripMenuItem});
            this.sucursalesToolStripMenuItem.ForeColor = Color.Maroon;
            this.sucursalesToolStripMenuItem.Name = "sucursalesToolStripMenuItem";
            this.sucursalesToolStripMenuItem.Size = new Size(89, 24);
            this.sucursalesToolStripMenuItem.Text = "Sucursales";
            // 
            // CrearSucursalToolStripMenuItem
            // 
            this.CrearSucursalToolStripMenuItem.ForeColor = SystemColors.ControlText;
            this.CrearSucursalToolStripMenuItem.Name = "CrearSucursalToolStripMenuItem";
            this.CrearSucursalToolStripMenuItem.Size = new Size(243, 26);
            this.CrearSucursalToolStripMenuItem.Text = "Crear sucursal";
            this.CrearSucursalToolStripMenuItem.Click += new EventHandler(this.crearSucursalToolStripMenuItem_Click);
            // 
            // crearToolStripMenuItem1
            // 
            this.crearToolStripMenuItem1.ForeColor = SystemColors.ControlText;
            this.crearToolStripMenuItem1.Name = "crearToolStripMenuItem1";
            this.crearToolStripMenuItem1.ShortcutKeys = Keys.Control | Keys.S;
            this.crearToolStripMenuItem1.Size = new Size(243, 26);
            this.crearToolStripMenuItem1.Text = "Listar sucursales";
            this.crearToolStripMenuItem1.Click += new EventHandler(this.listarSucursalToolStripMenuItem1_Click);
            // 
            // asignaciónDeAgentesToolStripMenuItem
            // 
            this.asignaciónDeAgentesToolStripMenuItem.Name = "asignaciónDeAgentesToolStripMenuItem";
            this.asignaciónDeAgentesToolStripMenuItem.Size = new Size(243, 26);
            this.asignaciónDeAgentesToolStripMenuItem.Text = "Asignación de agentes...";
            this.asignaciónDeAgentesToolStripMenuItem.Click += new EventHandler(this.asignaciónDeAgentesToolStripMenuItem_Click);
            // 
            // crearCanalToolStripMenuItem
            // 
            this.crearCanalToolStripMenuItem.Name = "crearCanalToolStripMenuItem";
            this.crearCanalToolStripMenuItem.Size = new Size(243, 26);
            this.crearCanalToolStripMenuItem.Text = "Crear canal";
            this.crearCanalToolStripMenuItem.Click += new EventHandler(this.crearCanalToolStripMenuItem_Click);
            // 
            // listarCanalesToolStripMenuItem
            // 
            this.listarCanalesToolStripMenuItem.Name = "listarCanalesToolStripMenuItem";
            this.listarCanalesToolStripMenuItem.Size = new Size(243, 26);
            this.listarCanalesToolStripMenuItem.Text = "Listar Canales";
            this.listarCanalesToolStripMenuItem.Click += new EventHandler(this.listarCanalesToolStripMenuItem_Click);
            // 
            // productosToolStripMenuItem
            // 
            this.productosToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.crearProductosToolStripMenuItem,
            this.listarProductosToolStripMenuItem,
            this.listarMarcasToolStripMenuItem,
            this.listarCaracteristicasToolStripMenuItem,
            this.listarEntidadesToolStripMenuItem});
            this.productosToolStripMenuItem.Name = "productosToolStripMenuItem";
            this.productosToolStripMenuItem.Size = new Size(87, 24);
            this.productosToolStripMenuItem.Text = "Productos";
            this.productosToolStripMenuItem.Click += new EventHandler(this.productosToolStripMenuItem_Click);
            // 
            // crearProductosToolStripMenuItem
            // 
            this.crearProductosToolStripMenuItem.Name = "crearProductosToolStripMenuItem";
            this.crearProductosToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.C;
            this.crearProductosToolStripMenuItem.Size = new Size(235, 26);
            this.crearProductosToolStripMenuItem.Text = "Crear Producto";
            this.crearProductosToolStripMenuItem.Click += new EventHandler(this.crearProductosToolStripMenuItem_Click);
            // 
            // listarProductosToolStripMenuItem
            // 
            this.listarProductosToolStripMenuItem.Name = "listarProductosToolStripMenuItem";
            this.listarProductosToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.I;
            this.listarProductosToolStripMenuItem.Size = new Size(235, 26);
            this.listarProductosToolStripMenuItem.Text = "Listar Productos";
            this.listarProductosToolStripMenuItem.Click += new EventHandler(this.listarProductosToolStripMenuItem_Click);
            // 
            // listarMarcasToolStripMenuItem
            // 
            this.listarMarcasToolStripMenuItem.ForeColor = Color.Maroon;
            this.listarMarcasToolStripMenuItem.Name = "listarMarcasToolStripMenuItem";
            this.listarMarcasToolStripMenuItem.Size = new Size(235, 26);
            this.listarMarcasToolStripMenuItem.Text = "Listar Marcas";
            this.listarMarcasToolStripMenuItem.Click += new EventHandler(this.listarMarcasToolStripMenuItem_Click);
            // 
            // listarCaracteristicasToolStripMenuItem
            // 
            this.listarCaracteristicasToolStripMenuItem.Name = "listarCaracteristicasToolStripMenuItem";
            this.listarCaracteristicasToolStripMenuItem.Size = new Size(235, 26);
            this.listarCaracteristicasToolStripMenuItem.Text = "Listar Caracteristicas";
            this.listarCaracteristicasToolStripMenuItem.Click += new EventHandler(this.listarCaracteristicasToolStripMenuItem_Click);
            // 
            // listarEntidadesToolStripMenuItem
            // 
            this.listarEntidadesToolStripMenuItem.Name = "listarEntidadesToolStripMenuItem";
            this.listarEntidadesToolStripMenuItem.Size = new Size(235, 26);
            this.listarEntidadesToolStripMenuItem.Text = "Listar Entidades";
            this.listarEntidadesToolStripMenuItem.Click += new EventHandler(this.listarEntidadesToolStripMenuItem_Click);
            // 
            // pedidosToolStripMenuItem
            // 
            this.pedidosToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.crearPedidos1ToolStripMenuItem,
            this.listarPedidosToolStripMenuItem1,
            this.listarConsignaToolStripMenuItem,
            this.recorridoPorAgenteToolStripMenuItem,
            this.negadosToolStripMenuItem,
            this.verificarProductoToolStripMenuItem,
            this.listarPresupuestosToolStripMenuItem,
            this.listarDevolucionesToolStripMenuItem,
            this.listarGastosToolStripMenuItem1});
            this.pedidosToolStripMenuItem.Name = "pedidosToolStripMenuItem";
            this.pedidosToolStripMenuItem.Size = new Size(73, 24);
            this.pedidosToolStripMenuItem.Text = "Pedidos";
            // 
            // crearPedidos1ToolStripMenuItem
            // 
            this.crearPedidos1ToolStripMenuItem.Name = "crearPedidos1ToolStripMenuItem";
            this.crearPedidos1ToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.P;
            this.crearPedidos1ToolStripMenuItem.Size = new Size(228, 26);
            this.crearPedidos1ToolStripMenuItem.Text = "Crear Pedidos";
            this.crearPedidos1ToolStripMenuItem.Click += new EventHandler(this.crearPedidos1ToolStripMenuItem_Click);
            // 
            // listarPedidosToolStripMenuItem1
            // 
            this.listarPedidosToolStripMenuItem1.Name = "listarPedidosToolStripMenuItem1";
            this.listarPedidosToolStripMenuItem1.ShortcutKeys = Keys.Control | Keys.L;
            this.listarPedidosToolStripMenuItem1.Size = new Size(228, 26);
            this.listarPedidosToolStripMenuItem1.Text = "Listar Pedidos";
            this.listarPedidosToolStripMenuItem1.Click += new EventHandler(this.listarPedidosToolStripMenuItem1_Click);
            // 
            // listarConsignaToolStripMenuItem
            // 
            this.listarConsignaToolStripMenuItem.ForeColor = Color.Maroon;
            this.listarConsignaToolStripMenuItem.Name = "listarConsignaToolStripMenuItem";
            this.listarConsignaToolStripMenuItem.Size = new Size(228, 26);
            this.listarConsignaToolStripMenuItem.Text = "Listar Consigna";
            this.listarConsignaToolStripMenuItem.Click += new EventHandler(this.listarConsignaToolStripMenuItem_Click);
            // 
            // recorridoPorAgenteToolStripMenuItem
            // 
            this.recorridoPorAgenteToolStripMenuItem.ForeColor = Color.Maroon;
            this.recorridoPorAgenteToolStripMenuItem.Name = "recorridoPorAgenteToolStripMenuItem";
            this.recorridoPorAgenteToolStripMenuItem.Size = new Size(228, 26);
            this.recorridoPorAgenteToolStripMenuItem.Text = "Recorrido por Agente";
            this.recorridoPorAgenteToolStripMenuItem.Click += new EventHandler(this.recorridoPorAgenteToolStripMenuItem_Click);
            // 
            // negadosToolStripMenuItem
            // 
            this.negadosToolStripMenuItem.ForeColor = Color.Maroon;
            this.negadosToolStripMenuItem.Name = "negadosToolStripMenuItem";
            this.negadosToolStripMenuItem.Size = new Size(228, 26);
            this.negadosToolStripMenuItem.Text = "Pedidos Negados";
            this.negadosToolStripMenuItem.Click += new EventHandler(this.negadosToolStripMenuItem_Click);
            // 
            // verificarProductoToolStripMenuItem
            // 
            this.verificarProductoToolStripMenuItem.Name = "verificarProductoToolStripMenuItem";
            this.verificarProductoToolStripMenuItem.Size = new Size(228, 26);
            this.verificarProductoToolStripMenuItem.Text = "Verificar Producto";
            this.verificarProductoToolStripMenuItem.Click += new EventHandler(this.verificarProductoToolStripMenuItem_Click);
            // 
            // listarPresupuestosToolStripMenuItem
            // 
            this.listarPresupuestosToolStripMenuItem.ForeColor = Color.Maroon;
            this.listarPresupuestosToolStripMenuItem.Name = "listarPresupuestosToolStripMenuItem";
            this.listarPresupuestosToolStripMenuItem.Size = new Size(228, 26);
            this.listarPresupuestosToolStripMenuItem.Text = "Listar Presupuestos";
            this.listarPresupuestosToolStripMenuItem.Click += new EventHandler(this.listarPresupuestosToolStripMenuItem_Click);
            // 
            // listarDevolucionesToolStripMenuItem
            // 
            this.listarDevolucionesToolStripMenuItem.ForeColor = Color.Maroon;
            this.listarDevolucionesToolStripMenuItem.Name = "listarDevolucionesToolStripMenuItem";
            this.listarDevolucionesToolStripMenuItem.Size = new Size(228, 26);
            this.listarDevolucionesToolStripMenuItem.Text = "Listar Devoluciones";
            this.listarDevolucionesToolStripMenuItem.Click += new EventHandler(this.listarDevolucionesToolStripMenuItem_Click);
            // 
            // listarGastosToolStripMenuItem1
            // 
            this.listarGastosToolStripMenuItem1.Name = "listarGastosToolStripMenuItem1";
            this.listarGastosToolStripMenuItem1.Size = new Size(228, 26);
            this.listarGastosToolStripMenuItem1.Text = "Listar Gastos";
            this.listarGastosToolStripMenuItem1.Click += new EventHandler(this.listarGastosToolStripMenuItem1_Click);
            // 
            // proveedoresToolStripMenuItem
            // 
            this.proveedoresToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.crearProveedorToolStripMenuItem,
            this.listarProveedorToolStripMenuItem,
            this.crearOrdenDeCompraToolStripMenuItem1,
            this.listarÓrdenesDeCompraToolStripMenuItem});
            this.proveedoresToolStripMenuItem.ForeColor = Color.Maroon;
            this.proveedoresToolStripMenuItem.Name = "proveedoresToolStripMenuItem";
            this.proveedoresToolStripMenuItem.Size = new Size(103, 24);
            this.proveedoresToolStripMenuItem.Text = "Proveedores";
            this.proveedoresToolStripMenuItem.Click += new EventHandler(this.proveedoresToolStripMenuItem_Click);
            // 
            // crearProveedorToolStripMenuItem
            // 
            this.crearProveedorToolStripMenuItem.Name = "crearProveedorToolStripMenuItem";
            this.crearProveedorToolStripMenuItem.Size = new Size(256, 26);
            this.crearProveedorToolStripMenuItem.Text = "Crear proveedor";
            this.crearProveedorToolStripMenuItem.Click += new EventHandler(this.crearProveedorToolStripMenuItem_Click);
            // 
            // listarProveedorToolStripMenuItem
            // 
            this.listarProveedorToolStripMenuItem.Name = "listarProveedorToolStripMenuItem";
            this.listarProveedorToolStripMenuItem.Size = new Size(256, 26);
            this.listarProveedorToolStripMenuItem.Text = "Listar proveedores";
            this.listarProveedorToolStripMenuItem.Click += new EventHandler(this.listarProveedorToolStripMenuItem_Click);
            // 
            // crearOrdenDeCompraToolStripMenuItem1
            // 
            this.crearOrdenDeCompraToolStripMenuItem1.Name = "crearOrdenDeCompraToolStripMenuItem1";
            this.crearOrdenDeCompraToolStripMenuItem1.Size = new Size(256, 26);
            this.crearOrdenDeCompraToolStripMenuItem1.Text = "Crear Orden de Compra";
            this.crearOrdenDeCompraToolStripMenuItem1.Click += new EventHandler(this.crearOrdenDeCompraToolStripMenuItem1_Click);
            // 
            // listarÓrdenesDeCompraToolStripMenuItem
            // 
            this.listarÓrdenesDeCompraToolStripMenuItem.Name = "listarÓrdenesDeCompraToolStripMenuItem";
            this.listarÓrdenesDeCompraToolStripMenuItem.Size = new Size(256, 26);
            this.listarÓrdenesDeCompraToolStripMenuItem.Text = "Listar Órdenes de Compra";
            this.listarÓrdenesDeCompraToolStripMenuItem.Click += new EventHandler(this.listarÓrdenesDeCompraToolStripMenuItem_Click);
            // 
            // FranquiciatoolStripMenuItem
            // 
            this.FranquiciatoolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.listarSugerenciasReabastecerToolStripMenuItem,
            this.verPropuestasDeReabastecimientoToolStripMenuItem,
            this.devolucionToolStripMenuItem});
            this.FranquiciatoolStripMenuItem.Name = "FranquiciatoolStripMenuItem";
            this.FranquiciatoolStripMenuItem.Size = new Size(95, 24);
            this.FranquiciatoolStripMenuItem.Text = "Franquicias";
            this.FranquiciatoolStripMenuItem.Click += new EventHandler(this.toolStripMenuItem1_Click);
            // 
            // listarSugerenciasReabastecerToolStripMenuItem
            // 
            this.listarSugerenciasReabastecerToolStripMenuItem.Name = "listarSugerenciasReabastecerToolStripMenuItem";
            this.listarSugerenciasReabastecerToolStripMenuItem.Size = new Size(300, 26);
            this.listarSugerenciasReabastecerToolStripMenuItem.Text = "Listar Presupuestos";
            this.listarSugerenciasReabastecerToolStripMenuItem.Click += new EventHandler(this.listarSugerenciasReabastecerToolStripMenuItem_Click);
            // 
            // verPropuestasDeReabastecimientoToolStripMenuItem
            // 
            this.verPropuestasDeReabastecimientoToolStripMenuItem.Name = "verPropuestasDeReabastecimientoToolStripMenuItem";
            this.verPropuestasDeReabastecimientoToolStripMenuItem.Size = new Size(300, 26);
            this.verPropuestasDeReabastecimientoToolStripMenuItem.Text = "Propuestas de Reabastecimiento";
            this.verPropuestasDeReabastecimientoToolStripMenuItem.Click += new EventHandler(this.verPropuestasDeReabastecimientoToolStripMenuItem_Click);
            // 
            // devolucionToolStripMenuItem
            // 
            this.devolucionToolStripMenuItem.Name = "devolucionToolStripMenuItem";
            this.devolucionToolStripMenuItem.Size = new Size(300, 26);
            this.devolucionToolStripMenuItem.Text = "Devolucion";
            this.devolucionToolStripMenuItem.Click += new EventHandler(this.devolucionToolStripMenuItem_Click);
            // 
            // CortesDiariosToolStripMenuItem
            // 
            this.CortesDiariosToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.crearVariosCortesToolStripMenuItem,
            this.listarCortesDiariosToolStripMenuItem,
            this.crearCortesDiariosToolStripMenuItem,
            this.abrirCajaToolStripMenuItem});
            this.CortesDiariosToolStripMenuItem.Name = "CortesDiariosToolStripMenuItem";
            this.CortesDiariosToolStripMenuItem.Size = new Size(110, 24);
            this.CortesDiariosToolStripMenuItem.Text = "CortesDiarios";
            // 
            // crearVariosCortesToolStripMenuItem
            // 
            this.crearVariosCortesToolStripMenuItem.Name = "crearVariosCortesToolStripMenuItem";
            this.crearVariosCortesToolStripMenuItem.Size = new Size(236, 26);
            this.crearVariosCortesToolStripMenuItem.Text = "Crear Corte Varios Dias";
            this.crearVariosCortesToolStripMenuItem.Click += new EventHandler(this.crearVariosCortesToolStripMenuItem_Click);
            // 
            // listarCortesDiariosToolStripMenuItem
            // 
            this.listarCortesDiariosToolStripMenuItem.Name = "listarCortesDiariosToolStripMenuItem";
            this.listarCortesDiariosToolStripMenuItem.Size = new Size(236, 26);
            this.listarCortesDiariosToolStripMenuItem.Text = "Listar Cortes Diarios";
            this.listarCortesDiariosToolStripMenuItem.Click += new EventHandler(this.listarCortesDiariosToolStripMenuItem_Click);
            // 
            // crearCortesDiariosToolStripMenuItem
            // 
            this.crearCortesDiariosToolStripMenuItem.Name = "crearCortesDiariosToolStripMenuItem";
            this.crearCortesDiariosToolStripMenuItem.Size = new Size(236, 26);
            this.crearCortesDiariosToolStripMenuItem.Text = "Crear Cortes Diarios";
            this.crearCortesDiariosToolStripMenuItem.Click += new EventHandler(this.crearCortesDiariosToolStripMenuItem_Click);
            // 
            // abrirCajaToolStripMenuItem
            // 
            this.abrirCajaToolStripMenuItem.Name = "abrirCajaToolStripMenuItem";
            this.abrirCajaToolStripMenuItem.Size = new Size(236, 26);
            this.abrirCajaToolStripMenuItem.Text = "AbrirCaja";
            this.abrirCajaToolStripMenuItem.Click += new EventHandler(this.abrirCajaToolStripMenuItem_Click);
            // 
            // reportesToolStripMenuItem
            // 
            this.reportesToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.productosPedidosToolStripMenuItem,
            this.abonosADetalleToolStripMenuItem,
            this.reporteDeVentasZalbevexToolStripMenuItem,
            this.reporteDiarioDeVentaToolStripMenuItem,
            this.reporteDiarioDetalladoToolStripMenuItem,
            this.metasToolStripMenuItem});
            this.reportesToolStripMenuItem.ForeColor = Color.Black;
            this.reportesToolStripMenuItem.Name = "reportesToolStripMenuItem";
            this.reportesToolStripMenuItem.Size = new Size(80, 24);
            this.reportesToolStripMenuItem.Text = "Reportes";
            // 
            // productosPedidosToolStripMenuItem
            // 
            this.productosPedidosToolStripMenuItem.Name = "productosPedidosToolStripMenuItem";
            this.productosPedidosToolStripMenuItem.Size = new Size(292, 26);
            this.productosPedidosToolStripMenuItem.Text = "Productos Pedidos";
            this.productosPedidosToolStripMenuItem.Click += new EventHandler(this.productosPedidosToolStripMenuItem_Click);
            // 
            // abonosADetalleToolStripMenuItem
            // 
            this.abonosADetalleToolStripMenuItem.Name = "abonosADetalleToolStripMenuItem";
            this.abonosADetalleToolStripMenuItem.Size = new Size(292, 26);
            this.abonosADetalleToolStripMenuItem.Text = "Abonos a Detalle";
            this.abonosADetalleToolStripMenuItem.Click += new EventHandler(this.abonosADetalleToolStripMenuItem_Click);
            // 
            // reporteDeVentasZalbevexToolStripMenuItem
            // 
            this.reporteDeVentasZalbevexToolStripMenuItem.Name = "reporteDeVentasZalbevexToolStripMenuItem";
            this.reporteDeVentasZalbevexToolStripMenuItem.Size = new Size(292, 26);
            this.reporteDeVentasZalbevexToolStripMenuItem.Text = "Reporte de Ventas (Zalbevex)";
            this.reporteDeVentasZalbevexToolStripMenuItem.Click += new EventHandler(this.reporteDeVentasZalbevexToolStripMenuItem_Click);
            // 
            // reporteDiarioDeVentaToolStripMenuItem
            // 
            this.reporteDiarioDeVentaToolStripMenuItem.Name = "reporteDiarioDeVentaToolStripMenuItem";
            this.reporteDiarioDeVentaToolStripMenuItem.Size = new Size(292, 26);
            this.reporteDiarioDeVentaToolStripMenuItem.Text = "Reporte Diario de Venta";
            this.reporteDiarioDeVentaToolStripMenuItem.Click += new EventHandler(this.reporteDiarioDeVentaToolStripMenuItem_Click);
            // 
            // reporteDiarioDetalladoToolStripMenuItem
            // 
            this.reporteDiarioDetalladoToolStripMenuItem.Name = "reporteDiarioDetalladoToolStripMenuItem";
            this.reporteDiarioDetalladoToolStripMenuItem.Size = new Size(292, 26);
            this.reporteDiarioDetalladoToolStripMenuItem.Text = "Reporte Diario Detallado";
            this.reporteDiarioDetalladoToolStripMenuItem.Visible = false;
            this.reporteDiarioDetalladoToolStripMenuItem.Click += new EventHandler(this.reporteDiarioDetalladoToolStripMenuItem_Click);
            // 
            // metasToolStripMenuItem
            // 
            this.metasToolStripMenuItem.Name = "metasToolStripMenuItem";
            this.metasToolStripMenuItem.Size = new Size(292, 26);
            this.metasToolStripMenuItem.Text = "Metas";
            this.metasToolStripMenuItem.Click += new EventHandler(this.metasToolStripMenuItem_Click);
            // 
            // herramientasToolStripMenuItem
            // 
            this.herramientasToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.importarDatosToolStripMenuItem});
            this.herramientasToolStripMenuItem.ForeColor = Color.Black;
            this.herramientasToolStripMenuItem.Name = "herramientasToolStripMenuItem";
            this.herramientasToolStripMenuItem.Size = new Size(110, 24);
            this.herramientasToolStripMenuItem.Text = "Herramientas";
            // 
            // importarDatosToolStripMenuItem
            // 
            this.importarDatosToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.productosToolStripMenuItem1,
            this.agentesToolStripMenuItem1,
            this.clientesToolStripMenuItem1,
            this.almacénGralToolStripMenuItem,
            this.proveedoresToolStripMenuItem1,
            this.caracteristicasToolStripMenuItem,
            this.descargarFormatosToolStripMenuItem});
            this.importarDatosToolStripMenuItem.ForeColor = Color.Black;
            this.importarDatosToolStripMenuItem.Name = "importarDatosToolStripMenuItem";
            this.importarDatosToolStripMenuItem.Size = new Size(185, 26);
            this.importarDatosToolStripMenuItem.Text = "Importar Datos";
            // 
            // productosToolStripMenuItem1
            // 
            this.productosToolStripMenuItem1.DropDownItems.AddRange(new ToolStripItem[] {
            this.crearToolStripMenuItem3,
            this.editarToolStripMenuItem2});
            this.productosToolStripMenuItem1.ForeColor = Color.Black;
            this.productosToolStripMenuItem1.Name = "productosToolStripMenuItem1";
            this.productosToolStripMenuItem1.Size = new Size(217, 26);
            this.productosToolStripMenuItem1.Text = "Productos";
            this.productosToolStripMenuItem1.Click += new EventHandler(this.productosToolStripMenuItem1_Click);
            // 
            // crearToolStripMenuItem3
            // 
            this.crearToolStripMenuItem3.Name = "crearToolStripMenuItem3";
            this.crearToolStripMenuItem3.Size = new Size(123, 26);
            this.crearToolStripMenuItem3.Text = "Crear";
            this.crearToolStripMenuItem3.Click += new EventHandler(this.crearToolStripMenuItem3_Click);
            // 
            // editarToolStripMenuItem2
            // 
            this.editarToolStripMenuItem2.Name = "editarToolStripMenuItem2";
            this.editarToolStripMenuItem2.Size = new Size(123, 26);
            this.editarToolStripMenuItem2.Text = "Editar";
            this.editarToolStripMenuItem2.Click += new EventHandler(this.editarToolStripMenuItem2_Click);
            // 
            // agentesToolStripMenuItem1
            // 
            this.agentesToolStripMenuItem1.ForeColor = Color.Maroon;
            this.agentesToolStripMenuItem1.Name = "agentesToolStripMenuItem1";
            this.agentesToolStripMenuItem1.Size = new Size(217, 26);
            this.agentesToolStripMenuItem1.Text = "Agentes";
            this.agentesToolStripMenuItem1.Visible = false;
            this.agentesToolStripMenuItem1.Click += new EventHandler(this.agentesToolStripMenuItem1_Click);
            // 
            // clientesToolStripMenuItem1
            // 
            this.clientesToolStripMenuItem1.Name = "clientesToolStripMenuItem1";
            this.clientesToolStripMenuItem1.Size = new Size(217, 26);
            this.clientesToolStripMenuItem1.Text = "Clientes";
            this.clientesToolStripMenuItem1.Click += new EventHandler(this.clientesToolStripMenuItem1_Click);
            // 
            // almacénGralToolStripMenuItem
            // 
            this.almacénGralToolStripMenuItem.Name = "almacénGralToolStripMenuItem";
            this.almacénGralToolStripMenuItem.Size = new Size(217, 26);
            this.almacénGralToolStripMenuItem.Text = "Almacén Gral.";
            this.almacénGralToolStripMenuItem.Click += new EventHandler(this.almacénGralToolStripMenuItem_Click);
            // 
            // proveedoresToolStripMenuItem1
            // 
            this.proveedoresToolStripMenuItem1.ForeColor = Color.Maroon;
            this.proveedoresToolStripMenuItem1.Name = "proveedoresToolStripMenuItem1";
            this.proveedoresToolStripMenuItem1.Size = new Size(217, 26);
            this.proveedoresToolStripMenuItem1.Text = "Proveedores";
            this.proveedoresToolStripMenuItem1.Visible = false;
            this.proveedoresToolStripMenuItem1.Click += new EventHandler(this.proveedoresToolStripMenuItem1_Click);
            // 
            // caracteristicasToolStripMenuItem
            // 
            this.caracteristicasToolStripMenuItem.Name = "caracteristicasToolStripMenuItem";
            this.caracteristicasToolStripMenuItem.Size = new Size(217, 26);
            this.caracteristicasToolStripMenuItem.Text = "Caracteristicas";
            this.caracteristicasToolStripMenuItem.Click += new EventHandler(this.caracteristicasToolStripMenuItem_Click);
            // 
            // descargarFormatosToolStripMenuItem
            // 
            this.descargarFormatosToolStripMenuItem.Name = "descargarFormatosToolStripMenuItem";
            this.descargarFormatosToolStripMenuItem.Size = new Size(217, 26);
            this.descargarFormatosToolStripMenuItem.Text = "Descargar Formatos";
            this.descargarFormatosToolStripMenuItem.Click += new EventHandler(this.descargarFormatosToolStripMenuItem_Click);
            // 
            // almacenesToolStripMenuItem
            // 
            this.almacenesToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.almacenesEnRutaToolStripMenuItem,
            this.almacenEnSucursalToolStripMenuItem,
            this.traspasosToolStripMenuItem,
            this.verificarInventarioToolStripMenuItem});
            this.almacenesToolStripMenuItem.ForeColor = Color.Black;
            this.almacenesToolStripMenuItem.Name = "almacenesToolStripMenuItem";
            this.almacenesToolStripMenuItem.Size = new Size(93, 24);
            this.almacenesToolStripMenuItem.Text = "Almacenes";
            // 
            // almacenesEnRutaToolStripMenuItem
            // 
            this.almacenesEnRutaToolStripMenuItem.ForeColor = Color.Black;
            this.almacenesEnRutaToolStripMenuItem.Name = "almacenesEnRutaToolStripMenuItem";
            this.almacenesEnRutaToolStripMenuItem.Size = new Size(233, 26);
            this.almacenesEnRutaToolStripMenuItem.Text = "Almacenes en Ruta";
            this.almacenesEnRutaToolStripMenuItem.Click += new EventHandler(this.almacenesEnRutaToolStripMenuItem_Click);
            // 
            // almacenEnSucursalToolStripMenuItem
            // 
            this.almacenEnSucursalToolStripMenuItem.Name = "almacenEnSucursalToolStripMenuItem";
            this.almacenEnSucursalToolStripMenuItem.Size = new Size(233, 26);
            this.almacenEnSucursalToolStripMenuItem.Text = "Almacén en Sucursal";
            this.almacenEnSucursalToolStripMenuItem.Click += new EventHandler(this.almacenEnSucursalToolStripMenuItem_Click);
            // 
            // traspasosToolStripMenuItem
            // 
            this.traspasosToolStripMenuItem.Name = "traspasosToolStripMenuItem";
            this.traspasosToolStripMenuItem.Size = new Size(233, 26);
            this.traspasosToolStripMenuItem.Text = "Traspasos De Almacen";
            this.traspasosToolStripMenuItem.Click += new EventHandler(this.traspasosToolStripMenuItem_Click);
            // 
            // verificarInventarioToolStripMenuItem
            // 
            this.verificarInventarioToolStripMenuItem.Name = "verificarInventarioToolStripMenuItem";
            this.verificarInventarioToolStripMenuItem.Size = new Size(233, 26);
            this.verificarInventarioToolStripMenuItem.Text = "Verificar Inventario";
            this.verificarInventarioToolStripMenuItem.Click += new EventHandler(this.verificarInventarioToolStripMenuItem_Click);
            // 
            // configuracionToolStripMenuItem
            // 
            this.configuracionToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.usuariosMasterAdminToolStripMenuItem,
            this.licenciasMasterAdminToolStripMenuItem,
            this.sugerenciasToolStripMenuItem,
            this.perfilToolStripMenuItem,
            this.asignarLicenciasAUnUsuarioToolStripMenuItem,
            this.generalToolStripMenuItem,
            this.configuracionImagenesToolStripMenuItem});
            this.configuracionToolStripMenuItem.Name = "configuracionToolStripMenuItem";
            this.configuracionToolStripMenuItem.Size = new Size(114, 24);
            this.configuracionToolStripMenuItem.Text = "Configuración";
            // 
            // usuariosMasterAdminToolStripMenuItem
            // 
            this.usuariosMasterAdminToolStripMenuItem.ForeColor = SystemColors.ControlText;
            this.usuariosMasterAdminToolStripMenuItem.Name = "usuariosMasterAdminToolStripMenuItem";
            this.usuariosMasterAdminToolStripMenuItem.Size = new Size(283, 26);
            this.usuariosMasterAdminToolStripMenuItem.Text = "Usuarios";
            this.usuariosMasterAdminToolStripMenuItem.Click += new EventHandler(this.usuariosMasterAdminToolStripMenuItem_Click);
            // 
            // licenciasMasterAdminToolStripMenuItem
            // 
            this.licenciasMasterAdminToolStripMenuItem.ForeColor = SystemColors.ControlText;
            this.licenciasMasterAdminToolStripMenuItem.Name = "licenciasMasterAdminToolStripMenuItem";
            this.licenciasMasterAdminToolStripMenuItem.Size = new Size(283, 26);
            this.licenciasMasterAdminToolStripMenuItem.Text = "Licencias";
            this.licenciasMasterAdminToolStripMenuItem.Click += new EventHandler(this.licenciasMasterAdminToolStripMenuItem_Click);
            // 
            // sugerenciasToolStripMenuItem
            // 
            this.sugerenciasToolStripMenuItem.Name = "sugerenciasToolStripMenuItem";
            this.sugerenciasToolStripMenuItem.Size = new Size(283, 26);
            this.sugerenciasToolStripMenuItem.Text = "Sugerencias";
            this.sugerenciasToolStripMenuItem.Click += new EventHandler(this.sugerenciasToolStripMenuItem_Click);
            // 
            // perfilToolStripMenuItem
            // 
            this.perfilToolStripMenuItem.Name = "perfilToolStripMenuItem";
            this.perfilToolStripMenuItem.Size = new Size(283, 26);
            this.perfilToolStripMenuItem.Text = "Perfil";
            this.perfilToolStripMenuItem.Click += new EventHandler(this.perfilToolStripMenuItem_Click);
            // 
            // asignarLicenciasAUnUsuarioToolStripMenuItem
            // 
            this.asignarLicenciasAUnUsuarioToolStripMenuItem.Name = "asignarLicenciasAUnUsuarioToolStripMenuItem";
            this.asignarLicenciasAUnUsuarioToolStripMenuItem.Size = new Size(283, 26);
            this.asignarLicenciasAUnUsuarioToolStripMenuItem.Text = "Asignar Licencias a un Usuario";
            this.asignarLicenciasAUnUsuarioToolStripMenuItem.Click += new EventHandler(this.asignarLicenciasAUnUsuarioToolStripMenuItem_Click);
            // 
            // generalToolStripMenuItem
            // 
            this.generalToolStripMenuItem.ForeColor = Color.Black;
            this.generalToolStripMenuItem.Name = "generalToolStripMenuItem";
            this.generalToolStripMenuItem.Size = new Size(283, 26);
            this.generalToolStripMenuItem.Text = "Configuracion General";
            this.generalToolStripMenuItem.Click += new EventHandler(this.generalToolStripMenuItem_Click);
            // 
            // configuracionImagenesToolStripMenuItem
            // 
            this.configuracionImagenesToolStripMenuItem.Name = "configuracionImagenesToolStripMenuItem";
            this.configuracionImagenesToolStripMenuItem.Size = new Size(283, 26);
            this.configuracionImagenesToolStripMenuItem.Text = "Configuracion Imagenes";
            this.configuracionImagenesToolStripMenuItem.Click += new EventHandler(this.ConfiguracionesImagenesToolStripMenuItem_Click);
            // 
            // AgentesToolStripMenuItem
            // 
            this.AgentesToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.crearToolStripMenuItem2,
            this.editarToolStripMenuItem1,
            this.asignarTodosLosAgentesToolStripMenuItem});
            this.AgentesToolStripMenuItem.ForeColor = Color.Maroon;
            this.AgentesToolStripMenuItem.Name = "AgentesToolStripMenuItem";
            this.AgentesToolStripMenuItem.Size = new Size(75, 24);
            this.AgentesToolStripMenuItem.Text = "Agentes";
            // 
            // crearToolStripMenuItem2
            // 
            this.crearToolStripMenuItem2.ForeColor = SystemColors.ControlText;
            this.crearToolStripMenuItem2.Name = "crearToolStripMenuItem2";
            this.crearToolStripMenuItem2.Size = new Size(241, 26);
            this.crearToolStripMenuItem2.Text = "Crear agentes";
            this.crearToolStripMenuItem2.Click += new EventHandler(this.crearAgentesToolStripMenuItem2_Click);
            // 
            // editarToolStripMenuItem1
            // 
            this.editarToolStripMenuItem1.ForeColor = SystemColors.ControlText;
            this.editarToolStripMenuItem1.Name = "editarToolStripMenuItem1";
            this.editarToolStripMenuItem1.Size = new Size(241, 26);
            this.editarToolStripMenuItem1.Text = "Listar agentes";
            this.editarToolStripMenuItem1.Click += new EventHandler(this.editarAgentesToolStripMenuItem1_Click);
            // 
            // asignarTodosLosAgentesToolStripMenuItem
            // 
            this.asignarTodosLosAgentesToolStripMenuItem.Name = "asignarTodosLosAgentesToolStripMenuItem";
            this.asignarTodosLosAgentesToolStripMenuItem.Size = new Size(241, 26);
            this.asignarTodosLosAgentesToolStripMenuItem.Text = "Asignación de clientes...";
            this.asignarTodosLosAgentesToolStripMenuItem.Click += new EventHandler(this.asignarTodosLosAgentesToolStripMenuItem_Click);
            // 
            // clientesToolStripMenuItem
            // 
            this.clientesToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.crearToolStripMenuItem,
            this.listarClientesToolStripMenuItem,
            this.clientesVIPToolStripMenuItem});
            this.clientesToolStripMenuItem.Name = "clientesToolStripMenuItem";
            this.clientesToolStripMenuItem.Size = new Size(73, 24);
            this.clientesToolStripMenuItem.Text = "Clientes";
            // 
            // crearToolStripMenuItem
            // 
            this.crearToolStripMenuItem.Name = "crearToolStripMenuItem";
            this.crearToolStripMenuItem.Size = new Size(175, 26);
            this.crearToolStripMenuItem.Text = "Crear Cliente";
            this.crearToolStripMenuItem.Click += new EventHandler(this.crearClientesToolStripMenuItem_Click);
            // 
            // listarClientesToolStripMenuItem
            // 
            this.listarClientesToolStripMenuItem.Name = "listarClientesToolStripMenuItem";
            this.listarClientesToolStripMenuItem.Size = new Size(175, 26);
            this.listarClientesToolStripMenuItem.Text = "Listar Clientes";
            this.listarClientesToolStripMenuItem.Click += new EventHandler(this.listarClientesToolStripMenuItem_Click);
            // 
            // clientesVIPToolStripMenuItem
            // 
            this.clientesVIPToolStripMenuItem.ForeColor = Color.Maroon;
            this.clientesVIPToolStripMenuItem.Name = "clientesVIPToolStripMenuItem";
            this.clientesVIPToolStripMenuItem.Size = new Size(175, 26);
            this.clientesVIPToolStripMenuItem.Text = "Clientes VIP";
            this.clientesVIPToolStripMenuItem.Click += new EventHandler(this.clientesVIPToolStripMenuItem_Click);
            // 
            // tsmAyuda
            // 
            this.tsmAyuda.DropDownItems.AddRange(new ToolStripItem[] {
            this.toolStripMenuItem3,
            this.acercaDeToolStripMenuItem});
            this.tsmAyuda.ForeColor = SystemColors.ControlText;
            this.tsmAyuda.Name = "tsmAyuda";
            this.tsmAyuda.Size = new Size(63, 24);
            this.tsmAyuda.Text = "Ayuda";
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.ForeColor = SystemColors.ControlText;
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new Size(205, 26);
            this.toolStripMenuItem3.Text = "Enviar sugerencias";
            this.toolStripMenuItem3.Click += new EventHandler(this.toolStripMenuItem3_Click);
            // 
            // acercaDeToolStripMenuItem
            // 
            this.acercaDeToolStripMenuItem.Name = "acercaDeToolStripMenuItem";
            this.acercaDeToolStripMenuItem.Size = new Size(205, 26);
            this.acercaDeToolStripMenuItem.Text = "Acerca De..";
            this.acercaDeToolStripMenuItem.Click += new EventHandler(this.acercaDeToolStripMenuItem_Click);
            // 
            // salirToolStripMenuItem
            // 
            this.salirToolStripMenuItem.Name = "salirToolStripMenuItem";
            this.salirToolStripMenuItem.Size = new Size(108, 24);
            this.salirToolStripMenuItem.Text = "Cerrar Sesión";
            this.salirToolStripMenuItem.Click += new EventHandler(this.salirToolStripMenuItem_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.ImageScalingSize = new Size(20, 20);
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
            this.sucursalesToolStripMenuItem,
            this.productosToolStripMenuItem,
            this.pedidosToolStripMenuItem,
            this.proveedoresToolStripMenuItem,
            this.FranquiciatoolStripMenuItem,
            this.CortesDiariosToolStripMenuItem,
            this.reportesToolStripMenuItem,
            this.herramientasToolStripMenuItem,
            this.almacenesToolStripMenuItem,
            this.configuracionToolStripMenuItem,
            this.AgentesToolStripMenuItem,
            this.clientesToolStripMenuItem,
            this.tsmAyuda,
            this.salirToolStripMenuItem});
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Padding = new Padding(8, 2, 0, 2);
            this.menuStrip1.Size = new Size(1463, 28);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // principal
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1463, 745);
            this.Controls.Add(this.menuStrip1);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MainMenuStrip = this.menuStrip1;
            this.Margin = new Padding(4);
            this.MinimumSize = new Size(1357, 715);
            this.Name = "principal";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "s";
            this.WindowState = FormWindowState.Maximized;
            this.FormClosed += new FormClosedEventHandler(this.principal_FormClosed);
            this.Load += new EventHandler(this.principal_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// The tablet variant uses a larger font and a different top-level order, and it starts
        /// several menus and items hidden, including Franquicias, CortesDiarios, Metas and
        /// Devolucion. Any item added here must also be added to the desktop layout, or the other
        /// uses in this class will break.
        /// </summary>
        private void InitializeComponentTablet()
        {
            // The resource manager is keyed to this type, so the icon read near the end comes from
            // the same resources as in the desktop layout.
            ComponentResourceManager resources = new ComponentResourceManager(typeof(principal));
            // The strip is created first here, before all the items. The order of creation does
            // not matter as long as each item exists before an AddRange that references it.
            this.menuStrip1 = new MenuStrip();
            this.sucursalesToolStripMenuItem = new ToolStripMenuItem();
            this.CrearSucursalToolStripMenuItem = new ToolStripMenuItem();
            this.crearToolStripMenuItem1 = new ToolStripMenuItem();
            this.asignaciónDeAgentesToolStripMenuItem = new ToolStripMenuItem();
            this.crearCanalToolStripMenuItem = new ToolStripMenuItem();
            this.listarCanalesToolStripMenuItem = new ToolStripMenuItem();
            // Created but left out of every dropdown, so it is never shown in this layout. It
            // still exists so the shared handlers can reference it.
            this.listarConsignaToolStripMenuItem = new ToolStripMenuItem();
            // Desktop creates the Proveedores fields later, after Pedidos. The creation order in
            // the two layouts differs freely.
            this.proveedoresToolStripMenuItem = new ToolStripMenuItem();
            this.crearProveedorToolStripMenuItem = new ToolStripMenuItem();
            this.listarProveedorToolStripMenuItem = new ToolStripMenuItem();
            this.crearOrdenDeCompraToolStripMenuItem1 = new ToolStripMenuItem();
            this.listarÓrdenesDeCompraToolStripMenuItem = new ToolStripMenuItem();
            this.productosToolStripMenuItem = new ToolStripMenuItem();
            this.crearProductosToolStripMenuItem = new ToolStripMenuItem();
            this.listarProductosToolStripMenuItem = new ToolStripMenuItem();
            this.listarMarcasToolStripMenuItem = new ToolStripMenuItem();
            // Created here but given Visible false further down. Its submenu items therefore exist
            // even though the menu starts hidden.
            this.FranquiciatoolStripMenuItem = new ToolStripMenuItem();
            this.listarSugerenciasReabastecerToolStripMenuItem = new ToolStripMenuItem();
            this.verPropuestasDeReabastecimientoToolStripMenuItem = new ToolStripMenuItem();
            this.herramientasToolStripMenuItem = new ToolStripMenuItem();
            this.importarDatosToolStripMenuItem = new ToolStripMenuItem();
            this.productosToolStripMenuItem1 = new ToolStripMenuItem();
            this.crearToolStripMenuItem3 = new ToolStripMenuItem();
            this.editarToolStripMenuItem2 = new ToolStripMenuItem();
            // The agents import item, left visible in this layout.
            this.agentesToolStripMenuItem1 = new ToolStripMenuItem();
            this.clientesToolStripMenuItem1 = new ToolStripMenuItem();
            this.almacénGralToolStripMenuItem = new ToolStripMenuItem();
            this.proveedoresToolStripMenuItem1 = new ToolStripMenuItem();
            this.descargarFormatosToolStripMenuItem = new ToolStripMenuItem();
            // The CortesDiarios group is created here and hidden further down.
            this.CortesDiariosToolStripMenuItem = new ToolStripMenuItem();
            this.crearVariosCortesToolStripMenuItem = new ToolStripMenuItem();
            this.listarCortesDiariosToolStripMenuItem = new ToolStripMenuItem();
            this.crearCortesDiariosToolStripMenuItem = new ToolStripMenuItem();
            this.abrirCajaToolStripMenuItem = new ToolStripMenuItem();
            this.pedidosToolStripMenuItem = new ToolStripMenuItem();
            this.listarPresupuestosToolStripMenuItem = new ToolStripMenuItem();
            this.listarDevolucionesToolStripMenuItem = new ToolStripMenuItem();
            this.crearPedidos1ToolStripMenuItem = new ToolStripMenuItem();
            this.listarPedidosToolStripMenuItem1 = new ToolStripMenuItem();
            this.recorridoPorAgenteToolStripMenuItem = new ToolStripMenuItem();
            this.negadosToolStripMenuItem = new ToolStripMenuItem();
            this.verificarProductoToolStripMenuItem = new ToolStripMenuItem();
            this.reportesToolStripMenuItem = new ToolStripMenuItem();
            this.productosPedidosToolStripMenuItem = new ToolStripMenuItem();
            this.abonosADetalleToolStripMenuItem = new ToolStripMenuItem();
            this.reporteDeVentasZalbevexToolStripMenuItem = new ToolStripMenuItem();
            this.reporteDiarioDeVentaToolStripMenuItem = new ToolStripMenuItem();
            this.reporteDiarioDetalladoToolStripMenuItem = new ToolStripMenuItem();
            this.metasToolStripMenuItem = new ToolStripMenuItem();
            this.configuracionToolStripMenuItem = new ToolStripMenuItem();
            this.usuariosMasterAdminToolStripMenuItem = new ToolStripMenuItem();
            this.licenciasMasterAdminToolStripMenuItem = new ToolStripMenuItem();
            this.sugerenciasToolStripMenuItem = new ToolStripMenuItem();
            this.perfilToolStripMenuItem = new ToolStripMenuItem();
            this.asignarLicenciasAUnUsuarioToolStripMenuItem = new ToolStripMenuItem();
            this.generalToolStripMenuItem = new ToolStripMenuItem();
            this.almacenesToolStripMenuItem = new ToolStripMenuItem();
            this.almacenesEnRutaToolStripMenuItem = new ToolStripMenuItem();
            this.almacenEnSucursalToolStripMenuItem = new ToolStripMenuItem();
            this.traspasosToolStripMenuItem = new ToolStripMenuItem();
            this.AgentesToolStripMenuItem = new ToolStripMenuItem();
            this.crearToolStripMenuItem2 = new ToolStripMenuItem();
            this.editarToolStripMenuItem1 = new ToolStripMenuItem();
            this.asignarTodosLosAgentesToolStripMenuItem = new ToolStripMenuItem();
            this.clientesToolStripMenuItem = new ToolStripMenuItem();
            this.crearToolStripMenuItem = new ToolStripMenuItem();
            this.listarClientesToolStripMenuItem = new ToolStripMenuItem();
            this.salirToolStripMenuItem = new ToolStripMenuItem();
            this.tsmAyuda = new ToolStripMenuItem();
            this.toolStripMenuItem3 = new ToolStripMenuItem();
            this.acercaDeToolStripMenuItem = new ToolStripMenuItem();
            this.clientesVIPToolStripMenuItem = new ToolStripMenuItem();
            // Created and configured but added to no dropdown, so it never appears in this layout.
            this.devolucionToolStripMenuItem = new ToolStripMenuItem();
            // Created last but added to the Almacenes dropdown further down, before the strip
            // layout resumes.
            this.verificarInventarioToolStripMenuItem = new ToolStripMenuItem();
            // Suspending layout on the strip and then the form defers measuring until every item
            // has been added.
            this.menuStrip1.SuspendLayout();
            // The matching ResumeLayout and PerformLayout calls come at the end of this method.
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Font = new Font("Segoe UI", 13F);
            // The top-level entries here must all be ToolStripMenuItem, because the completion
            // handler casts every strip entry to that type.
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
            this.sucursalesToolStripMenuItem,
            this.proveedoresToolStripMenuItem,
            this.productosToolStripMenuItem,
            this.FranquiciatoolStripMenuItem,
            this.herramientasToolStripMenuItem,
            this.CortesDiariosToolStripMenuItem,
            this.pedidosToolStripMenuItem,
            this.reportesToolStripMenuItem,
            this.configuracionToolStripMenuItem,
            this.almacenesToolStripMenuItem,
            this.AgentesToolStripMenuItem,
            this.clientesToolStripMenuItem,
            this.salirToolStripMenuItem,
            this.tsmAyuda});
            // The strip starts at the form's top-left corner, as in the desktop layout.
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            // 33 pixels high, against 28 on desktop, to fit the 13-point font set above.
            this.menuStrip1.Size = new Size(1016, 33);
            this.menuStrip1.TabIndex = 0;
            // This text is the control's designer label, not something shown on the strip.
            this.menuStrip1.Text = "menuStrip1";
            // 
            // sucursalesToolStripMenuItem
            // 
            this.sucursalesToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.CrearSucursalToolStripMenuItem,
            this.crearToolStripMenuItem1,
            this.asignaciónDeAgentesToolStripMenuItem,
            this.crearCanalToolStripMenuItem,
            this.listarCanalesToolStripMenuItem});
            // No ForeColor is set here, so the menu uses the strip's default colour instead of
            // desktop's maroon.
            this.sucursalesToolStripMenuItem.Name = "sucursalesToolStripMenuItem";
            this.sucursalesToolStripMenuItem.Size = new Size(106, 29);
            this.sucursalesToolStripMenuItem.Text = "Sucursales";
            // 
            // CrearSucursalToolStripMenuItem
            // 
            this.CrearSucursalToolStripMenuItem.ForeColor = SystemColors.ControlText;
            // This item's Name differs from its field name. Name-based lookups such as the one in
            // principal_Load would not find it under "CrearSucursalToolStripMenuItem".
            this.CrearSucursalToolStripMenuItem.Name = "editarToolStripMenuItem";
            // Dropdown items here are 30 pixels high, against 26 on desktop, for the larger font.
            this.CrearSucursalToolStripMenuItem.Size = new Size(275, 30);
            this.CrearSucursalToolStripMenuItem.Text = "Crear sucursal";
            // Same handler as desktop, so creating a branch behaves the same in both layouts.
            this.CrearSucursalToolStripMenuItem.Click += new EventHandler(this.crearSucursalToolStripMenuItem_Click);
            // 
            // crearToolStripMenuItem1
            // 
            this.crearToolStripMenuItem1.ForeColor = SystemColors.ControlText;
            this.crearToolStripMenuItem1.Name = "crearToolStripMenuItem1";
            // The Ctrl+S shortcut is kept from the desktop layout.
            this.crearToolStripMenuItem1.ShortcutKeys = Keys.Control | Keys.S;
            this.crearToolStripMenuItem1.Size = new Size(275, 30);
            this.crearToolStripMenuItem1.Text = "Listar sucursales";
            this.crearToolStripMenuItem1.Click += new EventHandler(this.listarSucursalToolStripMenuItem1_Click);
            // 
            // asignaciónDeAgentesToolStripMenuItem
            // 
            this.asignaciónDeAgentesToolStripMenuItem.Name = "asignaciónDeAgentesToolStripMenuItem";
            this.asignaciónDeAgentesToolStripMenuItem.Size = new Size(275, 30);
            this.asignaciónDeAgentesToolStripMenuItem.Text = "Asignación de agentes...";
            this.asignaciónDeAgentesToolStripMenuItem.Click += new EventHandler(this.asignaciónDeAgentesToolStripMenuItem_Click);
            // 
            // crearCanalToolStripMenuItem
            // 
            this.crearCanalToolStripMenuItem.Name = "crearCanalToolStripMenuItem";
            this.crearCanalToolStripMenuItem.Size = new Size(275, 30);
            this.crearCanalToolStripMenuItem.Text = "Crear canal";
            this.crearCanalToolStripMenuItem.Click += new EventHandler(this.crearCanalToolStripMenuItem_Click);
            // 
            // listarCanalesToolStripMenuItem
            // 
            this.listarCanalesToolStripMenuItem.Name = "listarCanalesToolStripMenuItem";
            this.listarCanalesToolStripMenuItem.Size = new Size(275, 30);
            this.listarCanalesToolStripMenuItem.Text = "Listar Canales";
            this.listarCanalesToolStripMenuItem.Click += new EventHandler(this.listarCanalesToolStripMenuItem_Click);
            // 
            // proveedoresToolStripMenuItem
            // 
            this.proveedoresToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.crearProveedorToolStripMenuItem,
            this.listarProveedorToolStripMenuItem,
            this.crearOrdenDeCompraToolStripMenuItem1,
            this.listarÓrdenesDeCompraToolStripMenuItem});
            // DarkMagenta here, against Maroon in the desktop layout.
            this.proveedoresToolStripMenuItem.ForeColor = Color.DarkMagenta;
            this.proveedoresToolStripMenuItem.Name = "proveedoresToolStripMenuItem";
            this.proveedoresToolStripMenuItem.Size = new Size(123, 29);
            this.proveedoresToolStripMenuItem.Text = "Proveedores";
            // This Click on the parent menu is separate from the handlers on its children.
            this.proveedoresToolStripMenuItem.Click += new EventHandler(this.proveedoresToolStripMenuItem_Click);
            // 
            // crearProveedorToolStripMenuItem
            // 
            this.crearProveedorToolStripMenuItem.Name = "crearProveedorToolStripMenuItem";
            this.crearProveedorToolStripMenuItem.Size = new Size(291, 30);
            this.crearProveedorToolStripMenuItem.Text = "Crear proveedor";
            this.crearProveedorToolStripMenuItem.Click += new EventHandler(this.crearProveedorToolStripMenuItem_Click);
            // 
            // listarProveedorToolStripMenuItem
            // 
            this.listarProveedorToolStripMenuItem.Name = "listarProveedorToolStripMenuItem";
            this.listarProveedorToolStripMenuItem.Size = new Size(291, 30);
            this.listarProveedorToolStripMenuItem.Text = "Listar proveedores";
            this.listarProveedorToolStripMenuItem.Click += new EventHandler(this.listarProveedorToolStripMenuItem_Click);
            // 
            // crearOrdenDeCompraToolStripMenuItem1
            // 
            this.crearOrdenDeCompraToolStripMenuItem1.Name = "crearOrdenDeCompraToolStripMenuItem1";
            this.crearOrdenDeCompraToolStripMenuItem1.Size = new Size(291, 30);
            this.crearOrdenDeCompraToolStripMenuItem1.Text = "Crear Orden de Compra";
            this.crearOrdenDeCompraToolStripMenuItem1.Click += new EventHandler(this.crearOrdenDeCompraToolStripMenuItem1_Click);
            // 
            // listarÓrdenesDeCompraToolStripMenuItem
            // 
            this.listarÓrdenesDeCompraToolStripMenuItem.Name = "listarÓrdenesDeCompraToolStripMenuItem";
            this.listarÓrdenesDeCompraToolStripMenuItem.Size = new Size(291, 30);
            this.listarÓrdenesDeCompraToolStripMenuItem.Text = "Listar Órdenes de Compra";
            this.listarÓrdenesDeCompraToolStripMenuItem.Click += new EventHandler(this.listarÓrdenesDeCompraToolStripMenuItem_Click);
            // 
            // productosToolStripMenuItem
            // 
            this.productosToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.crearProductosToolStripMenuItem,
            this.listarProductosToolStripMenuItem,
            this.listarMarcasToolStripMenuItem});
            // Only three children in this layout. The characteristics and entities fields stay
            // null here.
            this.productosToolStripMenuItem.Name = "productosToolStripMenuItem";
            this.productosToolStripMenuItem.Size = new Size(105, 29);
            this.productosToolStripMenuItem.Text = "Productos";
            this.productosToolStripMenuItem.Click += new EventHandler(this.productosToolStripMenuItem_Click);
            // 
            // crearProductosToolStripMenuItem
            // 
            this.crearProductosToolStripMenuItem.Name = "crearProductosToolStripMenuItem";
            // Ctrl+C is kept for "Crear Producto", as on desktop.
            this.crearProductosToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.C;
            this.crearProductosToolStripMenuItem.Size = new Size(267, 30);
            this.crearProductosToolStripMenuItem.Text = "Crear Producto";
            this.crearProductosToolStripMenuItem.Click += new EventHandler(this.crearProductosToolStripMenuItem_Click);
            // 
            // listarProductosToolStripMenuItem
            // 
            this.listarProductosToolStripMenuItem.Name = "listarProductosToolStripMenuItem";
            this.listarProductosToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.I;
            this.listarProductosToolStripMenuItem.Size = new Size(267, 30);
            this.listarProductosToolStripMenuItem.Text = "Listar Productos";
            this.listarProductosToolStripMenuItem.Click += new EventHandler(this.listarProductosToolStripMenuItem_Click);
            // 
            // listarMarcasToolStripMenuItem
            // 
            this.listarMarcasToolStripMenuItem.Name = "listarMarcasToolStripMenuItem";
            this.listarMarcasToolStripMenuItem.Size = new Size(267, 30);
            // The constructor still overwrites this label after the layout is built.
            this.listarMarcasToolStripMenuItem.Text = "Listar Marcas";
            this.listarMarcasToolStripMenuItem.Click += new EventHandler(this.listarMarcasToolStripMenuItem_Click);
            // 
            // FranquiciatoolStripMenuItem
            // 
            this.FranquiciatoolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.listarSugerenciasReabastecerToolStripMenuItem,
            this.verPropuestasDeReabastecimientoToolStripMenuItem});
            // Its dropdown has only two entries here. Desktop adds "Devolucion" as a third.
            this.FranquiciatoolStripMenuItem.Name = "FranquiciatoolStripMenuItem";
            this.FranquiciatoolStripMenuItem.Size = new Size(112, 29);
            this.FranquiciatoolStripMenuItem.Text = "Franquicias";
            // Hidden at start in the tablet layout. Nothing in this class sets it visible again,
            // so the franchise items are reachable there only if other code shows this menu.
            this.FranquiciatoolStripMenuItem.Visible = false;
            // Wired even though the menu starts hidden. The handler runs only if the menu is shown
            // and clicked.
            this.FranquiciatoolStripMenuItem.Click += new EventHandler(this.toolStripMenuItem1_Click);
            // 
            // listarSugerenciasReabastecerToolStripMenuItem
            // 
            this.listarSugerenciasReabastecerToolStripMenuItem.Name = "listarSugerenciasReabastecerToolStripMenuItem";
            this.listarSugerenciasReabastecerToolStripMenuItem.Size = new Size(342, 30);
            // The Franquicias Click handler replaces this text with "Recepción de inventario" or
            // "Envío de inventario".
            this.listarSugerenciasReabastecerToolStripMenuItem.Text = "Listar Presupuestos";
            this.listarSugerenciasReabastecerToolStripMenuItem.Click += new EventHandler(this.listarSugerenciasReabastecerToolStripMenuItem_Click);
            // 
            // verPropuestasDeReabastecimientoToolStripMenuItem
            // 
            this.verPropuestasDeReabastecimientoToolStripMenuItem.Name = "verPropuestasDeReabastecimientoToolStripMenuItem";
            this.verPropuestasDeReabastecimientoToolStripMenuItem.Size = new Size(342, 30);
            this.verPropuestasDeReabastecimientoToolStripMenuItem.Text = "Propuestas de Reabastecimiento";
            this.verPropuestasDeReabastecimientoToolStripMenuItem.Click += new EventHandler(this.verPropuestasDeReabastecimientoToolStripMenuItem_Click);
            // 
            // herramientasToolStripMenuItem
            // 
            this.herramientasToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.importarDatosToolStripMenuItem});
            // Black, as on desktop.
            this.herramientasToolStripMenuItem.ForeColor = Color.Black;
            this.herramientasToolStripMenuItem.Name = "herramientasToolStripMenuItem";
            this.herramientasToolStripMenuItem.Size = new Size(129, 29);
            this.herramientasToolStripMenuItem.Text = "Herramientas";
            // 
            // importarDatosToolStripMenuItem
            // 
            this.importarDatosToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.productosToolStripMenuItem1,
            this.agentesToolStripMenuItem1,
            this.clientesToolStripMenuItem1,
            this.almacénGralToolStripMenuItem,
            this.proveedoresToolStripMenuItem1,
            this.descargarFormatosToolStripMenuItem});
            // Herramientas and Importar Datos are both black in both layouts.
            this.importarDatosToolStripMenuItem.ForeColor = Color.Black;
            this.importarDatosToolStripMenuItem.Name = "importarDatosToolStripMenuItem";
            this.importarDatosToolStripMenuItem.Size = new Size(206, 30);
            this.importarDatosToolStripMenuItem.Text = "Importar Datos";
            // 
            // productosToolStripMenuItem1
            // 
            this.productosToolStripMenuItem1.DropDownItems.AddRange(new ToolStripItem[] {
            this.crearToolStripMenuItem3,
            this.editarToolStripMenuItem2});
            // This submenu's Visible state is set again by the constructor from the supply type.
            this.productosToolStripMenuItem1.ForeColor = Color.Black;
            this.productosToolStripMenuItem1.Name = "productosToolStripMenuItem1";
            this.productosToolStripMenuItem1.Size = new Size(244, 30);
            this.productosToolStripMenuItem1.Text = "Productos";
            // Wired to the same handler as desktop.
            this.productosToolStripMenuItem1.Click += new EventHandler(this.productosToolStripMenuItem1_Click);
            // 
            // crearToolStripMenuItem3
            // 
            this.crearToolStripMenuItem3.Name = "crearToolStripMenuItem3";
            this.crearToolStripMenuItem3.Size = new Size(129, 30);
            this.crearToolStripMenuItem3.Text = "Crear";
            this.crearToolStripMenuItem3.Click += new EventHandler(this.crearToolStripMenuItem3_Click);
            // 
            // editarToolStripMenuItem2
            // 
            this.editarToolStripMenuItem2.Name = "editarToolStripMenuItem2";
            this.editarToolStripMenuItem2.Size = new Size(129, 30);
            this.editarToolStripMenuItem2.Text = "Editar";
            this.editarToolStripMenuItem2.Click += new EventHandler(this.editarToolStripMenuItem2_Click);
            // 
            // agentesToolStripMenuItem1
            // 
            this.agentesToolStripMenuItem1.ForeColor = SystemColors.ControlText;
            // Unlike desktop, this item has no Visible false, so the agents import is reachable on
            // tablets.
            this.agentesToolStripMenuItem1.Name = "agentesToolStripMenuItem1";
            this.agentesToolStripMenuItem1.Size = new Size(244, 30);
            this.agentesToolStripMenuItem1.Text = "Agentes";
            this.agentesToolStripMenuItem1.Click += new EventHandler(this.agentesToolStripMenuItem1_Click);
            // 
            // clientesToolStripMenuItem1
            // 
            this.clientesToolStripMenuItem1.Name = "clientesToolStripMenuItem1";
            this.clientesToolStripMenuItem1.Size = new Size(244, 30);
            this.clientesToolStripMenuItem1.Text = "Clientes";
            this.clientesToolStripMenuItem1.Click += new EventHandler(this.clientesToolStripMenuItem1_Click);
            // 
            // almacénGralToolStripMenuItem
            // 
            this.almacénGralToolStripMenuItem.Name = "almacénGralToolStripMenuItem";
            this.almacénGralToolStripMenuItem.Size = new Size(244, 30);
            this.almacénGralToolStripMenuItem.Text = "Almacén Gral.";
            this.almacénGralToolStripMenuItem.Click += new EventHandler(this.almacénGralToolStripMenuItem_Click);
            // 
            // proveedoresToolStripMenuItem1
            // 
            this.proveedoresToolStripMenuItem1.Name = "proveedoresToolStripMenuItem1";
            // Visible here, while desktop creates it hidden.
            this.proveedoresToolStripMenuItem1.Size = new Size(244, 30);
            this.proveedoresToolStripMenuItem1.Text = "Proveedores";
            this.proveedoresToolStripMenuItem1.Click += new EventHandler(this.proveedoresToolStripMenuItem1_Click);
            // 
            // descargarFormatosToolStripMenuItem
            // 
            this.descargarFormatosToolStripMenuItem.Name = "descargarFormatosToolStripMenuItem";
            // "Descargar Formatos" is the last entry in both layouts.
            this.descargarFormatosToolStripMenuItem.Size = new Size(244, 30);
            this.descargarFormatosToolStripMenuItem.Text = "Descargar Formatos";
            this.descargarFormatosToolStripMenuItem.Click += new EventHandler(this.descargarFormatosToolStripMenuItem_Click);
            // 
            // CortesDiariosToolStripMenuItem
            // 
            this.CortesDiariosToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.crearVariosCortesToolStripMenuItem,
            this.listarCortesDiariosToolStripMenuItem,
            this.crearCortesDiariosToolStripMenuItem,
            this.abrirCajaToolStripMenuItem});
            // The name and caption match desktop. Only the Visible setting below differs.
            this.CortesDiariosToolStripMenuItem.Name = "CortesDiariosToolStripMenuItem";
            this.CortesDiariosToolStripMenuItem.Size = new Size(130, 29);
            this.CortesDiariosToolStripMenuItem.Text = "CortesDiarios";
            // The daily cash cut menu, including the drawer-opening item, starts hidden in the
            // tablet layout.
            this.CortesDiariosToolStripMenuItem.Visible = false;
            // 
            // crearVariosCortesToolStripMenuItem
            // 
            this.crearVariosCortesToolStripMenuItem.Name = "crearVariosCortesToolStripMenuItem";
            // The four CortesDiarios entries keep their handlers even while the parent menu is
            // hidden.
            this.crearVariosCortesToolStripMenuItem.Size = new Size(266, 30);
            this.crearVariosCortesToolStripMenuItem.Text = "Crear Corte Varios Dias";
            this.crearVariosCortesToolStripMenuItem.Click += new EventHandler(this.crearVariosCortesToolStripMenuItem_Click);
            // 
            // listarCortesDiariosToolStripMenuItem
            // 
            this.listarCortesDiariosToolStripMenuItem.Name = "listarCortesDiariosToolStripMenuItem";
            this.listarCortesDiariosToolStripMenuItem.Size = new Size(266, 30);
            this.listarCortesDiariosToolStripMenuItem.Text = "Listar Cortes Diarios";
            this.listarCortesDiariosToolStripMenuItem.Click += new EventHandler(this.listarCortesDiariosToolStripMenuItem_Click);
            // 
            // crearCortesDiariosToolStripMenuItem
            // 
            this.crearCortesDiariosToolStripMenuItem.Name = "crearCortesDiariosToolStripMenuItem";
            this.crearCortesDiariosToolStripMenuItem.Size = new Size(266, 30);
            this.crearCortesDiariosToolStripMenuItem.Text = "Crear Cortes Diarios";
            this.crearCortesDiariosToolStripMenuItem.Click += new EventHandler(this.crearCortesDiariosToolStripMenuItem_Click);
            // 
            // abrirCajaToolStripMenuItem
            // 
            this.abrirCajaToolStripMenuItem.Name = "abrirCajaToolStripMenuItem";
            this.abrirCajaToolStripMenuItem.Size = new Size(266, 30);
            this.abrirCajaToolStripMenuItem.Text = "AbrirCaja";
            // Same drawer handler as desktop, so the printer code picks the command in both
            // layouts.
            this.abrirCajaToolStripMenuItem.Click += new EventHandler(this.abrirCajaToolStripMenuItem_Click);
            // 
            // pedidosToolStripMenuItem
            // 
            this.pedidosToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.crearPedidos1ToolStripMenuItem,
            this.listarPedidosToolStripMenuItem1,
            this.listarPresupuestosToolStripMenuItem,
            this.listarDevolucionesToolStripMenuItem,
            this.recorridoPorAgenteToolStripMenuItem,
            this.negadosToolStripMenuItem,
            this.verificarProductoToolStripMenuItem});
            // The dropdown order differs from desktop: budgets and returns come right after
            // listing orders here.
            this.pedidosToolStripMenuItem.Name = "pedidosToolStripMenuItem";
            this.pedidosToolStripMenuItem.Size = new Size(88, 29);
            this.pedidosToolStripMenuItem.Text = "Pedidos";
            // 
            // listarPresupuestosToolStripMenuItem
            // 
            this.listarPresupuestosToolStripMenuItem.Name = "listarPresupuestosToolStripMenuItem";
            this.listarPresupuestosToolStripMenuItem.Size = new Size(256, 30);
            this.listarPresupuestosToolStripMenuItem.Text = "Listar Presupuestos";
            this.listarPresupuestosToolStripMenuItem.Click += new EventHandler(this.listarPresupuestosToolStripMenuItem_Click);
            // 
            // listarDevolucionesToolStripMenuItem
            // 
            this.listarDevolucionesToolStripMenuItem.Name = "listarDevolucionesToolStripMenuItem";
            this.listarDevolucionesToolStripMenuItem.Size = new Size(256, 30);
            this.listarDevolucionesToolStripMenuItem.Text = "Listar Devoluciones";
            this.listarDevolucionesToolStripMenuItem.Click += new EventHandler(this.listarDevolucionesToolStripMenuItem_Click);
            // 
            // crearPedidos1ToolStripMenuItem
            // 
            this.crearPedidos1ToolStripMenuItem.Name = "crearPedidos1ToolStripMenuItem";
            // Ctrl+P is kept, as on desktop.
            this.crearPedidos1ToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.P;
            this.crearPedidos1ToolStripMenuItem.Size = new Size(256, 30);
            this.crearPedidos1ToolStripMenuItem.Text = "Crear Pedidos";
            this.crearPedidos1ToolStripMenuItem.Click += new EventHandler(this.crearPedidos1ToolStripMenuItem_Click);
            // 
            // listarPedidosToolStripMenuItem1
            // 
            this.listarPedidosToolStripMenuItem1.Name = "listarPedidosToolStripMenuItem1";
            // Ctrl+L is kept, as on desktop.
            this.listarPedidosToolStripMenuItem1.ShortcutKeys = Keys.Control | Keys.L;
            this.listarPedidosToolStripMenuItem1.Size = new Size(256, 30);
            this.listarPedidosToolStripMenuItem1.Text = "Listar Pedidos";
            this.listarPedidosToolStripMenuItem1.Click += new EventHandler(this.listarPedidosToolStripMenuItem1_Click);
            // 
            // recorridoPorAgenteToolStripMenuItem
            // 
            this.recorridoPorAgenteToolStripMenuItem.Name = "recorridoPorAgenteToolStripMenuItem";
            this.recorridoPorAgenteToolStripMenuItem.Size = new Size(256, 30);
            this.recorridoPorAgenteToolStripMenuItem.Text = "Recorrido por Agente";
            this.recorridoPorAgenteToolStripMenuItem.Click += new EventHandler(this.recorridoPorAgenteToolStripMenuItem_Click);
            // 
            // negadosToolStripMenuItem
            // 
            this.negadosToolStripMenuItem.Name = "negadosToolStripMenuItem";
            this.negadosToolStripMenuItem.Size = new Size(256, 30);
            // The label matches desktop.
            this.negadosToolStripMenuItem.Text = "Pedidos Negados";
            this.negadosToolStripMenuItem.Click += new EventHandler(this.negadosToolStripMenuItem_Click);
            // "Pedidos Negados" is hidden in this layout.
            this.negadosToolStripMenuItem.Visible = false;
            // 
            // verificarProductoToolStripMenuItem
            // 
            this.verificarProductoToolStripMenuItem.Name = "verificarProductoToolStripMenuItem";
            this.verificarProductoToolStripMenuItem.Size = new Size(256, 30);
            this.verificarProductoToolStripMenuItem.Text = "Verificar Producto";
            // "Verificar Producto" starts hidden here and is visible on desktop.
            this.verificarProductoToolStripMenuItem.Visible = false;
            this.verificarProductoToolStripMenuItem.Click += new EventHandler(this.verificarProductoToolStripMenuItem_Click);
            // 
            // reportesToolStripMenuItem
            // 
            this.reportesToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.productosPedidosToolStripMenuItem,
            this.abonosADetalleToolStripMenuItem,
            this.reporteDeVentasZalbevexToolStripMenuItem,
            this.reporteDiarioDeVentaToolStripMenuItem,
            this.reporteDiarioDetalladoToolStripMenuItem,
            this.metasToolStripMenuItem});
            // Six report entries, the same as desktop, without desktop's black ForeColor.
            this.reportesToolStripMenuItem.Name = "reportesToolStripMenuItem";
            this.reportesToolStripMenuItem.Size = new Size(95, 29);
            this.reportesToolStripMenuItem.Text = "Reportes";
            // 
            // productosPedidosToolStripMenuItem
            // 
            this.productosPedidosToolStripMenuItem.Name = "productosPedidosToolStripMenuItem";
            this.productosPedidosToolStripMenuItem.Size = new Size(333, 30);
            this.productosPedidosToolStripMenuItem.Text = "Productos Pedidos";
            this.productosPedidosToolStripMenuItem.Click += new EventHandler(this.productosPedidosToolStripMenuItem_Click);
            // 
            // abonosADetalleToolStripMenuItem
            // 
            this.abonosADetalleToolStripMenuItem.Name = "abonosADetalleToolStripMenuItem";
            this.abonosADetalleToolStripMenuItem.Size = new Size(333, 30);
            this.abonosADetalleToolStripMenuItem.Text = "Abonos a Detalle";
            this.abonosADetalleToolStripMenuItem.Click += new EventHandler(this.abonosADetalleToolStripMenuItem_Click);
            // 
            // reporteDeVentasZalbevexToolStripMenuItem
            // 
            this.reporteDeVentasZalbevexToolStripMenuItem.Name = "reporteDeVentasZalbevexToolStripMenuItem";
            this.reporteDeVentasZalbevexToolStripMenuItem.Size = new Size(333, 30);
            this.reporteDeVentasZalbevexToolStripMenuItem.Text = "Reporte de Ventas (Zalbevex)";
            this.reporteDeVentasZalbevexToolStripMenuItem.Click += new EventHandler(this.reporteDeVentasZalbevexToolStripMenuItem_Click);
            // 
            // reporteDiarioDeVentaToolStripMenuItem
            // 
            this.reporteDiarioDeVentaToolStripMenuItem.Name = "reporteDiarioDeVentaToolStripMenuItem";
            this.reporteDiarioDeVentaToolStripMenuItem.Size = new Size(333, 30);
            this.reporteDiarioDeVentaToolStripMenuItem.Text = "Reporte Diario de Venta";
            this.reporteDiarioDeVentaToolStripMenuItem.Click += new EventHandler(this.reporteDiarioDeVentaToolStripMenuItem_Click);
            // 
            // reporteDiarioDetalladoToolStripMenuItem
            // 
            this.reporteDiarioDetalladoToolStripMenuItem.Name = "reporteDiarioDetalladoToolStripMenuItem";
            this.reporteDiarioDetalladoToolStripMenuItem.Size = new Size(333, 30);
            this.reporteDiarioDetalladoToolStripMenuItem.Text = "Reporte Diario Detallado";
            // Hidden in both layouts.
            this.reporteDiarioDetalladoToolStripMenuItem.Visible = false;
            this.reporteDiarioDetalladoToolStripMenuItem.Click += new EventHandler(this.reporteDiarioDetalladoToolStripMenuItem_Click);
            // 
            // metasToolStripMenuItem
            // 
            this.metasToolStripMenuItem.Name = "metasToolStripMenuItem";
            this.metasToolStripMenuItem.Size = new Size(333, 30);
            // Caption "Metas". The form it opens is ConfiguracionReporte.
            this.metasToolStripMenuItem.Text = "Metas";
            // Metas is hidden on tablets and shown on desktop.
            this.metasToolStripMenuItem.Visible = false;
            // Wired although hidden, like the other hidden tablet items.
            this.metasToolStripMenuItem.Click += new EventHandler(this.metasToolStripMenuItem_Click);
            // 
            // configuracionToolStripMenuItem
            // 
            this.configuracionToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.usuariosMasterAdminToolStripMenuItem,
            this.licenciasMasterAdminToolStripMenuItem,
            this.sugerenciasToolStripMenuItem,
            this.perfilToolStripMenuItem,
            this.asignarLicenciasAUnUsuarioToolStripMenuItem,
            this.generalToolStripMenuItem});
            // Six children here. The images configuration entry exists only on desktop.
            this.configuracionToolStripMenuItem.Name = "configuracionToolStripMenuItem";
            this.configuracionToolStripMenuItem.Size = new Size(135, 29);
            this.configuracionToolStripMenuItem.Text = "Configuración";
            // 
            // usuariosMasterAdminToolStripMenuItem
            // 
            this.usuariosMasterAdminToolStripMenuItem.ForeColor = SystemColors.ControlText;
            // The Usuarios and Licencias entries use ControlText colouring in both layouts.
            this.usuariosMasterAdminToolStripMenuItem.Name = "usuariosMasterAdminToolStripMenuItem";
            this.usuariosMasterAdminToolStripMenuItem.Size = new Size(321, 30);
            this.usuariosMasterAdminToolStripMenuItem.Text = "Usuarios";
            this.usuariosMasterAdminToolStripMenuItem.Click += new EventHandler(this.usuariosMasterAdminToolStripMenuItem_Click);
            // 
            // licenciasMasterAdminToolStripMenuItem
            // 
            this.licenciasMasterAdminToolStripMenuItem.ForeColor = SystemColors.ControlText;
            this.licenciasMasterAdminToolStripMenuItem.Name = "licenciasMasterAdminToolStripMenuItem";
            this.licenciasMasterAdminToolStripMenuItem.Size = new Size(321, 30);
            this.licenciasMasterAdminToolStripMenuItem.Text = "Licencias";
            this.licenciasMasterAdminToolStripMenuItem.Click += new EventHandler(this.licenciasMasterAdminToolStripMenuItem_Click);
            // 
            // sugerenciasToolStripMenuItem
            // 
            this.sugerenciasToolStripMenuItem.Name = "sugerenciasToolStripMenuItem";
            this.sugerenciasToolStripMenuItem.Size = new Size(321, 30);
            this.sugerenciasToolStripMenuItem.Text = "Sugerencias";
            this.sugerenciasToolStripMenuItem.Click += new EventHandler(this.sugerenciasToolStripMenuItem_Click);
            // 
            // perfilToolStripMenuItem
            // 
            this.perfilToolStripMenuItem.Name = "perfilToolStripMenuItem";
            // Keeps the Name "perfilToolStripMenuItem" that principal_Load compares against.
            this.perfilToolStripMenuItem.Size = new Size(321, 30);
            this.perfilToolStripMenuItem.Text = "Perfil";
            this.perfilToolStripMenuItem.Click += new EventHandler(this.perfilToolStripMenuItem_Click);
            // 
            // asignarLicenciasAUnUsuarioToolStripMenuItem
            // 
            this.asignarLicenciasAUnUsuarioToolStripMenuItem.Name = "asignarLicenciasAUnUsuarioToolStripMenuItem";
            // The caption matches desktop, and the item starts hidden here.
            this.asignarLicenciasAUnUsuarioToolStripMenuItem.Size = new Size(321, 30);
            this.asignarLicenciasAUnUsuarioToolStripMenuItem.Text = "Asignar Licencias a un Usuario";
            // Hidden on tablets. If the configuration menu starts hidden, principal_Load leaves
            // this item hidden too, because only General and Perfil are shown there.
            this.asignarLicenciasAUnUsuarioToolStripMenuItem.Visible = false;
            this.asignarLicenciasAUnUsuarioToolStripMenuItem.Click += new EventHandler(this.asignarLicenciasAUnUsuarioToolStripMenuItem_Click);
            // 
            // generalToolStripMenuItem
            // 
            this.generalToolStripMenuItem.Name = "generalToolStripMenuItem";
            // Keeps the Name "generalToolStripMenuItem" that principal_Load compares against.
            this.generalToolStripMenuItem.Size = new Size(321, 30);
            this.generalToolStripMenuItem.Text = "Configuracion General";
            this.generalToolStripMenuItem.Click += new EventHandler(this.generalToolStripMenuItem_Click);
            // 
            // almacenesToolStripMenuItem
            // 
            this.almacenesToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.almacenesEnRutaToolStripMenuItem,
            this.almacenEnSucursalToolStripMenuItem,
            this.traspasosToolStripMenuItem,
            this.verificarInventarioToolStripMenuItem});
            // ControlText here, against Black on desktop.
            this.almacenesToolStripMenuItem.ForeColor = SystemColors.ControlText;
            this.almacenesToolStripMenuItem.Name = "almacenesToolStripMenuItem";
            this.almacenesToolStripMenuItem.Size = new Size(109, 29);
            this.almacenesToolStripMenuItem.Text = "Almacenes";
            // 
            // almacenesEnRutaToolStripMenuItem
            // 
            this.almacenesEnRutaToolStripMenuItem.Name = "almacenesEnRutaToolStripMenuItem";
            // Route warehouses stay reachable in this layout.
            this.almacenesEnRutaToolStripMenuItem.Size = new Size(263, 30);
            this.almacenesEnRutaToolStripMenuItem.Text = "Almacenes en Ruta";
            this.almacenesEnRutaToolStripMenuItem.Click += new EventHandler(this.almacenesEnRutaToolStripMenuItem_Click);
            // 
            // almacenEnSucursalToolStripMenuItem
            // 
            this.almacenEnSucursalToolStripMenuItem.Name = "almacenEnSucursalToolStripMenuItem";
            this.almacenEnSucursalToolStripMenuItem.Size = new Size(263, 30);
            this.almacenEnSucursalToolStripMenuItem.Text = "Almacén en Sucursal";
            this.almacenEnSucursalToolStripMenuItem.Click += new EventHandler(this.almacenEnSucursalToolStripMenuItem_Click);
            // 
            // traspasosToolStripMenuItem
            // 
            this.traspasosToolStripMenuItem.Name = "traspasosToolStripMenuItem";
            this.traspasosToolStripMenuItem.Size = new Size(263, 30);
            this.traspasosToolStripMenuItem.Text = "Traspasos De Almacen";
            this.traspasosToolStripMenuItem.Click += new EventHandler(this.traspasosToolStripMenuItem_Click);
            // 
            // AgentesToolStripMenuItem
            // 
            this.AgentesToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.crearToolStripMenuItem2,
            this.editarToolStripMenuItem1,
            this.asignarTodosLosAgentesToolStripMenuItem});
            // Three children, the same as desktop.
            this.AgentesToolStripMenuItem.Name = "AgentesToolStripMenuItem";
            this.AgentesToolStripMenuItem.Size = new Size(89, 29);
            this.AgentesToolStripMenuItem.Text = "Agentes";
            // 
            // crearToolStripMenuItem2
            // 
            this.crearToolStripMenuItem2.ForeColor = SystemColors.ControlText;
            this.crearToolStripMenuItem2.Name = "crearToolStripMenuItem2";
            this.crearToolStripMenuItem2.Size = new Size(271, 30);
            this.crearToolStripMenuItem2.Text = "Crear agentes";
            // Same handler as desktop for "Crear agentes".
            this.crearToolStripMenuItem2.Click += new EventHandler(this.crearAgentesToolStripMenuItem2_Click);
            // 
            // editarToolStripMenuItem1
            // 
            this.editarToolStripMenuItem1.ForeColor = SystemColors.ControlText;
            this.editarToolStripMenuItem1.Name = "editarToolStripMenuItem1";
            this.editarToolStripMenuItem1.Size = new Size(271, 30);
            this.editarToolStripMenuItem1.Text = "Listar agentes";
            this.editarToolStripMenuItem1.Click += new EventHandler(this.editarAgentesToolStripMenuItem1_Click);
            // 
            // asignarTodosLosAgentesToolStripMenuItem
            // 
            this.asignarTodosLosAgentesToolStripMenuItem.Name = "asignarTodosLosAgentesToolStripMenuItem";
            this.asignarTodosLosAgentesToolStripMenuItem.Size = new Size(271, 30);
            this.asignarTodosLosAgentesToolStripMenuItem.Text = "Asignación de clientes...";
            this.asignarTodosLosAgentesToolStripMenuItem.Click += new EventHandler(this.asignarTodosLosAgentesToolStripMenuItem_Click);
            // 
            // clientesToolStripMenuItem
            // 
            this.clientesToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.crearToolStripMenuItem,
            this.listarClientesToolStripMenuItem,
            this.clientesVIPToolStripMenuItem});
            // Three children, including "Clientes VIP", as on desktop.
            this.clientesToolStripMenuItem.Name = "clientesToolStripMenuItem";
            this.clientesToolStripMenuItem.Size = new Size(85, 29);
            this.clientesToolStripMenuItem.Text = "Clientes";
            // 
            // crearToolStripMenuItem
            // 
            this.crearToolStripMenuItem.Name = "crearToolStripMenuItem";
            this.crearToolStripMenuItem.Size = new Size(191, 30);
            this.crearToolStripMenuItem.Text = "Crear Cliente";
            // Same handler as desktop for "Crear Cliente".
            this.crearToolStripMenuItem.Click += new EventHandler(this.crearClientesToolStripMenuItem_Click);
            // 
            // listarClientesToolStripMenuItem
            // 
            this.listarClientesToolStripMenuItem.Name = "listarClientesToolStripMenuItem";
            this.listarClientesToolStripMenuItem.Size = new Size(191, 30);
            this.listarClientesToolStripMenuItem.Text = "Listar Clientes";
            this.listarClientesToolStripMenuItem.Click += new EventHandler(this.listarClientesToolStripMenuItem_Click);
            // 
            // salirToolStripMenuItem
            // 
            this.salirToolStripMenuItem.Name = "salirToolStripMenuItem";
            // On this strip "Cerrar Sesión" comes before "Ayuda", the reverse of desktop. The
            // handlers refer to items, not positions, so the order does not affect them.
            this.salirToolStripMenuItem.Size = new Size(128, 29);
            this.salirToolStripMenuItem.Text = "Cerrar Sesión";
            this.salirToolStripMenuItem.Click += new EventHandler(this.salirToolStripMenuItem_Click);
            // 
            // tsmAyuda
            // 
            this.tsmAyuda.DropDownItems.AddRange(new ToolStripItem[] {
            this.toolStripMenuItem3,
            this.acercaDeToolStripMenuItem});
            this.tsmAyuda.ForeColor = SystemColors.ControlText;
            this.tsmAyuda.Name = "tsmAyuda";
            // Ayuda has two children, the same as desktop.
            this.tsmAyuda.Size = new Size(75, 29);
            this.tsmAyuda.Text = "Ayuda";
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.ForeColor = SystemColors.ControlText;
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new Size(228, 30);
            this.toolStripMenuItem3.Text = "Enviar sugerencias";
            // Modeless suggestion entry, the same as desktop.
            this.toolStripMenuItem3.Click += new EventHandler(this.toolStripMenuItem3_Click);
            // 
            // acercaDeToolStripMenuItem
            // 
            this.acercaDeToolStripMenuItem.Name = "acercaDeToolStripMenuItem";
            this.acercaDeToolStripMenuItem.Size = new Size(228, 30);
            this.acercaDeToolStripMenuItem.Text = "Acerca De..";
            this.acercaDeToolStripMenuItem.Click += new EventHandler(this.acercaDeToolStripMenuItem_Click);
            // 
            // clientesVIPToolStripMenuItem
            // 
            this.clientesVIPToolStripMenuItem.Name = "clientesVIPToolStripMenuItem";
            // Size 152 by 22, smaller than the other Clientes entries here, and without desktop's
            // maroon.
            this.clientesVIPToolStripMenuItem.Size = new Size(152, 22);
            this.clientesVIPToolStripMenuItem.Text = "Clientes VIP";
            this.clientesVIPToolStripMenuItem.Click += new EventHandler(this.clientesVIPToolStripMenuItem_Click);
            // 
            // devolucionToolStripMenuItem
            // 
            this.devolucionToolStripMenuItem.Name = "devolucionToolStripMenuItem";
            this.devolucionToolStripMenuItem.Size = new Size(245, 22);
            this.devolucionToolStripMenuItem.Text = "Devolucion";
            // Hidden, and also absent from every dropdown in this layout.
            this.devolucionToolStripMenuItem.Visible = false;
            this.devolucionToolStripMenuItem.Click += new EventHandler(this.devolucionToolStripMenuItem_Click);
            // 
            // verificarInventarioToolStripMenuItem
            // 
            this.verificarInventarioToolStripMenuItem.Name = "verificarInventarioToolStripMenuItem";
            // The caption matches desktop, and it opens the same shared window.
            this.verificarInventarioToolStripMenuItem.Size = new Size(193, 22);
            this.verificarInventarioToolStripMenuItem.Text = "Verificar Inventario";
            this.verificarInventarioToolStripMenuItem.Click += new EventHandler(this.verificarInventarioToolStripMenuItem_Click);
            // 
            // principal
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            // Scaling by font, as on desktop, but with base dimensions 6 by 13 instead of 8 by 16.
            this.AutoScaleMode = AutoScaleMode.Font;
            // 1016 by 605, smaller than desktop's 1463 by 745.
            this.ClientSize = new Size(1016, 605);
            this.Controls.Add(this.menuStrip1);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MainMenuStrip = this.menuStrip1;
            // The minimum size is 1022 by 590 here, against 1357 by 715 on desktop.
            this.MinimumSize = new Size(1022, 590);
            this.Name = "principal";
            this.StartPosition = FormStartPosition.CenterScreen;
            // The window title is the single letter "s" in both layouts.
            this.Text = "s";
            // Starts maximized, as on desktop, and the constructor sets it again.
            this.WindowState = FormWindowState.Maximized;
            // Closing this form ends the application, in both layouts.
            this.FormClosed += new FormClosedEventHandler(this.principal_FormClosed);
            // The Load handler runs in both layouts. It checks the images item for null, because
            // that field is never created here.
            this.Load += new EventHandler(this.principal_Load);
            // The strip's layout resumes first, then the form's, the reverse of the suspend order.
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            // The final PerformLayout applies the form's pending layout once all controls are in
            // place.
            this.PerformLayout();
        }
    }
}
