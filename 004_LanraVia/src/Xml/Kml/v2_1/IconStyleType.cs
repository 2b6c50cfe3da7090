/*
 * Icon style for KML 2.1. scale starts at 1 and heading at 0, and the matching DefaultValue
 * attributes keep those values out of the written XML. Icon links the image and hotSpot anchors
 * it.
 */
#pragma warning disable 1591

using System.Xml.Serialization;

namespace LanraVia.Xml.Kml.v2_1
{
    [XmlType(Namespace="http://earth.google.com/kml/2.1")]
    [XmlRoot("IconStyle", Namespace="http://earth.google.com/kml/2.1", IsNullable=false)]
    public class IconStyleType : ColorStyleType {
        
        [System.ComponentModel.DefaultValue(typeof(float), "1")]
        public float scale { get; set; } = 1f;
        
        [System.ComponentModel.DefaultValue(typeof(float), "0")]
        public float heading { get; set; }
        
        public LinkType Icon { get; set; }
        
        public vec2Type hotSpot { get; set; }
    }
}
