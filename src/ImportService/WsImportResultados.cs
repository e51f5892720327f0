#pragma warning disable 1591

namespace com.dalviren.consumomasivo.ImportService {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.WebServices.Entidades")]
    public class MobileImportacion {
        
        private Usuarios[] mobile_CadenaProveedorField;
        
        private CronogramaMobile[] mobile_CronogramaField;
        
        private Mob_Cuasifaltante[] mobile_CuasifaltantesField;
        
        private Mob_EncuestaCabecera[] mobile_Encuesta_CabeceraField;
        
        private Mob_EncuestaDetalle[] mobile_Encuesta_DetalleField;
        
        private Mob_Estados[] mobile_EstadosField;
        
        private Mob_RelevamientoCat2[] mobile_Frente_CategoriaField;
        
        private Mob_Frente[] mobile_Frente_ProductoField;
        
        private Locales[] mobile_LocalesField;
        
        private Mob_Lote[] mobile_LotesField;
        
        private Mob_Mascaras mobile_MascaraField;
        
        private Mob_MotivosAnteriores[] mobile_MotivoAnteriorField;
        
        private MotivosCampania[] mobile_MotivosField;
        
        private Movimientos[] mobile_MovimientosField;
        
        private Mob_Observaciones[] mobile_ObservacionesField;
        
        private Mob_Paises[] mobile_PaisesField;
        
        private Mob_Funcionalidades[] mobile_ParametrizacionField;
        
        private Mob_Precio[] mobile_PrecioField;
        
        private TiendasMobile[] mobile_TiendasField;
        
        private Usuarios mobile_UsuariosField;
        
        private Mob_Vencimiento[] mobile_VencimientosField;
        
