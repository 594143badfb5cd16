using System;
using System.Collections.Generic;
using System.Linq;
using MySqlAdapterP;
using System.Collections;
using System.Windows.Forms;
using System.Data;

namespace Hydra_API
{
    /// <summary>
    /// The class holds no fields. Every method works only through the adapter passed in or through
    /// HAgente.
    /// </summary>
    public class Clientes
    {
        #region "agregar"

        /// <summary>Este método agrega un usuario. Regresa el último código insertado (-1 si no se inserto nada)</summary>
        /// <param name="db">Conexión a la BD</param>
        /// <param name="Nombre">Nombre del cliente</param>
        /// <param name="ApellidoPaterno">Apellido paterno del cliente</param>
        /// <param name="ApellidoMaterno">Apellido materno del cliente</param>
        /// <param name="Celular">Número de celular del cliente</param>
        /// <param name="TelefonoCasa">Teléfono de casa del cliente</param>
        /// <param name="TelefonoOficina">Teléfono de la oficina del cliente</param>
        /// <param name="TelefonoOtro">Teléfono adicional del cliente</param>
        /// <param name="Email">E-mail del cliente</param>
        /// <param name="Email2">E-mail alternativo del cliente</param>
        /// <param name="Origen">procedencia del cliente (Pagina, Twitter, Facebook, NoIdentificado, Tienda)</param>
        /// <param name="ComentariosCliente">Comentarios del cliente</param>
        /// <param name="ComentariosAgente">Comentarios del agente o del cliente</param>
        /// <param name="FechaNacimiento">Fecha de nacimiento del Cliente</param>
        /// <param name="Sexo">Sexo del cliente (Femenino, Masculino</param>
        /// <param name="RFC">RFC del cliente</param>
        /// <param name="Calle">Calle de residencia del cliente</param>
        /// <param name="Interior">Número interior de la residencia del cliente</param>
        /// <param name="Exterior">Número exterior de la residencia del cliente</param>
        /// <param name="Colonia">Colonia de la residencia de cliente</param>
        /// <param name="Municipio">Municipio de la residencia del cliente</param>
        /// <param name="Estado">Estado de la residencia del cliente</param>
        /// <param name="CP">Código postal de la residencia del cliente</param>
        /// <param name="TipoCliente">Tipo de cliente (Efectivo, Crédito) </param>
        /// <param name="Pago">Forma de pago del cliente (Transferencia, Depósito, Cheque, TarjetaCréedito, TarjetaDébito,  Efectivo, AbonoMonedero)</param>
        /// <param name="UsuarioId">Id del que realizo la operación</param>
        /// <param name="LicenciaId">Id de la licencia del agente</param>
        /// <param name="nombreFoto">nombre de la foto en archivos</param>
        /// <returns>Clave del nuevo cliente.</returns>
        public int Crear(MySqlAdapter db,        // Conexión a la BD
                   string Status,
                   string Nombre,               // Nombre del Cliente
                   string Paterno,              // Apellido Paterno del Cliente
                   string Materno,              // Apellido Materno del Cliente
                   string Celular,              // Teléfono Celular del Cliente
                   string TelCasa,              // Teléfono de Casa del Cliente
                   string TelOficina,           // Teléfono de Oficina del Cliente
                   string TelOtro,              // Teléfono Adicional, de Trabajo u Otro del Cliente
                   string Email,                // E-mail del Cliente
                   string Email2,               // E-mail alternativo o secundario del Cliente
                   string Origen,               // Origen ("Pagina", "Twitter", "Facebook", "NoIdentificado", "Tienda")
                   string Estilo,               // Estilo del cliente
                   string ComentariosCliente,   // Comentarios del Cliente (El cliente puede agregar Comentarios ilimitadamente a su perfil)
                   string ComentariosAgente,    // Comentarios del Agente (El Agente puede agregar Comentarios ilimitadamente a su perfil)
                   DateTime FechaNacimiento,    // Fecha de Nacimiento del Cliente
                   string Sexo,                 // Sexo del cliente
                   string RFC,                  // RFC del cliente
                   string Calle,                //Calle donde vive
                   string Interior,             //Numero interio donde vive
                   string Exterior,             // Numero exterior donde vive
                   string Colonia,              // Localidad del cliente
                   string Municipio,            // Ciudad/Lugar donde vive
                   string Estado,               // Estado Geografico donde vive
                   string CP,                   //Codigo Postual de donde vive
                   string Calle2,                //Calle donde vive
                   string Interior2,             //Numero interio donde vive
                   string Exterior2,             // Numero exterior donde vive
                   string Colonia2,              // Localidad del cliente
                   string Municipio2,            // Ciudad/Lugar donde vive
                   string Estado2,               // Estado Geografico donde vive
                   string CP2,                   //Codigo Postual de donde vive
                   string Calle3,                //Calle donde vive
                   string Interior3,             //Numero interio donde vive
                   string Exterior3,             // Numero exterior donde vive
                   string Colonia3,              // Localidad del cliente
                   string Municipio3,            // Ciudad/Lugar donde vive
                   string Estado3,               // Estado Geografico donde vive
                   string CP3,                   //Codigo Postual de donde vive
                   string TipoCliente,          // Tipo de Cliente (Empresa, Efectivo, Diseñadora)
                   string TipoPrecio,          // Tipo de Precio (Empresa, Efectivo, Diseñadora, Mayoreo)
                   string Pago,                 // Forma de Pago del Cliente (transferencia, desposito, chque, tarjeta_credito, tarjeta_debito, paypal, efectivo, abono_monedero)
                   int UsuarioId,               // Id del Usuario que creó el registro (Usuario que estaba iniciada sesión)
                   int LicenciaId,
                   string nombreFoto,           // Nombre de la foto del cliente
                   string RazonSocial,
                    double rango,
                    double saldo,
                    bool Notificacion,
                    int idSucursalCreado,
                    int idAgente
)
        {
            Hashtable ht = new Hashtable();
            ht.Add("StatusEnLicencia", "Nuevo"); //nuevo
            ht.Add("Status", Status); //status
            ht.Add("Nombre", Nombre);
            ht.Add("idsucursal_creada", idSucursalCreado);
            ht.Add("id_agente", idAgente);
            ht.Add("ApellidoPaterno", Paterno);     //solo este campo es obligatorio
            ht.Add("ApellidoMaterno", Materno);
            ht.Add("Celular", Celular);
            ht.Add("TelefonoCasa", TelCasa);
            ht.Add("TelefonoOficina", TelOficina);
            ht.Add("TelefonoOtro", TelOtro);
            ht.Add("Email", Email);
            ht.Add("Email2", Email2);
            ht.Add("Origen", Origen);
            ht.Add("Estilo", Estilo);
            ht.Add("ComentariosCliente", ComentariosCliente);
            ht.Add("ComentariosAgente", ComentariosAgente);
            ht.Add("FechaNacimiento", db.Date(FechaNacimiento));
            ht.Add("Sexo", Sexo);
            ht.Add("RFC", RFC);
            ht.Add("Calle", Calle);
            ht.Add("Exterior", Exterior);
            ht.Add("Interior", Interior);
            ht.Add("Colonia", Colonia);
            ht.Add("Municipio", Municipio);
            ht.Add("Estado", Estado);
            ht.Add("CodigoPostal", CP);


            ht.Add("Calle2", Calle2);
            ht.Add("Exterior2", Exterior2);
            ht.Add("Interior2", Interior2);
            ht.Add("Colonia2", Colonia2);
            ht.Add("Municipio2", Municipio2);
            ht.Add("Estado2", Estado2);
            ht.Add("CodigoPostal2", CP2);

            ht.Add("Calle3", Calle3);
            ht.Add("Exterior3", Exterior3);
            ht.Add("Interior3", Interior3);
            ht.Add("Colonia3", Colonia3);
            ht.Add("Municipio3", Municipio3);
            ht.Add("Estado3", Estado3);
            ht.Add("CodigoPostal3", CP3);
            ht.Add("TipoCliente", TipoCliente);
            ht.Add("ModalidadPago", Pago);
            ht.Add("FechaCreacion", "NOW()");
            ht.Add("CreadoPor", UsuarioId);
            ht.Add("FechaActualizacion", "NOW()");
            ht.Add("ActualizadoPor", UsuarioId);
            ht.Add("LicenciaId", HAgente.LicenciaId);
            ht.Add("TipoPrecio", TipoPrecio);
            // ContrasenaMovil starts as the trimmed licence title, the same text used in
            // UsuarioMovil below.
            ht.Add("ContrasenaMovil", HAgente.LicenciaTitulo.Trim());
            ht.Add("Foto", nombreFoto);
            ht.Add("RazonSoc", RazonSocial);
            ht.Add("RangoMembresia", rango);
            ht.Add("Saldo", saldo);
            // Notificacion is stored as "1" or "0" here, while the full Editar passes its int
            // through as is.
            ht.Add("Notificacion", Notificacion ? "1" : "0");
            // Online is "0" when the row is created on localhost and "1" otherwise. The Editar
            // overloads also use "3" in this column.
            ht.Add("Online", HAgente.EstoyEnLocalHost ? "0" : "1");

            // A value of zero or less means no row was inserted, and it is returned unchanged.
            int IdInsertado = db.InsertRecordId(ht, "clientes", false);
            if (IdInsertado > 0)
            {

                // UsuarioMovil needs the new Id, so it can only be written in a second update
                // after the insert. Example: LicenciaTitulo " ABC " and Id 57 give "c-ABC-57".
                Hashtable htU = new Hashtable();
                htU.Add("UsuarioMovil", "c-" + HAgente.LicenciaTitulo.Trim() + "-" + IdInsertado.ToString());
                // Both branches return the Id, so a failed update still reports the client as
                // created.
                if (db.UpdateRecord(htU, "clientes", Convert.ToInt32(IdInsertado), false))
                    return Convert.ToInt32(IdInsertado);
                else return IdInsertado;
            }
            else
                return IdInsertado;

        }
        #endregion

