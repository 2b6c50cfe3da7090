/*
 * Turns the points of a track or route into a 2D profile and maps it into a diagram part. The x
 * value is the point index, the distance or the elapsed seconds, and the y value is the altitude
 * or the speed. CreateCurve walks all points once and fills _graphPoints, the padded ranges, _y0,
 * the y number format and the axis titles. Every other method only reads that state, and changing
 * ModeX, ModeY or YStart0 rebuilds it. On each call the scales are worked out from the part's
 * Width and Height: UI x = x·Width/xRange and UI y = (y − _y0)·Height/yRange. Axis ticks come from
 * a 1-2-5 step chooser, and cursor lookups interpolate linearly between neighbouring points.
 */
using System;
using System.Collections.Generic;
using System.Numerics;
using LanraVia.Db;
using LanraVia.Geo;
using LanraVia.Localization;

namespace LanraVia.Xy
{
    public class Curve
    {
        /// <summary>
        /// Source track or route; CreateCurve enumerates it segment by segment, and the lookup
        /// methods read single points from it by index for their coordinates.
        /// </summary>
        private Segments _segments;
        /// <summary>
        /// Row 0 holds x and row 1 holds y in data units, with one column per point in enumeration
        /// order.
        /// </summary>
        private double[,] _graphPoints;
        private string _formatY;
        private XAxisMode _modeX;
        private YAxisMode _modeY;
        /// <summary>
        /// Time of the first point, which is x = 0 in both time modes.
        /// </summary>
        private DateTime _t0;
        /// <summary>
        /// Bottom of the padded y range; it is subtracted from y before scaling, so the lowest
        /// value maps to UI y 0.
        /// </summary>
        private double _y0;
        private double _minX;
        private double _minY;
        private double _maxX;
        private double _maxY;
        private bool _yStarts0;
        private string _labelX;
        private string _labelY;

        public IMark Mark { get; private set; }

        /// <summary>
        /// Recomputes the UI position of an existing cursor from its stored data X and Y, for
        /// example after the graph part changed size. A cursor with X and Y both zero counts as
        /// unset and is left untouched.
        /// </summary>
        public void UpdateCursor(ref CurvePointInfo cursor, DiagramPart graph)
        {
            if ((cursor.X == 0) && (cursor.Y == 0)) return;

            // With Height 200 and a padded y range of 100..150 the scale is 4, so Y = 125 maps to
            // UiY = 100; UiY grows with Y.
            double scale = graph.Height / (_maxY - _minY);
            double scale_x = graph.Width / (_maxX - _minX);

            cursor.UiY = (cursor.Y - _y0) * scale;
            // x is scaled without subtracting _minX, so UI position 0 stands for x = 0, which is
            // where every mode places the first point.
            cursor.UiX = cursor.X * scale_x;
            cursor.Ok = true;
        }

        /// <summary>
        /// Builds the info for the point at index without interpolating; index must lie within
        /// 0..count-1, and Pos1 is the index itself.
        /// </summary>
        public CurvePointInfo GetCurvePointInfoIndex(int index, DiagramPart graph)
        {
            CurvePointInfo info = new CurvePointInfo();
            info.Pos1 = index;
            double scale = graph.Height / (_maxY - _minY);
            double scale_x = graph.Width / (_maxX - _minX);

            info.X = _graphPoints[0, index];
            info.UiX = info.X * scale_x;
            info.Y = _graphPoints[1, index];
            info.UiY = (info.Y - _y0) * scale;
            info.Coordinate = _segments.GetPoint(index).Coordinate;
            info.LabelX = FormatX(info.X, false);
            info.LabelY = FormatY(info.Y, false);
            info.Ok = true;

            return info;
        }

