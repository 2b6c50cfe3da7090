/*
 * Extension methods compare projections by Id and turn a latitude/longitude area into projected
 * coordinates. Three light IMapProjection implementations follow: a sign-flipping lat/lon mapping,
 * an identity mapping and a spherical Web Mercator with a scalable extent. Each one maps degrees
 * to x/y in LatLon2XY and back in XY2LatLon. Worldfile holds the six values of an image world
 * file. It parses them from text, derives the world file name from an image name and formats the
 * values for writing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LanraVia.Geo;

namespace LanraVia.Maps.Projection
{
    public static class ProjectionExtensions
    {
        public static bool IsSame(this IMapProjection source, IMapProjection other_projection)
        {
            // Comparison uses Id only; a null other yields null, which matches only a source whose
            // Id is also null.
            return source.Id == (other_projection?.Id);
        }
        public static LocationArea ProjectedArea(this IMapProjection source, LocationArea geoarea)
        {
            // Only two corners are projected: the north-west corner fills West and North, and the
            // south-east corner fills East and South. The result keeps the projection's own y
            // direction, so with SimpleLatLon an area with North=10 and South=0 gives North=-10
            // and South=0.
            var coordarea = new LocationArea();
            source.LatLon2XY(geoarea.North, geoarea.West, out coordarea.West, out coordarea.North);
            source.LatLon2XY(geoarea.South, geoarea.East, out coordarea.East, out coordarea.South);
            return coordarea;
        }

        public static LocationArea ProjectedArea8(this IMapProjection source, LocationArea geoarea)
        {
            // Eight points, the corners and the edge midpoints, are projected and each is joined
            // into the result, so a midpoint that projects outside the corners still widens it.
            // The projected x goes in as the longitude argument of Join and y as the latitude
            // argument.
            var coordarea = new LocationArea();

            var center = geoarea.Center;
            double lat, lon;
            source.LatLon2XY(geoarea.North, geoarea.West, out lon, out lat);
            coordarea.Join(lat, lon);
            source.LatLon2XY(geoarea.North, center.Longitude, out lon, out lat);
            coordarea.Join(lat, lon);
            source.LatLon2XY(geoarea.North, geoarea.East, out lon, out lat);
            coordarea.Join(lat, lon);
            source.LatLon2XY(center.Latitude, geoarea.West, out lon, out lat);
            coordarea.Join(lat, lon);
            source.LatLon2XY(center.Latitude, geoarea.East, out lon, out lat);
            coordarea.Join(lat, lon);
            source.LatLon2XY(geoarea.South, geoarea.West, out lon, out lat);
            coordarea.Join(lat, lon);
            source.LatLon2XY(geoarea.South, center.Longitude, out lon, out lat);
            coordarea.Join(lat, lon);
            source.LatLon2XY(geoarea.South, geoarea.East, out lon, out lat);
            coordarea.Join(lat, lon);

            return coordarea;
        }
    }

    public class SimpleLatLon : IMapProjection
    {
        public string Id { get; set; } = "SimpleLatLon";
        public LocationArea ValidGeoArea { get; set; } = LocationArea.World;

        /// <summary>
        /// Longitude becomes x unchanged and latitude is negated into y, so y grows southward; e.g.
        /// 45°N, 10°E gives x=10, y=-45.
        /// </summary>
        public void LatLon2XY(double lat, double lon, out double x, out double y)
        {
            const double _factor = 1;
            x = lon * _factor;
            y = -lat * _factor;
        }

        /// <summary>
        /// Undoes both steps of LatLon2XY: x=10, y=-45 returns lat 45, lon 10.
        /// </summary>
        public void XY2LatLon(double x, double y, out double lat, out double lon)
        {
            const double _factor = 1;
            lon = x / _factor;
            lat = -y / _factor;
        }
    }

    public class Trivial : IMapProjection
    {
        public string Id { get; set; } = "Trivial";
        /// <summary>
        /// Identity mapping with no clipping; x is longitude and y is latitude in both directions.
        /// </summary>
        public LocationArea ValidGeoArea { get; set; } = LocationArea.Universe;

        public void LatLon2XY(double lat, double lon, out double x, out double y)
        {
            x = lon;
            y = lat;
        }

        public void XY2LatLon(double x, double y, out double lat, out double lon)
        {
            lon = x;
            lat = y;
        }
    }

    public class WebMercator : IMapProjection
    {
        public const double MAXLAT = 85.05112878; // Breitengrade bis 90° funktionieren nicht
        /// <summary>
        /// Latitudes are limited to ±MAXLAT because the Mercator y formula diverges toward the
        /// poles.
        /// </summary>
        public static LocationArea World { get { return new LocationArea(MAXLAT, -180, -MAXLAT, 180); } }

        public string Id { get; set; } = "WebMercator";
        public LocationArea ValidGeoArea { get; set; } = World;

        private double _radius;

        /// <summary>
        /// With this constructor the whole world spans 0 to 2^zoomlevel in both x and y; zoom 3
        /// gives a range of 0 to 8.
        /// </summary>
        public WebMercator(double zoomlevel)
        {
            // default-level = 0, then coords = tiles (from 0/0 to 1/1)
            _radius = Math.Pow(2, zoomlevel);
        }

        /// <summary>
        /// The parameterless form uses 6378137 as the extent, so x and y run from 0 to that value
        /// across the world rather than being centred on zero.
        /// </summary>
        public WebMercator()
        {
            _radius = 6378137;
        }

        public void LatLon2XY(double lat, double lon, out double x, out double y)
        {
            HelperX.Clip(ref lat, ValidGeoArea.South, ValidGeoArea.North);
            HelperX.Clip(ref lon, ValidGeoArea.West, ValidGeoArea.East);

            // Worked example at zoom 0: lat 0, lon 0 gives x = 180/360 = 0.5 and y = (1 - ln(0 +
            // 1)/π)/2 = 0.5, the centre of the range. y grows toward the south.
            double latrad = lat * (Math.PI / 180);

            x = (lon + 180) / 360 * _radius;
            y = (1 - Math.Log(Math.Tan(latrad) + 1 / Math.Cos(latrad)) / Math.PI) / 2 * _radius;
        }

        public void XY2LatLon(double x, double y, out double lat, out double lon)
        {
            // Inverse of LatLon2XY, with no clipping: at zoom 0, y = 0.5 gives n = 0 and lat 0,
            // and x = 0.5 gives lon 0. A y outside 0 to _radius yields latitudes beyond ±MAXLAT.
            double n = Math.PI - 2 * Math.PI * y / _radius;
            lon = x / _radius * 360 - 180;
            lat = Math.Atan(Math.Sinh(n)) * (180 / Math.PI);
        }
    }

    // See http://en.wikipedia.org/wiki/World_file for details
    public class Worldfile
    {
        private const string WORLDFILE = "{0}\n{1}\n{2}\n{3}\n{4}\n{5}\n";

        public double ScaleX { get; set; }
        public double RotX { get; set; }
        public double RotY { get; set; }
        public double ScaleY { get; set; }
        public double OriginX { get; set; }
        public double OriginY { get; set; }

        /// <summary>
        /// A zero scale or a zero origin counts as invalid, so GetContentToWrite then produces an
        /// empty string.
        /// </summary>
        public bool IsValid { get { return ScaleX != 0 && ScaleY != 0 && OriginX != 0 && OriginY != 0; } }

        /// <summary>
        /// One unit per pixel with y flipped and rotations left at zero.
        /// </summary>
        public Worldfile(double originx, double originy)
        {
            ScaleX = 1;
            ScaleY = -1;
            OriginX = originx;
            OriginY = originy;
        }

        public Worldfile(string file_content)
        {
            // trivial parsing-algorithm for World-files

            var values = Coordinatesystems.ParseNumbers(file_content);

            // Any count other than exactly six numbers leaves every value at zero, so IsValid is
            // false. The six values are assigned in the order they appear in the file.
            if (values.Count == 6)
            {
                ScaleX = values[0];
                RotX = values[1];
                RotY = values[2];
                ScaleY = values[3];
                OriginX = values[4];
                OriginY = values[5];
            }
        }

        public static string ComputeFilename(string imagefilename)
        {
            var dir = Path.GetDirectoryName(imagefilename);
            var filename = Path.GetFileNameWithoutExtension(imagefilename);
            var extension = Path.GetExtension(imagefilename); // with dot

            string worldfile_name;
            // A three-letter image extension keeps its first and last letters and gains a w, so
            // "maps/a.tif" gives "maps/a.tfw". Any other extension length, such as ".jpeg" or none
            // at all, just appends w to the whole name, giving "a.jpegw".
            if (extension.Length == 4)
                worldfile_name = Path.Combine(dir, filename + "." + extension[1] + extension[3] + "w");
            else
                worldfile_name = imagefilename + "w";

            return worldfile_name;
        }

        public string GetContentToWrite()
        {
            // Writes six lines, each value formatted by FormatDouble7US and followed by a newline.
            if (IsValid)
                return string.Format(WORLDFILE, ScaleX.FormatDouble7US(), RotX.FormatDouble7US(), RotY.FormatDouble7US(), ScaleY.FormatDouble7US(), OriginX.FormatDouble7US(), OriginY.FormatDouble7US());
            return string.Empty;
        }

        public Worldfile(List<CalibrationInfo.CalibrationPoint> cal_points)
        {
        }
    }
}
