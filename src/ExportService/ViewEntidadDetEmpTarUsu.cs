#pragma warning disable 1591

namespace com.dalviren.consumomasivo.ExportService {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.WebServices.Entidades")]
    public class ViewEntidadDetEmpTarUsu {
        
        private string fecha_FinalizacionField;
        
        private string fecha_InicioField;
        
        private string fecha_VisitaField;
        
        private string choferField;
        
        private string controladorField;
        
        private string encargadoField;
        
        private string idTareaUsuEmpField;
        
        private string lugarField;
        
        private string patenteField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Fecha_Finalizacion {
            get {
                return this.fecha_FinalizacionField;
            }
            set {
                this.fecha_FinalizacionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Fecha_Inicio {
            get {
                return this.fecha_InicioField;
            }
            set {
                this.fecha_InicioField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Fecha_Visita {
            get {
                return this.fecha_VisitaField;
            }
            set {
                this.fecha_VisitaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string chofer {
            get {
                return this.choferField;
            }
            set {
                this.choferField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string controlador {
            get {
                return this.controladorField;
            }
            set {
                this.controladorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string encargado {
            get {
                return this.encargadoField;
            }
            set {
                this.encargadoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string idTareaUsuEmp {
            get {
                return this.idTareaUsuEmpField;
            }
            set {
                this.idTareaUsuEmpField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string lugar {
            get {
                return this.lugarField;
            }
            set {
                this.lugarField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string patente {
            get {
                return this.patenteField;
            }
            set {
                this.patenteField = value;
            }
        }
    }
}

#pragma warning restore 1591