        #region "editar"

        /// <summary>Método que edita un cliente</summary>
        /// <param name="db">Conexión a la base de datos</param>
        /// <param name="Id">Id del cliente que se quiere modificar</param>
        /// <param name="Nombre">Nombre del cliente</param>
        /// <param name="Paterno">Apellido paterno del cliente</param>
        /// <param name="Materno">Apellido materno del cliente</param>
        /// <param name="Celular">Número de Celular de del cliente</param>
        /// <param name="TelCasa">Número de Casa del cliente</param>
        /// <param name="TelOficina">Número de la oficina del cliente</param>
        /// <param name="TelOtro">Número adicional del cliente</param>
        /// <param name="Email">Email del cliente</param>
        /// <param name="Email2">Email secundario del cliente</param>
        /// <param name="Origen">procedencia del cliente (Pagina , Twitter , Facebook , NoIdentificado, Tienda</param>
        /// <param name="ComentariosCliente">Comentarios del cliente</param>
        /// <param name="ComentariosAgente">Comentarios del agente o del cliente</param>
        /// <param name="FechaNacimiento">Fecha de nacimiento del cliente</param>
        /// <param name="Sexo">Sexo del cliente (Femenino, Masculino)</param>
        /// <param name="RFC">RFC del cliente</param>
        /// <param name="Calle">Calle de la vida del cliente</param>
        /// <param name="Interior">Número interior de la casa del cliente</param>
        /// <param name="Exterior">Número exterior de la casa del cliente</param>
        /// <param name="Colonia">Colonia de la casa del cliente</param>
        /// <param name="Municipio">Municipio de la casa del cliente</param>
        /// <param name="Estado">Estado de la casa del cliente</param>
        /// <param name="CP">Código postal de la casa del cliente</param>
        /// <param name="TipoCliente">Tipo de cliente (Efectivo, Crédito)</param>
        /// <param name="AgenteId">Id del agente asignado al cliente</param>
        /// <param name="Pago">Forma de pago del Cliente (Transferencia, Depósito, Cheque, TarjetaCréedito, TarjetaDébito,  Efectivo, AbonoMonedero)</param>
        /// <param name="UsuarioId">Id del que realizó la operación</param>
        /// <param name="LicenciaId">Id de la licencia del usuario</param>
        /// <param name="ContrasenaMovil">Contraseña del movil</param>
        /// <returns>Boolean si se edito o no el registro(true/false)</returns>
        public bool Editar(MySqlAdapter db,             // Conexión a la BD
                    int Id,                             // Id del cliente
                    string Status,
                    string Nombre,                      // Nombre del Cliente
                    string Paterno,                     // Apellido Paterno del Cliente
                    string Materno,                     // Apellido Materno del Cliente
                    string Celular,                     // Teléfono Celular del Cliente
                    string TelCasa,                     // Teléfono de Casa del Cliente
                    string TelOficina,                  // Teléfono de Oficina del Cliente
                    string TelOtro,                     // Teléfono Adicional, de Trabajo u Otro del Cliente
                    string Email,                       // E-mail del Cliente
                    string Email2,                      // E-mail alternativo o secundario del Cliente
                    string Origen,                      // Origen ("Pagina", "Twitter", "Facebook", "NoIdentificado", "Tienda")
                    string Estilo,                      // Estilo del cliente
                    string ComentariosCliente,          // Comentarios del Cliente (El cliente puede agregar Comentarios ilimitadamente a su perfil)
                    string ComentariosAgente,           // Comentarios del Agente (El Agente puede agregar Comentarios ilimitadamente a su perfil)
                    DateTime FechaNacimiento,           // Fecha de Nacimiento del Cliente
                    string Sexo,                        // Sexo del cliente
                    string RFC,                         // RFC del cliente
                    string Calle,                        //Calle donde vive
                    string Interior,                     //Numero interio donde vive
                    string Exterior,                     // Numero exterior donde vive
                    string Colonia,                      // Localidad del cliente
                    string Municipio,                    // Ciudad/Lugar donde vive
                    string Estado,                       // Estado Geografico donde vive
                    string CP,                            //Codigo Postual de donde vive
                    string Calle2,                        //Calle donde vive
                    string Interior2,                     //Numero interio donde vive
                    string Exterior2,                     // Numero exterior donde vive
                    string Colonia2,                      // Localidad del cliente
                    string Municipio2,                    // Ciudad/Lugar donde vive
                    string Estado2,                       // Estado Geografico donde vive
                    string CP2,                            //Codigo Postual de donde vive
                    string Calle3,                        //Calle donde vive
                    string Interior3,                     //Numero interio donde vive
                    string Exterior3,                     // Numero exterior donde vive
                    string Colonia3,                      // Localidad del cliente
                    string Municipio3,                    // Ciudad/Lugar donde vive
                    string Estado3,                       // Estado Geografico donde vive
                    string CP3,                            //Codigo Postual de donde vive
                    string TipoCliente,                 // Tipo de Cliente (Empresa, Efectivo, Diseñadora)
                    int AgenteId,                       // Id del Agente asignado al Cliente
                    string TipoPrecio,                  // Tipo de precio
                    string Pago,                        // Forma de Pago del Cliente (transferencia, desposito, chque, tarjeta_credito, tarjeta_debito, paypal, efectivo, abono_monedero)
                    int UsuarioId,                      // Id del Usuario que creó el registro (Usuario que estaba iniciado sesión)
                    int LicenciaId,                     // Id de la licencia
                    string ContrasenaMovil,
                    string nombreFoto,
                    double rango,
                    double saldo,
                    string razon,
                    string StatusEnLicencia,
                    int Notificacion,
                    bool CreadoOnline
                    )
        {
            Hashtable ht = new Hashtable();
            // today comes from the database helper and only FechaActualizacion gets it.
            // FechaCreacion and CreadoPor are not in the table, so they keep their stored values.
            string today = db.DateNow();
            ht.Add("StatusEnLicencia", StatusEnLicencia);
            ht.Add("Status", Status);
            ht.Add("Nombre", Nombre);
            ht.Add("ApellidoPaterno", Paterno);     //solo este campo es obligatorio
            ht.Add("ApellidoMaterno", Materno);
            ht.Add("Celular", Celular);
            ht.Add("TelefonoCasa", TelCasa);
            ht.Add("TelefonoOficina", TelOficina);
            ht.Add("TelefonoOtro", TelOtro);
            ht.Add("Email", Email);
            ht.Add("Email2", Email2);
            ht.Add("Origen", Origen);
            ht.Add("Estilo", Estilo);
            ht.Add("ComentariosCliente", ComentariosCliente);
            ht.Add("ComentariosAgente", ComentariosAgente);
            ht.Add("FechaNacimiento", db.Date(FechaNacimiento));
            ht.Add("Sexo", Sexo);
            ht.Add("RFC", RFC);
            ht.Add("Calle", Calle);
            ht.Add("Exterior", Exterior);
            ht.Add("Interior", Interior);
            ht.Add("Colonia", Colonia);
            ht.Add("Municipio", Municipio);
            ht.Add("Estado", Estado);
            ht.Add("CodigoPostal", CP);


            ht.Add("Calle2", Calle2);
            ht.Add("Exterior2", Exterior2);
            ht.Add("Interior2", Interior2);
            ht.Add("Colonia2", Colonia2);
            ht.Add("Municipio2", Municipio2);
            ht.Add("Estado2", Estado2);
            ht.Add("CodigoPostal2", CP2);

            ht.Add("Calle3", Calle3);
            ht.Add("Exterior3", Exterior3);
            ht.Add("Interior3", Interior3);
            ht.Add("Colonia3", Colonia3);
            ht.Add("Municipio3", Municipio3);
            ht.Add("Estado3", Estado3);
            ht.Add("CodigoPostal3", CP3);
            ht.Add("TipoCliente", TipoCliente);
            ht.Add("ModalidadPago", Pago);
            ht.Add("FechaActualizacion", today);
            ht.Add("ActualizadoPor", UsuarioId);
            ht.Add("LicenciaId", LicenciaId);
            ht.Add("TipoPrecio", TipoPrecio);
            ht.Add("ContrasenaMovil", ContrasenaMovil);
            ht.Add("Foto", nombreFoto);
            ht.Add("RangoMembresia", rango);
            ht.Add("Saldo", saldo);
            ht.Add("RazonSoc", razon);
            ht.Add("Notificacion", Notificacion);
            // On localhost the row gets "3" if it was created online and "0" if not. Away from
            // localhost it always gets "1". Example: editing on localhost a client with
            // CreadoOnline true stores "3".
            ht.Add("Online", HAgente.EstoyEnLocalHost ? (CreadoOnline?"3":"0"): "1");

            return db.UpdateRecord(ht, "clientes", Id, false);

        }
        /// <summary>
        /// Cambia la foto del cliente. La ruta debe ser desde el FTP
        /// </summary>
        /// <param name="db"></param>
        /// <param name="Id"></param>
        /// <param name="Foto"></param>
        /// <returns></returns>
        public bool Editar(MySqlAdapter db, int Id, string Foto)
        {
            // These short overloads change only their own column plus Online, without touching
            // FechaActualizacion or ActualizadoPor. Online is "3" on localhost and "1" otherwise.
            Hashtable ht = new Hashtable();
            ht.Add("Foto", Foto);
            ht.Add("Online", HAgente.EstoyEnLocalHost?"3" : "1");

            return db.UpdateRecord(ht, "clientes", Id, false);
        }
        /// <summary>
        /// Sets only Saldo and Online. The balance is replaced, not added to.
        /// </summary>
        public bool Editar(MySqlAdapter db, int Id, double saldo)
        {
            Hashtable ht = new Hashtable();
            ht.Add("Saldo", saldo);
            ht.Add("Online", HAgente.EstoyEnLocalHost ? "3" : "1");

            return db.UpdateRecord(ht, "clientes", Id, false);
        }
        /// <summary>
        /// Sets only the descuento column and Online.
        /// </summary>
        public bool Editar(MySqlAdapter db, int Id, bool descuento)
        {
            Hashtable ht = new Hashtable();
            ht.Add("descuento", descuento);
            ht.Add("Online", HAgente.EstoyEnLocalHost ? "3" : "1");

            return db.UpdateRecord(ht, "clientes", Id, false);
        }
        #endregion


