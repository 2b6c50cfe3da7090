/*
 * A sketch view that holds a sketch and background image bytes and can be cleared or refreshed. It
 * raises tap events with an x and y position. It raises pan events with x, y and a begin flag.
 */
using System.Threading.Tasks;
using LanraVia.Db;

namespace LanraVia.Sketch
{
	public delegate void TappedDelegate(double x, double y);
	public delegate void PannedDelegate(double x, double y, bool begin);

	public interface ISketchRenderer
	{
		event TappedDelegate OnTapped;
		event PannedDelegate OnPanned;

		Sketch Sketch { get; set; }

		byte[] BackgroundImage { get; set; }

		Task<byte[]> GetBackgroundImage();

		void Clear();
		void Refresh();
	}
}
