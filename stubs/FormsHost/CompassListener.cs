// Stands in for the Android head's compass (ICompassListener over the orientation sensor):
// the heading comes from the 'compass' command while the compass is active.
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
        /// a reading of the sensor: the magnetic heading; no declination is known here, so true north is the same
        /// </summary>
        public bool Heading(double degrees, double accuracy)
        {
            if (!_active)
            {
                return false;
            }
            NorthChanged?.Invoke(degrees, degrees, accuracy);
            return true;
        }
    }
}