        #region "metodo masivo"

        /// <summary>Este método crea varios clientes.</summary>
        /// <param name="db">Conexión a la BD de sus datos</param>
        /// <param name="ListaClientes">Lista con los datos de los Clientes. Se deben de hacer colocar los nombres igual que la base de datos</param>
        /// <param name="Barra">Barra de progreso que se actualiza</param>
        /// <param name="Datos">Label que muestra los datos subidos</param>
        /// <returns>Lista con los clientes que no se crearon y el motivo</returns>
        public List<string> Crear(MySqlAdapter db, List<Hashtable> ListaClientes, ref ProgressBar Barra, ref Label Datos)
        {
            // Barra and Datos are optional. Passing either as null skips the progress updates.
            if (Barra != null)
            {
                Barra.Minimum = 0;
                // Maximum equals the number of rows, so Barra.Value must start at 0. Otherwise the
                // last increment goes past Maximum and the ProgressBar throws.
                Barra.Maximum = ListaClientes.Count;
            }
            List<string> ClientesNoCreados = new List<string>();
            foreach (Hashtable ht in ListaClientes)
            {
                if (Barra != null)
                {
                    // The bar advances before the row is processed, so it counts rows attempted,
                    // not rows created.
                    Barra.Value++;
                    if (Datos != null)
                        Datos.Text = "Datos Subidos " + Barra.Value + " de " + Barra.Maximum;
                }
                string today = HAgente.conn.DateNow();
                // The incoming Hashtables are changed in place. Hashtable.Add throws if a row
                // already holds any of these keys, and because this happens outside the try, the
                // exception leaves the method.
                ht.Add("Status", "Activo");
                ht.Add("StatusEnLicencia", "Nuevo");
                ht.Add("FechaNacimiento", HAgente.conn.Date(DateTime.Today));
                ht.Add("Sexo", "Femenino");
                ht.Add("RFC", "");
                ht.Add("ModalidadPago", "Efectivo");
                // FechaCreacion and FechaActualizacion share the same DateNow value for each row.
                ht.Add("FechaCreacion", today);
                ht.Add("CreadoPor", HAgente.UsuarioId);
                ht.Add("FechaActualizacion", today);
                ht.Add("ActualizadoPor", HAgente.UsuarioId);
                ht.Add("LicenciaId", HAgente.LicenciaId);
                ht.Add("TipoPrecio", "Sin Tipo");
                try
                {
                    
                        // A row counts as a duplicate when Nombre, ApellidoPaterno and
                        // ApellidoMaterno, joined with single spaces, equal an existing full name
                        // in the same licence. A missing key adds an empty string, so a row with
                        // no ApellidoPaterno is compared as "Ana  Ruiz".
                        int ClienteId=ObtenerId(db, "CONCAT(Nombre, ' ', ApellidoPaterno, ' ', ApellidoMaterno)", ht["Nombre"] + " " + ht["ApellidoPaterno"] + " " + ht["ApellidoMaterno"], HAgente.LicenciaId);
                        // ObtenerId returns -1 when no row matches, and only that case inserts.
                        if (ClienteId.Equals(-1))
                            {
                                if (!HAgente.conn.InsertRecord(ht, "clientes"))
                                {
                                    
                                    ClientesNoCreados.Add(ht["Nombre"] + " " + ht["ApellidoPaterno"] + " " + ht["ApellidoMaterno"] + " -Sus datos no son correctos");

                                }

                        }
                        else
                        {
                            ClientesNoCreados.Add(ht["Nombre"] + " " + ht["ApellidoPaterno"] + " " + ht["ApellidoMaterno"] + " -El cliente ya existe");
                        }
                    
                }
                catch (Exception)
                {
                    // Any exception stops the whole batch. The marker is appended and the list is
                    // returned without trying the remaining rows.
                    ClientesNoCreados.Add("*ERROR-GENERAL*");
                    return ClientesNoCreados;
                    
                }
            }
            // An empty list means every row was inserted.
            return ClientesNoCreados;




        }

