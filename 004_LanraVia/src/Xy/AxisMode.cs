/*
 * What the axes of a diagram show: the x axis the point number, the distance along the track,
 * the time of day or the time since the start; the y axis the altitude or the speed.
 */
namespace LanraVia.Xy
{
    public enum XAxisMode { Point, Distance, Time, Duratation }

    public enum YAxisMode { Altitude, Speed }
}