        /// <summary>
        /// Maps a horizontal UI position back to data X, finds the first point whose x exceeds it,
        /// and interpolates y, lat, lon and alt between that point and the previous one. If no
        /// point lies beyond X (X at or past the last x, or fewer than two points), the info comes
        /// back with Ok false and default fields.
        /// </summary>
        public CurvePointInfo GetCurvePointInfo(double uix, DiagramPart graph)
        {
            CurvePointInfo info = new CurvePointInfo();
            double scale = graph.Height / (_maxY - _minY);
            double scale_x = graph.Width / (_maxX - _minX);

            info.X = uix / scale_x;
            info.UiX = uix;

            int count = _graphPoints.GetLength(1);
            for (int i = 1; i < count; i++)
            {
                // For nondecreasing x the previous point satisfies x[i-1] <= X < x[i], so the
                // divisor below is positive.
                if (_graphPoints[0, i] > info.X)
                {
                    // Example: x[i-1] = 100, x[i] = 200 and X = 130 give f = 0.3, so y, lat, lon
                    // and alt each move 30% of the way toward point i.
                    double f = (info.X - _graphPoints[0, i - 1]) / (_graphPoints[0, i] - _graphPoints[0, i - 1]);
                    info.Y = _graphPoints[1, i - 1] + (_graphPoints[1, i] - _graphPoints[1, i - 1])* f;
                    info.UiY = (info.Y - _y0) * scale;

                    IMarkPoint p0 = _segments.GetPoint(i - 1);
                    IMarkPoint p1 = _segments.GetPoint(i);

                    double lat = p0.Lat + (p1.Lat - p0.Lat) * f;
                    double lon = p0.Lon + (p1.Lon - p0.Lon) * f;
                    double alt = p0.Alt + (p1.Alt - p0.Alt) * f;
                    // Only the position is interpolated; the other Coordinate arguments are zero
                    // or a default DateTime.
                    info.Coordinate = new Coordinate(lat, lon, alt, 0, 0, new DateTime(), 0, 0, 0);

                    info.LabelX = FormatX(info.X, false);
                    info.LabelY = FormatY(info.Y, false);

                    // Pos1 names the nearer neighbour: f = 0.3 picks i-1, and f = 0.5 or more
                    // picks i.
                    if(f < 0.5)
                    {
                        info.Pos1 = i - 1;
                    }
                    else
                    {
                        info.Pos1 = i;
                    }

                    info.Ok = true;
                    break;
                }
            }

            return info;
        }
        
        /// <summary>
        /// Returns a new 2×count array of every point in graph-part UI units, using the same
        /// mapping as the cursor methods; _graphPoints is left as it is.
        /// </summary>
        public double[,] GetCurvePoints(DiagramPart graph)
        {
            double scale_x = graph.Width / (_maxX - _minX);
            double scale_y = graph.Height / (_maxY - _minY);
            int count = _graphPoints.GetLength(1);

            double[,] p = new double[2, count];
            for (int i = 0; i < count; i++)
            {
                p[0, i] = _graphPoints[0, i] * scale_x;
                p[1, i] = (_graphPoints[1, i] - _y0) * scale_y;
            }

            return p;
        }

        /// <summary>
        /// Packs the curve into a Segment of Trackpoints for drawing code that works with map
        /// points. Each point keeps the other fields of its source (through Clone, or through its
        /// Coordinate for non-Trackpoints), but Lat carries the UI y and Lon the UI x.
        /// </summary>
        public Segment GetCurveSegment(DiagramPart graph)
        {
            double scale_x = graph.Width / (_maxX - _minX);
            double scale_y = graph.Height / (_maxY - _minY);
            int count = _graphPoints.GetLength(1);

            Segment seg = new Segment();

            for (int i = 0; i < count; i++)
            {
                IMarkPoint o = _segments.GetPoint(i);
                Trackpoint p = (o is Trackpoint) ? ((o as Trackpoint).Clone as Trackpoint) : new Trackpoint() { Coordinate = o.Coordinate };
                p.Lat = (_graphPoints[1, i] - _y0) * scale_y;
                p.Lon = _graphPoints[0, i] * scale_x;
                seg.Add(p);
            }

            return seg;
        }

