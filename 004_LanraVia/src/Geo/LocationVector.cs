/*
 * Holds a start and an end coordinate and works out the distance and course between them on first
 * read, caching each result. Setting Start or End clears both caches, so the next read computes
 * them again.
 */
using LanraVia.Localization;

namespace LanraVia.Geo
{
    public class LocationVector
    {
        /// <summary>
        /// Zero marks a value not yet computed, so a real distance or course of zero is recomputed
        /// on every read.
        /// </summary>
        private double _dist;
        private double _course;
        private Coordinate _start;
        private Coordinate _end;

        public Coordinate Start { get { return _start; } set { _start = value; _dist = 0d; _course = 0d; } }
        public Coordinate End { get { return _end; } set { _end = value; _dist = 0d; _course = 0d; } }

        public LocationVector(Coordinate start, Coordinate end)
        {
            Start = start;
            End = end;
            _course = 0d;
            _dist = 0d;
        }

        public double Distance
        {
            get
            {
                if (_dist == 0d)
                {
                    // If either end is null, the cache stays at 0 and 0 is returned.
                    if (Start != null && End != null)
                    {
                        _dist = Calculations.CalcDistanceMeter(Start, End);
                    }
                }
                return _dist;
            }
        }

        public double Course
        {
            get
            {
                if (_course == 0d)
                {
                    if (Start != null && End != null)
                    {
                        _course = Calculations.CalcCourse(Start, End);
                    }
                }
                return _course;
            }
        }

        public override string ToString()
        {
            // Returns an empty string when the distance is not positive, which includes the case
            // of a null endpoint.
            if (Distance > 0)
            {
                return Units.ToStringDistCourseRose(Distance, Course);
            }

            return "";
        }

        /// <summary>
        /// The setter discards the assigned value.
        /// </summary>
        public string Info { get { return ToString(); } set { } }

    }
}
