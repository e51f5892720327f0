#pragma warning disable 1591

namespace com.dalviren.consumomasivo.ExportService {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.WebServices.Entidades")]
    public class ViewMovimiento {
        
        private string cUASIFALTANTE_PARAMETRIZADOField;
        
        private string cUASIFALTANTE_RELEVADOField;
        
        private string eSTADOField;
        
        private string fRENTEField;
        
        private string iDMUESTRAField;
        
        private string iDRENGLONField;
        
        private string iD_SUBMOTIVOField;
        
        private string iD_VALIDOField;
        
        private string lECTURAField;
        
        private string lECTURA_HORAField;
        
        private string lOTEField;
        
        private string nUEVOCODIGOField;
        
        private string pRECIOField;
        
        private string qUIEBREField;
        
        private string rELEVAField;
        
        private string sTOCKField;
        
        private string vENCIMIENTOField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CUASIFALTANTE_PARAMETRIZADO {
            get {
                return this.cUASIFALTANTE_PARAMETRIZADOField;
            }
            set {
                this.cUASIFALTANTE_PARAMETRIZADOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CUASIFALTANTE_RELEVADO {
            get {
                return this.cUASIFALTANTE_RELEVADOField;
            }
            set {
                this.cUASIFALTANTE_RELEVADOField = value;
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
        public string FRENTE {
            get {
                return this.fRENTEField;
            }
            set {
                this.fRENTEField = value;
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
        public string IDRENGLON {
            get {
                return this.iDRENGLONField;
            }
            set {
                this.iDRENGLONField = value;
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
        public string ID_VALIDO {
            get {
                return this.iD_VALIDOField;
            }
            set {
                this.iD_VALIDOField = value;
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
        public string NUEVOCODIGO {
            get {
                return this.nUEVOCODIGOField;
            }
            set {
                this.nUEVOCODIGOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PRECIO {
            get {
                return this.pRECIOField;
            }
            set {
                this.pRECIOField = value;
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
        public string RELEVA {
            get {
                return this.rELEVAField;
            }
            set {
                this.rELEVAField = value;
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.WebServices.Entidades")]
    public class ViewCategoria {
        
        private string cANTIDAD_RELEVADAField;
        
        private string cAT1Field;
        
        private string cAT2Field;
        
        private string fECHA_RELGS1Field;
        
        private string iDCADENAField;
        
        private string iDCAMPAÑAField;
        
        private string iDLOCALField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CANTIDAD_RELEVADA {
            get {
                return this.cANTIDAD_RELEVADAField;
            }
            set {
                this.cANTIDAD_RELEVADAField = value;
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
        public string IDCAMPAÑA {
            get {
                return this.iDCAMPAÑAField;
            }
            set {
                this.iDCAMPAÑAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IDLOCAL {
            get {
                return this.iDLOCALField;
            }
            set {
                this.iDLOCALField = value;
            }
        }
    }
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.WebServices.Entidades")]
    public class ViewCabeceraBitacora {
        
        private string cOMENTARIOField;
        
        private string eNCUESTAField;
        
        private string idField;
        
        private string iDCADENAField;
        
        private string iDCAMPAÑAField;
        
        private string iDLOCALField;
        
        private string iDPROVEEDORField;
        
        private string iD_MUESTRAField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string COMENTARIO {
            get {
                return this.cOMENTARIOField;
            }
            set {
                this.cOMENTARIOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ENCUESTA {
            get {
                return this.eNCUESTAField;
            }
            set {
                this.eNCUESTAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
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
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IDLOCAL {
            get {
                return this.iDLOCALField;
            }
            set {
                this.iDLOCALField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IDPROVEEDOR {
            get {
                return this.iDPROVEEDORField;
            }
            set {
                this.iDPROVEEDORField = value;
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
    }
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.WebServices.Entidades")]
    public class ViewDetalleBitacora {
        
        private string iDCABECERAField;
        
        private string iDENCUESTACABECERAField;
        
        private string iDENCUESTADETALLEField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IDCABECERA {
            get {
                return this.iDCABECERAField;
            }
            set {
                this.iDCABECERAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IDENCUESTACABECERA {
            get {
                return this.iDENCUESTACABECERAField;
            }
            set {
                this.iDENCUESTACABECERAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IDENCUESTADETALLE {
            get {
                return this.iDENCUESTADETALLEField;
            }
            set {
                this.iDENCUESTADETALLEField = value;
            }
        }
    }
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.WebServices.Entidades")]
    public class ViewObservacionGral {
        
        private string dESCRIPCIONField;
        
        private string iDPROVEEDORField;
        
        private string mUESTRAField;
        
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
        public string IDPROVEEDOR {
            get {
                return this.iDPROVEEDORField;
            }
            set {
                this.iDPROVEEDORField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string MUESTRA {
            get {
                return this.mUESTRAField;
            }
            set {
                this.mUESTRAField = value;
            }
        }
    }
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.WebServices.Entidades")]
    public class ListaMobileImagenes {
        
        private ViewImagenes mobile_ImagenField;
        
        private string cantidadImagenesField;
        
        private string idSessionField;
        
        private string idUsuarioField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ViewImagenes Mobile_Imagen {
            get {
                return this.mobile_ImagenField;
            }
            set {
                this.mobile_ImagenField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string cantidadImagenes {
            get {
                return this.cantidadImagenesField;
            }
            set {
                this.cantidadImagenesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string idSession {
            get {
                return this.idSessionField;
            }
            set {
                this.idSessionField = value;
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
    }
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.WebServices.Entidades")]
    public class ViewImagenes {
        
        private byte[] archivoField;
        
        private string campañaField;
        
        private string gtinField;
        
        private string muestraField;
        
        private string nombreFileField;
        
        private string observacionField;
        
        private string proveedorField;
        
        private string tipoField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true)]
        public byte[] Archivo {
            get {
                return this.archivoField;
            }
            set {
                this.archivoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Campaña {
            get {
                return this.campañaField;
            }
            set {
                this.campañaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Gtin {
            get {
                return this.gtinField;
            }
            set {
                this.gtinField = value;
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
        public string NombreFile {
            get {
                return this.nombreFileField;
            }
            set {
                this.nombreFileField = value;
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
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Proveedor {
            get {
                return this.proveedorField;
            }
            set {
                this.proveedorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Tipo {
            get {
                return this.tipoField;
            }
            set {
                this.tipoField = value;
            }
        }
    }
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
    public class Mob_RendicionGasto {
        
        private string fECHAALTATIENDAField;
        
        private string fECHASUBIDARENDICIONGASTOField;
        
        private string iDSESSIONTIENDAGRUPOField;
        
        private string iDUSUARIOField;
        
        private string iMPORTEVARIOSField;
        
        private string kMESTABLECIDOSField;
        
        private string kMRECORRIDOSField;
        
        private string oBSERVACIONField;
        
        private string rECORRIDOSField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FECHAALTATIENDA {
            get {
                return this.fECHAALTATIENDAField;
            }
            set {
                this.fECHAALTATIENDAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FECHASUBIDARENDICIONGASTO {
            get {
                return this.fECHASUBIDARENDICIONGASTOField;
            }
            set {
                this.fECHASUBIDARENDICIONGASTOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IDSESSIONTIENDAGRUPO {
            get {
                return this.iDSESSIONTIENDAGRUPOField;
            }
            set {
                this.iDSESSIONTIENDAGRUPOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IDUSUARIO {
            get {
                return this.iDUSUARIOField;
            }
            set {
                this.iDUSUARIOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IMPORTEVARIOS {
            get {
                return this.iMPORTEVARIOSField;
            }
            set {
                this.iMPORTEVARIOSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string KMESTABLECIDOS {
            get {
                return this.kMESTABLECIDOSField;
            }
            set {
                this.kMESTABLECIDOSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string KMRECORRIDOS {
            get {
                return this.kMRECORRIDOSField;
            }
            set {
                this.kMRECORRIDOSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string OBSERVACION {
            get {
                return this.oBSERVACIONField;
            }
            set {
                this.oBSERVACIONField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RECORRIDOS {
            get {
                return this.rECORRIDOSField;
            }
            set {
                this.rECORRIDOSField = value;
            }
        }
    }
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.WebServices.Entidades")]
    public class ListaMobileExportacionRendicionGasto {
        
        private Mob_RendicionGasto mobile_RendicionGastoField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Mob_RendicionGasto Mobile_RendicionGasto {
            get {
                return this.mobile_RendicionGastoField;
            }
            set {
                this.mobile_RendicionGastoField = value;
            }
        }
    }
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.WebServices.Entidades")]
    public class ViewImagenRendicionGasto {
        
        private byte[] archivoField;
        
        private string cantidadImagenesField;
        
        private string fechaSubidaRendicionGastoField;
        
        private string idSessionTiendaGrupoField;
        
        private string importeField;
        
        private string nombreFileField;
        
        private string idusuarioField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true)]
        public byte[] Archivo {
            get {
                return this.archivoField;
            }
            set {
                this.archivoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CantidadImagenes {
            get {
                return this.cantidadImagenesField;
            }
            set {
                this.cantidadImagenesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FechaSubidaRendicionGasto {
            get {
                return this.fechaSubidaRendicionGastoField;
            }
            set {
                this.fechaSubidaRendicionGastoField = value;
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
        public string Importe {
            get {
                return this.importeField;
            }
            set {
                this.importeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string NombreFile {
            get {
                return this.nombreFileField;
            }
            set {
                this.nombreFileField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string idusuario {
            get {
                return this.idusuarioField;
            }
            set {
                this.idusuarioField = value;
            }
        }
    }
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.WebServices.Entidades")]
    public class ListaMobileExportacionRendicionGastosImagen {
        
        private ViewImagenRendicionGasto mobile_ImagenRendicionGastoField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ViewImagenRendicionGasto Mobile_ImagenRendicionGasto {
            get {
                return this.mobile_ImagenRendicionGastoField;
            }
            set {
                this.mobile_ImagenRendicionGastoField = value;
            }
        }
    }
}

#pragma warning restore 1591
