/*
 * Converts between stored vector-map items (Poi, Line) and Waypoint objects, and builds display
 * names and label lookups from their newline-separated "key=value" labels. Poi.ToWP first asks
 * BuildNameFromLabel for a name and falls back to BuildNameFromTags on the Info text when the
 * label yields nothing. A render theme, when given, replaces the waypoint symbol with the style
 * icon. GetLabelK reads the values for a key prefix out of the same label format.
 */
using System;
using System.Linq;
using LanraVia.Db;
using LanraVia.Localization;
using LanraVia.Portal;

namespace LanraVia.Cyterix
{
    public static class CyterixHelper
    {
        /// <summary>
        /// Lat, Lon and Alt are cast to float, so any extra precision the waypoint carries is
        /// dropped.
        /// </summary>
        public static Poi ToPoi(this Waypoint wp, long id)
        {
            Poi poi = new Poi();
            poi.Id = id;
            poi.Label = wp.Name;
            poi.Info = wp.Info;
            poi.Lat = (float)wp.Lat;
            poi.Lon = (float)wp.Lon;
            poi.Alt = (float)wp.Alt;
            poi.Symbol = wp.Symbol;
            return poi;
        }

        /// <summary>
        /// A non-empty url_moreinfo becomes a single MoreInfosOnline=url tag merged into the Info
        /// by TagsList.ToInfo. Passing "" as the default name lets the check below spot an empty
        /// label; the name then comes from Info, or is "Poi" when Info is empty too.
        /// </summary>
        public static Waypoint ToWP(this Poi poi, string url_moreinfo, RenderThemeEx rendertheme = null)
        {
            string taglist = "";
            if (!string.IsNullOrEmpty(url_moreinfo))
                taglist = AppResources.MoreInfosOnline + "=" + url_moreinfo;

            Waypoint wp = new Waypoint();
            wp.Name = poi.BuildNameFromLabel("");
            wp.Info = new TagsList(taglist).ToInfo(poi.Info);
            wp.Lat = poi.Lat;
            wp.Lon = poi.Lon;
            wp.Alt = poi.Alt;
            wp.Symbol = poi.Symbol;
            if (wp.Name == "")
                wp.Name = poi.BuildNameFromTags(poi.Info, "Poi");
            if (rendertheme != null)
            { 
                // The icon bytes are stored as base64; a null icon keeps the Poi's own symbol.
                // Flagstyle becomes 1 only when a theme is given and a symbol results.
                wp.Symbol = rendertheme.GetStyleIconPoi(poi)?.ArrayToBase64String() ?? wp.Symbol; // a POI style of captions only has no icon
                if (!string.IsNullOrEmpty(wp.Symbol))
                    wp.Flagstyle = 1;
            }
            return wp;
        }

        /// <summary>
        /// Unlike the Poi overload, the waypoint sits at the line's first point and gets no
        /// altitude or symbol. The line needs at least one coordinate, since FirstPoint is null
        /// otherwise.
        /// </summary>
        public static Waypoint ToWP(this Line line, string taglist, string url_moreinfo)
        {
            if (!string.IsNullOrEmpty(url_moreinfo))
                HelperX.AddToString(ref taglist, ",", AppResources.MoreInfosOnline + "=" + url_moreinfo);

            Waypoint wp = new Waypoint();
            wp.Name = line.BuildNameFromLabel("Way");
            wp.Info = new TagsList(taglist).ToInfo("");
            wp.Lat = line.LatLons.FirstPoint.Lat;
            wp.Lon = line.LatLons.FirstPoint.Lon;
            return wp;
        }

        /// <summary>
        /// Each newline-separated entry adds the text after its "=", or the whole entry when it has
        /// no "=", through HelperX.AddToString with ", ". Entries with more than one "=" split into
        /// three or more parts and add nothing.
        /// </summary>
        public static string BuildNameFromLabel(this IVectorMapItem item, string default_when_empty = "No Name")
        {
            string name = "";
            if (!string.IsNullOrEmpty(item.Label))
            {
                foreach (string item1 in item.Label.Split(new char[] { '\n' }))
                {
                    string[] keyval = item1.Split('=');
                    if (keyval.Length == 2)
                        HelperX.AddToString(ref name, ", ", keyval[1]);
                    else if (keyval.Length == 1)
                        HelperX.AddToString(ref name, ", ", keyval[0]);
                }
            }
            if (string.IsNullOrEmpty(name))
                name = default_when_empty;
            return name;
        }

        /// <summary>
        /// Only tags is read: it is shortened by Ellipse to 20. Null or empty tags give
        /// default_when_empty.
        /// </summary>
        public static string BuildNameFromTags(this IVectorMapItem item, string tags, string default_when_empty = "No Name")
        {
            string name = "";
            if (!string.IsNullOrEmpty(tags))
            {
                name = tags.Ellipse(20, true, true);
            }
            if (string.IsNullOrEmpty(name))
                name = default_when_empty;
            return name;
        }

        /// <summary>
        /// Removes the label and its trailing comma, then widens commas to ", " and collapses
        /// double spaces once. Example: Label "Mill", Info "Mill,bakery,shop" gives "bakery, shop".
        /// Info must not be null.
        /// </summary>
        public static void ClearPoiInfo(this Cyterix.Poi poi)
        {
            poi.Info = poi.Info.Replace(poi.Label + ",", "");
            poi.Info = poi.Info.Replace(",", ", ");
            poi.Info = poi.Info.Replace("  ", " ");
        }

        public static string GetLabelK(this IVectorMapItem item, string k)
        {
            return GetLabelK(item.Label, k);
        }

        /// <summary>
        /// Empty labels give null; a label without "=" or an empty k returns the label whole.
        /// Otherwise each line that starts with k adds the text after its first "=", joined with "
        /// / ". Example: "e1=Gas\ne2=Store\ne1=Gas" with k "e" gives "Gas / Store". StartsWith
        /// matches prefixes, so k "e1" also picks up "e10=…". The duplicate check is a substring
        /// test, so "Gas" is skipped once "Gasthaus" is already in the result.
        /// </summary>
        public static string GetLabelK(string itemlabel, string k)
        {
            if (String.IsNullOrEmpty(itemlabel))
                return null;
            if (itemlabel.Contains("=") == false)
            {
                // old - direct poi's stored without element
                return itemlabel;
            }

            if (string.IsNullOrEmpty(k))
            {
                // new - we are in search box with a poi
                return itemlabel;
            }

            string[] labels = itemlabel.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);

            string concat = "";
            foreach (string iteml in labels) //(e1=Gas,e2=Store)
            {
                string compare = k;
                if (iteml.StartsWith(compare))
                {
                    int pos = iteml.IndexOf("=") + 1;
                    string keyvalue = iteml.Substring(pos);
                    if (!concat.Contains(keyvalue))
                    {
                        if (!string.IsNullOrEmpty(concat))
                            concat += " / ";
                        concat += keyvalue;
                    }
                }
            }
            return concat;
        }
    }
}
