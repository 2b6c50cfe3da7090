/*
 * Wraps a Proj4CSharp projection behind IMapProjection so that map coordinates can be computed
 * from WGS84 latitude/longitude and back. The target projection is built either from calibration
 * data or from a parameter string or EPSG name. With calibration data, the datum may also supply
 * an intermediate datum projection. Both conversion methods send a point from a per-instance WGS84
 * projection through the optional datum projection to the target, or the reverse, using radians
 * inside the library and degrees outside. Static helpers normalise parameter strings, and
 * CreateProj4 caches instances by their exact parameter string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Proj4CSharp;
using LanraVia.Geo;

namespace LanraVia.Maps.Projection
{
    public class Proj4 : IMapProjection
    {
        /// <summary>
        /// A Proj4 parameter string that can be passed to the string constructor or to CreateProj4.
        /// </summary>
        public const string WEBMERCATOR = "+proj=merc +a=6378137 +b=6378137";

        private IProjection _proj = null;
        private IProjection _datumConvert = null;
        /// <summary>
        /// Id is the parameter string the library reports for the target projection, so IsSame
        /// treats two instances as equal when those strings match; assigning Id throws.
        /// </summary>
        public string Id { get { return _proj.InitParameter; } set { throw new NotSupportedException(); } }
        public LocationArea ValidGeoArea { get; set; } = LocationArea.World;

        public Proj4(CalibrationInfo calibrationinfo)
        {
            try
            {
                // The Grid7 datum wins when present; if Grid7 or its Datum is null, the
                // calibration's own datum is used.
                var datum = calibrationinfo.Grid7?.Datum != null ? calibrationinfo.Grid7.Datum : calibrationinfo.Datum;
                // The datum projection is built only when the datum asks for it; a null
                // _datumConvert later means points go directly between WGS84 and the target.
                if (datum.NeedConversion)
                    _datumConvert = GeoDatum.CreateProj(datum.ParameterForProj4);

                // The ellipse of the chosen datum is merged into the calibration parameters before
                // missing plus signs are added.
                string projparams = datum.AddEllipseToProjparams(calibrationinfo.ProjParams);
                _proj = Proj4CSharp.Proj4CSharp.ProjectionFactory(ProjParamsFixPlus(projparams));
            }
            catch (Exception)
            {
                throw;
            }
        }

        public Proj4(string projparams)
        {
            try
            {
                // The prefix check is case-sensitive, so "epsg:1234" is treated as a parameter
                // string and becomes "+epsg:1234".
                if (projparams.StartsWith("EPSG:"))
                    _proj = Proj4CSharp.Proj4CSharp.ProjectionFactoryFromName(projparams);
                else
                {
                    string projparams2 = ProjParamsFixPlus(projparams);
                    _proj = Proj4CSharp.Proj4CSharp.ProjectionFactory(projparams2);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Source system for every conversion; the field initialiser runs before either constructor
        /// body, so each instance owns its own WGS84 projection.
        /// </summary>
        private IProjection _wgs84 = GeoDatum.CreateProj(GeoDatum.WGS84.ParameterForProj4);

        public void LatLon2XY(double lat, double lon, out double x, out double y)
        {
            // Inputs are first clipped to ValidGeoArea, which is the whole world unless it is
            // reassigned.
            HelperX.Clip(ref lat, ValidGeoArea.South, ValidGeoArea.North);
            HelperX.Clip(ref lon, ValidGeoArea.West, ValidGeoArea.East);

            // The library works in radians and on arrays, which it transforms in place:
            // one-element arrays carry the single point, longitude as x and latitude as y, with a
            // zero height alongside.
            var lats = new double[] { lat * Proj4CSharp.Proj4CSharp.DEG_TO_RAD };
            var lons = new double[] { lon * Proj4CSharp.Proj4CSharp.DEG_TO_RAD };
            try
            {
                var z = new double[1];
                if (_datumConvert != null)
                {
                    // With a datum conversion the point goes from WGS84 to the datum, then from
                    // the datum to the target, in that order; the arrays then hold projected
                    // units, not radians.
                    _wgs84.Transform(_datumConvert, 1, 0, lons, lats, z);
                    _datumConvert.Transform(_proj, 1, 0, lons, lats, z);
                }
                else
                    _wgs84.Transform(_proj, 1, 0, lons, lats, z);
            }
            catch (Exception)
            {
                throw;
            }
            x = lons[0];
            y = lats[0];
        }

        public void XY2LatLon(double x, double y, out double lat, out double lon)
        {
            // No clipping happens here; projected x and y go in unchanged and come back in
            // radians, which is why only the output is converted to degrees.
            var lats = new double[] { y };
            var lons = new double[] { x };
            try
            {
                var z = new double[1];

                if (_datumConvert != null)
                {
                    // Reverse order of LatLon2XY: target to datum first, then datum to WGS84.
                    _proj.Transform(_datumConvert, 1, 0, lons, lats, z);
                    _datumConvert.Transform(_wgs84, 1, 0, lons, lats, z);
                }
                else
                    _proj.Transform(_wgs84, 1, 0, lons, lats, z);
            }
            catch (Exception)
            {
                throw;
            }
            lon = lons[0] * Proj4CSharp.Proj4CSharp.RAD_TO_DEG;
            lat = lats[0] * Proj4CSharp.Proj4CSharp.RAD_TO_DEG;
        }

        /// <summary>
        /// Prefixes every space-separated token that lacks a plus sign, e.g. "proj=merc a=1"
        /// becomes "+proj=merc +a=1". When something changes, tokens are rejoined with single
        /// spaces, collapsing repeated spaces; otherwise, including for an empty input, the
        /// original string is returned as it was.
        /// </summary>
        public static string ProjParamsFixPlus(string projparams)
        {
            bool changed = false;

            var parts = projparams.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < parts.Length; i++)
            {
                if (!parts[i].StartsWith("+"))
                { changed = true; parts[i] = "+" + parts[i]; }
            }
            if (changed)
                return String.Join(" ", parts);
            return projparams;
        }

        private static string ExtractDatumParams(string projparams)
        {
            // Builds a latlong definition that keeps only datum and ellipsoid tokens, matched
            // case-insensitively; e.g. "+proj=utm +zone=32 +ellps=GRS80" yields "+proj=latlong
            // +ellps=GRS80".
            var parts = new List<string>() { "+proj=latlong" };
            foreach (var part in projparams.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (part.StartsWithCaseInvariant("+towgs84=")
                    || part.StartsWithCaseInvariant("+a=")
                    || part.StartsWithCaseInvariant("+b=")
                    || part.StartsWithCaseInvariant("+ellps=")
                    || part.StartsWithCaseInvariant("+datum=")
                    || part.StartsWithCaseInvariant("+rf="))
                    parts.Add(part);
            }

            return CheckDatumParameters(String.Join(" ", parts));
        }

        private static string CheckDatumParameters(string projparams)
        {
            // If none of towgs84, ellps or datum is present, a zero shift is appended, so
            // "+proj=latlong +a=1 +b=1" becomes "+proj=latlong +a=1 +b=1 +towgs84=0,0,0".
            if (!projparams.ContainsCaseInvariant("+towgs84")
                && !projparams.ContainsCaseInvariant("+ellps")
                && !projparams.ContainsCaseInvariant("+datum"))
            {
                projparams = projparams + " +towgs84=0,0,0";
            }

            return projparams;
        }

        private static Dictionary<string, Proj4> _proj4_static = new Dictionary<string, Proj4>();

        /// <summary>
        /// Instances are cached by the exact string, so differently spaced or signed spellings of
        /// the same parameters create separate instances; a failing constructor throws before
        /// anything is cached.
        /// </summary>
        public static Proj4 CreateProj4(string projparams)
        {
            Proj4 proj;
            if (!_proj4_static.TryGetValue(projparams, out proj))
            {
                proj = new Proj4(projparams);
                _proj4_static.Add(projparams, proj);
            }
            return proj;
        }
    }
}