        private string mobile_logueadoField;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
        public Usuarios[] Mobile_CadenaProveedor {
            get {
                return this.mobile_CadenaProveedorField;
            }
            set {
                this.mobile_CadenaProveedorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public CronogramaMobile[] Mobile_Cronograma {
            get {
                return this.mobile_CronogramaField;
            }
            set {
                this.mobile_CronogramaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
        public Mob_Cuasifaltante[] Mobile_Cuasifaltantes {
            get {
                return this.mobile_CuasifaltantesField;
            }
            set {
                this.mobile_CuasifaltantesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
        public Mob_EncuestaCabecera[] Mobile_Encuesta_Cabecera {
            get {
                return this.mobile_Encuesta_CabeceraField;
            }
            set {
                this.mobile_Encuesta_CabeceraField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
        public Mob_EncuestaDetalle[] Mobile_Encuesta_Detalle {
            get {
                return this.mobile_Encuesta_DetalleField;
            }
            set {
                this.mobile_Encuesta_DetalleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
        public Mob_Estados[] Mobile_Estados {
            get {
                return this.mobile_EstadosField;
            }
            set {
                this.mobile_EstadosField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
        public Mob_RelevamientoCat2[] Mobile_Frente_Categoria {
            get {
                return this.mobile_Frente_CategoriaField;
            }
            set {
                this.mobile_Frente_CategoriaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
        public Mob_Frente[] Mobile_Frente_Producto {
            get {
                return this.mobile_Frente_ProductoField;
            }
            set {
                this.mobile_Frente_ProductoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
        public Locales[] Mobile_Locales {
            get {
                return this.mobile_LocalesField;
            }
            set {
                this.mobile_LocalesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
        public Mob_Lote[] Mobile_Lotes {
            get {
                return this.mobile_LotesField;
            }
            set {
                this.mobile_LotesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Mob_Mascaras Mobile_Mascara {
            get {
                return this.mobile_MascaraField;
            }
            set {
                this.mobile_MascaraField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
        public Mob_MotivosAnteriores[] Mobile_MotivoAnterior {
            get {
                return this.mobile_MotivoAnteriorField;
            }
            set {
                this.mobile_MotivoAnteriorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
        public MotivosCampania[] Mobile_Motivos {
            get {
                return this.mobile_MotivosField;
            }
            set {
                this.mobile_MotivosField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
        public Movimientos[] Mobile_Movimientos {
            get {
                return this.mobile_MovimientosField;
            }
            set {
                this.mobile_MovimientosField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
        public Mob_Observaciones[] Mobile_Observaciones {
            get {
                return this.mobile_ObservacionesField;
            }
            set {
                this.mobile_ObservacionesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
        public Mob_Paises[] Mobile_Paises {
            get {
                return this.mobile_PaisesField;
            }
            set {
                this.mobile_PaisesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
        public Mob_Funcionalidades[] Mobile_Parametrizacion {
            get {
                return this.mobile_ParametrizacionField;
            }
            set {
                this.mobile_ParametrizacionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
        public Mob_Precio[] Mobile_Precio {
            get {
                return this.mobile_PrecioField;
            }
            set {
                this.mobile_PrecioField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public TiendasMobile[] Mobile_Tiendas {
            get {
                return this.mobile_TiendasField;
            }
            set {
                this.mobile_TiendasField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Usuarios Mobile_Usuarios {
            get {
                return this.mobile_UsuariosField;
            }
            set {
                this.mobile_UsuariosField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
        public Mob_Vencimiento[] Mobile_Vencimientos {
            get {
                return this.mobile_VencimientosField;
            }
            set {
                this.mobile_VencimientosField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Mobile_logueado {
            get {
                return this.mobile_logueadoField;
            }
            set {
                this.mobile_logueadoField = value;
            }
        }
    }
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.WebServices.Entidades")]
    public class MascaraMobile {
        
        private string versionField;
        
        private string iduserField;
        
        private string loginField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string iduser {
            get {
                return this.iduserField;
            }
            set {
                this.iduserField = value;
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
    }
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.WebServices.Entidades")]
    public class MovimientosMobile {
        
        private Movimientos[] mobile_MovimientosField;
        
        private string resultadoField;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
        public Movimientos[] Mobile_Movimientos {
            get {
                return this.mobile_MovimientosField;
            }
            set {
                this.mobile_MovimientosField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Resultado {
            get {
                return this.resultadoField;
            }
            set {
                this.resultadoField = value;
            }
        }
    }
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.WebServices.Entidades")]
    public class CategoriasMobile {
        
        private Mob_RelevamientoCat2[] mobile_CategoriasField;
        
        private string resultadoField;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
        public Mob_RelevamientoCat2[] Mobile_Categorias {
            get {
                return this.mobile_CategoriasField;
            }
            set {
                this.mobile_CategoriasField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Resultado {
            get {
                return this.resultadoField;
            }
            set {
                this.resultadoField = value;
            }
        }
    }
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.WebServices.Entidades")]
    public class BitacoraMobile {
        
        private Mob_EncuestaCabecera[] mobile_CabeceraField;
        
        private Mob_EncuestaDetalle[] mobile_DetalleField;
        
        private string resultadoField;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
        public Mob_EncuestaCabecera[] Mobile_Cabecera {
            get {
                return this.mobile_CabeceraField;
            }
            set {
                this.mobile_CabeceraField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
        public Mob_EncuestaDetalle[] Mobile_Detalle {
            get {
                return this.mobile_DetalleField;
            }
            set {
                this.mobile_DetalleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Resultado {
            get {
                return this.resultadoField;
            }
            set {
                this.resultadoField = value;
            }
        }
    }
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.WebServices.Entidades")]
    public class ControlStockMobile {
        
        private string mensajeField;
        
        private Movimientos[] lstMovimientosField;
        
        private Usuarios[] lstusuariosField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Mensaje {
            get {
                return this.mensajeField;
            }
            set {
                this.mensajeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
        public Movimientos[] lstMovimientos {
            get {
                return this.lstMovimientosField;
            }
            set {
                this.lstMovimientosField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
        public Usuarios[] lstusuarios {
            get {
                return this.lstusuariosField;
            }
            set {
                this.lstusuariosField = value;
            }
        }
    }
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.WebServices.Entidades")]
    public class InformeRelevamientoMobile {
        
        private System.Nullable<int> cantidadFaltantesField;
        
        private bool cantidadFaltantesFieldSpecified;
        
        private System.Nullable<int> cantidadLeidosField;
        
        private bool cantidadLeidosFieldSpecified;
        
        private System.Nullable<int> cantidadMedicionesField;
        
        private bool cantidadMedicionesFieldSpecified;
        
        private string mensajeField;
        
        private System.Nullable<decimal> porcentajeZALVITIAField;
        
        private bool porcentajeZALVITIAFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> CantidadFaltantes {
            get {
                return this.cantidadFaltantesField;
            }
            set {
                this.cantidadFaltantesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CantidadFaltantesSpecified {
            get {
                return this.cantidadFaltantesFieldSpecified;
            }
            set {
                this.cantidadFaltantesFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> CantidadLeidos {
            get {
                return this.cantidadLeidosField;
            }
            set {
                this.cantidadLeidosField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CantidadLeidosSpecified {
            get {
                return this.cantidadLeidosFieldSpecified;
            }
            set {
                this.cantidadLeidosFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> CantidadMediciones {
            get {
                return this.cantidadMedicionesField;
            }
            set {
                this.cantidadMedicionesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CantidadMedicionesSpecified {
            get {
                return this.cantidadMedicionesFieldSpecified;
            }
            set {
                this.cantidadMedicionesFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Mensaje {
            get {
                return this.mensajeField;
            }
            set {
                this.mensajeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> PorcentajeZALVITIA {
            get {
                return this.porcentajeZALVITIAField;
            }
            set {
                this.porcentajeZALVITIAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PorcentajeZALVITIASpecified {
            get {
                return this.porcentajeZALVITIAFieldSpecified;
            }
            set {
                this.porcentajeZALVITIAFieldSpecified = value;
            }
        }
    }
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.WebServices.Entidades")]
    public class SalidaInformeRelevamiento {
        
        private string mensajeField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Mensaje {
            get {
                return this.mensajeField;
            }
            set {
                this.mensajeField = value;
            }
        }
    }
}

#pragma warning restore 1591
