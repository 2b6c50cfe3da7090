/*
 * Name-to-value tables that the PJ constructor reads. Ellipsoid and datum entries are parameter
 * strings run through Common.Parse, prime meridians are text for ParseDms, and units are metres
 * per unit. A name missing here makes the constructor throw error 9 for ellipsoids and datums and
 * error 7 for units. An unlisted prime meridian is parsed as an angle instead.
 */
using System.Collections.Generic;

namespace Proj4CSharp
{
    /// <summary>
    /// The named ellipsoids, datums, prime meridians and units that the init tables use, as PROJ
    /// defines them.
    /// </summary>
    static class Tables
    {
        /// <summary>
        /// Each entry gives a and either rf or b. Names are matched case-sensitively, e.g. "GRS80"
        /// but "intl".
        /// </summary>
        public static readonly Dictionary<string, string> Ellipsoids = new Dictionary<string, string>
        {
            { "airy", "a=6377563.396 rf=299.3249646" },
            { "aust_SA", "a=6378160.0 rf=298.25" },
            { "bess_nam", "a=6377483.865 rf=299.1528128" },
            { "bessel", "a=6377397.155 rf=299.1528128" },
            { "clrk66", "a=6378206.4 b=6356583.8" },
            { "clrk80", "a=6378249.145 rf=293.4663" },
            { "clrk80ign", "a=6378249.2 rf=293.4660212936269" },
            { "evrst30", "a=6377276.345 rf=300.8017" },
            { "evrst48", "a=6377304.063 rf=300.8017" },
            { "evrst69", "a=6377295.664 rf=300.8017" },
            { "evrstSS", "a=6377298.556 rf=300.8017" },
            { "GRS67", "a=6378160.0 rf=298.2471674270" },
            { "GRS80", "a=6378137.0 rf=298.257222101" },
            { "helmert", "a=6378200.0 rf=298.3" },
            { "hough", "a=6378270.0 rf=297.0" },
            { "IAU76", "a=6378140.0 rf=298.257" },
            { "intl", "a=6378388.0 rf=297.0" },
            { "krass", "a=6378245.0 rf=298.3" },
            { "NWL9D", "a=6378145.0 rf=298.25" },
            { "sphere", "a=6370997.0 b=6370997.0" },
            { "WGS72", "a=6378135.0 rf=298.26" },
            { "WGS84", "a=6378137.0 rf=298.257223563" },
        };

        /// <summary>
        /// WGS84 and NAD83 become 3-parameter datums with zero shift, so only their ellipsoids
        /// differ. NAD27 names grids other than null, so its datum stays unknown and no shift is
        /// applied.
        /// </summary>
        public static readonly Dictionary<string, string> Datums = new Dictionary<string, string>
        {
            { "WGS84", "ellps=WGS84 towgs84=0,0,0" },
            { "NAD83", "ellps=GRS80 towgs84=0,0,0" },
            { "NAD27", "ellps=clrk66 nadgrids=@conus,@alaska,@ntv2_0.gsb,@ntv1_can.dat" },
        };

        /// <summary>
        /// East is positive and W negates the value; greenwich parses as 0.
        /// </summary>
        public static readonly Dictionary<string, string> PrimeMeridians = new Dictionary<string, string>
        {
            { "greenwich", "0" },
            { "lisbon", "9d07'54.862\"W" },
            { "paris", "2d20'14.025\"E" },
            { "bogota", "74d04'51.3\"W" },
            { "madrid", "3d41'14.55\"W" },
            { "rome", "12d27'8.4\"E" },
            { "bern", "7d26'22.5\"E" },
            { "jakarta", "106d48'27.79\"E" },
            { "ferro", "17d40'W" },
            { "brussels", "4d22'4.71\"E" },
            { "stockholm", "18d3'29.8\"E" },
            { "athens", "23d42'58.815\"E" },
            { "oslo", "10d43'22.5\"E" },
        };

        /// <summary>
        /// Metres per unit, e.g. 100 ft times 0.3048 gives 30.48 m.
        /// </summary>
        public static readonly Dictionary<string, double> Units = new Dictionary<string, double>
        {
            { "m", 1.0 },
            { "km", 1000.0 },
            { "ft", 0.3048 },
            { "us-ft", 0.304800609601219 },
            { "link", 0.201168 },
        };
    }
}
