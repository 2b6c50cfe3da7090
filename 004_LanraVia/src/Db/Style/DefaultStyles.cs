/*
 * Keeps two tables of mark styles keyed by StyleTypes: a built-in table filled by
 * InitDefaultStyles, and an optional user table that overrides it entry by entry. GetDefaultStyle
 * prefers the user entry, and ApplyDefaultStyle copies the chosen style onto a mark. CreateMark
 * builds a Waypoint, RouteWaypoint, Route or Track and styles it through the same path.
 * InitDefaultStyles must run before any lookup, because _defaults stays null until then. The
 * overloads that take only a mark derive the style type from the mark's datatype.
 */
using System.Collections.Generic;

namespace LanraVia.Db.Style
{
    public static class DefaultStyles
    {
        /// <summary>
        /// The numeric values are not in declaration order (RouteWpStyleGarminShp is 20 and sits
        /// between 11 and 12), so code must not treat them as a contiguous range.
        /// </summary>
        public enum StyleTypes
        {
            WaypointStyle = 1,
            PoiStyle = 2,
            SharedIconStyle =  3,
            SharedTracklogStyle = 4,
            TracklogStyle = 5,
            MobStyle = 6,
            MyLocationStyle = 7,
            RouteStyle = 8,
            ActiveRouteStyle = 9,
            RouteStartWpStyle = 10,
            RouteWpStyle = 11,
            RouteWpStyleGarminShp = 20,
            RouteDestinationWpStyle = 12,
            TrackStyle = 13,
            CursorStyle = 14,
            CalpointStyle = 15,
            HighlightStyle = 16,
            ER_Route = 17,
            ER_RouteStartpoint = 18,
            WeatherIcon = 19,
        };

        /// <summary>
        /// User overrides, where null means none. InitDefaultStyles replaces this table,
        /// ResetUserStyles clears it, and ChangeDefaultStyle creates it on first use.
        /// </summary>
        public static Dictionary<StyleTypes, IMarkStyle> UserStyles { get; private set; }

        /// <summary>
        /// Built-in styles. InitDefaultStyles adds one entry for each of the 20 StyleTypes values.
        /// </summary>
        private static Dictionary<StyleTypes, IMarkStyle> _defaults;

