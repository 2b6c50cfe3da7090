using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Proj4CSharp
{
    /// <summary>
    /// Parameter access and the math helpers the projections share.
    /// </summary>
    public static class Common
    {
        public const double HALFPI = Math.PI / 2;
        public const double FORTPI = Math.PI / 4;
        public const double TWOPI = Math.PI * 2;
        public const double EPS10 = 1e-10;

        static readonly Regex mDms = new Regex("^([+-]?)([0-9]*\\.?[0-9]+)(?:[dD](?:([0-9]*\\.?[0-9]+)'?)?(?:([0-9]*\\.?[0-9]+)\"?)?)?([NSEWnsew]?)$");

        /// <summary>
        /// Reads a parameter: 's' string (null when absent), 'r' angle in radians, 'd' double,
        /// 'i' int, 'b' bool, 't' whether it is present. Absent numbers give zero.
        /// </summary>
        public static object getValue(Dictionary<string, string> p, string name, char type)
        {
            string value;
            bool present = p.TryGetValue(name, out value);
            switch (type)
            {
                case 't':
                    return present;
                case 's':
                    return value;
                case 'r':
                    return present ? ParseDms(value) : 0.0;
                case 'd':
                    return present ? ParseDouble(value) : 0.0;
                case 'i':
                    return present ? int.Parse(value, CultureInfo.InvariantCulture) : 0;
                case 'b':
                    if (!present || value == "")
                        return present;
                    switch (value[0])
                    {
                        case 'T': case 't': return true;
                        case 'F': case 'f': return false;
                    }
                    throw Error(8);
            }
            throw new ArgumentException("type");
        }

        public static double ParseDouble(string value)
        {
            return double.Parse(value, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Degrees, as a decimal number or as 51d30'15"N, to radians.
        /// </summary>
        public static double ParseDms(string value)
        {
            Match m = mDms.Match(value.Trim());
            if (!m.Success)
                throw Error(16);
            double v = ParseDouble(m.Groups[2].Value);
            if (m.Groups[3].Success)
                v += ParseDouble(m.Groups[3].Value) / 60;
            if (m.Groups[4].Success)
                v += ParseDouble(m.Groups[4].Value) / 3600;
            string hemisphere = m.Groups[5].Value.ToUpperInvariant();
            if (m.Groups[1].Value == "-" || hemisphere == "S" || hemisphere == "W")
                v = -v;
            return v * Proj4CSharp.DEG_TO_RAD;
        }

        /// <summary>
        /// "+proj=merc +a=6378137 k=1 +no_defs" to a dictionary; '+' is optional, a flag gets an
        /// empty value, and the first of a repeated key wins.
        /// </summary>
        public static Dictionary<string, string> Parse(string definition)
        {
            var result = new Dictionary<string, string>();
            foreach (string token in definition.Split(new char[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string t = token.TrimStart('+');
                if (t == "")
                    continue;
                int eq = t.IndexOf('=');
                string key = eq < 0 ? t : t.Substring(0, eq);
                if (!result.ContainsKey(key))
                    result.Add(key, eq < 0 ? "" : t.Substring(eq + 1));
            }
            return result;
        }

        /// <summary>
        /// The exception for PROJ.4 error code -code, its text in the UI language.
        /// </summary>
        public static Exception Error(int code)
        {
            string name = "Error_" + code;
            string text = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "it"
                ? locale.it_IT.Messages.ResourceManager.GetString(name, locale.it_IT.Messages.Culture)
                : locale.en_US.Messages.ResourceManager.GetString(name, locale.en_US.Messages.Culture);
            return new ArgumentException(text ?? name);
        }

        public static double adjlon(double lon)
        {
            if (Math.Abs(lon) <= Math.PI + 1e-12)
                return lon;
            lon += Math.PI;
            lon -= TWOPI * Math.Floor(lon / TWOPI);
            return lon - Math.PI;
        }

        public static double msfn(double sinphi, double cosphi, double es)
        {
            return cosphi / Math.Sqrt(1.0 - es * sinphi * sinphi);
        }

        public static double tsfn(double phi, double sinphi, double e)
        {
            sinphi *= e;
            return Math.Tan(.5 * (HALFPI - phi)) / Math.Pow((1.0 - sinphi) / (1.0 + sinphi), .5 * e);
        }

        /// <summary>
        /// Latitude from the isometric value ts; also the inverse of the conformal latitude.
        /// </summary>
        public static double phi2(double ts, double e)
        {
            double eccnth = .5 * e;
            double phi = HALFPI - 2.0 * Math.Atan(ts);
            for (int i = 15; i > 0; i--)
            {
                double con = e * Math.Sin(phi);
                double dphi = HALFPI - 2.0 * Math.Atan(ts * Math.Pow((1.0 - con) / (1.0 + con), eccnth)) - phi;
                phi += dphi;
                if (Math.Abs(dphi) <= EPS10)
                    return phi;
            }
            throw Error(18);
        }
    }
}
