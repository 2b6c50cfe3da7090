/*
 * A compass source that raises an event when north changes and is switched on or off through a
 * write-only Active property.
 */
namespace LanraVia.Gps
{
	public interface ICompassListener
	{
		bool HasCompass { get; }
		event CompassNorthChangedDelegate NorthChanged;
		bool Active { set; }
	}
}
