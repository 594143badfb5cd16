/*
 * Gives the rest of the program one static entry point to a MySQL-backed business database: user
 * login, licenses, users, clients, branches, products, stock, orders, payments, suppliers and
 * purchase orders. LoginInit builds the shared adapter in conn, creates the per-entity helper
 * objects, fills the in-memory lookup tables and resolves the user and their licenses. After that,
 * most wrappers forward to a helper with conn plus the session's UsuarioId or LicenciaId. The
 * CONN_STRING setter replaces conn on every assignment, so it must be set before LoginInit runs.
 * Product and stock writes made from a local database run twice: first against the cloud string,
 * then against the local one, after which the saved string is restored.
 */
using System;
using System.Linq;
using System.Net.Mail;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.IO;
using MySqlAdapterP;
using FTPManager;

namespace Hydra_API
{
	public static class HAgente
	{

		#region ----Miembros----

		//Constantes
		public static readonly string ARCHIVO_CONFIG = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Config_Hydra.dat";

		/// <summary>
		/// Backing store for CONN_STRING. It holds the string with the zero-datetime option
		/// appended, and probarConexion and LoginInit build their adapters from this copy.
		/// </summary>
		private static string CONN_STRING_SUCURSAL;
		/// <summary>
		/// Read from AppSettings once, when the type initializes, and null if the key is absent.
		/// The dual-write methods assign it to CONN_STRING for their cloud pass.
		/// </summary>
		public static readonly string CONN_STRING_NUBE = System.Configuration.ConfigurationManager.AppSettings["CONN_STRING_NUBE"];
		
		/// <summary>
		/// Assigned only by the CONN_STRING setter, when the incoming string contains the
		/// local-host marker. Setting a non-local string later leaves it untouched, so dual-write
		/// methods can switch back to it after their cloud pass.
		/// </summary>
		public static string CONN_STRING_LOCAL;
		/// <summary>
		/// Recomputed on every CONN_STRING assignment, so it turns false while a dual-write method
		/// has the cloud string active. For that reason those methods copy it into a local variable
		/// before switching.
		/// </summary>
		public static bool EstoyEnLocalHost = false;
		/// <summary>
		/// Never assigned in this class.
		/// </summary>
		public static bool Produccion = false;

		/// <summary>
		/// Id of the signed-in user, set to 0 for the built-in master login. Most create and edit
		/// wrappers pass it on as the acting user, and the assigned-license lookup filters by it.
		/// </summary>
		public static int UsuarioId;
		private static string usuario;
		public static int UsuarioTipoId;
		/// <summary>
		/// Shared adapter used by every wrapper. It is replaced on each CONN_STRING assignment and
		/// by probarConexion and LoginInit, so a reference held across those calls goes stale.
		/// </summary>
		public static MySqlAdapter conn;

		#region ERRORES LOGIN
		//constante para indicar que el inicio de sesión fue exitoso
		public const int LOGIN_OK = 0;

		//constante para indicar que el usuario y/o contraseña es incorrecto(a)
		public const int ERR_USUARIO_INEXISTENTE = -1;

		//constante para indicar que el usuario no tiene licencias activas
		public const int ERR_USUARIO_SIN_LICENCIAS = -2;
		#endregion

		/// <summary>
		/// Licenses in force for UsuarioId. LoginInit loads it, BuscarLicenciasUnicasUsuarioActivo
		/// reloads it, and ObtenerLicenciasHermanas copies it for non-child licenses.
		/// </summary>
		public static DataTable LicenciasAsignadas = null;
		public static DataTable LicenciasHermanas = null;
		/// <summary>
		/// Current license. It scopes most lookups and is passed to the create wrappers. This class
		/// never assigns it, so it stays 0 until a caller does.
		/// </summary>
		public static int LicenciaId;
		public static string LicenciaTitulo;
		public static bool LicenciaDisponible;
		/// <summary>
		/// Lets ObtenerLicenciasHermanas choose between fetching licenses through
		/// IdUsuarioAdministradorSuperior and copying LicenciasAsignadas.
		/// </summary>
		public static bool LicenciaHija;

		/// <summary>
		/// Backing value for ImpresoraConfigurada, loaded from the config object in LoginInit.
		/// Writing this field directly skips the config save that the property performs.
		/// </summary>
		public static short _impresora;

		public static int IdUsuarioAdministradorSuperior;

		public static int IdSucursalSeleccionada;

		/// <summary>
		/// Status words used as SQL string values. The create wrappers pass ACTIVO, and several
		/// searches wrap it in single quotes as their default filter.
		/// </summary>
		public const string ACTIVO = "Activo";
		public const string INACTIVO = "Inactivo";
		public const string BORRADO = "Borrado";
		public const string SOLICITADO = "Solicitado";

		public static bool ClientesMobile;
		public static bool PedidosSolicitados;
		public static bool PedidosSucursal;
		public static bool ClientesComunes;
		public static bool Catalogo;
		public static bool EsquemaMembresia;
		public static int TipodeFacturacion;
		public static string Serie;
		public const string CLIENTE_NUEVO = "Nuevo";
		public const string CLIENTE_ACTIVO = "Activo";
		public const string CLIENTE_INACTIVO = "Inactivo";
		public const string CLIENTE_POSIBLE_BAJA = "Posible Baja";
		public const string CLIENTE_BAJA = "Baja";

		public const string NORMAL = "Normal";
		public const string FRANQUICIA = "Franquicia";
		public const string SURTIDORA = "Surtidora";
		public const string DISTRIBUIDOR = "Distribuidor";

		/// <summary>
		/// Names of stock movement types. The first eleven listed in EventosBD, with ids 1 to 11,
		/// come from these constants and VENTA_INVENTARIO.
		/// </summary>
		public const string ALMACEN_VENTA = "VENTA";
		public const string ALMACEN_ENTRADA = "ENTRADA";
		public const string ALMACEN_CREAR = "CREAR";
		public const string ALMACEN_SALIDA = "SALIDA";
		public const string ALMACEN_DEVOLUCION = "DEVOLUCION";
		public const string ALMACEN_DEVOLUCION_CANTIDAD = "DEVOLUCION_POR_CANTIDA1D";
		public const string ALMACEN_PRESUPUESTO_SALIDA = "SALIDA_PRESUPUESTO";
		public const string ALMACEN_PRESUPUESTO_ENTRADA = "ENTRADA_PRESUPUESTO";
		public const string ALMACEN_TRASPASO_SALIDA = "ALMACEN_TRASPASO_SALIDA";
		public const string ALMACEN_TRASPASO_ENTRADA = "ALMACEN_TRASPASO_ENTRADA";
		public const string ALMACEN_DEVOLUCION_ENTRADA = "TRASPASO_DEVOLUCION_ENTRADA";
		public const string ALMACEN_DEVOLUCION_SALIDA = "TRASPASO_DEVOLUCION_SALIDA";
		public const string VENTA_INVENTARIO = "VENTA_INVENTARIO";

		/// <summary>
		/// FTP credentials read from AppSettings when the type initializes; each is null if its key
		/// is missing.
		/// </summary>
		public static readonly string USUARIO_FTP = System.Configuration.ConfigurationManager.AppSettings["USUARIO_FTP"];
		public static readonly string PASS_FTP = System.Configuration.ConfigurationManager.AppSettings["PASS_FTP"];

		public const string PRECIO_PREFERENCIAL = "Preferencial";
		public const string PRECIO_NORMAL = "Normal";

		public const string PRECIO_SUJETO_CAMBIOS = "Cambiante";

		/// <summary>
		/// Per-entity helper instances, created fresh by each LoginInit. Wrappers that use them
		/// fail until LoginInit has run. Other wrappers call static members of Productos, Pedidos,
		/// Almacenes, Abonos and similar classes instead, which need no instance.
		/// </summary>
		private static Agentes agentes;
		private static Clientes clientes;
		private static Licencias licencias;
		private static Pedidos pedidos;
		private static Productos productos;
		private static Sucursales sucursales;
		private static Usuarios usuarios;
		private static Proveedores proveedores;
		private static Ordenes_de_Compra ordenes;

		#endregion

		#region ----Propiedades----
		/// <summary>
		/// Assigning this does four things: it re-derives EstoyEnLocalHost, stores the string with
		/// " Convert Zero Datetime=True;" appended when absent, keeps the raw string in
		/// CONN_STRING_LOCAL for local hosts, and replaces conn. For example "server=a;" is stored
		/// as "server=a; Convert Zero Datetime=True;". Reading that back and assigning it again
		/// leaves it unchanged, because the Contains check finds the suffix.
		/// </summary>
		public static string CONN_STRING {
			get { return CONN_STRING_SUCURSAL; } 
			set 
			{
				EstoyEnLocalHost = value.Contains("hydradev_localhost");
				string _connString = value + (value.Contains(" Convert Zero Datetime=True;") ? "" : " Convert Zero Datetime=True;");
				CONN_STRING_SUCURSAL = _connString;
				if(EstoyEnLocalHost) //si esta en local hacer un doble insert cuando se actualice el stock (UPDATE)
				{
					CONN_STRING_LOCAL = value;
				}
				// The new adapter is built from the string exactly as given, not from the suffixed
				// copy kept in CONN_STRING_SUCURSAL.
				conn = new MySqlAdapter (value, false); 
			} 
		}

		/// <summary>
		/// Stores the name and also publishes it to the static MySqlAdapter.Usuario, but only when
		/// conn already exists. LoginInit assigns it after creating conn, so the adapter side
		/// receives the value.
		/// </summary>
		public static string Usuario 
		{ 
			get { return usuario; } 
			set 
			{ 
				if (conn != null)
					MySqlAdapter.Usuario = value; 
				usuario = value; 
			} 
		}

		public static DataTable MetodosDePago;
		public static DataTable TiposPrecioPedidos;
		public static string ClasificacionProductos;
		public static string TipoAbastecimiento;
		public static DataTable CanalesSucursales;
		public static DataTable EventosBD;
		public static DataTable IdsSucursalesAsignadas;
		public static Image FotoLicencia;
		public static Hashtable htDatosFiscales;

		/// <summary>
		/// Each assignment copies the value into the config object and saves the config file at
		/// once; reading returns the cached field.
		/// </summary>
		public static short ImpresoraConfigurada
		{
			set 
			{ 
				_impresora = value; 
				ArchivoConfiguracion.config.Impresora = value; 
				ArchivoConfiguracion.GuardarConfig();
			}
			get { return _impresora;}
		}

		/// <summary>
		/// Built on every read from the current Subdominio in the config object. A change to that
		/// setting takes effect on the next read.
		/// </summary>
		public static string SourceURL
		{
			get 
			{
				return "http://"+ ArchivoConfiguracion.config.Subdominio + "/frontend/web/img/";
			}
		}

		/// <summary>
		/// Reading this has a side effect: when conn exists, the same ftp root is also stored in
		/// MySqlAdapter.SourceFTP. Callers that need the adapter to know the root must read this
		/// property after login.
		/// </summary>
		public static string SourceFTP
		{
			get
			{
				string _folderSource = "ftp://" + ArchivoConfiguracion.config.Subdominio;
				if (conn != null)
					MySqlAdapter.SourceFTP = _folderSource;
				return _folderSource;
			}
		}

		/// <summary>
		/// Reads and writes straight through to the config object; every assignment saves the
		/// config file immediately.
		/// </summary>
		public static string NombreImpresoraGenerica
		{
			get { return ArchivoConfiguracion.config.ImpresoraGenerica; }

			set
			{
				ArchivoConfiguracion.config.ImpresoraGenerica = value;
				ArchivoConfiguracion.GuardarConfig();
			}
		}

		#endregion

		#region ----Metodos Privados----

		/// <summary>
		/// A null input stays null. Any other value goes through MySqlHelper.EscapeString, which
		/// backslash-escapes quotes and backslashes. For example O'Neil becomes O\'Neil, which
		/// keeps the quote from closing the literal it is placed in.
		/// </summary>
		private static string EscaparSql(string valor)
		{
			return valor == null ? null : MySql.Data.MySqlClient.MySqlHelper.EscapeString(valor);
		}

		#endregion

		#region ----Metodos Publicos---- 
		/// <summary>
		/// Replaces the shared adapter with one built from the suffixed stored string and a true
		/// flag, whereas LoginInit and the CONN_STRING setter pass false.
		/// </summary>
		public static void probarConexion()
		{
			conn = new MySqlAdapter(CONN_STRING_SUCURSAL, true);
		}

