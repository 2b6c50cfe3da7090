#pragma warning disable 1591

using System.Xml.Serialization;

namespace LanraVia.Xml.Kml.v2_1
{
    /// <summary>
    /// A KML Style holding at most one sub-style of each kind: icon, label, line, polygon, balloon
    /// and list. FeatureType.Items holds these alongside StyleMap entries, with the element name
    /// deciding which type is used.
    /// </summary>
    [XmlType(Namespace="http://earth.google.com/kml/2.1")]
    [XmlRoot("Style", Namespace="http://earth.google.com/kml/2.1", IsNullable=false)]
    public class StyleType : StyleSelectorType {
        
        public IconStyleType IconStyle { get; set; }
        
        public LabelStyleType LabelStyle { get; set; }
        
        public LineStyleType LineStyle { get; set; }
        
        public PolyStyleType PolyStyle { get; set; }
        
        public BalloonStyleType BalloonStyle { get; set; }
        
        public ListStyleType ListStyle { get; set; }
    }
}
