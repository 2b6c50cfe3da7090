using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using static LanraVia.Geo.Units;

namespace LanraVia.Geo
{
    /// <summary>
    /// Coordinate text out and in, in the system the settings hold (AppSettings.Coordinatesystem, handed in through Init).
    /// Geographic forms: degrees and decimal minutes (DDMMM), decimal degrees with hemisphere letters (WGS84geoDecimal2)
    /// or signed (WGS84geoDecimal5), degrees minutes seconds (WGS84geoSex), DDMM.MMM as Magellan receivers write it.
    /// Grid forms: UTM with latitude band (WGS84utmZone), UTM with hemisphere (WGS84utmdef), UTM on ETRS89/GRS80
    /// (ETRS89etrs2lhdef), UTM held in the European zones 31 to 37 north (UTM317N).
    /// </summary>
    public static class Coordinatesystems
    {
        private static readonly CultureInfo US = CultureInfo.InvariantCulture;
        private static eCoordinatesystem _system = eCoordinatesystem.DDMMM;

        public static void Init(eCoordinatesystem system)
        {
            _system = system;
        }

        #region text out

        public static string ToStringCoo(Coordinate coo)
        {
            if (coo == null)
                return "";
            if (coo.Unit == eUnits.CoordinatePixel)
                return coo.Latitude.ToString("0.#", US) + " " + coo.Longitude.ToString("0.#", US);
            return ToStringCoo(coo.Latitude, coo.Longitude, _system);
        }

        internal static string ToStringCoo(double lat, double lon, eCoordinatesystem system)
        {
            string ns = lat < 0 ? "S" : "N";
            string ew = lon < 0 ? "W" : "E";
            double alat = Math.Abs(lat), alon = Math.Abs(lon);
            switch (system)
            {
                case eCoordinatesystem.WGS84geoDecimal2:
                    return string.Format(US, "{0} {1:0.00000}° {2} {3:0.00000}°", ns, alat, ew, alon);

                case eCoordinatesystem.WGS84geoDecimal5:
                    return string.Format(US, "{0:0.00000} {1:0.00000}", lat, lon);

                case eCoordinatesystem.WGS84geoSex:
                    return ns + " " + Dms(alat, 2) + " " + ew + " " + Dms(alon, 3);

                case eCoordinatesystem.Magellan:
                    return Dm(alat, 2, "") + ns + " " + Dm(alon, 3, "") + ew;

                case eCoordinatesystem.WGS84utmZone:
                case eCoordinatesystem.WGS84utmdef:
                case eCoordinatesystem.ETRS89etrs2lhdef:
                case eCoordinatesystem.UTM317N:
                    return ToStringUtm(lat, lon, system);

                default:
                    return ns + " " + Dm(alat, 2, "° ") + "' " + ew + " " + Dm(alon, 3, "° ") + "'";
            }
        }

        // degrees and decimal minutes: "47° 12.345" (sep "° ") or "4712.345" (sep "")
        private static string Dm(double deg, int digits, string sep)
        {
            int d = (int)deg;
            double m = Math.Round((deg - d) * 60, 3);
            if (m >= 60) { d++; m = 0; }
            return d.ToString(new string('0', digits), US) + sep + m.ToString("00.000", US);
        }

        private static string Dms(double deg, int digits)
        {
            int d = (int)deg;
            double rest = (deg - d) * 60;
            int m = (int)rest;
            double s = Math.Round((rest - m) * 60, 1);
            if (s >= 60) { s = 0; m++; }
            if (m >= 60) { m = 0; d++; }
            return d.ToString(new string('0', digits), US) + "° " + m.ToString("00", US) + "' " + s.ToString("00.0", US) + "\"";
        }

        private static string ToStringUtm(double lat, double lon, eCoordinatesystem system)
        {
            int zone = UtmZone(lat, lon);
            if (system == eCoordinatesystem.UTM317N)
                zone = Math.Min(37, Math.Max(31, zone));
            bool south = lat < 0 && system != eCoordinatesystem.UTM317N;
            double a = system == eCoordinatesystem.ETRS89etrs2lhdef ? A_GRS80 : A_WGS84;
            double f = system == eCoordinatesystem.ETRS89etrs2lhdef ? F_GRS80 : F_WGS84;
            double e, n;
            UtmForward(lat, lon, zone, south, a, f, out e, out n);
            string z = zone.ToString(US) + (system == eCoordinatesystem.WGS84utmZone ? Band(lat) : (south ? "S" : "N"));
            string s = string.Format(US, "{0} {1:0} {2:0}", z, Math.Round(e), Math.Round(n));
            return system == eCoordinatesystem.ETRS89etrs2lhdef ? "ETRS89 " + s : s;
        }