		/// <summary>
		/// The order of the steps below matters. The adapter must exist before the billing, series
		/// and user queries. Usuario must be set after the adapter so MySqlAdapter.Usuario receives
		/// it. The user id must be resolved before licenses are loaded. Returns LOGIN_OK,
		/// ERR_USUARIO_INEXISTENTE or ERR_USUARIO_SIN_LICENCIAS.
		/// </summary>
		public static int LoginInit
		(
			string usuario,
			string contrasena
		)
		{
			// Everything below is rebuilt on each call, so a second login discards the previous
			// session's helpers and lookup tables.
			htDatosFiscales = new Hashtable();
			// Built from CONN_STRING_SUCURSAL, so CONN_STRING must have been assigned first.
			// Otherwise the adapter gets a null string.
			conn = new MySqlAdapter(CONN_STRING_SUCURSAL, false);
			usuarios = new Usuarios();
			licencias = new Licencias();
			proveedores = new Proveedores();
			agentes = new Agentes();
			clientes = new Clientes();
			pedidos = new Pedidos();
			productos = new Productos();
			sucursales = new Sucursales();
			agentes = new Agentes();
			ordenes = new Ordenes_de_Compra();

			MetodosDePago = new DataTable();
			TiposPrecioPedidos = new DataTable();
			EventosBD = new DataTable();

			// Columns added by name alone are string columns, so ids stored here read back as
			// text. The first row, for example, holds "1" and "Efectivo".
			MetodosDePago.Columns.Add("ID");
			MetodosDePago.Columns.Add("Nombre");
			MetodosDePago.Rows.Add(1, "Efectivo");
			MetodosDePago.Rows.Add(2, "Tarjeta de Débito");
			MetodosDePago.Rows.Add(3, "Tarjeta de Crédito");
			MetodosDePago.Rows.Add(4, "Saldo Membresía");
			MetodosDePago.Rows.Add(5, "Transferencia E.");
			MetodosDePago.Rows.Add(6, "Cheque");
			MetodosDePago.Rows.Add(7, "Nota de Crédito");
			MetodosDePago.Rows.Add(8, "American Express");
			MetodosDePago.Rows.Add(9, "Saldo Promoción");
			MetodosDePago.Rows.Add(10, "Saldo Devolución");
			MetodosDePago.Rows.Add(11, "Costo de Venta");

			TiposPrecioPedidos.Columns.Add("Id");
			TiposPrecioPedidos.Columns.Add("Tipo");
			TiposPrecioPedidos.Rows.Add(1, "Precio Unico");
			TiposPrecioPedidos.Rows.Add(2, "Precio Temporal");
			TiposPrecioPedidos.Rows.Add(3, "Precio Digital");
			TiposPrecioPedidos.Rows.Add(4, "Precio Expo");

			// Maps numeric event ids to the stock movement names defined above; row 1 is
			// VENTA_INVENTARIO and row 2 is ALMACEN_VENTA.
			EventosBD.Columns.Add("ID");
			EventosBD.Columns.Add("Nombre");
			EventosBD.Rows.Add(1, VENTA_INVENTARIO);
			EventosBD.Rows.Add(2, ALMACEN_VENTA);
			EventosBD.Rows.Add(3, ALMACEN_ENTRADA);
			EventosBD.Rows.Add(4, ALMACEN_CREAR);
			EventosBD.Rows.Add(5, ALMACEN_SALIDA);
			EventosBD.Rows.Add(6, ALMACEN_DEVOLUCION);
			EventosBD.Rows.Add(7, ALMACEN_DEVOLUCION_CANTIDAD);
			EventosBD.Rows.Add(8, ALMACEN_PRESUPUESTO_SALIDA);
			EventosBD.Rows.Add(9, ALMACEN_PRESUPUESTO_ENTRADA);
			EventosBD.Rows.Add(10, ALMACEN_TRASPASO_SALIDA);
			EventosBD.Rows.Add(11, ALMACEN_TRASPASO_ENTRADA);

			// Tablet layout and printer number are taken from the config object, not from the
			// database.
			ShouldUseTabletDesign = ArchivoConfiguracion.config.ShouldUseTabletDesign;
			_impresora = ArchivoConfiguracion.config.Impresora;

			// Both settings are read once per login from the licencias table through the freshly
			// built conn.
			TipodeFacturacion = ObtenerTipoFacturacion();

			Serie = ObtenerSerie();

			// Assigned after conn exists, so the name also reaches MySqlAdapter.Usuario.
			Usuario = usuario;
			// This fixed credential pair bypasses the database. UsuarioId becomes 0, the type
			// becomes master admin, and no licenses are loaded, so LicenciasAsignadas keeps
			// whatever a previous session left in it.
			if (usuario == "admin-maestro" && contrasena == "<CONTRASENA_MAESTRA>")
			{
				UsuarioId = 0;
				UsuarioTipoId = HAgente.TU_ADMIN_MASTER;
				return LOGIN_OK;
			}
			else
			{
				// ObtenerUsuarioId sets UsuarioId and UsuarioTipoId, and the license lookup on the
				// next step depends on them.
				if (!ObtenerUsuarioId(usuario, contrasena))
					return ERR_USUARIO_INEXISTENTE;

				LicenciasAsignadas = ObtenerLicenciasAsignadas();
				// A user with no license in force is refused here, although UsuarioId and
				// UsuarioTipoId have already been overwritten.
				if (LicenciasAsignadas.Rows.Count == 0)
					return ERR_USUARIO_SIN_LICENCIAS;

                // The session user's id is turned into text for the lookup. A null result becomes
                // 0 through Convert.ToInt32.
                IdAgenteAsignado = Convert.ToInt32(Usuarios.ObtenerIdAgenteByUsuario("Id", UsuarioId.ToString()));
				
				return LOGIN_OK;
			}
		}

		/// <summary>
		/// Queries the licencias table with no filter and reads TipoFacturacionEnlace from the
		/// hashtable the adapter returns. A null hashtable and a null value both become 0.
		/// </summary>
		public static int ObtenerTipoFacturacion()
		{
			int tipo = 0;
			Hashtable htColumnas1 = new Hashtable();
			String queryMain1 = "SELECT TipoFacturacionEnlace FROM licencias";
			htColumnas1 = conn.GetHashTable(queryMain1);
			tipo = Convert.ToInt32(htColumnas1 == null ? 0 : htColumnas1["TipoFacturacionEnlace"]);
			return tipo;
		}

		/// <summary>
		/// Queries the licencias table with no filter; a null hashtable yields an empty string
		/// instead of throwing.
		/// </summary>
		public static string ObtenerSerie()
		{
			string serie = "";
			Hashtable htColumnas2 = new Hashtable();
			String queryMain2 = "SELECT Serie FROM licencias";
			htColumnas2 = conn.GetHashTable(queryMain2);
			serie = htColumnas2 == null ? "" : htColumnas2["Serie"].ToString();

			return serie;
		}

		/// <summary>
		/// Depends on UsuarioId being set. Asks for the name, type, expiry and supply-type columns
		/// of the licenses in force for that user.
		/// </summary>
		public static DataTable ObtenerLicenciasAsignadas()
		{
			return licencias.BuscarVigentes(conn, new string[] {"Nombre", "Tipo", "Fecha Expiracion", "TipoAbastecimiento"}, UsuarioId);
		}

		/// <summary>
		/// For a child license the siblings are the licenses in force for
		/// IdUsuarioAdministradorSuperior. Otherwise a Copy of LicenciasAsignadas is returned, so
		/// callers can change the result without altering the session table.
		/// </summary>
		public static DataTable ObtenerLicenciasHermanas()
		{
			if (LicenciaHija)
				return licencias.BuscarVigentes(conn, new string[] { "Nombre", "Tipo", "Fecha Expiracion", "TipoAbastecimiento" }, IdUsuarioAdministradorSuperior);
			else
				return LicenciasAsignadas.Copy();
		}

		/// <summary>
		/// Both the stored and supplied values pass through MySQL password() before comparing, and
		/// only rows with Status 'Activo' match. With several matches, only the first row's Id and
		/// type are used. With none, the session fields keep their previous values and false is
		/// returned.
		/// </summary>
		private static bool ObtenerUsuarioId(string usuario, string contrasena)
		{
			DataTable dtUsuario = usuarios.Buscar(conn, new string[] { "Nombre", "IdTipoUsuario" }, "password(Usuario) = password('" + EscaparSql(usuario) + "') AND password(Contrasena) = password('" + EscaparSql(contrasena) + "') AND Status IN ('Activo')");
			if(dtUsuario.Rows.Count == 0)
				return false;

			UsuarioId = Convert.ToInt32(dtUsuario.Rows[0]["Id"].ToString());
			UsuarioTipoId = Convert.ToInt32(dtUsuario.Rows[0]["IdTipoUsuario"].ToString());
			return true;
		}

		/// <summary>
		/// Returns 0 when nothing matches. When todasLicencias is true, the condition is narrowed
		/// to rows whose lu.IdLicencia equals LicenciaId; when false, no license filter is added.
		/// The value is read by position from the second column of the first row, so it depends on
		/// the column order the search returns.
		/// </summary>
		public static int ObtenerTipoUsuarioId(string tusuario, string tcontrasena, bool todasLicencias = false)
		{
			string condiciones = "password(Usuario) = password('" + EscaparSql(tusuario) + "') AND password(Contrasena) = password('" + EscaparSql(tcontrasena) + "') AND Status IN('Activo') ";
			condiciones += (todasLicencias.Equals(false) ? "" : " AND lu.IdLicencia=" + LicenciaId);	
			
			DataTable dtUsuario = usuarios.Buscar(conn, new string[] { "IdTipoUsuario" }, condiciones);
			if (dtUsuario.Rows.Count == 0)
				return 0;

			return Convert.ToInt32(dtUsuario.Rows[0][1]);
		}

		/// <summary>
		/// Takes the time from the database server, not the local clock: CURDATE() when onlydate is
		/// true, NOW() otherwise. The value comes back as its ToString() text, and any failure,
		/// including a null hashtable, returns null.
		/// </summary>
		public static string DateTimeNow(bool onlydate = false)
		{
			string condicion="";
			if (onlydate)
				condicion="SELECT CURDATE() Fecha;";
			else
				condicion = "SELECT NOW()Fecha;";
			
			try 
			{
				Hashtable dtNOW = conn.GetHashTable(condicion);
				return dtNOW["Fecha"].ToString();
			}
			catch { return null; }	
		}

		/// <summary>
		/// Re-encodes the image as JPEG whatever its source format, then writes the bytes as
		/// uppercase hex. BitConverter turns bytes 0xFF, 0xD8 into "FF-D8", and removing the dashes
		/// gives "FFD8". The output is always twice as long as the byte count.
		/// </summary>
		public static string BinaryFromImage(Image img)
		{
			MemoryStream ms = new MemoryStream();
			img.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);

			byte[] bytes = ms.ToArray();
			string hex = BitConverter.ToString(bytes);
			hex = hex.Replace("-", "");
			return hex;
		}

		/// <summary>
		/// Reverses BinaryFromImage. The memory stream is left open, because an image loaded
		/// through Image.FromStream reads from its stream for as long as the image is used.
		/// </summary>
		public static Image ImageFromBinary(string binary)
		{
			byte[] binaryBytes = StringToByteArray(binary);

			MemoryStream stBytes = new MemoryStream(binaryBytes);
			Image image = Image.FromStream(stBytes);

			return image;
		}

		/// <summary>
		/// Writes the color as #RRGGBB and ignores the alpha channel. For R=255, G=128, B=0 the
		/// bytes are 0xFF, 0x80, 0x00 and the result is "#FF8000".
		/// </summary>
		public static string ColorToHexString(Color color)
		{
			char[] base16Alphabet = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'A', 'B', 'C', 'D', 'E', 'F' };

			var bytes = new byte[3];
			bytes[0] = color.R;
			bytes[1] = color.G;
			bytes[2] = color.B;
			var chars = new char[bytes.Length * 2];

