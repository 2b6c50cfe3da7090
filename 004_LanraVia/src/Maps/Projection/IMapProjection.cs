/*
 * Declares a two-way conversion between latitude/longitude and x/y, plus an id and the geographic
 * area where it applies.
 */
using LanraVia.Geo;

namespace LanraVia.Maps.Projection
{
	public enum CalMode { SimpleLatLon, Proj4, Qv7 }

	public interface IMapProjection
	{
		void LatLon2XY ( double lat, double lon, out double x, out double y );
		void XY2LatLon ( double x, double y, out double lat, out double lon );
		LocationArea ValidGeoArea { get; set; }

		string Id { get; set; }
	}
}
