/*
 * Colours track points one by one and, when not rendering in an OpenGL context, cuts the track
 * into drawn pieces that each carry one SingleStyle colour. Create picks one colouring from the
 * mark's style flags and keeps one that is already built. Each colouring walks all points of all
 * input segments once in its constructor and stores one colour per point, in order, for GetColor1.
 * It appends a piece to Segments and its style to Styles, at the same index, whenever the colour
 * changes. MinMaxRangeColors derives the colour from a value's place between the track's minimum
 * and maximum, while SpecificColors asks the subclass for each point.
 */
using LanraVia.Geo;
using LanraVia.Cyterix;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanraVia.Db.Style
{
    public class SegmentColors
    {
        /// <summary>
        /// Flags are checked in the order altitude, speed, surface, so when several are set,
        /// altitude wins. Returns false and leaves segmentcolors null when none is set.
        /// </summary>
        public static bool Create(IMark mark, Segments segments, bool render_ogl_context, ref ISegmentColors segmentcolors)
        {
            if (segmentcolors != null)
            {
                return true;
            }
            var flags = (EnumsConsts.eFlagsStyle)(mark as IMarkStyle).Flagstyle;
            if (flags.HasFlag(EnumsConsts.eFlagsStyle.SegmentcolorsAltitude))
            {
                segmentcolors = new AltitudeColors(mark, segments, render_ogl_context);
                return true;
            }
            if (flags.HasFlag(EnumsConsts.eFlagsStyle.SegmentcolorsSpeed))
            {
                segmentcolors = new SpeedColors(mark, segments, render_ogl_context);
                return true;
            }
            if (flags.HasFlag(EnumsConsts.eFlagsStyle.SegmentcolorsSurface))
            {
                segmentcolors = new SurfaceColors(mark, segments, render_ogl_context);
                return true;
            }
            return false;
        }
    }

    public abstract class MinMaxRangeColors : ISegmentColors
    {
        public Segments Segments { get; private set; } = new Segments();
        public List<SingleStyle> Styles { get; private set; } = new List<SingleStyle>();
        private List<int> _colors;
        protected abstract float GetValue(IMarkPoint point);
        protected abstract float GetMin(Segments segments);
        protected abstract float GetMax(Segments segments);

        public MinMaxRangeColors(IMark mark, Segments segments, bool render_ogl_context)
        {
            // GetMin and GetMax run from this base constructor, before any subclass constructor
            // body, so overrides must rely only on their argument.
            var min = GetMin(segments);
            var max = GetMax(segments);
            var markstyle = mark as IMarkStyle;
            int? color1stpoint;
            int curcolor = 0;
            _colors = new List<int>();

            Segment newseg = null;
            SingleStyle newstyle = null;
            // setupnew starts an empty piece whose line width comes from the mark's Size1.
            // add_newstyle closes it with the given colour, adding to Styles and Segments together
            // so their indexes stay in step.
            Action setupnew = () => { newseg = new Segment(); newstyle = new SingleStyle() { Size = markstyle.Size1.StyleSizeToLinePixel(), Flagstyle = 0 }; };
            Action<int> add_newstyle = (int col) => { newstyle.Color = col; Styles.Add(newstyle); Segments.Add(newseg); };
            {
                // Set only once, so the colour run carries over from one input segment into the
                // next.
                color1stpoint = null;
                foreach (var seg in segments)
                {
                    //setup_render
                    setupnew();

                    foreach (var point in seg)
                    {
                        // Example: with altitudes from 100 to 300, a point at 200 gives
                        // (200-100)/200 = 0.5 and hue 225-112.5 = 112.5, while 100 gives hue 225
                        // and 300 gives hue 0. Rounding to two places allows at most 101 colours,
                        // so small value changes do not each start a new piece.
                        var colorpos = max > min ? (float)Math.Round((GetValue(point) - min) / (max - min), 2) : 0f;
                        curcolor = HelperX.Hsb2Color(225 - colorpos * 225, 1.0f, 1.0f); //colorpos *225 scales between 0 (red) and 225 (blue)
                        _colors.Add(curcolor);
                        if (color1stpoint == null)
                        {
                            color1stpoint = curcolor;
                        }
                        if (!render_ogl_context)
                        {
                            newseg.Add(point);
                            // The point whose colour changed has already ended the old piece and
                            // is added again as the first point of the new one, so the drawn line
                            // has no gap. The old piece takes the colour of its run.
                            if (curcolor != color1stpoint)
                            {
                                add_newstyle(color1stpoint.Value);
                                setupnew();
                                newseg.Add(point);//begin_new_segment also with current point;
                                color1stpoint = curcolor;
                            }
                        }
                    }
                    // Closes the last run of each input segment. In an OpenGL context no points
                    // were added and color1stpoint still holds the colour of the very first point,
                    // so each input segment gets one empty piece in that colour; per-point colours
                    // come from GetColor1.
                    add_newstyle(color1stpoint.Value);
                }
            }
        }
        /// <summary>
        /// pos counts points across all input segments in order, so the first point of the second
        /// segment follows the last point of the first.
        /// </summary>
        public virtual int GetColor1(int pos)
        {
            return _colors[pos];
        }
    }

    public class AltitudeColors : MinMaxRangeColors
    {
        public AltitudeColors(IMark mark, Segments segments, bool render_ogl_context) : base(mark, segments, render_ogl_context)
        {
        }
        protected override float GetMax(Segments segments)
        {
            // The highest and lowest altitude over all segments set the two ends of the colour
            // scale.
            return (float)segments.Max(s => s.Max(p => p.Alt));
        }

        protected override float GetMin(Segments segments)
        {
            return (float)segments.Min(s => s.Min(p => p.Alt));
        }

        protected override float GetValue(IMarkPoint point)
        {
            return (float)point.Alt;
        }
    }
    public class SpeedColors : MinMaxRangeColors
    {
        public SpeedColors(IMark mark, Segments segments, bool render_ogl_context) : base(mark, segments, render_ogl_context)
        {
        }
        protected override float GetMax(Segments segments)
        {
            return (float)segments.Max(s => s.Max(p => p.Speed));
        }

        protected override float GetMin(Segments segments)
        {
            return (float)segments.Min(s => s.Min(p => p.Speed));
        }

        protected override float GetValue(IMarkPoint point)
        {
            return (float)point.Speed;
        }
    }


    public abstract class SpecificColors : ISegmentColors
    {
        public Segments Segments { get; private set; } = new Segments();
        public List<SingleStyle> Styles { get; private set; } = new List<SingleStyle>();
        private List<int> _colors;
        /// <summary>
        /// Returns the colour for one point directly. The constructor below splits pieces exactly
        /// as MinMaxRangeColors does, wherever consecutive colours differ.
        /// </summary>
        public abstract int GetSpecificColor(IMarkPoint point);
        public int GetColor1(int pos)
        {
            return _colors[pos];
        }
        public SpecificColors(IMark mark, Segments segments, bool render_ogl_context)
        {
            {
                var markstyle = mark as IMarkStyle;
                int? color1stpoint;
                int curcolor = 0;
                _colors = new List<int>();

                Segment newseg = null;
                SingleStyle newstyle = null;
                Action setupnew = () => { newseg = new Segment(); newstyle = new SingleStyle() { Size = markstyle.Size1.StyleSizeToLinePixel(), Flagstyle = 0 }; };
                Action<int> add_newstyle = (int col) => { newstyle.Color = col; Styles.Add(newstyle); Segments.Add(newseg); };
                {
                    color1stpoint = null;
                    foreach (var seg in segments)
                    {
                        //setup_render
                        setupnew();

                        foreach (var point in seg)
                        {
                            curcolor = GetSpecificColor(point);
                            _colors.Add(curcolor);
                            if (color1stpoint == null)
                            {
                                color1stpoint = curcolor;
                            }
                            if (!render_ogl_context)
                            {
                                newseg.Add(point);
                                if (curcolor != color1stpoint)
                                {
                                    add_newstyle(color1stpoint.Value);
                                    setupnew();
                                    newseg.Add(point);//begin_new_segment also with current point;
                                    color1stpoint = curcolor;
                                }
                            }
                        }
                        add_newstyle(color1stpoint.Value);
                    }
                }
            }
        }
    }

    public class SurfaceColors : SpecificColors
    {
        public SurfaceColors(IMark mark, Segments segments, bool render_ogl_context) : base(mark, segments, render_ogl_context)
        {
        }

        public override int GetSpecificColor(IMarkPoint point)
        {
            // Expects every point to be a Trackpoint; TagsSurface.GetColor turns its Surface value
            // into a colour.
            return (int)LanraVia.Osm.TagsSurface.GetColor((point as Trackpoint).Surface);
        }
    }
}
