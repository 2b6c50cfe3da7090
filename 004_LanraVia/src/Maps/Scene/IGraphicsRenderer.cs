/*
 * A drawing surface with a given width, height and segment count that exposes its graphics object.
 * It can be loaded from bitmap bytes and finalized into a bitmap object.
 */
namespace LanraVia.Maps.Scene
{
	public interface IGraphicsRenderer<TGraphics>
	{
		object FinalizeBitmap();

		int Width { get; }
		int Height { get; }
		int Segments { get; }
		bool IsEmpty { get; set; }

		void CreateFromBitmap ( byte[] bitmap );

		TGraphics Graphics { get; }
	}
}
