/*
 * An Image that only carries settable renderer, integer fill colour and pan and tap flags; its
 * constructor does nothing.
 */
using LanraVia.Sketch;
using Xamarin.Forms;
using LanraVia;
using LanraVia.Db;
using LanraVia.Localization;

namespace BraroTec.Helper
{
    public class SketchImage : Image
	{
        public ISketchRenderer Renderer { get; set; }
        public int Fillcolor { get; set; }
        public bool NeedPan { get; set; }
        public bool NeedTap { get; set; }

        public SketchImage()
        {
        }

    }
}
