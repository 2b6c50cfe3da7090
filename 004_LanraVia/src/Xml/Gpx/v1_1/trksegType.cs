using System.Xml.Serialization;

namespace LanraVia.Xml.Gpx.v1_1
{
	/// <summary>
	/// One track segment: its trkpt points in order, plus optional extensions.
	/// </summary>
	[XmlType(Namespace="http://www.topografix.com/GPX/1/1")]
	public class trksegType {
		
		[XmlElement("trkpt")]
		public wptType[] trkpt { get; set; }
		
		public extensionsType extensions { get; set; }
	}
}