        #endregion

        #region text in

        /// <summary>
        /// Reads a coordinate typed in any of the forms above (UTM or geographic, hemisphere letters before or after the
        /// numbers, N/S/E/W/O, decimal point, or decimal comma where no point is used). False where the text is none.
        /// </summary>
        public static bool TryParse(string text, out Coordinate coo)
        {
            coo = null;
            if (string.IsNullOrWhiteSpace(text))
                return false;
            double lat, lon;
            if (TryParseUtm(text, out lat, out lon) || TryParseGeo(text, out lat, out lon))
            {
                coo = new Coordinate(lat, lon);
                return true;
            }
            return false;
        }

        private static readonly Regex _utm = new Regex(@"^\s*(ETRS89|UTM)?\s*(\d{1,2})\s*([C-HJ-NP-X])\s+E?\s*(\d{3,7}(?:[.,]\d+)?)\s*M?\s+N?\s*(\d{1,8}(?:[.,]\d+)?)\s*M?\s*$", RegexOptions.IgnoreCase);

        private static bool TryParseUtm(string text, out double lat, out double lon)
        {
            lat = lon = 0;
            var m = _utm.Match(text);
            if (!m.Success)
                return false;
            int zone = int.Parse(m.Groups[2].Value, US);
            if (zone < 1 || zone > 60)
                return false;
            char letter = char.ToUpperInvariant(m.Groups[3].Value[0]);
            // a band letter gives the hemisphere (C..M south); in the hemisphere forms "S" means south
            bool hemisphereform = _system == eCoordinatesystem.WGS84utmdef || _system == eCoordinatesystem.ETRS89etrs2lhdef
                                  || m.Groups[1].Value.Length > 0;
            bool south = letter == 'S' && hemisphereform || letter < 'N';
            double e = double.Parse(m.Groups[4].Value.Replace(',', '.'), US);
            double n = double.Parse(m.Groups[5].Value.Replace(',', '.'), US);
            bool grs80 = m.Groups[1].Value.Equals("ETRS89", StringComparison.OrdinalIgnoreCase) || _system == eCoordinatesystem.ETRS89etrs2lhdef;
            UtmInverse(e, n, zone, south, grs80 ? A_GRS80 : A_WGS84, grs80 ? F_GRS80 : F_WGS84, out lat, out lon);
            return Math.Abs(lat) <= 90 && !double.IsNaN(lat) && !double.IsNaN(lon);
        }

        private static readonly Regex _token = new Regex(@"[NSEWO]|[-+]?\d+(?:\.\d+)?", RegexOptions.IgnoreCase);

        private static bool TryParseGeo(string text, out double lat, out double lon)
        {
            lat = lon = 0;
            var t = text.Trim();
            // commas: separators where a decimal point is used, else decimal commas between digits
            t = t.Contains('.') ? t.Replace(',', ' ') : Regex.Replace(t, @"(?<=\d),(?=\d)", ".").Replace(',', ' ');
            if (Regex.IsMatch(t, @"[^NSEWOnsewo0-9.\s°'""′″+\-]"))
                return false;

            var tokens = _token.Matches(t).Cast<Match>().Select(x => x.Value.ToUpperInvariant()).ToList();
            var letters = tokens.Where(x => char.IsLetter(x[0])).ToList();
            List<string> latpart, lonpart;
            string latletter = null, lonletter = null;
            if (letters.Count == 2)
            {
                int i1 = tokens.IndexOf(letters[0]);
                int i2 = tokens.LastIndexOf(letters[1]);
                if (i1 == 0)
                {   // N 47 12.345 E 11 23.456
                    latpart = tokens.GetRange(1, i2 - 1);
                    lonpart = tokens.GetRange(i2 + 1, tokens.Count - i2 - 1);
                }
                else if (i2 == tokens.Count - 1)
                {   // 47 12.345 N 11 23.456 E
                    latpart = tokens.GetRange(0, i1);
                    lonpart = tokens.GetRange(i1 + 1, i2 - i1 - 1);
                }
                else
                    return false;
                latletter = letters[0];
                lonletter = letters[1];
                if ("EWO".Contains(latletter) && "NS".Contains(lonletter))
                {
                    var p = latpart; latpart = lonpart; lonpart = p;
                    var l = latletter; latletter = lonletter; lonletter = l;
                }
                if (!"NS".Contains(latletter) || !"EWO".Contains(lonletter))
                    return false;
            }
            else if (letters.Count == 0 && tokens.Count % 2 == 0 && tokens.Count >= 2 && tokens.Count <= 6)
            {
                latpart = tokens.GetRange(0, tokens.Count / 2);
                lonpart = tokens.GetRange(tokens.Count / 2, tokens.Count / 2);
            }
            else
                return false;

            if (!TryDegrees(latpart, 90, out lat) || !TryDegrees(lonpart, 180, out lon))
                return false;
            if (latletter == "S") lat = -Math.Abs(lat);
            if (lonletter == "W") lon = -Math.Abs(lon);
            return true;
        }

