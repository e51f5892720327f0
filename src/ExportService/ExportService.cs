#pragma warning disable 1591

namespace com.dalviren.consumomasivo.ExportService {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="BasicHttpBinding_IExportService", Namespace="http://tempuri.org/")]
    public partial class ExportService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback PutExportacionMobileOperationCompleted;
        
        private System.Threading.SendOrPostCallback PutExportacionImagenesMobileOperationCompleted;
        
        private System.Threading.SendOrPostCallback PutExportacionRendicionGastosMobileOperationCompleted;
        
        private System.Threading.SendOrPostCallback PutExportacionImagenRendicionGastosMobileOperationCompleted;
        
        public ExportService() {
            this.Url = global::com.dalviren.consumomasivo.ImportService.DireccionServicios.Base() + "ExportService.asmx";
        }
        
        public event PutExportacionMobileCompletedEventHandler PutExportacionMobileCompleted;
        
        public event PutExportacionImagenesMobileCompletedEventHandler PutExportacionImagenesMobileCompleted;
        
        public event PutExportacionRendicionGastosMobileCompletedEventHandler PutExportacionRendicionGastosMobileCompleted;
        
        public event PutExportacionImagenRendicionGastosMobileCompletedEventHandler PutExportacionImagenRendicionGastosMobileCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IExportService/PutExportacionMobile", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PutExportacionMobile([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] ListaMobileExportacion lista) {
            object[] results = this.Invoke("PutExportacionMobile", new object[] {
                        lista});
            return ((string)(results[0]));
        }
        
        public void PutExportacionMobileAsync(ListaMobileExportacion lista) {
            // Each call carries its own state object: Mono refuses simultaneous calls sharing one.
            this.PutExportacionMobileAsync(lista, new object());
        }
        
        public void PutExportacionMobileAsync(ListaMobileExportacion lista, object userState) {
            if ((this.PutExportacionMobileOperationCompleted == null)) {
                this.PutExportacionMobileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPutExportacionMobileOperationCompleted);
            }
            this.InvokeAsync("PutExportacionMobile", new object[] {
                        lista}, this.PutExportacionMobileOperationCompleted, userState);
        }
        
        private void OnPutExportacionMobileOperationCompleted(object arg) {
            if ((this.PutExportacionMobileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PutExportacionMobileCompleted(this, new PutExportacionMobileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IExportService/PutExportacionImagenesMobile", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PutExportacionImagenesMobile([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] ListaMobileImagenes lista) {
            object[] results = this.Invoke("PutExportacionImagenesMobile", new object[] {
                        lista});
            return ((string)(results[0]));
        }
        
        public void PutExportacionImagenesMobileAsync(ListaMobileImagenes lista) {
            // Each call carries its own state object: Mono refuses simultaneous calls sharing one.
            this.PutExportacionImagenesMobileAsync(lista, new object());
        }
        
        public void PutExportacionImagenesMobileAsync(ListaMobileImagenes lista, object userState) {
            if ((this.PutExportacionImagenesMobileOperationCompleted == null)) {
                this.PutExportacionImagenesMobileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPutExportacionImagenesMobileOperationCompleted);
            }
            this.InvokeAsync("PutExportacionImagenesMobile", new object[] {
                        lista}, this.PutExportacionImagenesMobileOperationCompleted, userState);
        }
        
        private void OnPutExportacionImagenesMobileOperationCompleted(object arg) {
            if ((this.PutExportacionImagenesMobileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PutExportacionImagenesMobileCompleted(this, new PutExportacionImagenesMobileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IExportService/PutExportacionRendicionGastosMobile", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PutExportacionRendicionGastosMobile([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] ListaMobileExportacionRendicionGasto lista) {
            object[] results = this.Invoke("PutExportacionRendicionGastosMobile", new object[] {
                        lista});
            return ((string)(results[0]));
        }
        
        public void PutExportacionRendicionGastosMobileAsync(ListaMobileExportacionRendicionGasto lista) {
            // Each call carries its own state object: Mono refuses simultaneous calls sharing one.
            this.PutExportacionRendicionGastosMobileAsync(lista, new object());
        }
        
        public void PutExportacionRendicionGastosMobileAsync(ListaMobileExportacionRendicionGasto lista, object userState) {
            if ((this.PutExportacionRendicionGastosMobileOperationCompleted == null)) {
                this.PutExportacionRendicionGastosMobileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPutExportacionRendicionGastosMobileOperationCompleted);
            }
            this.InvokeAsync("PutExportacionRendicionGastosMobile", new object[] {
                        lista}, this.PutExportacionRendicionGastosMobileOperationCompleted, userState);
        }
        
        private void OnPutExportacionRendicionGastosMobileOperationCompleted(object arg) {
            if ((this.PutExportacionRendicionGastosMobileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PutExportacionRendicionGastosMobileCompleted(this, new PutExportacionRendicionGastosMobileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IExportService/PutExportacionImagenRendicionGastosMobile", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PutExportacionImagenRendicionGastosMobile([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] ListaMobileExportacionRendicionGastosImagen lista) {
            object[] results = this.Invoke("PutExportacionImagenRendicionGastosMobile", new object[] {
                        lista});
            return ((string)(results[0]));
        }
        
        public void PutExportacionImagenRendicionGastosMobileAsync(ListaMobileExportacionRendicionGastosImagen lista) {
            // Each call carries its own state object: Mono refuses simultaneous calls sharing one.
            this.PutExportacionImagenRendicionGastosMobileAsync(lista, new object());
        }
        
        public void PutExportacionImagenRendicionGastosMobileAsync(ListaMobileExportacionRendicionGastosImagen lista, object userState) {
            if ((this.PutExportacionImagenRendicionGastosMobileOperationCompleted == null)) {
                this.PutExportacionImagenRendicionGastosMobileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPutExportacionImagenRendicionGastosMobileOperationCompleted);
            }
            this.InvokeAsync("PutExportacionImagenRendicionGastosMobile", new object[] {
                        lista}, this.PutExportacionImagenRendicionGastosMobileOperationCompleted, userState);
        }
        
        private void OnPutExportacionImagenRendicionGastosMobileOperationCompleted(object arg) {
            if ((this.PutExportacionImagenRendicionGastosMobileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PutExportacionImagenRendicionGastosMobileCompleted(this, new PutExportacionImagenRendicionGastosMobileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void PutExportacionMobileCompletedEventHandler(object sender, PutExportacionMobileCompletedEventArgs e);
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class PutExportacionMobileCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal PutExportacionMobileCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    public delegate void PutExportacionImagenesMobileCompletedEventHandler(object sender, PutExportacionImagenesMobileCompletedEventArgs e);
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class PutExportacionImagenesMobileCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal PutExportacionImagenesMobileCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    public delegate void PutExportacionRendicionGastosMobileCompletedEventHandler(object sender, PutExportacionRendicionGastosMobileCompletedEventArgs e);
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class PutExportacionRendicionGastosMobileCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal PutExportacionRendicionGastosMobileCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    public delegate void PutExportacionImagenRendicionGastosMobileCompletedEventHandler(object sender, PutExportacionImagenRendicionGastosMobileCompletedEventArgs e);
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class PutExportacionImagenRendicionGastosMobileCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal PutExportacionImagenRendicionGastosMobileCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
}

#pragma warning restore 1591
