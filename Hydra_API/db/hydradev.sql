-- Hydra database schema (MariaDB 10.11, server settings in hydra.cnf). Load it into an empty database: mysql hydradev < hydradev.sql
-- Every table carries LicenciaId: the offline download (SincronizacionLocalNube) reads each one by licence, bar the ones it names.

CREATE TABLE abonos (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  IdPedido INT,
  CantidadDinero DECIMAL(12,2),
  MetodoPago INT,
  FechaCreacion DATETIME,
  IdUsuarioActualizo INT,
  LicenciaId INT,
  Comentarios VARCHAR(255),
  Online TINYINT
);

CREATE TABLE agentes (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  Status VARCHAR(20),
  Foto LONGBLOB,
  Nombre VARCHAR(100),
  ApellidoPaterno VARCHAR(100),
  ApellidoMaterno VARCHAR(100),
  Celular VARCHAR(20),
  TelefonoCasa VARCHAR(20),
  TelefonoOficina VARCHAR(20),
  TelefonoOtro VARCHAR(20),
  ContactoEmergencia VARCHAR(150),
  TelefonoContacto VARCHAR(20),
  Email VARCHAR(150),
  TipoSangre VARCHAR(10),
  FechaNacimiento DATETIME,
  Sexo VARCHAR(15),
  EstadoCivil VARCHAR(20),
  Calle VARCHAR(150),
  Exterior VARCHAR(20),
  Interior VARCHAR(20),
  Colonia VARCHAR(100),
  Municipio VARCHAR(100),
  Estado VARCHAR(100),
  CodigoPostal VARCHAR(10),
  ComentariosAgente TEXT,
  FechaCreacion DATETIME,
  CreadoPor INT,
  FechaActualizacion DATETIME,
  ActualizadoPor INT,
  LicenciaId INT,
  FechaActualizacionIMEI DATETIME,
  ContrasenaMovil VARCHAR(100),
  UsuarioMovil VARCHAR(100),
  SucursalId INT DEFAULT 0,
  HorarioSucursal TINYINT(1)
);

CREATE TABLE agentes_horarios (
  IdAgentes INT,
  IdSucursal INT,
  LicenciaId INT
);

CREATE TABLE agentes_servicios (
  IdAgentes INT,
  IdServicio INT,
  LicenciaId INT
);

CREATE TABLE agentes_sucursales (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  SucursalId INT,
  AgenteId INT,
  LicenciaId INT
);

CREATE TABLE almacen_general (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  TotalSucursal INT,
  IdSucursal INT,
  IdProducto INT,
  LicenciaId INT,
  IdUsuarioActualizo INT,
  FechaActualizacion DATETIME,
  Evento VARCHAR(50),
  Comentarios VARCHAR(255),
  EntradaSalida DECIMAL(12,2),
  Max DECIMAL(12,2),
  Min DECIMAL(12,2),
  Online TINYINT,
  IdOrdenCompra INT,
  NoFactura VARCHAR(50),
  Costo DECIMAL(12,2)
);

CREATE TABLE almacen_general_historial (
  IdAlmacenGeneralHistorial INT AUTO_INCREMENT PRIMARY KEY,
  Id INT,
  Rev INT,
  Online TINYINT,
  IdProducto INT,
  QR VARCHAR(100),
  CodPersonalizado VARCHAR(50),
  EntradaSalida DECIMAL(12,2),
  Evento VARCHAR(50),
  IdOrdenCompra INT,
  Costo DECIMAL(12,2),
  TotalSucursal INT,
  Comentarios VARCHAR(255),
  FechaActualizacion DATETIME,
  IdUsuarioActualizo INT,
  LicenciaId INT,
  NoFactura VARCHAR(50),
  IdSucursal INT
);

CREATE TABLE almacen_ruta (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  IdProducto INT,
  IdAgente INT,
  CantidadProductos INT,
  Comentarios VARCHAR(255),
  FechaActualizacion DATETIME,
  IdUsuarioActualizo INT,
  LicenciaId INT,
  idAlmacenGeneral INT
);