        // 1 to 3 numbers: degrees [minutes [seconds]]; a single number beyond the degree range, or any single number
        // in the Magellan system, is DDMM.MMM
        private static bool TryDegrees(List<string> parts, double max, out double deg)
        {
            deg = 0;
            if (parts.Count < 1 || parts.Count > 3)
                return false;
            var v = parts.Select(p => double.Parse(p, US)).ToList();
            double sign = v[0] < 0 || parts[0].StartsWith("-") ? -1 : 1;
            v[0] = Math.Abs(v[0]);
            if (parts.Count == 1 && (v[0] > max || _system == eCoordinatesystem.Magellan && v[0] >= 100))
            {
                double d = Math.Floor(v[0] / 100);
                v = new List<double> { d, v[0] - d * 100 };
            }
            for (int i = 1; i < v.Count; i++)
            {
                if (v[i] < 0 || v[i] >= 60 || (i < v.Count - 1 && v[i] != Math.Floor(v[i])))
                    return false;
            }
            if (v.Count > 1 && v[0] != Math.Floor(v[0]))
                return false;
            deg = v[0] + (v.Count > 1 ? v[1] / 60 : 0) + (v.Count > 2 ? v[2] / 3600 : 0);
            if (deg > max)
                return false;
            deg *= sign;
            return true;
        }

        /// <summary>
        /// All numbers in the text (invariant culture, exponents allowed), e.g. the six lines of a world file.
        /// </summary>
        public static List<double> ParseNumbers(string text)
        {
            var list = new List<double>();
            if (string.IsNullOrEmpty(text))
                return list;
            foreach (Match m in Regex.Matches(text, @"[-+]?(\d+\.?\d*|\.\d+)([eE][-+]?\d+)?"))
            {
                double d;
                if (double.TryParse(m.Value, NumberStyles.Float, US, out d))
                    list.Add(d);
            }
            return list;
        }

        #endregion

        #region UTM (transverse Mercator series after Snyder, "Map Projections - A Working Manual")

        private const double A_WGS84 = 6378137.0, F_WGS84 = 1 / 298.257223563;
        private const double A_GRS80 = 6378137.0, F_GRS80 = 1 / 298.257222101;
        private const double K0 = 0.9996;

        private static int UtmZone(double lat, double lon)
        {
            int zone = (int)Math.Floor((lon + 180) / 6) + 1;
            if (zone > 60) zone = 60;
            if (lat >= 56 && lat < 64 && lon >= 3 && lon < 12) zone = 32;
            if (lat >= 72 && lat < 84 && lon >= 0 && lon < 42)
                zone = lon < 9 ? 31 : lon < 21 ? 33 : lon < 33 ? 35 : 37;
            return zone;
        }

        private static string Band(double lat)
        {
            const string bands = "CDEFGHJKLMNPQRSTUVWX";
            int i = (int)Math.Floor((lat + 80) / 8);
            return bands[Math.Min(19, Math.Max(0, i))].ToString();
        }

