using System;
using System.Linq;
using Proj4CSharp;

namespace LanraVia.Maps.Projection
{
    /// <summary>
    /// A geodetic datum as PROJ parameters of a lat/long system, e.g.
    /// "+proj=latlong +ellps=bessel +towgs84=598.1,73.7,418.2,0.202,0.045,-2.455,6.7".
    /// </summary>
    public class GeoDatum
    {
        public static readonly GeoDatum WGS84 = new GeoDatum { Name = "WGS84", ParameterForProj4 = "+proj=latlong +ellps=WGS84 +towgs84=0,0,0" };

        static readonly string[] EllipseKeys = { "+ellps=", "+a=", "+b=", "+rf=", "+f=", "+R=", "+es=", "+e=" };

        public string Name { get; set; }

        public string ParameterForProj4 { get; set; }

        /// <summary>
        /// true when the datum is shifted against WGS84 (a towgs84 value other than 0)
        /// </summary>
        public bool NeedConversion
        {
            get
            {
                var towgs84 = Parts().FirstOrDefault(p => p.StartsWith("+towgs84=", StringComparison.OrdinalIgnoreCase));
                return towgs84 != null && towgs84.Substring(9).Split(',').Any(v => double.TryParse(v, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var d) && d != 0);
            }
        }

        /// <summary>
        /// adds the ellipse of this datum (not its shift) to projection parameters that name no
        /// ellipse or datum of their own
        /// </summary>
        public string AddEllipseToProjparams(string projparams)
        {
            var own = projparams.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(p => p.StartsWith("+") ? p : "+" + p);
            if (own.Any(p => p.StartsWith("+datum=", StringComparison.OrdinalIgnoreCase) || EllipseKeys.Any(k => p.StartsWith(k))))
                return projparams;

            var ellipse = Parts().Where(p => EllipseKeys.Any(k => p.StartsWith(k))).ToList();
            if (ellipse.Count == 0)
                return projparams;
            return projparams + " " + string.Join(" ", ellipse);
        }

        public static IProjection CreateProj(string projparams)
        {
            return Proj4CSharp.Proj4CSharp.ProjectionFactory(projparams);
        }

        string[] Parts()
        {
            return (ParameterForProj4 ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        }
    }

    /// <summary>
    /// A grid (projected system) of a calibration, with the datum it is based on.
    /// </summary>
    public class GeoGrid
    {
        public GeoDatum Datum { get; set; }
    }
}
