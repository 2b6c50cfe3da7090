#pragma warning disable 1591

using System.Xml.Serialization;

namespace LanraVia.Xml.Kml.v2_1
{
    /// <summary>
    /// Root of the KML class tree: id and targetId are attributes. XmlInclude registers the
    /// abstract subtypes so that derived elements resolve wherever a base type is declared.
    /// </summary>
    [XmlType(Namespace="http://earth.google.com/kml/2.1")]
    [XmlInclude(typeof(FeatureType))]
    [XmlInclude(typeof(GeometryType))]
    [XmlInclude(typeof(StyleSelectorType))]
    [XmlInclude(typeof(ColorStyleType))]
    public abstract class ObjectType {
        
        [XmlAttribute(DataType="ID")]
        public string id { get; set; }
        
        [XmlAttribute(DataType="NCName")]
        public string targetId { get; set; }
    }
}
