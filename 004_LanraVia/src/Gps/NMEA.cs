/*
 * Reads NMEA 0183 position sentences into a waypoint: RMC (time, date, position, speed, course)
 * and GGA (time, position, altitude, fix quality), from any talker (GP, GN, ...). A sentence
 * whose checksum does not match, or that reports no fix, leaves the waypoint as it was.
 */
using System;
using System.Globalization;
using LanraVia.Db;

namespace LanraVia.Gps.NMEA
{
    public enum eStatus
    {
        no_fix,
        qvpos_ok,
    }

    public static class NMEA
    {
        const double KNOTS_TO_KMH = 1.852;

        /// <summary>
        /// Parses one sentence ("$" optional, "*hh" checksum) into the waypoint. A checksum that is
        /// given must match; without one the sentence is taken only when checksum_required is
        /// false. Returns qvpos_ok when the waypoint got a position.
        /// </summary>
        public static eStatus ParseWp(Waypoint wp, string nmea, bool checksum_required)
        {
            if (string.IsNullOrEmpty(nmea)) return eStatus.no_fix;
            var sentence = nmea.Trim();
            if (sentence.StartsWith("$")) sentence = sentence.Substring(1);
            int star = sentence.IndexOf('*');
            if (star >= 0)
            {
                if (star + 3 > sentence.Length || !int.TryParse(sentence.Substring(star + 1, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out int given))
                    return eStatus.no_fix;
                sentence = sentence.Substring(0, star);
                if (Checksum(sentence) != given) return eStatus.no_fix;
            }
            else if (checksum_required)
                return eStatus.no_fix;

            var f = sentence.Split(',');
            if (f[0].Length < 5) return eStatus.no_fix;
            switch (f[0].Substring(f[0].Length - 3))
            {
                case "RMC":
                    // hhmmss.ss,A/V,ddmm.mm,N/S,dddmm.mm,E/W,knots,course,ddmmyy
                    if (f.Length < 10 || f[2] != "A") return eStatus.no_fix;
                    if (!ParseLatLon(f[3], f[4], f[5], f[6], out double lat, out double lon)) return eStatus.no_fix;
                    wp.Lat = lat;
                    wp.Lon = lon;
                    wp.Speed = ToDouble(f[7]) * KNOTS_TO_KMH;
                    wp.Course = ToDouble(f[8]);
                    if (DateTime.TryParseExact(f[9] + SplitSeconds(f[1]), "ddMMyyHHmmss", CultureInfo.InvariantCulture,
                        DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out DateTime dt))
                        wp.Datetime = dt.AddSeconds(Fraction(f[1]));
                    return eStatus.qvpos_ok;

                case "GGA":
                    // hhmmss.ss,ddmm.mm,N/S,dddmm.mm,E/W,quality,satellites,hdop,altitude,M
                    if (f.Length < 10 || f[6] == "" || f[6] == "0") return eStatus.no_fix;
                    if (!ParseLatLon(f[2], f[3], f[4], f[5], out double glat, out double glon)) return eStatus.no_fix;
                    wp.Lat = glat;
                    wp.Lon = glon;
                    wp.Alt = ToDouble(f[9]);
                    // GGA has no date: the time is taken on the day of the waypoint, else today.
                    var day = wp.Datetime.Year > 1 ? wp.Datetime.Date : DateTime.UtcNow.Date;
                    if (DateTime.TryParseExact(SplitSeconds(f[1]), "HHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime t))
                        wp.Datetime = DateTime.SpecifyKind(day + t.TimeOfDay, DateTimeKind.Utc).AddSeconds(Fraction(f[1]));
                    return eStatus.qvpos_ok;
            }
            return eStatus.no_fix;
        }

        /// <summary>
        /// XOR of all characters between '$' and '*'.
        /// </summary>
        public static int Checksum(string sentence)
        {
            int cs = 0;
            foreach (char c in sentence) cs ^= c;
            return cs;
        }

        static bool ParseLatLon(string lat, string ns, string lon, string ew, out double latitude, out double longitude)
        {
            latitude = longitude = 0;
            if (lat.Length < 4 || lon.Length < 5) return false;
            latitude = DegreesMinutes(lat, 2);
            longitude = DegreesMinutes(lon, 3);
            if (ns == "S") latitude = -latitude;
            if (ew == "W") longitude = -longitude;
            return Math.Abs(latitude) <= 90 && Math.Abs(longitude) <= 180;
        }

        /// <summary>
        /// "4807.038" with 2 degree digits gives 48 + 7.038 / 60.
        /// </summary>
        static double DegreesMinutes(string value, int degreedigits)
        {
            return ToDouble(value.Substring(0, degreedigits)) + ToDouble(value.Substring(degreedigits)) / 60.0;
        }

        static string SplitSeconds(string time)
        {
            int dot = time.IndexOf('.');
            return dot < 0 ? time : time.Substring(0, dot);
        }

        static double Fraction(string time)
        {
            int dot = time.IndexOf('.');
            return dot < 0 ? 0 : ToDouble("0" + time.Substring(dot));
        }

        static double ToDouble(string s)
        {
            double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out double d);
            return d;
        }
    }
}