        #endregion

        #region "otros metodos"

        /// <summary>este método asigna un agente a un cliente por medio de los id</summary>
        /// <param name="db">conexión a la BD</param>
        /// <param name="ClienteId">Id del cliente</param>
        /// <param name="AgenteId">Id del agente</param>
        /// <param name="UsuarioId">Id del usuario que realizó la modificación</param>
        /// <param name="Asignar">true o false si voy a asignar o no</param>
        /// <returns>regresa true si esta correcto y false si hubo un error</returns>
        public bool AsignarAgente(MySqlAdapter db, int ClienteId, int AgenteId, int UsuarioId, bool Asignar)
        {
            // The date and user fields reach the table only when a link is inserted. The delete
            // ignores them.
            Hashtable ht = new Hashtable();
            string today = db.DateNow();
            ht.Add("FechaActualizacion", today);
            ht.Add("ActualizadoPor", UsuarioId);
            ht.Add("AgenteId", AgenteId);
            ht.Add("ClienteId", ClienteId);
            ht.Add("LicenciaId", HAgente.LicenciaId);

            if(Asignar)
                return db.InsertRecord(ht, "clientes_agentes");
            else
            {
                // The delete matches agent, client and licence together, so links of the same
                // client to other agents stay.
                bool Eliminado = db.ExecuteQuery("DELETE FROM clientes_agentes WHERE AgenteId=" + AgenteId + " AND ClienteId=" + ClienteId + " AND LicenciaId=" + HAgente.LicenciaId);
                return Eliminado;
            }

        }

