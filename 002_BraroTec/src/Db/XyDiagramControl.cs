/*
 * A tabbed page that plots a track's speed or altitude against distance or time. InitView builds
 * the grid once. The Y axis sits in the left column and the scrollable graph in the wide cell. The
 * X axis is in the bottom row, with a cursor label in the bottom-left corner and zoom buttons over
 * the graph. Show builds a Curve from the track and the axis modes. OnSizeAllocated and the Zoom
 * setter build a Diagram sized to the views. Render draws the axes, graph and cursor only once
 * both exist. Tapping the graph places the cursor, tapping an axis changes its mode, and the
 * Showinmap command opens the cursor's coordinate on the map.
 */
using System.Threading.Tasks;
using Xamarin.Forms;
using System;
using LanraVia;
using LanraVia.Db;
using LanraVia.Xy;
using LanraVia.Sketch;
using LanraVia.Localization;
using BraroTec.Helper;
using BraroTec.Maps;
using Point = LanraVia.Sketch.Point;

namespace BraroTec.Db
{
    /// <summary>
    /// Xy diagram.
    /// </summary>
    public class XyDiagramControl : ContentPage, ITabbedPageControl
    {
        Button btnZP;
        Button btnZM;
        Label lblInfo;
        ScrollView _scrollX;
        ScrollView _scrollGraph;
        SketchImage _imgX;
        SketchImage _imglY;
        SketchImage _imgGraph;

        /// <summary>
        /// Converts curve values to pixel positions; it is rebuilt in Recreate whenever the view
        /// size or zoom changes, since its sizes come from the views.
        /// </summary>
        Diagram _diagram;
        Curve _curve;
        /// <summary>
        /// The selected point; when its Ok is false, no crosshair or label is drawn and Showinmap
        /// is not handled.
        /// </summary>
        CurvePointInfo _cursor;
        TrackEx _trackEx;

        /// <summary>
        /// Horizontal scale of the graph and the X axis, held between 1 and _zoomMax by the Zoom
        /// setter.
        /// </summary>
        double _zoom = 1.0;
        double _zoomMax = 5;

        /// <summary>
        /// Used both as the width of the Y-axis column and the height of the X-axis row.
        /// </summary>
        int _axisSize = 70;

        int _colorTicks = HelperX.Argb2Color(1, 0.1, 0.1, 0.1);
        int _colorBack = HelperX.Argb2Color(1, 0.8, 0.8, 0.8);
        int _colorCursor = HelperX.Argb2Color(255, 178, 0, 255);

        float _tickSize = 10f;
        float _fontSize = 20f;

        /// <summary>
        /// Passed to each new Curve; the "Start 0" entry of the Y-axis menu flips it.
        /// </summary>
        bool _yStart0 = true;
        XAxisMode _xMode = XAxisMode.Distance;
        YAxisMode _yMode = YAxisMode.Speed;

        public IMarkEx Markex { get; set; }
        bool Dirty { get; set; }

        public XyDiagramControl(int pos)
        {
            Title = "XY";
            Icon = (FileImageSource)HelperXF.IconFileName("xydiagram");
            // A point index; while it is above zero, CursorInfo picks the cursor by index, and a
            // tap on the graph resets it to zero.
            _pos = pos;
        }

