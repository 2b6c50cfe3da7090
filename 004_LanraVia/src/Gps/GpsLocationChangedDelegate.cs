/*
 * Callback signatures for GPS events, carrying a new coordinate, a raw data string or a status
 * string.
 */
using LanraVia.Geo;

namespace LanraVia.Gps
{
	public delegate void GpsLocationChangedDelegate ( Coordinate newlocation );
	public delegate void GpsRawDataDelegate ( string rawdata );
	public delegate void GpsStatusChangedDelegate ( string newstatus );
}
