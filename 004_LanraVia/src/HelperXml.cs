/*
 * Reads XElement attributes as strings or numbers, parsing numbers with the en-US culture so that
 * '.' is the decimal separator whatever the machine's locale. A missing element or attribute, or
 * unparsable text, gives "" or 0 rather than an exception.
 */
using System;
using System.Globalization;
using System.Xml.Linq;

namespace LanraVia
{
    public class HelperXml
    {
        #region hilfsfunktionen xml
        static CultureInfo ci = new CultureInfo("en-US"); // turns out for whichever reason that xml is only readable that way!

        internal static string XeAttribute(XElement xe, string attribute_name)
        {
            string result = "";
            try
            {
                if (xe != null && !string.IsNullOrEmpty(attribute_name))
                {
                    XAttribute attr = xe.Attribute(attribute_name);
                    if (attr != null)
                    {
                        result = attr.Value;
                    }
                }
            }
            catch (Exception)
            {
            }
            return result;
        }

        /// <summary>
        /// NumberStyles.Any also accepts thousands separators and a currency sign, so "1,234.5"
        /// reads as 1234.5.
        /// </summary>
        internal static double XeAttributeDouble(XElement xe, string attribute_name)
        {
            double d = 0;
            try
            {
                Double.TryParse(XeAttribute(xe, attribute_name), NumberStyles.Any, ci, out d);
            }
            catch (Exception)
            {
            }
            return d;
        }

        /// <summary>
        /// Int32.TryParse with NumberStyles.Any reads "3.0" as 3 but fails on "3.5", which then
        /// yields 0.
        /// </summary>
        internal static int XeAttributeInt(XElement xe, string attribute_name)
        {
            int d = 0;
            try
            {
                Int32.TryParse(XeAttribute(xe, attribute_name), NumberStyles.Any, ci, out d);
            }
            catch (Exception)
            {
            }
            return d;
        }
        #endregion
    }
}
