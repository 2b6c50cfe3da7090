/*
 * Base class of every KML feature. The XmlInclude list lets the serializer accept container,
 * overlay, placemark and network-link subclasses wherever FeatureType is declared. A field with a
 * DefaultValue is left out when written if it equals that value, and the initialisers give new
 * objects the same values, so visibility stays true unless it is set.
 */
#pragma warning disable 1591

using System.Xml.Serialization;

namespace LanraVia.Xml.Kml.v2_1
{
    [XmlType(Namespace="http://earth.google.com/kml/2.1")]
    [XmlInclude(typeof(ContainerType))]
    [XmlInclude(typeof(OverlayType))]
    [XmlInclude(typeof(PlacemarkType))]
    [XmlInclude(typeof(NetworkLinkType))]
    public abstract class FeatureType : ObjectType {
        
        public string name { get; set; }
        
        [System.ComponentModel.DefaultValue(true)]
        public bool visibility { get; set; } = true;
        
        [System.ComponentModel.DefaultValue(false)]
        public bool open { get; set; }
        
        public string address { get; set; }
        
        public string phoneNumber { get; set; }
        
        public string description { get; set; }
        
        [XmlElement(DataType="anyURI")]
        public string styleUrl { get; set; }
        
        [XmlElement("Style", typeof(StyleType))]
        [XmlElement("StyleMap", typeof(StyleMapType))]
        public StyleSelectorType[] Items { get; set; }
        
        public RegionType Region { get; set; }
    }
}
