#pragma warning disable 1591

using System.Xml.Serialization;

namespace LanraVia.Xml.Kml.v2_1
{
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://earth.google.com/kml/2.1")]
    [System.Xml.Serialization.XmlRootAttribute("Region", Namespace="http://earth.google.com/kml/2.1", IsNullable=false)]
    public class RegionType : ObjectType {
        
        private LatLonAltBoxType latLonAltBoxField;
        
        private LodType lodField;
        
        public LatLonAltBoxType LatLonAltBox {
            get {
                return this.latLonAltBoxField;
            }
            set {
                this.latLonAltBoxField = value;
            }
        }
        
        public LodType Lod {
            get {
                return this.lodField;
            }
            set {
                this.lodField = value;
            }
        }
    }
}
