/*
 * Edits a mark's drawing style (colours, transparency, size, symbol, name display) on a working
 * copy and applies it to the mark only on Save. The constructor clones the mark's style. For a new
 * mark, it overlays a default style stored as XML in the app settings for that data type. InitView
 * builds a symbol-oriented layout for waypoints and POIs and a line-oriented one otherwise. Show
 * pushes the working copy's colours and symbol into the buttons. Save copies the working copy back
 * into the mark and can store it as the new default for that type.
 */
using System;
using LanraVia;
using LanraVia.Db;
using Xamarin.Forms;
using BraroTec.Helper;
using System.Threading.Tasks;
using LanraVia.Localization;
using BraroTec.Maps;
using eDatatypes = LanraVia.Db.EnumsConsts.eDatatypes;


namespace BraroTec.Db
{
    public class StyleControl : ContentPage, ITabbedPageControl
    {
        /// <summary>
        /// Working copy of the mark's style. Every control edits this, and the mark itself changes
        /// only in Save.
        /// </summary>
        IMarkStyle _style;
        Button btnColor1;
        Button btnColor2;
        Button btnSym; 
        bool _isWp;
        /// <summary>
        /// Set when a stored default style was applied to a new mark. Nothing shown here reads it.
        /// </summary>
        bool _hasDefaultStyle;
        Label lblSymbol;
        private ImageTextCheckbox chkShowname;
        private ImageTextCheckbox chkDefault;
        private Slider sldTransparenz;

        public IMarkEx Markex { get; set; }

        public StyleControl(IMarkEx markex)
        {
            Title = AppResources.StylePageTitle;
            Icon = HelperXF.IconFileName("style");
            Markex = markex;
            InitStyle();
        }

