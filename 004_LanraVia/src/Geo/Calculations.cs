using System;

namespace LanraVia.Geo
{
    /// <summary>
    /// Geometry on the earth as a sphere: distances in meters, courses in degrees (0 = north,
    /// clockwise, 0..360), positions in WGS84 degrees.
    /// </summary>
    public static class Calculations
    {
        const double EarthRadiusMeter = 6371000.0;
        const double DegToRad = Math.PI / 180.0;
        const double RadToDeg = 180.0 / Math.PI;

        public static double CalcDistanceMeter(Coordinate from, Coordinate to)
        {
            return CalcDistanceMeter(from.Latitude, from.Longitude, to.Latitude, to.Longitude);
        }

        /// <summary>
        /// great circle distance (haversine)
        /// </summary>
        public static double CalcDistanceMeter(double lat1, double lon1, double lat2, double lon2)
        {
            double dlat = (lat2 - lat1) * DegToRad;
            double dlon = (lon2 - lon1) * DegToRad;
            double a = Math.Sin(dlat / 2) * Math.Sin(dlat / 2) +
                       Math.Cos(lat1 * DegToRad) * Math.Cos(lat2 * DegToRad) * Math.Sin(dlon / 2) * Math.Sin(dlon / 2);
            return 2 * EarthRadiusMeter * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a));
        }

        /// <summary>
        /// initial course from "from" to "to", 0..360 degrees
        /// </summary>
        public static double CalcCourse(Coordinate from, Coordinate to)
        {
            double lat1 = from.Latitude * DegToRad;
            double lat2 = to.Latitude * DegToRad;
            double dlon = (to.Longitude - from.Longitude) * DegToRad;
            double y = Math.Sin(dlon) * Math.Cos(lat2);
            double x = Math.Cos(lat1) * Math.Sin(lat2) - Math.Sin(lat1) * Math.Cos(lat2) * Math.Cos(dlon);
            return (Math.Atan2(y, x) * RadToDeg + 360) % 360;
        }

        /// <summary>
        /// smallest angle between two courses, 0..180 degrees
        /// </summary>
        public static double CalcAngleBetween(double course1, double course2)
        {
            double angle = Math.Abs(course1 - course2) % 360;
            return angle > 180 ? 360 - angle : angle;
        }

        /// <summary>
        /// plain distance in degrees, for comparing nearby points
        /// </summary>
        public static double CalcDistDegreeQuick(double lat1, double lon1, double lat2, double lon2)
        {
            double dlat = lat2 - lat1;
            double dlon = lon2 - lon1;
            return Math.Sqrt(dlat * dlat + dlon * dlon);
        }

        /// <summary>
        /// distance in meters from p to the line a-b; foot is the closest point on the line.
        /// courseDev is 0 when the perpendicular from p meets the line between a and b,
        /// -1 when it falls before a and 1 when after b (foot is then a or b).
        /// </summary>
        public static double CalcDistancePointLine(Coordinate a, Coordinate b, Coordinate p, ref int courseDev, ref Coordinate foot)
        {
            double footlat = 0, footlon = 0;
            double dist = CalcDistancePointLine(a.Latitude, a.Longitude, b.Latitude, b.Longitude, p.Latitude, p.Longitude, ref courseDev, ref footlat, ref footlon);
            foot = new Coordinate(footlat, footlon);
            return dist;
        }

        /// <summary>
        /// distance in meters from (lat, lon) to the line (lat1, lon1)-(lat2, lon2), computed in a local
        /// plane around the point; section is 0 when the foot lies between both ends, -1 before the
        /// first and 1 after the second (the foot is then that end).
        /// </summary>
        public static double CalcDistancePointLine(double lat1, double lon1, double lat2, double lon2, double lat, double lon,
            ref int section, ref double footLat, ref double footLon)
        {
            double coslat = Math.Cos(lat * DegToRad);
            double ax = (lon1 - lon) * coslat, ay = lat1 - lat;
            double bx = (lon2 - lon) * coslat, by = lat2 - lat;
            double dx = bx - ax, dy = by - ay;
            double len2 = dx * dx + dy * dy;
            double t = len2 == 0 ? 0 : -(ax * dx + ay * dy) / len2;

            if (t < 0)
            {
                section = -1;
                t = 0;
            }
            else if (t > 1)
            {
                section = 1;
                t = 1;
            }
            else
                section = 0;

            footLat = lat1 + t * (lat2 - lat1);
            footLon = lon1 + t * (lon2 - lon1);
            return CalcDistanceMeter(lat, lon, footLat, footLon);
        }

        /// <summary>
        /// the point reached from start after meter along course (degrees)
        /// </summary>
        public static Coordinate CalcPointDistCourse(Coordinate start, double meter, double course)
        {
            double lat1 = start.Latitude * DegToRad;
            double lon1 = start.Longitude * DegToRad;
            double d = meter / EarthRadiusMeter;
            double c = course * DegToRad;

            double lat2 = Math.Asin(Math.Sin(lat1) * Math.Cos(d) + Math.Cos(lat1) * Math.Sin(d) * Math.Cos(c));
            double lon2 = lon1 + Math.Atan2(Math.Sin(c) * Math.Sin(d) * Math.Cos(lat1), Math.Cos(d) - Math.Sin(lat1) * Math.Sin(lat2));

            double lon = (lon2 * RadToDeg + 540) % 360 - 180;
            return new Coordinate(lat2 * RadToDeg, lon);
        }

        /// <summary>
        /// seconds since 1970-01-01 UTC as UTC time
        /// </summary>
        public static DateTime ConvertUnixtime(int unixtime)
        {
            return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(unixtime);
        }

        static Coordinate _lastTracklogPosition;

        /// <summary>
        /// true when position is to be logged: resolution is the least distance in meters from the
        /// last logged position (0 logs every position). The position is then kept as last logged one.
        /// </summary>
        public static bool TracklogResolutionNewPosition(Coordinate position, int resolution)
        {
            if (resolution > 0 && _lastTracklogPosition != null
                && CalcDistanceMeter(_lastTracklogPosition, position) < resolution)
                return false;

            _lastTracklogPosition = position;
            return true;
        }
    }
}
