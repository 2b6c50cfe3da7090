/*
 * Holds the state every projection shares and wraps a subclass's unit-scale mForward and mInverse
 * with the steps common to all projections. The constructor reads the parameter dictionary in a
 * fixed order: the datum (from +towgs84, +nadgrids or a Tables.Datums entry), then the ellipsoid
 * size and shape, then origin, scale, units and prime meridian. Subclass constructors run after
 * base(parameters) returns, so they can read and override these fields. Fwd and Inv add the
 * central-meridian shift, longitude wrapping, scaling by a, false easting/northing and unit
 * conversion. Transform converts each point in place: source Inv, prime-meridian shift,
 * DatumTransform through geocentric coordinates, then destination Fwd.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using static Proj4CSharp.Common;

namespace Proj4CSharp
{
    /// <summary>
    /// What all projections share: the parameters, the ellipsoid, the datum, the offsets and
    /// units around the projection's own functions, and the transform between two projections.
    /// A projection sets mForward (and mInverse when it has one) in its constructor.
    /// </summary>
    class PJ
    {
        /// <summary>
        /// Datum kinds. Unknown turns shifting off; 3PARAM and 7PARAM come from towgs84; WGS84_GRID
        /// comes from the null grid.
        /// </summary>
        const int PJD_UNKNOWN = 0, PJD_3PARAM = 1, PJD_7PARAM = 2, PJD_WGS84_GRID = 3;
        /// <summary>
        /// Converts arc-seconds to radians, for the towgs84 rotation terms.
        /// </summary>
        const double SEC_TO_RAD = Math.PI / 180 / 3600;
        /// <summary>
        /// Ellipsoid used for geocentric conversion when the datum is the null grid, since that
        /// grid leaves coordinates on WGS84.
        /// </summary>
        const double WGS84_A = 6378137.0, WGS84_ES = 0.0066943799901413165;

        /// <summary>
        /// The parsed definition, which subclass constructors and ToString read.
        /// </summary>
        protected Dictionary<string, string> mParameters;
        /// <summary>
        /// Works on a unit ellipsoid: it receives longitude already made relative to lam0, and Fwd
        /// scales its output by a. A null mInverse makes HasInverse false and Inv throw.
        /// </summary>
        protected Func<LP, XY> mForward;
        protected Func<XY, LP> mInverse;

        /// <summary>
        /// a is the semi-major axis, es is e squared, e = sqrt(es), one_es = 1 - es and ra = 1/a.
        /// lam0 and phi0 are the origin in radians, and x0 and y0 are false offsets in metres.
        /// to_meter and fr_meter are reciprocal unit factors, and from_greenwich is the prime
        /// meridian in radians.
        /// </summary>
        internal double a, es, e, one_es, ra, lam0, phi0, x0, y0, k0 = 1.0, to_meter = 1.0, fr_meter = 1.0, from_greenwich;
        /// <summary>
        /// When set, longitudes are not wrapped back into [-pi, pi] in Fwd and Inv.
        /// </summary>
        internal bool over;
        /// <summary>
        /// Copies of a and es taken once the ellipsoid is settled, compared and used by
        /// DatumTransform and Geocentric.
        /// </summary>
        double a_orig, es_orig;
        int datum_type;
        /// <summary>
        /// The towgs84 values dx, dy, dz, rx, ry, rz and scale; values not given stay zero.
        /// </summary>
        double[] datum_params = new double[7];
        string mEllipsoid, mDatum;

        /// <summary>
        /// Leaves every ellipsoid field at zero and the datum unknown.
        /// </summary>
        public PJ()
        {
            mParameters = new Dictionary<string, string>();
        }

        public PJ(Dictionary<string, string> parameters)
        {
            mParameters = parameters;
            var p = parameters;
            string value;

            // Stays empty without +datum, so the lookups below fall through to null.
            Dictionary<string, string> datum = new Dictionary<string, string>();
            if (p.TryGetValue("datum", out mDatum))
            {
                if (!Tables.Datums.TryGetValue(mDatum, out value))
                    throw Error(9);
                datum = Parse(value);
            }
            // An explicit +towgs84 or +nadgrids wins over the datum entry's value.
            string towgs84 = (string)getValue(p, "towgs84", 's') ?? (string)getValue(datum, "towgs84", 's');
            string nadgrids = (string)getValue(p, "nadgrids", 's') ?? (string)getValue(datum, "nadgrids", 's');
            if (towgs84 != null)
            {
                string[] parts = towgs84.Split(',');
                // Values past the seventh are ignored and missing ones stay zero, so "0,0,0" gives
                // a 3-parameter datum.
                for (int i = 0; i < parts.Length && i < 7; i++)
                    datum_params[i] = ParseDouble(parts[i]);
                datum_type = PJD_3PARAM;
                // Any nonzero rotation or scale promotes the datum to 7 parameters. Rotations go
                // from arc-seconds to radians, and the scale goes from parts per million to a
                // factor, e.g. 5 becomes 1.000005.
                if (datum_params[3] != 0 || datum_params[4] != 0 || datum_params[5] != 0 || datum_params[6] != 0)
                {
                    datum_type = PJD_7PARAM;
                    for (int i = 3; i < 6; i++)
                        datum_params[i] *= SEC_TO_RAD;
                    datum_params[6] = datum_params[6] / 1000000.0 + 1;
                }
                // Without a datum name, the Datum property shows the raw towgs84 text.
                mDatum = mDatum ?? "towgs84=" + towgs84;
            }
            else if (nadgrids != null)
            {
                // Only the null grid can be applied (it leaves lat/long as WGS84); with other grids the datum stays unknown.
                if (nadgrids.TrimStart('@') == "null")
                    datum_type = PJD_WGS84_GRID;
                mDatum = mDatum ?? "nadgrids=" + nadgrids;
            }

            // +R gives a sphere: a = R, and es stays 0.
            if (p.TryGetValue("R", out value))
                a = ParseDouble(value);
            else
            {
                Dictionary<string, string> ell = new Dictionary<string, string>();
                // The name comes from +ellps, else from the datum's ellps. It defaults to WGS84
                // only when neither names one and no +a is given.
                mEllipsoid = (string)getValue(p, "ellps", 's') ?? (string)getValue(datum, "ellps", 's');
                if (mEllipsoid == null && !p.ContainsKey("a"))
                    mEllipsoid = "WGS84";
                if (mEllipsoid != null)
                {
                    if (!Tables.Ellipsoids.TryGetValue(mEllipsoid, out value))
                        throw Error(9);
                    ell = Parse(value);
                }
                // +a overrides the table's a; if neither has one, a stays 0 and the check below
                // throws error 13.
                a = (double)getValue(p.ContainsKey("a") ? p : ell, "a", 'd');
                // The shape comes from the definition if it gives any of es, e, rf, f or b,
                // otherwise from the table entry; the first present in that order wins. For WGS84,
                // rf = 298.257223563 gives es = (1/rf)(2 - 1/rf), about 0.00669438.
                var shape = p.ContainsKey("es") || p.ContainsKey("e") || p.ContainsKey("rf") || p.ContainsKey("f") || p.ContainsKey("b") ? p : ell;
                if (shape.ContainsKey("es"))
                    es = (double)getValue(shape, "es", 'd');
                else if (shape.ContainsKey("e"))
                    es = Math.Pow((double)getValue(shape, "e", 'd'), 2);
                else if (shape.ContainsKey("rf"))
                {
                    double rf = (double)getValue(shape, "rf", 'd');
                    // rf = 0 would divide by zero.
                    if (rf == 0)
                        throw Error(10);
                    es = 1 / rf * (2 - 1 / rf);
                }
                else if (shape.ContainsKey("f"))
                {
                    double f = (double)getValue(shape, "f", 'd');
                    es = f * (2 - f);
                }
                else if (shape.ContainsKey("b"))
                {
                    double b = (double)getValue(shape, "b", 'd');
                    // Uses the a already chosen, e.g. clrk66 with a = 6378206.4 and b = 6356583.8.
                    es = 1 - b * b / (a * a);
                }
            }
            // An ellipsoid needs a > 0 and 0 <= es < 1; es of 1 or more would make e and one_es
            // unusable.
            if (a <= 0)
                throw Error(13);
            if (es < 0)
                throw Error(12);
            if (es >= 1)
                throw Error(6);
            e = Math.Sqrt(es);
            one_es = 1 - es;
            ra = 1 / a;
            a_orig = a;
            es_orig = es;
            // Gives a display name when no table entry was used, e.g. +a=6378137 +es=0.006 with no
            // ellps.
            mEllipsoid = mEllipsoid ?? string.Format(CultureInfo.InvariantCulture, "a={0} es={1}", a, es);

            // Only presence counts; any value, even empty, turns it on.
            over = (bool)getValue(p, "over", 't');
            // Accepts decimal degrees or DMS text; an absent value gives 0.
            lam0 = (double)getValue(p, "lon_0", 'r');
            phi0 = (double)getValue(p, "lat_0", 'r');
            x0 = (double)getValue(p, "x_0", 'd');
            y0 = (double)getValue(p, "y_0", 'd');
            // k_0 is preferred over k, and the default is 1.
            if (p.ContainsKey("k_0"))
                k0 = (double)getValue(p, "k_0", 'd');
            else if (p.ContainsKey("k"))
                k0 = (double)getValue(p, "k", 'd');
            if (k0 <= 0)
                throw Error(31);

            // A +units name must be in Tables.Units (error 7) and overrides +to_meter. E.g. us-ft
            // gives to_meter 0.3048006, so fr_meter is about 3.28083.
            if (p.TryGetValue("units", out value))
            {
                if (!Tables.Units.TryGetValue(value, out to_meter))
                    throw Error(7);
            }
            else if (p.ContainsKey("to_meter"))
                to_meter = (double)getValue(p, "to_meter", 'd');
            if (to_meter <= 0)
                throw Error(51);
            fr_meter = 1 / to_meter;

            // Either a Tables.PrimeMeridians name or an angle, e.g. "paris" becomes 2d20'14.025"E,
            // a positive value in radians.
            if (p.TryGetValue("pm", out value))
            {
                string pm;
                from_greenwich = ParseDms(Tables.PrimeMeridians.TryGetValue(value, out pm) ? pm : value);
            }
        }

        /// <summary>
        /// Set by the factory to the definition string, or to the init name when built from one.
        /// </summary>
        public string InitParameter { get; internal set; }

        public string Ellipsoid
        {
            get { return mEllipsoid; }
        }

        public string Datum
        {
            get { return mDatum; }
        }

        public bool HasInverse
        {
            get { return mInverse != null; }
        }

        /// <summary>
        /// Set by PJ_latlong; Transform then reads and writes radians directly and skips Inv and
        /// Fwd.
        /// </summary>
        public bool IsLatLong { get; protected set; }

        /// <summary>
        /// Rejects latitudes more than 1e-12 past a pole and |lam| &gt; 10 radians, then snaps
        /// near-pole values to exactly plus or minus pi/2. After removing lam0 and wrapping, the
        /// unit result is scaled to metres, offset and converted. E.g. merc on WGS84 with lam =
        /// 0.1, lam0 = 0, k0 = 1 and x0 = 0 gives x = 637813.7.
        /// </summary>
        internal XY Fwd(LP lp)
        {
            double t = Math.Abs(lp.phi) - HALFPI;
            if (t > 1e-12 || Math.Abs(lp.lam) > 10)
                throw Error(14);
            if (Math.Abs(t) <= 1e-12)
                lp.phi = lp.phi < 0 ? -HALFPI : HALFPI;
            lp.lam -= lam0;
            if (!over)
                lp.lam = adjlon(lp.lam);
            XY xy = mForward(lp);
            xy.x = fr_meter * (a * xy.x + x0);
            xy.y = fr_meter * (a * xy.y + y0);
            return xy;
        }

        /// <summary>
        /// Reverses Fwd's scaling: units to metres, remove false offsets, divide by a. It then adds
        /// lam0 back onto the inverse's longitude.
        /// </summary>
        internal LP Inv(XY xy)
        {
            if (mInverse == null)
                throw Error(17);
            xy.x = (xy.x * to_meter - x0) * ra;
            xy.y = (xy.y * to_meter - y0) * ra;
            LP lp = mInverse(xy);
            lp.lam += lam0;
            if (!over)
                lp.lam = adjlon(lp.lam);
            return lp;
        }

        /// <summary>
        /// Points [point_offset, point_offset + point_count) from this projection to _dst: lat/long
        /// in radians (x = lon, y = lat), z the height (may be null).
        /// </summary>
        public void Transform(IProjection _dst, long point_count, int point_offset, double[] x, double[] y, double[] z)
        {
            // The cast requires the destination to be a PJ.
            PJ dst = (PJ)_dst;
            // Converts only the range starting at point_offset and leaves the other array entries
            // untouched.
            for (long i = point_offset; i < point_offset + point_count; i++)
            {
                LP lp = new LP() { lam = x[i], phi = y[i] };
                // With z null, heights are taken as 0 and none are written back.
                double h = z != null ? z[i] : 0;
                if (!IsLatLong)
                    lp = Inv(new XY() { x = x[i], y = y[i] });
                // Longitude is made relative to Greenwich for the datum shift, then relative to
                // the destination's prime meridian.
                lp.lam += from_greenwich;
                DatumTransform(dst, ref lp, ref h);
                lp.lam -= dst.from_greenwich;
                if (dst.IsLatLong)
                {
                    x[i] = lp.lam;
                    y[i] = lp.phi;
                }
                else
                {
                    XY xy = dst.Fwd(lp);
                    x[i] = xy.x;
                    y[i] = xy.y;
                }
                if (z != null)
                    z[i] = h;
            }
        }

        /// <summary>
        /// Shifts through geocentric X, Y, Z and WGS84; only when both sides name a datum and they differ.
        /// </summary>
        void DatumTransform(PJ dst, ref LP lp, ref double h)
        {
            // If either side's datum is unknown, no shift is applied and lat/long pass through
            // unchanged.
            if (datum_type == PJD_UNKNOWN || dst.datum_type == PJD_UNKNOWN)
                return;
            // Skips the shift when both datums match in type, a and parameters, with es equal
            // within the tolerance.
            if (datum_type == dst.datum_type && a_orig == dst.a_orig && Math.Abs(es_orig - dst.es_orig) < 0.000000000050
                && datum_params.SequenceEqual(dst.datum_params))
                return;
            double X, Y, Z;
            // Builds geocentric coordinates on the source ellipsoid, or on WGS84 for the null
            // grid.
            Geocentric().Convert_Geodetic_To_Geocentric(lp.phi, lp.lam, h, out X, out Y, out Z);
            // Moves to WGS84 by a small-angle rotation, then the scale m, then the translation.
            // For 3-parameter datums m is 1 and the rotations are zero.
            if (datum_type == PJD_3PARAM || datum_type == PJD_7PARAM)
            {
                double[] p = datum_params;
                double m = datum_type == PJD_7PARAM ? p[6] : 1, rx = p[3], ry = p[4], rz = p[5];
                double x = m * (X - rz * Y + ry * Z) + p[0];
                double y = m * (rz * X + Y - rx * Z) + p[1];
                Z = m * (-ry * X + rx * Y + Z) + p[2];
                X = x;
                Y = y;
            }
            // Reverses the destination's shift: subtract the translation, divide by m, then rotate
            // by the transposed small-angle matrix.
            if (dst.datum_type == PJD_3PARAM || dst.datum_type == PJD_7PARAM)
            {
                double[] p = dst.datum_params;
                double m = dst.datum_type == PJD_7PARAM ? p[6] : 1, rx = p[3], ry = p[4], rz = p[5];
                double x = (X - p[0]) / m, y = (Y - p[1]) / m, zz = (Z - p[2]) / m;
                X = x + rz * y - ry * zz;
                Y = -rz * x + y + rx * zz;
                Z = ry * x - rx * y + zz;
            }
            // Converts back to latitude, longitude and height on the destination ellipsoid.
            dst.Geocentric().Convert_Geocentric_To_Geodetic(X, Y, Z, out lp.phi, out lp.lam, out h);
        }

        /// <summary>
        /// The semi-minor axis passed is a * sqrt(1 - es).
        /// </summary>
        GeocentricInfo Geocentric()
        {
            double ga = datum_type == PJD_WGS84_GRID ? WGS84_A : a_orig;
            double ges = datum_type == PJD_WGS84_GRID ? WGS84_ES : es_orig;
            return new GeocentricInfo(ga, ga * Math.Sqrt(1 - ges));
        }

        /// <summary>
        /// One "name : value" line per field, with angles in radians and a, x0 and y0 in metres.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("proj       :       {0}\n", getValue(mParameters, "proj", 's'));
            sb.AppendFormat("init       :       {0}\n", InitParameter);
            sb.AppendFormat("ellipsoid       :       {0}\n", Ellipsoid);
            sb.AppendFormat("datum       :       {0}\n", Datum);
            sb.AppendFormat("a       :       {0}\n", a);
            sb.AppendFormat("es       :       {0}\n", es);
            sb.AppendFormat("lam0       :       {0}\n", lam0);
            sb.AppendFormat("phi0       :       {0}\n", phi0);
            sb.AppendFormat("x0       :       {0}\n", x0);
            sb.AppendFormat("y0       :       {0}\n", y0);
            sb.AppendFormat("k0       :       {0}\n", k0);
            sb.AppendFormat("to_meter       :       {0}\n", to_meter);
            sb.AppendFormat("from_greenwich       :       {0}\n", from_greenwich);
            return sb.ToString();
        }
    }
}
