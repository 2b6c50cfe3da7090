using System;

namespace LanraVia.Gps
{
    /// <summary>
    /// Compass or GPS phone North Time
    /// </summary>
    public delegate void CompassNorthChangedDelegate(double true_north, double mag_north, double accuracity, String status = null);
}
