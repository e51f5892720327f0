#pragma warning disable 1591

namespace com.dalviren.consumomasivo.ExportService {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.WebServices.Entidades")]
    public class ViewEntidadPallet {
        
        private string activoField;
        
        private string idTareaUsuEmpresaField;
        
        private string sSCCField;
        
        private string simbologiaGS1Field;
        
        private string idUserField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Activo {
            get {
                return this.activoField;
            }
            set {
                this.activoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IdTareaUsuEmpresa {
            get {
                return this.idTareaUsuEmpresaField;
            }
            set {
                this.idTareaUsuEmpresaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SSCC {
            get {
                return this.sSCCField;
            }
            set {
                this.sSCCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SimbologiaDALVIREN {
            get {
                return this.simbologiaGS1Field;
            }
            set {
                this.simbologiaGS1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string idUser {
            get {
                return this.idUserField;
            }
            set {
                this.idUserField = value;
            }
        }
    }
}

#pragma warning restore 1591
