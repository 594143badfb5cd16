namespace cydeVex.calroLix {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="generarCFDi", WrapperNamespace="http://api.enlacefiscal.namespace", IsWrapped=true)]
    public partial class generarCFDiRequest {
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://api.enlacefiscal.namespace", Order=0)]
        public string generarFolio;
        
        public generarCFDiRequest() {
        }
        
        public generarCFDiRequest(string generarFolio) {
            this.generarFolio = generarFolio;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="generarCFDiResponse", WrapperNamespace="http://api.enlacefiscal.namespace", IsWrapped=true)]
    public partial class generarCFDiResponse {
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://api.enlacefiscal.namespace", Order=0)]
        public string generarResult;
        
        public generarCFDiResponse() {
        }
        
        public generarCFDiResponse(string generarResult) {
            this.generarResult = generarResult;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="informacionCFDi", WrapperNamespace="http://api.enlacefiscal.namespace", IsWrapped=true)]
    public partial class informacionCFDiRequest {
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://api.enlacefiscal.namespace", Order=0)]
        public string infoFolio;
        
        public informacionCFDiRequest() {
        }
        
        public informacionCFDiRequest(string infoFolio) {
            this.infoFolio = infoFolio;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="informacionCFDiResponse", WrapperNamespace="http://api.enlacefiscal.namespace", IsWrapped=true)]
    public partial class informacionCFDiResponse {
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://api.enlacefiscal.namespace", Order=0)]
        public string infoResult;
        
        public informacionCFDiResponse() {
        }
        
        public informacionCFDiResponse(string infoResult) {
            this.infoResult = infoResult;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="cancelarCFDi", WrapperNamespace="http://api.enlacefiscal.namespace", IsWrapped=true)]
    public partial class cancelarCFDiRequest {
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://api.enlacefiscal.namespace", Order=0)]
        public string cancelarFolio;
        
        public cancelarCFDiRequest() {
        }
        
        public cancelarCFDiRequest(string cancelarFolio) {
            this.cancelarFolio = cancelarFolio;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="cancelarCFDiResponse", WrapperNamespace="http://api.enlacefiscal.namespace", IsWrapped=true)]
    public partial class cancelarCFDiResponse {
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://api.enlacefiscal.namespace", Order=0)]
        public string cancelarResult;
        
        public cancelarCFDiResponse() {
        }
        
        public cancelarCFDiResponse(string cancelarResult) {
            this.cancelarResult = cancelarResult;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="obtenerSaldo", WrapperNamespace="http://api.enlacefiscal.namespace", IsWrapped=true)]
    public partial class obtenerSaldoRequest {
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://api.enlacefiscal.namespace", Order=0)]
        public string saldoInput;
        
        public obtenerSaldoRequest() {
        }
        
        public obtenerSaldoRequest(string saldoInput) {
            this.saldoInput = saldoInput;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="obtenerSaldoResponse", WrapperNamespace="http://api.enlacefiscal.namespace", IsWrapped=true)]
    public partial class obtenerSaldoResponse {
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://api.enlacefiscal.namespace", Order=0)]
        public string saldoResult;
        
        public obtenerSaldoResponse() {
        }
        
        public obtenerSaldoResponse(string saldoResult) {
            this.saldoResult = saldoResult;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="solicitarXML", WrapperNamespace="http://api.enlacefiscal.namespace", IsWrapped=true)]
    public partial class solicitarXMLRequest {
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://api.enlacefiscal.namespace", Order=0)]
        public string solicitudFolio;
        
        public solicitarXMLRequest() {
        }
        
        public solicitarXMLRequest(string solicitudFolio) {
            this.solicitudFolio = solicitudFolio;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="solicitarXMLResponse", WrapperNamespace="http://api.enlacefiscal.namespace", IsWrapped=true)]
    public partial class solicitarXMLResponse {
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://api.enlacefiscal.namespace", Order=0)]
        public string solicitudResult;
        
        public solicitarXMLResponse() {
        }
        
        public solicitarXMLResponse(string solicitudResult) {
            this.solicitudResult = solicitudResult;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="probarConexion", WrapperNamespace="http://api.enlacefiscal.namespace", IsWrapped=true)]
    public partial class probarConexionRequest {
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://api.enlacefiscal.namespace", Order=0)]
        public string probarConexion;
        
        public probarConexionRequest() {
        }
        
        public probarConexionRequest(string probarConexion) {
            this.probarConexion = probarConexion;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="probarConexionResponse", WrapperNamespace="http://api.enlacefiscal.namespace", IsWrapped=true)]
    public partial class probarConexionResponse {
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://api.enlacefiscal.namespace", Order=0)]
        public string probarConexionResult;
        
        public probarConexionResponse() {
        }
        
        public probarConexionResponse(string probarConexionResult) {
            this.probarConexionResult = probarConexionResult;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="solicitarQR", WrapperNamespace="http://api.enlacefiscal.namespace", IsWrapped=true)]
    public partial class solicitarQRRequest {
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://api.enlacefiscal.namespace", Order=0)]
        public string QRsolicitud;
        
        public solicitarQRRequest() {
        }
        
        public solicitarQRRequest(string QRsolicitud) {
            this.QRsolicitud = QRsolicitud;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="solicitarQRResponse", WrapperNamespace="http://api.enlacefiscal.namespace", IsWrapped=true)]
    public partial class solicitarQRResponse {
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://api.enlacefiscal.namespace", Order=0)]
        public string QRsolicitudResult;
        
        public solicitarQRResponse() {
        }
        
        public solicitarQRResponse(string QRsolicitudResult) {
            this.QRsolicitudResult = QRsolicitudResult;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="enviarCorreo", WrapperNamespace="http://api.enlacefiscal.namespace", IsWrapped=true)]
    public partial class enviarCorreoRequest {
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://api.enlacefiscal.namespace", Order=0)]
        public string enviarCorreosolicitud;
        
        public enviarCorreoRequest() {
        }
        
        public enviarCorreoRequest(string enviarCorreosolicitud) {
            this.enviarCorreosolicitud = enviarCorreosolicitud;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="enviarCorreoResponse", WrapperNamespace="http://api.enlacefiscal.namespace", IsWrapped=true)]
    public partial class enviarCorreoResponse {
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://api.enlacefiscal.namespace", Order=0)]
        public string enviarCorreosolicitudResult;
        
        public enviarCorreoResponse() {
        }
        
        public enviarCorreoResponse(string enviarCorreosolicitudResult) {
            this.enviarCorreosolicitudResult = enviarCorreosolicitudResult;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="comprobanteEstatusSinPago", WrapperNamespace="http://api.enlacefiscal.namespace", IsWrapped=true)]
    public partial class comprobanteEstatusSinPagoRequest {
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://api.enlacefiscal.namespace", Order=0)]
        public string comprobanteEstatusSinPago;
        
        public comprobanteEstatusSinPagoRequest() {
        }
        
        public comprobanteEstatusSinPagoRequest(string comprobanteEstatusSinPago) {
            this.comprobanteEstatusSinPago = comprobanteEstatusSinPago;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="comprobanteEstatusSinPagoResponse", WrapperNamespace="http://api.enlacefiscal.namespace", IsWrapped=true)]
    public partial class comprobanteEstatusSinPagoResponse {
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://api.enlacefiscal.namespace", Order=0)]
        public string comprobanteEstatusSinPagoResult;
        
        public comprobanteEstatusSinPagoResponse() {
        }
        
        public comprobanteEstatusSinPagoResponse(string comprobanteEstatusSinPagoResult) {
            this.comprobanteEstatusSinPagoResult = comprobanteEstatusSinPagoResult;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="comprobanteEstatusPagoParcial", WrapperNamespace="http://api.enlacefiscal.namespace", IsWrapped=true)]
    public partial class comprobanteEstatusPagoParcialRequest {
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://api.enlacefiscal.namespace", Order=0)]
        public string comprobanteEstatusPagoParcial;
        
        public comprobanteEstatusPagoParcialRequest() {
        }
        
        public comprobanteEstatusPagoParcialRequest(string comprobanteEstatusPagoParcial) {
            this.comprobanteEstatusPagoParcial = comprobanteEstatusPagoParcial;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="comprobanteEstatusPagoParcialResponse", WrapperNamespace="http://api.enlacefiscal.namespace", IsWrapped=true)]
    public partial class comprobanteEstatusPagoParcialResponse {
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://api.enlacefiscal.namespace", Order=0)]
        public string comprobanteEstatusPagoParcialResult;
        
        public comprobanteEstatusPagoParcialResponse() {
        }
        
        public comprobanteEstatusPagoParcialResponse(string comprobanteEstatusPagoParcialResult) {
            this.comprobanteEstatusPagoParcialResult = comprobanteEstatusPagoParcialResult;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="comprobanteEstatusPagado", WrapperNamespace="http://api.enlacefiscal.namespace", IsWrapped=true)]
    public partial class comprobanteEstatusPagadoRequest {
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://api.enlacefiscal.namespace", Order=0)]
        public string comprobanteEstatusPagado;
        
        public comprobanteEstatusPagadoRequest() {
        }
        
        public comprobanteEstatusPagadoRequest(string comprobanteEstatusPagado) {
            this.comprobanteEstatusPagado = comprobanteEstatusPagado;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="comprobanteEstatusPagadoResponse", WrapperNamespace="http://api.enlacefiscal.namespace", IsWrapped=true)]
    public partial class comprobanteEstatusPagadoResponse {
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://api.enlacefiscal.namespace", Order=0)]
        public string comprobanteEstatusPagodoResult;
        
        public comprobanteEstatusPagadoResponse() {
        }
        
        public comprobanteEstatusPagadoResponse(string comprobanteEstatusPagodoResult) {
            this.comprobanteEstatusPagodoResult = comprobanteEstatusPagodoResult;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="comprobanteObtenerEstatus", WrapperNamespace="http://api.enlacefiscal.namespace", IsWrapped=true)]
    public partial class comprobanteObtenerEstatusRequest {
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://api.enlacefiscal.namespace", Order=0)]
        public string comprobanteObtenerEstatus;
        
        public comprobanteObtenerEstatusRequest() {
        }
        
        public comprobanteObtenerEstatusRequest(string comprobanteObtenerEstatus) {
            this.comprobanteObtenerEstatus = comprobanteObtenerEstatus;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="comprobanteObtenerEstatusResponse", WrapperNamespace="http://api.enlacefiscal.namespace", IsWrapped=true)]
    public partial class comprobanteObtenerEstatusResponse {
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://api.enlacefiscal.namespace", Order=0)]
        public string comprobanteObtenerEstatusResult;
        
        public comprobanteObtenerEstatusResponse() {
        }
        
        public comprobanteObtenerEstatusResponse(string comprobanteObtenerEstatusResult) {
            this.comprobanteObtenerEstatusResult = comprobanteObtenerEstatusResult;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://api.enlacefiscal.namespace", ConfigurationName="calroLix.wsAPIxmlSOAP")]
    public interface wsAPIxmlSOAP {
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="/generarCFD", ReplyAction="*")]
        generarCFDiResponse generarCFDi(generarCFDiRequest request);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="/informacionCFD", ReplyAction="*")]
        informacionCFDiResponse informacionCFDi(informacionCFDiRequest request);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="/cancelarCFD", ReplyAction="*")]
        cancelarCFDiResponse cancelarCFDi(cancelarCFDiRequest request);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="/obtenerSaldo", ReplyAction="*")]
        obtenerSaldoResponse obtenerSaldo(obtenerSaldoRequest request);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="/solicitarXML", ReplyAction="*")]
        solicitarXMLResponse solicitarXML(solicitarXMLRequest request);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="/probarConexion", ReplyAction="*")]
        probarConexionResponse probarConexion(probarConexionRequest request);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="/solicitarQR", ReplyAction="*")]
        solicitarQRResponse solicitarQR(solicitarQRRequest request);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="/enviarCorreo", ReplyAction="*")]
        enviarCorreoResponse enviarCorreo(enviarCorreoRequest request);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="/comprobanteEstatusSinPago", ReplyAction="*")]
        comprobanteEstatusSinPagoResponse comprobanteEstatusSinPago(comprobanteEstatusSinPagoRequest request);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="/comprobanteEstatusPagoParcial", ReplyAction="*")]
        comprobanteEstatusPagoParcialResponse comprobanteEstatusPagoParcial(comprobanteEstatusPagoParcialRequest request);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="/comprobanteEstatusPagado", ReplyAction="*")]
        comprobanteEstatusPagadoResponse comprobanteEstatusPagado(comprobanteEstatusPagadoRequest request);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="/comprobanteObtenerEstatus", ReplyAction="*")]
        comprobanteObtenerEstatusResponse comprobanteObtenerEstatus(comprobanteObtenerEstatusRequest request);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class wsAPIxmlSOAPClient : System.ServiceModel.ClientBase<wsAPIxmlSOAP>, wsAPIxmlSOAP {
        
        // Endpoint from the URL_EF_SOAP setting (http); Basic credentials from ClientCredentials, as Mono leaves out the header APIEF sets through WebOperationContext
        public wsAPIxmlSOAPClient() : 
                base(new System.ServiceModel.BasicHttpBinding(System.ServiceModel.BasicHttpSecurityMode.TransportCredentialOnly) { Security = { Transport = { ClientCredentialType = System.ServiceModel.HttpClientCredentialType.Basic } } },
                    new System.ServiceModel.EndpointAddress(System.Configuration.ConfigurationManager.AppSettings["URL_EF_SOAP"])) {
        }
        
        public wsAPIxmlSOAPClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public wsAPIxmlSOAPClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public wsAPIxmlSOAPClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public wsAPIxmlSOAPClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        generarCFDiResponse wsAPIxmlSOAP.generarCFDi(generarCFDiRequest request) {
            return base.Channel.generarCFDi(request);
        }
        
        public string generarCFDi(string generarFolio) {
            generarCFDiRequest inValue = new generarCFDiRequest();
            inValue.generarFolio = generarFolio;
            generarCFDiResponse retVal = ((wsAPIxmlSOAP)(this)).generarCFDi(inValue);
            return retVal.generarResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        informacionCFDiResponse wsAPIxmlSOAP.informacionCFDi(informacionCFDiRequest request) {
            return base.Channel.informacionCFDi(request);
        }
        
        public string informacionCFDi(string infoFolio) {
            informacionCFDiRequest inValue = new informacionCFDiRequest();
            inValue.infoFolio = infoFolio;
            informacionCFDiResponse retVal = ((wsAPIxmlSOAP)(this)).informacionCFDi(inValue);
            return retVal.infoResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        cancelarCFDiResponse wsAPIxmlSOAP.cancelarCFDi(cancelarCFDiRequest request) {
            return base.Channel.cancelarCFDi(request);
        }
        
        public string cancelarCFDi(string cancelarFolio) {
            cancelarCFDiRequest inValue = new cancelarCFDiRequest();
            inValue.cancelarFolio = cancelarFolio;
            cancelarCFDiResponse retVal = ((wsAPIxmlSOAP)(this)).cancelarCFDi(inValue);
            return retVal.cancelarResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        obtenerSaldoResponse wsAPIxmlSOAP.obtenerSaldo(obtenerSaldoRequest request) {
            return base.Channel.obtenerSaldo(request);
        }
        
        public string obtenerSaldo(string saldoInput) {
            obtenerSaldoRequest inValue = new obtenerSaldoRequest();
            inValue.saldoInput = saldoInput;
            obtenerSaldoResponse retVal = ((wsAPIxmlSOAP)(this)).obtenerSaldo(inValue);
            return retVal.saldoResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        solicitarXMLResponse wsAPIxmlSOAP.solicitarXML(solicitarXMLRequest request) {
            return base.Channel.solicitarXML(request);
        }
        
        public string solicitarXML(string solicitudFolio) {
            solicitarXMLRequest inValue = new solicitarXMLRequest();
            inValue.solicitudFolio = solicitudFolio;
            solicitarXMLResponse retVal = ((wsAPIxmlSOAP)(this)).solicitarXML(inValue);
            return retVal.solicitudResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        probarConexionResponse wsAPIxmlSOAP.probarConexion(probarConexionRequest request) {
            return base.Channel.probarConexion(request);
        }
        
        public string probarConexion(string probarConexion1) {
            probarConexionRequest inValue = new probarConexionRequest();
            inValue.probarConexion = probarConexion1;
            probarConexionResponse retVal = ((wsAPIxmlSOAP)(this)).probarConexion(inValue);
            return retVal.probarConexionResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        solicitarQRResponse wsAPIxmlSOAP.solicitarQR(solicitarQRRequest request) {
            return base.Channel.solicitarQR(request);
        }
        
        public string solicitarQR(string QRsolicitud) {
            solicitarQRRequest inValue = new solicitarQRRequest();
            inValue.QRsolicitud = QRsolicitud;
            solicitarQRResponse retVal = ((wsAPIxmlSOAP)(this)).solicitarQR(inValue);
            return retVal.QRsolicitudResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        enviarCorreoResponse wsAPIxmlSOAP.enviarCorreo(enviarCorreoRequest request) {
            return base.Channel.enviarCorreo(request);
        }
        
        public string enviarCorreo(string enviarCorreosolicitud) {
            enviarCorreoRequest inValue = new enviarCorreoRequest();
            inValue.enviarCorreosolicitud = enviarCorreosolicitud;
            enviarCorreoResponse retVal = ((wsAPIxmlSOAP)(this)).enviarCorreo(inValue);
            return retVal.enviarCorreosolicitudResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        comprobanteEstatusSinPagoResponse wsAPIxmlSOAP.comprobanteEstatusSinPago(comprobanteEstatusSinPagoRequest request) {
            return base.Channel.comprobanteEstatusSinPago(request);
        }
        
        public string comprobanteEstatusSinPago(string comprobanteEstatusSinPago1) {
            comprobanteEstatusSinPagoRequest inValue = new comprobanteEstatusSinPagoRequest();
            inValue.comprobanteEstatusSinPago = comprobanteEstatusSinPago1;
            comprobanteEstatusSinPagoResponse retVal = ((wsAPIxmlSOAP)(this)).comprobanteEstatusSinPago(inValue);
            return retVal.comprobanteEstatusSinPagoResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        comprobanteEstatusPagoParcialResponse wsAPIxmlSOAP.comprobanteEstatusPagoParcial(comprobanteEstatusPagoParcialRequest request) {
            return base.Channel.comprobanteEstatusPagoParcial(request);
        }
        
        public string comprobanteEstatusPagoParcial(string comprobanteEstatusPagoParcial1) {
            comprobanteEstatusPagoParcialRequest inValue = new comprobanteEstatusPagoParcialRequest();
            inValue.comprobanteEstatusPagoParcial = comprobanteEstatusPagoParcial1;
            comprobanteEstatusPagoParcialResponse retVal = ((wsAPIxmlSOAP)(this)).comprobanteEstatusPagoParcial(inValue);
            return retVal.comprobanteEstatusPagoParcialResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        comprobanteEstatusPagadoResponse wsAPIxmlSOAP.comprobanteEstatusPagado(comprobanteEstatusPagadoRequest request) {
            return base.Channel.comprobanteEstatusPagado(request);
        }
        
        public string comprobanteEstatusPagado(string comprobanteEstatusPagado1) {
            comprobanteEstatusPagadoRequest inValue = new comprobanteEstatusPagadoRequest();
            inValue.comprobanteEstatusPagado = comprobanteEstatusPagado1;
            comprobanteEstatusPagadoResponse retVal = ((wsAPIxmlSOAP)(this)).comprobanteEstatusPagado(inValue);
            return retVal.comprobanteEstatusPagodoResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        comprobanteObtenerEstatusResponse wsAPIxmlSOAP.comprobanteObtenerEstatus(comprobanteObtenerEstatusRequest request) {
            return base.Channel.comprobanteObtenerEstatus(request);
        }
        
        public string comprobanteObtenerEstatus(string comprobanteObtenerEstatus1) {
            comprobanteObtenerEstatusRequest inValue = new comprobanteObtenerEstatusRequest();
            inValue.comprobanteObtenerEstatus = comprobanteObtenerEstatus1;
            comprobanteObtenerEstatusResponse retVal = ((wsAPIxmlSOAP)(this)).comprobanteObtenerEstatus(inValue);
            return retVal.comprobanteObtenerEstatusResult;
        }
    }
}
