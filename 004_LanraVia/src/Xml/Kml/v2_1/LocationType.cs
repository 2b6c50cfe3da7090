#pragma warning disable 1591

using System.Xml.Serialization;

namespace LanraVia.Xml.Kml.v2_1
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://earth.google.com/kml/2.1")]
    [System.Xml.Serialization.XmlRootAttribute("Location", Namespace="http://earth.google.com/kml/2.1", IsNullable=false)]
    public class LocationType : ObjectType {
        
        private double longitudeField;
        
        private double latitudeField;
        
        private double altitudeField;
        
        public LocationType() {
            this.longitudeField = 0D;
            this.latitudeField = 0D;
            this.altitudeField = 0D;
        }
        
        [System.ComponentModel.DefaultValueAttribute(0)]
        public double longitude {
            get {
                return this.longitudeField;
            }
            set {
                this.longitudeField = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(0)]
        public double latitude {
            get {
                return this.latitudeField;
            }
            set {
                this.latitudeField = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(0)]
        public double altitude {
            get {
                return this.altitudeField;
            }
            set {
                this.altitudeField = value;
            }
        }
    }
}
