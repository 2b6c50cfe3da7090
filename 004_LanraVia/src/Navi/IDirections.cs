/*
 * Receives each new location as a coordinate.
 */
using LanraVia.Geo;

namespace LanraVia.Navi
{
	public interface IDirections
	{
		void NewLocation ( Coordinate newlocation );
	}
}
