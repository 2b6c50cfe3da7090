/*
 * Turns latitude and longitude in degrees into display text and reads typed text back into a
 * Coordinate. The static _system, set through Init, is shared by both directions: it chooses the
 * output form in ToStringCoo and changes how some input is read. Geographic forms are formatted
 * here with Dm and Dms; the grid forms go through UtmZone, Band and Utm, which projects with
 * Proj4CSharp. TryParse tries the UTM pattern first and only then the geographic reading; both
 * reject text they cannot fully account for.
 */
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
        /// <summary>
        /// DDMMM until Init sets another. While parsing, it decides whether a UTM letter S means
        /// south and whether a lone number of 100 or more is read as DDMM.MMM.
        /// </summary>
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
            // Pixel coordinates are not geographic, so they skip every system and print as their
            // two raw values with at most one decimal.
            if (coo.Unit == eUnits.CoordinatePixel)
                return coo.Latitude.ToString("0.#", US) + " " + coo.Longitude.ToString("0.#", US);
            return ToStringCoo(coo.Latitude, coo.Longitude, _system);
        }

        internal static string ToStringCoo(double lat, double lon, eCoordinatesystem system)
        {
            // Signs become hemisphere letters, and the formats below print the absolute values, so
            // -47.2 shows as S 47.
            string ns = lat < 0 ? "S" : "N";
            string ew = lon < 0 ? "W" : "E";
            double alat = Math.Abs(lat), alon = Math.Abs(lon);
            switch (system)
            {
                case eCoordinatesystem.WGS84geoDecimal2:
                    return string.Format(US, "{0} {1:0.00000}° {2} {3:0.00000}°", ns, alat, ew, alon);

                case eCoordinatesystem.WGS84geoDecimal5:
                    // This is the only form that keeps signs on the numbers instead of letters.
                    return string.Format(US, "{0:0.00000} {1:0.00000}", lat, lon);

                case eCoordinatesystem.WGS84geoSex:
                    return ns + " " + Dms(alat, 2) + " " + ew + " " + Dms(alon, 3);

                case eCoordinatesystem.Magellan:
                    // Without separators, 47.2 N and 11.5 E give "4712.000N 01130.000E".
                    return Dm(alat, 2, "") + ns + " " + Dm(alon, 3, "") + ew;

                case eCoordinatesystem.WGS84utmZone:
                case eCoordinatesystem.WGS84utmdef:
                case eCoordinatesystem.ETRS89etrs2lhdef:
                case eCoordinatesystem.UTM317N:
                    return ToStringUtm(lat, lon, system);

                default:
                    // The same values give "N 47° 12.000' E 011° 30.000'".
                    return ns + " " + Dm(alat, 2, "° ") + "' " + ew + " " + Dm(alon, 3, "° ") + "'";
            }
        }

        // degrees and decimal minutes: "47° 12.345" (sep "° ") or "4712.345" (sep "")
        private static string Dm(double deg, int digits, string sep)
        {
            int d = (int)deg;
            double m = Math.Round((deg - d) * 60, 3);
            // Rounding to three decimals can reach 60: 47.999999 gives 59.99994, which rounds to
            // 60.000, so the result is carried to 48° 00.000.
            if (m >= 60) { d++; m = 0; }
            return d.ToString(new string('0', digits), US) + sep + m.ToString("00.000", US);
        }

        private static string Dms(double deg, int digits)
        {
            int d = (int)deg;
            double rest = (deg - d) * 60;
            int m = (int)rest;
            double s = Math.Round((rest - m) * 60, 1);
            // Seconds carry into minutes and then minutes into degrees. For example, 59.96 seconds
            // rounds to 60.0 and becomes 0 with one more minute.
            if (s >= 60) { s = 0; m++; }
            if (m >= 60) { m = 0; d++; }
            return d.ToString(new string('0', digits), US) + "° " + m.ToString("00", US) + "' " + s.ToString("00.0", US) + "\"";
        }

        private static string ToStringUtm(double lat, double lon, eCoordinatesystem system)
        {
            int zone = UtmZone(lat, lon);
            // Clamping keeps every position in zones 31 to 37. With south false, the northing is
            // always given for the northern hemisphere.
            if (system == eCoordinatesystem.UTM317N)
                zone = Math.Min(37, Math.Max(31, zone));
            bool south = lat < 0 && system != eCoordinatesystem.UTM317N;
            double e = lon, n = lat;
            // On entry e and n hold longitude and latitude in degrees. Utm overwrites them with
            // easting and northing in meters, which are then rounded to whole meters.
            Utm(zone, south, system == eCoordinatesystem.ETRS89etrs2lhdef, true, ref e, ref n);
            // Only WGS84utmZone writes the latitude band, for example "32T". The other UTM forms
            // write N or S.
            string z = zone.ToString(US) + (system == eCoordinatesystem.WGS84utmZone ? Band(lat) : (south ? "S" : "N"));
            string s = string.Format(US, "{0} {1:0} {2:0}", z, Math.Round(e), Math.Round(n));
            // The prefix lets TryParseUtm recognise the text and read it back on GRS80.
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
            // A band letter below N lies south. S is a northern band (32° to 40°), so it counts as
            // south only in the hemisphere forms or after an ETRS89/UTM prefix.
            bool south = letter == 'S' && hemisphereform || letter < 'N';
            double e = double.Parse(m.Groups[4].Value.Replace(',', '.'), US);
            double n = double.Parse(m.Groups[5].Value.Replace(',', '.'), US);
            bool grs80 = m.Groups[1].Value.Equals("ETRS89", StringComparison.OrdinalIgnoreCase) || _system == eCoordinatesystem.ETRS89etrs2lhdef;
            lon = e; lat = n;
            // If the projection rejects the values, the text is treated as not a coordinate
            // instead of throwing.
            try { Utm(zone, south, grs80, false, ref lon, ref lat); }
            catch (ArgumentException) { return false; }
            // A northing that lands outside the latitude range, or that yields NaN, means the
            // numbers were not a valid UTM position.
            return Math.Abs(lat) <= 90 && !double.IsNaN(lat) && !double.IsNaN(lon);
        }

        private static readonly Regex _token = new Regex(@"[NSEWO]|[-+]?\d+(?:\.\d+)?", RegexOptions.IgnoreCase);

        private static bool TryParseGeo(string text, out double lat, out double lon)
        {
            lat = lon = 0;
            var t = text.Trim();
            // commas: separators where a decimal point is used, else decimal commas between digits
            t = t.Contains('.') ? t.Replace(',', ' ') : Regex.Replace(t, @"(?<=\d),(?=\d)", ".").Replace(',', ' ');
            // Any character outside the hemisphere letters, digits, point, whitespace, sign and
            // degree, minute or second marks rejects the text. Other letters, such as a stray
            // word, therefore never become tokens.
            if (Regex.IsMatch(t, @"[^NSEWOnsewo0-9.\s°'""′″+\-]"))
                return false;

            // "N 47° 12.345' E 11° 23.456'" gives the tokens N, 47, 12.345, E, 11, 23.456; the
            // degree and minute marks are dropped.
            var tokens = _token.Matches(t).Cast<Match>().Select(x => x.Value.ToUpperInvariant()).ToList();
            var letters = tokens.Where(x => char.IsLetter(x[0])).ToList();
            List<string> latpart, lonpart;
            string latletter = null, lonletter = null;
            if (letters.Count == 2)
            {
                // i1 locates the first letter and i2 the last. The letters must either lead each
                // half or follow each half; anything else is refused.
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
                // Text written longitude first, such as "E 11 N 47", is swapped, so latpart always
                // ends up with N or S.
                if ("EWO".Contains(latletter) && "NS".Contains(lonletter))
                {
                    var p = latpart; latpart = lonpart; lonpart = p;
                    var l = latletter; latletter = lonletter; lonletter = l;
                }
                // O counts as east like E and keeps the longitude positive.
                if (!"NS".Contains(latletter) || !"EWO".Contains(lonletter))
                    return false;
            }
            else if (letters.Count == 0 && tokens.Count % 2 == 0 && tokens.Count >= 2 && tokens.Count <= 6)
            {
                // Without letters the numbers split in half: "47 12.345 11 23.456" gives latitude
                // 47 12.345 and longitude 11 23.456.
                latpart = tokens.GetRange(0, tokens.Count / 2);
                lonpart = tokens.GetRange(tokens.Count / 2, tokens.Count / 2);
            }
            else
                return false;

            if (!TryDegrees(latpart, 90, out lat) || !TryDegrees(lonpart, 180, out lon))
                return false;
            // The letter overrides the sign on the number, so both "S 47" and "S -47" give -47.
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
            // Checking the text as well catches "-0 30", where the parsed value -0 does not
            // compare below zero.
            double sign = v[0] < 0 || parts[0].StartsWith("-") ? -1 : 1;
            v[0] = Math.Abs(v[0]);
            // With latitude max 90, a lone 4712.345 becomes 47° and 12.345 minutes. In the
            // Magellan system, a value such as 100.5 is also split, into 1° 0.5'.
            if (parts.Count == 1 && (v[0] > max || _system == eCoordinatesystem.Magellan && v[0] >= 100))
            {
                double d = Math.Floor(v[0] / 100);
                v = new List<double> { d, v[0] - d * 100 };
            }
            for (int i = 1; i < v.Count; i++)
            {
                // Minutes and seconds must lie in 0 to under 60, and only the last number may have
                // a fraction.
                if (v[i] < 0 || v[i] >= 60 || (i < v.Count - 1 && v[i] != Math.Floor(v[i])))
                    return false;
            }
            if (v.Count > 1 && v[0] != Math.Floor(v[0]))
                return false;
            // For 47, 12 and 30, the result is 47 + 12/60 + 30/3600 = 47.208333.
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
            // This finds numbers such as "1.", ".5" and "-2.5e-3". A match that does not convert
            // is skipped instead of failing the whole list.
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

        private static int UtmZone(double lat, double lon)
        {
            // Six-degree zones from 180° W: a longitude of 11 gives floor(191/6) + 1 = 32.
            // Longitude 180 would give 61, which is capped to 60.
            int zone = (int)Math.Floor((lon + 180) / 6) + 1;
            if (zone > 60) zone = 60;
            // These are the UTM exceptions: the widened zone 32 off south-west Norway, and zones
            // 31, 33, 35 and 37 around Svalbard.
            if (lat >= 56 && lat < 64 && lon >= 3 && lon < 12) zone = 32;
            if (lat >= 72 && lat < 84 && lon >= 0 && lon < 42)
                zone = lon < 9 ? 31 : lon < 21 ? 33 : lon < 33 ? 35 : 37;
            return zone;
        }

        private static string Band(double lat)
        {
            const string bands = "CDEFGHJKLMNPQRSTUVWX";
            // Eight-degree bands from 80° S: latitude 47 gives floor(127/8) = 15, which is T.
            // Values beyond the table are clamped, so 84 gives X.
            int i = (int)Math.Floor((lat + 80) / 8);
            return bands[Math.Min(19, Math.Max(0, i))].ToString();
        }

        /// <summary>
        /// Geographic degrees (x = lon, y = lat) to UTM meters in the zone, or back, through the projection library.
        /// </summary>
        private static void Utm(int zone, bool south, bool grs80, bool forward, ref double x, ref double y)
        {
            string ellps = grs80 ? " +ellps=GRS80" : " +datum=WGS84";
            // Both projections are built anew on each call and share one ellipsoid or datum.
            var geo = Proj4CSharp.Proj4CSharp.ProjectionFactory("+proj=latlong" + ellps);
            var utm = Proj4CSharp.Proj4CSharp.ProjectionFactory("+proj=utm +zone=" + zone.ToString(US) + (south ? " +south" : "") + ellps);
            double f = Proj4CSharp.Proj4CSharp.DEG_TO_RAD;
            // Going forward, the degrees are turned to radians for the transform. Going back, the
            // meters pass as they are, and the result is turned from radians into degrees below.
            double[] xs = { forward ? x * f : x }, ys = { forward ? y * f : y }, zs = { 0 };
            (forward ? geo : utm).Transform(forward ? utm : geo, 1, 0, xs, ys, zs);
            x = forward ? xs[0] : xs[0] / f;
            y = forward ? ys[0] : ys[0] / f;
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
