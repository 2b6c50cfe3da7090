#pragma warning disable 1591

using System.Xml.Serialization;

namespace LanraVia.Xml.Kml.v2_1
{
    /// <summary>
    /// A KML box given by its four edges; LatLonAltBoxType derives from it through XmlInclude. Each
    /// edge starts at its DefaultValue and is not written while it equals that value, so a box
    /// whose edges were never changed serialises with none of them.
    /// </summary>
    [XmlType(Namespace="http://earth.google.com/kml/2.1")]
    [XmlRoot("LatLonBox", Namespace="http://earth.google.com/kml/2.1", IsNullable=false)]
    [XmlInclude(typeof(LatLonAltBoxType))]
    public class LatLonBoxType : ObjectType {
        
        [System.ComponentModel.DefaultValue(180D)]
        public double north { get; set; } = 180D;
        
        [System.ComponentModel.DefaultValue(-180D)]
        public double south { get; set; } = -180D;
        
        [System.ComponentModel.DefaultValue(180D)]
        public double east { get; set; } = 180D;
        
        [System.ComponentModel.DefaultValue(-180D)]
        public double west { get; set; } = -180D;
    }
}