        /// <summary>
        /// Keeps the passed dictionary as UserStyles, even when it is null. Rebuilds the built-in
        /// table from scratch, so a second call discards the previous defaults. Add throws on a
        /// duplicate key, so each style type may be added only once below.
        /// </summary>
        public static void InitDefaultStyles(Dictionary<StyleTypes, IMarkStyle> usersettings)
        {
            UserStyles = usersettings;

            _defaults = new Dictionary<StyleTypes, IMarkStyle>();

            // Argb2Color takes alpha first, then red, green and blue, so 255,255,0,0 is opaque
            // red.
            _defaults.Add(StyleTypes.WaypointStyle, new MarkStyle() { Color1 = HelperX.Argb2Color(255, 255, 0, 0), Color2 = HelperX.Argb2Color(255, 255, 255, 255), Symbol = "g16a_square" });
            _defaults.Add(StyleTypes.PoiStyle, new MarkStyle() { Color1 = HelperX.Argb2Color(255, 100, 100, 255), Symbol = "g16a_flag" });
            _defaults.Add(StyleTypes.RouteWpStyle, new MarkStyle() { Color1 = HelperX.Argb2Color(255, 255, 0, 0), Symbol = "g16a_circle" });
            _defaults.Add(StyleTypes.RouteWpStyleGarminShp, new MarkStyle() { Color1 = HelperX.Argb2Color(255, 128, 128, 128), Symbol = "g16a_circle" });
            _defaults.Add(StyleTypes.RouteStartWpStyle, new MarkStyle() { Flagstyle = 1, Size1 = 300, Symbol = "fahne_gruen" });
            _defaults.Add(StyleTypes.RouteDestinationWpStyle, new MarkStyle() { Flagstyle = 1, Size1 = 300, Symbol = "fahne_ziel" });
            _defaults.Add(StyleTypes.RouteStyle, new MarkStyle() { Color1 = HelperX.Argb2Color(255, 0, 128, 0), Color2 = HelperX.Argb2Color(255, 255, 255, 255), Flagstyle = 16 });
            _defaults.Add(StyleTypes.ER_Route, new MarkStyle() { Color1 = HelperX.Argb2Color(255, 0, 160, 0), Color2 = HelperX.Argb2Color(255, 255, 255, 255), Size1 = 80, Size2 = 80, Flagstyle = 16 });
            _defaults.Add(StyleTypes.TrackStyle, new MarkStyle() { Color1 = HelperX.Argb2Color(255, 0, 0, 255), Color2 = HelperX.Argb2Color(255, 255, 255, 255), Flagstyle = 48 });
            // Alpha 60 out of 255 makes the active route largely see-through, unlike the opaque
            // colours around it.
            _defaults.Add(StyleTypes.ActiveRouteStyle, new MarkStyle() { Color1 = HelperX.Argb2Color(60, 0, 0, 255), Size1 = 400, Flagstyle = 18 });
            _defaults.Add(StyleTypes.TracklogStyle, new MarkStyle() { Color1 = HelperX.Argb2Color(255, 0, 0, 255), Color2 = HelperX.Argb2Color(255, 255, 255, 255), Flagstyle = 18 });
            _defaults.Add(StyleTypes.MobStyle, new MarkStyle() { Color1 = HelperX.Argb2Color(255, 255, 0, 0), Color2 = HelperX.Argb2Color(255, 250, 210, 0), Symbol = "g16a_square" });
            _defaults.Add(StyleTypes.MyLocationStyle, new MarkStyle() { Size1 = 600, Symbol = "arrow64_orange", Flagstyle = 3 });
            _defaults.Add(StyleTypes.ER_RouteStartpoint, new MarkStyle() { Size1 = 130, Symbol = "ermicon64", Flagstyle = 1 });
            _defaults.Add(StyleTypes.CursorStyle, new MarkStyle() { Size1 = 200, Symbol = "cursor", Flagstyle = 3 });
            _defaults.Add(StyleTypes.CalpointStyle, new MarkStyle() { Size1 = 200, Symbol = "calpoint", Flagstyle = 1 });
            _defaults.Add(StyleTypes.HighlightStyle, new MarkStyle() { Size1 = 300, Symbol = "highlight", Flagstyle = 3 });
            _defaults.Add(StyleTypes.SharedIconStyle, new MarkStyle() { Color1 = HelperX.Argb2Color(255, 255, 0, 0), Size1 = 200, Symbol = "g64_arrow2" });
            _defaults.Add(StyleTypes.SharedTracklogStyle, new MarkStyle() { Color1 = HelperX.Argb2Color(255, 255, 0, 0), Color2 = HelperX.Argb2Color(255, 255, 255, 255), Flagstyle = 18 });
            _defaults.Add(StyleTypes.WeatherIcon, new MarkStyle() { Color1 = HelperX.Argb2Color(255, 0, 0, 0), Color2 = HelperX.Argb2Color(255, 255, 255, 255), Size1 = 500, Size2 = 120, Flagstyle = 1 });
        }

        /// <summary>
        /// Drops every override so GetDefaultStyle falls back to the built-in table. _defaults
        /// itself is left as it is.
        /// </summary>
        public static void ResetUserStyles()
        {
            UserStyles = null;
        }

        /// <summary>
        /// Returns the user entry when one exists, else the built-in entry. The built-in lookup
        /// uses the indexer, so it throws if InitDefaultStyles has not run or the key is absent.
        /// </summary>
        public static IMarkStyle GetDefaultStyle(StyleTypes defaultstyletype)
        {
            if ((UserStyles != null) && (UserStyles.ContainsKey(defaultstyletype)))
                return UserStyles[defaultstyletype];

            return _defaults[defaultstyletype];
        }

