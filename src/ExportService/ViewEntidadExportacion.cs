#pragma warning disable 1591

namespace com.dalviren.consumomasivo.ExportService {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.WebServices.Entidades")]
    public class ViewEntidadExportacion {
        
        private ViewEntidadDetEmpTarUsu[] entidaDetalleUsuTarEmpField;
        
        private ViewEntidadDetallePallet[] entidadDetallePalletField;
        
        private ViewEntidadImagenPallet[] entidadImagenPalletField;
        
        private ViewEntidadPallet[] entidadPalletField;
        
        private ViewEntidadRespCuest[] entidadRespuestaCuestionarioField;
        
        private ViewEntidadUsuarioEmpresaTarea[] entidadUsuarioEmpresaTareaField;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public ViewEntidadDetEmpTarUsu[] entidaDetalleUsuTarEmp {
            get {
                return this.entidaDetalleUsuTarEmpField;
            }
            set {
                this.entidaDetalleUsuTarEmpField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public ViewEntidadDetallePallet[] entidadDetallePallet {
            get {
                return this.entidadDetallePalletField;
            }
            set {
                this.entidadDetallePalletField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public ViewEntidadImagenPallet[] entidadImagenPallet {
            get {
                return this.entidadImagenPalletField;
            }
            set {
                this.entidadImagenPalletField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public ViewEntidadPallet[] entidadPallet {
            get {
                return this.entidadPalletField;
            }
            set {
                this.entidadPalletField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public ViewEntidadRespCuest[] entidadRespuestaCuestionario {
            get {
                return this.entidadRespuestaCuestionarioField;
            }
            set {
                this.entidadRespuestaCuestionarioField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public ViewEntidadUsuarioEmpresaTarea[] entidadUsuarioEmpresaTarea {
            get {
                return this.entidadUsuarioEmpresaTareaField;
            }
            set {
                this.entidadUsuarioEmpresaTareaField = value;
            }
        }
    }
}

#pragma warning restore 1591
