/*
 * One axis entry: its UIPos along the axis, its text, and whether it is the axis title.
 */
namespace LanraVia.Xy
{
    public class AxisLabel
    {
        public double UIPos { get; internal set; }
        public string Label { get; internal set; }

        public bool IsDescription { get; internal set; }
    }
}
