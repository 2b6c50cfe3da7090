/*
 * Describes a device by its type, its name and a source held as an untyped object.
 */
namespace LanraVia.Gps
{
	public interface IDevice
	{
		DeviceType Devicetype {
			get;
			set;
		}

		object Source {
			get;
			set;
		}

		string Name {
			get;
			set;
		}
	}
}
