/*
 * Keeps a fixed catalogue of projections, each a Projdef holding a proj code, a display name, a
 * flag for projections marked as having no inverse, and a template string of "+key=" parameters.
 * The template is built once per entry from an integer bitmask whose bits are the eProjparam
 * members, and each set bit adds that member's name with an empty value. Entries are built when
 * AllProjections is first initialised. Their properties have private setters, so code outside
 * Projdef cannot change them, but the list itself stays open to additions and removals.
 */
using System;
using System.Collections.Generic;

namespace Proj4CSharp
{
    public class Parameters
    {
        /// <summary>
        /// Each member is a single bit, so an int made by adding members selects parameters without
        /// overlap; for example 49 is 32+16+1, which is y_0, x_0 and lon_0.
        /// </summary>
        [Flags]
        public enum eProjparam { lon_0 = 1, lat_0 = 2, lat_1 = 4, lat_2 = 8, x_0 = 16, y_0 = 32, lat_ts = 64, k = 128,
            /* scaling factor - may not apply to all */
            h = 256, a = 512,
            /* height above ellipsoid - mostly for perspective view */
            lat_b = 1024, w = 2048, n = 4096, m = 8192, lsat = 16384, path = 32768, zone = 65536, south = 131072,
            /// <summary>
            /// Member names are written verbatim as parameter keys through ToString, so renaming a
            /// member changes every generated template; b is the highest bit, so masks up to
            /// 8388607 name only defined members.
            /// </summary>
            units = 262144, datum = 524288, ellps = 1048576, towgs84 = 2097152, b = 4194304 };

        /// <summary>
        /// Describes one catalogue entry; which properties are filled depends on the constructor
        /// used, and the other properties keep their defaults.
        /// </summary>
        public class Projdef
        {
            public string Name { get; private set; }
            public string Proj { get; private set; }
            public string ProjParams { get; private set; }
            /// <summary>
            /// Set only by the internal constructor; both public constructors leave it false.
            /// </summary>
            public bool NoInverse { get; private set; }
            /// <summary>
            /// The display text is the name, which is not unique: two entries are both named
            /// "Oblique Mercator".
            /// </summary>
            public override string ToString() { return this.Name; }

            /// <summary>
            /// _params is cast to eProjparam and tested against each member, and Enum.GetValues
            /// yields members in ascending value order, so keys appear in bit order rather than the
            /// order the mask was summed. For proj aitoff with 49 the result is "+proj=aitoff
            /// +lon_0= +x_0= +y_0="; a mask of 0 leaves just "+proj=" and the code.
            /// </summary>
            internal Projdef(string _proj, string _name, int _params, bool _noinverse)
            {
                Name = _name;
                Proj = _proj;
                NoInverse = _noinverse;
                // Build full paramater list
                ProjParams = "+proj=" + _proj;
                // HasFlag is true only when every bit of s is set in the mask, which here is a
                // single-bit test. A negative mask such as -2 has every bit set except the lowest,
                // so every member but lon_0 is appended.
                foreach (eProjparam s in Enum.GetValues(typeof(eProjparam)))
                    if (((eProjparam)_params).HasFlag(s)) ProjParams += " +" + s.ToString() + "="; // Hacky, but will do
            }
            /// <summary>
            /// Leaves Proj null and NoInverse false, so the entry carries a ready-made parameter
            /// string but no projection code.
            /// </summary>
            public Projdef(string name, string parms) { Name = name; ProjParams = parms; }
            /// <summary>
            /// Sets only Proj; Name and ProjParams stay null, so ToString returns null.
            /// </summary>
            public Projdef(string proj) { Proj = proj; }
        }

        /// <summary>
        /// Every member of this class is static or nested, so an instance carries no state.
        /// </summary>
        public Parameters()
        { }

