/*
 * A scene of drawable elements for one graphics type. Elements are added either as styled,
 * labelled coordinate arrays or as bitmaps placed in a rectangle. The scene is prepared for a zoom
 * level and vector map settings, then rendered asynchronously into an IGraphicsRenderer with a
 * cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;

using LanraVia.Cyterix;

namespace LanraVia.Maps.Scene
{
	public interface IRenderScene<TGraphics>
	{
		void SetBackColor ( int argb );
		void AddElement ( int draworder, float[] x, float[] y, SingleStyle style, string label, int[] outerinneridx );
		void AddElement(int draworder, float left, float top, float bottom, float right, byte[] bitmap);

		void PrepareRender ( float zoomlevel, VecmapSettings _vmapsettings );

		void Clear ();
		Task RenderContent(IGraphicsRenderer<TGraphics> graphics, CancellationToken cancellationtoken);
	}
}
