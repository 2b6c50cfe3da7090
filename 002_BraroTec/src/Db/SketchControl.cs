/*
 * Lets the user draw freehand strokes in a chosen color over the sketch image of a waypoint or
 * route waypoint, and can replace the background with a photo. The constructor builds the layout,
 * but it is attached only in OnSizeAllocated, after the image has been sized to a square of the
 * larger page side. Once the native renderer exists, the pan handler and a new Sketch are wired up
 * and Show loads the stored bytes. Pan events build line elements point by point, and Save writes
 * the renderer's background image back into the mark.
 */
using BraroTec.Helper;
using LanraVia;
using LanraVia.Db;
using LanraVia.Localization;
using LanraVia.Sketch;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Point = LanraVia.Sketch.Point;

namespace BraroTec.Db
{
    public class SketchControl : SketchControlCamera, ITabbedPageControl
    {
        public IMarkEx Markex { get; set; }
        bool Dirty { get; set; }

        SketchImage _image;
        /// <summary>
        /// Stroke width, also used as the movement threshold. With 10, a new point is added only
        /// after the pointer has moved more than 5 in summed x and y distance.
        /// </summary>
        float _width = 10f;
        Button btnColor1;
        Grid _grid;
        /// <summary>
        /// Last accepted point of the current stroke. It moves only when a point is added, so small
        /// movements add up until they cross the threshold.
        /// </summary>
        Point _p0;
        SketchElement _sketchElement;

        public SketchControl()
        {
            Title = AppResources.SketchTitle;
            Icon = (FileImageSource)HelperXF.IconFileName("sketch");
            InitUI();
        }