        /// <summary>
        /// Built once, in the order written. For utm, 196657 is 131072+65536+49, giving "+proj=utm
        /// +lon_0= +x_0= +y_0= +zone= +south="; for latlon, 7864832 selects a, datum, ellps,
        /// towgs84 and b. The codes omerc and bonne each appear twice, with different masks or
        /// names, so a lookup by Proj can match more than one entry.
        /// </summary>
        public static List<Projdef> AllProjections = new List<Projdef>() {
                // Order is that of proj commend
                new Projdef("latlon", "Simple Lat-Lon", 7864832, false),
                new Projdef("aea", "Albers Equal Area", 63, false),
                new Projdef("aeqd", "Azimuthal Equidistant", 51, false),
                new Projdef("airy", "Airy", 1075, true),
                new Projdef("aitoff", "Aitoff", 49, true),
                new Projdef("alsk", "Mod. Stererographics of Alaska", 0, false),
                new Projdef("apian", "Apian Globular I", 49, true),
                new Projdef("august", "August Epicycloidal", 49, true),
                new Projdef("bacon", "Bacon Globular", 49, true),
                new Projdef("bipc", "Bipolar conic of western hemisphere", 3, false),
                new Projdef("boggs", "Boggs Eumorphic", 51, true),
                new Projdef("bonne", "Bonne (Werner lat_1=90)", 53, false),
                new Projdef("cass", "Cassini", 51, false),
                new Projdef("cc", "Central Cylindrical", 49, false),
                new Projdef("cea", "Lambert Equal Area Cylindrical", 113, false),
                new Projdef("chamb", "Chamberlin Trimetric", 0, false),
                new Projdef("collg", "Collignon", 49, false),
                new Projdef("crast", "Craster Parabolic (Putnins P4)", 49, false),
                new Projdef("denoy", "Denoyer Semi-Elliptical", 49, true),
                new Projdef("eck1", "Eckert I", 49, false),
                new Projdef("eck2", "Eckert II", 49, false),
                new Projdef("eck3", "Eckert III", 49, false),
                new Projdef("eck4", "Eckert IV", 49, false),
                new Projdef("eck5", "Eckert V", 49, false),
                new Projdef("eck6", "Eckert VI", 49, false),
                new Projdef("eqc", "Equidistant Cylindrical (Plate Caree)", 113, false),
                new Projdef("eqdc", "Equidistant Conic", 63, false),
                new Projdef("euler", "Euler", 0, false),
                new Projdef("fahey", "Fahey", 51, false),
                new Projdef("fouc", "Foucaut", 51, false),
                new Projdef("fouc_s", "Foucaut Sinusoidal", 4147, false),
                new Projdef("gall", "Gall (Gall Stereographic)", 49, false),
                new Projdef("gins8", "Ginsburg VIII (TsNIIGAiK)", 51, true),
                new Projdef("gn_sinu", "General Sinusoidal Series", 12339, false),
                new Projdef("gnom", "Gnomonic", 51, false),
                new Projdef("goode", "Goode Homolosine", 49, true),
                new Projdef("gs48", "Mod. Stererographics of 48 U.S.", 0, false),
                new Projdef("gs50", "Mod. Stererographics of 50 U.S.", 0, false),
                new Projdef("hammer", "Hammer & Eckert-Greifendorff", 2097, true),
                new Projdef("hatano", "Hatano Asymmetrical Equal Area", 49, false),
                new Projdef("imw_p", "Internation Map of the World Polyconic", 0, false),
                new Projdef("kav5", "Kavraisky V", 51, false),
                new Projdef("kav7", "Kavraisky VII", 51, false),
                new Projdef("labrd", "Laborde", 0, false),
                new Projdef("laea", "Lambert Azimuthal Spherical Equal Area", 51, false),
                new Projdef("lagrng", "Lagrange", 2101, true),
                new Projdef("larr", "Larrivee", 0, false),
                new Projdef("lask", "Laskowski", 0, false),
                new Projdef("lcc", "Lambert Conformal Conic", 63, false),
                new Projdef("leac", "Lambert Equal Area Conic", 55, false),
                new Projdef("lee_os", "Lee Oblated Stereographic", 0, false),
                new Projdef("loxim", "Loximuthal", 53, true),
                new Projdef("lsat", "LANDSAT, Space oblique", 49152, false),
                new Projdef("mbt_s", "McBryde-Thomas Flat-Polar Sine", 0, false),
                new Projdef("mbt_fps", "McBryde-Thomas Flat-Pole Sine (No. 2)", 0, false),
                new Projdef("mbtfpp", "McBride-Thomas Flat-Polar Parabolic", 49, false),
                new Projdef("mbtfpq", "McBryde-Thomas Flat-Polar Quartic", 49, false),
                new Projdef("mbtfps", "McBryde-Thomas Flat-Polar Sinusoidal", 49, false),
                new Projdef("merc", "Mercator", 113, false),
                new Projdef("mil_os", "Miller Oblated Stereographic", 0, false),
                new Projdef("mill", "Miller Cylindrical", 1, false),
                new Projdef("mpoly", "Modified Polyconic", 0, false),
                new Projdef("moll", "Mollweide", 49, false),
                new Projdef("murd1", "Murdoch I", 0, false),
                new Projdef("murd2", "Murdoch II", 0, false),
                new Projdef("murd3", "Murdoch III", 0, false),
                new Projdef("nell", "Nell", 0, false),
                new Projdef("nell_h", "Nell-Hammer", 0, false),
                new Projdef("nicol", "Nicolosi Globular", 49, true),
                new Projdef("nsper", "Near-sided (vertical) perspective", 819, false),
                new Projdef("nzmg", "New Zealand Map Grid", 0, false),
                new Projdef("ob_tran", "General Oblique Transformation", 0, false),
                new Projdef("ocea", "Oblique Cylindrical Equal Area", 0, false),
                new Projdef("oea", "Oblated Equal Area", 0, false),
                new Projdef("omerc", "Oblique Mercator", -2, false),
                new Projdef("omerc", "Oblique Mercator", 0, false),
                new Projdef("ortel", "Ortelius Oval", 49, true),
                new Projdef("ortho", "Orthographic", 51, false),
                new Projdef("pconic", "Perspective Conic", 61, true),
                new Projdef("poly", "Polyconic (American)", 51, false),
                new Projdef("putp1", "Putnins P1", 0, false),
                new Projdef("putp2", "Putnins P2", 49, false),
                new Projdef("putp3", "Putnins P3", 0, false),
                new Projdef("putp3p", "Putnins P3'", 0, false),
                new Projdef("putp4p", "Putnins P4'", 0, false),
                new Projdef("putp5", "Putnins P5", 49, false),
                new Projdef("putp5p", "Putnins P5'", 0, false),
                new Projdef("putp6", "Putnins P6", 0, false),
                new Projdef("putp6p", "Putnins P6'", 0, false),
                new Projdef("qua_aut", "Quartic Authalic", 49, false),
                new Projdef("robin", "Robinson", 49, false),
                new Projdef("rpoly", "Rectangular Polyconic", 113, true),
                new Projdef("sinu", "Sinusoidal (Sanson-Flamsteed)", 49, false),
                new Projdef("somerc", "Swiss. Obl. Mercator", 0, false),
                new Projdef("stere", "Stereographic", 243, false),
                new Projdef("tcc", "Transverse Central Cylindrical", 49, true),
                new Projdef("tcea", "Transverse Cylindrical Equal Area", 179, false),
                new Projdef("tissot", "Tissot Conic", 0, false),
                new Projdef("tmerc", "Transverse Mercator", 262323, false),
                new Projdef("tpeqd", "Two Point Equidistant", 0, false),
                new Projdef("tpers", "Tilted perspective", 0, false),
                new Projdef("ups", "Universal Polar Stereographic", 131072, false),
                new Projdef("urm5", "Urmaev V", 0, false),
                new Projdef("urmfps", "Urmaev Flat-Polar Sinusoidal", 0, false),
                new Projdef("utm", "Universal Transverse Mercator", 196657, false),
                new Projdef("vandg", "van der Grinten (I)", 49, false),
                new Projdef("vandg2", "van der Grinten II", 49, true),
                new Projdef("vandg3", "van der Grinten III", 49, true),
                new Projdef("vandg4", "van der Grinten IV", 49, true),
                new Projdef("vitk1", "Vitkovsky I", 0, false),
                new Projdef("wag1", "Wagner I (Kavraisky VI)", 0, false),
                new Projdef("wag2", "Wagner II", 0, false),
                new Projdef("wag3", "Wagner III", 0, false),
                new Projdef("wag4", "Wagner IV", 49, false),
                new Projdef("wag5", "Wagner V", 0, false),
                new Projdef("wag6", "Wagner VI", 0, false),
                new Projdef("wag7", "Wagner VII", 49, true),
                new Projdef("weren", "Werenskiold I", 0, false),
                new Projdef("wink1", "Winkel I", 49, false),
                new Projdef("wink2", "Winkel II", 0, false),
                new Projdef("wintri", "Winkel Tripel", 49, true),
                new Projdef("bonne", "Bonne (Michelin, no. 51-89, 230-246)", 53, false),
                new Projdef("krovak", "Krovak", 0, false),
                new Projdef("latlong", "Lat/long (Geodetic)", 0, false),
                new Projdef("geocent", "Geocentric", 0, true),
                new Projdef("geos", "Geostationary Satellite View", 0, true),
                new Projdef("rouss", "Roussilhe Stereographic", 0, true),
                new Projdef("sterea", "Oblique Stereographic Alternative", 0, true)
            };
    }
}
