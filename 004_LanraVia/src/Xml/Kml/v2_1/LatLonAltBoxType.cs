#pragma warning disable 1591

using System.Xml.Serialization;

namespace LanraVia.Xml.Kml.v2_1
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://earth.google.com/kml/2.1")]
    [System.Xml.Serialization.XmlRootAttribute("LatLonAltBox", Namespace="http://earth.google.com/kml/2.1", IsNullable=false)]
    public class LatLonAltBoxType : LatLonBoxType {
        
        private double minAltitudeField;
        
        private double maxAltitudeField;
        
        private altitudeModeEnum altitudeModeField;
        
        public LatLonAltBoxType() {
            this.minAltitudeField = 0D;
            this.maxAltitudeField = 0D;
            this.altitudeModeField = altitudeModeEnum.clampToGround;
        }
        
        [System.ComponentModel.DefaultValueAttribute(0)]
        public double minAltitude {
            get {
                return this.minAltitudeField;
            }
            set {
                this.minAltitudeField = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(0)]
        public double maxAltitude {
            get {
                return this.maxAltitudeField;
            }
            set {
                this.maxAltitudeField = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(altitudeModeEnum.clampToGround)]
        public altitudeModeEnum altitudeMode {
            get {
                return this.altitudeModeField;
            }
            set {
                this.altitudeModeField = value;
            }
        }
    }
}
