/*
 * Root element of a GPX 1.1 document: waypoints, routes and tracks as arrays of repeated elements,
 * plus an extensions block whose foreign elements are kept as XElement. The version attribute
 * defaults to "1.1" for new documents.
 */
using System.Xml.Serialization;

namespace LanraVia.Xml.Gpx.v1_1
{
	[XmlType(Namespace="http://www.topografix.com/GPX/1/1")]
	[XmlRoot("gpx", Namespace="http://www.topografix.com/GPX/1/1", IsNullable=false)]
	public class gpxType {
		
		[XmlElement("wpt")]
		public wptType[] wpt { get; set; }
		
		[XmlElement("rte")]
		public rteType[] rte { get; set; }
		
		[XmlElement("trk")]
		public trkType[] trk { get; set; }
		
		public extensionsType extensions { get; set; }
		
		[XmlAttribute]
		public string version { get; set; } = "1.1";
		
		[XmlAttribute]
		public string creator { get; set; }
	}
}