        /// <summary>
        /// Returns the x-axis title first (IsDescription set, UIPos 0), then ticks at multiples of
        /// a rounded step. The first tick is at or below _minX and the last at or above _maxX, so
        /// ticks may lie up to one step outside the part.
        /// </summary>
        public List<AxisLabel> GetLabelsX(DiagramPart xaxis)
        {
            List<AxisLabel> labels = new List<AxisLabel>();
            labels.Add(new AxisLabel() { Label = _labelX, IsDescription = true });

            double range_x = _maxX - _minX;
            // Aims for about one label per 150 units of width, plus one.
            float targetStepCount = (float)(xaxis.Width / 150.0 + 1);

            float factor_render = 1;
            // Time values are seconds. The step is chosen in seconds below 4 minutes, in minutes
            // below 4 hours and in hours above that, so ticks fall on whole minutes or hours.
            // Example: width 600 gives a target of 5. A 3600 s range is 60 minutes, 60/5 = 12
            // rounds to a step of 10, and times 60 that is 600 s, giving ticks at 0, 600, ...,
            // 3600.
            if ((_modeX== XAxisMode.Time) || (_modeX == XAxisMode.Duratation))
            {
                if (range_x < 4 * 60)
                    factor_render = 1;
                else if (range_x < 240 * 60)
                    factor_render = 60;
                else
                    factor_render = 3600;                
            }
            float stepSize = CalculateStepSize((float)range_x / factor_render, targetStepCount) * factor_render;
            // The int cast truncates toward zero, so for a negative minimum the multiple can land
            // above _minX, and the check steps it back down: with step 10 and min −13, −10 becomes
            // −20.
            float minLabelX = ((int)(_minX / stepSize)) * stepSize;
            if (minLabelX > _minX)
                minLabelX -= stepSize;
            float maxLabelX = ((int)(_maxX / stepSize)) * stepSize;
            if (maxLabelX < _maxX)
                maxLabelX += stepSize;

            double scaleX = xaxis.Width / range_x;

            for (float v = minLabelX; v <= maxLabelX; v += stepSize)
            {
                // Like the curve, tick positions are v times the scale with no _minX offset.
                labels.Add(new AxisLabel() {UIPos = v * scaleX, Label = FormatX(v, true) });
            }

            return labels;
        }

        /// <summary>
        /// Same scheme as GetLabelsX for the y axis, with three differences: no time rounding,
        /// about one label per 60 units of height, and positions offset by _y0. A tick below _y0
        /// therefore gets a negative UIPos.
        /// </summary>
        public List<AxisLabel> GetLabelsY(DiagramPart yaxis)
        {
            List<AxisLabel> labels = new List<AxisLabel>();
            labels.Add(new AxisLabel() { Label = _labelY, IsDescription = true });

            double range_y = _maxY - _minY;
            float targetStepCount = (float)(yaxis.Height / 60 + 1);
            float stepSize = CalculateStepSize((float)range_y, targetStepCount); 
            float minLabelY = ((int)(_minY / stepSize)) * stepSize;
            if (minLabelY > _minY)
                minLabelY -= stepSize;
            float maxLabelY = ((int)(_maxY / stepSize)) * stepSize;
            if (maxLabelY < _maxY)
                maxLabelY += stepSize;

            double scaleY = yaxis.Height / range_y;
            for (float v = minLabelY; v <= maxLabelY; v += stepSize)
            {
                labels.Add(new AxisLabel() { UIPos = (v - _y0) * scaleY, Label = FormatY(v, true) });
            }

            return labels;
        }

