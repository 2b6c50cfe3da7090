using System.Xml.Serialization;

namespace LanraVia.Xml.Garmin.Extensions.Trip
{
	/// <summary>
	/// Garmin TripExtensions v1: &lt;trp:ShapingPoint/&gt; in the extensions of a route point marks a
	/// point the route passes through without stopping.
	/// </summary>
	[XmlType("ShapingPointExtension_t", Namespace="http://www.garmin.com/xmlschemas/TripExtensions/v1")]
	[XmlRoot("ShapingPoint", Namespace="http://www.garmin.com/xmlschemas/TripExtensions/v1", IsNullable=false)]
	public class ShapingPointExtension_t
	{
	}
}