        /// <summary>Metodo que busca por nombre o correo, entrega un datatable con los atributos indicados y con la licenciaId indicada.Recibe un arreglo de string, Nombre, estatus del cliente y licenciaId</summary>
        /// <param name="db">conexión a la BD  </param>
        /// <param name="Columnas">arreglo de string con los nombres de las columnas que se quieren recibir del cliente </param>
        /// <param name="Status">Status de los Clientes</param>
        /// <param name="LicenciaId">Id de la Licencia de la que se quieren obtener los Agentes</param>
        /// <returns>DataTable con las columnas indicadas y los criterios de búsqueda indicados</returns>
        public DataTable Buscar(MySqlAdapter db, string[] Columnas, string Status, int LicenciaId)
        {
            // c.Id is always the first column, before the requested ones.
            string cols = "c.Id";
            foreach (string column in Columnas)
            {

                // Spaces are removed from each name, and then every "''" becomes "' '", so a
                // literal single space survives. Example: "Apellido Paterno" becomes
                // c.ApellidoPaterno.
                cols += ",c." + column.Replace(" ", "").Replace("''", "' '");
            }
            // Status goes inside IN (...) as given, so it must already be a quoted,
            // comma-separated list such as "'Activo','Inactivo'". SaldoDelCliente is active abonos
            // plus borrado abonos, minus active sales plus services. Each total is rounded to 2
            // decimals and counted as 0 when missing, e.g. 500 + 100 - (450 + 50) = 100. The
            // clientes_agentes join gives one row per assigned agent.
            string query = "SELECT " + cols + @", IF(c.Notificacion,'Si','No') Notificacion,
                            IF(ISNULL(a.Id),'Sin Asignar',CONCAT(a.Nombre, ' ', a.ApellidoPaterno, ' ', a.ApellidoMaterno)) AgenteAsignado,
                            (ROUND(IFNULL(ab.AbonoTotal,0),2) + ROUND(IFNULL(abb.AbonoTotalBorrado,0),2) - (ROUND(IFNULL(ve.VentaTotal,0),2) + ROUND(IFNULL(se.Servicios,0),2))) SaldoDelCliente, IF(ISNULL(f.FechaCreacion),'Sin Compra',f.FechaCreacion) UltimaCompra,IFNULL(su.Nombre,'Sin Asignar') SucursalOrigen
                            FROM clientes c
                            LEFT JOIN clientes_agentes ca ON ca.ClienteId=c.Id
                            LEFT JOIN agentes a ON a.Id = ca.AgenteId 
                            LEFT JOIN sucursales su ON su.Id=c.idsucursal_creada
                            LEFT JOIN (SELECT Id,IdCliente,SUM(Servicio) Servicios FROM pedidos1 GROUP BY IdCliente ) se ON se.IdCliente = c.Id
                            LEFT JOIN (SELECT Id,IdCliente, MAX(FechaCreacion) FechaCreacion FROM pedidos1 GROUP BY IdCliente ) f ON f.IdCliente = c.Id
                            LEFT JOIN (SELECT IdCliente, SUM(Importe) VentaTotal FROM productos_pedidos pp JOIN pedidos1 p ON p.Id=pp.IdPedido WHERE Status='Activo' GROUP BY IdCliente) ve ON ve.IdCliente=c.Id
                            LEFT JOIN (SELECT p.IdCliente, SUM(a.CantidadDinero) AbonoTotal FROM abonos a JOIN pedidos1 p ON p.Id=a.IdPedido WHERE p.Status='Activo' GROUP BY p.IdCliente) ab ON ab.IdCliente=c.Id
                            LEFT JOIN (SELECT p.IdCliente, SUM(a.CantidadDinero) AbonoTotalBorrado FROM abonos a JOIN pedidos1 p ON p.Id=a.IdPedido WHERE p.Status='Borrado' GROUP BY p.IdCliente) abb ON abb.IdCliente=c.Id
                            WHERE c.LicenciaId = " + LicenciaId + " AND c.Status IN (" + Status + ")";
            DataTable dt = db.GetTable(query);
            return dt;
        }
        /// <summary>Lista de clientes que se van a seleccionar</summary>
        /// <param name="db">conexión a la BD</param>
        /// <param name="Columna">Nombre de la columna que se quiere mostrar</param>
        /// <param name="LicenciaId">Licencia por la cual se está iniciada la sesión </param>
        /// <returns>Lista de los valores de clientes deseados en este caso (nombre completo)</returns>
        public List<string> ObtenerLista(MySqlAdapter db, string Columna, int LicenciaId)
        {
            // Columna is placed into the SELECT as written, so it may be an expression such as a
            // CONCAT of the name columns.
            string query = "SELECT " + Columna + " FROM clientes WHERE LicenciaId = " + LicenciaId;
            return db.GetList(query);
        }

