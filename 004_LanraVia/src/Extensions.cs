/*
 * Gives strings, byte arrays, flag ints, enums, dates and exceptions extension-call syntax. Some
 * methods carry their own small logic: ordinal case-insensitive comparisons, shortening,
 * proper-casing, Base64 checks, byte-pattern search and enum bit masks. The others pass their
 * arguments unchanged to HelperX or Units, so their results and error behaviour are whatever those
 * helpers do. The methods are static and keep no state.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using LanraVia.Geo;
using LanraVia.Localization;

namespace LanraVia
{
    /// <summary>
    /// Extension methods on strings, numbers, dates and enums; most hand on to their HelperX or Units twin.
    /// </summary>
    public static class Extensions
    {
        #region STRINGS

        /// <summary>
        /// A null on either side gives false instead of an exception. The ordinal ignore-case
        /// comparison applies no culture-specific casing rules.
        /// </summary>
        public static bool ContainsCaseInvariant(this string s, string value)
        {
            return s != null && value != null && s.IndexOf(value, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        public static bool StartsWithCaseInvariant(this string s, string value)
        {
            return s != null && value != null && s.StartsWith(value, StringComparison.OrdinalIgnoreCase);
        }

        public static bool EndsWithCaseInvariant(this string s, string value)
        {
            return s != null && value != null && s.EndsWith(value, StringComparison.OrdinalIgnoreCase);
        }

        public static bool EqualCaseInvariant(this string s, string value)
        {
            // Unlike the other comparisons here, two nulls count as equal and give true.
            return string.Equals(s, value, StringComparison.OrdinalIgnoreCase);
        }

        public static int IndexOfCaseInvariant(this string s, string value)
        {
            // A null on either side gives -1, the same result as text that is not found.
            return s == null || value == null ? -1 : s.IndexOf(value, StringComparison.OrdinalIgnoreCase);
        }

        public static bool IsNullOrEmpty(this string s)
        {
            return string.IsNullOrEmpty(s);
        }

        /// <summary>
        /// Shortens to maxlength characters; singleline joins the lines with blanks, dots ends a cut text with "...".
        /// </summary>
        public static string Ellipse(this string s, int maxlength, bool singleline, bool dots)
        {
            // Null and empty input come back unchanged.
            if (string.IsNullOrEmpty(s))
                return s;
            // Line breaks are joined and the text trimmed before the length test. For example,
            // "ab\r\ncd" becomes "ab cd", and maxlength is measured on that.
            if (singleline)
                s = s.Replace("\r\n", " ").Replace('\n', ' ').Replace('\r', ' ').Trim();
            if (s.Length <= maxlength)
                return s;
            // For example, 10 characters cut to maxlength 6 with dots give the first 3 characters
            // plus "...", which is exactly 6. When maxlength is 3 or less, the text is cut without
            // dots.
            if (dots && maxlength > 3)
                return s.Substring(0, maxlength - 3) + "...";
            return s.Substring(0, maxlength);
        }

        public static string HtmlLink(this string link, string name = null, bool always = false)
        {
            return HelperX.HtmlLink(link, name, always);
        }

        /// <summary>
        /// Plain text to html: line breaks become &lt;br&gt;.
        /// </summary>
        public static string ToHtml(this string s)
        {
            if (s == null)
                return null;
            // "\r\n" is replaced first so that one Windows line break becomes one <br>, not two.
            return s.Replace("\r\n", "<br>").Replace("\n", "<br>").Replace("\r", "<br>");
        }

        /// <summary>
        /// Each word starts upper case, the rest lower case; with underscore_to_blank "fast_food" gives "Fast Food".
        /// </summary>
        public static string ToProperCase(this string s, bool underscore_to_blank)
        {
            if (string.IsNullOrEmpty(s))
                return s;
            if (underscore_to_blank)
                s = s.Replace('_', ' ');
            var sb = new StringBuilder(s.Length);
            // start is true for the first character and after each blank or hyphen. For example,
            // "x-RAY beam" becomes "X-Ray Beam".
            bool start = true;
            foreach (char c in s)
            {
                sb.Append(start ? char.ToUpperInvariant(c) : char.ToLowerInvariant(c));
                start = char.IsWhiteSpace(c) || c == '-';
            }
            return sb.ToString();
        }

        public static bool IsWebUrl(this string s)
        {
            return !string.IsNullOrEmpty(s) && HelperX.IsWebFile(s);
        }

        public static string RemoveHtmlTags(this string s)
        {
            return HelperX.RemoveHtmlTags(s);
        }

        public static string TruncMaxLines(this string s, int maxlines)
        {
            return HelperX.TruncMaxLines(s, maxlines);
        }

        public static bool IsBase64(this string s)
        {
            // Base64 text always has a length that is a multiple of 4, so other lengths are
            // rejected without decoding.
            if (string.IsNullOrEmpty(s) || s.Length % 4 != 0)
                return false;
            // The buffer of s.Length bytes is larger than the decoded data can be (at most 3 bytes
            // per 4 characters). Invalid characters give false instead of an exception.
            return Convert.TryFromBase64String(s, new byte[s.Length], out _);
        }

        public static byte[] ArrayFromBase64String(this string s)
        {
            return Convert.FromBase64String(s);
        }

        public static string ArrayToBase64String(this byte[] bytes)
        {
            return Convert.ToBase64String(bytes);
        }

        public static string Base64Encode(this string plain)
        {
            // A null string encodes like an empty one and gives "".
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(plain ?? ""));
        }

        public static string Base64Decode(this string base64)
        {
            // Null or empty input gives "" without decoding.
            if (string.IsNullOrEmpty(base64))
                return "";
            return Encoding.UTF8.GetString(Convert.FromBase64String(base64));
        }

        public static T DeserialiseXmlString<T>(this string xml, out Exception exception)
        {
            return HelperX.DeserialiseXmlString<T>(xml, out exception);
        }

        public static string SerialiseXmlString<T>(this T data, out Exception exception)
        {
            return HelperX.SerialiseXmlString<T>(data, out exception);
        }

        /// <summary>
        /// All positions where pattern starts in bytes.
        /// </summary>
        public static IEnumerable<int> PatternAt(this byte[] bytes, byte[] pattern)
        {
            // The bound keeps every comparison inside bytes. Matches may overlap: bytes {1,1,1}
            // with pattern {1,1} yield 0 and 1. Positions are produced lazily while the caller
            // enumerates.
            for (int i = 0; i + pattern.Length <= bytes.Length; i++)
            {
                int k = 0;
                // Stops at the first differing byte, so k reaches pattern.Length only on a full
                // match.
                while (k < pattern.Length && bytes[i + k] == pattern[k])
                    k++;
                if (k == pattern.Length)
                    yield return i;
            }
        }

        #endregion

        #region FLAGS AND COLORS

        public static bool IsFlagSet(this int v, int flag)
        {
            return HelperX.IsFlagSet(v, flag);
        }

        public static bool IsFlagSet(this long v, long flag)
        {
            return HelperX.IsFlagSet(v, flag);
        }

        public static bool IsFlagNotSet(this int v, int flag)
        {
            return HelperX.IsFlagNotSet(v, flag);
        }

        /// <summary>
        /// Takes the int by reference, so the caller's variable is changed and must be a variable,
        /// not a value.
        /// </summary>
        public static void FlagSet(this ref int v, int flag, bool setflag = true)
        {
            HelperX.FlagSet(ref v, flag, setflag);
        }

        public static void FlagClear(this ref int v, int flag)
        {
            HelperX.FlagClear(ref v, flag);
        }

        public static byte Color2Alpha(this int color)
        {
            return HelperX.Color2Alpha(color);
        }

        /// <summary>
        /// The bit of an enum whose values count the bit positions.
        /// </summary>
        public static int GetBitmask(this Enum e)
        {
            // The enum value is the shift count. For example, a value of 13 gives 1 << 13 = 8192.
            return 1 << Convert.ToInt32(e, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Resource text "enum_TYPE_VALUE" of an enum value, or the value's name where there is none.
        /// </summary>
        public static string LocalizeEnum(this Enum e)
        {
            // The key is built from the enum type name and the value name, for example
            // "enum_eNaviOpts_NaviOpt_AvoidOW". A missing or empty resource falls back to the
            // value name.
            var text = AppResources.ResourceManager.GetString("enum_" + e.GetType().Name + "_" + e.ToString(), AppResources.Culture);
            return string.IsNullOrEmpty(text) ? e.ToString() : text;
        }

        #endregion

        #region NUMBERS, TIMES

        public static string FormatDouble5US(this double d)
        {
            return Units.FormatDouble5US(d);
        }

        public static string FormatDouble7US(this double d)
        {
            return Units.FormatDouble7US(d);
        }

        public static string ToStringDist(this double meter, bool no_unit, bool rounded, bool small_unit_only, bool more_decimals)
        {
            return Units.ToStringDist(meter, no_unit, rounded, small_unit_only, more_decimals);
        }

        public static string ToStringDuration(this TimeSpan span)
        {
            return Units.ToStringDuration(span);
        }

        public static string ToStringDateShort(this DateTime date)
        {
            return Units.ToStringDateShort(date);
        }

        /// <summary>
        /// True when the time lies at most span before now (a local time is compared with local now, UTC with UTC).
        /// </summary>
        public static bool NotOlderThen(this DateTime date, TimeSpan span)
        {
            // Utc times are compared with UtcNow; Local and Unspecified times are compared with
            // local Now.
            var now = date.Kind == DateTimeKind.Utc ? DateTime.UtcNow : DateTime.Now;
            // A time in the future gives a negative difference and so counts as not older. For
            // example, a time 10 minutes ago with a span of one hour gives true.
            return now - date <= span;
        }

        public static string CreateExeptionMessage(this Exception ex, bool incl_stacktrace = true, string title = null)
        {
            return HelperX.CreateExeptionMessage(ex, incl_stacktrace, title);
        }

        #endregion
    }
}
