#pragma warning disable 1591

using System.Xml.Serialization;

namespace LanraVia.Xml.Kml.v2_1
{
    /// <summary>
    /// A 2D position given by x and y attributes; IconStyleType uses it as the icon's hotSpot.
    /// </summary>
    [XmlType(Namespace="http://earth.google.com/kml/2.1")]
    public class vec2Type {
        
        [XmlAttribute]
        public double x { get; set; }
        
        [XmlAttribute]
        public double y { get; set; }
    }
}
