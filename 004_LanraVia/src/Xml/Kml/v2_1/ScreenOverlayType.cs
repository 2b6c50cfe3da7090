#pragma warning disable 1591

using System.Xml.Serialization;

namespace LanraVia.Xml.Kml.v2_1
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://earth.google.com/kml/2.1")]
    [System.Xml.Serialization.XmlRootAttribute("ScreenOverlay", Namespace="http://earth.google.com/kml/2.1", IsNullable=false)]
    public class ScreenOverlayType : OverlayType {
        
        private vec2Type overlayXYField;
        
        private vec2Type screenXYField;
        
        private vec2Type rotationXYField;
        
        private vec2Type sizeField;
        
        private float rotationField;
        
        public ScreenOverlayType() {
            this.rotationField = 0F;
        }
        
        public vec2Type overlayXY {
            get {
                return this.overlayXYField;
            }
            set {
                this.overlayXYField = value;
            }
        }
        
        public vec2Type screenXY {
            get {
                return this.screenXYField;
            }
            set {
                this.screenXYField = value;
            }
        }
        
        public vec2Type rotationXY {
            get {
                return this.rotationXYField;
            }
            set {
                this.rotationXYField = value;
            }
        }
        
        public vec2Type size {
            get {
                return this.sizeField;
            }
            set {
                this.sizeField = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(typeof(float), "0")]
        public float rotation {
            get {
                return this.rotationField;
            }
            set {
                this.rotationField = value;
            }
        }
    }
}