        private void InitStyle()
        {
            _style = Markex.Mark.Clone as IMarkStyle;
            _hasDefaultStyle = false;
            // An Id of 0 marks an unsaved mark. Only these get the stored default from the
            // settings.
            if (Markex.Mark.Id == 0) // new, check for default style
            {
                DbHelper.SetDefaultStyle (_style, false);
                string xmlDefaultStyle = string.Empty;
                // Waypoints and POIs share one default. Any data type outside the listed ones
                // leaves the string empty, so no stored default is applied.
                switch (Markex.Datatype)
                {
                    case eDatatypes.Waypoint:
                    case eDatatypes.Poi:
                        xmlDefaultStyle = App.Settings.DefaultStyleNewWaypoints;
                        break;
                    case eDatatypes.Route:
                        xmlDefaultStyle = App.Settings.DefaultStyleNewRoutes;
                        break;
                    case eDatatypes.Track:
                        xmlDefaultStyle = App.Settings.DefaultStyleNewTracks;
                        break;
                }
                if (!string.IsNullOrEmpty (xmlDefaultStyle))
                {
                    System.Exception ex;
                    var defaultStyle = HelperX.DeserialiseXmlString<MarkStyle> (xmlDefaultStyle, out ex);
                    // A missing setting, or one that fails to deserialise, is silently ignored and
                    // the working copy keeps the values from SetDefaultStyle.
                    if (ex == null && defaultStyle != null)
                    {
                        defaultStyle.SetIMarkStyle( ref _style);
                        _hasDefaultStyle = true;
                    }
                }
            }
            else
                DbHelper.SetDefaultStyle(_style, false);
        
        }
        private void SaveDefaultStyle ()
        {
            System.Exception ex;
            // Serialises the current working copy. This runs from Save after the HideName flag is
            // updated, so the stored default includes the name setting.
            string xmlDefaultStyle = HelperX.SerialiseXmlString (new MarkStyle (_style), out ex);
            switch (Markex.Datatype)
            {
                case eDatatypes.Waypoint:
                case eDatatypes.Poi:
                    App.Settings.DefaultStyleNewWaypoints= xmlDefaultStyle;
                    break;
                case eDatatypes.Route:
                    App.Settings.DefaultStyleNewRoutes = xmlDefaultStyle;
                    break;
                case eDatatypes.Track:
                    App.Settings.DefaultStyleNewTracks = xmlDefaultStyle;
                    break;
            }
        
        }
        /// <summary>
        /// Builds the controls once, guarded by Content. _isWp is set here, so Show depends on
        /// InitView having run.
        /// </summary>
        public void InitView()
        {
            if (Content == null)
            {
                _isWp = Markex.Datatype == eDatatypes.Waypoint || Markex.Datatype == eDatatypes.Poi;
                StackLayout slScroll = new StackLayout{ Orientation = StackOrientation.Vertical, };
                slScroll.Padding = new Thickness(10);
                slScroll.Spacing = 5;

                Label l1 = new Label { Style = Styles.QvmTextLabelStyle};
                slScroll.Children.Add(l1);
                StackLayout slColor = new StackLayout{ Orientation = StackOrientation.Horizontal, Spacing = 5 };
                btnColor1 = new Button { Text = "  "+AppResources.ParameterColor+"  ", HorizontalOptions = LayoutOptions.Start, BorderWidth = 1 };
                btnColor1.Clicked += new EventHandler(btnColor1_Clicked);
                slColor.Children.Add(btnColor1);

                btnColor2 = new Button ( ) { HorizontalOptions = LayoutOptions.Start, BorderWidth = 1 };
                btnColor2.Clicked += new EventHandler(btnColor2_Clicked);
                slColor.Children.Add(btnColor2);

                int labelWidth = 120;
                int buttonWidth = 100;
                OptionPicker<int> opSize = new OptionPicker<int> (_isWp ? AppResources.ParameterSymbolSize : AppResources.ParameterLineWidth, labelWidth, buttonWidth);
                opSize.ValueLabels = new System.Collections.Generic.List<string> () { "XS", "S", "M", "L", "XL" };
                // Sizes are percentages paired by index with the labels above, for example "M" is
                // 100 and "XL" is 200. The picker writes straight into _style.Size1.
                opSize.Values = new System.Collections.Generic.List<int> () { 50, 75, 100, 150, 200 };
                opSize.SelectedItem = _style.Size1;
                opSize.OnNewValue += (int newvalue) =>
                {
                    _style.Size1 = newvalue;
                };

                StackLayout slTransparency = new StackLayout{ Orientation = StackOrientation.Horizontal, Spacing = 5 };
                Label lblTransparency = new Label { Style = Styles.QvmTextLabelStyle, Text = AppResources.TextTransparency, WidthRequest = labelWidth, VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.Start };
                slTransparency.Children.Add(lblTransparency);
                // The slider starts at Color1's alpha, which Color.FromUint yields in the range 0
                // to 1. For an opaque Color1 it starts at 1.
                sldTransparenz = new Slider { Minimum = 0, Maximum = 1, Value = Color.FromUint ((uint)_style.Color1).A,  VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.FillAndExpand };
                sldTransparenz.ValueChanged += sldTransparenz_ValueChanged;
                slTransparency.Children.Add(sldTransparenz);


                chkShowname = new ImageTextCheckbox(AppResources.MarksShowname, "checked_");
                // The checkbox shows the inverse of the HideName bit, so checked means the name is
                // drawn.
                chkShowname.Checked = HelperX.IsFlagNotSet(_style.Flagstyle, (int)EnumsConsts.eFlagsStyle.HideName);
                chkDefault = new ImageTextCheckbox(AppResources.MarksSetAsDefault, "checked_");
                chkDefault.Checked = false;
                if (_isWp)
                {
                    l1.Text = "Symbol";
                    btnColor2.Text = "  "+AppResources.TextBackground+"  ";
                    btnSym = new Button { HorizontalOptions = LayoutOptions.Start, BorderWidth = 1, WidthRequest = 40, BackgroundColor = Color.White };
                    btnSym.Clicked += new EventHandler(btnSym_Clicked);
                    slColor.Children.Add(btnSym);

                    lblSymbol = new Label { Style = Styles.QvmTextLabelStyle };
                    slColor.Children.Add(lblSymbol);
                }
                else
                {
                    l1.Text = AppResources.TextLine;
                    btnColor2.Text = "  "+AppResources.TextOutline+"  ";
                    // For non-waypoint marks, the name option is shown only for routes and stays
                    // hidden for tracks.
                    chkShowname.IsVisible = (Markex.Datatype == eDatatypes.Route) ;
                }
                slScroll.Children.Add(slColor);
                slScroll.Children.Add(slTransparency);
                slScroll.Children.Add(opSize);
                slScroll.Children.Add(chkShowname);
                slScroll.Children.Add(chkDefault);
                Content = slScroll;
                Show();
            }
        }

