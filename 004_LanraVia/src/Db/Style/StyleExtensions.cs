/*
 * Turns a mark's stored style values (percent sizes, colors, symbol and flags) into SingleStyle
 * draw settings, and converts pixel and font sizes back to percent. The size helpers scale a
 * percent against three settable base values. The To...Style methods cast the mark to IMarkStyle,
 * use those helpers, and return null when a size or color they need is zero. The remaining methods
 * compare, copy, clear and default-fill style fields in place on the IMarkStyle they get.
 * SetDefaultStyle passes some unset colors on to DefaultStyles.ApplyDefaultStyle.
 */
using LanraVia.Cyterix;
using System.Drawing;

namespace LanraVia.Db.Style
{
    public static class StyleExtensions
    {
        //---------------------------< size conversions
        public static float SYMBOL100 { get; set; } = 32;
        /// <summary>
        /// Each base value is the pixel or font size that a style size of 100 maps to. The setters
        /// are public, so changing one rescales every later conversion in both directions.
        /// </summary>
        public static float LINE100 { get; set; } = 6;
        public static float FONT100 { get; set; } = 11;

        /// <summary>
        /// Worked example: a percent of 50 gives 50 * 32 / 100 = 16 pixels. The int is promoted to
        /// float, so the result is not truncated.
        /// </summary>
        public static float StyleSizeToSymbolPixel(this int percent)
        {
            return percent * SYMBOL100 / 100;
        }
        /// <summary>
        /// The cast truncates, so a round trip can drift. For example, 10 pixels gives 10 * 100 /
        /// 32 = 31.25, which becomes 31, and 31 maps back to 9.92 pixels.
        /// </summary>
        public static int SymbolPixelToStyleSize(this float pixel)
        {
            return (int)(pixel * 100 / SYMBOL100);
        }

        /// <summary>
        /// With the base value of 6, a percent of 150 gives a 9 pixel line.
        /// </summary>
        public static float StyleSizeToLinePixel(this int percent)
        {
            return percent * LINE100 / 100;
        }
        public static int LinePixelToStyleSize(this float pixel)
        {
            return (int)(pixel * 100 / LINE100);
        }
        /// <summary>
        /// With the base value of 11, a percent of 100 gives a font size of 11 and 50 gives 5.5.
        /// </summary>
        public static float StyleSizeToFont(this int percent)
        {
            return percent * FONT100 / 100;
        }
        public static int FontToStyleSize(this float fontsize)
        {
            return (int)(fontsize * 100 / FONT100);
        }

        //---------------------------< converts to SingleStyle with color and size
        public static SingleStyle ToInnerLineStyle(this IMark mark)
        {
            var s = mark as IMarkStyle;
            // Only Size1 and Color1 are needed here; Color2 may be zero.
            if (s.Size1 == 0 || s.Color1 == 0) return null;

            return new SingleStyle { Color = s.Color1, Size = s.Size1.StyleSizeToLinePixel(), Flagstyle = 0, Draworder = 100 };
        }
        //---------------------------<
        public static SingleStyle ToOutlineLineStyle(this IMark mark, float factor = 2)
        {
            var s = mark as IMarkStyle;
            // Color2 is the outline color. The width is the inner line width times factor, so
            // Size1 100 with the default factor gives 6 * 2 = 12 pixels. Draworder 99 is one below
            // the inner line's 100.
            if (s.Size1 == 0 || s.Color2 == 0) return null;

            return new SingleStyle { Color = s.Color2, Size = s.Size1.StyleSizeToLinePixel() * factor, Flagstyle = 0, Draworder = 99 };
        }
        //---------------------------<
        public static SingleStyle ToLineLabelStyle(this IMark mark)
        {
            var s = mark as IMarkStyle;
            // The label font comes from Size2, not Size1, so a zero Size2 yields no label even
            // when the line itself is drawn.
            if (s.Size2 == 0) return null;
            if (s.Flagstyle.IsFlagSet(2)) return null; // def by mark itself

            // Unlike ToLabelStyle, no Draworder is set here and Flagstyle is 4 instead of 2.
            return new SingleStyle
            {
                Color = HelperX.Rgb2Color(0, 0, 0),
                Color2 = HelperX.Rgb2Color(255, 255, 255),
                Size = s.Size2.StyleSizeToFont(),
                Size2 = 2,
                Flagstyle = 4
            };
        }
        //---------------------------<
        public static SingleStyle ToLabelStyle(this IMark mark, int draworder)
        {
            // Unlike ToLineLabelStyle, flag 2 of the mark is not checked here.
            var s = mark as IMarkStyle;
            if (s.Size2 == 0) return null;

            return new SingleStyle
            {
                Color = HelperX.Rgb2Color(0, 0, 0),
                Color2 = HelperX.Rgb2Color(255, 255, 255),
                Size = s.Size2.StyleSizeToFont(),
                Size2 = 2,
                Flagstyle = 2,
                Draworder = draworder
            };
        }
        //---------------------------<
        public static SingleStyle ToIconStyle(this IMark mark, int draworder, byte[] png_image)
        {
            var s = mark as IMarkStyle;
            // ImageSrc is the style key from GetStyleToString, so marks with identical style
            // values get the same source string.
            if (s.Size1 == 0) return null;

            return new SingleStyle
            {
                Size = s.Size1.StyleSizeToSymbolPixel(),
                Image = png_image,
                ImageSrc = s.GetStyleToString(),
                Flagstyle = 3,
                Draworder = draworder
            };
        }
        //---------------------------<
        public static SingleStyle ToIconStyle(this IMark mark, int draworder, object imagedata)
        {
            // Same as the byte-array overload, except that the image goes into ImageData instead
            // of Image.
            var s = mark as IMarkStyle;
            if (s.Size1 == 0) return null;

            return new SingleStyle
            {
                Size = s.Size1.StyleSizeToSymbolPixel(),
                ImageData = imagedata,
                ImageSrc = s.GetStyleToString(),
                Flagstyle = 3,
                Draworder = draworder
            };
        }