        /// <summary>Lista de clientes que se van a seleccionar</summary>
        /// <param name="db">conexión a la BD</param>
        /// <param name="Columna">Nombre de la columna que se quiere mostrar</param>
        /// <param name="LicenciaId">Licencia por la cual se está iniciada la sesión </param>
        /// <param name="Condicion">Condición que se quiera añadir a la query ("Condición" = 1)</param>
        /// <returns>Lista de los valores de clientes deseados en este caso (nombre completo)</returns>
        public List<string> ObtenerLista(MySqlAdapter db, string Columna, int LicenciaId, string Condicion)
        {
            // Condicion is appended after AND exactly as given and must be a complete SQL
            // condition.
            string query = "SELECT " + Columna + " FROM clientes WHERE LicenciaId = " + LicenciaId +" AND "+Condicion;
            return db.GetList(query);
        }

        /// <summary>Este método regresa una lista con los nombres de los clientes asignados al agente indicado</summary>
        /// <param name="db">conexión a la BD</param>
        /// <param name="AgenteId">AgenteId a consultar</param>
        /// <returns>Lista con el nombre de los clientes</returns>
        public List<string> ObtenerClientesdeAgente(MySqlAdapter db, int AgenteId, bool Asignado)
        {
            List<string> ListaClientes;

            string query = "";

            // Later assignments override this one: Asignado false wins over everything, then
            // AgenteId -1. Only this default query includes clients of any Status.
            query = @"SELECT CONCAT(c.Nombre, ' ', c.ApellidoPaterno, ' ', c.ApellidoMaterno) 
                FROM clientes c INNER JOIN clientes_agentes c_a ON c_a.ClienteId = c.Id WHERE c.LicenciaId="+HAgente.LicenciaId+" AND c_a.AgenteId = " + AgenteId;
            // -1 lists every active client of the licence, assigned or not.
            if (AgenteId.Equals(-1))
                query = "SELECT CONCAT(c.Nombre, ' ', c.ApellidoPaterno, ' ', c.ApellidoMaterno) FROM clientes c WHERE c.Status='Activo' AND c.LicenciaId=" + HAgente.LicenciaId;
            // Clients with a row in clientes_agentes are left out, whatever the agent or licence
            // of that row.
            if (!Asignado)
                query = @"SELECT CONCAT(c.Nombre, ' ', c.ApellidoPaterno, ' ', c.ApellidoMaterno) 
                FROM clientes c WHERE c.LicenciaId=" + HAgente.LicenciaId + " AND c.Status='Activo' AND c.Id NOT IN (SELECT DISTINCT ClienteId FROM clientes_agentes) ";

            ListaClientes = db.GetList(query);
            return ListaClientes;
        }