        /// <summary>
        /// Setting ModeX, ModeY or YStart0 rebuilds points, ranges, format and titles at once
        /// through CreateCurve.
        /// </summary>
        public XAxisMode ModeX {
            get => _modeX;
            set
            {
                _modeX = value;
                CreateCurve();
            }
        }
        public YAxisMode ModeY {
            get => _modeY;
            set
            {
                _modeY = value;
                CreateCurve();
            } 
        }
        public bool YStart0 { 
            get => _yStarts0;
            set
            {
                _yStarts0 = value;
                CreateCurve();
            } 
        }
        
        /// <summary>
        /// Takes its points from the track, and Mark is the Clone of the track's mark with Size1
        /// set to 20. For a null track it returns early, leaving Mark, _segments and _graphPoints
        /// null.
        /// </summary>
        public Curve(TrackEx trackex, XAxisMode modex, YAxisMode modey, bool ystars0)
        {
            if(trackex == null)
            {
                return;
            }
            Mark = trackex.Mark.Clone;
            (Mark as IMarkStyle).Size1 = 20;
            _segments = trackex.Track;

            _modeX = modex;
            _modeY = modey;
            _yStarts0 = ystars0;

            CreateCurve();
        }

        /// <summary>
        /// Same as the track constructor, but reads the route's Track.
        /// </summary>
        public Curve(RouteEx routex, XAxisMode modex, YAxisMode modey, bool ystars0)
        {
            if (routex == null)
            {
                return;
            }
            Mark = routex.Mark.Clone;
            (Mark as IMarkStyle).Size1 = 20;
            _segments = routex.Track;

            _modeX = modex;
            _modeY = modey;
            _yStarts0 = ystars0;

            CreateCurve();
        }

        /// <summary>
        /// Records one (x, y) column for each point of each segment in order while tracking the
        /// extremes. It then pads the ranges, fixes _y0, picks the y format and sets both titles.
        /// _graphPoints is sized from CountPoints, so enumeration must yield exactly that many
        /// points.
        /// </summary>
        private void CreateCurve()
        {
            Segments track = _segments;
            double x = 0;
            double y = 0;
            double acc = 0;
            _t0 = new DateTime();
            // The extremes start inverted so that the first point sets both min and max.
            _minX = double.MaxValue;
            _minY = double.MaxValue;
            _maxX = double.MinValue;
            _maxY = double.MinValue;

            int count = track.CountPoints;
            _graphPoints = new double[2, count];


            int n = 0;
            IMarkPoint last = null;
            foreach (Segment seg in track)
            {
                foreach (IMarkPoint pt in seg)
                {

                    switch (_modeX)
                    {
                        case XAxisMode.Point:
                            x = n;
                            break;

                        case XAxisMode.Distance:
                            // Distance accumulates from the previous point even across segment
                            // boundaries, so the gap between two segments adds its length.
                            if (n == 0)
                                acc = 0;
                            else
                            {
                                double d = Calculations.CalcDistanceMeter(last.Coordinate, pt.Coordinate);
                                acc += d;
                            }
                            x = acc;
                            break;

                        case XAxisMode.Time:
                        // Both time modes use seconds since the first point; they differ only in
                        // FormatX and the title.
                        case XAxisMode.Duratation:
                            if (n == 0)
                                _t0 = pt.Datetime;
                            x = (pt.Datetime - _t0).TotalSeconds;
                            break;
                    }

                    switch (_modeY)
                    {
                        case YAxisMode.Altitude:
                            y = pt.Alt;
                            break;
                        case YAxisMode.Speed:
                            y = pt.Speed;
                            break;
                    }

                    if (x > _maxX) _maxX = x;
                    if (x < _minX) _minX = x;
                    if (y > _maxY) _maxY = y;
                    if (y < _minY) _minY = y;

                    _graphPoints[0, n] = x;
                    _graphPoints[1, n] = y;
                    n++;
                    last = pt;
                }
            }

            // A zero x range, for example a single point at x = 0, becomes 0..5 so the x scale
            // stays finite.
            if (_maxX - _minX == 0)
            {
                _maxX = 5;
            }

            // A flat y range becomes min−1..max+2. Otherwise 3% of the range is added on each
            // side, so 100..150 becomes 98.5..151.5.
            if (_maxY == _minY)
            {
                _minY--;
                _maxY += 2;
            }
            else
            {
                var del_y = (_maxY - _minY) * 0.03;
                _maxY += del_y;
                _minY -= del_y;
            }

            // YStart0 pulls the axis down to 0 only when all data is positive; a negative minimum
            // stays where it is.
            if(_yStarts0 && _minY > 0)
            {
                _minY = 0;
            }
            _y0 = _minY;

            // Fewer decimals as the range grows: two decimals below 10, one below 100, none above
            // that.
            var d_y = (_maxY - _minY);
            if (d_y < 10)
                _formatY = "0.00";
            else if(d_y < 100)
                _formatY = "0.0";
            else
                _formatY = "0";


            switch (_modeX)
            {
                case XAxisMode.Point:
                    _labelX = "Point";
                    break;

                case XAxisMode.Distance:
                    _labelX = AppResources.NaviDistance + " " + Units.DistText;
                    break;

                case XAxisMode.Time:
                    _labelX = AppResources.ParameterTime;
                    break;

                case XAxisMode.Duratation:
                    _labelX = AppResources.TextDuration + " hh:mm";
                    break;
            }

            switch (_modeY)
            {
                case YAxisMode.Altitude:
                    _labelY = AppResources.ParameterAlt + Environment.NewLine + Units.AltText;
                    break;

                case YAxisMode.Speed:
                    _labelY = AppResources.ParameterSpeed + "\n" + Units.SpeedText;
                    break;
            }
        }

