#pragma warning disable 1591

using System.Xml.Serialization;

namespace LanraVia.Xml.Kml.v2_1
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://earth.google.com/kml/2.1")]
    [System.Xml.Serialization.XmlRootAttribute("LabelStyle", Namespace="http://earth.google.com/kml/2.1", IsNullable=false)]
    public class LabelStyleType : ColorStyleType {
        
        private float scaleField;
        
        public LabelStyleType() {
            this.scaleField = 1f;
        }
        
        [System.ComponentModel.DefaultValueAttribute(typeof(float), "1")]
        public float scale {
            get {
                return this.scaleField;
            }
            set {
                this.scaleField = value;
            }
        }
    }
}
