using LanraVia.Localization;

namespace LanraVia.Geo
{
    public class LocationVector
    {
        private double _dist;
        private double _course;

        public Coordinate Start { get; set; }
        public Coordinate End { get; set; }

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
            if (Distance > 0)
            {
                return Units.ToStringDistCourseRose(Distance, Course);
            }

            return "";
        }

        public string Info { get { return ToString(); } set { } }

    }
}
