using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace com.dalviren.consumomasivo.ImportService {
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
    public partial class Mob_EncuestaDetalle {
        
        private string bORRADOField;
        
        private string dESCRIPCIONField;
        
        private decimal idField;
        
        private bool idFieldSpecified;
        
        private System.Nullable<decimal> iDENCUESTAField;
        
        private bool iDENCUESTAFieldSpecified;
        
        private System.Nullable<decimal> idPaisField;
        
        private bool idPaisFieldSpecified;
        
        private System.Nullable<decimal> oRDENField;
        
        private bool oRDENFieldSpecified;
        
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
        public System.Nullable<decimal> IDENCUESTA {
            get {
                return this.iDENCUESTAField;
            }
            set {
                this.iDENCUESTAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDENCUESTASpecified {
            get {
                return this.iDENCUESTAFieldSpecified;
            }
            set {
                this.iDENCUESTAFieldSpecified = value;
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

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
    public partial class Mob_RelevamientoCat2 {
        
        private string cAT1Field;

        private string cAT2Field;

        private decimal idField;

        private bool idFieldSpecified;

        private System.Nullable<decimal> iDCADENAField;

        private bool iDCADENAFieldSpecified;

        private System.Nullable<decimal> iDCAMPAÑAField;

        private bool iDCAMPAÑAFieldSpecified;

        private System.Nullable<decimal> iDLOCALField;

        private bool iDLOCALFieldSpecified;

        private System.Nullable<decimal> idPaisField;

        private bool idPaisFieldSpecified;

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
        public System.Nullable<decimal> IDCADENA {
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
        public System.Nullable<decimal> IDCAMPAÑA {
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
        public System.Nullable<decimal> IDLOCAL {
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
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
    public partial class Locales {
        
        private string contactoField;

        private string destamanioField;

        private string direccionField;

        private System.Nullable<int> encuestasField;

        private bool encuestasFieldSpecified;

        private string idGrupoField;

        private string idNSEField;

        private System.Nullable<decimal> idPaisField;

        private bool idPaisFieldSpecified;

        private string idTamanioField;

        private string idZonaField;

        private string borradoField;

        private string descripField;

        private decimal idRenglonField;

        private bool idRenglonFieldSpecified;

        private string idcadenaField;

        private string numLocalField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Contacto {
            get {
                return this.contactoField;
            }
            set {
                this.contactoField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Destamanio {
            get {
                return this.destamanioField;
            }
            set {
                this.destamanioField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Direccion {
            get {
                return this.direccionField;
            }
            set {
                this.direccionField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Nullable<int> Encuestas {
            get {
                return this.encuestasField;
            }
            set {
                this.encuestasField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EncuestasSpecified {
            get {
                return this.encuestasFieldSpecified;
            }
            set {
                this.encuestasFieldSpecified = value;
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
        public string IdNSE {
            get {
                return this.idNSEField;
            }
            set {
                this.idNSEField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Nullable<decimal> IdPais {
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
        public string IdTamanio {
            get {
                return this.idTamanioField;
            }
            set {
                this.idTamanioField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IdZona {
            get {
                return this.idZonaField;
            }
            set {
                this.idZonaField = value;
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
        public string descrip {
            get {
                return this.descripField;
            }
            set {
                this.descripField = value;
            }
        }

        public decimal idRenglon {
            get {
                return this.idRenglonField;
            }
            set {
                this.idRenglonField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool idRenglonSpecified {
            get {
                return this.idRenglonFieldSpecified;
            }
            set {
                this.idRenglonFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string idcadena {
            get {
                return this.idcadenaField;
            }
            set {
                this.idcadenaField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string numLocal {
            get {
                return this.numLocalField;
            }
            set {
                this.numLocalField = value;
            }
        }
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
    public partial class MotivosCampania {
        
        private string bORRADOField;

        private string cAMPANIAField;

        private System.Nullable<bool> cANTIDADField;

        private bool cANTIDADFieldSpecified;

        private string dETALLEField;

        private string eNTEROField;

        private string iDCLIENTEField;

        private System.Nullable<bool> iDMOTIVOCADENAField;

        private bool iDMOTIVOCADENAFieldSpecified;

        private System.Nullable<bool> iDMOTIVOPROVEEDORField;

        private bool iDMOTIVOPROVEEDORFieldSpecified;

        private System.Nullable<decimal> iDPAISField;

        private bool iDPAISFieldSpecified;

        private int iDRENGLONField;

        private bool iDRENGLONFieldSpecified;

        private System.Nullable<bool> iDVALIDOField;

        private bool iDVALIDOFieldSpecified;

        private string iD_SUBMOTIVOField;

        private System.Nullable<bool> pDAField;

        private bool pDAFieldSpecified;

        private string pROVEEDORField;

        private System.Nullable<bool> rECTIFICACION_ASIGNARField;

        private bool rECTIFICACION_ASIGNARFieldSpecified;

        private System.Nullable<bool> rECTIFICACION_FALTANTEField;

        private bool rECTIFICACION_FALTANTEFieldSpecified;

        private System.Nullable<bool> rECTIFICACION_XDALField;

        private bool rECTIFICACION_XDALFieldSpecified;

        private string rEEMPLAZO_XDALField;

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
        public Nullable<bool> CANTIDAD {
            get {
                return this.cANTIDADField;
            }
            set {
                this.cANTIDADField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CANTIDADSpecified {
            get {
                return this.cANTIDADFieldSpecified;
            }
            set {
                this.cANTIDADFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DETALLE {
            get {
                return this.dETALLEField;
            }
            set {
                this.dETALLEField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ENTERO {
            get {
                return this.eNTEROField;
            }
            set {
                this.eNTEROField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IDCLIENTE {
            get {
                return this.iDCLIENTEField;
            }
            set {
                this.iDCLIENTEField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Nullable<bool> IDMOTIVOCADENA {
            get {
                return this.iDMOTIVOCADENAField;
            }
            set {
                this.iDMOTIVOCADENAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDMOTIVOCADENASpecified {
            get {
                return this.iDMOTIVOCADENAFieldSpecified;
            }
            set {
                this.iDMOTIVOCADENAFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Nullable<bool> IDMOTIVOPROVEEDOR {
            get {
                return this.iDMOTIVOPROVEEDORField;
            }
            set {
                this.iDMOTIVOPROVEEDORField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDMOTIVOPROVEEDORSpecified {
            get {
                return this.iDMOTIVOPROVEEDORFieldSpecified;
            }
            set {
                this.iDMOTIVOPROVEEDORFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Nullable<decimal> IDPAIS {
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
        public Nullable<bool> IDVALIDO {
            get {
                return this.iDVALIDOField;
            }
            set {
                this.iDVALIDOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDVALIDOSpecified {
            get {
                return this.iDVALIDOFieldSpecified;
            }
            set {
                this.iDVALIDOFieldSpecified = value;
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
        public Nullable<bool> PDA {
            get {
                return this.pDAField;
            }
            set {
                this.pDAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PDASpecified {
            get {
                return this.pDAFieldSpecified;
            }
            set {
                this.pDAFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PROVEEDOR {
            get {
                return this.pROVEEDORField;
            }
            set {
                this.pROVEEDORField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Nullable<bool> RECTIFICACION_ASIGNAR {
            get {
                return this.rECTIFICACION_ASIGNARField;
            }
            set {
                this.rECTIFICACION_ASIGNARField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RECTIFICACION_ASIGNARSpecified {
            get {
                return this.rECTIFICACION_ASIGNARFieldSpecified;
            }
            set {
                this.rECTIFICACION_ASIGNARFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Nullable<bool> RECTIFICACION_FALTANTE {
            get {
                return this.rECTIFICACION_FALTANTEField;
            }
            set {
                this.rECTIFICACION_FALTANTEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RECTIFICACION_FALTANTESpecified {
            get {
                return this.rECTIFICACION_FALTANTEFieldSpecified;
            }
            set {
                this.rECTIFICACION_FALTANTEFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Nullable<bool> RECTIFICACION_XDAL {
            get {
                return this.rECTIFICACION_XDALField;
            }
            set {
                this.rECTIFICACION_XDALField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RECTIFICACION_XDALSpecified {
            get {
                return this.rECTIFICACION_XDALFieldSpecified;
            }
            set {
                this.rECTIFICACION_XDALFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string REEMPLAZO_XDAL {
            get {
                return this.rEEMPLAZO_XDALField;
            }
            set {
                this.rEEMPLAZO_XDALField = value;
            }
        }
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
    public partial class TL_Titulo {
        
        private System.Nullable<bool> borradoField;
        
        private bool borradoFieldSpecified;
        
        private string descripcionField;
        
        private int idField;
        
        private bool idFieldSpecified;
        
        private int id_TareaField;
        
        private bool id_TareaFieldSpecified;
        
        private System.Nullable<int> ordenField;
        
        private bool ordenFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> Borrado {
            get {
                return this.borradoField;
            }
            set {
                this.borradoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BorradoSpecified {
            get {
                return this.borradoFieldSpecified;
            }
            set {
                this.borradoFieldSpecified = value;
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
        
        public int Id_Tarea {
            get {
                return this.id_TareaField;
            }
            set {
                this.id_TareaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Id_TareaSpecified {
            get {
                return this.id_TareaFieldSpecified;
            }
            set {
                this.id_TareaFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> Orden {
            get {
                return this.ordenField;
            }
            set {
                this.ordenField = value;
            }
        }
        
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

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
    public partial class TL_Ascii29 {
        
        private string codigoField;
        
        private string descripcionField;
        
        private int idField;
        
        private bool idFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Codigo {
            get {
                return this.codigoField;
            }
            set {
                this.codigoField = value;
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
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
    public partial class TL_Cuestionario {
        
        private System.Nullable<bool> borradoField;
        
        private bool borradoFieldSpecified;
        
        private string descripcionField;
        
        private int idField;
        
        private bool idFieldSpecified;
        
        private int id_TareaField;
        
        private bool id_TareaFieldSpecified;
        
        private System.Nullable<int> ordenField;
        
        private bool ordenFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> Borrado {
            get {
                return this.borradoField;
            }
            set {
                this.borradoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BorradoSpecified {
            get {
                return this.borradoFieldSpecified;
            }
            set {
                this.borradoFieldSpecified = value;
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
        
        public int Id_Tarea {
            get {
                return this.id_TareaField;
            }
            set {
                this.id_TareaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Id_TareaSpecified {
            get {
                return this.id_TareaFieldSpecified;
            }
            set {
                this.id_TareaFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> Orden {
            get {
                return this.ordenField;
            }
            set {
                this.ordenField = value;
            }
        }
        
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
}
