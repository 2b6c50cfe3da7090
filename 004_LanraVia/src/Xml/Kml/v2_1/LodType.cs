#pragma warning disable 1591

using System.Xml.Serialization;

namespace LanraVia.Xml.Kml.v2_1
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://earth.google.com/kml/2.1")]
    [System.Xml.Serialization.XmlRootAttribute("Lod", Namespace="http://earth.google.com/kml/2.1", IsNullable=false)]
    public class LodType : ObjectType {
        
        private float minLodPixelsField;
        
        private float maxLodPixelsField;
        
        private float minFadeExtentField;
        
        private float maxFadeExtentField;
        
        public LodType() {
            this.minLodPixelsField = 0F;
            this.maxLodPixelsField = -1F;
            this.minFadeExtentField = 0F;
            this.maxFadeExtentField = 0F;
        }
        
        [System.ComponentModel.DefaultValueAttribute(typeof(float), "0")]
        public float minLodPixels {
            get {
                return this.minLodPixelsField;
            }
            set {
                this.minLodPixelsField = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(typeof(float), "-1")]
        public float maxLodPixels {
            get {
                return this.maxLodPixelsField;
            }
            set {
                this.maxLodPixelsField = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(typeof(float), "0")]
        public float minFadeExtent {
            get {
                return this.minFadeExtentField;
            }
            set {
                this.minFadeExtentField = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(typeof(float), "0")]
        public float maxFadeExtent {
            get {
                return this.maxFadeExtentField;
            }
            set {
                this.maxFadeExtentField = value;
            }
        }
    }
}
