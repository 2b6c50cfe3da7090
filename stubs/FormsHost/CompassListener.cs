// Stands in for the Android head's compass (ICompassListener over the orientation sensor):
// the heading (and the true heading when given) comes from the 'compass' command while the compass is active.
using LanraVia.Gps;

namespace FormsHost
{
    public class CompassListener : ICompassListener
    {
        bool _active;

        public bool HasCompass { get { return true; } }

        public event CompassNorthChangedDelegate NorthChanged;

        public bool Active { set { _active = value; } }

        /// <summary>
        /// a reading of the sensor: the magnetic heading, and the true heading or -1 when it is not known
        /// </summary>
        public bool Heading(double degrees, double truenorth, double accuracy)
        {
            if (!_active)
            {
                return false;
            }
            NorthChanged?.Invoke(truenorth, degrees, accuracy);
            return true;
        }
    }
}
