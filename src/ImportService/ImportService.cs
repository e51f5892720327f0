#pragma warning disable 1591

namespace com.dalviren.consumomasivo.ImportService {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    /// <summary>
    /// Base address of both web services: the CONSUMOMASIVO_WS_URL setting, or the loopback default.
    /// Read each time a proxy is created.
    /// </summary>
    internal static class DireccionServicios {
        
        internal static string Base() {
            string url = System.Environment.GetEnvironmentVariable("CONSUMOMASIVO_WS_URL");
            return string.IsNullOrEmpty(url) ? "http://127.0.0.1:5080/" : url;
        }
    }
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="BasicHttpBinding_IImportService", Namespace="http://tempuri.org/")]
    public partial class ImportService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback GetMascarasByUsuarioOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetImportacionMobileOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetImportacionMobileMovimientosOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetImportacionMobileBitacoraOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetImportacionMobileCategoriasOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetMovimientosMobile2RelevamientoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetControlStock2RelevaAutomaticoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetInformeRelevamientoOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetDivision2RelevamientoOperationCompleted;
        
        private System.Threading.SendOrPostCallback EnviarInformeRelevamientoOperationCompleted;
        
        public ImportService() {
            this.Url = DireccionServicios.Base() + "ImportService.asmx";
        }
        
        public event GetMascarasByUsuarioCompletedEventHandler GetMascarasByUsuarioCompleted;
        
        public event GetImportacionMobileCompletedEventHandler GetImportacionMobileCompleted;
        
        public event GetImportacionMobileMovimientosCompletedEventHandler GetImportacionMobileMovimientosCompleted;
        
        public event GetImportacionMobileBitacoraCompletedEventHandler GetImportacionMobileBitacoraCompleted;
        
        public event GetImportacionMobileCategoriasCompletedEventHandler GetImportacionMobileCategoriasCompleted;
        
        public event GetMovimientosMobile2RelevamientoCompletedEventHandler GetMovimientosMobile2RelevamientoCompleted;
        
        public event GetControlStock2RelevaAutomaticoCompletedEventHandler GetControlStock2RelevaAutomaticoCompleted;
        
        public event GetInformeRelevamientoCompletedEventHandler GetInformeRelevamientoCompleted;
        
        public event SetDivision2RelevamientoCompletedEventHandler SetDivision2RelevamientoCompleted;
        
        public event EnviarInformeRelevamientoCompletedEventHandler EnviarInformeRelevamientoCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IImportService/GetMascarasByUsuario", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public MascaraMobile GetMascarasByUsuario([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string imei) {
            object[] results = this.Invoke("GetMascarasByUsuario", new object[] {
                        imei});
            return ((MascaraMobile)(results[0]));
        }
        
        public void GetMascarasByUsuarioAsync(string imei) {
            // Each call carries its own state object: Mono refuses simultaneous calls sharing one.
            this.GetMascarasByUsuarioAsync(imei, new object());
        }
        
        public void GetMascarasByUsuarioAsync(string imei, object userState) {
            if ((this.GetMascarasByUsuarioOperationCompleted == null)) {
                this.GetMascarasByUsuarioOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMascarasByUsuarioOperationCompleted);
            }
            this.InvokeAsync("GetMascarasByUsuario", new object[] {
                        imei}, this.GetMascarasByUsuarioOperationCompleted, userState);
        }
        
        private void OnGetMascarasByUsuarioOperationCompleted(object arg) {
            if ((this.GetMascarasByUsuarioCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetMascarasByUsuarioCompleted(this, new GetMascarasByUsuarioCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IImportService/GetImportacionMobile", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public MobileImportacion GetImportacionMobile([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string login, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string pass, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string tipo, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string imei) {
            object[] results = this.Invoke("GetImportacionMobile", new object[] {
                        login, pass, tipo, imei});
            return ((MobileImportacion)(results[0]));
        }
        
        public void GetImportacionMobileAsync(string login, string pass, string tipo, string imei) {
            // Each call carries its own state object: Mono refuses simultaneous calls sharing one.
            this.GetImportacionMobileAsync(login, pass, tipo, imei, new object());
        }
        
        public void GetImportacionMobileAsync(string login, string pass, string tipo, string imei, object userState) {
            if ((this.GetImportacionMobileOperationCompleted == null)) {
                this.GetImportacionMobileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetImportacionMobileOperationCompleted);
            }
            this.InvokeAsync("GetImportacionMobile", new object[] {
                        login, pass, tipo, imei}, this.GetImportacionMobileOperationCompleted, userState);
        }
        
        private void OnGetImportacionMobileOperationCompleted(object arg) {
            if ((this.GetImportacionMobileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetImportacionMobileCompleted(this, new GetImportacionMobileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IImportService/GetImportacionMobileMovimientos", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public MovimientosMobile GetImportacionMobileMovimientos([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string idUser, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string muestra, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string pais) {
            object[] results = this.Invoke("GetImportacionMobileMovimientos", new object[] {
                        idUser, muestra, pais});
            return ((MovimientosMobile)(results[0]));
        }
        
        public void GetImportacionMobileMovimientosAsync(string idUser, string muestra, string pais) {
            // Each call carries its own state object: Mono refuses simultaneous calls sharing one.
            this.GetImportacionMobileMovimientosAsync(idUser, muestra, pais, new object());
        }
        
        public void GetImportacionMobileMovimientosAsync(string idUser, string muestra, string pais, object userState) {
            if ((this.GetImportacionMobileMovimientosOperationCompleted == null)) {
                this.GetImportacionMobileMovimientosOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetImportacionMobileMovimientosOperationCompleted);
            }
            this.InvokeAsync("GetImportacionMobileMovimientos", new object[] {
                        idUser, muestra, pais}, this.GetImportacionMobileMovimientosOperationCompleted, userState);
        }
        
        private void OnGetImportacionMobileMovimientosOperationCompleted(object arg) {
            if ((this.GetImportacionMobileMovimientosCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetImportacionMobileMovimientosCompleted(this, new GetImportacionMobileMovimientosCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IImportService/GetImportacionMobileBitacora", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public BitacoraMobile GetImportacionMobileBitacora([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string campania, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string pais) {
            object[] results = this.Invoke("GetImportacionMobileBitacora", new object[] {
                        campania, pais});
            return ((BitacoraMobile)(results[0]));
        }
        
        public void GetImportacionMobileBitacoraAsync(string campania, string pais) {
            // Each call carries its own state object: Mono refuses simultaneous calls sharing one.
            this.GetImportacionMobileBitacoraAsync(campania, pais, new object());
        }
        
        public void GetImportacionMobileBitacoraAsync(string campania, string pais, object userState) {
            if ((this.GetImportacionMobileBitacoraOperationCompleted == null)) {
                this.GetImportacionMobileBitacoraOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetImportacionMobileBitacoraOperationCompleted);
            }
            this.InvokeAsync("GetImportacionMobileBitacora", new object[] {
                        campania, pais}, this.GetImportacionMobileBitacoraOperationCompleted, userState);
        }
        
        private void OnGetImportacionMobileBitacoraOperationCompleted(object arg) {
            if ((this.GetImportacionMobileBitacoraCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetImportacionMobileBitacoraCompleted(this, new GetImportacionMobileBitacoraCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IImportService/GetImportacionMobileCategorias", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public CategoriasMobile GetImportacionMobileCategorias([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string campania, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string idCadena, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string idLocal, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string pais) {
            object[] results = this.Invoke("GetImportacionMobileCategorias", new object[] {
                        campania, idCadena, idLocal, pais});
            return ((CategoriasMobile)(results[0]));
        }
        
        public void GetImportacionMobileCategoriasAsync(string campania, string idCadena, string idLocal, string pais) {
            // Each call carries its own state object: Mono refuses simultaneous calls sharing one.
            this.GetImportacionMobileCategoriasAsync(campania, idCadena, idLocal, pais, new object());
        }
        
        public void GetImportacionMobileCategoriasAsync(string campania, string idCadena, string idLocal, string pais, object userState) {
            if ((this.GetImportacionMobileCategoriasOperationCompleted == null)) {
                this.GetImportacionMobileCategoriasOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetImportacionMobileCategoriasOperationCompleted);
            }
            this.InvokeAsync("GetImportacionMobileCategorias", new object[] {
                        campania, idCadena, idLocal, pais}, this.GetImportacionMobileCategoriasOperationCompleted, userState);
        }
        
        private void OnGetImportacionMobileCategoriasOperationCompleted(object arg) {
            if ((this.GetImportacionMobileCategoriasCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetImportacionMobileCategoriasCompleted(this, new GetImportacionMobileCategoriasCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IImportService/GetMovimientosMobile2Relevamiento", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public MovimientosMobile GetMovimientosMobile2Relevamiento([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string idUser, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string muestra, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string pais) {
            object[] results = this.Invoke("GetMovimientosMobile2Relevamiento", new object[] {
                        idUser, muestra, pais});
            return ((MovimientosMobile)(results[0]));
        }
        
        public void GetMovimientosMobile2RelevamientoAsync(string idUser, string muestra, string pais) {
            // Each call carries its own state object: Mono refuses simultaneous calls sharing one.
            this.GetMovimientosMobile2RelevamientoAsync(idUser, muestra, pais, new object());
        }
        
        public void GetMovimientosMobile2RelevamientoAsync(string idUser, string muestra, string pais, object userState) {
            if ((this.GetMovimientosMobile2RelevamientoOperationCompleted == null)) {
                this.GetMovimientosMobile2RelevamientoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMovimientosMobile2RelevamientoOperationCompleted);
            }
            this.InvokeAsync("GetMovimientosMobile2Relevamiento", new object[] {
                        idUser, muestra, pais}, this.GetMovimientosMobile2RelevamientoOperationCompleted, userState);
        }
        
        private void OnGetMovimientosMobile2RelevamientoOperationCompleted(object arg) {
            if ((this.GetMovimientosMobile2RelevamientoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetMovimientosMobile2RelevamientoCompleted(this, new GetMovimientosMobile2RelevamientoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IImportService/GetControlStock2RelevaAutomatico", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ControlStockMobile GetControlStock2RelevaAutomatico([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string idUser, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string muestra, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string cadena) {
            object[] results = this.Invoke("GetControlStock2RelevaAutomatico", new object[] {
                        idUser, muestra, cadena});
            return ((ControlStockMobile)(results[0]));
        }
        
        public void GetControlStock2RelevaAutomaticoAsync(string idUser, string muestra, string cadena) {
            // Each call carries its own state object: Mono refuses simultaneous calls sharing one.
            this.GetControlStock2RelevaAutomaticoAsync(idUser, muestra, cadena, new object());
        }
        
        public void GetControlStock2RelevaAutomaticoAsync(string idUser, string muestra, string cadena, object userState) {
            if ((this.GetControlStock2RelevaAutomaticoOperationCompleted == null)) {
                this.GetControlStock2RelevaAutomaticoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetControlStock2RelevaAutomaticoOperationCompleted);
            }
            this.InvokeAsync("GetControlStock2RelevaAutomatico", new object[] {
                        idUser, muestra, cadena}, this.GetControlStock2RelevaAutomaticoOperationCompleted, userState);
        }
        
        private void OnGetControlStock2RelevaAutomaticoOperationCompleted(object arg) {
            if ((this.GetControlStock2RelevaAutomaticoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetControlStock2RelevaAutomaticoCompleted(this, new GetControlStock2RelevaAutomaticoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IImportService/GetInformeRelevamiento", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public InformeRelevamientoMobile GetInformeRelevamiento([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string muestra, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string campania) {
            object[] results = this.Invoke("GetInformeRelevamiento", new object[] {
                        muestra, campania});
            return ((InformeRelevamientoMobile)(results[0]));
        }
        
        public void GetInformeRelevamientoAsync(string muestra, string campania) {
            // Each call carries its own state object: Mono refuses simultaneous calls sharing one.
            this.GetInformeRelevamientoAsync(muestra, campania, new object());
        }
        
        public void GetInformeRelevamientoAsync(string muestra, string campania, object userState) {
            if ((this.GetInformeRelevamientoOperationCompleted == null)) {
                this.GetInformeRelevamientoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetInformeRelevamientoOperationCompleted);
            }
            this.InvokeAsync("GetInformeRelevamiento", new object[] {
                        muestra, campania}, this.GetInformeRelevamientoOperationCompleted, userState);
        }
        
        private void OnGetInformeRelevamientoOperationCompleted(object arg) {
            if ((this.GetInformeRelevamientoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetInformeRelevamientoCompleted(this, new GetInformeRelevamientoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IImportService/SetDivision2Relevamiento", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SetDivision2Relevamiento([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string ids, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string muestra, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string cantidad) {
            object[] results = this.Invoke("SetDivision2Relevamiento", new object[] {
                        ids, muestra, cantidad});
            return ((string)(results[0]));
        }
        
        public void SetDivision2RelevamientoAsync(string ids, string muestra, string cantidad) {
            // Each call carries its own state object: Mono refuses simultaneous calls sharing one.
            this.SetDivision2RelevamientoAsync(ids, muestra, cantidad, new object());
        }
        
        public void SetDivision2RelevamientoAsync(string ids, string muestra, string cantidad, object userState) {
            if ((this.SetDivision2RelevamientoOperationCompleted == null)) {
                this.SetDivision2RelevamientoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetDivision2RelevamientoOperationCompleted);
            }
            this.InvokeAsync("SetDivision2Relevamiento", new object[] {
                        ids, muestra, cantidad}, this.SetDivision2RelevamientoOperationCompleted, userState);
        }
        
        private void OnSetDivision2RelevamientoOperationCompleted(object arg) {
            if ((this.SetDivision2RelevamientoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetDivision2RelevamientoCompleted(this, new SetDivision2RelevamientoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IImportService/EnviarInformeRelevamiento", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SalidaInformeRelevamiento EnviarInformeRelevamiento([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] EntradaInformeRelevamiento informe) {
            object[] results = this.Invoke("EnviarInformeRelevamiento", new object[] {
                        informe});
            return ((SalidaInformeRelevamiento)(results[0]));
        }
        
        public void EnviarInformeRelevamientoAsync(EntradaInformeRelevamiento informe) {
            // Each call carries its own state object: Mono refuses simultaneous calls sharing one.
            this.EnviarInformeRelevamientoAsync(informe, new object());
        }
        
        public void EnviarInformeRelevamientoAsync(EntradaInformeRelevamiento informe, object userState) {
            if ((this.EnviarInformeRelevamientoOperationCompleted == null)) {
                this.EnviarInformeRelevamientoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEnviarInformeRelevamientoOperationCompleted);
            }
            this.InvokeAsync("EnviarInformeRelevamiento", new object[] {
                        informe}, this.EnviarInformeRelevamientoOperationCompleted, userState);
        }
        
        private void OnEnviarInformeRelevamientoOperationCompleted(object arg) {
            if ((this.EnviarInformeRelevamientoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EnviarInformeRelevamientoCompleted(this, new EnviarInformeRelevamientoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetMascarasByUsuarioCompletedEventHandler(object sender, GetMascarasByUsuarioCompletedEventArgs e);
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetMascarasByUsuarioCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetMascarasByUsuarioCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public MascaraMobile Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((MascaraMobile)(this.results[0]));
            }
        }
    }
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetImportacionMobileCompletedEventHandler(object sender, GetImportacionMobileCompletedEventArgs e);
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetImportacionMobileCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetImportacionMobileCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public MobileImportacion Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((MobileImportacion)(this.results[0]));
            }
        }
    }
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetImportacionMobileMovimientosCompletedEventHandler(object sender, GetImportacionMobileMovimientosCompletedEventArgs e);
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetImportacionMobileMovimientosCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetImportacionMobileMovimientosCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public MovimientosMobile Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((MovimientosMobile)(this.results[0]));
            }
        }
    }
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetImportacionMobileBitacoraCompletedEventHandler(object sender, GetImportacionMobileBitacoraCompletedEventArgs e);
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetImportacionMobileBitacoraCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetImportacionMobileBitacoraCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public BitacoraMobile Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((BitacoraMobile)(this.results[0]));
            }
        }
    }
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetImportacionMobileCategoriasCompletedEventHandler(object sender, GetImportacionMobileCategoriasCompletedEventArgs e);
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetImportacionMobileCategoriasCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetImportacionMobileCategoriasCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public CategoriasMobile Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((CategoriasMobile)(this.results[0]));
            }
        }
    }
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetMovimientosMobile2RelevamientoCompletedEventHandler(object sender, GetMovimientosMobile2RelevamientoCompletedEventArgs e);
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetMovimientosMobile2RelevamientoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetMovimientosMobile2RelevamientoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public MovimientosMobile Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((MovimientosMobile)(this.results[0]));
            }
        }
    }
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetControlStock2RelevaAutomaticoCompletedEventHandler(object sender, GetControlStock2RelevaAutomaticoCompletedEventArgs e);
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetControlStock2RelevaAutomaticoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetControlStock2RelevaAutomaticoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public ControlStockMobile Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ControlStockMobile)(this.results[0]));
            }
        }
    }
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetInformeRelevamientoCompletedEventHandler(object sender, GetInformeRelevamientoCompletedEventArgs e);
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetInformeRelevamientoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetInformeRelevamientoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public InformeRelevamientoMobile Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((InformeRelevamientoMobile)(this.results[0]));
            }
        }
    }
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void SetDivision2RelevamientoCompletedEventHandler(object sender, SetDivision2RelevamientoCompletedEventArgs e);
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SetDivision2RelevamientoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal SetDivision2RelevamientoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void EnviarInformeRelevamientoCompletedEventHandler(object sender, EnviarInformeRelevamientoCompletedEventArgs e);
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class EnviarInformeRelevamientoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal EnviarInformeRelevamientoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public SalidaInformeRelevamiento Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((SalidaInformeRelevamiento)(this.results[0]));
            }
        }
    }
}

#pragma warning restore 1591
