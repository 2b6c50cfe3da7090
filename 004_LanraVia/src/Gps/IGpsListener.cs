/*
 * A GPS consumer that holds the current location, satellite status text and an active switch,
 * which can also be set asynchronously.
 */
using System.Threading.Tasks;
using LanraVia.Geo;

namespace LanraVia.Gps
{
	public interface IGpsListener
	{
		bool GpsActive { get; set; }

		CurrentLocation MyLocation { get; set; }

		string SatStatus { get; set; }


		Task SetGpsActive ( bool active );
	}
}
