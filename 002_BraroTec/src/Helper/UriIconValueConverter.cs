/*
 * Turns a string binding value into an ImageSource for one-way bindings. Web addresses load from
 * the URI, and any other string is treated as an icon name.
 */
using System;
using Xamarin.Forms;
using System.Globalization;

namespace BraroTec.Helper {
    public class UriIconValueConverter : IValueConverter {
        public object Convert( object value, Type targetType, 
            object parameter, CultureInfo culture ) {
            // Null, non-string and empty values give null.
            if( value != null ) {
                try{ 
                    var v=value as String;
                    if(!String.IsNullOrEmpty(v)) {
                        // The scheme test ignores case, so "HTTPS:" matches too.
                        if(v.StartsWith("http:",StringComparison.OrdinalIgnoreCase) || v.StartsWith("https:",StringComparison.OrdinalIgnoreCase)) {
                            return  ImageSource.FromUri(new Uri(v));
                        }
                        else {
                            return ImageSource.FromFile(HelperXF.IconFileName(v));
                        }
                    }
                }catch(Exception) {
                }
            }
            // Also reached when building the source throws, for instance on a malformed URI, since
            // the catch swallows it.
            return null;
        }

        public object ConvertBack(object value, Type targetType,
            object parameter, CultureInfo culture ) {
            throw new NotImplementedException();
        }

    }
}
