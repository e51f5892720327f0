namespace com.dalviren.consumomasivo.ExportService {

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZALVITIA.DAL")]
    public class Encuestas {

        private int? anioField;

        private bool anioFieldSpecified;

        private string borradoField;

        private string campaniaField;

        private string p1Field;

        private string p1AField;

        private string p1BField;

        private string p1CField;

        private string p1DField;

        private string p2Field;

        private string p3Field;

        private string p4Field;

        private string p5Field;

        private string p6Field;

        private string p7Field;

        private string p8Field;

        private string p9Field;

        private string fechaField;

        private string idcadenaField;

        private int idrenglonField;

        private bool idrenglonFieldSpecified;

        private string numlocalField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public int? Anio {
            get {
                return this.anioField;
            }
            set {
                this.anioField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AnioSpecified {
            get {
                return this.anioFieldSpecified;
            }
            set {
                this.anioFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Borrado {
            get {
                return this.borradoField;
            }
            set {
                this.borradoField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Campania {
            get {
                return this.campaniaField;
            }
            set {
                this.campaniaField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string P1 {
            get {
                return this.p1Field;
            }
            set {
                this.p1Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string P1A {
            get {
                return this.p1AField;
            }
            set {
                this.p1AField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string P1B {
            get {
                return this.p1BField;
            }
            set {
                this.p1BField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string P1C {
            get {
                return this.p1CField;
            }
            set {
                this.p1CField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string P1D {
            get {
                return this.p1DField;
            }
            set {
                this.p1DField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string P2 {
            get {
                return this.p2Field;
            }
            set {
                this.p2Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string P3 {
            get {
                return this.p3Field;
            }
            set {
                this.p3Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string P4 {
            get {
                return this.p4Field;
            }
            set {
                this.p4Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string P5 {
            get {
                return this.p5Field;
            }
            set {
                this.p5Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string P6 {
            get {
                return this.p6Field;
            }
            set {
                this.p6Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string P7 {
            get {
                return this.p7Field;
            }
            set {
                this.p7Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string P8 {
            get {
                return this.p8Field;
            }
            set {
                this.p8Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string P9 {
            get {
                return this.p9Field;
            }
            set {
                this.p9Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string fecha {
            get {
                return this.fechaField;
            }
            set {
                this.fechaField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string idcadena {
            get {
                return this.idcadenaField;
            }
            set {
                this.idcadenaField = value;
            }
        }

        /// <remarks/>
        public int idrenglon {
            get {
                return this.idrenglonField;
            }
            set {
                this.idrenglonField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool idrenglonSpecified {
            get {
                return this.idrenglonFieldSpecified;
            }
            set {
                this.idrenglonFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string numlocal {
            get {
                return this.numlocalField;
            }
            set {
                this.numlocalField = value;
            }
        }
    }
}
