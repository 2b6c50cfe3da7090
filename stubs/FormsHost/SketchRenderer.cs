// Stands in for the native renderer of SketchImage (ISketchRenderer): draws the sketch over the
// background picture with SkiaSharp (as Android's canvas would) and hands back PNG bytes;
// finger taps and strokes come from the 'sketch' command.
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using LanraVia.Sketch;
using SkiaSharp;

namespace FormsHost
{
    public class SketchRenderer : ISketchRenderer
    {
        readonly Func<Xamarin.Forms.Size> _size;

        public event TappedDelegate OnTapped;
        public event PannedDelegate OnPanned;

        public SketchRenderer(Func<Xamarin.Forms.Size> size)
        {
            _size = size;
        }

        public Sketch Sketch { get; set; }

        public byte[] BackgroundImage { get; set; }

        /// <summary>
        /// what the view shows now, as PNG
        /// </summary>
        public byte[] Picture { get; private set; }

        public Task<byte[]> GetBackgroundImage()
        {
            return Task.FromResult(Render());
        }

        public void Clear()
        {
            Sketch?.Clear();
            BackgroundImage = null;
            Picture = null;
        }

        public void Refresh()
        {
            Picture = Render();
        }

        byte[] Render()
        {
            // SKBitmap.Decode gives null for bytes it cannot decode. Both that case and a missing
            // picture fall back to a white bitmap the size of the view, 300 by 300 while its width
            // or height is not yet set.
            SKBitmap bitmap = BackgroundImage == null ? null : SKBitmap.Decode(BackgroundImage);
            if (bitmap == null)
            {
                var size = _size();
                bitmap = new SKBitmap(Math.Max(1, (int)size.Width), Math.Max(1, (int)size.Height));
                bitmap.Erase(SKColors.White);
            }
            using (bitmap)
            using (var canvas = new SKCanvas(bitmap))
            {
                foreach (var e in Sketch ?? new Sketch())
                {
                    Draw(canvas, e);
                }
                using (var image = SKImage.FromBitmap(bitmap))
                using (var data = image.Encode(SKEncodedImageFormat.Png, 100))
                {
                    return data.ToArray();
                }
            }
        }

        static void Draw(SKCanvas canvas, SketchElement e)
        {
            using (var paint = new SKPaint { Color = new SKColor((uint)e.Color), StrokeWidth = Math.Max(1, e.Size), IsAntialias = true, Style = SKPaintStyle.Stroke, StrokeCap = SKStrokeCap.Round })
            {
                var pts = e.Points.Select(p => new SKPoint((float)p.X, (float)p.Y)).ToArray();
                switch (e.Type)
                {
                    case eSketchType.Point:
                        canvas.DrawPoints(SKPointMode.Points, pts, paint);
                        break;
                    case eSketchType.Lines:
                        canvas.DrawPoints(SKPointMode.Lines, pts, paint);
                        break;
                    case eSketchType.Labels:
                        paint.Style = SKPaintStyle.Fill;
                        using (var font = new SKFont(SKTypeface.Default, Math.Max(8, e.Size)))
                        {
                            for (int i = 0; i < pts.Length && i < e.Labels.Count; i++)
                            {
                                canvas.DrawText(e.Labels[i], pts[i].X, pts[i].Y, font, paint);
                            }
                        }
                        break;
                    default:
                        canvas.DrawPoints(SKPointMode.Polygon, pts, paint);
                        break;
                }
            }
        }

        public override string ToString()
        {
            var labels = (Sketch ?? new Sketch()).Where(e => e.Type == eSketchType.Labels).SelectMany(e => e.Labels).ToList();
            return "(sketch) " + (Sketch?.Count ?? 0) + " elements" + (labels.Count == 0 ? "" : ", labels " + string.Join(" | ", labels))
                + (BackgroundImage == null ? "" : ", picture " + BackgroundImage.Length + " bytes");
        }

        /// <summary>
        /// the 'sketch' command: 'tap x y', or 'draw x1 y1 x2 y2 ...' as one stroke of the finger
        /// </summary>
        public string Command(string[] a)
        {
            if (a.Length == 0) return ToString();
            var v = a.Skip(1).Select(x => double.Parse(x, CultureInfo.InvariantCulture)).ToArray();
            if (a[0] == "tap" && v.Length == 2)
            {
                OnTapped?.Invoke(v[0], v[1]);
                return null;
            }
            if (a[0] == "draw" && v.Length >= 4 && v.Length % 2 == 0)
            {
                for (int i = 0; i < v.Length; i += 2)
                {
                    // Each x y pair raises one pan event, and only the first has true as its third
                    // argument. So "draw 10 10 20 20 30 30" raises (10,10,true), (20,20,false) and
                    // (30,30,false).
                    OnPanned?.Invoke(v[i], v[i + 1], i == 0);
                }
                return null;
            }
            return "sketch [tap x y | draw x1 y1 x2 y2 ...]";
        }
    }
}