CREATE TABLE almacen_ruta_historial (
  Id INT,
  Rev INT,
  CantidadProductos INT,
  FechaActualizacion DATETIME,
  IdUsuarioActualizo INT,
  Comentarios VARCHAR(255),
  LicenciaId INT,
  PRIMARY KEY (Id, Rev)
);

CREATE TABLE canales (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  Nombre VARCHAR(100),
  LicenciaId INT,
  IdUsuarioSuperior INT
);

CREATE TABLE clientes (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  StatusEnLicencia VARCHAR(20),
  Status VARCHAR(20),
  Nombre VARCHAR(100),
  idsucursal_creada INT,
  id_agente INT,
  ApellidoPaterno VARCHAR(100),
  ApellidoMaterno VARCHAR(100),
  Celular VARCHAR(20),
  TelefonoCasa VARCHAR(20),
  TelefonoOficina VARCHAR(20),
  TelefonoOtro VARCHAR(20),
  Email VARCHAR(150),
  Email2 VARCHAR(150),
  Origen VARCHAR(50),
  Estilo VARCHAR(100),
  ComentariosCliente TEXT,
  ComentariosAgente TEXT,
  FechaNacimiento DATETIME,
  Sexo VARCHAR(15),
  RFC VARCHAR(13),
  Calle VARCHAR(150),
  Exterior VARCHAR(20),
  Interior VARCHAR(20),
  Colonia VARCHAR(100),
  Municipio VARCHAR(100),
  Estado VARCHAR(100),
  CodigoPostal VARCHAR(10),
  Calle2 VARCHAR(150),
  Exterior2 VARCHAR(20),
  Interior2 VARCHAR(20),
  Colonia2 VARCHAR(100),
  Municipio2 VARCHAR(100),
  Estado2 VARCHAR(100),
  CodigoPostal2 VARCHAR(10),
  Calle3 VARCHAR(150),
  Exterior3 VARCHAR(20),
  Interior3 VARCHAR(20),
  Colonia3 VARCHAR(100),
  Municipio3 VARCHAR(100),
  Estado3 VARCHAR(100),
  CodigoPostal3 VARCHAR(10),
  TipoCliente VARCHAR(30),
  ModalidadPago VARCHAR(30),
  FechaCreacion DATETIME,
  CreadoPor INT,
  FechaActualizacion DATETIME,
  ActualizadoPor INT,
  LicenciaId INT,
  TipoPrecio VARCHAR(30),
  ContrasenaMovil VARCHAR(100),
  UsuarioMovil VARCHAR(100),
  Foto VARCHAR(255),
  RazonSoc VARCHAR(250),
  RazonSocial VARCHAR(250),
  NombreTienda VARCHAR(150),
  RangoMembresia DECIMAL(12,2),
  Saldo DECIMAL(12,2),
  Notificacion TINYINT(1),
  Online TINYINT,
  descuento TINYINT DEFAULT 0
);

CREATE TABLE clientes_agentes (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  FechaActualizacion DATETIME,
  ActualizadoPor INT,
  AgenteId INT,
  ClienteId INT,
  LicenciaId INT
);

CREATE TABLE concepto (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  Nombreconcepto VARCHAR(150),
  LicenciaId INT
);

CREATE TABLE configuracion_reportes (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  Meta INT,
  IdSucursal INT,
  FechaCreacion DATETIME,
  FechaActualizacion DATETIME,
  ActualizoIdUsuario INT
);

CREATE TABLE cortes_diarios (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  Status VARCHAR(20),
  LicenciaId INT,
  IdSucursal INT,
  FechaCorte DATETIME,
  FechaFinCorte DATETIME,
  FechaCreacion DATETIME,
  TotalVentas DECIMAL(12,2),
  TotalEfectivoBilletes DECIMAL(12,2),
  TotalEfectivoMonedas DECIMAL(12,2),
  TotalDebito DECIMAL(12,2),
  TotalCredito DECIMAL(12,2),
  CreadoPor INT
);