        /// <summary>
        /// Does nothing before InitDefaultStyles or for a type with no built-in entry. This guards
        /// the indexer in GetDefaultStyle, and it also means a user override alone is not enough to
        /// style a mark.
        /// </summary>
        public static void ApplyDefaultStyle(StyleTypes defaultstyletype, IMark mark)
        {
            if (_defaults == null || !(_defaults.ContainsKey(defaultstyletype)))
                return;

            GetDefaultStyle(defaultstyletype).CopyStyleToMark(mark);
        }

        /// <summary>
        /// Maps the mark's datatype to a style type first: a Track mark gets TrackStyle, and an
        /// unmapped datatype gets WaypointStyle.
        /// </summary>
        public static void ApplyDefaultStyle(IMark mark)
        {
            ApplyDefaultStyle(FromDatatype(DbHelper.Datatype(mark)), mark);
        }


        /// <summary>
        /// Symbol of the route waypoint style, including any user override.
        /// </summary>
        public static string DefaultRwpSymbol { get { return GetDefaultStyle(StyleTypes.RouteWpStyle).Symbol; } }

        /// <summary>
        /// Stores a new MarkStyle built from the mark cast to IMarkStyle. It replaces any earlier
        /// override for that type and creates the override table on first use.
        /// </summary>
        public static void ChangeDefaultStyle(StyleTypes defaultstyletype, IMark markstyle)
        {
            if (UserStyles == null)
                UserStyles = new Dictionary<StyleTypes, IMarkStyle>();

            UserStyles[defaultstyletype] = new MarkStyle(markstyle as IMarkStyle);
        }

        /// <summary>
        /// Uses the same datatype mapping as ApplyDefaultStyle(IMark), so a route waypoint saves
        /// its style as the RouteWpStyle override.
        /// </summary>
        public static void ChangeDefaultStyle(IMark mark)
        {
            ChangeDefaultStyle(FromDatatype(DbHelper.Datatype(mark)), mark);
        }

        /// <summary>
        /// Only the style types listed below produce a mark. Any other type, such as CursorStyle or
        /// WeatherIcon, returns null and nothing is styled.
        /// </summary>
        public static IMark CreateMark(StyleTypes styletype)
        {
            IMark newmark;

            switch (styletype)
            {
                case StyleTypes.WaypointStyle:
                case StyleTypes.PoiStyle:
                case StyleTypes.SharedIconStyle:
                case StyleTypes.MobStyle: 
                    newmark = new Waypoint();
                    break;

                case StyleTypes.RouteStartWpStyle:
                case StyleTypes.RouteWpStyle:
                case StyleTypes.RouteDestinationWpStyle:
                case StyleTypes.RouteWpStyleGarminShp:
                    newmark = new RouteWaypoint();
                    break;

                case StyleTypes.RouteStyle:
                case StyleTypes.ActiveRouteStyle:
                    newmark = new Route();
                    break;

                case StyleTypes.SharedTracklogStyle:
                case StyleTypes.TracklogStyle:
                case StyleTypes.TrackStyle:
                    newmark = new Track();
                    break;

                default:
                    return null;
            }

            ApplyDefaultStyle(styletype, newmark);
            return newmark;
        }

        /// <summary>
        /// Datatypes not listed fall back to WaypointStyle, so a Map datatype, for example, is
        /// styled as a plain waypoint.
        /// </summary>
        private static StyleTypes FromDatatype(EnumsConsts.eDatatypes datatype)
        {
            switch (datatype)
            {
                case EnumsConsts.eDatatypes.Poi: return StyleTypes.PoiStyle;
                case EnumsConsts.eDatatypes.Waypoint: return StyleTypes.WaypointStyle;
                case EnumsConsts.eDatatypes.RouteWP: return StyleTypes.RouteWpStyle;
                case EnumsConsts.eDatatypes.Track: return StyleTypes.TrackStyle;
                case EnumsConsts.eDatatypes.Route: return StyleTypes.RouteStyle;
                default:
                    return StyleTypes.WaypointStyle;
            }
        }
    }
}
