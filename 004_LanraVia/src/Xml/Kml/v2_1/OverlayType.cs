#pragma warning disable 1591

using System.Xml.Serialization;

namespace LanraVia.Xml.Kml.v2_1
{
    /// <summary>
    /// Base class of KML overlays. color is read as hexBinary into raw bytes, drawOrder is left out
    /// when it is 0, and Icon links the image.
    /// </summary>
    [XmlType(Namespace="http://earth.google.com/kml/2.1")]
    [XmlInclude(typeof(ScreenOverlayType))]
    public abstract class OverlayType : FeatureType {
        
        [XmlElement(DataType="hexBinary")]
        public byte[] color { get; set; }
        
        [System.ComponentModel.DefaultValue(0)]
        public int drawOrder { get; set; }
        
        public LinkType Icon { get; set; }
    }
}
