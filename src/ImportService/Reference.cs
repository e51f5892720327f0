#pragma warning disable 1591

namespace com.dalviren.consumomasivo.ImportService {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
    public class TL_Pallets {
        
        private System.Nullable<bool> activoField;
        
        private bool activoFieldSpecified;
        
        private System.Nullable<bool> borradoField;
        
        private bool borradoFieldSpecified;
        
        private int idField;
        
        private bool idFieldSpecified;
        
        private System.Nullable<int> idUserField;
        
        private bool idUserFieldSpecified;
        
        private System.Nullable<int> id_TareaUsuEmpField;
        
        private bool id_TareaUsuEmpFieldSpecified;
        
        private string sSCCField;

        private string simbologiaGS1Field;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> Activo {
            get {
                return this.activoField;
            }
            set {
                this.activoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ActivoSpecified {
            get {
                return this.activoFieldSpecified;
            }
            set {
                this.activoFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> Borrado {
            get {
                return this.borradoField;
            }
            set {
                this.borradoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BorradoSpecified {
            get {
                return this.borradoFieldSpecified;
            }
            set {
                this.borradoFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IdSpecified {
            get {
                return this.idFieldSpecified;
            }
            set {
                this.idFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> IdUser {
            get {
                return this.idUserField;
            }
            set {
                this.idUserField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IdUserSpecified {
            get {
                return this.idUserFieldSpecified;
            }
            set {
                this.idUserFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> Id_TareaUsuEmp {
            get {
                return this.id_TareaUsuEmpField;
            }
            set {
                this.id_TareaUsuEmpField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Id_TareaUsuEmpSpecified {
            get {
                return this.id_TareaUsuEmpFieldSpecified;
            }
            set {
                this.id_TareaUsuEmpFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SSCC {
            get {
                return this.sSCCField;
            }
            set {
                this.sSCCField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SimbologiaDALVIREN {
            get {
                return this.simbologiaGS1Field;
            }
            set {
                this.simbologiaGS1Field = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
    public class TL_Respuestas {
        
        private System.Nullable<bool> borradoField;
        
        private bool borradoFieldSpecified;
        
        private string descripcionField;
        
        private int idField;
        
        private bool idFieldSpecified;
        
        private System.Nullable<int> idCuestionarioField;
        
        private bool idCuestionarioFieldSpecified;
        
        private System.Nullable<int> id_TareaField;
        
        private bool id_TareaFieldSpecified;
        
        private System.Nullable<int> ordenField;
        
        private bool ordenFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> Borrado {
            get {
                return this.borradoField;
            }
            set {
                this.borradoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BorradoSpecified {
            get {
                return this.borradoFieldSpecified;
            }
            set {
                this.borradoFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Descripcion {
            get {
                return this.descripcionField;
            }
            set {
                this.descripcionField = value;
            }
        }
        
        /// <remarks/>
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IdSpecified {
            get {
                return this.idFieldSpecified;
            }
            set {
                this.idFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> IdCuestionario {
            get {
                return this.idCuestionarioField;
            }
            set {
                this.idCuestionarioField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IdCuestionarioSpecified {
            get {
                return this.idCuestionarioFieldSpecified;
            }
            set {
                this.idCuestionarioFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> Id_Tarea {
            get {
                return this.id_TareaField;
            }
            set {
                this.id_TareaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Id_TareaSpecified {
            get {
                return this.id_TareaFieldSpecified;
            }
            set {
                this.id_TareaFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> Orden {
            get {
                return this.ordenField;
            }
            set {
                this.ordenField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OrdenSpecified {
            get {
                return this.ordenFieldSpecified;
            }
            set {
                this.ordenFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
    public class TL_RespuestasCuestionario {
        
        private System.Nullable<bool> borradoField;
        
        private bool borradoFieldSpecified;
        
        private string hora_InicioField;
        
        private string hora_finalizacionField;
        
        private int idField;
        
        private bool idFieldSpecified;
        
        private System.Nullable<int> id_CuestionarioField;
        
        private bool id_CuestionarioFieldSpecified;
        
        private System.Nullable<int> id_RespuestaField;
        
        private bool id_RespuestaFieldSpecified;
        
        private System.Nullable<int> id_TareaUsuEmpField;
        
        private bool id_TareaUsuEmpFieldSpecified;
        
        private string observacionField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> Borrado {
            get {
                return this.borradoField;
            }
            set {
                this.borradoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BorradoSpecified {
            get {
                return this.borradoFieldSpecified;
            }
            set {
                this.borradoFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Hora_Inicio {
            get {
                return this.hora_InicioField;
            }
            set {
                this.hora_InicioField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Hora_finalizacion {
            get {
                return this.hora_finalizacionField;
            }
            set {
                this.hora_finalizacionField = value;
            }
        }
        
        /// <remarks/>
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IdSpecified {
            get {
                return this.idFieldSpecified;
            }
            set {
                this.idFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> Id_Cuestionario {
            get {
                return this.id_CuestionarioField;
            }
            set {
                this.id_CuestionarioField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Id_CuestionarioSpecified {
            get {
                return this.id_CuestionarioFieldSpecified;
            }
            set {
                this.id_CuestionarioFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> Id_Respuesta {
            get {
                return this.id_RespuestaField;
            }
            set {
                this.id_RespuestaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Id_RespuestaSpecified {
            get {
                return this.id_RespuestaFieldSpecified;
            }
            set {
                this.id_RespuestaFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> Id_TareaUsuEmp {
            get {
                return this.id_TareaUsuEmpField;
            }
            set {
                this.id_TareaUsuEmpField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Id_TareaUsuEmpSpecified {
            get {
                return this.id_TareaUsuEmpFieldSpecified;
            }
            set {
                this.id_TareaUsuEmpFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Observacion {
            get {
                return this.observacionField;
            }
            set {
                this.observacionField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
    public class TL_Tareas {
        
        private System.Nullable<bool> borradoField;
        
        private bool borradoFieldSpecified;
        
        private string descripcionField;
        
        private int idField;
        
        private bool idFieldSpecified;

        private string sectorField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> Borrado {
            get {
                return this.borradoField;
            }
            set {
                this.borradoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BorradoSpecified {
            get {
                return this.borradoFieldSpecified;
            }
            set {
                this.borradoFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Descripcion {
            get {
                return this.descripcionField;
            }
            set {
                this.descripcionField = value;
            }
        }
        
        /// <remarks/>
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IdSpecified {
            get {
                return this.idFieldSpecified;
            }
            set {
                this.idFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Sector {
            get {
                return this.sectorField;
            }
            set {
                this.sectorField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
    public class TL_UsuarioTareaEmpresa {
        
        private System.Nullable<bool> activoField;
        
        private bool activoFieldSpecified;
        
        private System.Nullable<bool> borradoField;
        
        private bool borradoFieldSpecified;
        
        private int idField;
        
        private bool idFieldSpecified;
        
        private System.Nullable<int> id_EmpresaField;
        
        private bool id_EmpresaFieldSpecified;
        
        private System.Nullable<int> id_TareaField;
        
        private bool id_TareaFieldSpecified;
        
        private System.Nullable<int> id_UsuarioField;
        
        private bool id_UsuarioFieldSpecified;

        private string ocField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> Activo {
            get {
                return this.activoField;
            }
            set {
                this.activoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ActivoSpecified {
            get {
                return this.activoFieldSpecified;
            }
            set {
                this.activoFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> Borrado {
            get {
                return this.borradoField;
            }
            set {
                this.borradoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BorradoSpecified {
            get {
                return this.borradoFieldSpecified;
            }
            set {
                this.borradoFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IdSpecified {
            get {
                return this.idFieldSpecified;
            }
            set {
                this.idFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> Id_Empresa {
            get {
                return this.id_EmpresaField;
            }
            set {
                this.id_EmpresaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Id_EmpresaSpecified {
            get {
                return this.id_EmpresaFieldSpecified;
            }
            set {
                this.id_EmpresaFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> Id_Tarea {
            get {
                return this.id_TareaField;
            }
            set {
                this.id_TareaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Id_TareaSpecified {
            get {
                return this.id_TareaFieldSpecified;
            }
            set {
                this.id_TareaFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> Id_Usuario {
            get {
                return this.id_UsuarioField;
            }
            set {
                this.id_UsuarioField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Id_UsuarioSpecified {
            get {
                return this.id_UsuarioFieldSpecified;
            }
            set {
                this.id_UsuarioFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string OC {
            get {
                return this.ocField;
            }
            set {
                this.ocField = value;
            }
        }
    }
}

#pragma warning restore 1591