CREATE TABLE devolucion (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  IdsucursalDestino INT,
  IdLicencia INT,
  Tipo INT,
  Fechacreacion DATETIME,
  Idpedido INT,
  Idcliente INT,
  Idvendedor INT,
  IdsucursalOrigen INT,
  ImporteTotal DECIMAL(12,2)
);

CREATE TABLE entidades (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  NombreEntidad VARCHAR(50),
  Status INT,
  LicenciaId INT
);

CREATE TABLE gasto (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  Idconcepto INT,
  Importe DECIMAL(12,2),
  status TINYINT(1),
  LicenciaId INT
);

CREATE TABLE imagenes_carrousel (
  id INT AUTO_INCREMENT PRIMARY KEY,
  nombre_imagen VARCHAR(255),
  eliminado TINYINT(1),
  visible TINYINT(1),
  LicenciaId INT
);

CREATE TABLE imagenes_producto (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  IdProducto INT,
  NombreFoto VARCHAR(255),
  IndexImagen INT,
  LicenciaId INT
);

CREATE TABLE licencias (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  TipoFacturacionEnlace INT DEFAULT 0,
  Serie VARCHAR(25),
  Status VARCHAR(20),
  Nombre VARCHAR(150),
  Tipo VARCHAR(30),
  MaxAgentes INT,
  MaxSucursales INT,
  FechaContratacion DATETIME,
  FechaExpiracion DATETIME,
  PrecioNegociado DECIMAL(12,2),
  NotasVendedor TEXT,
  NotasCliente TEXT,
  FechaCreacion DATETIME,
  CreadoPor INT,
  FechaActualizacion DATETIME,
  ActualizadoPor INT,
  PedidosSolicitud TINYINT(1),
  ClientesMobile TINYINT(1),
  ClientesComunes TINYINT(1),
  VentasEnSucursal TINYINT(1),
  Catalogo TINYINT(1),
  ClasificacionProductos VARCHAR(50),
  RazonSocial VARCHAR(250),
  RFC VARCHAR(13),
  CalleFisc VARCHAR(150),
  NoExterior VARCHAR(20),
  NoInterior VARCHAR(20),
  Colonia VARCHAR(100),
  Municipio VARCHAR(100),
  Estado VARCHAR(100),
  Pais VARCHAR(50),
  CP VARCHAR(10),
  FolioInicial INT,
  UsuarioFis VARCHAR(100),
  Token VARCHAR(255),
  EsquemaMembresia TINYINT(1),
  EnlaceFiscal TINYINT,
  Email VARCHAR(150),
  Foto LONGBLOB,
  TipoAbastecimiento VARCHAR(30) DEFAULT 'Normal',
  PrecioHeredado TINYINT(1),
  Modo TINYINT DEFAULT 0
);

CREATE TABLE licencias_usuarios (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  IdLicencia INT,
  IdUsuario INT,
  CreadoPor INT
);

CREATE TABLE marcas (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  Nombre VARCHAR(150),
  LicenciaId INT,
  Foto VARCHAR(255)
);

CREATE TABLE ordenes_compra (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  NotasGenerales TEXT,
  IdProveedor INT,
  LicenciaId INT,
  FechaCreacion DATETIME,
  FechaEstimada DATETIME,
  IdUsuarioEdicion INT,
  RazonSocial VARCHAR(250),
  NomProveedor VARCHAR(150),
  TelefonoLocal1 VARCHAR(20),
  TelefonoLocal2 VARCHAR(20),
  TelefonoLocal3 VARCHAR(20),
  CelularContacto VARCHAR(20),
  Email VARCHAR(150)
);