        /// <summary>
        /// One slider sets the alpha for both colours. The red, green and blue parts of each are
        /// kept and only the alpha is replaced by the slider value.
        /// </summary>
        private void sldTransparenz_ValueChanged(object sender, ValueChangedEventArgs e)
        {
            // A colour value of 0 is left untouched, so an unset colour stays 0 when the slider
            // moves.
            if (_style.Color1 != 0)
            {
                Color cin1 = Color.FromUint ((uint)_style.Color1);
                _style.Color1 = HelperX.Argb2Color (sldTransparenz.Value, cin1.R, cin1.G, cin1.B);
            }
            if (_style.Color2 != 0)
            {
                Color cin2 = Color.FromUint((uint)_style.Color2);
                _style.Color2 = HelperX.Argb2Color(sldTransparenz.Value, cin2.R, cin2.G, cin2.B);
            }
            Show();
        }

        async void  btnColor1_Clicked(object sender, System.EventArgs e)
        {
            // The picker gets the current slider alpha. The style and buttons change only if a
            // different colour comes back.
            int newColor = await ColorGridPicker.Pick ( "Select "+btnColor1.Text, _style.Color1,sldTransparenz.Value);
            if (newColor != _style.Color1)
            {
                _style.Color1 = newColor;
                Show();
            }
        }

        async void btnColor2_Clicked(object sender, System.EventArgs e)
        {
            int newColor = await ColorGridPicker.Pick ( "Select "+btnColor2.Text, _style.Color2, sldTransparenz.Value);
            if (newColor != _style.Color2)
            {
                _style.Color2 = newColor;
                Show();
            }
        }

        async void btnSym_Clicked(object sender, System.EventArgs e)
        {
            // Picked symbol names are stored as they are. Show uses the name to locate the icon
            // under "wps/".
            string symName = await SymbolGridPicker.Pick ( "Select symbol", _style.Symbol);
            if (symName != _style.Symbol)
            {
                _style.Symbol = symName;
                Show();
            }
        }

        public void Show()
        {
            btnColor1.BackgroundColor = Color.FromUint((uint)_style.Color1);
            btnColor2.BackgroundColor = Color.FromUint((uint)_style.Color2);
            if (_isWp)
            {
                btnSym.Image = HelperXF.IconFileName("wps/" + _style.Symbol);
                // The label shows the symbol name without its "g16a_" prefix.
                lblSymbol.Text = _style.Symbol.Replace("g16a_", "");
            }
        }

        /// <summary>
        /// Colours, size, symbol and style flags are copied even if the tab was never opened. In
        /// that case the mark receives the cloned, default-adjusted style from InitStyle.
        /// </summary>
        public async Task<bool> Save ()
        {
            (Markex.Mark as IMarkStyle).Color1 = _style.Color1;
            (Markex.Mark as IMarkStyle).Color2 = _style.Color2;
            (Markex.Mark as IMarkStyle).Size1 = _style.Size1;
            (Markex.Mark as IMarkStyle).Symbol = _style.Symbol;
            (Markex.Mark as IMarkStyle).Flagstyle = _style.Flagstyle;
            // The name and default checkboxes are read only once the view exists. The HideName bit
            // is written to both the working copy and the mark.
            if (Content != null)
            {
                int flagstyle = _style.Flagstyle;
                HelperX.FlagSet(ref flagstyle, (int)EnumsConsts.eFlagsStyle.HideName, !chkShowname.Checked);
                (Markex.Mark as IMarkStyle).Flagstyle = _style.Flagstyle = flagstyle;
                if (chkDefault.Checked)
                    SaveDefaultStyle();
            }

            return true;
        }


        public void Help()
        {
        }
		public async Task<bool> DoCommand(eTabbedPageCommand cmd)
        {
            return false;
        }
    }
}
