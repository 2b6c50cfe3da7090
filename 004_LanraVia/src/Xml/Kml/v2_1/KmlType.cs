#pragma warning disable 1591

using System.Xml.Serialization;

namespace LanraVia.Xml.Kml.v2_1
{
    /// <summary>
    /// The root element kml, holding one feature (mostly a Document or a Folder).
    /// </summary>
    [XmlType(Namespace="http://earth.google.com/kml/2.1")]
    [XmlRoot("kml", Namespace="http://earth.google.com/kml/2.1", IsNullable=false)]
    public class KmlType {
        
        [XmlElement("Document", typeof(DocumentType))]
        [XmlElement("Folder", typeof(FolderType))]
        [XmlElement("NetworkLink", typeof(NetworkLinkType))]
        [XmlElement("Placemark", typeof(PlacemarkType))]
        [XmlElement("ScreenOverlay", typeof(ScreenOverlayType))]
        public FeatureType Item { get; set; }
    }
}
