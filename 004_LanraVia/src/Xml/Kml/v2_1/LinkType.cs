#pragma warning disable 1591

using System.Xml.Serialization;

namespace LanraVia.Xml.Kml.v2_1
{
    /// <summary>
    /// A KML link whose href names the referenced resource; icon styles and overlays use it for
    /// their images.
    /// </summary>
    [XmlType(Namespace="http://earth.google.com/kml/2.1")]
    [XmlRoot("Link", Namespace="http://earth.google.com/kml/2.1", IsNullable=false)]
    public class LinkType : ObjectType {
        
        public string href { get; set; }
    }
}