        /// <summary>Método que regresa una hastable con los datos </summary>
        /// <param name="db"> conexión a la BD</param>
        /// <param name="clienteId">Id del cliente</param>
        /// <returns>Una hastable con los datos del cliente</returns>
        public Hashtable ObtenerById(MySqlAdapter db, int clienteId)
        {
            // The last pedido, the sales and both abono subqueries are already filtered to this
            // client, so they are joined with ON 1 and add a single row. No agent gives AgenteId
            // -1, and no pedidos give IdUltimoPedido -1 and a NULL FechaCreacion. Missing totals
            // come back as 0.
            string query = @"SELECT c.*,CONCAT(u.usuario) AS UltimoUsuario ,IFNULL(ca.AgenteId,-1) AgenteId,IFNULL(p.Id,-1) IdUltimoPedido, IFNULL(ve.VentaTotal,0) VentaTotal, IFNULL(ab.AbonoTotal,0) AbonoTotal, IFNULL(abb.AbonoTotalBorrado,0) AbonoTotalBorrado,p.FechaCreacion,
                    IFNULL(se.Servicios,0) TotalServicios
                    FROM clientes c 
                    LEFT JOIN clientes_agentes ca ON ca.ClienteId=c.Id
                    LEFT JOIN usuarios u ON u.Id= c.ActualizadoPor
                    LEFT JOIN (SELECT Id, FechaCreacion FROM pedidos1 WHERE IdCliente=" + clienteId + @" ORDER BY FechaCreacion DESC LIMIT 1) p ON 1
                    LEFT JOIN (SELECT Id,IdCliente,SUM(Servicio) Servicios FROM pedidos1 GROUP BY IdCliente ) se ON se.IdCliente = c.Id
                    LEFT JOIN (SELECT IdCliente,SUM(Importe) VentaTotal FROM productos_pedidos pp JOIN pedidos1 p ON p.Id=pp.IdPedido WHERE IdCliente=" + clienteId + @" AND Status='Activo' GROUP BY IdCliente) ve ON 1
                    LEFT JOIN (SELECT SUM(a.CantidadDinero) AbonoTotal FROM abonos a JOIN pedidos1 p ON p.Id=a.IdPedido WHERE p.IdCliente=" + clienteId + @" AND p.Status='Activo') ab ON 1
                    LEFT JOIN (SELECT SUM(a.CantidadDinero) AbonoTotalBorrado FROM abonos a JOIN pedidos1 p ON p.Id=a.IdPedido WHERE p.IdCliente=" + clienteId + @" AND p.Status='Borrado') abb ON 1
                    WHERE c.Id = " + clienteId;

            Hashtable ht= db.GetHashTable(query);

            return ht;
        }

