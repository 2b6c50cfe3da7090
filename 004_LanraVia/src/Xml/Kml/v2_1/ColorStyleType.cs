#pragma warning disable 1591

using System.Xml.Serialization;

namespace LanraVia.Xml.Kml.v2_1
{
    [XmlInclude(typeof(LabelStyleType))]
    [XmlInclude(typeof(LineStyleType))]
    [XmlInclude(typeof(PolyStyleType))]
    [XmlInclude(typeof(IconStyleType))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://earth.google.com/kml/2.1")]
    public abstract class ColorStyleType : ObjectType {
        
        private byte[] colorField;
        
        private colorModeEnum colorModeField;
        
        public ColorStyleType() {
            this.colorModeField = colorModeEnum.normal;
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="hexBinary")]
        public byte[] color {
            get {
                return this.colorField;
            }
            set {
                this.colorField = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(colorModeEnum.normal)]
        public colorModeEnum colorMode {
            get {
                return this.colorModeField;
            }
            set {
                this.colorModeField = value;
            }
        }
    }
}
