#pragma warning disable 1591

namespace com.dalviren.consumomasivo.ExportService {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.WebServices.Entidades")]
    public class ListaMobileExportacion {
        
        private CronogramaMobile mobile_CronogramaField;
        
        private ViewCabeceraBitacora[] mobile_Encuesta_Cabecera_ResultadoField;
        
        private ViewDetalleBitacora[] mobile_Encuesta_Detalle_ResultadoField;
        
        private ViewMovimiento[] mobile_MovimientosField;
        
        private ViewObservacionGral[] mobile_ObservacionGralProveedorField;
        
        private ViewCategoria[] mobile_Resultado_FrenteCategoriaField;
        
        private string cantidadEncuestasField;
        
        private string idUsuarioField;
        
        private string muestraField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public CronogramaMobile Mobile_Cronograma {
            get {
                return this.mobile_CronogramaField;
            }
            set {
                this.mobile_CronogramaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public ViewCabeceraBitacora[] Mobile_Encuesta_Cabecera_Resultado {
            get {
                return this.mobile_Encuesta_Cabecera_ResultadoField;
            }
            set {
                this.mobile_Encuesta_Cabecera_ResultadoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public ViewDetalleBitacora[] Mobile_Encuesta_Detalle_Resultado {
            get {
                return this.mobile_Encuesta_Detalle_ResultadoField;
            }
            set {
                this.mobile_Encuesta_Detalle_ResultadoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public ViewMovimiento[] Mobile_Movimientos {
            get {
                return this.mobile_MovimientosField;
            }
            set {
                this.mobile_MovimientosField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public ViewObservacionGral[] Mobile_ObservacionGralProveedor {
            get {
                return this.mobile_ObservacionGralProveedorField;
            }
            set {
                this.mobile_ObservacionGralProveedorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public ViewCategoria[] Mobile_Resultado_FrenteCategoria {
            get {
                return this.mobile_Resultado_FrenteCategoriaField;
            }
            set {
                this.mobile_Resultado_FrenteCategoriaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string cantidadEncuestas {
            get {
                return this.cantidadEncuestasField;
            }
            set {
                this.cantidadEncuestasField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string idUsuario {
            get {
                return this.idUsuarioField;
            }
            set {
                this.idUsuarioField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string muestra {
            get {
                return this.muestraField;
            }
            set {
                this.muestraField = value;
            }
        }
    }
}
