/*
 * Builds the first tab of the mark editor. It shows the fields every mark shares (visible-in-map
 * checkbox, rating, name, info text) and hosts beneath them a control chosen by Markex.Datatype.
 * It passes appearing, disappearing, Show, Save and commands on to that control. Markex must be
 * set before InitView runs, and InitView builds the layout only once before calling Show to fill
 * it from Markex.Mark. Info is shown read-only in a WebView when it contains "<html>", and
 * otherwise in an editable editor whose text is written back on Save.
 */
using System;
using System.Threading.Tasks;
using BraroTec.Helper;
using Xamarin.Forms;

using LanraVia;
using LanraVia.Localization;
using LanraVia.Db;
using static LanraVia.Db.EnumsConsts;

namespace BraroTec.Db
{

    public class InfoCommon : ContentPage, ITabbedPageControl
    {
        /// <summary>
        /// Only one of webInfo and txtInfo is ever created, depending on _isHtml.
        /// </summary>
        WebView webInfo;
        EntryEx txtName;
        Editor txtInfo;
        ImageTextCheckbox chkVisible;
        RatingBar ratingBar;

        /// <summary>
        /// Control for the specific datatype. It is also a child View of _stack and receives the
        /// lifecycle, Show, Save and command calls.
        /// </summary>
        ITabbedPageControl _markInfo;
        Label lblDbTable;
        StackLayout _stack;
        StackLayout _stack0;
        Button btnInfoFullsize;
        public Button BtnDbTable;

        /// <summary>
        /// Decided once in InitView from the Info text present at that time, and used afterwards to
        /// pick between webInfo and txtInfo.
        /// </summary>
        bool _isHtml;

        public  IMarkEx Markex { get;  set; }
        bool Dirty { get;  set; }

        public InfoCommon() 
        {
            Title = "Info";
            Icon = (FileImageSource)HelperXF.IconFileName( "info" );
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // _markInfo is only created in InitView, so appearing before the view is built
            // forwards nothing.
            if (_markInfo != null)
                _markInfo.DoCommand(eTabbedPageCommand.Init);
        }
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            if (_markInfo != null)
                _markInfo.DoCommand(eTabbedPageCommand.UnInit);
        }

        public void InitView()
        {
            // The Content check makes repeated InitView calls, such as one on every tab switch,
            // leave the existing layout and its entered values untouched.
            if (Content == null)
            {
                _stack = new StackLayout() { Orientation = StackOrientation.Vertical };
                _stack.Padding = new Thickness(10);
                _stack.VerticalOptions = LayoutOptions.FillAndExpand;

                // Groups the checkbox and rating row, the name row and the name entry, so the
                // fullsize toggle can hide them together.
                _stack0 = new StackLayout() { Orientation = StackOrientation.Vertical };

                chkVisible = new ImageTextCheckbox(AppResources.ParameterVisibleInMap, "visible_") 
                    { 
                        HorizontalOptions = LayoutOptions.StartAndExpand,
                    };
                ratingBar = new RatingBar() { HorizontalOptions = LayoutOptions.EndAndExpand };

                StackLayout stack = new StackLayout()
                {
                    Orientation = StackOrientation.Horizontal,
                    Children = { chkVisible, ratingBar },
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                };
                _stack0.Children.Add(stack);

                lblDbTable = new Label() { Style = Styles.QvmTextLabelStyleAccent, HorizontalOptions = LayoutOptions.EndAndExpand };
                Label lbl = new Label() { Style = Styles.QvmTextLabelStyle, Text = "Name", VerticalOptions = LayoutOptions.EndAndExpand };

                // BtnDbTable is not created here and must be assigned before InitView;
                // MarkInfoPage sets it in the object initializer.
                StackLayout stack1 = new StackLayout()
                {
                    Orientation = StackOrientation.Horizontal,
                    Children = { lbl, BtnDbTable },
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                };
                _stack0.Children.Add(stack1);

                txtName = new EntryEx()
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                };
                _stack0.Children.Add(txtName);

                _stack.Children.Add(_stack0);

                StackLayout stack2 = new StackLayout()
                {
                    Orientation = StackOrientation.Horizontal,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                };

                btnInfoFullsize = new Button()
                {
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    Image = (FileImageSource)HelperXF.IconFileName("pfeildown" + PlatformDependant.Theme),
                    BackgroundColor = Color.Transparent,
                };
                btnInfoFullsize.Clicked += btnInfoFullsize_Clicked;

                stack2.Children.Add(new Label() { Style = Styles.QvmTextLabelStyle, Text = "Info", VerticalOptions = LayoutOptions.EndAndExpand });
                stack2.Children.Add(btnInfoFullsize);

                _stack.Children.Add(stack2);

                _isHtml = false;
                // A null Info counts as plain text and gets the editor.
                if (Markex.Mark.Info != null)
                   _isHtml = Markex.Mark.Info.Contains("<html>");

                if (_isHtml)
                {
                    webInfo = new WebView()
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        HeightRequest = 150,
                        BackgroundColor = Color.FromRgb(.9, .9, .9),
                    };
                    webInfo.Navigating += WebInfo_Navigating;
                    _stack.Children.Add(webInfo);
                }
                else
                {
                    txtInfo = new EditorEx() { HorizontalOptions = LayoutOptions.FillAndExpand, HeightRequest = 150 };
                    _stack.Children.Add(txtInfo);
                }