        void InitUI()
        {
            _grid = new Grid
            {
                Padding = new Thickness(6),
                RowSpacing = 15,
                RowDefinitions =
                {
                    new RowDefinition {Height = GridLength.Auto},
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Star)},
                },
                ColumnDefinitions = { new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) }},
            };

            btnColor1 = new Button { Text = "  " + AppResources.ParameterColor + "  ", HorizontalOptions = LayoutOptions.Start } ;
            btnColor1.Clicked += btnColor1_Clicked;
            var btnClear = new Button { Text = "  " + AppResources.AppBarDeleteButtonText + "  ", HorizontalOptions = LayoutOptions.Start };
            btnClear.Clicked += btnClear_Clicked;
            Button btnPhoto = new Button { Image = (FileImageSource)HelperXF.IconFileName("photo"), WidthRequest = 150 };
            btnPhoto.Clicked += btnPhoto_Clicked;
            _image = new SketchImage { NeedPan = true, BackgroundColor = Color.White };
            var frmImage = new Frame{ OutlineColor = Color.Gray, Padding = 15, Content = _image};
            var stk = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 15,
                Children = { btnColor1, btnClear, btnPhoto },
            };

            _grid.Children.Add(stk, 0, 0);
            _grid.Children.Add(frmImage, 0, 1);
        }

        public void InitView()
        {
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            if (_image == null) { return; }
            if (_image != null && _image.Height == 0)
            {
                // Sized only once, while the image still has no height, to a square of the larger
                // page side. Later size changes keep that size.
                _image.HeightRequest = Math.Max(width, height);
                _image.WidthRequest = Math.Max(width, height);
            }

            if (Content == null) //erst einmal _image Size setzen
            {
                Content = _grid;
            }

            // The Sketch check makes this run once per renderer, so later size changes do not
            // subscribe the pan handler a second time.
            if (_image.Renderer != null && _image.Renderer.Sketch == null)
            {
                _image.Renderer.OnPanned += Renderer_OnPanned; // Nativer Renderer feuert auf diess Event
                _image.Renderer.Sketch = new LanraVia.Sketch.Sketch(); // Ist schon fertig eigentlich
                Show();
            }
        }

        private void Renderer_OnPanned(double x, double y, bool begin)
        {
            // Each pan begin opens a new line element with the current color and width. So every
            // drag is its own stroke, and a color change affects only later strokes.
            if (begin)
            {
                _p0 = new Point(x, y);
                _sketchElement = new SketchElement
                {
                    Color = App.Settings.SketchColor,
                    Size = _width,
                    Type = eSketchType.Line
                };
                _sketchElement.Points.Add(new Point(x, y));
                _image.Renderer.Sketch.Add(_sketchElement);
            }
            else
            {
                // Zu kurze Wegstücke vermeiden
                if (Math.Abs(x - _p0.X) + Math.Abs(y - _p0.Y) > _width / 2)
                {
                    _sketchElement.Points.Add(new Point(x, y));
                    _image.Renderer.Refresh();
                    _p0.X = x;
                    _p0.Y = y;
                }
            }
        }

        private void btnPhoto_Clicked(object sender, EventArgs e)
        {
            // The callback clears the page-open flag even when no image comes back. It then sets
            // the photo as the background and assigns the background image returned by the
            // renderer again.
            var sett = new Action<byte[]>(async (image) =>
            {
                MarkInfoPage.AnotherPageIsOpen = false;
                if (image != null)
                {
                    _image.Renderer.BackgroundImage = image;
                    var b = await _image.Renderer.GetBackgroundImage();
                    _image.Renderer.BackgroundImage = b;
                }
            });

            // Set before the camera opens. Native is set on the base page, and TakePhoto is looked
            // up at run time through dynamic.
            MarkInfoPage.AnotherPageIsOpen = true;
            ((dynamic)Native).TakePhoto(Markex.Mark.Name, sett);
        }

        private async void btnClear_Clicked(object sender, EventArgs e)
        {
            var ok = await HelperXF.CurrentPage.DisplayAlert("", AppResources.SketchDelete,
                AppResources.DialogYes, AppResources.DialogCancel);
            if (ok)
            {
                _image.Renderer.Clear();
            }
        }

        private async void btnColor1_Clicked(object sender, EventArgs e)
        {
            // The setting and the button color change only when a different color is picked.
            // Strokes begun afterwards read the new setting.
            int result = await ColorGridPicker.Pick("Select " + btnColor1.Text, App.Settings.SketchColor, 1);
            if (result != App.Settings.SketchColor)
            {
                App.Settings.SketchColor = result;
                btnColor1.BackgroundColor = Color.FromUint((uint)App.Settings.SketchColor);
            }
        }

        /// <summary>
        /// Sketch bytes of the underlying mark. Any other mark type reads as null and ignores
        /// writes.
        /// </summary>
        byte[] SketchBytes
        {
            get
            {
                if (Markex.Datatype == EnumsConsts.eDatatypes.Waypoint)
                {
                    return (Markex.Mark as Waypoint).Sketch;
                }
                if (Markex.Datatype == EnumsConsts.eDatatypes.RouteWP)
                {
                    return (Markex.Mark as RouteWaypoint).Sketch;
                }
                return null;

            }
            set
            {
                if (Markex.Datatype == EnumsConsts.eDatatypes.Waypoint)
                {
                     (Markex.Mark as Waypoint).Sketch = value;
                    return;
                }
                if (Markex.Datatype == EnumsConsts.eDatatypes.RouteWP)
                {
                     (Markex.Mark as RouteWaypoint).Sketch = value;
                }
            }
        }
        public void Show()
        {
            // Needs an existing renderer. OnSizeAllocated calls this only after one exists.
            _image.Renderer.BackgroundImage = SketchBytes;
            btnColor1.BackgroundColor = Color.FromUint((uint)App.Settings.SketchColor);
        }

        public async Task<bool> Save()
        {
            // Without a renderer, the page was never laid out and the stored sketch is left
            // unchanged. The result is true either way.
            if (_image.Renderer != null)
            {
                var b = await _image.Renderer.GetBackgroundImage();
                SketchBytes = b;
            }
            return true;
        }
        
        public void Help()
        {
        }

        /// <summary>
        /// Handles no tab commands.
        /// </summary>
        public async Task<bool> DoCommand(eTabbedPageCommand cmd)
        {
            return false;
        }
    }
}
