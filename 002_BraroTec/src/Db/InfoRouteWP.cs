/*
 * Edits a single route waypoint: its via-point state, coordinate and altitude, laid out in a
 * two-column grid. Show formats the waypoint's values into the controls, and Save parses them
 * back, returning false when the input cannot be used. The rest of the file holds list-view cells
 * and value converters for roadbook rows, route waypoints and trackpoints. Each cell binds label
 * or image properties to item properties by name. The converters turn raw item values such as
 * image bytes, style flags and metre distances into what the views display, and every converter is
 * one-way, throwing on ConvertBack.
 */
using System;
using System.Linq.Expressions;
using Xamarin.Forms;
using System.Threading.Tasks;
using BraroTec.Helper;
using LanraVia.Db;
using LanraVia;
using LanraVia.Geo;
using LanraVia.Localization;

namespace BraroTec.Db
{
    public class InfoRouteWP : StackLayout, ITabbedPageControl
    {
        EntryEx txtDateTime;
        EntryEx txtCoordinate;
        EntryEx txtAlt;
        ImageTextCheckbox chkRwpVia;

        public IMarkEx Markex { get; set; }
        /// <summary>
        /// Requires Markex to be a RouteWaypointEx holding a RouteWaypoint.
        /// </summary>
        LanraVia.Db.RouteWaypoint _rwp { get { return (Markex as RouteWaypointEx).Mark as RouteWaypoint; } }


        public InfoRouteWP()
        {

            // 2 columns: 1st narrow style, 2nd large wide
            Grid grid = new Grid()
            {
                ColumnDefinitions = 
                {   new ColumnDefinition { Width = GridLength.Auto },    // label
                    new ColumnDefinition { Width = GridLength.Star }    // entry
                },
                RowDefinitions=
                {   new RowDefinition { Height = GridLength.Auto },       // checkbox via
                    new RowDefinition { Height = GridLength.Auto },       // coordinates label
                    new RowDefinition { Height = GridLength.Auto },       // coordinates
                    new RowDefinition { Height = GridLength.Auto },       // alt
                },
            };

            // index starts at -1 so each ++index yields the next row; arguments evaluate left to
            // right, so in Add(view, 0, 2, ++index, index + 1) the row becomes 0 and the bottom
            // bound 1, spanning one row and both columns.
            int index = -1;
            chkRwpVia = new ImageTextCheckbox("Via point", "checked_")
            {
                HorizontalOptions = LayoutOptions.Start,
            };
            grid.Children.Add(chkRwpVia, 0, 2, ++index, index + 1);   

            txtCoordinate = new EntryEx();
            grid.Children.Add(new Label { Style = Styles.QvmTextLabelStyle, Text = AppResources.TextCoordinate }, 0, ++index); 
            grid.Children.Add(txtCoordinate, 0, 2, ++index, index + 1);

            txtAlt = new EntryEx();
            grid.Children.Add(txtAlt, 1, ++index);
            // Reuses index without incrementing it, placing the altitude label beside its entry in
            // row 3.
            grid.Children.Add(new Label { Style = Styles.QvmTextLabelStyle, Text = AppResources.ParameterAlt }, 0, index); 
          
            this.Children.Add(grid);
        }


        public void InitView() { }


        public void Show()
        {
            txtCoordinate.Text=LanraVia.Geo.Coordinatesystems.ToStringCoo(_rwp.Coordinate);
            txtAlt.Text = LanraVia.Geo.Units.ToStringAlt(_rwp.Coordinate.Altitude,false);
            // The checkbox reflects only the IntermediatePoint flag; RouteWPDontShow is not read
            // here.
            chkRwpVia.Checked = LanraVia.HelperX.IsFlagSet(_rwp.Flags, (int)EnumsConsts.eFlags.IntermediatePoint);
        }


        public async Task<bool> Save()
        {
            try
            {
                // flags
                int flags = _rwp.Flags;
                bool chk = HelperX.IsFlagSet(flags, (int)EnumsConsts.eFlags.IntermediatePoint);
                // Flags and symbol are rewritten only when the checkbox differs from the stored
                // state, so an unchanged checkbox keeps the current symbol. Checking sets both
                // IntermediatePoint and RouteWPDontShow and picks the circle symbol; unchecking
                // clears both and picks the square.
                if (chk != chkRwpVia.Checked)
                {
                    _rwp.Symbol = chkRwpVia.Checked ? "g16a_circle" : "g16a_square";
                    HelperX.FlagSet(ref flags, (int)EnumsConsts.eFlags.IntermediatePoint, chkRwpVia.Checked);
                    HelperX.FlagSet(ref flags, (int)EnumsConsts.eFlags.RouteWPDontShow, chkRwpVia.Checked);
                    _rwp.Flags = flags;
                }

                //Coordinate / Alt
                Coordinate pt = null;
                // An unparseable coordinate fails the save; by this point any flag change above
                // has already been written to the waypoint.
                if (Coordinatesystems.TryParse(txtCoordinate.Text, out pt))
                {
                    _rwp.Lat = pt.Latitude;
                    _rwp.Lon = pt.Longitude;
                }
                else
                {
                    return false;
                }

                double alt;
                // An empty altitude box is accepted and keeps the stored altitude; only non-empty
                // text that fails to parse rejects the save.
                if (Units.ParseAlt(txtAlt.Text, out alt))
                {   _rwp.Alt = alt;
                }
                else
                {   if (!string.IsNullOrEmpty(txtAlt.Text))
                    {   // there is a non-empty, non-parseable string in txtAlt 
                        return false;
                    }
                }

                return true;
            }
            catch (Exception)
            {
            }
            // Any exception during parsing or assignment ends up here and is reported as a failed
            // save.
            return false;
        }

