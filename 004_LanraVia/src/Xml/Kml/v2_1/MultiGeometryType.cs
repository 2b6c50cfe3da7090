#pragma warning disable 1591

using System.Xml.Serialization;

namespace LanraVia.Xml.Kml.v2_1
{
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://earth.google.com/kml/2.1")]
    [System.Xml.Serialization.XmlRootAttribute("MultiGeometry", Namespace="http://earth.google.com/kml/2.1", IsNullable=false)]
    public class MultiGeometryType : GeometryType {
        
        private GeometryType[] itemsField;
        
        [System.Xml.Serialization.XmlElementAttribute("LineString", typeof(LineStringType))]
        [System.Xml.Serialization.XmlElementAttribute("LinearRing", typeof(LinearRingType))]
        [System.Xml.Serialization.XmlElementAttribute("Model", typeof(ModelType))]
        [System.Xml.Serialization.XmlElementAttribute("MultiGeometry", typeof(MultiGeometryType))]
        [System.Xml.Serialization.XmlElementAttribute("Point", typeof(PointType))]
        [System.Xml.Serialization.XmlElementAttribute("Polygon", typeof(PolygonType))]
        public GeometryType[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
    }
}