        /// <summary>Método que regresa una hastable con los datos especificados en las columnas </summary>
        /// <param name="db"> conexión a la BD</param>
        /// <param name="clienteId">Id del cliente</param>
        /// <param name="cols">Columnas que se quieren</param>
        /// /// <returns>Una hastable con los datos del cliente de acuerdo a los parámetros asignados</returns>
        public Hashtable ObtenerById(MySqlAdapter db, int clienteId, string cols)
        {
            // The value comes back under the key "Dato", so cols must be a single column or
            // expression.
            string query = "SELECT " + cols+" as Dato from clientes WHERE Id = " + clienteId;
           Hashtable ht = db.GetHashTable(query);
           return ht;
        }

        /// <summary>Método que elimina un cliente por medio de su ID </summary>
        /// <param name="db"> conexión a la BD</param>
        /// <param name="clienteId">Id del cliente</param>
        /// /// <returns>Un booleano true si se elimino y false si hubo error</returns>
        public bool EliminarClienteById(MySqlAdapter db, int clienteId)
        {
            // Only the clientes row is deleted. This method does not touch clientes_agentes or
            // pedidos1.
            string query = "DELETE FROM clientes WHERE Id = " + clienteId;
            return db.ExecuteQuery(query);
        }

        /// <summary>Método que regresa el identificador del cliente por medio de un campo y su valor</summary>
        /// <param name="db"> conexión a la BD</param>
        /// <param name="Columna"> Nombre de la columna que se quiere comparar</param>
        /// <param name="Valor">Valor</param>
        /// <param name="LicenciaId"> Id de la Licencia en que que trabaja el usuario</param>
        /// /// <returns>Id del cliente que cumple con los parámetros asignados</returns>
        public int ObtenerId(MySqlAdapter db, string Columna, string Valor, int LicenciaId)
        {
            // Valor is escaped, but Columna is used as written and can be an expression. Only the
            // first matching Id is returned.
            string query = "SELECT Id FROM clientes WHERE " + Columna + " = '" + EscaparTexto(Valor) + "' AND LicenciaId = " + LicenciaId;
            List<string> ListaBanderas = db.GetList(query);
            // Both a null list and an empty one mean no match and give -1.
            if (ListaBanderas == null) return -1;
            if (ListaBanderas.Count.Equals(0)) return -1;
            return Convert.ToInt32(ListaBanderas[0]);
        }


        /// <summary>Método que regresa el identificador del cliente por medio de su nombre completo</summary>
        /// <param name="db"> conexión a la BD</param>
        /// <param name="nombre">Nombre completo del cliente</param>
        /// <param name="LicenciaId"> Id de la Licencia en que que trabaja el usuario</param>
        /// /// <returns>Id del cliente que cumple con los parámetros asignados</returns>
        public int ObtenerId2(MySqlAdapter db, string nombre, int LicenciaId)
        {
            // The name must use single spaces between its parts. MySQL CONCAT returns NULL when
            // any part is NULL, so a client with a NULL surname never matches here.
            string query = "SELECT Id FROM clientes WHERE (CONCAT(Nombre, ' ', ApellidoPaterno, ' ', ApellidoMaterno)) = ('" + EscaparTexto(nombre) + "') AND LicenciaId = " + LicenciaId;

            List<string> ListaBanderas = db.GetList(query);
            if (ListaBanderas == null) return -1;
            if (ListaBanderas.Count.Equals(0)) return -1;

            return Convert.ToInt32(ListaBanderas[0]);
            
        }

        public Hashtable ObtenerFiscales(MySqlAdapter con, int ClienteId)
        {
            // The full name comes back assembled under NOMBRE.
            string query = "SELECT CONCAT(Nombre,' ',ApellidoPaterno,' ',ApellidoMaterno ) NOMBRE, RFC,NombreTienda, Email, Calle, Exterior, Interior, Colonia, Municipio, Estado, CodigoPostal, IFNULL(RazonSocial, '')"
                + "FROM clientes WHERE Id = " + ClienteId;
            return con.GetHashTable(query);
        }

        /// <summary>Escapa un valor de texto para usarlo dentro de comillas simples en una consulta</summary>
        private static string EscaparTexto(string valor)
        {
            // A null value stays null. When it is concatenated into a query, it becomes nothing
            // between the quotes, so it matches an empty value.
            if (valor == null) return null;
            // Backslashes must be doubled first, because escaping quotes first would double the
            // backslash just added. Example: O'Brien becomes O\'Brien, and a\b becomes a\\b.
            return valor.Replace("\\", "\\\\").Replace("'", "\\'");
        }
        #endregion

    }
}
