#pragma warning disable 1591

namespace com.dalviren.consumomasivo.ExportService {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.WebServices.Entidades")]
    public class ViewEntidadDetallePallet {
        
        private string descripIdentificadorField;
        
        private string idPalletField;
        
        private string idTareaUsuarioField;
        
        private string identificadorField;
        
        private string valorIdentificadorField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DescripIdentificador {
            get {
                return this.descripIdentificadorField;
            }
            set {
                this.descripIdentificadorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IdPallet {
            get {
                return this.idPalletField;
            }
            set {
                this.idPalletField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IdTareaUsuario {
            get {
                return this.idTareaUsuarioField;
            }
            set {
                this.idTareaUsuarioField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Identificador {
            get {
                return this.identificadorField;
            }
            set {
                this.identificadorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ValorIdentificador {
            get {
                return this.valorIdentificadorField;
            }
            set {
                this.valorIdentificadorField = value;
            }
        }
    }
}

#pragma warning restore 1591
