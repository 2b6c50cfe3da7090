/*
 * A KML 2.1 Document. Its child features go into Items1, with the serializer choosing the subclass
 * from each element's name, so Document, Folder, NetworkLink, Placemark and ScreenOverlay children
 * may mix in any order.
 */
#pragma warning disable 1591

using System.Xml.Serialization;

namespace LanraVia.Xml.Kml.v2_1
{
    [XmlType(Namespace="http://earth.google.com/kml/2.1")]
    [XmlRoot("Document", Namespace="http://earth.google.com/kml/2.1", IsNullable=false)]
    public class DocumentType : ContainerType {
        
        [XmlElement("Document", typeof(DocumentType))]
        [XmlElement("Folder", typeof(FolderType))]
        [XmlElement("NetworkLink", typeof(NetworkLinkType))]
        [XmlElement("Placemark", typeof(PlacemarkType))]
        [XmlElement("ScreenOverlay", typeof(ScreenOverlayType))]
        public FeatureType[] Items1 { get; set; }
    }
}
