/*
 * Converts an info string for display. Text containing an <html> marker is stripped of tags,
 * flattened to one line and cleared of the localized online-info text, and the result is
 * optionally cut to MaxLines lines.
 */
using System;
using System.Linq;
using Xamarin.Forms;
using LanraVia;
using LanraVia.Localization;

namespace BraroTec.Helper
{
    class InfoValueConverter : IValueConverter
    {
        /// <summary>
        /// Zero or below disables truncation; set it before the converter is used in a binding.
        /// </summary>
        public int MaxLines;

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string s = value as string;

            if (!string.IsNullOrEmpty(s) && s.Contains("<html>"))
            {
                // information coming from OSM: show only the text (because it contains string "\n", which destroys listview item height!)
                s = s.RemoveHtmlTags();
                s = s.Replace("\n", " ");
                s = s.Replace(AppResources.MoreInfosOnline, "");
            }

            if (MaxLines > 0)
            {
                s = s.TruncMaxLines(MaxLines);
            }

            return s;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
