#pragma warning disable 1591

using System.Xml.Serialization;

namespace LanraVia.Xml.Kml.v2_1
{
    /// <summary>
    /// A KML polygon: outerBoundaryIs holds the outer ring, and innerBoundaryIs repeats once per
    /// hole. KmlManager reads only the outer ring's coordinates. The flags and altitudeMode are
    /// written only when they differ from their defaults.
    /// </summary>
    [XmlType(Namespace="http://earth.google.com/kml/2.1")]
    [XmlRoot("Polygon", Namespace="http://earth.google.com/kml/2.1", IsNullable=false)]
    public class PolygonType : GeometryType {
        
        [System.ComponentModel.DefaultValue(false)]
        public bool extrude { get; set; }
        
        [System.ComponentModel.DefaultValue(false)]
        public bool tessellate { get; set; }
        
        [System.ComponentModel.DefaultValue(altitudeModeEnum.clampToGround)]
        public altitudeModeEnum altitudeMode { get; set; }
        
        public boundaryType outerBoundaryIs { get; set; }
        
        [XmlElement("innerBoundaryIs")]
        public boundaryType[] innerBoundaryIs { get; set; }
    }
}