CREATE TABLE ordenes_compra_historial (
  Id INT,
  Rev INT,
  IdProveedor INT,
  LicenciaId INT,
  IdInvoice VARCHAR(50),
  PDF VARCHAR(255),
  FechaCreacion DATETIME,
  FechaEstimada DATETIME,
  IdUsuarioEdicion INT,
  Status VARCHAR(30),
  RazonSocial VARCHAR(250),
  NomProveedor VARCHAR(150),
  TelefonoLocal1 VARCHAR(20),
  TelefonoLocal2 VARCHAR(20),
  TelefonoLocal3 VARCHAR(20),
  CelularContacto VARCHAR(20),
  Email VARCHAR(150),
  NotasGenerales TEXT,
  PRIMARY KEY (Id, Rev)
);

CREATE TABLE pedidos1 (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  Servicio DECIMAL(12,2),
  IdCliente INT,
  FechaCreacion DATETIME,
  Status VARCHAR(20),
  IdSucursal INT,
  IdAlmacenGeneralTraspaso INT DEFAULT -1,
  IdAgente INT,
  IdVendedor INT,
  CreadoPor INT,
  Comentarios TEXT,
  ImporteTotal DECIMAL(12,2),
  LicenciaId INT,
  UltimaActualizacion VARCHAR(50),
  Online TINYINT,
  IdPropuesta INT,
  ConfirmacionDuplicado TINYINT(1),
  MetodoPago INT,
  DescuentoTotalA DECIMAL(12,2),
  DescuentoTotalB DECIMAL(12,2),
  DescuentoTotalC DECIMAL(12,2),
  TipoPrecioPedido INT,
  NoTarjeta VARCHAR(30),
  TipoFacturacion VARCHAR(30) DEFAULT 'Sin Asignar',
  FechaLiquidacion DATETIME,
  FechaModificacion DATETIME,
  idsucursalpadre INT,
  InvetarioIncialFranquicia TINYINT(1),
  IdPersonalizado VARCHAR(30),
  IdPedidoPadre INT DEFAULT -1,
  NoFolio INT,
  CoordenadaX DECIMAL(10,6),
  CoordenadaY DECIMAL(10,6)
);

CREATE TABLE presupuesto (
  IdAgente INT,
  IdCliente INT,
  CantidadProducto INT,
  Status VARCHAR(20),
  IdPresupuesto INT,
  LicenciaId INT
);

