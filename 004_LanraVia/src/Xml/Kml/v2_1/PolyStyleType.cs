#pragma warning disable 1591

using System.Xml.Serialization;

namespace LanraVia.Xml.Kml.v2_1
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://earth.google.com/kml/2.1")]
    [System.Xml.Serialization.XmlRootAttribute("PolyStyle", Namespace="http://earth.google.com/kml/2.1", IsNullable=false)]
    public class PolyStyleType : ColorStyleType {
        
        private bool fillField;
        
        private bool outlineField;
        
        public PolyStyleType() {
            this.fillField = true;
            this.outlineField = true;
        }
        
        [System.ComponentModel.DefaultValueAttribute(true)]
        public bool fill {
            get {
                return this.fillField;
            }
            set {
                this.fillField = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(true)]
        public bool outline {
            get {
                return this.outlineField;
            }
            set {
                this.outlineField = value;
            }
        }
    }
}
