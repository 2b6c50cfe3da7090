/*
 * KML schema versions, including a 2.0 response variant and Unknown.
 */
namespace LanraVia.Xml.Kml
{
	public enum KmlVersion { Kmlv2_1, Kmlv2_0, Kmlv2_0_response, Unknown }
}