        public void InitView()
        {
            if (Content == null)
            {
                var grid = new Grid();
                grid.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
                grid.RowDefinitions.Add(new RowDefinition());
                grid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(_axisSize) });
                grid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(_axisSize) });
                grid.ColumnDefinitions.Add(new ColumnDefinition());

                grid.RowSpacing = 0;
                grid.ColumnSpacing = 0;
                grid.Padding = 0;

                _imgX = new SketchImage() { Fillcolor = _colorBack };
                _scrollX = new ScrollView() { Orientation = ScrollOrientation.Horizontal };
                _scrollX.Content = _imgX;
                // The X axis gets its own scroll view, which only moves by following the graph in
                // _scrollGraph_Scrolled.
                grid.Children.Add(_scrollX, 1, 2);
                var tapX = new TapGestureRecognizer();
                tapX.Tapped += tapX_Tapped;
                _imgX.GestureRecognizers.Add(tapX);

                _imglY = new SketchImage() { Fillcolor = _colorBack };
                grid.Children.Add(_imglY, 0, 1);
                var tapY = new TapGestureRecognizer();
                tapY.Tapped += tapY_Tapped;
                _imglY.GestureRecognizers.Add(tapY);

                lblInfo = new Label() { VerticalOptions = LayoutOptions.Center, FontSize = _fontSize, TextColor = Color.FromUint((uint)_colorCursor) };
                var boxPad = new BoxView() { BackgroundColor = Color.FromUint((uint)_colorBack) };
                grid.Children.Add(boxPad, 0, 2);
                grid.Children.Add(lblInfo, 0, 2);

                _imgGraph = new SketchImage() { NeedTap = true };
                _scrollGraph = new ScrollView() { Orientation = ScrollOrientation.Horizontal };
                _scrollGraph.Scrolled += _scrollGraph_Scrolled;
                _scrollGraph.Content = _imgGraph;
                grid.Children.Add(_scrollGraph, 1, 1);

                btnZP = new Button() { Image = (FileImageSource)HelperXF.IconFileName("zoomin"), WidthRequest = 50 };
                btnZP.Clicked += (s, e) => Zoom *= 1.3f;

                btnZM = new Button() { Image = (FileImageSource)HelperXF.IconFileName("zoomout"), WidthRequest = 50 };
                btnZM.Clicked += (s, e) => Zoom /= 1.3f;

                var stackZ = new StackLayout() { Orientation = StackOrientation.Horizontal, Spacing = 20, HorizontalOptions = LayoutOptions.End, VerticalOptions = LayoutOptions.End };
                stackZ.Children.Add(btnZP);
                stackZ.Children.Add(btnZM);
                // The zoom buttons share the graph's cell and are anchored to its bottom-right
                // corner, on top of the graph.
                grid.Children.Add(stackZ, 1, 1);

                _cursor = new CurvePointInfo();

                Content = grid;

                Show();
            }
        }

        void _scrollGraph_Scrolled(object sender, ScrolledEventArgs e)
        {
            // Mirrors the graph's scroll position onto the X axis; both images get the same width
            // request, so ticks stay under their points.
            _scrollX.ScrollToAsync(e.ScrollX, e.ScrollY, false);
        }

        public void Show()
        {
            // Needs a track with at least one point, otherwise the old curve stays. Render does
            // nothing until the first size allocation has built a Diagram.
            if (Markex != null && Markex.Track.Count > 0)
            {
                _trackEx = Markex as TrackEx;
                _curve = new Curve(_trackEx, _xMode, _yMode, _yStart0);
                Render();
            }
        }

        double _w;
        double _h;
        int _pos = 0;

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            if (_imgGraph != null && width != 0 && height != 0)
            {
                // Only a real change of size rebuilds the diagram.
                if (width != _w || height != _h)
                {
                    _w = width;
                    _h = height;
                    Recreate();
                    // Removing the handler before adding it keeps exactly one subscription however
                    // often the size changes.
                    _imgGraph.Renderer.OnTapped -= Renderer_OnTapped;
                    _imgGraph.Renderer.OnTapped += Renderer_OnTapped;
                }
            }
        }

        private void Recreate()
        {
            // Each button is disabled at its limit, for example zoom-out at zoom 1.
            btnZM.IsEnabled = Zoom > 1;
            btnZP.IsEnabled = Zoom < _zoomMax;


            //set sizes
            _imgGraph.HeightRequest = _scrollGraph.Height;
            // The graph is as wide as the visible area times the zoom, for example 400 at zoom 1.3
            // gives 520; the X axis is given the same width.
            _imgGraph.WidthRequest = _scrollGraph.Width * Zoom;
            _imgX.WidthRequest = _scrollGraph.Width * Zoom;

            _diagram = new Diagram(_imglY.Width, _imgGraph.WidthRequest, _imgGraph.Height, _imgX.Height);
            Render();
        }

        async void tapX_Tapped(object sender, EventArgs e)
        {
            // Cancel or dismissing the sheet gives an answer that matches neither option, so
            // nothing changes.
            var a = await HelperXF.CurrentPage.DisplayActionSheet(string.Format(AppResources.TextAxis, "X"), AppResources.DialogCancel, null, new string[] { AppResources.NaviDistance, AppResources.ParameterTime });
            if (a == AppResources.NaviDistance)
            {
                _xMode = XAxisMode.Distance;
                Show();
            }
            else if (a == AppResources.ParameterTime)
            {
                _xMode = XAxisMode.Time;
                Show();
            }
        }

        async void tapY_Tapped(object sender, EventArgs e)
        {
            var a = await HelperXF.CurrentPage.DisplayActionSheet(string.Format(AppResources.TextAxis, "Y"), AppResources.DialogCancel, null, new string[] { AppResources.ParameterAlt, AppResources.ParameterSpeed, "Start 0" });
            if (a == AppResources.ParameterAlt)
            {
                _yMode = YAxisMode.Altitude;
                Show();
            }
            else if (a == AppResources.ParameterSpeed)
            {
                _yMode = YAxisMode.Speed;
                Show();
            }
            else if (a == "Start 0")
            {
                _yStart0 = !_yStart0;
                Show();
            }

        }

        void Renderer_OnTapped(double view_x, double view_y)
        {
            // Clearing the index makes CursorInfo keep the point found from the tap position.
            _pos = 0;
            _cursor = _diagram.GetCurvePointInfo(_curve, view_x, view_y);
            CursorInfo();
        }

        double Zoom
        {
            get { return _zoom; }
            set
            {
                // Values are clipped to 1 to _zoomMax, so a click at a limit yields the current
                // zoom and the block below is skipped.
                HelperX.Clip(ref value, 1, _zoomMax);
                if (value != _zoom)
                {
                    //keep position
                    double w2 = _scrollGraph.Width / 2; //displayed center 
                    double x = _scrollGraph.ScrollX;	//abs position of edge of displayed part
                    double z = _zoom;
                    double znew = value;
                    // Keeps the content point at the screen centre in place. For example, with
                    // width 400 (w2 200), ScrollX 100 and zoom going from 1 to 1.3, xnew is 300 ×
                    // 1.3 − 200 = 190.
                    double xnew = (w2 + x) * (znew / z) - w2;
                    if (_cursor.Ok)
                    {
                        // The cursor's x scales with the zoom, for example 150 at zoom 1 becomes
                        // 195 at 1.3.
                        _cursor.UiX = _cursor.UiX / _zoom * value;
                    }

                    _zoom = value;
                    Recreate();

                    // Done after Recreate, so the new WidthRequest gives the valid scroll range
                    // from 0 to content width minus visible width.
                    HelperX.Clip(ref xnew, 0, _imgGraph.WidthRequest - _scrollGraph.Width);

                    _scrollGraph.ScrollToAsync(xnew, 0, false);
                }
            }
        }

        void CursorInfo()
        {
            if (_diagram != null && _pos > 0)
                _cursor = _diagram.GetCurvePointInfoIndex(_curve, _pos);

            // The graph sketch holds the polyline at index 0 and any crosshair at index 1;
            // removing the old one keeps at most one crosshair.
            if (_imgGraph.Renderer.Sketch.Count == 2)
                _imgGraph.Renderer.Sketch.RemoveAt(1);

            if (_cursor.Ok)
            {
                lblInfo.Text = _cursor.LabelY + "\n" + _cursor.LabelX;
                var cursorsketch = new SketchElement() { Color = _colorCursor, Size = 1, Type = eSketchType.Lines };
                double x = _cursor.UiX;
                // As in RenderGraph, diagram y values count up from the bottom and are subtracted
                // from the image height.
                double y = _imgGraph.Height - _cursor.UiY;
                cursorsketch.Points.Add(new Point(0, y));
                cursorsketch.Points.Add(new Point(_imgGraph.Width, y));
                cursorsketch.Points.Add(new Point(x, 0));
                cursorsketch.Points.Add(new Point(x, _imgGraph.Height));
                _imgGraph.Renderer.Sketch.Add(cursorsketch);
            }
            else
            {
                lblInfo.Text = "";
            }
            // This refresh also draws the polyline set by RenderGraph, which does not refresh by
            // itself.
            _imgGraph.Renderer.Refresh();
        }

        void Render()
        {
            if (_curve != null && _diagram != null)
            {
                RenderAxisX();
                RenderAxisY();
                RenderGraph();
                // Run last so the crosshair is added to the sketch RenderGraph just replaced.
                CursorInfo();

            }
        }

        void RenderAxisX()
        {
            var labels = _diagram.GetLabelsX(_curve);

            var sketch = new LanraVia.Sketch.Sketch();

            var elts = new SketchElement() { Color = _colorTicks, Size = 1, Type = eSketchType.Lines };
            sketch.Add(elts);
            var elt = new SketchElement() { Color = _colorTicks, Size = _fontSize, Type = eSketchType.Labels };
            sketch.Add(elt);
            elts.Points.Add(new Point(0, 0));
            elts.Points.Add(new Point(_imgX.Width, 0));
            // Index 0 is skipped here because it carries the unit label, drawn separately after
            // the loop.
            for (int n = 1; n < labels.Count; n++)
            {
                elts.Points.Add(new Point(labels[n].UIPos, 0));
                elts.Points.Add(new Point(labels[n].UIPos, _tickSize));
                // Each label is anchored at the lower end of its tick.
                elt.Points.Add(new Point(labels[n].UIPos, _tickSize));
                elt.Labels.Add(labels[n].Label);
            }
            //first label contains measure unit
            elt.Points.Add(new Point(0, _fontSize * 2));
            elt.Labels.Add(labels[0].Label);
            _imgX.Renderer.Sketch = sketch;
            _imgX.Renderer.Refresh();
        }

        void RenderAxisY()
        {
            var labels = _diagram.GetLabelsY(_curve);

            var sketch = new LanraVia.Sketch.Sketch();

            var elts = new SketchElement() { Color = _colorTicks, Size = 1, Type = eSketchType.Lines };
            sketch.Add(elts);
            var elt = new SketchElement() { Color = _colorTicks, Size = _fontSize, Type = eSketchType.Labels };
            sketch.Add(elt);
            elts.Points.Add(new Point(_imglY.Width, 0));
            elts.Points.Add(new Point(_imglY.Width, _imglY.Height));
            for (int n = 1; n < labels.Count; n++)
            {
                // Y positions are flipped from bottom-up to top-down; each label sits one font
                // size above its tick, at x 2.
                elts.Points.Add(new Point(_imglY.Width - _tickSize, _imglY.Height - labels[n].UIPos));
                elts.Points.Add(new Point(_imglY.Width, _imglY.Height - labels[n].UIPos));
                elt.Points.Add(new Point(2, _imglY.Height - labels[n].UIPos - _fontSize));
                elt.Labels.Add(labels[n].Label);
            }
            //first label contains measure unit
            elt.Points.Add(new Point(2, 2));
            elt.Labels.Add(labels[0].Label);
            _imglY.Renderer.Sketch = sketch;
            _imglY.Renderer.Refresh();
        }

        void RenderGraph()
        {
            var points = _diagram.GetCurvePoints(_curve);
            var sketch = new LanraVia.Sketch.Sketch();

            // The line colour comes from the mark's style.
            var elts = new SketchElement() { Color = (Markex.Mark as IMarkStyle).Color1, Size = 2, Type = eSketchType.Polyline };
            sketch.Add(elts);
            // points has two rows, x in row 0 and y in row 1, so Length / 2 is the number of
            // points.
            for (int n = 0; n < points.Length / 2; n++)
                elts.Points.Add(new Point(points[0, n], _imgGraph.Height - points[1, n]));

            _imgGraph.Renderer.Sketch = sketch;
        }

        public async Task<bool> DoCommand(eTabbedPageCommand cmd)
        {
            if (cmd == eTabbedPageCommand.Showinmap)
            {
                // Returns false for other commands or when no cursor is set.
                if (_cursor.Ok)
                {
                    MapPage.ShowMark(Markex, _cursor.Coordinate);
                    return true;
                }
            }
            return false;
        }

        public async Task<bool> Save()
        {
            return true;
        }

        public void Help()
        {
        }
    }
}