        public void Help() { }


        public async Task<bool> DoCommand(eTabbedPageCommand cmd)
        {
            return false;
        }

    }


    /// <summary>
    /// Turns a byte array into an ImageSource; the stream factory builds a new MemoryStream over
    /// the same bytes each time it is invoked. Anything that is not a byte array yields null,
    /// leaving the image empty.
    /// </summary>
    class RbImageValueConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            byte[] imageAsBytes = value as byte[];
            if (imageAsBytes != null)
            {
                return ImageSource.FromStream(() => new System.IO.MemoryStream(imageAsBytes));
            }
            return null;
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
    /// <summary>
    /// Roadbook row showing only its image, stretched to fill the cell.
    /// </summary>
    class RoadbookRowListviewItem : ViewCell
    {
        public RoadbookRowListviewItem()
        {
            Image img = new Image()
            {
                Aspect = Aspect.Fill,
            };

            img.SetBinding(Image.SourceProperty, new Binding() { Path = "RbImage", Converter = new RbImageValueConverter() });

            this.View = img;
        }
    }

    /// <summary>
    /// Roadbook row with a fixed 30-unit name column and the image filling the remaining width,
    /// with no spacing between them.
    /// </summary>
    class RoadbookRowListviewItem_grid : ViewCell
    {
        public RoadbookRowListviewItem_grid()
        {
            Grid grid = new Grid()
            {
                Padding = 0,
                RowSpacing = 0,
                ColumnSpacing = 0,
                ColumnDefinitions = 
                {   new ColumnDefinition { Width = new GridLength(30) },    
                    new ColumnDefinition { Width = GridLength.Star }    
                },
                RowDefinitions=
                {   new RowDefinition { Height = GridLength.Star },       
                },
            };

            Label lb = new Label();
            lb.SetBinding(Label.TextProperty, "Name");

            Image img = new Image()
            {
                Aspect = Aspect.Fill,
            };
            img.SetBinding(Image.SourceProperty, new Binding() { Path = "RbImage", Converter = new RbImageValueConverter() });

            grid.Children.Add(lb, 0, 0);
            grid.Children.Add(img, 1, 0);
            this.View = grid;
        }
    }


    /// <summary>
    /// Bound to the whole item via path "."; the name is hidden only for a RouteWaypoint whose
    /// style has HideName set, and any other value leaves it visible.
    /// </summary>
    class RwpConverterNameVisible : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var rwp = value as RouteWaypoint;
            if (rwp!=null)
            {
                if (rwp.Flagstyle.IsFlagSet((int)EnumsConsts.eFlagsStyle.HideName))
                {
                    return false;
                }
            }

            return true;
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
    
    class RwpConverterDist : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            double m=0;
            // Reads the value through its string form, so any numeric type works; zero, negatives
            // and unparseable text all give an empty string. For example, 0 gives "", while 1500
            // goes through Units.ToStringDist(1500).
            if (double.TryParse(value.ToString(), out m))
            {
                if (m>0)
                {
                    return Units.ToStringDist(m);
                }
            }

            return string.Empty;
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    class RwpConverterBackground : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Ignores its input and always returns blue.
            return Color.Blue;
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    class RouteWpListviewItem : ViewCell
    {
        public RouteWpListviewItem()
        {

            // 3 columns: symbol | name + info | distance
            Grid grid = new Grid()
            {   Padding = new Thickness(0, 3, 0, 3),
                RowSpacing=0,
                ColumnSpacing = 5,
                ColumnDefinitions = 
                {   new ColumnDefinition { Width = new GridLength(16) },
                    new ColumnDefinition { Width = GridLength.Star }, 
                    new ColumnDefinition { Width = GridLength.Auto },
                },
                RowDefinitions=
                {   new RowDefinition { Height = GridLength.Auto },      // name + distance
                    new RowDefinition { Height = GridLength.Auto },      // info
                    
                },
            };

            var lbName = new Label
            {
                Style = Styles.QvmTextMediumStyle,
                LineBreakMode = LineBreakMode.TailTruncation,
             };
            lbName.SetBinding(Label.TextProperty, "Name");
            lbName.SetBinding(VisualElement.IsVisibleProperty, new Binding { Path=".", Converter=new RwpConverterNameVisible() });

            var lbInfo = new Label
            {
                Style = Styles.QvmTextNormalStyle,
                LineBreakMode = LineBreakMode.WordWrap,
            };
            lbInfo.SetBinding(Label.TextProperty, "Info");

            var lbDist = new Label
            {
                Style = Styles.QvmTextNormalStyleBold,
                HorizontalTextAlignment = TextAlignment.End,
                VerticalOptions = LayoutOptions.End,
            };

            lbDist.SetBinding(Label.TextProperty, new Binding { Path = "TotalMeters", Converter=new RwpConverterDist() });
            
            // The name spans the 16-unit column and the star column in row 0, the info sits in the
            // star column of row 1, and the distance occupies the auto column across both rows,
            // aligned to the bottom right.
            grid.Children.Add(lbName, 0, 2, 0, 1);
            grid.Children.Add(lbInfo, 1, 1);
            grid.Children.Add(lbDist, 2, 3, 0, 2);
            this.View = grid;
        }
    }


    /// <summary>
    /// Trackpoint row with a single truncated label bound to ListInfo.
    /// </summary>
    class TrackpointListviewItem : ViewCell
    {
        public TrackpointListviewItem()
        {
            var lbName = new Label
            {
                Style = Styles.QvmTextNormalStyle,
                LineBreakMode = LineBreakMode.TailTruncation,
            };
            lbName.SetBinding(Label.TextProperty, "ListInfo");
            this.View = lbName;
        }
    }


}