        /// <summary>
        /// Formats x by mode. The index is shown as an integer, and distance goes through Units
        /// with no_unit passed on. Time is the clock time of _t0 plus the value. Duratation is
        /// elapsed time on an empty date, so 5400 s shows 01:30. Any other mode gives an empty
        /// string.
        /// </summary>
        private string FormatX(double value, bool no_unit)
        {
            switch (_modeX)
            {
                case XAxisMode.Point:
                    return value.ToString("0");

                case XAxisMode.Distance:
                    return Units.ToStringDist(value, no_unit, false, false, false);

                case XAxisMode.Time:
                    DateTime t = _t0 + TimeSpan.FromSeconds(value);
                    return t.ToString("HH:mm");

                case XAxisMode.Duratation:
                    t = new DateTime();
                    t += TimeSpan.FromSeconds(value);
                    return t.ToString("HH:mm");
            }
            return "";
        }
        /// <summary>
        /// no_unit is ignored; with a range below 10, 123.456 prints as 123.46.
        /// </summary>
        private string FormatY(double value, bool no_unit)
        {
            return value.ToString(_formatY);
        }

        /// <summary>
        /// Picks a step of 1, 2, 5 or 10 times a power of ten near range/targetSteps. Examples:
        /// 47/5 = 9.4 has MSD 9, which becomes 10; 1.7/5 = 0.34 has magPow 0.1 and MSD 3, giving
        /// 0.5; 12 has MSD 1, giving 10.
        /// </summary>
        private float CalculateStepSize(float range, float targetSteps)
        {
            // Calculate an initial guess at step size
            float tempStep = range / targetSteps;

            // Get the magnitude of the step size
            float mag = (float)Math.Floor(Math.Log10(tempStep));
            float magPow = (float)Math.Pow(10, mag);

            // Calculate most significant digit of the new step size
            float magMsd = (int)(tempStep / magPow + 0.5);

            // Promote the MSD to either 1, 2, or 5
            if (magMsd > 5.0)
                magMsd = 10.0f;
            else if (magMsd > 2.0)
                magMsd = 5.0f;
            else if (magMsd > 1.0)
                magMsd = 2.0f;

            return magMsd * magPow;
        }
    }
}