CREATE TABLE presupuesto1 (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  Status VARCHAR(30),
  TipoPresupuesto INT,
  Online TINYINT,
  IdSucursal INT,
  LicenciaId INT,
  IdPersonalizado VARCHAR(30),
  IdCliente INT,
  IdAgente INT,
  IdPropuesta INT,
  Comentarios TEXT,
  AbonoInicial DECIMAL(12,2),
  TipoPrecioPedido INT,
  TotalEstimado DECIMAL(12,2),
  AplicarTotalA TINYINT(1),
  AplicarTotalB TINYINT(1),
  AplicarTotalC TINYINT(1),
  DescuentoTotalA DECIMAL(12,2),
  DescuentoTotalB DECIMAL(12,2),
  DescuentoTotalC DECIMAL(12,2),
  DescuentoA DECIMAL(12,2),
  DescuentoB DECIMAL(12,2),
  DescuentoC DECIMAL(12,2),
  FechaCreacion DATETIME DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE producto_devolucion (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  IdDevolucion INT,
  IdProducto INT,
  CodPersonalizado VARCHAR(50),
  Cantidad INT,
  Importe DECIMAL(12,2)
);

CREATE TABLE productos (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  Status VARCHAR(20),
  LicenciaId INT,
  CodPersonalizado VARCHAR(50),
  Nombre VARCHAR(200),
  Descripcion TEXT,
  FechaCreacion DATETIME,
  SA TINYINT(1),
  RangoMinA DECIMAL(12,2),
  PrecioA DECIMAL(12,2),
  SB TINYINT(1),
  RangoMinB DECIMAL(12,2),
  PrecioB DECIMAL(12,2),
  SC TINYINT(1),
  RangoMinC DECIMAL(12,2),
  PrecioC DECIMAL(12,2),
  tipoPrecio INT,
  LimiteDescuento VARCHAR(20),
  PrecioUnico DECIMAL(12,2),
  PrecioTemporal DECIMAL(12,2),
  PrecioExpo DECIMAL(12,2),
  PrecioDigital DECIMAL(12,2),
  prefA DECIMAL(12,2),
  prefB DECIMAL(12,2),
  prefC DECIMAL(12,2),
  prefD DECIMAL(12,2),
  IVA TINYINT,
  IEPS TINYINT,
  FechaActualizacion DATETIME,
  IdUsuarioActualizo INT,
  IdProductoPorLicencia INT,
  TallaMX VARCHAR(20),
  TallaUSA VARCHAR(20),
  Color VARCHAR(10),
  QR VARCHAR(100),
  Acabado VARCHAR(50),
  ColorStr VARCHAR(50),
  ClaveSAT VARCHAR(20),
  IdMarca INT,
  Foto VARCHAR(255) DEFAULT 'predeterminada.jpg',
  GIF VARCHAR(255)
);

CREATE TABLE productos_detalle (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  IdProducto INT,
  LicenciaId INT,
  CodPersonalizado VARCHAR(50),
  Categoria VARCHAR(100),
  CostoMX DECIMAL(12,2),
  CostoUSD DECIMAL(12,2),
  ClaveProveedor VARCHAR(50),
  ClaveSegmento VARCHAR(50),
  EstiloDeProducto VARCHAR(50),
  Estacionalidad VARCHAR(50),
  Coleccion VARCHAR(50)
);

CREATE TABLE productos_ordenados (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  IdOrden INT,
  Rev INT,
  NomProducto VARCHAR(200),
  Descripcion TEXT,
  Cantidad DECIMAL(12,2),
  QRProducto VARCHAR(100),
  Notas TEXT,
  LicenciaId INT
);

CREATE TABLE productos_pedidos (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  IdPedido INT,
  Importe DECIMAL(12,2),
  LicenciaId INT,
  Online TINYINT,
  IdAlmacenGeneral INT,
  IdProducto INT,
  CantidadProducto INT,
  PrecioBruto DECIMAL(12,2),
  Costo DECIMAL(12,2),
  ClaveProveedorDetalle VARCHAR(50),
  ClaveSegmentoDetalle VARCHAR(50),
  EstiloDeProductoDetalle VARCHAR(50),
  EstacionalidadDetalle VARCHAR(50),
  ColeccionDetalle VARCHAR(50),
  CostoUSDDetalle DECIMAL(12,2),
  PrecioUnicoProducto DECIMAL(12,2),
  PrecioVendidoPromocion DECIMAL(12,2),
  IdMarcaProducto INT,
  MarcaNombreProducto VARCHAR(150),
  DescuentoA DECIMAL(12,2),
  DescuentoB DECIMAL(12,2),
  DescuentoC DECIMAL(12,2),
  LimiteDescuento VARCHAR(20)
);

CREATE TABLE productos_presupuesto (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  IdPresupuesto INT,
  IdProducto INT,
  CantidadProducto INT,
  LicenciaId INT,
  Online TINYINT,
  IdAlmacenGeneral INT,
  AplicarA TINYINT(1),
  AplicarB TINYINT(1),
  AplicarC TINYINT(1),
  PrecioBrutoProducto DECIMAL(12,2),
  ImporteProducto DECIMAL(12,2)
);

CREATE TABLE propuesta (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  IdSucursalDestino INT,
  LicenciaIdOrigen INT,
  FechaCreacion DATETIME,
  IdSucursalOrigen INT,
  LicenciaId INT,
  TipoPrecioPedido INT,
  Status VARCHAR(20),
  AceptadoPor INT,
  CreadoPor INT
);

CREATE TABLE propuesta_productos (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  IdPropuesta INT,
  Online TINYINT,
  CodPersonalizado VARCHAR(50),
  LicenciaId INT,
  IdProducto INT,
  Cantidad INT,
  CantidadSugerida INT,
  IdProductoOrigen INT
);

CREATE TABLE proveedores (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  Status VARCHAR(20) DEFAULT 'Activo',
  Nombre VARCHAR(150),
  Calle VARCHAR(150),
  Exterior VARCHAR(20),
  Interior VARCHAR(20),
  Colonia VARCHAR(100),
  Municipio VARCHAR(100),
  Estado VARCHAR(100),
  CodigoPostal VARCHAR(10),
  RazonSocial VARCHAR(250),
  RFC VARCHAR(13),
  FiscalIgualFisico TINYINT(1),
  FiscalCalle VARCHAR(150),
  FiscalExterior VARCHAR(20),
  FiscalInterior VARCHAR(20),
  FiscalColonia VARCHAR(100),
  FiscalMunicipio VARCHAR(100),
  FiscalEstado VARCHAR(100),
  FiscalCodigoPostal VARCHAR(10),
  TelefonoLocal1 VARCHAR(20),
  TelefonoLocal2 VARCHAR(20),
  TelefonoLocal3 VARCHAR(20),
  CelularGerente VARCHAR(20),
  EmailGerente VARCHAR(150),
  PaginaWeb VARCHAR(255),
  Comentarios TEXT,
  FechaCreacion DATETIME,
  CreadoPor INT,
  FechaActualizacion DATETIME,
  ActualizadoPor INT,
  LicenciaId INT,
  Foto LONGBLOB
);

CREATE TABLE servicios (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  Status VARCHAR(20),
  LicenciaId INT
);

CREATE TABLE sucursales (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  Status VARCHAR(20),
  Nombre VARCHAR(150),
  Calle VARCHAR(150),
  Exterior VARCHAR(20),
  Interior VARCHAR(20),
  Colonia VARCHAR(100),
  Municipio VARCHAR(100),
  Estado VARCHAR(100),
  CodigoPostal VARCHAR(10),
  RazonSocial VARCHAR(250),
  RFC VARCHAR(13),
  FiscalIgualFisico TINYINT(1),
  FiscalCalle VARCHAR(150),
  FiscalExterior VARCHAR(20),
  FiscalInterior VARCHAR(20),
  FiscalColonia VARCHAR(100),
  FiscalMunicipio VARCHAR(100),
  FiscalEstado VARCHAR(100),
  FiscalCodigoPostal VARCHAR(10),
  TelefonoLocal1 VARCHAR(20),
  TelefonoLocal2 VARCHAR(20),
  TelefonoLocal3 VARCHAR(20),
  CelularGerente VARCHAR(20),
  EmailGerente VARCHAR(150),
  PaginaWeb VARCHAR(255),
  Comentarios TEXT,
  FechaCreacion DATETIME,
  CreadoPor INT,
  FechaActualizacion DATETIME,
  ActualizadoPor INT,
  LicenciaId INT,
  Online TINYINT DEFAULT 1,
  Foto LONGTEXT,
  IdCanal INT,
  IdSucursalSurtidora INT,
  tipo INT
);

CREATE TABLE sucursales_historial (
  Id INT,
  Rev INT,
  LicenciaId INT,
  PRIMARY KEY (Id, Rev)
);

CREATE TABLE sucursales_mantenimiento (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  IdSucursal INT,
  FechaInicio DATETIME,
  FechaFinal DATETIME,
  Justificacion TEXT,
  LicenciaId INT
);

CREATE TABLE sugerencias (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  Tipo VARCHAR(50),
  Sugerencia TEXT,
  Foto VARCHAR(255),
  IdUsuario INT,
  FechaActualizacion DATETIME
);

CREATE TABLE tipos_usuarios (
  Id INT PRIMARY KEY,
  Nombre VARCHAR(100)
);

CREATE TABLE usuarios (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  Status VARCHAR(20),
  Foto LONGBLOB,
  IdTipoUsuario INT,
  Usuario VARCHAR(50),
  Contrasena VARCHAR(100),
  Nombre VARCHAR(100),
  ApellidoPaterno VARCHAR(100),
  ApellidoMaterno VARCHAR(100),
  Celular VARCHAR(20),
  TelefonoCasa VARCHAR(20),
  TelefonoOficina VARCHAR(20),
  TelefonoOtro VARCHAR(20),
  ContactoEmergencia VARCHAR(150),
  TelefonoContacto VARCHAR(20),
  Email VARCHAR(150),
  TipoSangre VARCHAR(10),
  FechaNacimiento DATETIME,
  Sexo VARCHAR(15),
  EstadoCivil VARCHAR(20),
  Calle VARCHAR(150),
  Exterior VARCHAR(20),
  Interior VARCHAR(20),
  Colonia VARCHAR(100),
  Municipio VARCHAR(100),
  Estado VARCHAR(100),
  CodigoPostal VARCHAR(10),
  Comentarios TEXT,
  FechaCreacion DATETIME,
  CreadoPor INT,
  FechaActualizacion DATETIME,
  ActualizadoPor INT,
  LicenciaId INT,
  IdAgente INT
);
INSERT INTO tipos_usuarios (Id, Nombre) VALUES
  (1, 'Admin Plataforma'), (2, 'Admin Master'), (3, 'Admin Licencias'), (4, 'Almacenista'), (5, 'Agente'),
  (6, 'Developer'), (7, 'Dueño'), (8, 'Mercadotecnia'), (9, 'Almacén'), (10, 'Ventas'),
  (11, 'Compras'), (12, 'Supervisor Ventas'), (13, 'Admin Superior'), (14, 'Administrador Ventas'), (15, 'Jefe Almacén'),
  (16, 'Jefe Taller'), (17, 'Admin Franquicia'), (18, 'Ventas Franquicias'), (19, 'Supervisor Licencias'), (20, 'Almacén Reparación');

-- Triggers: skipped while the connection has @TRIGGER_DISABLED set (MySqlAdapter's DesactivarTriggers, the sync)
CREATE TRIGGER almacen_general_ai AFTER INSERT ON almacen_general FOR EACH ROW
  INSERT INTO almacen_general_historial (Id, Rev, Online, IdProducto, QR, CodPersonalizado, EntradaSalida, Evento, IdOrdenCompra, Costo,
    TotalSucursal, Comentarios, FechaActualizacion, IdUsuarioActualizo, LicenciaId, NoFactura, IdSucursal)
  SELECT NEW.Id, IFNULL(MAX(h.Rev), 0) + 1, NEW.Online, NEW.IdProducto, (SELECT QR FROM productos WHERE Id = NEW.IdProducto),
    (SELECT CodPersonalizado FROM productos WHERE Id = NEW.IdProducto), NEW.EntradaSalida, NEW.Evento, NEW.IdOrdenCompra, NEW.Costo,
    NEW.TotalSucursal, NEW.Comentarios, NEW.FechaActualizacion, NEW.IdUsuarioActualizo, NEW.LicenciaId, NEW.NoFactura, NEW.IdSucursal
  FROM almacen_general_historial h WHERE h.Id = NEW.Id HAVING @TRIGGER_DISABLED IS NULL;

CREATE TRIGGER almacen_general_au AFTER UPDATE ON almacen_general FOR EACH ROW
  INSERT INTO almacen_general_historial (Id, Rev, Online, IdProducto, QR, CodPersonalizado, EntradaSalida, Evento, IdOrdenCompra, Costo,
    TotalSucursal, Comentarios, FechaActualizacion, IdUsuarioActualizo, LicenciaId, NoFactura, IdSucursal)
  SELECT NEW.Id, IFNULL(MAX(h.Rev), 0) + 1, NEW.Online, NEW.IdProducto, (SELECT QR FROM productos WHERE Id = NEW.IdProducto),
    (SELECT CodPersonalizado FROM productos WHERE Id = NEW.IdProducto), NEW.EntradaSalida, NEW.Evento, NEW.IdOrdenCompra, NEW.Costo,
    NEW.TotalSucursal, NEW.Comentarios, NEW.FechaActualizacion, NEW.IdUsuarioActualizo, NEW.LicenciaId, NEW.NoFactura, NEW.IdSucursal
  FROM almacen_general_historial h WHERE h.Id = NEW.Id HAVING @TRIGGER_DISABLED IS NULL;

CREATE TRIGGER sucursales_ai AFTER INSERT ON sucursales FOR EACH ROW
  INSERT INTO sucursales_historial (Id, Rev) SELECT NEW.Id, IFNULL(MAX(Rev), 0) + 1 FROM sucursales_historial WHERE Id = NEW.Id HAVING @TRIGGER_DISABLED IS NULL;

CREATE TRIGGER sucursales_au AFTER UPDATE ON sucursales FOR EACH ROW
  INSERT INTO sucursales_historial (Id, Rev) SELECT NEW.Id, IFNULL(MAX(Rev), 0) + 1 FROM sucursales_historial WHERE Id = NEW.Id HAVING @TRIGGER_DISABLED IS NULL;

CREATE TRIGGER productos_ai AFTER INSERT ON productos FOR EACH ROW
  INSERT INTO productos_detalle (IdProducto, LicenciaId, CodPersonalizado) SELECT NEW.Id, NEW.LicenciaId, NEW.CodPersonalizado FROM DUAL WHERE @TRIGGER_DISABLED IS NULL;

CREATE TRIGGER productos_pedidos_bi BEFORE INSERT ON productos_pedidos FOR EACH ROW SET
  NEW.PrecioUnicoProducto = IF(@TRIGGER_DISABLED IS NULL, (SELECT PrecioUnico FROM productos WHERE Id = NEW.IdProducto), NEW.PrecioUnicoProducto),
  NEW.IdMarcaProducto = IF(@TRIGGER_DISABLED IS NULL, (SELECT IdMarca FROM productos WHERE Id = NEW.IdProducto), NEW.IdMarcaProducto),
  NEW.MarcaNombreProducto = IF(@TRIGGER_DISABLED IS NULL, (SELECT m.Nombre FROM productos p JOIN marcas m ON m.Id = p.IdMarca WHERE p.Id = NEW.IdProducto), NEW.MarcaNombreProducto),
  NEW.Costo = IF(@TRIGGER_DISABLED IS NULL, (SELECT CostoMX FROM productos_detalle WHERE IdProducto = NEW.IdProducto LIMIT 1), NEW.Costo),
  NEW.CostoUSDDetalle = IF(@TRIGGER_DISABLED IS NULL, (SELECT CostoUSD FROM productos_detalle WHERE IdProducto = NEW.IdProducto LIMIT 1), NEW.CostoUSDDetalle),
  NEW.ClaveProveedorDetalle = IF(@TRIGGER_DISABLED IS NULL, (SELECT ClaveProveedor FROM productos_detalle WHERE IdProducto = NEW.IdProducto LIMIT 1), NEW.ClaveProveedorDetalle),
  NEW.ClaveSegmentoDetalle = IF(@TRIGGER_DISABLED IS NULL, (SELECT ClaveSegmento FROM productos_detalle WHERE IdProducto = NEW.IdProducto LIMIT 1), NEW.ClaveSegmentoDetalle),
  NEW.EstiloDeProductoDetalle = IF(@TRIGGER_DISABLED IS NULL, (SELECT EstiloDeProducto FROM productos_detalle WHERE IdProducto = NEW.IdProducto LIMIT 1), NEW.EstiloDeProductoDetalle),
  NEW.EstacionalidadDetalle = IF(@TRIGGER_DISABLED IS NULL, (SELECT Estacionalidad FROM productos_detalle WHERE IdProducto = NEW.IdProducto LIMIT 1), NEW.EstacionalidadDetalle),
  NEW.ColeccionDetalle = IF(@TRIGGER_DISABLED IS NULL, (SELECT Coleccion FROM productos_detalle WHERE IdProducto = NEW.IdProducto LIMIT 1), NEW.ColeccionDetalle);
