/*
 * GPX schema versions 1.0 and 1.1, plus Unknown.
 */
namespace LanraVia.Xml.Gpx
{
	public enum GpxVersion { Gpxv1_0, Gpxv1_1, Unknown }
}
