#pragma warning disable 1591

using System.Xml.Serialization;

namespace LanraVia.Xml.Kml.v2_1
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://earth.google.com/kml/2.1")]
    [System.Xml.Serialization.XmlRootAttribute("Model", Namespace="http://earth.google.com/kml/2.1", IsNullable=false)]
    public class ModelType : GeometryType {
        
        private altitudeModeEnum altitudeModeField;
        
        private LocationType locationField;
        
        private OrientationType orientationField;
        
        private ScaleType scaleField;
        
        private LinkType linkField;
        
        public ModelType() {
            this.altitudeModeField = altitudeModeEnum.clampToGround;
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
        
        public LocationType Location {
            get {
                return this.locationField;
            }
            set {
                this.locationField = value;
            }
        }
        
        public OrientationType Orientation {
            get {
                return this.orientationField;
            }
            set {
                this.orientationField = value;
            }
        }
        
        public ScaleType Scale {
            get {
                return this.scaleField;
            }
            set {
                this.scaleField = value;
            }
        }
        
        public LinkType Link {
            get {
                return this.linkField;
            }
            set {
                this.linkField = value;
            }
        }
    }
}