			for (int i = 0; i < bytes.Length; i++)
			{
				int b = bytes[i];
				// b >> 4 picks the high nibble and b & 0xF the low one; for 0x80 these index '8'
				// and '0' in the alphabet.
				chars[i * 2] = base16Alphabet[b >> 4];
				chars[i * 2 + 1] = base16Alphabet[b & 0xF];
			}
			return "#" + new string(chars);
		}

		/// <summary>
		/// Reads two characters per byte, so an odd-length input drops its last character: "1A2"
		/// yields one byte, 0x1A. A non-hex pair makes Convert.ToByte throw a FormatException.
		/// </summary>
		private static byte[] StringToByteArray(string hex)
		{
			var numberChars = hex.Length / 2;
			var bytes = new byte[numberChars];

			using (var sr = new StringReader(hex))
			{
				for (var i = 0; i < numberChars; i++)
					bytes[i] =
						Convert.ToByte(new string(new[] { (char)sr.Read(), (char)sr.Read() }), 16);
			}
			return bytes;
		}
		#endregion

		//******

		#region------VALIDACIONES------
		public static bool EsEmailValido(string email)
		{
			// MailAddress throws on null, empty or malformed input, and every exception is caught.
			// So, unlike the other validators here, an empty value returns false. Forms carrying a
			// display name in angle brackets also parse and count as valid.
			try
			{
				MailAddress m = new MailAddress(email);
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Empty or null counts as valid. Otherwise every character must be a letter, a digit, a
		/// space or a hyphen, so "Ana-2" passes and "Ana_2" fails. Char.IsNumber also accepts
		/// Unicode numeric characters beyond 0 to 9.
		/// </summary>
		public static bool EsTextoValido(string texto)
		{
			if (string.IsNullOrEmpty(texto))
				return true;

			for (int i = 0; i < texto.Length; i++)
			{
				if (!Char.IsLetter(texto[i]) && texto[i] != ' ' && texto[i] != '-' && !Char.IsNumber(texto[i]))
					return false;
			}
			return true;
		}

		/// <summary>
		/// Same rule as EsTextoValido except that a period is allowed instead of a hyphen:
		/// "ABC.123" passes and "ABC-123" fails.
		/// </summary>
		public static bool EsRFCValido(string texto)
		{
			if (string.IsNullOrEmpty(texto))
				return true;

			for (int i = 0; i < texto.Length; i++)
			{
				if (!Char.IsLetter(texto[i]) && texto[i] != ' ' && texto[i] != '.' && !Char.IsNumber(texto[i]))
					return false;
			}
			return true;			
		}

		/// <summary>
		/// Empty or null counts as valid; only digits and spaces pass, so "12 34" is accepted while
		/// "-5" and "1.5" are rejected.
		/// </summary>
		public static bool EsNumeroValido(string numero)
		{
			if (string.IsNullOrEmpty(numero))
				return true;

			for (int i = 0; i < numero.Length; i++)
			{
				if (!Char.IsNumber(numero[i]) && numero[i] != ' ')
					return false;
			}
			return true;
		}

		#endregion

		/// <summary>
		/// Returns true only when cont1 is exactly 5 and cont2 is exactly 0; every other pair, such
		/// as (5, 1) or (4, 0), yields false.
		/// </summary>
		public static bool habilitar_crear(int cont1, int cont2) 
		{
			if (cont1 == 5 && cont2 == 0) 
			{
				return true;
			} 
			else if (cont2 == 5 && (cont2 > 0 && cont2 < 5)) 
			{
				return false;
			}
			else 
			{
				return false;
			}
		}

		/// INICIO LICENCIAS
		public static bool CrearLicencia
		(
			string Nombre,
			string Tipo,
			int Agentes,
			int Sucursales,
			DateTime FechaContratacion,
			DateTime FechaExpiracion,
			double PrecioNegociado,
			string NotasVendedor,
			string NotasCliente,
			bool PedidosSolicitud, bool ClientesMobile, bool ClientesComunes, bool VentasEnSucursal, bool Catalogo, string ClasificacionProductos, string RazonSoc, string RFC, string Calle, string NoExt, string NoInt, string CP, string Colonia, string Estado, string Municipio, int FolioInicial, string Serie, string Usuario, string Token, string Pais, string Email, int membresia, int Enlace = 1
		)
		{
			// New licenses always start with status ACTIVO, and UsuarioId is passed right after
			// NotasCliente. The other arguments pass through in order, with Enlace defaulting to
			// 1.
			return licencias.Crear(conn, ACTIVO, Nombre, Tipo, Agentes, Sucursales, FechaContratacion, FechaExpiracion, PrecioNegociado, NotasVendedor, NotasCliente, UsuarioId, PedidosSolicitud, ClientesMobile, ClientesComunes, VentasEnSucursal, Catalogo, ClasificacionProductos, RazonSoc, RFC, Calle, NoExt, NoInt, CP, Colonia, Estado, Municipio, FolioInicial, Serie, Usuario, Token, Pais, Email, membresia, Enlace);
		}
		
		public static bool EditarLicencia
		(
			int Id,
			string Status,
			string Nombre,
			string Tipo,
			int Agentes,
			int Sucursales,
			DateTime FechaContratacion,
			DateTime FechaExpiracion,
			double PrecioNegociado,
			string NotasVendedor,
			string NotasCliente,
			bool PedidosSolicitud, bool ClientesMobile, bool ClientesComunes, bool VentasEnSucursal, bool Catalogo, string ClasificacionProductos, string RazonSoc, string RFC, string Calle, string NoExt, string NoInt, string CP, string Colonia, string Estado, string Municipio, int FolioInicial, string Serie, string Usuario, string Token, string Pais, string Email, int membresia, int Enlace = 1
		)
		{
			// Same argument layout as CrearLicencia, except that the caller supplies Id and Status
			// and the session's UsuarioId is passed after NotasCliente.
			return licencias.Editar(conn, Id, Status, Nombre, Tipo, Agentes, Sucursales, FechaContratacion, FechaExpiracion, PrecioNegociado, NotasVendedor, NotasCliente, UsuarioId, PedidosSolicitud, ClientesMobile, ClientesComunes, VentasEnSucursal, Catalogo, ClasificacionProductos, RazonSoc, RFC, Calle, NoExt, NoInt, CP, Colonia, Estado, Municipio, FolioInicial, Serie, Usuario, Token, Pais, Email, membresia, Enlace);
		}

		public static bool EditarLicencia
		(
			int Id,
			string Status
		)
		{
			// Status-only edit; the session user id goes along with the license id and the new
			// status.
			return licencias.Editar(conn, Id, Status, UsuarioId);
		}

		public static bool EditarLicenciaFoto
		(
			int Id,
			string Foto
		)
		{
			return licencias.EditarFoto(conn, Id, Foto, UsuarioId);
		}

		public static Hashtable ObtenerLicenciaById
		(
			int licenciaId
		)
		{
			return licencias.ObtenerById(conn, licenciaId);
		}

		public static Hashtable ObtenerLicenciaHijaById
		(
			int licenciaId
		)
		{
			return licencias.ObtenerHijaById(conn, licenciaId);
		}

		public static DataTable BuscarLicencias
		(
			string[] Columnas
		)
		{
			// Returns licenses with the requested columns and no user or status filter of its own.
			return licencias.Buscar(conn, Columnas);
		}

		public static DataTable BuscarLicenciasByUsuario
		(
			string[] Columnas, int UsuarioId, string[] Status
		)
		{
			// The last argument is fixed to false; the same flag is also false in the
			// unique-license search below.
			return licencias.Buscar(conn, Columnas, UsuarioId, Status, false);
		}
		
		public static DataTable BuscarLicenciasUnicasUsuarioActivo
		(
			string[] Columnas
		)
		{
			// Reloads the shared LicenciasAsignadas table as a side effect before running the
			// unique-license search for the session user.
			LicenciasAsignadas = ObtenerLicenciasAsignadas();
			DataTable dtLicencias = licencias.BuscarUnicas(conn, Columnas, UsuarioId, false);
			return dtLicencias;
		}

		public static bool AsignarLicenciaUsuario
		(
			int usuarioId,
			int licenciaId, bool HomologarProductos
		)
		{
			// usuarioId is the user receiving the license; the session's UsuarioId is passed
			// separately, after the license id.
			return licencias.AsignarLicenciaUsuario(conn, usuarioId, licenciaId, UsuarioId, HomologarProductos);
		}

		public static bool EliminarLicenciaUsuario
		(
			int licenciaUsuarioId
		)
		{
			return licencias.EliminarLicenciaUsuario(conn, licenciaUsuarioId);
		}

		/// <summary>
		/// Compares the license's limit with its current count, so a license with LimiteSucursales
		/// 3 and Sucursales 3 has no space. If both keys are missing, Convert.ToInt32 turns each
		/// null into 0 and the result is false.
		/// </summary>
		public static bool ExisteEspacioSucursalByLicenciaId()
		{
			Hashtable htLicencia = licencias.BuscarById(conn, LicenciaId);
			return Convert.ToInt32(htLicencia["LimiteSucursales"]) > Convert.ToInt32(htLicencia["Sucursales"]);
		}

		public static bool ExisteEspacioProveedorByLicenciaId()
		{
			// Same comparison for suppliers: LimiteProveedores must be strictly greater than
			// Proveedores.
			Hashtable htLicencia = licencias.BuscarById(conn, LicenciaId);
			return Convert.ToInt32(htLicencia["LimiteProveedores"]) > Convert.ToInt32(htLicencia["Proveedores"]);
		}

		public static bool ExisteEspacioAgentesByLicenciaId()
		{
			// Same comparison for agents: LimiteAgentes must be strictly greater than Agentes.
			Hashtable htLicencia = licencias.BuscarById(conn, LicenciaId);
			return Convert.ToInt32(htLicencia["LimiteAgentes"]) > Convert.ToInt32(htLicencia["Agentes"]);
		}

		//// FIN LICENCIAS

		/// INICIO PEDIDOS
		public static string obtenerFolioPorIdPedido(int IdPedido)
		{
			return pedidos.obtenerFolioPorIdPedido(conn, IdPedido);
		}

		public static bool PrecioHeredadoByIdLicencia(int IdLicencia)
		{
			// Unlike its neighbours, this calls a static Licencias member and passes no
			// connection.
			return Licencias.HeredarPreciobyLicencia(IdLicencia);
		}

		/// INICIO USUARIOS
		public static int CrearUsuario
		(
			string Foto,
			int IdTipoUsuario,
			string Usuario,
			string Contrasena,
			string Nombre,
			string Paterno,
			string Materno,
			string Celular,
			string TelCasa,
			string TelOficina,
			string TelOtro,
			string ContactoEmergencia,
			string TelefonoContacto,
			string Email,
			string TipoSangre,
			DateTime FechaNacimiento,
			string Sexo,
			string EstadoCivil,
			string Calle,
			string Interior,
			string Exterior,
			string Colonia,
			string Municipio,
			string Estado,
			string CP,
            string Comentarios,
			int IdAgente
		)
		{
			// New users start ACTIVO; the session's UsuarioId and LicenciaId are passed after
			// Comentarios, followed by the agent id.
			return usuarios.Crear(conn, ACTIVO, Foto, IdTipoUsuario, Usuario, Contrasena, Nombre, Paterno, Materno, Celular, TelCasa, TelOficina, TelOtro, ContactoEmergencia, TelefonoContacto, Email, TipoSangre,
			                      FechaNacimiento, Sexo, EstadoCivil, Calle, Interior, Exterior, Colonia,
			                      Municipio, Estado, CP, Comentarios, UsuarioId, LicenciaId, IdAgente);
		}

		public static bool EditarUsuario(int Id,
		                                 string Status,
		                                 string Foto,
		                                 string Usuario,
		                                 string Contrasena,
		                                 string Nombre,
		                                 string Paterno,
		                                 string Materno,
		                                 string Celular,
		                                 string TelCasa,
		                                 string TelOficina,
		                                 string TelOtro,
		                                 string ContactoEmergencia,
		                                 string TelefonoContacto,
		                                 string Email,
		                                 string TipoSangre,
		                                 DateTime FechaNacimiento,
		                                 string Sexo,
		                                 string EstadoCivil,
		                                 string Calle,
		                                 string Interior,
		                                 string Exterior,
		                                 string Colonia,
		                                 string Municipio,
		                                 string Estado,
		                                 string CP, 
                                         string Comentarios,
                                         int IdAgente
                                         )
        {
            // Same layout as CrearUsuario, except that Id and Status lead; the session's UsuarioId
            // and LicenciaId are again passed just before IdAgente.
            return usuarios.Editar(conn, Id, Status, Foto, Usuario, Contrasena, Nombre, Paterno, Materno, Celular, TelCasa, TelOficina, TelOtro, ContactoEmergencia, TelefonoContacto, Email, TipoSangre,
		                              FechaNacimiento, Sexo, EstadoCivil, Calle, Interior, Exterior, Colonia,
		                              Municipio, Estado, CP, Comentarios, UsuarioId, LicenciaId, IdAgente);
		}

		public static bool VerificarContraseñaUsuario(string Contraseña, int UsuarioId)
		{
			return usuarios.VerificarContraseñaUsuario(conn, Contraseña, UsuarioId);
		}

        public static bool EditarUsuario(int Id, string Status)
		{
            // Status-only edit that also passes the session user id.
            return usuarios.Editar(conn, Id, Status, UsuarioId);
		}

		public static Hashtable ObtenerUsuarioById(int usuarioId)
		{
			return usuarios.ObtenerById(conn, usuarioId);
		}

		public static Hashtable ObtenerUsuarioById(int usuarioId, string Cols)
		{
			return usuarios.ObtenerById(conn, usuarioId, Cols);
		}

		public static int ObtenerUsuarioTipoId(string nombre)
		{
			return usuarios.ObtenerUsuarioTipoId(conn, nombre);
		}

		public static DataTable BuscarUsuariosDeMasterAdmin
		(
			string[] Columnas
		)
		{
			// By default the search is limited to the current license through the lu.IdLicencia
			// join column; the master-admin branch clears this filter so users across all licenses
			// are listed.
			string condiciones = " AND lu.IdLicencia= " + LicenciaId + " ";
			var _tiposdeUsuarioAmostrar = new List<int>();

			// The caller's own user type decides which types may be listed. Master admin sees
			// license admins, license supervisors and superior admins. The admin tiers see owners
			// and staff types. An owner sees staff types only.
			if (UsuarioTipoId == TU_ADMIN_MASTER)
			{
				_tiposdeUsuarioAmostrar.Add(TU_ADMIN_LICENCIAS);
				_tiposdeUsuarioAmostrar.Add(TU_SUPERVISOR_LICENCIAS);
				_tiposdeUsuarioAmostrar.Add(TU_ADMIN_SUPERIOR);
				condiciones = "";
			}
			else if (UsuarioTipoId == TU_ADMIN_LICENCIAS || UsuarioTipoId == TU_ADMIN_SUPERIOR || UsuarioTipoId == TU_SUPERVISOR_LICENCIAS)
			{
				_tiposdeUsuarioAmostrar.Add(TU_DUENO);//7
				_tiposdeUsuarioAmostrar.Add(TU_MERCA);//8
				_tiposdeUsuarioAmostrar.Add(TU_VENTAS);//10
				_tiposdeUsuarioAmostrar.Add(TU_ALMACEN);//9
				_tiposdeUsuarioAmostrar.Add(TU_ALMACEN_REPARACION);//20
				_tiposdeUsuarioAmostrar.Add(TU_COMPRAS);//11
				_tiposdeUsuarioAmostrar.Add(TU_SUPERVISOR_VENTAS); // 12
				_tiposdeUsuarioAmostrar.Add(TU_ADMINISTRADOR_VENTAS); // 14
				_tiposdeUsuarioAmostrar.Add(TU_JEFE_ALMACEN); // 15
				_tiposdeUsuarioAmostrar.Add(TU_JEFE_TALLER); // 16
				_tiposdeUsuarioAmostrar.Add(TU_ADMIN_FRANQUICIA);//17
				_tiposdeUsuarioAmostrar.Add(TU_VENTAS_FRANQUICIAS);//18
			}
			else if(UsuarioTipoId == TU_DUENO)
			{
				_tiposdeUsuarioAmostrar.Add(TU_MERCA);
				_tiposdeUsuarioAmostrar.Add(TU_VENTAS);
				_tiposdeUsuarioAmostrar.Add(TU_ALMACEN);
				_tiposdeUsuarioAmostrar.Add(TU_ALMACEN_REPARACION);
				_tiposdeUsuarioAmostrar.Add(TU_COMPRAS);
				_tiposdeUsuarioAmostrar.Add(TU_SUPERVISOR_VENTAS); // 12
				_tiposdeUsuarioAmostrar.Add(TU_ADMINISTRADOR_VENTAS); // 14
				_tiposdeUsuarioAmostrar.Add(TU_JEFE_ALMACEN); // 15
				_tiposdeUsuarioAmostrar.Add(TU_JEFE_TALLER); // 16
			}

			// The id list is joined with commas. For an owner on license 4 the condition becomes
			// "IdTipoUsuario IN (8,10,9,20,11,12,14,15,16) AND lu.IdLicencia= 4 ".
			return usuarios.Buscar(conn, Columnas, "IdTipoUsuario IN (" + String.Join(",", (from x in _tiposdeUsuarioAmostrar select x.ToString()).ToArray()) + ")" + condiciones);
		}

		public static bool ExisteUsuario(string usuario)
		{
			return usuarios.ExisteUsuario(conn, usuario);
		}

		public static DataTable BuscarUsuarios
		(
			string[] Columnas,
			int[] UsuariosPermitidos = null
		)
		{
			string usrsPermitidos = "";
			// With no list, or an empty one, the default is types 3, 19, 6, 7, 8, 9, 20, 10, 11
			// and 12, read from the TU_ fields at call time.
			if (UsuariosPermitidos == null || UsuariosPermitidos.Length == 0)
				usrsPermitidos = TU_ADMIN_LICENCIAS + "," + TU_SUPERVISOR_LICENCIAS + "," + TU_DEV + "," + TU_DUENO + "," + TU_MERCA + "," + TU_ALMACEN + "," + TU_ALMACEN_REPARACION + "," + TU_VENTAS + "," + TU_COMPRAS + "," + TU_SUPERVISOR_VENTAS;
			else
			{
				// Builds "9,10," from {9, 10}, and TrimEnd then removes the trailing comma to give
				// "9,10".
				foreach (int id in UsuariosPermitidos)
					usrsPermitidos += id + ",";
				usrsPermitidos = usrsPermitidos.TrimEnd(new[] { ',' });
			}

			// Only users with status ACTIVO are returned; the id list is placed into the IN clause
			// exactly as built above.
			return usuarios.BuscarUsuariosDeLaLicencia(conn, Columnas, "IdTipoUsuario IN (" + usrsPermitidos + ") AND Status = '" + ACTIVO + "' ");
		}
		/// FIN USUARIOS

		/// INICIO CLIENTES
		public static int CrearCliente
		(
			string Nombre,
			string Paterno,
			string Materno,
			string Celular,
			string TelCasa,
			string TelOficina,
			string TelOtro,
			string Email,
			string Email2,
			string Origen,
			string Estilo,
			string ComentariosCliente,
			string ComentariosAgente,
			DateTime FechaNacimiento,
			string Sexo,
			string RFC,
			string Calle,
			string Interior,
			string Exterior,
			string Colonia,
			string Municipio,
			string Estado,
			string CP,
			string Calle2,
			string Interior2,
			string Exterior2,
			string Colonia2,
			string Municipio2,
			string Estado2,
			string CP2,
			string Calle3,
			string Interior3,
			string Exterior3,
			string Colonia3,
			string Municipio3,
			string Estado3,
			string CP3,
			string TipoCliente,
			string TipoPrecio,
			string Pago,
			string nombreFoto, string RazonSocial, double rango, double saldo,
			bool Notificacion, int idSucursalCreado, int idAgente
		)
		{
			// New clients start ACTIVO; the session's UsuarioId and LicenciaId are passed after
			// Pago, ahead of the photo, fiscal name and balance values.
			return clientes.Crear(conn, ACTIVO, Nombre, Paterno, Materno, Celular, TelCasa, TelOficina, TelOtro, Email, Email2, Origen, Estilo, ComentariosCliente, ComentariosAgente, FechaNacimiento, Sexo, RFC,
								  Calle, Interior, Exterior, Colonia, Municipio, Estado, CP, Calle2, Interior2, Exterior2, Colonia2, Municipio2, Estado2, CP2, Calle3, Interior3, Exterior3, Colonia3, Municipio3, Estado3, CP3, TipoCliente, TipoPrecio, Pago, UsuarioId, LicenciaId, nombreFoto, RazonSocial, rango, saldo,
								  Notificacion, idSucursalCreado, idAgente);
		}

		public static List<string> CrearClientes(List<Hashtable> ListaClientes, ref ProgressBar Barra, ref Label Datos)
		{
			// The progress bar and label are passed by reference so the helper can update them
			// while it imports the list; the result is a list of strings produced by the helper.
			return clientes.Crear(conn, ListaClientes, ref Barra, ref Datos);
		}

		public static bool EditarCliente
		(
			int Id,
			string Status,
			string Nombre,
			string Paterno,
			string Materno,
			string Celular,
			string TelCasa,
			string TelOficina,
			string TelOtro,
			string Email,
			string Email2,
			string Origen,
			string Estilo,
			string ComentariosCliente,
			string ComentariosAgente,
			DateTime FechaNacimiento,
			string Sexo,
			string RFC,
			string Calle,
			string Interior,
			string Exterior,
			string Colonia,
			string Municipio,
			string Estado,
			string CP,
			string Calle2,
			string Interior2,
			string Exterior2,
			string Colonia2,
			string Municipio2,
			string Estado2,
			string CP2,
			string Calle3,
			string Interior3,
			string Exterior3,
			string Colonia3,
			string Municipio3,
			string Estado3,
			string CP3,
			string TipoCliente,
			int AgenteId,
			string TipoPrecio,
			string Pago,
			string ContrasenaMovil,
			string nombreFoto, double rango, double saldo, string razon, string StatusEnLicencia,
            int Notificacion, bool CreadoOnline
            
        )
		{
			// Same field order as CrearClientes' single form, except that Id and Status lead and
			// AgenteId follows TipoCliente. UsuarioId and LicenciaId are inserted after Pago.
			return clientes.Editar(conn, Id, Status, Nombre, Paterno, Materno, Celular, TelCasa, TelOficina, TelOtro, Email, Email2, Origen, Estilo, ComentariosCliente, ComentariosAgente, FechaNacimiento, Sexo, RFC,
								  Calle, Interior, Exterior, Colonia, Municipio, Estado, CP, Calle2, Interior2, Exterior2, Colonia2, Municipio2, Estado2, CP2, Calle3, Interior3, Exterior3, Colonia3, Municipio3, Estado3, CP3, TipoCliente, AgenteId, TipoPrecio, Pago, UsuarioId, LicenciaId, ContrasenaMovil, nombreFoto, rango, saldo, razon, StatusEnLicencia, Notificacion, CreadoOnline);
		}
		public static bool EditarCliente(int IdCliente, string Foto)
		{
			return clientes.Editar(conn, IdCliente, Foto);
		}
		public static bool EditarCliente(int IdCliente, bool descuento)
		{
			return clientes.Editar(conn, IdCliente, descuento);
		}

		public static bool EditarCliente(int IdCliente, double saldo)
		{
			return clientes.Editar(conn, IdCliente, saldo);
		}

		public static DataTable BuscarClientes
		(
			string[] Columnas, string Status = "'" + ACTIVO + "'"
		)
		{
			// Status is raw SQL text, so values must arrive already quoted; the default is
			// "'Activo'" with the quotes included. Results are limited to the current license.
			return clientes.Buscar(conn, Columnas, Status, LicenciaId);
		}

		public static bool AsignarAgenteCliente
		(
			int AgenteId,
			int ClienteId,
			bool Asignar
		)
		{
			// The helper takes the client id before the agent id, the reverse of this method's
			// parameter order; the session user id goes after both.
			return clientes.AsignarAgente(conn, ClienteId, AgenteId, UsuarioId, Asignar);
		}

		public static Hashtable ObtenerClienteById(int clienteId)
		{
			return clientes.ObtenerById(conn, clienteId);
		}
		
		public static string ObtenerClienteById(int clienteId, string cols)
		{
			try
			{
				// Returns the "Dato" entry of the lookup as text; any failure, including a null
				// result or a missing entry, yields an empty string.
				return clientes.ObtenerById(conn, clienteId, cols)["Dato"].ToString();
			}
			catch
			{
				return "";
			}
		}

		public static int ObtenerClienteIdByNombre(string nombre)
		{
			// Matches against the full name built as first name, paternal and maternal surnames
			// joined by single spaces, within the current license.
			return clientes.ObtenerId(conn, "CONCAT(Nombre, ' ', ApellidoPaterno, ' ', ApellidoMaterno)", nombre, LicenciaId);
		}

		public static int ObtenerClienteIdByNombre2(string nombre)
		{
			// The name is trimmed before the lookup, unlike ObtenerClienteIdByNombre.
			return clientes.ObtenerId2(conn, nombre.Trim(), LicenciaId); ;
		}

		public static bool ExisteCliente(string nombre)
		{
			// Relies on the full-name lookup returning -1 when no client matches.
			return !(ObtenerClienteIdByNombre(nombre) == -1);
		}

		public static List<string> ObtenerClientesNombres(int AgenteId = -1, bool Asignado = true)
		{
			return clientes.ObtenerClientesdeAgente(conn, AgenteId, Asignado);
		}

        public static List<string> ObtenerDatosFiscales(String condicion)
        {
            // Asks for the RFC and RazonSoc columns within the current license; condicion is
            // passed through unchanged.
            return clientes.ObtenerLista(conn, "RFC, RazonSoc", LicenciaId, condicion);
        }

		public static Hashtable ObtenerFiscalesClientePorId(int ClienteId)
		{
			return clientes.ObtenerFiscales(conn, ClienteId);
		}

		/// FIN CLIENTES
		
		/// INICIO SUCURSALES
		public static int CrearSucursal
		(
			Image Foto,
			string Nombre,
			string Calle,
			string Interior,
			string Exterior,
			string Colonia,
			string Municipio,
			string Estado,
			string CP,
			string RazonSocial,
			string RFC,
		    bool FiscalIgualFisico,
			string FiscalCalle,
			string FiscalInterior,
			string FiscalExterior,
			string FiscalColonia,
			string FiscalMunicipio,
			string FiscalEstado,
			string FiscalCP,
			string TelefonoLocal1,
			string TelefonoLocal2,
			string TelefonoLocal3,
			string CelularGerente,
			string EmailGerente,
			string PaginaWeb,
			string Comentarios
		)
		{
			return sucursales.Crear(conn, ACTIVO, Foto, Nombre, Calle, Interior, Exterior, Colonia, Municipio, Estado, CP, RazonSocial, RFC, FiscalIgualFisico, FiscalCalle, FiscalInterior, FiscalExterior, FiscalColonia, FiscalMunicipio, FiscalEstado, FiscalCP, TelefonoLocal1, TelefonoLocal2, TelefonoLocal3, CelularGerente, EmailGerente, PaginaWeb, Comentarios, UsuarioId, LicenciaId);
		}

		public static bool EditarSucursal
		(
			int Id,
			string Status,
			string Foto,
			string Nombre,
			string Calle,
			string Interior,
			string Exterior,
			string Colonia,
			string Municipio,
			string Estado,
			string CP,
			string RazonSocial,
			string RFC, 
			bool FiscalIgualFisico,
			string FiscalCalle,
			string FiscalInterior,
			string FiscalExterior,
			string FiscalColonia,
			string FiscalMunicipio,
			string FiscalEstado,
			string FiscalCP,
			string TelefonoLocal1,
			string TelefonoLocal2,
			string TelefonoLocal3,
			string CelularGerente,
			string EmailGerente,
			string PaginaWeb,
			string Comentarios, bool EnLinea, int IdCanal, int IdSucursalSurtidora
        )
		{
			return sucursales.Editar(conn, Id, Status, Foto, Nombre, Calle, Interior, Exterior, Colonia, Municipio, Estado, CP, RazonSocial, RFC, FiscalIgualFisico, FiscalCalle, FiscalInterior, FiscalExterior, FiscalColonia, FiscalMunicipio, FiscalEstado, FiscalCP, TelefonoLocal1, TelefonoLocal2, TelefonoLocal3, CelularGerente, EmailGerente, PaginaWeb, Comentarios, UsuarioId, LicenciaId, EnLinea, IdCanal, IdSucursalSurtidora);
		}

		public static bool ExisteSucursal(string nombre)
		{
			// Relies on the name lookup returning -1 when no branch matches in the current
			// license.
			return !ObtenerSucursalIdByNombre(nombre).Equals(-1);
		}

		public static DataTable BuscarSucursales
		(
			string[] Columnas, bool TodasLasLicencias = false, string Status = "'" + ACTIVO + "'", bool Surtidora = false, bool propuesta = false 
        )
		{
			// Passing -1 as the license id is how the helper is asked to search across all
			// licenses.
			int licId = LicenciaId;
			if(TodasLasLicencias) licId = -1;
            return sucursales.Buscar(conn, Columnas, Status, licId, Surtidora, propuesta);
		}

        public static Hashtable ObtenerSucursalById(int sucursalId)
		{
			return sucursales.ObtenerById(conn, sucursalId);
		}
        
        public static int ObtenerSucursalRevisionesById(int sucursalId)
        {
            return sucursales.ObtenerRevisionesById(conn, sucursalId);
        }

        public static List<string> ObtenerSucursalNombres()
		{
			return sucursales.ObtenerLista(conn, "Nombre", LicenciaId);
		}

		public static List<string> ObtenerSucursalNombresActivo()
		{
			return sucursales.ObtenerListaByStatus(conn, "Nombre", LicenciaId);
		}

		/// <summary>
		/// Returns ids as strings, taken through the same status-filtered helper as
		/// ObtenerSucursalNombresActivo.
		/// </summary>
		public static List<string> ObtenerSucursalId()
		{
			return sucursales.ObtenerListaByStatus(conn, "Id", LicenciaId);
		}

		public static int ObtenerSucursalIdByNombre(string nombre)
		{
			return sucursales.ObtenerId(conn, "Nombre", nombre, LicenciaId);
		}

		public static DataTable ObtenerAgentesBySucursalId
         (string[] Columnas, int sucursalId)  
        {
            return sucursales.ObtenerAgentesBySucursalId(conn, Columnas, sucursalId); 
        } 

		public static List<string> ObtenerAgentesNombresBySucursalId(int sucursalId)
		{
			return sucursales.ObtenerAgentesNombresBySucursalId(conn, sucursalId);
		} 

		public static DataTable ObtenerServiciosBySucursalId(string[] Columnas, int sucursalId)  
        {
		    return sucursales.ObtenerServiciosBySucursalId(conn, Columnas, sucursalId); 
        } 
        
		public static DataTable ObtenerServiciosBySucursalIdActivos(string[] Columnas, int sucursalId)  
        {
		    return sucursales.ObtenerServiciosBySucursalIdActivos(conn, Columnas, sucursalId); 
        } 

        public static bool AgregarMantenimientoBySucursalId(int sucursalId, DateTime fechaInicio, DateTime fechaFinal, string justificacion)
		{
			return sucursales.AgregarMantenimientoBySucursalId(conn, sucursalId, fechaInicio, fechaFinal, justificacion);
		} 

		public static bool EliminarMantenimientoBySucursalId(int sucursalMantenimientoId)
		{
			return sucursales.EliminarMantenimientoBySucursalId(conn, sucursalMantenimientoId);
		} 
		
		public static List<string> ObtenerNombreSucursales(int IdAgente = -1)
        {
			var listaNombreSucursales = new List<string>();
                     listaNombreSucursales = sucursales.ObtenerNombreSucursales(conn, IdAgente);
			// A null result from the helper is replaced with an empty list, so callers can iterate
			// it without a null check.
			if(listaNombreSucursales == null)
				return new List<string>();
			return listaNombreSucursales;
        }

		public static DataTable ObteneridSucursalesAsignadas(int IdAgente = -1)
		{
			var listaNombreSucursales = new DataTable();
			listaNombreSucursales = sucursales.ObtenerIdSucursalesAsignadas(conn, IdAgente);
			// A null result becomes an empty table with no columns.
			if (listaNombreSucursales == null)
				return new DataTable();
			return listaNombreSucursales;
		}

		/// FIN SUCURSALES

		/// INICIO PRODUCTOS
		public static List<int> CrearProducto
		(
			string Foto,
			string CodPersonalizado,
			string Nombre,
			string Descripcion,
			string Marca,
			int tipoPrecio,
			string LimiteDescuento,
			List<decimal> ltPrecios,
			string QR,
            string CodigoSat)
			{
				// Both values are captured before any switch, because each CONN_STRING assignment
				// recomputes EstoyEnLocalHost and replaces conn.
				bool EsLocalHost = EstoyEnLocalHost;
				var CONN_P = CONN_STRING;
				var listaId = new List<int>();

				// Without a network the method shows a message and returns [-1] without touching
				// either database.
				if(!NetworkInterface.GetIsNetworkAvailable())
				{
					System.Windows.Forms.MessageBox.Show("Usted debe contar con conexión a internet estable para proceder con la solicitud");
					listaId.Add(-1);
					return listaId;
				}

				// From a local install, the cloud copy is created first, so its ids become the
				// reference for the local copy.
				if(EsLocalHost)
					CONN_STRING = CONN_STRING_NUBE;

				listaId =  Productos.Crear(conn, Foto, CodPersonalizado, Nombre, Descripcion, Marca, tipoPrecio, LimiteDescuento, ltPrecios, UsuarioId, QR, CodigoSat);
				
				// The local pass runs only when the cloud pass produced a positive first id.
				if(EsLocalHost && listaId[0] > 0)
				{
					CONN_STRING = CONN_STRING_LOCAL;
					// Assigning CONN_STRING rebuilt conn, so this call writes to the local
					// database.
					var listaId2 = Productos.Crear(conn, Foto, CodPersonalizado, Nombre, Descripcion, Marca, tipoPrecio, LimiteDescuento, ltPrecios, UsuarioId, QR, CodigoSat);
					int i = 0;
					foreach (int id in listaId2)
					{
						int idActual = listaId[i];
						// Pairs each local id with the cloud id at the same position, local first.
						// With cloud [15] and local [3], EditarProducto(3, 15) runs, and the
						// result becomes [15, 3] on success or [15, -3] on failure.
						if(EditarProducto(id, idActual))
							listaId.Add(id);
						else
							listaId.Add(-id);
						i++;
					}
				}
				
				// Restores the saved string, which also rebuilds conn and resets EstoyEnLocalHost;
				// the Contains check keeps the suffix from being doubled.
				CONN_STRING = CONN_P;

				return listaId;
			}

		/// <summary>
		/// Passes the local id first and the cloud id second to the static helper; only
		/// CrearProducto calls it.
		/// </summary>
		private static bool EditarProducto(int IdActual, int IdNuevo)
		{
			return Productos.Editar(conn, IdActual, IdNuevo);
		}

		public static List<string> CrearProductos(List<Hashtable> ListaProductos, ref ProgressBar Barra, ref Label Datos)
		{
			// Bulk creation against whatever database conn points at; unlike CrearProducto there
			// is no network check and no second local pass.
			return Productos.Crear(conn, ListaProductos, ref Barra, ref Datos);
		}

		public static List<string> EditarProductos(List<Hashtable> ListaProductos, ref ProgressBar Barra, ref Label lblDatos)
		{
			return Productos.Editar(conn, ListaProductos, ref Barra, ref lblDatos);
		}

		public static List<int> EditarProducto
		(
			string Foto, 
			int IdProducto, 
			string CodPersonalizado, 
			string Nombre, 
			string Descripcion, 
			string Marca, 
			int tipoPrecio, 
			string LimiteDescuento,
			int SA, decimal MinA, decimal PrecioA, 
			int SB, decimal MinB, decimal PrecioB, 
			int SC, decimal MinC,decimal PrecioC, 
			List<decimal> ltPrecios,
			decimal PrefA, decimal PrefB, decimal PrefC, decimal PrefD,
			string Status, 
			bool IVA,
			bool IEPS,
			string TallaMX,
			string TallaUSA,
			Color ColorProducto,
			string QR,
			string Acabado,
			string ColorStr,
            string Gif, bool CambiaQR, bool CambiaCodigo, string CodigoPersonalizadoOriginal, string codigoSat
			) 
			{
				bool EsLocalHost = EstoyEnLocalHost;
				var CONN_P = CONN_STRING;
				var listaId = new List<int>();

				// Same network check as CrearProducto: without a connection, [-1] is returned and
				// nothing is written.
				if(!NetworkInterface.GetIsNetworkAvailable())
				{
					System.Windows.Forms.MessageBox.Show("Usted debe contar con conexión a internet estable para proceder con la solicitud");
					listaId.Add(-1);
					return listaId;
				}
				if(EsLocalHost)
					CONN_STRING = CONN_STRING_NUBE;

				// The cloud edit runs first when the install is local; otherwise this single call
				// writes to the current database.
				listaId = Productos.Editar(conn, IdProducto, Foto, CodPersonalizado, Nombre, Descripcion, Marca, tipoPrecio, LimiteDescuento, SA, MinA, PrecioA, SB, MinB, PrecioB, SC, MinC, PrecioC, ltPrecios, PrefA, PrefB, PrefC, PrefD, UsuarioId, Status, IVA, IEPS, TallaMX, TallaUSA, ColorProducto, QR, Acabado, ColorStr, Gif, CambiaQR, CambiaCodigo, CodigoPersonalizadoOriginal, codigoSat);

				// The local edit repeats the identical arguments, and its results are appended
				// after the cloud ones with no id pairing, unlike CrearProducto.
				if(EsLocalHost && listaId[0] > 0)
				{
					CONN_STRING = CONN_STRING_LOCAL;
					listaId.AddRange(Productos.Editar(conn, IdProducto, Foto, CodPersonalizado, Nombre, Descripcion, Marca, tipoPrecio, LimiteDescuento, SA, MinA, PrecioA, SB, MinB, PrecioB, SC, MinC, PrecioC, ltPrecios, PrefA, PrefB, PrefC, PrefD, UsuarioId, Status, IVA, IEPS, TallaMX, TallaUSA, ColorProducto, QR, Acabado, ColorStr, Gif, CambiaQR, CambiaCodigo, CodigoPersonalizadoOriginal, codigoSat));
				}

				// Restores the saved connection string, rebuilding conn and EstoyEnLocalHost as in
				// CrearProducto.
				CONN_STRING = CONN_P;

				return listaId;
			}

        public static bool EditarProducto
            (
            int IdProducto,
            string fotoRenombrada, bool tipo = false
            )
        {
            // Writes a renamed photo name for the product; tipo is passed through unchanged and
            // defaults to false.
            return Productos.Editar(conn, IdProducto, fotoRenombrada, tipo);
        }

		public static DataTable ObtenerProductos(int AgenteId = -1)
		{
			return Productos.ObtenerProductos(conn, LicenciaId, AgenteId);
		}

        public static DataTable ObtenerProductosBySucursal(int SucursalId = -1)
        {
            return Productos.ObtenerProductosBySucursal(conn, LicenciaId, SucursalId);
        }

        public static Hashtable ObtenerProductoById(int IdProducto)
		{
			return Productos.ObtenerProductoById(conn, IdProducto, LicenciaId);
		}

		public static List<string> ObtenerProductosNombreByMarca(int IdMarca)
		{
			return Productos.ObtenerNombreProductosByMarca(conn, IdMarca);
		}

		public static List<string> ObtenerProductosIdByMarca(int IdMarca)
		{
			return Productos.ObtenerIdProductosByMarca(conn, IdMarca);
		}

		public static int ObtenerProductoIdByCodPersonalizado(string CodPersonalizado)
		{
			// Looks products up by custom code; the two trailing empty strings are passed as the
			// helper's remaining arguments.
			return Productos.ObtenerId(conn, "CodPersonalizado", CodPersonalizado, "", "");
		}

		public static int ObtenerProductoIdByCodQR(string codQr)
		{
			return Productos.ObtenerId(conn, "QR", codQr, "", "");
		}

		public static DataTable ObtenerMarcas()
		{
			return Productos.ObtenerMarcas(conn);
		}

		public static DataTable ObtenerProductosEnLista(List<int> ProductosId, int IdSucursal)
		{
			return Productos.ObtenerProductosEnLista(conn, ProductosId, IdSucursal);
		}
		/// FIN PRODUCTOS

		/// INICIO PEDIDOS
		public static int ObtenerPedidoIdByCodPersonalizado(string CodPersonalizado)
		{
			// Searches the IdPersonalizado column through the static Pedidos member, with no
			// license argument.
			return Pedidos.ObtenerId(conn, "IdPersonalizado", CodPersonalizado);
		}

		public static int RealizarContraPedido(Devoluciones.ContraPedido contraPedido)
		{
			return Devoluciones.RealizarDevolucion(conn, contraPedido);
		}

		public static Devoluciones.ContraPedido PrepararContraPedido(int IdAgenteNueva,int IdSucursalNueva, int IdPedido, Hashtable infoPedido, DataTable productos)
		{
			return Devoluciones.PrepararContraPedido(conn, IdAgenteNueva, IdSucursalNueva, IdPedido, infoPedido, productos);
		}

		public static int CrearPedido
		(
		    string Status,
		    int IdCliente,
		    double ImporteTotal,
		    string comentarios, 
		    Hashtable[] Productos,
		    int VendedorId,
		    int idSucursal = -1,
		    int IdAgente = -1,
		    int MetodoPago = 0,
		    int TipoPrecioPedido = 1,
			decimal Descuentoa = 0,
			decimal Descuentob = 0,
			decimal Descuentoc = 0,
            string NoTarjeta = null, 
            string Facturacion = "Sin Asignar", bool individual = false, bool EsDuplicado = false,double Servicio = 0,int IdPropuesta = 0
		)
		{
			// The helper takes IdAgente before comentarios and ImporteTotal after them, and
			// VendedorId after individual. This differs from this method's parameter order, so the
			// arguments must not be reordered to match.
			return pedidos.Crear(conn, Status, IdCliente, IdAgente, comentarios, ImporteTotal, Productos, idSucursal, MetodoPago, TipoPrecioPedido, Descuentoa, Descuentob, Descuentoc, NoTarjeta, Facturacion, individual, VendedorId, EsDuplicado,Servicio,IdPropuesta);
		}

		/// <summary>
		/// Editar un pedido
		/// </summary>
		/// <param name="IdPedido">Pedido que se va a editar</param>
		/// <param name="comentarios">Comentarios del pedido</param>
		/// <param name="status">Solicitado (dejar este)|Vendido(NO USAR!!!)|Repartido(No utilizar!!!)|Liquidado|Cancelado(No Utilizar!!)|Borrado</param>
		/// <param name="FechaLiquidacion">VARIABLE VIEJA, ACTUALMENTE NO UTILIZADA!</param>
		/// <param name="IdCliente"></param>
		/// <param name="idVendedor"></param>
		/// <returns></returns>
		public static bool EditarPedido(int IdPedido, string comentarios = null, string status = null, string FechaLiquidacion = null, int IdCliente = -1, int idVendedor = -1, int PedidoInicialFranquicia = -1)
        {
            // The helper receives status before comentarios, the reverse of this method's
            // parameters. Null and -1 values are passed through unchanged.
            return pedidos.Editar(conn, IdPedido, status, comentarios, FechaLiquidacion, IdCliente, idVendedor, PedidoInicialFranquicia);
        }

        public static DataTable ObtenerPedidos(bool IdLicenciaSurtidora = false)
        {
            // The third argument is 0 here; the consignment variant below passes 1 or 2.
            return pedidos.ObtenerPedidos(conn, IdLicenciaSurtidora, 0);
        }

		public static DataTable ObtenerPedidosConsigna(bool Consigna = false)
		{
			// Passes 1 when Consigna is false and 2 when true, with the surtidora flag fixed to
			// false.
			return pedidos.ObtenerPedidos(conn, false, !Consigna ? 1 : 2);
		}

		public static Hashtable ObtenerPedido(int IdPedido)
		{
			return pedidos.ObtenerPedido(conn, LicenciaId, IdPedido);
		}

		public static DataTable ObtenerProductosPedidos(int IdPedido = -1, int IdCliente = -1)
		{
			return pedidos.ObtenerProductosPedidos(conn, IdPedido, IdCliente, LicenciaId);
		}

		public static DataTable ObtenerLocalizacionesPedidos(int AgenteId, DateTime Dia)
		{
			return pedidos.ObtenerLocalizaciones(conn, AgenteId, Dia);
		}

		public static bool editarTipoFacturacion(string tipo, int idPedido)
		{
			return pedidos.editarTipoFacturacion(conn, tipo, idPedido);
		}

		public static bool editarTipoFacturacion(string tipo, int[] idPedido)
		{
			return pedidos.editarTipoFacturacion(conn, tipo, idPedido);
		}

		public static string obtenerTipoFacturacionPorIdPedido(int idPedido)
		{
			return pedidos.obtenerTipoFacturacionPorIdPedido(conn, idPedido);
		}

		public static string asignarFolio(int[] Ids, string folioInicial)
		{
			return pedidos.asignarFolio(conn, LicenciaId, Ids, folioInicial);
		}
		
		public static bool restaurarFolio(string folio)
		{
			return pedidos.restaurarFolio(conn, folio);
		}

		public static DataTable ObtenerAlmacenPorSucursalId(int SucursalId, int LicenciaIdCambiar = -1)
		{
			int licenciaID = LicenciaId;
			if (LicenciaIdCambiar > 0)
				licenciaID = LicenciaIdCambiar;

			return pedidos.ObtenerAlmacenPorSucursalId(conn, SucursalId, licenciaID);
		}

        public static DataTable ObtenerPedidosBorrados(int idLicencia)
        {
            return pedidos.ObtenerPedidosBorrados(conn, idLicencia);
        }
		/// FIN PEDIDOS

		/// INICIO ALMACEN

		public static DataTable listarProductosAlmacen(int SucursalId)
		{
			return Almacenes.listarProductosAlmacen(conn, LicenciaId, SucursalId);
		}	

		public static DataTable listarProductosLike(string marca, string nombre, int SucursalId)
		{
			return Almacenes.listarProductosLike(conn, LicenciaId, marca, nombre, SucursalId);
		}		

		public static List<string> ImportarAlmacen(List<Hashtable> almacen, ref ProgressBar Barra, ref Label Datos)
		{
			return Almacenes.ImportarAlmacen(conn, almacen, ref Barra, ref Datos);
		}

		public static List<string> ListarMarcas()
		{
			return Almacenes.listarMarcas(conn, LicenciaId);
		}	

		public static List<string> ListarProductosNombres(string marca)
		{
			return Almacenes.listarProductos(conn, LicenciaId, marca);
		}

		public static List<string> ListarProductosNombres(int Agente = -1)
		{
			return Almacenes.listarProductos(conn, "Nombre", LicenciaId, Agente);
		}

		public static List<string> ListarProductosCodigos(int Agente = -1)
		{
			return Almacenes.listarProductos(conn, "CodPersonalizado", LicenciaId, Agente);
		}

		public static DataTable ListarProductosCodigosQR(int Agente = -1)
		{
			return Almacenes.ObtenerProductosQR(conn, LicenciaId, Agente);
		}

		public static DataTable obtenerIdMarcaProducto(string marca, string producto)
		{
			return Almacenes.obtenerIdMarcaProducto(conn, LicenciaId, marca, producto);	
		}

		public static List<string> comprobarExisteProducto(string idMarca, string idProducto)
		{
			return Almacenes.comprobarExisteProducto(conn, LicenciaId, idMarca, idProducto);
		}

		public static Hashtable ObtenerAlmacenGeneralById(int IdAlmacenGeneral)
		{
			return Almacenes.ObtenerAlmacenGeneralById(conn, LicenciaId, IdAlmacenGeneral);
		}

		public static int ObtenerCantidadAlmacenGeneral(int IdSucursal, int Producto)
		{
			return Almacenes.ObtenerCantidadAlmacenGeneral(conn, LicenciaId, Producto, IdSucursal);
		}

		public static int EditarProductoAlmacen(int IdAlmacenGeneral, decimal totalSucursal, decimal EntradaSalida, string comentarios, int IdOrdenCompra, string Tipo, decimal max = 0, decimal min = 0, bool problema = false)
		{
			// The helper receives a fixed -1 between min and problema; every other value is passed
			// through in order.
			return Almacenes.EditarAlmacenGeneral(conn, IdAlmacenGeneral, totalSucursal, EntradaSalida, comentarios, IdOrdenCompra, Tipo, max, min, -1, problema);
		}

		public static List<string> ObteneragentesNombresActivosAsignadosAlmacen()
		{
			// The status argument is raw SQL text that follows the quoted 'Activo' with an OR on
			// status = 'Inactivo', so both statuses are listed.
			return agentes.ObtenerListaByStatusAsignados(conn, "Nombre", LicenciaId, "'Activo' or status = 'Inactivo' ");
		}

		public static bool verificarExisteRuta(string nomAgente, int IdProducto)
		{
			return Almacenes.verificarExisteRuta(conn, nomAgente, IdProducto);
		}

		public static int ObtenerCantidadAlmacenDeAgente(int IdAgente, int IdProducto)
		{
			return Almacenes.ObtenerCantidadAlmacenNetaDeAgente(conn, LicenciaId, IdAgente, IdProducto);
		}
		
		public static int EditarAlmacenGeneralCantidad(int IdAlmacenGeneral, int EntradaSalida, decimal totalSucursal, string Tipo, string Comentarios)
		{
			// Ids below 1 return 0 without calling the database.
			if(IdAlmacenGeneral < 1)
				return 0;
			else
				return Almacenes.EditarAlmacenGeneralCantidad(conn, IdAlmacenGeneral, EntradaSalida, totalSucursal, Tipo, Comentarios);
		}


		public static int ObtenerIdAlmacenGeneral(int SucursalId, int IdProducto)
		{
			return Almacenes.ObtenerIdAlmacenGeneral(conn, SucursalId, IdProducto);
		}

		public static bool CrearAlmacenRuta(int IdProducto, int IdAgente, int CantidadProductos, string Comentarios)
		{
			return Almacenes.AsignarAlmacenRuta(conn, LicenciaId, IdProducto, IdAgente, CantidadProductos, Comentarios);
		}

		public static bool EditarAlmacenRuta(int IdAlmacenRuta, int CantidadProductos, string Comentarios)
		{
			return Almacenes.EditarAlmacenRuta(conn, IdAlmacenRuta, LicenciaId, CantidadProductos, Comentarios);
		}

		public static bool EditarAlmacenRutaCantidad(int IdAlmacenRuta, int Cantidad)
		{
			return Almacenes.EditarAlmacenRutaCantidad(conn, IdAlmacenRuta, Cantidad);
		}

		public static Hashtable ObtenerAlmacenRutaById(int Id)
		{
			return Almacenes.ObtenerAlmacenRutaById(conn, Id); 
		}

		public static DataTable ObtenerRutasDeAgente(int AgenteId = -1)
		{
			return Almacenes.ObtenerRutasDeAgente(conn, AgenteId);
		}

		public static int ObtenerIdAlmacenRutaByAgente(int ProductoId, int AgenteId)
		{
			return Almacenes.ObtenerIdAlmacenRutaByAgente(conn, ProductoId, AgenteId);
		}
		/// FIN ALMACEN

		/// INICIO MARCAS
		public static int AgregarMarca(string Nombre, string nombreFoto)
		{
			return Productos.AgregarMarca(conn, Nombre, LicenciaId, nombreFoto);
		}

		public static bool EditarMarca(int Id, string Nombre, string nombreFoto)
		{
			return Productos.EditarMarca(conn, Id, Nombre, LicenciaId,nombreFoto);
		}

		public static List<string> ObtenerMarcasNombres()
		{
			return Productos.ObtenerMarcasNombres(conn, LicenciaId);
		}

		public static Hashtable ObtenerMarca(int IdMarca)
		{
			return Productos.ObtenerMarca(conn, IdMarca);
		}

		public static bool VerificarExisteMarca(string marca)
		{
			return !(ObtenerMarcaIdByNombre(marca) == -1);
		}

		public static int ObtenerMarcaIdByNombre(string NombreMarca)
		{
			Hashtable htMarca = Productos.ObtenerMarcaByNombre(conn, NombreMarca);
			if (htMarca != null)
				return Convert.ToInt32(htMarca["Id"]);
			
			return -1;
		}

		/// FIN MARCAS

		/// INICIO AGENTES
		public static int CrearAgente
		(
			string Foto,
			string Nombre,
			string Paterno,
			string Materno,
			string Celular,
			string TelCasa,
			string TelOficina,
			string TelOtro,
			string ContactoEmergencia,
			string TelefonoContacto,
			string Email,
			string TipoSangre,
			DateTime FechaNacimiento,
			string Sexo,
			string EstadoCivil,
			string Calle,
			string Interior,
			string Exterior,
			string Colonia,
			string Municipio,
			string Estado,
			string CP, 
                     string ComentariosAgentes 
		)
		{
			return agentes.Crear(conn, ACTIVO, Foto, Nombre, Paterno, Materno, Celular, TelCasa, TelOficina, TelOtro, ContactoEmergencia, TelefonoContacto, Email, TipoSangre,
								FechaNacimiento, Sexo, EstadoCivil, Calle, Interior, Exterior, Colonia,
								Municipio, Estado, CP, ComentariosAgentes, UsuarioId, LicenciaId);
		}

		public static bool EditarAgente
		(
			int Id,
			string Status,
			string Foto,
			string Nombre,
			string Paterno,
			string Materno,
			string Celular,
			string TelCasa,
			string TelOficina,
			string TelOtro,
			string ContactoEmergencia,
			string TelefonoContacto,
			string Email,
			string TipoSangre,
			DateTime FechaNacimiento,
			string Sexo,
			string EstadoCivil,
			string Calle,
			string Interior,
			string Exterior,
			string Colonia,
			string Municipio,
			string Estado,
			string CP,
			string ComentariosAgentes,
     string PassMovil
        )
		{
			return agentes.Editar(conn, Id, Status, Foto, Nombre, Paterno, Materno, Celular, TelCasa, TelOficina, TelOtro, ContactoEmergencia, TelefonoContacto, Email, TipoSangre,
								FechaNacimiento, Sexo, EstadoCivil, Calle, Interior, Exterior, Colonia,
								Municipio, Estado, CP, ComentariosAgentes, UsuarioId, LicenciaId, PassMovil);
		}

        public static bool EditarAgente
        (   
            int AgenteId, 
            string nombreFotoRenombrada
        )
        {
            return agentes.Editar(conn, AgenteId, nombreFotoRenombrada);
        }

        public static List<string> CrearAgentes(List<Hashtable> ListaAgentes, ref ProgressBar Barra, ref Label Datos)
		{
			return agentes.Crear(conn, ListaAgentes, ref Barra, ref Datos);
		}

        public static bool renombrarFoto
            (
            int Id, string Foto
            )
        {
            return agentes.renombrarFoto(conn, Id, Foto);
        }

		public static bool ExisteAgente(string nombre)
		{
			return !ObtenerAgenteIdByNombre(nombre).Equals(-1);
		}

		public static DataTable Buscaragentes
		(
			string[] Columnas, string Status = "'"+ACTIVO+"'"
		)
		{
			return agentes.Buscar(conn, Columnas, Status, LicenciaId);
		}

		public static bool AsignarAgenteSucursal(int AgenteId, int SucursalId)
		{
			// The helper's result is ignored; the return value reflects only the new assignment.
			agentes.EliminarAsignacionASucursal(conn, AgenteId, SucursalId);//Se eliminar otra asignacion del agente, ya que ahora solo puede estar en una sucursal.
			return agentes.AsignarSucursal(conn, AgenteId, SucursalId);
		}

		public static bool DesAsignarAgenteSucursal(int AgenteId, int SucursalId)
		{
			return agentes.EliminarAsignacionASucursal(conn, AgenteId, SucursalId); 
		}

		public static Hashtable ObteneragentesById(int agentesId)
		{
			return agentes.ObtenerById(conn, agentesId);
		}

		public static Hashtable ObteneragentesById(int agentesId, string Cols)
		{
			return agentes.ObtenerById(conn, agentesId, Cols);
		}

		public static List<string> ObteneragentesNombres()
		{
			return agentes.ObtenerLista(conn, "CONCAT(Nombre, ' ', ApellidoPaterno, ' ', ApellidoMaterno)", LicenciaId, "");
		}

        public static List<string> ObtenerAgentesNombresAsignado(int Id)
        {
            // -1 means no branch, and then every agent of the license is listed.
            if(!Id.Equals(-1))
                return agentes.ObtenerListaEnSucursal(conn, "CONCAT(Nombre, ' ', ApellidoPaterno, ' ', ApellidoMaterno)", LicenciaId, Id);
            else
                return agentes.ObtenerLista(conn, "CONCAT(Nombre, ' ', ApellidoPaterno, ' ', ApellidoMaterno)", LicenciaId, "");
        }

		public static List<string> ObteneragentesNombresActivos()
		{
			return agentes.ObtenerListaByStatus(conn, "CONCAT(Nombre, ' ', ApellidoPaterno, ' ', ApellidoMaterno)", LicenciaId, "'" + ACTIVO + "'", ""); 
		}

		public static List<string> ObteneragentesNombresActivosPorSucursal(int SucursalId)
		{
			// Uses the same call as ObteneragentesNombresActivos; the SucursalId argument is not
			// passed on.
			return agentes.ObtenerListaByStatus(conn, "CONCAT(Nombre, ' ', ApellidoPaterno, ' ', ApellidoMaterno)", LicenciaId, "'" + ACTIVO + "'", ""); 
		}

		public static List<string> ObteneragentesNombresActivosAsignados()
		{
			return agentes.ObtenerListaByStatusAsignados(conn, "CONCAT(Nombre, ' ', ApellidoPaterno, ' ', ApellidoMaterno)", LicenciaId, "'" + ACTIVO + "'");
		}

		public static int ObtenerAgenteIdByNombre(string nombre)
		{
			return agentes.ObtenerId(conn, "CONCAT(Nombre, ' ', ApellidoPaterno, ' ', ApellidoMaterno)", nombre, LicenciaId);
		}

		public static string ObtenerNombreAgenteByIdAgente(int idAgente)
		{
			return agentes.ObtenerNombre(conn, idAgente);
		}
		/// FIN AGENTES

		/// INICIO ABONOS
		public static bool CrearAbono
		(
			int IdPedido,
			double Precio,
			int MetodoPago,
			string comentarios = ""

		)
		{
			// A zero amount writes nothing and still reports success; any other amount, including
			// a negative one, is passed to the helper.
			if (!(Precio.Equals(0)))
				return Abonos.Crear(conn, IdPedido, Precio, MetodoPago,comentarios);
			return true;
		}

		public static DataTable ObtenerAbonos(int IdPedido)
		{
			// Passes a single space as the helper's condition text.
			return Abonos.ObtenerAbonos(conn, IdPedido," ");
		}

		/// FIN ABONOS

		/// INICIO SUGERENCIAS
		public static int CrearSugerencia
		(
			string Tipo,
			string Sugerencia,
			string NombreFoto
		)
		{
			return Sugerencias.Crear(conn, Tipo, Sugerencia, NombreFoto);
		}

		public static bool EditarSugerencia
		(
			int Id,
			string NombreFoto
		)
		{
			return Sugerencias.Editar(conn, Id, NombreFoto);
		}

		public static DataTable ObtenerSugerencias()
		{
			return Sugerencias.ObtenerSugerencias(conn);
		}
		/// FIN SUGERENCIAS

		/// INICIO PROVEEDORES
		public static bool crearProveedor
		(
			Image Foto,
			string Nombre,
			string Calle,
			string Interior,
			string Exterior,
			string Colonia,
			string Municipio,
			string Estado,
			string CP,
			string RazonSocial,
			string RFC,
			bool FiscalIgualFisico,
			string FiscalCalle,
			string FiscalInterior,
			string FiscalExterior,
			string FiscalColonia,
			string FiscalMunicipio,
			string FiscalEstado,
			string FiscalCP,
			string TelefonoLocal1,
			string TelefonoLocal2,
			string TelefonoLocal3,
			string CelularGerente,
			string EmailGerente,
			string PaginaWeb,
			string Comentarios
		)
		{
			return proveedores.Crear(conn, ACTIVO, Foto, Nombre, Calle, Interior, Exterior, Colonia, Municipio, Estado, CP, RazonSocial, RFC, FiscalIgualFisico, FiscalCalle, FiscalInterior, FiscalExterior, FiscalColonia, FiscalMunicipio, FiscalEstado, FiscalCP, TelefonoLocal1, TelefonoLocal2, TelefonoLocal3, CelularGerente, EmailGerente, PaginaWeb, Comentarios, UsuarioId, LicenciaId);
		}

		public static bool editarProveedor
		(
			int Id ,
			string Status,
			string Foto,
			string Nombre,
			string Calle,
			string Interior,
			string Exterior,
			string Colonia,
			string Municipio,
			string Estado,
			string CP,
			string RazonSocial,
			string RFC,
			bool FiscalIgualFisico,
			string FiscalCalle,
			string FiscalInterior,
			string FiscalExterior,
			string FiscalColonia,
			string FiscalMunicipio,
			string FiscalEstado,
			string FiscalCP,
			string TelefonoLocal1,
			string TelefonoLocal2,
			string TelefonoLocal3,
			string CelularGerente,
			string EmailGerente,
			string PaginaWeb,
			string Comentarios
		)
		{
			return proveedores.Editar(conn, Id, Status, Foto, Nombre, Calle, Interior, Exterior, Colonia, Municipio, Estado, CP, RazonSocial, RFC, FiscalIgualFisico, FiscalCalle, FiscalInterior, FiscalExterior, FiscalColonia, FiscalMunicipio, FiscalEstado, FiscalCP, TelefonoLocal1, TelefonoLocal2, TelefonoLocal3, CelularGerente, EmailGerente, PaginaWeb, Comentarios, UsuarioId, LicenciaId);
		}

		public static bool ExisteProveedor(string nombre)
		{
			return !ObtenerProveedorIdByNombre(nombre).Equals(-1);
		}

		public static DataTable BuscarProveedores
		(
			string[] Columnas, string Status = "'" + ACTIVO + "'"
		)
		{
			return proveedores.Buscar(conn, Columnas, Status, LicenciaId);
		}

		public static Hashtable ObtenerProveedorById(int proveedorId)
		{
			return proveedores.ObtenerById(conn, proveedorId);
		}

		public static List<string> ObtenerProveedorNombres()
		{
			return proveedores.ObtenerLista(conn, "Nombre", LicenciaId);
		}
		
		public static List<string> ObtenerProveedorNombresActivo()
		{
			return proveedores.ObtenerListaByStatus(conn, "Nombre", LicenciaId);
		}

		public static List<string> ObtenerProveedorId()
		{
			return proveedores.ObtenerListaByStatus(conn, "Id", LicenciaId);
		}

		public static int ObtenerProveedorIdByNombre(string nombre)
		{
			return proveedores.ObtenerId(conn, "Nombre", nombre, LicenciaId);
		}

		public static List<string> ImportarProveedores(List<Hashtable> htProveedores, ref ProgressBar Barra, ref Label Datos)
		{
			return proveedores.ImportarProveedores(conn, htProveedores, ref Barra, ref Datos);
		}
		/// FIN PROVEEDORES

		/// INICIO ORDENES COMPRA
		public static bool CrearOrden
		(
			Hashtable htOrden,
			DataTable dtProductos
		)
		{
			return ordenes.CrearOrden(conn, htOrden, dtProductos);
		}

		public static DataTable ObtenerProductosOrdenadosPorIdOrden
		(
			int OrdenId, int Rev = 0
		)
		{
			return ordenes.ObtenerProductosOrdenadosPorIdOrden(conn, OrdenId, Rev);
		}

		public static DataTable ObtenerOrdenesCompra()
		{
			return ordenes.ObtenerOrdenes(conn);
		}

		public static Hashtable ObtenerOrdenDeCompraPorId(int OrdenId, int Rev = 0)
		{
			return ordenes.ObtenerOrdenDeCompraPorId(conn, OrdenId, Rev);
		}
		/// FIN ORDENES COMPRA


		public static List<string> SincronizarStock(bool EnLinea, int idsucursal, ref ProgressBar Barra, ref Label Estado)
		{	
			List<string> updates = new List<string>();	
			// true pushes local data up to the cloud; false downloads the database for the given
			// branch into the local host.
			if(EnLinea)
				updates = SincronizacionLocalNube.SincronizarNubeDesdeLocal(conn, idsucursal, ref Barra, ref Estado);
			else
				updates = SincronizacionLocalNube.DescargarBDDaLocalHost(conn, idsucursal, ref Barra, ref Estado);
			
			return updates;
		}

		public static bool GenerarHistorialOrdenCompra
		(
			int OrdenId,
			Hashtable htDatosOrden,
			DataTable dtArticulos
		)
		{
			return ordenes.GenerarHistorialOrdenCompra(conn, OrdenId, htDatosOrden, dtArticulos);
		}
		
		public static DataTable ObtenerHistorialGeneral(int ProductoId)
		{
			return Almacenes.ObtenerAlmacenGeneralHistorialById(conn, ProductoId);
		}

		public static Hashtable ObtenerProductoDetalleById(int ProductoId)
		{
			return Productos.ObtenerProductoDetalleById(conn, ProductoId);
		}

		public static bool EditarProductoDetalle(int IdProducto, Hashtable ht)
		{
			return Productos.EditarProductoDetalle(conn, ht, IdProducto);
		}

		public static int CrearPresupuesto
		(
			Hashtable ht,
			DataTable Productos 
		)
		{
			return Presupuestos.Crear(conn, ht, Productos);
		}

		public static DataTable ObtenerPresupuestos()
		{
			return Presupuestos.ObtenerPresupuestos(conn);
		}

		public static bool EditarPresupuesto
		(
			int IdPresupuesto, string Status
		)
		{
			return Presupuestos.Editar(conn, IdPresupuesto, Status);
		}

		public static bool EditarAlmacenGeneral
		(
			int IdActual,
			int IdNuevo
		)
		{
			bool result = false;
			// Passes the current and new almacen ids through in that order; used by
			// ActualizarAlmacenDeSucursales to pair local rows with cloud rows.
			result = Almacenes.EditarAlmacenGeneral(conn, IdActual, IdNuevo);

			return result;
		}

		public static bool ActualizarAlmacenDeSucursales(string CodPersonalizado, int Cantidad)
		{
			// The connection string and local flag are captured first, because switching
			// CONN_STRING rebuilds conn and recomputes EstoyEnLocalHost.
			bool isLocal = EstoyEnLocalHost;
			var connString = CONN_STRING;
			var Resultado = true;

			// Without a network, the message is shown and false is returned before any write.
			if (!NetworkInterface.GetIsNetworkAvailable())
			{
				MessageBox.Show("Usted debe contar con conexión a internet estable para proceder con la solicitud");
				return false;
			}

			if (isLocal)
				CONN_STRING = CONN_STRING_NUBE;
			
			// A null or empty result from the first pass returns false.
			var dtActualizacion = Almacenes.ActualizarAlmacenSucursales(conn, CodPersonalizado, Cantidad);
			if (dtActualizacion == null)
				return false;

			if (dtActualizacion.Rows.Count < 1)
				return false;

			if (isLocal)
			{
				CONN_STRING = CONN_STRING_LOCAL;
				// Local rows are paired with cloud rows by position, so the local result's row
				// order must match the cloud result's.
				var dtActualizacion2 = Almacenes.ActualizarAlmacenSucursales(conn, CodPersonalizado, Cantidad);
				foreach (DataRow row in dtActualizacion2.Rows)
				{
					var indice = dtActualizacion2.Rows.IndexOf(row);
					var IdAlmacenGeneral = Convert.ToInt32(row["Id"]);
					var IdAlmacenGeneral2 = Convert.ToInt32(dtActualizacion.Rows[indice]["Id"]);
					// The && keeps the outcome false once any pairing fails, and it also skips
					// EditarAlmacenGeneral for every later row.
					var result = Resultado && EditarAlmacenGeneral(IdAlmacenGeneral, IdAlmacenGeneral2);
					Resultado = result;
					// Each successfully paired local row is appended to the cloud table, which is
					// used only inside this method.
					if (result == true)
						dtActualizacion.Rows.Add(row.ItemArray);
				}
			}

			// Restores the original string, rebuilding conn and the local flag.
			CONN_STRING = connString;
			return Resultado;
		}

		public static DataTable ActualizarAlmacenDeSucursales(int IdSucursal, int Cantidad)
		{
			// Single pass against the current database only. Null and empty results are both
			// reported as null, so callers cannot tell them apart.
			var dtActualizacion = Almacenes.ActualizarAlmacenSucursales(conn, IdSucursal, Cantidad);
			if (dtActualizacion == null)
				return null;

			if (dtActualizacion.Rows.Count < 1)
				return null;

			return dtActualizacion;
		}

		public static string DialogComentario()
		{
			// Builds a modal, fixed 500 by 200 prompt on every call.
			Form prompt = new Form();
			prompt.Width = 500;
			prompt.Height = 200;
			prompt.MaximumSize = new Size(500, 200);
			prompt.MinimumSize = new Size(500, 200);
			prompt.Text = "Agregar Comentario";
			System.Windows.Forms.Label textLabel = new System.Windows.Forms.Label() { Left = 70, Top = 20, Width = 400, Text = "Agregue un comentario a su Transaccion" };
			// The text box limits input to 80 characters.
			System.Windows.Forms.TextBox inputBox = new System.Windows.Forms.TextBox() { Left = 40, Top = 50, Width = 420, MaxLength = 80 };
			System.Windows.Forms.Button confirmation = new System.Windows.Forms.Button() { Text = "Ok", Left = 200, Width = 100, Top = 100 };
			// Ok only closes the form; closing it by other means still returns whatever was typed,
			// and an empty box returns an empty string.
			confirmation.Click += (sender, e) => { prompt.Close(); };
			prompt.Controls.Add(confirmation);
			prompt.Controls.Add(textLabel);
			prompt.Controls.Add(inputBox);
			// ShowDialog blocks until the form closes, so the text is read only after the user is
			// done.
			prompt.ShowDialog();
			return inputBox.Text;
		}

		//***
		#region----Eventos

		public static class Eventos
		{
			/// <summary>
			/// Static event: any form can subscribe, and subscribers stay referenced until they
			/// unsubscribe.
			/// </summary>
			public delegate void CompleteHandler(CompleteEventArgs args);
			public static event CompleteHandler Complete;

			/// <summary>
			/// Notifies subscribers with empty arguments; when nobody has subscribed, the call does
			/// nothing.
			/// </summary>
			public static void ActualizarForma()
			{
				if (Complete != null)
					Complete(new CompleteEventArgs());
			}
		}

		/// <summary>
		/// Carries no data; the event itself is the only signal.
		/// </summary>
		public class CompleteEventArgs : EventArgs
		{
			public CompleteEventArgs()
			{ }
		}	
		#endregion
		//***

	
		#region ----Miembros Estáticos----
		public static string UserLocal = "hydra_local";
		/// <summary>
		/// Read from AppSettings once when the type initializes; null if the key is absent.
		/// </summary>
		public static string PassLocal = System.Configuration.ConfigurationManager.AppSettings["PASS_LOCAL"];


        /// <summary>
        /// Variable que se usa para mostrar el id del el agente asignado del usuario que se logeó (La parte Alpha)
        /// </summary>
        public static int IdAgenteAsignado = -1;

		/// <summary>
		/// Variable usada para llevar el manejo de constantes
		/// para identificar al usuario - ADMIN DE PLATAFORMA
		/// </summary>
		public static int TU_ADMIN_PLATAFORMA = 1;

		/// <summary>
		/// Variable usada para llevar el manejo de constantes
		/// para identificar al usuario - ADMIN MASTER (USUARIO SUPERIOR EN CADA LICENCIA)
		/// </summary>
		public static int TU_ADMIN_MASTER = 2;

		/// <summary>
		/// Variable usada para llevar el manejo de constantes
		/// para identificar al usuario - ADMIN DE LICENCIAS (PUEDE CREAR LICENCIAS HIJAS CON SUS USUARIOS ADMINISTRATIVOS (VENDEDORES Y ADMIN))
		/// </summary>
		public static int TU_ADMIN_LICENCIAS = 3;

		/// <summary>
		/// Variable usada para llevar el manejo de constantes
		/// para identificar al usuario - SUPERVISOR LICENCIAS 
		/// (DA SEGUIMIENTO AL RESTO DE LAS LICNECIAS PERO NO PUEDE CREARLAS ACTUALMENTE (no en pruebas))
		/// </summary>
		public static int TU_SUPERVISOR_LICENCIAS = 19;

		/// <summary>
		/// Variable usada para llevar el manejo de constantes
		/// para identificar al usuario - ALMACENISTA MASTER O ALMACENISTA (ACTUALMENTE SIN USO OFICIAL)
		/// </summary>
		public static int TU_ALMACENISTA = 4;

		/// <summary>
		/// Variable usada para llevar el manejo de constantes
		/// para identificar al usuario - AGENTES (VENDEDOR EN VENTAS)
		/// </summary>
		public static int TU_AGENTE = 5;

		/// <summary>
		/// Variable usada para llevar el manejo de constantes
		/// para identificar al usuario - ADMINISTRADOR FRANQUICIA  (VENDEDOR) (ACTUALMENTE SIN USO OFICIAL)
		/// </summary>
		public static int TU_ADMIN_FRANQUICIA = 17;

		/// <summary>
		/// Variable usada para llevar el manejo de constantes
		/// para identificar al usuario - DEVELOPER
		/// </summary>
		public static int TU_DEV = 6;

		/// <summary>
		/// Variable usada para llevar el manejo de constantes
		/// para identificar al usuario - DUEÑO (LICENCIALITE USUARIO DUEÑO)
		/// </summary>
		public static int TU_DUENO = 7;
		
		/// <summary>
		/// Variable usada para llevar el manejo de constantes
		/// para identificar al usuario - MERCADOTECNIA O PAGINADOR DE PEDIDOS (MODULO PAGINAR PEDIDOS) (LICENCIALITE USUARIO)
		/// </summary>
		public static int TU_MERCA = 8;

		/// <summary>
		/// Variable usada para llevar el manejo de constantes
		/// para identificar al usuario - ALMACENISTA (INGRESO DE ALMACEN STOCK POR SUCURSAL) (LICENCIALITE USUARIO)
		/// </summary>
		public static int TU_ALMACEN = 9;

		/// <summary>
		/// Variable usada para llevar el manejo de constantes
		/// para identificar al usuario - ALMACENISTA DE MANTENIMIENTO (ALMACENISTA NADA MAS PARA RELOJES)
		/// </summary>
		public static int TU_ALMACEN_REPARACION = 20;
		
		/// <summary>
		/// Variable usada para llevar el manejo de constantes
		/// para identificar al usuario - VENTAS (CAJERO)  (LICENCIALITE USUARIO)
		/// </summary>
		public static int TU_VENTAS = 10;

		/// <summary>
		/// Variable usada para llevar el manejo de constantes
		/// para identificar al usuario - ASISTENTE COMPRAS (LICENCIALITE USUARIO) 
		/// (AGREGAR OPCIONES DE HACER PEDIDO ONLINE A PROVEEDOR O TIENE LICENCIAS DE PROVEEDORES ASIGNADAS PERO AUN NO SE AGREGA ESTA FUNCIONALIDAD)
		/// </summary>
		public static int TU_COMPRAS = 11;
       
		/// <summary>
		/// Variable usada para llevar el manejo de constantes
		/// para identificar al usuario - SUPERVISOR DE VENTAS  (LICENCIALITE USUARIO)
		/// USADO PARA OCULTAR O MOSTRAR Formulario_Agregar_Usuario.cs
		///		en la parte de firma encargado súper visual que permite mostrar otros usuarios de usuario
		/// SUPERVISOR OPERATIVO SE LE MUESTRA VENDEDOR, CAJERO, ADMINISTRADOR (ADMINISTRACIÓN DE SUCURSALES)
		/// </summary>
		public static int TU_SUPERVISOR_VENTAS = 12;

		/// <summary>
		/// Variable usada para llevar el manejo de constantes
		/// para identificar al usuario - ADMINISTRADOR SUPERIOR (USUARIO ESPECIAL PARA AUTORIZAR)
		/// </summary>
		public static int TU_ADMIN_SUPERIOR = 13;

		/// <summary>
		/// Variable usada para llevar el manejo de constantes
		/// para identificar al usuario - ADMINISTRADOR VENTA  (LICENCIALITE USUARIO)
		/// </summary> 
		public static int TU_ADMINISTRADOR_VENTAS = 14;
		
		/// <summary>
		/// Variable usada para llevar el manejo de constantes
		/// para identificar al usuario - JEFE ALMACEN 
		/// </summary>
		public static int TU_JEFE_ALMACEN = 15;

		/// <summary>
		/// Variable usada para llevar el manejo de constantes
		/// para identificar al usuario - JEFE TALLER DE MANTENIMIENTO
		/// </summary>
		public static int TU_JEFE_TALLER = 16;

		/// <summary>
		/// Variable usada para llevar el manejo de constantes
		/// para identificar al usuario - VENTAS DE FRANQUICIA  (LICENCIALITE USUARIO)
		/// </summary>
		public static int TU_VENTAS_FRANQUICIAS = 18;
		#endregion

		/// <summary>
		/// Arreglo con las constantes de los status posibles para un cliente
		/// </summary>
		public readonly static string[] CLIENTE_STATUS_LICENCIA = new[] { CLIENTE_NUEVO, CLIENTE_ACTIVO, CLIENTE_INACTIVO, CLIENTE_POSIBLE_BAJA, CLIENTE_BAJA };

		/// <summary>
		/// Overwritten from the config object on each LoginInit.
		/// </summary>
		public static bool ShouldUseTabletDesign = false; 

		public static bool Sucursales_Creadas = false;

	}
}
