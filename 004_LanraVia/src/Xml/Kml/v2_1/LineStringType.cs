#pragma warning disable 1591

using System.Xml.Serialization;

namespace LanraVia.Xml.Kml.v2_1
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://earth.google.com/kml/2.1")]
    [System.Xml.Serialization.XmlRootAttribute("LineString", Namespace="http://earth.google.com/kml/2.1", IsNullable=false)]
    public class LineStringType : GeometryType {
        
        private bool extrudeField;
        
        private bool tessellateField;
        
        private altitudeModeEnum altitudeModeField;
        
        private string coordinatesField;
        
        public LineStringType() {
            this.extrudeField = false;
            this.tessellateField = false;
            this.altitudeModeField = altitudeModeEnum.clampToGround;
        }
        
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool extrude {
            get {
                return this.extrudeField;
            }
            set {
                this.extrudeField = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool tessellate {
            get {
                return this.tessellateField;
            }
            set {
                this.tessellateField = value;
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
        
        public string coordinates {
            get {
                return this.coordinatesField;
            }
            set {
                this.coordinatesField = value;
            }
        }
    }
}