        //---------------------------< for easy compare
        public static string GetStyleToString(this IMarkStyle mark)
        {
            // Zero and empty fields are skipped, but Flagstyle is always appended. The X formats
            // give hex with a minimum width, so a Size1 of 100 appears as 64.
            string s = "";
            if (!string.IsNullOrEmpty(mark.Symbol)) HelperX.AddToString(ref s, "_", mark.Symbol);
            if (mark.Color1 != 0) HelperX.AddToString(ref s, "_", $"{mark.Color1:X4}");
            if (mark.Color2 != 0) HelperX.AddToString(ref s, "_", $"{mark.Color2:X4}");
            if (mark.Size1 != 0) HelperX.AddToString(ref s, "_", $"{mark.Size1:X2}");
            if (mark.Size2 != 0) HelperX.AddToString(ref s, "_", $"{mark.Size2:X2}");
            HelperX.AddToString(ref s, "_", $"{mark.Flagstyle:X2}");
            return s;
        }
        //---------------------------<
        public static void CopyStyleToMark(this IMarkStyle source, IMark destmark)
        {
            // The destination is cast to IMarkStyle; CopyStyleToStyle returns without changes if
            // the cast yields null.
            source.CopyStyleToStyle(destmark as IMarkStyle);
        }
        //---------------------------<
        public static void CopyStyleToStyle(this IMarkStyle source, IMarkStyle deststyle)
        {
            if (deststyle == null) return;

            deststyle.Color1 = source.Color1;
            deststyle.Color2 = source.Color2;
            deststyle.Size1 = source.Size1;
            deststyle.Size2 = source.Size2;
            deststyle.Symbol = source.Symbol;
            deststyle.Flagstyle = source.Flagstyle;
            // The destination receives source.MarkStyleEx.Clone rather than the source reference,
            // and a null stays null.
            deststyle.MarkStyleEx = source.MarkStyleEx == null ? null : source.MarkStyleEx.Clone;
        }
        //---------------------------<
        public static void ClearStyle(this IMarkStyle source) => new MarkStyle().CopyStyleToStyle(source);
        //---------------------------<
        public static bool IsEmpty(this IMarkStyle style)
        {
            // A style counts as empty if either the symbol is missing or Size1 is zero.
            return string.IsNullOrEmpty(style.Symbol) || style.Size1 == 0;
        }
        //---------------------------<
        public static bool IsSame(this IMarkStyle style, IMarkStyle otherstyle)
        {
            // Size2 and MarkStyleEx take no part in the comparison, so styles that differ only
            // there count as the same.
            return otherstyle != null && style.Color1 == otherstyle.Color1 && style.Color2 == otherstyle.Color2 &&
                   style.Size1 == otherstyle.Size1 && style.Symbol == otherstyle.Symbol && style.Flagstyle == otherstyle.Flagstyle;
        }

