#pragma warning disable 1591

namespace com.dalviren.consumomasivo.ImportService {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
    public class Usuarios {
        
        private string idGrupoField;
        
        private System.Nullable<decimal> idPaisField;
        
        private bool idPaisFieldSpecified;
        
        private System.Nullable<bool> oSAField;
        
        private bool oSAFieldSpecified;
        
        private System.Nullable<bool> oSAFotoFaltanteField;
        
        private bool oSAFotoFaltanteFieldSpecified;
        
        private System.Nullable<bool> scorcardField;
        
        private bool scorcardFieldSpecified;
        
        private System.Nullable<bool> transporte_LogisticaField;
        
        private bool transporte_LogisticaFieldSpecified;
        
        private System.Nullable<bool> zALVITIAField;
        
        private bool zALVITIAFieldSpecified;
        
        private System.Nullable<bool> zALVITIAFotoFaltanteField;
        
        private bool zALVITIAFotoFaltanteFieldSpecified;
        
        private string borradoField;
        
        private string idClienteField;
        
        private int idUserField;
        
        private bool idUserFieldSpecified;
        
        private string loginField;
        
        private string nombreField;
        
        private string passField;
        
        private System.Nullable<int> perfilField;
        
        private bool perfilFieldSpecified;
        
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
        public System.Nullable<bool> OSA {
            get {
                return this.oSAField;
            }
            set {
                this.oSAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OSASpecified {
            get {
                return this.oSAFieldSpecified;
            }
            set {
                this.oSAFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> OSAFotoFaltante {
            get {
                return this.oSAFotoFaltanteField;
            }
            set {
                this.oSAFotoFaltanteField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OSAFotoFaltanteSpecified {
            get {
                return this.oSAFotoFaltanteFieldSpecified;
            }
            set {
                this.oSAFotoFaltanteFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> Scorcard {
            get {
                return this.scorcardField;
            }
            set {
                this.scorcardField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ScorcardSpecified {
            get {
                return this.scorcardFieldSpecified;
            }
            set {
                this.scorcardFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> Transporte_Logistica {
            get {
                return this.transporte_LogisticaField;
            }
            set {
                this.transporte_LogisticaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Transporte_LogisticaSpecified {
            get {
                return this.transporte_LogisticaFieldSpecified;
            }
            set {
                this.transporte_LogisticaFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> ZALVITIA {
            get {
                return this.zALVITIAField;
            }
            set {
                this.zALVITIAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ZALVITIASpecified {
            get {
                return this.zALVITIAFieldSpecified;
            }
            set {
                this.zALVITIAFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> ZALVITIAFotoFaltante {
            get {
                return this.zALVITIAFotoFaltanteField;
            }
            set {
                this.zALVITIAFotoFaltanteField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ZALVITIAFotoFaltanteSpecified {
            get {
                return this.zALVITIAFotoFaltanteFieldSpecified;
            }
            set {
                this.zALVITIAFotoFaltanteFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string borrado {
            get {
                return this.borradoField;
            }
            set {
                this.borradoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string idCliente {
            get {
                return this.idClienteField;
            }
            set {
                this.idClienteField = value;
            }
        }
        
        public int idUser {
            get {
                return this.idUserField;
            }
            set {
                this.idUserField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool idUserSpecified {
            get {
                return this.idUserFieldSpecified;
            }
            set {
                this.idUserFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string login {
            get {
                return this.loginField;
            }
            set {
                this.loginField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string nombre {
            get {
                return this.nombreField;
            }
            set {
                this.nombreField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string pass {
            get {
                return this.passField;
            }
            set {
                this.passField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> perfil {
            get {
                return this.perfilField;
            }
            set {
                this.perfilField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool perfilSpecified {
            get {
                return this.perfilFieldSpecified;
            }
            set {
                this.perfilFieldSpecified = value;
            }
        }
    }
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
    public class Movimientos {
        
        private string cAMPANIAField;
        
        private string cANT_SUGERIDAField;
        
        private string cAT1Field;
        
        private string cAT2Field;
        
        private string cAT3Field;
        
        private string cATEGORIAField;
        
        private string cODEMPREField;
        
        private string cODIGO_EANField;
        
        private System.Nullable<decimal> cUASIFALTANTE_RELEVADOField;
        
        private bool cUASIFALTANTE_RELEVADOFieldSpecified;
        
        private string dESCRIPCIONField;
        
        private string ecField;
        
        private string eNTREGAField;
        
        private string eSTADOField;
        
        private string fAMILIAField;
        
        private string fECHA_RELGS1Field;
        
        private System.Nullable<decimal> fRENTEField;
        
        private bool fRENTEFieldSpecified;
        
        private string iDCADENAField;
        
        private int iDRENGLONField;
        
        private bool iDRENGLONFieldSpecified;
        
        private string iD_MOT_CADENAField;
        
        private string iD_MOT_PROVField;
        
        private string iD_MUESTRAField;
        
        private string iD_SUBMOTIVOField;
        
        private System.Nullable<int> iD_USERField;
        
        private bool iD_USERFieldSpecified;
        
        private System.Nullable<int> iD_USER_2RELEVField;
        
        private bool iD_USER_2RELEVFieldSpecified;
        
        private string iD_VALIDOField;
        
        private string iMAGENField;
        
        private string lECTURAField;
        
        private string lECTURA_HORAField;
        
        private string lOTEField;
        
        private string mARCAField;
        
        private string mpField;
        
        private string nUMLOCALField;
        
        private System.Nullable<int> oRDENField;
        
        private bool oRDENFieldSpecified;
        
        private System.Nullable<int> oRDEN_2RELEVField;
        
        private bool oRDEN_2RELEVFieldSpecified;
        
        private string pEDIDOField;
        
        private string pEDIDO_CDField;
        
        private string pEDIDO_PROVField;
        
        private string pLUField;
        
        private System.Nullable<decimal> pRECIOField;
        
        private bool pRECIOFieldSpecified;
        
        private string qUIEBREField;
        
        private string rOLField;
        
        private string sECTORField;
        
        private string sTOCKField;
        
        private string sTOCK_CDField;
        
        private string sUBFAMILIAField;
        
        private string sUB_CAT3Field;
        
        private string tRANSITOField;
        
        private string vENCIMIENTOField;
        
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
        public string CANT_SUGERIDA {
            get {
                return this.cANT_SUGERIDAField;
            }
            set {
                this.cANT_SUGERIDAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CAT1 {
            get {
                return this.cAT1Field;
            }
            set {
                this.cAT1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CAT2 {
            get {
                return this.cAT2Field;
            }
            set {
                this.cAT2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CAT3 {
            get {
                return this.cAT3Field;
            }
            set {
                this.cAT3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CATEGORIA {
            get {
                return this.cATEGORIAField;
            }
            set {
                this.cATEGORIAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CODEMPRE {
            get {
                return this.cODEMPREField;
            }
            set {
                this.cODEMPREField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CODIGO_EAN {
            get {
                return this.cODIGO_EANField;
            }
            set {
                this.cODIGO_EANField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> CUASIFALTANTE_RELEVADO {
            get {
                return this.cUASIFALTANTE_RELEVADOField;
            }
            set {
                this.cUASIFALTANTE_RELEVADOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CUASIFALTANTE_RELEVADOSpecified {
            get {
                return this.cUASIFALTANTE_RELEVADOFieldSpecified;
            }
            set {
                this.cUASIFALTANTE_RELEVADOFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DESCRIPCION {
            get {
                return this.dESCRIPCIONField;
            }
            set {
                this.dESCRIPCIONField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EC {
            get {
                return this.ecField;
            }
            set {
                this.ecField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ENTREGA {
            get {
                return this.eNTREGAField;
            }
            set {
                this.eNTREGAField = value;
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
        public string FAMILIA {
            get {
                return this.fAMILIAField;
            }
            set {
                this.fAMILIAField = value;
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
        public System.Nullable<decimal> FRENTE {
            get {
                return this.fRENTEField;
            }
            set {
                this.fRENTEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FRENTESpecified {
            get {
                return this.fRENTEFieldSpecified;
            }
            set {
                this.fRENTEFieldSpecified = value;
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
        public string ID_MOT_CADENA {
            get {
                return this.iD_MOT_CADENAField;
            }
            set {
                this.iD_MOT_CADENAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ID_MOT_PROV {
            get {
                return this.iD_MOT_PROVField;
            }
            set {
                this.iD_MOT_PROVField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ID_MUESTRA {
            get {
                return this.iD_MUESTRAField;
            }
            set {
                this.iD_MUESTRAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ID_SUBMOTIVO {
            get {
                return this.iD_SUBMOTIVOField;
            }
            set {
                this.iD_SUBMOTIVOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> ID_USER {
            get {
                return this.iD_USERField;
            }
            set {
                this.iD_USERField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ID_USERSpecified {
            get {
                return this.iD_USERFieldSpecified;
            }
            set {
                this.iD_USERFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> ID_USER_2RELEV {
            get {
                return this.iD_USER_2RELEVField;
            }
            set {
                this.iD_USER_2RELEVField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ID_USER_2RELEVSpecified {
            get {
                return this.iD_USER_2RELEVFieldSpecified;
            }
            set {
                this.iD_USER_2RELEVFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ID_VALIDO {
            get {
                return this.iD_VALIDOField;
            }
            set {
                this.iD_VALIDOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IMAGEN {
            get {
                return this.iMAGENField;
            }
            set {
                this.iMAGENField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string LECTURA {
            get {
                return this.lECTURAField;
            }
            set {
                this.lECTURAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string LECTURA_HORA {
            get {
                return this.lECTURA_HORAField;
            }
            set {
                this.lECTURA_HORAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string LOTE {
            get {
                return this.lOTEField;
            }
            set {
                this.lOTEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string MARCA {
            get {
                return this.mARCAField;
            }
            set {
                this.mARCAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string MP {
            get {
                return this.mpField;
            }
            set {
                this.mpField = value;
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
        public System.Nullable<int> ORDEN {
            get {
                return this.oRDENField;
            }
            set {
                this.oRDENField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ORDENSpecified {
            get {
                return this.oRDENFieldSpecified;
            }
            set {
                this.oRDENFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> ORDEN_2RELEV {
            get {
                return this.oRDEN_2RELEVField;
            }
            set {
                this.oRDEN_2RELEVField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ORDEN_2RELEVSpecified {
            get {
                return this.oRDEN_2RELEVFieldSpecified;
            }
            set {
                this.oRDEN_2RELEVFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PEDIDO {
            get {
                return this.pEDIDOField;
            }
            set {
                this.pEDIDOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PEDIDO_CD {
            get {
                return this.pEDIDO_CDField;
            }
            set {
                this.pEDIDO_CDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PEDIDO_PROV {
            get {
                return this.pEDIDO_PROVField;
            }
            set {
                this.pEDIDO_PROVField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PLU {
            get {
                return this.pLUField;
            }
            set {
                this.pLUField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> PRECIO {
            get {
                return this.pRECIOField;
            }
            set {
                this.pRECIOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PRECIOSpecified {
            get {
                return this.pRECIOFieldSpecified;
            }
            set {
                this.pRECIOFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QUIEBRE {
            get {
                return this.qUIEBREField;
            }
            set {
                this.qUIEBREField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ROL {
            get {
                return this.rOLField;
            }
            set {
                this.rOLField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SECTOR {
            get {
                return this.sECTORField;
            }
            set {
                this.sECTORField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string STOCK {
            get {
                return this.sTOCKField;
            }
            set {
                this.sTOCKField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string STOCK_CD {
            get {
                return this.sTOCK_CDField;
            }
            set {
                this.sTOCK_CDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SUBFAMILIA {
            get {
                return this.sUBFAMILIAField;
            }
            set {
                this.sUBFAMILIAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SUB_CAT3 {
            get {
                return this.sUB_CAT3Field;
            }
            set {
                this.sUB_CAT3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TRANSITO {
            get {
                return this.tRANSITOField;
            }
            set {
                this.tRANSITOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string VENCIMIENTO {
            get {
                return this.vENCIMIENTOField;
            }
            set {
                this.vENCIMIENTOField = value;
            }
        }
    }
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
    public class Mob_Estados {
        
        private string bORRADOField;
        
        private string dESCRIPCIONField;
        
        private System.Nullable<int> vALORField;
        
        private bool vALORFieldSpecified;
        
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
        public string DESCRIPCION {
            get {
                return this.dESCRIPCIONField;
            }
            set {
                this.dESCRIPCIONField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> VALOR {
            get {
                return this.vALORField;
            }
            set {
                this.vALORField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VALORSpecified {
            get {
                return this.vALORFieldSpecified;
            }
            set {
                this.vALORFieldSpecified = value;
            }
        }
    }
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
    public class Mob_Funcionalidades {
        
        private string dESCRIPCIONField;
        
        private int idField;
        
        private bool idFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DESCRIPCION {
            get {
                return this.dESCRIPCIONField;
            }
            set {
                this.dESCRIPCIONField = value;
            }
        }
        
        public int ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDSpecified {
            get {
                return this.idFieldSpecified;
            }
            set {
                this.idFieldSpecified = value;
            }
        }
    }
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
    public class Mob_Mascaras {
        
        private string iMEIField;
        
        private string tIPOField;
        
        private System.Nullable<int> iduserField;
        
        private bool iduserFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IMEI {
            get {
                return this.iMEIField;
            }
            set {
                this.iMEIField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TIPO {
            get {
                return this.tIPOField;
            }
            set {
                this.tIPOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> iduser {
            get {
                return this.iduserField;
            }
            set {
                this.iduserField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool iduserSpecified {
            get {
                return this.iduserFieldSpecified;
            }
            set {
                this.iduserFieldSpecified = value;
            }
        }
    }
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
    public class Mob_Paises {
        
        private string dESCRIPCIONField;
        
        private System.Nullable<decimal> iDPAISField;
        
        private bool iDPAISFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DESCRIPCION {
            get {
                return this.dESCRIPCIONField;
            }
            set {
                this.dESCRIPCIONField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> IDPAIS {
            get {
                return this.iDPAISField;
            }
            set {
                this.iDPAISField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDPAISSpecified {
            get {
                return this.iDPAISFieldSpecified;
            }
            set {
                this.iDPAISFieldSpecified = value;
            }
        }
    }
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
    public class Mob_Observaciones {
        
        private System.Nullable<int> campañaField;
        
        private bool campañaFieldSpecified;
        
        private string descripcionField;
        
        private int idField;
        
        private bool idFieldSpecified;
        
        private System.Nullable<decimal> idpaisField;
        
        private bool idpaisFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> Campaña {
            get {
                return this.campañaField;
            }
            set {
                this.campañaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CampañaSpecified {
            get {
                return this.campañaFieldSpecified;
            }
            set {
                this.campañaFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Descripcion {
            get {
                return this.descripcionField;
            }
            set {
                this.descripcionField = value;
            }
        }
        
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IdSpecified {
            get {
                return this.idFieldSpecified;
            }
            set {
                this.idFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> idpais {
            get {
                return this.idpaisField;
            }
            set {
                this.idpaisField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool idpaisSpecified {
            get {
                return this.idpaisFieldSpecified;
            }
            set {
                this.idpaisFieldSpecified = value;
            }
        }
    }
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
    public class Mob_MotivosAnteriores {
        
        private string gTINField;
        
        private int idField;
        
        private bool idFieldSpecified;
        
        private System.Nullable<int> iDCADENAField;
        
        private bool iDCADENAFieldSpecified;
        
        private System.Nullable<int> iDCAMPAÑAField;
        
        private bool iDCAMPAÑAFieldSpecified;
        
        private System.Nullable<int> iDLOCALField;
        
        private bool iDLOCALFieldSpecified;
        
        private System.Nullable<decimal> iDPAISField;
        
        private bool iDPAISFieldSpecified;
        
        private System.Nullable<int> iD_SUBMOTIVOField;
        
        private bool iD_SUBMOTIVOFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GTIN {
            get {
                return this.gTINField;
            }
            set {
                this.gTINField = value;
            }
        }
        
        public int ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDSpecified {
            get {
                return this.idFieldSpecified;
            }
            set {
                this.idFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> IDCADENA {
            get {
                return this.iDCADENAField;
            }
            set {
                this.iDCADENAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDCADENASpecified {
            get {
                return this.iDCADENAFieldSpecified;
            }
            set {
                this.iDCADENAFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> IDCAMPAÑA {
            get {
                return this.iDCAMPAÑAField;
            }
            set {
                this.iDCAMPAÑAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDCAMPAÑASpecified {
            get {
                return this.iDCAMPAÑAFieldSpecified;
            }
            set {
                this.iDCAMPAÑAFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> IDLOCAL {
            get {
                return this.iDLOCALField;
            }
            set {
                this.iDLOCALField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDLOCALSpecified {
            get {
                return this.iDLOCALFieldSpecified;
            }
            set {
                this.iDLOCALFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> IDPAIS {
            get {
                return this.iDPAISField;
            }
            set {
                this.iDPAISField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDPAISSpecified {
            get {
                return this.iDPAISFieldSpecified;
            }
            set {
                this.iDPAISFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> ID_SUBMOTIVO {
            get {
                return this.iD_SUBMOTIVOField;
            }
            set {
                this.iD_SUBMOTIVOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ID_SUBMOTIVOSpecified {
            get {
                return this.iD_SUBMOTIVOFieldSpecified;
            }
            set {
                this.iD_SUBMOTIVOFieldSpecified = value;
            }
        }
    }
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
    public class Mob_EncuestaCabecera {
        
        private string aPLICAField;
        
        private string bORRADOField;
        
        private string dESCRIPCIONField;
        
        private decimal idField;
        
        private bool idFieldSpecified;
        
        private System.Nullable<decimal> idPaisField;
        
        private bool idPaisFieldSpecified;
        
        private System.Nullable<decimal> oRDENField;
        
        private bool oRDENFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string APLICA {
            get {
                return this.aPLICAField;
            }
            set {
                this.aPLICAField = value;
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
        public string DESCRIPCION {
            get {
                return this.dESCRIPCIONField;
            }
            set {
                this.dESCRIPCIONField = value;
            }
        }
        
        public decimal ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDSpecified {
            get {
                return this.idFieldSpecified;
            }
            set {
                this.idFieldSpecified = value;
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
        public System.Nullable<decimal> ORDEN {
            get {
                return this.oRDENField;
            }
            set {
                this.oRDENField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ORDENSpecified {
            get {
                return this.oRDENFieldSpecified;
            }
            set {
                this.oRDENFieldSpecified = value;
            }
        }
    }
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
    public class Mob_Cuasifaltante {
        
        private int cANTMINIMAField;
        
        private bool cANTMINIMAFieldSpecified;
        
        private string cODIGOEANField;
        
        private string iDCADENAField;
        
        private string iDCAMPAÑAField;
        
        private int iDLOCALField;
        
        private bool iDLOCALFieldSpecified;
        
        public int CANTMINIMA {
            get {
                return this.cANTMINIMAField;
            }
            set {
                this.cANTMINIMAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CANTMINIMASpecified {
            get {
                return this.cANTMINIMAFieldSpecified;
            }
            set {
                this.cANTMINIMAFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CODIGOEAN {
            get {
                return this.cODIGOEANField;
            }
            set {
                this.cODIGOEANField = value;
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
        public string IDCAMPAÑA {
            get {
                return this.iDCAMPAÑAField;
            }
            set {
                this.iDCAMPAÑAField = value;
            }
        }
        
        public int IDLOCAL {
            get {
                return this.iDLOCALField;
            }
            set {
                this.iDLOCALField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDLOCALSpecified {
            get {
                return this.iDLOCALFieldSpecified;
            }
            set {
                this.iDLOCALFieldSpecified = value;
            }
        }
    }
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
    public class Mob_Precio {
        
        private string cODIGOEANField;
        
        private string iDCADENAField;
        
        private string iDCAMPAÑAField;
        
        private int iDLOCALField;
        
        private bool iDLOCALFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CODIGOEAN {
            get {
                return this.cODIGOEANField;
            }
            set {
                this.cODIGOEANField = value;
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
        public string IDCAMPAÑA {
            get {
                return this.iDCAMPAÑAField;
            }
            set {
                this.iDCAMPAÑAField = value;
            }
        }
        
        public int IDLOCAL {
            get {
                return this.iDLOCALField;
            }
            set {
                this.iDLOCALField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDLOCALSpecified {
            get {
                return this.iDLOCALFieldSpecified;
            }
            set {
                this.iDLOCALFieldSpecified = value;
            }
        }
    }
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
    public class Mob_Frente {
        
        private string cODIGOEANField;
        
        private string iDCADENAField;
        
        private string iDCAMPAÑAField;
        
        private int iDLOCALField;
        
        private bool iDLOCALFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CODIGOEAN {
            get {
                return this.cODIGOEANField;
            }
            set {
                this.cODIGOEANField = value;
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
        public string IDCAMPAÑA {
            get {
                return this.iDCAMPAÑAField;
            }
            set {
                this.iDCAMPAÑAField = value;
            }
        }
        
        public int IDLOCAL {
            get {
                return this.iDLOCALField;
            }
            set {
                this.iDLOCALField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDLOCALSpecified {
            get {
                return this.iDLOCALFieldSpecified;
            }
            set {
                this.iDLOCALFieldSpecified = value;
            }
        }
    }
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
    public class Mob_Vencimiento {
        
        private string cODIGOEANField;
        
        private string iDCADENAField;
        
        private string iDCAMPAÑAField;
        
        private int iDLOCALField;
        
        private bool iDLOCALFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CODIGOEAN {
            get {
                return this.cODIGOEANField;
            }
            set {
                this.cODIGOEANField = value;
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
        public string IDCAMPAÑA {
            get {
                return this.iDCAMPAÑAField;
            }
            set {
                this.iDCAMPAÑAField = value;
            }
        }
        
        public int IDLOCAL {
            get {
                return this.iDLOCALField;
            }
            set {
                this.iDLOCALField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDLOCALSpecified {
            get {
                return this.iDLOCALFieldSpecified;
            }
            set {
                this.iDLOCALFieldSpecified = value;
            }
        }
    }
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
    public class Mob_Lote {
        
        private string cODIGOEANField;
        
        private string iDCADENAField;
        
        private string iDCAMPAÑAField;
        
        private int iDLOCALField;
        
        private bool iDLOCALFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CODIGOEAN {
            get {
                return this.cODIGOEANField;
            }
            set {
                this.cODIGOEANField = value;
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
        public string IDCAMPAÑA {
            get {
                return this.iDCAMPAÑAField;
            }
            set {
                this.iDCAMPAÑAField = value;
            }
        }
        
        public int IDLOCAL {
            get {
                return this.iDLOCALField;
            }
            set {
                this.iDLOCALField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDLOCALSpecified {
            get {
                return this.iDLOCALFieldSpecified;
            }
            set {
                this.iDLOCALFieldSpecified = value;
            }
        }
    }
    
    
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
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.WebServices.Entidades")]
    public class TiendasMobile {
        
        private string campaniaField;
        
        private string desCadenaField;
        
        private string desTiendaField;
        
        private string descLocalField;
        
        private string estadoField;
        
        private System.DateTime fechaAltaRecorridoTiendaField;
        
        private bool fechaAltaRecorridoTiendaFieldSpecified;
        
        private string idCadenaField;
        
        private string idGrupoField;
        
        private string idLocaLField;
        
        private string idSessionTiendaGrupoField;
        
        private string idTiendaField;
        
        private string importeVariosField;
        
        private string kmEstablecidosField;
        
        private string kmRecorridosField;
        
        private string observacionField;
        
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
        public string DesTienda {
            get {
                return this.desTiendaField;
            }
            set {
                this.desTiendaField = value;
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
        
        public System.DateTime FechaAltaRecorridoTienda {
            get {
                return this.fechaAltaRecorridoTiendaField;
            }
            set {
                this.fechaAltaRecorridoTiendaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FechaAltaRecorridoTiendaSpecified {
            get {
                return this.fechaAltaRecorridoTiendaFieldSpecified;
            }
            set {
                this.fechaAltaRecorridoTiendaFieldSpecified = value;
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
        public string IdSessionTiendaGrupo {
            get {
                return this.idSessionTiendaGrupoField;
            }
            set {
                this.idSessionTiendaGrupoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IdTienda {
            get {
                return this.idTiendaField;
            }
            set {
                this.idTiendaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ImporteVarios {
            get {
                return this.importeVariosField;
            }
            set {
                this.importeVariosField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string KmEstablecidos {
            get {
                return this.kmEstablecidosField;
            }
            set {
                this.kmEstablecidosField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string KmRecorridos {
            get {
                return this.kmRecorridosField;
            }
            set {
                this.kmRecorridosField = value;
            }
        }
        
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
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.WebServices.Entidades")]
    public class EntradaInformeRelevamiento {
        
        private string cadenaField;
        
        private string campaniaField;
        
        private string comentarioField;
        
        private string descCadenaField;
        
        private string emailField;
        
        private string faltantesField;
        
        private string leidosField;
        
        private string localField;
        
        private string medicionesField;
        
        private string muestraField;
        
        private string nombreApellidoField;
        
        private string porcentjeZALVITIAField;
        
        private string posicionField;
        
        private string telefonoField;
        
        private string idpaisField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Cadena {
            get {
                return this.cadenaField;
            }
            set {
                this.cadenaField = value;
            }
        }
        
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
        public string Comentario {
            get {
                return this.comentarioField;
            }
            set {
                this.comentarioField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DescCadena {
            get {
                return this.descCadenaField;
            }
            set {
                this.descCadenaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Faltantes {
            get {
                return this.faltantesField;
            }
            set {
                this.faltantesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Leidos {
            get {
                return this.leidosField;
            }
            set {
                this.leidosField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Local {
            get {
                return this.localField;
            }
            set {
                this.localField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Mediciones {
            get {
                return this.medicionesField;
            }
            set {
                this.medicionesField = value;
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
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string NombreApellido {
            get {
                return this.nombreApellidoField;
            }
            set {
                this.nombreApellidoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PorcentjeZALVITIA {
            get {
                return this.porcentjeZALVITIAField;
            }
            set {
                this.porcentjeZALVITIAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Posicion {
            get {
                return this.posicionField;
            }
            set {
                this.posicionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Telefono {
            get {
                return this.telefonoField;
            }
            set {
                this.telefonoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string idpais {
            get {
                return this.idpaisField;
            }
            set {
                this.idpaisField = value;
            }
        }
    }
}

#pragma warning restore 1591
