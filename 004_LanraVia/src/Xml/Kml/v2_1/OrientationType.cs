#pragma warning disable 1591

using System.Xml.Serialization;

namespace LanraVia.Xml.Kml.v2_1
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://earth.google.com/kml/2.1")]
    [System.Xml.Serialization.XmlRootAttribute("Orientation", Namespace="http://earth.google.com/kml/2.1", IsNullable=false)]
    public class OrientationType : ObjectType {
        
        private double headingField;
        
        private double tiltField;
        
        private double rollField;
        
        public OrientationType() {
            this.headingField = 0D;
            this.tiltField = 0D;
            this.rollField = 0D;
        }
        
        [System.ComponentModel.DefaultValueAttribute(0)]
        public double heading {
            get {
                return this.headingField;
            }
            set {
                this.headingField = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(0)]
        public double tilt {
            get {
                return this.tiltField;
            }
            set {
                this.tiltField = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(0)]
        public double roll {
            get {
                return this.rollField;
            }
            set {
                this.rollField = value;
            }
        }
    }
}
