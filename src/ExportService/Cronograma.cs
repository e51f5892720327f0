#pragma warning disable 1591

namespace com.dalviren.consumomasivo.ExportService {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
    public class Cronograma {
        
        private System.Nullable<int> aNIOField;
        
        private bool aNIOFieldSpecified;
        
        private string bORRADOField;
        
        private string cAMPANIAField;
        
        private string eSTADOField;
        
        private string fECHA_RELGS1Field;
        
        private string iDCADENAField;
        
        private string iDGRUPOField;
        
        private string iDMUESTRAField;
        
        private string iDPROVEEDORESField;
        
        private int iDRENGLONField;
        
        private bool iDRENGLONFieldSpecified;
        
        private System.Nullable<decimal> idPaisField;
        
        private bool idPaisFieldSpecified;
        
        private string nUMLOCALField;
        
        private System.Nullable<decimal> pARTES_A_DIVIDIRField;
        
        private bool pARTES_A_DIVIDIRFieldSpecified;
        
        private string pASOMOVIMField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> ANIO {
            get {
                return this.aNIOField;
            }
            set {
                this.aNIOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ANIOSpecified {
            get {
                return this.aNIOFieldSpecified;
            }
            set {
                this.aNIOFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BORRADO {
            get {
                return this.bORRADOField;
            }
            set {
                this.bORRADOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CAMPANIA {
            get {
                return this.cAMPANIAField;
            }
            set {
                this.cAMPANIAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ESTADO {
            get {
                return this.eSTADOField;
            }
            set {
                this.eSTADOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FECHA_RELGS1 {
            get {
                return this.fECHA_RELGS1Field;
            }
            set {
                this.fECHA_RELGS1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IDCADENA {
            get {
                return this.iDCADENAField;
            }
            set {
                this.iDCADENAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IDGRUPO {
            get {
                return this.iDGRUPOField;
            }
            set {
                this.iDGRUPOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IDMUESTRA {
            get {
                return this.iDMUESTRAField;
            }
            set {
                this.iDMUESTRAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IDPROVEEDORES {
            get {
                return this.iDPROVEEDORESField;
            }
            set {
                this.iDPROVEEDORESField = value;
            }
        }
        
        public int IDRENGLON {
            get {
                return this.iDRENGLONField;
            }
            set {
                this.iDRENGLONField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDRENGLONSpecified {
            get {
                return this.iDRENGLONFieldSpecified;
            }
            set {
                this.iDRENGLONFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> IdPais {
            get {
                return this.idPaisField;
            }
            set {
                this.idPaisField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IdPaisSpecified {
            get {
                return this.idPaisFieldSpecified;
            }
            set {
                this.idPaisFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string NUMLOCAL {
            get {
                return this.nUMLOCALField;
            }
            set {
                this.nUMLOCALField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> PARTES_A_DIVIDIR {
            get {
                return this.pARTES_A_DIVIDIRField;
            }
            set {
                this.pARTES_A_DIVIDIRField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PARTES_A_DIVIDIRSpecified {
            get {
                return this.pARTES_A_DIVIDIRFieldSpecified;
            }
            set {
                this.pARTES_A_DIVIDIRFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PASOMOVIM {
            get {
                return this.pASOMOVIMField;
            }
            set {
                this.pASOMOVIMField = value;
            }
        }
    }
}

#pragma warning restore 1591
