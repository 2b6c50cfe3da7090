using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace LanraVia.Geo
{
    /// <summary>
    /// Numbers, distances, speeds, altitudes, courses, times and sizes as text, in the unit system the settings hold
    /// (AppSettings.Units, handed in through Init), and back.
    /// </summary>
    public static partial class Units
    {
        /// <summary>
        /// Unit systems (stored as int in AppSettings.Units) and the units of a Coordinate or LocationArea.
        /// Metric and International are one system; latlon and deg_min are WGS84 degrees.
        /// Myanmar, like the US, keeps the imperial units.
        /// </summary>
        public enum eUnits
        {
            Metric = 0,
            International = Metric,
            American = 1,
            Myanmar = 2,
            CoordinateWgs84 = 3,
            CoordinatePixel = 4,
            latlon = CoordinateWgs84,
            deg_min = CoordinateWgs84,
        }

        /// <summary>
        /// Coordinate text formats (stored as int in AppSettings.Coordinatesystem); DDMMM is degrees and decimal minutes,
        /// the same as WGS84geoDegree.
        /// </summary>
        public enum eCoordinatesystem
        {
            DDMMM = 0,
            WGS84geoDegree = DDMMM,
            WGS84geoDecimal2 = 1,
            WGS84geoDecimal5 = 2,
            WGS84geoSex = 3,
            WGS84utmZone = 4,
            WGS84utmdef = 5,
            ETRS89etrs2lhdef = 6,
            UTM317N = 7,
            Magellan = 8,
        }

        public enum eSizeUnit
        {
            Auto,
            Bytes,
            KB,
            MB,
            GB,
        }

        private const double METER_PER_FOOT = 0.3048;
        private const double METER_PER_MILE = 1609.344;
        private static readonly CultureInfo US = CultureInfo.InvariantCulture;

        private static eUnits _units = eUnits.Metric;

        public static void Init(eUnits units)
        {
            _units = units;
        }

        private static bool IsImperial => _units == eUnits.American || _units == eUnits.Myanmar;

        public static string AltText => IsImperial ? "ft" : "m";
        public static string DistText => IsImperial ? "mi" : "km";
        public static string SpeedText => IsImperial ? "mph" : "km/h";
        private static string DistSmallText => IsImperial ? "ft" : "m";
        private static double MeterPerDistUnit => IsImperial ? METER_PER_MILE : 1000;
        private static double MeterPerSmallUnit => IsImperial ? METER_PER_FOOT : 1;

        #region numbers (invariant culture)

        public static string FormatDouble1US(double d) => d.ToString("F1", US);
        public static string FormatDouble2US(double d) => d.ToString("F2", US);
        public static string FormatDouble5US(double d) => d.ToString("F5", US);
        public static string FormatDouble7US(double d) => d.ToString("F7", US);

        private static readonly Regex _number = new Regex(@"[-+]?(\d+([.,]\d*)?|[.,]\d+)([eE][-+]?\d+)?");

        /// <summary>
        /// The first number in the text ("1234.5 m from MSL" gives 1234.5; a decimal comma counts as point), 0 where there is none.
        /// </summary>
        public static double StringToDouble(string s)
        {
            double d;
            return TryParseNumber(s, out d) ? d : 0;
        }

        public static int StringToInt(string s)
        {
            return (int)Math.Round(StringToDouble(s));
        }

        /// <summary>
        /// Date and time in invariant (US) form, taken as UTC; DateTime.MinValue where unreadable.
        /// </summary>
        public static DateTime StringToDateTime(string s)
        {
            DateTime dt;
            if (!string.IsNullOrEmpty(s) && DateTime.TryParse(s, US, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out dt))
                return dt;
            return DateTime.MinValue;
        }

        internal static bool TryParseNumber(string s, out double d)
        {
            d = 0;
            if (string.IsNullOrEmpty(s))
                return false;
            var m = _number.Match(s);
            return m.Success && double.TryParse(m.Value.Replace(',', '.'), NumberStyles.Float, US, out d);
        }

        public static string FormatSizeMem(long bytes, eSizeUnit unit = eSizeUnit.Auto)
        {
            if (unit == eSizeUnit.Auto)
            {
                if (bytes < 1024) unit = eSizeUnit.Bytes;
                else if (bytes < 1024L * 1024) unit = eSizeUnit.KB;
                else if (bytes < 1024L * 1024 * 1024) unit = eSizeUnit.MB;
                else unit = eSizeUnit.GB;
            }
            switch (unit)
            {
                case eSizeUnit.KB: return (bytes / 1024.0).ToString("0.#") + " KB";
                case eSizeUnit.MB: return (bytes / (1024.0 * 1024)).ToString("0.#") + " MB";
                case eSizeUnit.GB: return (bytes / (1024.0 * 1024 * 1024)).ToString("0.##") + " GB";
                default: return bytes + " B";
            }
        }

        #endregion

        #region altitude, speed, course

        public static string ToStringAlt(double meter, bool no_unit = false)
        {
            var s = (meter / MeterPerSmallUnit).ToString("0");
            return no_unit ? s : s + " " + AltText;
        }

        /// <summary>
        /// Altitude text back to meters: a number with "ft" is feet, with "m" meters, without a unit in the current system.
        /// </summary>
        public static bool ParseAlt(string text, out double meter)
        {
            meter = 0;
            double d;
            if (!TryParseNumber(text, out d))
                return false;
            bool feet = text.ContainsCaseInvariant("ft") || (IsImperial && !Regex.IsMatch(text, @"\d\s*m\b"));
            meter = feet ? d * METER_PER_FOOT : d;
            return true;
        }

        /// <summary>
        /// Speed given in km/h.
        /// </summary>
        public static string ToStringSpeed(double kmh, bool no_unit = false, bool one_decimal = false)
        {
            var v = IsImperial ? kmh * 1000 / METER_PER_MILE : kmh;
            var s = v.ToString(one_decimal ? "0.0" : "0");
            return no_unit ? s : s + " " + SpeedText;
        }

        public static string ToStringCourse(double degree)
        {
            HelperX.Fix360(ref degree);
            return degree.ToString("0") + "°";
        }

        /// <summary>
        /// Slope in percent, " 5%" to append to an altitude; empty for 0.
        /// </summary>
        public static string ToStringInclination(int percent)
        {
            return percent == 0 ? "" : " " + percent + "%";
        }

        private static readonly string[] _rose = { "N", "NE", "E", "SE", "S", "SW", "W", "NW" };

        #endregion

        #region distance

        /// <summary>
        /// Distance given in meters. Short ones in m (ft), longer in km (mi), the decimals shrinking as the value grows.
        /// no_unit: just the number, in km (mi), as axis labels under the caption DistText need;
        /// rounded: coarse values (10 m steps, at most one decimal) as for a scale bar or the next turn;
        /// small_unit_only: stays in m (ft); more_decimals: one more decimal.
        /// </summary>
        public static string ToStringDist(double meter, bool no_unit = false, bool rounded = false, bool small_unit_only = false, bool more_decimals = false)
        {
            if (no_unit)
                return (meter / MeterPerDistUnit).ToString(more_decimals ? "0.###" : "0.##");

            double big = meter / MeterPerDistUnit;
            if (small_unit_only || Math.Abs(big) < (IsImperial ? 0.1 : 1))
            {
                double small = meter / MeterPerSmallUnit;
                if (rounded && Math.Abs(small) >= 100)
                    small = Math.Round(small / 10) * 10;
                return small.ToString(more_decimals ? "0.0" : "0") + " " + DistSmallText;
            }

            string format;
            double abs = Math.Abs(big);
            if (rounded)
                format = abs < 10 ? "0.#" : "0";
            else
                format = abs < 10 ? "0.00" : abs < 100 ? "0.0" : "0";
            if (more_decimals)
                format += format == "0" ? ".0" : "0";
            return big.ToString(format) + " " + DistText;
        }

        /// <summary>
        /// Kilometers with two decimals, no unit (a roadbook trip meter).
        /// </summary>
        public static string ToStringDist00(double meter)
        {
            return (meter / 1000).ToString("0.00");
        }

        public static string ToStringDistCourse(double meter, double course)
        {
            return ToStringDist(meter) + " " + ToStringCourse(course);
        }

        /// <summary>
        /// Distance with the compass direction, "1.25 km NE".
        /// </summary>
        public static string ToStringDistCourseRose(double meter, double course)
        {
            HelperX.Fix360(ref course);
            int i = (int)Math.Round(course / 45) % 8;
            return ToStringDist(meter) + " " + _rose[i];
        }

        /// <summary>
        /// Distance for the voice ("300 meters", "1.5 kilometers"); unless exact it is rounded to what is worth saying
        /// (50 m or 100 ft steps, half km or mi above).
        /// </summary>
        public static string ToStringDistSpeech(double meter, bool exact)
        {
            double big = meter / MeterPerDistUnit;
            if (Math.Abs(big) < (IsImperial ? 0.25 : 1))
            {
                double small = meter / MeterPerSmallUnit;
                if (!exact)
                {
                    double step = IsImperial ? 100 : 50;
                    small = Math.Max(step, Math.Round(small / step) * step);
                }
                return small.ToString("0") + (IsImperial ? " feet" : " meters");
            }
            if (!exact)
                big = Math.Round(big * 2) / 2;
            var s = big.ToString(exact ? "0.0" : "0.#");
            return s + (IsImperial ? (s == "1" ? " mile" : " miles") : (s == "1" ? " kilometer" : " kilometers"));
        }

        /// <summary>
        /// Rounds a scale bar length (meters) down to 1, 2 or 5 times a power of ten in the displayed unit (m/km or ft/mi).
        /// </summary>
        public static double RoundScaleValue(double meter)
        {
            if (meter <= 0)
                return meter;
            double unit = IsImperial ? (meter < METER_PER_MILE ? METER_PER_FOOT : METER_PER_MILE) : 1;
            double v = meter / unit;
            double p = Math.Pow(10, Math.Floor(Math.Log10(v)));
            double f = v / p;
            double r = f >= 5 ? 5 : f >= 2 ? 2 : 1;
            return r * p * unit;
        }

        #endregion

        #region time

        public static string ToStringDuration(double seconds)
        {
            return ToStringDuration(TimeSpan.FromSeconds(seconds));
        }

        /// <summary>
        /// "45 s", "12 min", "2:05 h", "3 d 4 h".
        /// </summary>
        public static string ToStringDuration(TimeSpan span)
        {
            var neg = span < TimeSpan.Zero ? "-" : "";
            span = span.Duration();
            if (span.TotalMinutes < 1)
                return neg + span.Seconds + " s";
            if (span.TotalHours < 1)
                return neg + (int)span.TotalMinutes + " min";
            if (span.TotalDays < 1)
                return neg + span.Hours + ":" + span.Minutes.ToString("00") + " h";
            return neg + (int)span.TotalDays + " d " + span.Hours + " h";
        }

        /// <summary>
        /// Time since the (UTC) moment, "12 min ago".
        /// </summary>
        public static string ToStringAge(DateTime datetime)
        {
            if (datetime == DateTime.MinValue)
                return "";
            var utc = datetime.Kind == DateTimeKind.Local ? datetime.ToUniversalTime() : datetime;
            return ToStringDuration(DateTime.UtcNow - utc) + " ago";
        }

        /// <summary>
        /// Time only for today, else short date and time, in the current culture.
        /// </summary>
        public static string ToStringDateShort(DateTime datetime)
        {
            var now = datetime.Kind == DateTimeKind.Utc ? DateTime.UtcNow : DateTime.Now;
            return datetime.Date == now.Date ? datetime.ToString("t") : datetime.ToString("g");
        }

        #endregion
    }
}