        //---------------------------< tests and applies values but only if flag 1 not set = individual 
        public static void SetDefaultStyle(this IMarkStyle markstyle, bool black_if_new)
        {
            // Sizes are filled before the flag 1 check, so even user-defined styles end up with
            // nonzero sizes.
            if (markstyle == null) return;

            // sizes
            if (markstyle.Size1 == 0) markstyle.Size1 = 100;
            if (markstyle.Size2 == 0) markstyle.Size2 = 100;

            // nothing to do if defined by user
            if (markstyle.Flagstyle.IsFlagSet(1)) return;

            // These are near-black and near-white, not pure black and white. Because Color1 is
            // compared with this black below, the black given to a new mark counts as unset once
            // the mark has an Id, and a later call replaces it. The white value takes no part in
            // the checks that follow.
            int black = HelperX.Argb2Color(255, 10, 10, 10);
            int white = HelperX.Argb2Color(255, 250, 250, 250);
            int yellow = HelperX.Argb2Color(255, 250, 210, 0);

            //------------------------------< new marks
            if (black_if_new && (markstyle as IMark).Id == 0)
            {
                markstyle.Color1 = black;
                markstyle.Color2 = yellow;
                // Returning here skips the defaults below. Further down, the else belongs to the
                // inner if: a waypoint or route waypoint with a symbol gets flag 1 so that later
                // calls leave it alone, while other marks with an unset Color1 get
                // DefaultStyles.ApplyDefaultStyle. Marks whose Color1 is already set are left
                // unchanged.
                return;
            }

            // individual styles for waypoints
            if (markstyle.Color1 == 0 || markstyle.Color1 == black || markstyle.Color1.Color2Alpha() == 0)
                if ((markstyle is Waypoint || markstyle is RouteWaypoint) && !string.IsNullOrEmpty(markstyle.Symbol))
                    markstyle.Flagstyle |= 1; // 1 flag 1 set individual colors
                else DefaultStyles.ApplyDefaultStyle(markstyle as IMark);

        }
        //---------------------------<
        public static void SetDefaultStyle_old(this IMarkStyle mark, bool black_if_new)
        {
            // Unlike SetDefaultStyle, flag 1 returns before the sizes are filled, so user-defined
            // styles keep zero sizes here.
            if (mark == null) return;
            // display parameters individually defined?
            if (mark.Flagstyle.IsFlagSet(1)) return;

            var datatype = (mark as IMark).Datatype();

            int black = HelperX.Argb2Color(255, 10, 10, 10);
            int white = HelperX.Argb2Color(255, 250, 250, 250);
            int yellow = HelperX.Argb2Color(255, 250, 210, 0);

            //------------------------------< new marks
            if (black_if_new && (mark as IMark).Id == 0)
            {
                // New marks do not return here; their sizes and symbol are still filled below.
                mark.Color1 = black;
                mark.Color2 = yellow;
            }
            //------------------------------< all other marks: use default colors for styles
            else if (mark.Color1 == 0 || mark.Color1 == black || mark.Color1.Color2Alpha() == 0)
            {
                // Datatypes not listed keep their Color1 unchanged.
                switch (datatype)
                {
                    case EnumsConsts.eDatatypes.Poi: mark.Color1 = HelperX.Argb2Color(255, 100, 100, 255); break;
                    case EnumsConsts.eDatatypes.Waypoint:
                    case EnumsConsts.eDatatypes.RouteWP: mark.Color1 = HelperX.Argb2Color(255, 255, 0, 0); break;
                    case EnumsConsts.eDatatypes.Route: mark.Color1 = HelperX.Argb2Color(255, 0, 255, 0); break;
                    case EnumsConsts.eDatatypes.Track: mark.Color1 = HelperX.Argb2Color(255, 0, 0, 255); break;
                }

                // Color2 is reset only inside the Color1 branch, and only when it is zero, white,
                // yellow or fully transparent.
                if (mark.Color2 == 0 || mark.Color2 == white || mark.Color2 == yellow || mark.Color2.Color2Alpha() == 0)
                {
                    // Route waypoints and POIs get a fully transparent Color2; all other datatypes
                    // get opaque white.
                    if (datatype == EnumsConsts.eDatatypes.RouteWP || datatype == EnumsConsts.eDatatypes.Poi)
                        mark.Color2 = HelperX.Argb2Color(0, 0, 0, 0);
                    else
                        mark.Color2 = HelperX.Argb2Color(255, 255, 255, 255);
                }
            }

            //------------------------------< size
            if (mark.Size1 == 0)
                mark.Size1 = 100;

            if (mark.Size2 == 0)
                mark.Size2 = 100;

            //------------------------------< symbol: all datatypes may have symbol
            if (string.IsNullOrEmpty(mark.Symbol))
            {
                // Only waypoints, route waypoints and POIs get a default symbol; routes and tracks
                // keep an empty one.
                switch (datatype)
                {
                    case EnumsConsts.eDatatypes.Waypoint:
                        mark.Symbol = "g16a_square";
                        break;
                    case EnumsConsts.eDatatypes.RouteWP:
                    case EnumsConsts.eDatatypes.Poi: mark.Symbol = datatype == EnumsConsts.eDatatypes.Poi ? "g16a_flag" : "g16a_circle";
                        break;
                }
            }
        }
    }
}
