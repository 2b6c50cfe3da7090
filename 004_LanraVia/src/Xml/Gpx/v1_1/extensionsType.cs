using System.Xml.Linq;
using System.Xml.Serialization;

namespace LanraVia.Xml.Gpx.v1_1
{
	/// <summary>
	/// The elements of other namespaces (Garmin and others) are kept as XElement, so GpxManager
	/// can read them by name and add its own.
	/// </summary>
	[XmlType(Namespace="http://www.topografix.com/GPX/1/1")]
	public class extensionsType {
		
		[XmlAnyElement]
		public XElement[] Any { get; set; }
	}
}