                // Each datatype gets its own control; InfoMap receives Markex through its
                // constructor instead of the property.
                if (Markex.Datatype == eDatatypes.Waypoint)
                {
                    _markInfo = new InfoWaypoint() { Markex = Markex };
                }
                else if (Markex.Datatype == eDatatypes.Route)
                {
                    _markInfo = new InfoRoute() { Markex = Markex };
                }
                else if (Markex.Datatype == eDatatypes.RouteWP)
                {
                    _markInfo = new InfoRouteWP() { Markex = Markex };
                }
                else if (Markex.Datatype == eDatatypes.Track)
                {
                    _markInfo = new InfoTrack() { Markex = Markex };
                }
                else if (Markex.Datatype == eDatatypes.Map)
                {
                    _markInfo = new InfoMap(Markex);
                }
                // Added as the last child of _stack, after the info view.
                _stack.Children.Add(_markInfo as View);

                Content = new ScrollView() { Content = _stack };

                Show();
            }
        }

        /// <summary>
        /// Whether _markInfo is currently in _stack is the toggle state. Expanding removes it and
        /// hides _stack0 so the info view can fill the page. Collapsing appends it again, which
        /// restores it to its earlier last position.
        /// </summary>
        void btnInfoFullsize_Clicked(object sender, EventArgs e)
        {
            if (_stack.Children.Contains(_markInfo as View))
            {
                btnInfoFullsize.Image = (FileImageSource)HelperXF.IconFileName("pfeilup" + PlatformDependant.Theme);
                _stack.Children.Remove(_markInfo as View);
                _stack0.IsVisible = false;
                if (_isHtml)
                    webInfo.VerticalOptions = LayoutOptions.FillAndExpand;
                else
                    txtInfo.VerticalOptions = LayoutOptions.FillAndExpand;
            }
            else
            {
                btnInfoFullsize.Image = (FileImageSource)HelperXF.IconFileName("pfeildown" + PlatformDependant.Theme);
                _stack.Children.Add(_markInfo as View);
                _stack0.IsVisible = true;
                if (_isHtml)
                    webInfo.VerticalOptions = LayoutOptions.Fill;
                else
                    txtInfo.VerticalOptions = LayoutOptions.Fill;
            }
        }

        private void WebInfo_Navigating(object sender, WebNavigatingEventArgs e)
        {
            // Links starting with "http" (any case) open in the system browser and the WebView
            // stays on the info. Other URLs, such as relative file references, load inside the
            // WebView.
            if (e.Url.StartsWith("http", StringComparison.CurrentCultureIgnoreCase)) {
                Device.OpenUri (new Uri (e.Url));
                e.Cancel = true;
            }
        }

        public void Show()
        {
            lblDbTable.Text = DbHelper.GetDatabaseName(Markex);
            ratingBar.Rating = Markex.Mark.Rating;
            chkVisible.Checked = Markex.Mark.Visible;
            txtName.Text = Markex.Mark.Name;

            // Height comes from the current page: the WebView gets half and the editor a quarter,
            // so a page 800 high gives 400 or 200.
            double v = HelperXF.CurrentPage.Height;
            if (_isHtml)
            {
                HtmlWebViewSource html = new HtmlWebViewSource();
                // Strips the "{db}" placeholder and turns newlines into HTML line breaks so plain
                // line endings still show in the WebView.
                string info = Markex.Mark.Info.Replace("{db}", "").Replace(System.Environment.NewLine, "<br>");

                html.BaseUrl = Device.OnPlatform("", "file://", "") + App.AllMyData.RootFolderPic + "/";
                html.Html = info;
                webInfo.HeightRequest = v / 2;
                webInfo.Source = html;
            }
            else
            {
                txtInfo.HeightRequest = v / 4;
                txtInfo.Text = Markex.Mark.Info;
            }
            // _markInfo has been assigned in InitView before Show is first called there.
            _markInfo.Show();
        }


        /// <summary>
        /// An empty name shows a message and returns false. Otherwise the type control saves first,
        /// and only when it succeeds are rating, visibility, name and, for plain text, info copied
        /// into Markex.Mark. A failing control therefore leaves the common fields unchanged.
        /// </summary>
        public async Task<bool> Save()
        {
            bool ok = false;
            if (string.IsNullOrEmpty(txtName.Text))
            {
                HelperXF.Message(AppResources.MessageDatabaseName, "");
            }
            else 
            {
                if (await _markInfo.Save())
                {
                    Markex.Mark.Rating = ratingBar.Rating;
                    Markex.Mark.Visible = chkVisible.Checked;
                    Markex.Mark.Name = txtName.Text;
                    if (!_isHtml)
                        Markex.Mark.Info = txtInfo.Text;
                    ok = true;
                }
            }
            return ok;
        }

        /// <summary>
        /// Commands go straight to the type control, and its result is returned.
        /// </summary>
        public async Task<bool> DoCommand(eTabbedPageCommand cmd)
        {
            return await _markInfo.DoCommand(cmd);
        }

        public void Help() 
        {
         }
    }
}
