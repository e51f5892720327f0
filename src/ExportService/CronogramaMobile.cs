#pragma warning disable 1591

namespace com.dalviren.consumomasivo.ExportService {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.WebServices.Entidades")]
    public class CronogramaMobile {
        
        private string campaniaField;
        
        private string desCadenaField;
        
        private string descLocalField;
        
        private string estadoField;
        
        private string fecha_Relgs1Field;
        
        private string idCadenaField;
        
        private string idGrupoField;
        
        private string idLocaLField;
        
        private string muestraField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Campania {
            get {
                return this.campaniaField;
            }
            set {
                this.campaniaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DesCadena {
            get {
                return this.desCadenaField;
            }
            set {
                this.desCadenaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DescLocal {
            get {
                return this.descLocalField;
            }
            set {
                this.descLocalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Estado {
            get {
                return this.estadoField;
            }
            set {
                this.estadoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Fecha_Relgs1 {
            get {
                return this.fecha_Relgs1Field;
            }
            set {
                this.fecha_Relgs1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IdCadena {
            get {
                return this.idCadenaField;
            }
            set {
                this.idCadenaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IdGrupo {
            get {
                return this.idGrupoField;
            }
            set {
                this.idGrupoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IdLocaL {
            get {
                return this.idLocaLField;
            }
            set {
                this.idLocaLField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Muestra {
            get {
                return this.muestraField;
            }
            set {
                this.muestraField = value;
            }
        }
    }
}

#pragma warning restore 1591