        private static void UtmForward(double lat, double lon, int zone, bool south, double a, double f, out double easting, out double northing)
        {
            double e2 = f * (2 - f), ep2 = e2 / (1 - e2);
            double phi = lat * Math.PI / 180;
            double lam0 = ((zone - 1) * 6 - 180 + 3) * Math.PI / 180;
            double N = a / Math.Sqrt(1 - e2 * Math.Sin(phi) * Math.Sin(phi));
            double T = Math.Tan(phi) * Math.Tan(phi);
            double C = ep2 * Math.Cos(phi) * Math.Cos(phi);
            double A = (lon * Math.PI / 180 - lam0) * Math.Cos(phi);
            double M = Meridian(phi, a, e2);
            easting = K0 * N * (A + (1 - T + C) * Math.Pow(A, 3) / 6 + (5 - 18 * T + T * T + 72 * C - 58 * ep2) * Math.Pow(A, 5) / 120) + 500000;
            northing = K0 * (M + N * Math.Tan(phi) * (A * A / 2 + (5 - T + 9 * C + 4 * C * C) * Math.Pow(A, 4) / 24
                                                      + (61 - 58 * T + T * T + 600 * C - 330 * ep2) * Math.Pow(A, 6) / 720));
            if (south)
                northing += 10000000;
        }

        private static double Meridian(double phi, double a, double e2)
        {
            double e4 = e2 * e2, e6 = e4 * e2;
            return a * ((1 - e2 / 4 - 3 * e4 / 64 - 5 * e6 / 256) * phi
                        - (3 * e2 / 8 + 3 * e4 / 32 + 45 * e6 / 1024) * Math.Sin(2 * phi)
                        + (15 * e4 / 256 + 45 * e6 / 1024) * Math.Sin(4 * phi)
                        - (35 * e6 / 3072) * Math.Sin(6 * phi));
        }

        private static void UtmInverse(double easting, double northing, int zone, bool south, double a, double f, out double lat, out double lon)
        {
            double e2 = f * (2 - f), ep2 = e2 / (1 - e2), e4 = e2 * e2, e6 = e4 * e2;
            double M = (northing - (south ? 10000000 : 0)) / K0;
            double mu = M / (a * (1 - e2 / 4 - 3 * e4 / 64 - 5 * e6 / 256));
            double e1 = (1 - Math.Sqrt(1 - e2)) / (1 + Math.Sqrt(1 - e2));
            double phi1 = mu + (3 * e1 / 2 - 27 * Math.Pow(e1, 3) / 32) * Math.Sin(2 * mu)
                             + (21 * e1 * e1 / 16 - 55 * Math.Pow(e1, 4) / 32) * Math.Sin(4 * mu)
                             + (151 * Math.Pow(e1, 3) / 96) * Math.Sin(6 * mu)
                             + (1097 * Math.Pow(e1, 4) / 512) * Math.Sin(8 * mu);
            double sin1 = Math.Sin(phi1), cos1 = Math.Cos(phi1), tan1 = Math.Tan(phi1);
            double C1 = ep2 * cos1 * cos1, T1 = tan1 * tan1;
            double N1 = a / Math.Sqrt(1 - e2 * sin1 * sin1);
            double R1 = a * (1 - e2) / Math.Pow(1 - e2 * sin1 * sin1, 1.5);
            double D = (easting - 500000) / (N1 * K0);
            double phi = phi1 - (N1 * tan1 / R1) * (D * D / 2 - (5 + 3 * T1 + 10 * C1 - 4 * C1 * C1 - 9 * ep2) * Math.Pow(D, 4) / 24
                                                   + (61 + 90 * T1 + 298 * C1 + 45 * T1 * T1 - 252 * ep2 - 3 * C1 * C1) * Math.Pow(D, 6) / 720);
            double lam = (D - (1 + 2 * T1 + C1) * Math.Pow(D, 3) / 6
                          + (5 - 2 * C1 + 28 * T1 - 3 * C1 * C1 + 8 * ep2 + 24 * T1 * T1) * Math.Pow(D, 5) / 120) / cos1;
            lat = phi * 180 / Math.PI;
            lon = (zone - 1) * 6 - 180 + 3 + lam * 180 / Math.PI;
        }

        #endregion
    }

    public static partial class Units
    {
        /// <summary>
        /// "lat,lon" with five decimals, invariant culture.
        /// </summary>
        public static string FormatLatLon5US(Coordinate coo)
        {
            return FormatDouble5US(coo.Latitude) + "," + FormatDouble5US(coo.Longitude);
        }
    }
}
