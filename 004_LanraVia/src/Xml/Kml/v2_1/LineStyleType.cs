#pragma warning disable 1591

using System.Xml.Serialization;

namespace LanraVia.Xml.Kml.v2_1
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://earth.google.com/kml/2.1")]
    [System.Xml.Serialization.XmlRootAttribute("LineStyle", Namespace="http://earth.google.com/kml/2.1", IsNullable=false)]
    public class LineStyleType : ColorStyleType {
        
        private float widthField;
        
        public LineStyleType() {
            this.widthField = 1f;
        }
        
        [System.ComponentModel.DefaultValueAttribute(typeof(float), "1")]
        public float width {
            get {
                return this.widthField;
            }
            set {
                this.widthField = value;
            }
        }
    }
}
