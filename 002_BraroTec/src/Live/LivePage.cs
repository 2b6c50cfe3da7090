/*
 * Builds a three-tab page for live location features and creates each tab's view only when that
 * tab is shown. The page remembers which tab was last selected. The list cell, together with its
 * two converters, shows a mark's name, a marker for Id 0, and the date with optional info. Its
 * visibility checkbox saves the mark through the shared static ViewModel and then refreshes it on
 * the map. The send tab builds an email form that sends the current GPS position plus an optional
 * status message, and reports progress in a status label.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using LanraVia;
using LanraVia.Db;
using LanraVia.Geo;
using LanraVia.Localization;
using BraroTec.Helper;
using BraroTec.Maps;

namespace BraroTec.Live
{
    /// <summary>
    /// The tabs are added in a fixed order (0 share, 1 shared, 2 send), and the stored pivot index
    /// selects a tab by that position.
    /// </summary>
    class LivePage : TabbedPage
    {
        static internal Page Instance()
        {
            return new LivePage();
        }
        public LivePage() : base()
        {
            Title = AppResources.LivePageTitle;
            Children.Add(new ShareControl(this));
            Children.Add(new SharedControl(this));
            Children.Add(new SendControl(this));
            // The change handler is attached only after this assignment, so the starting tab is
            // initialized explicitly on the next line.
            CurrentPage = Children[App.Settings.LivePageLastPivot];
            (CurrentPage as ITabbedPageControl).InitView();
            CurrentPageChanged += Page_CurrentPageChanged;

            var helpItem = new ToolbarItem()
            {
                Icon = HelperXF.IconFileName("help"),
                Text = AppResources.HelpPageTitle,
                Order = ToolbarItemOrder.Secondary,
            };
            // Help goes to whichever tab is current at click time, so every child added above must
            // implement ITabbedPageControl, or the as-cast yields null and the call throws.
            helpItem.Clicked += (s, e) => { (CurrentPage as ITabbedPageControl).Help(); };
            ToolbarItems.Add(helpItem);
        }
        /// <summary>
        /// InitView runs on every switch, so each tab must tolerate repeated calls; SendControl
        /// builds its layout only once.
        /// </summary>
        private void Page_CurrentPageChanged(object sender, EventArgs e)
        {
            (CurrentPage as ITabbedPageControl).InitView();
            App.Settings.LivePageLastPivot = Children.IndexOf(CurrentPage);
        }
    }

    internal class IdValueConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The unboxing cast needs a boxed int, so a null or other type throws. Id 0 gives "("
            // + AppBarNewText + ")", and any other Id gives an empty string.
            return ((int)value == 0) ? "(" + AppResources.AppBarNewText + ")" : "";
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only one-way bindings are supported.
            throw new NotImplementedException();
        }
    }
    internal class TimeInfoValueConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var wp = value as Waypoint;
            // A waypoint with Info "Summit" gives "<short date>, Summit", empty Info gives the
            // date alone, and a null or non-Waypoint value gives "".
            return (wp != null) ? wp.DatetimeLocal.ToStringDateShort() + (!string.IsNullOrEmpty(wp.Info) ? ", " + wp.Info : "") : "";
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
    internal class SharedListviewItem : ViewCell
    {
        /// <summary>
        /// This field is shared by every cell and must be set before any checkbox click, since the
        /// handler uses it to save the mark and build the extended mark.
        /// </summary>
        public static ViewModel Viewmodel;
        public SharedListviewItem()
        {
            var name = new Label
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                LineBreakMode = LineBreakMode.NoWrap,
                Style = Styles.QvmTextNormalStyle
            };
            name.SetBinding(Label.TextProperty, "Name");

            var markid = new Label
            {
                Style = Styles.QvmTextNormalStyle
            };
            markid.SetBinding(Label.TextProperty, new Binding { Path = "Id", Converter = new IdValueConverter() });

            var date = new Label
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                LineBreakMode = LineBreakMode.NoWrap,
                Style = Styles.QvmTextLabelStyle
            };

            // Path "." passes the whole row item to the converter, which needs both the date and
            // the Info of the Waypoint.
            date.SetBinding(Label.TextProperty, new Binding { Path = ".", Converter = new TimeInfoValueConverter() });

            var cb_Visible = new ImageCheckbox("visible_");
            cb_Visible.SetBinding(ImageCheckbox.CheckedProperty, "Visible");

            // The row item becomes the CommandParameter so the click handler knows which mark this
            // checkbox belongs to.
            cb_Visible.SetBinding(Button.CommandParameterProperty, new Binding ("."));

            cb_Visible.Clicked += async delegate (object sender, EventArgs e)
            {
                var cb = (ImageCheckbox)sender;
                var m = (IMark)cb.CommandParameter;
                // Checked is read with .Value, which throws if it is null. The mark is saved
                // before the map update, which is built from the same changed mark.
                m.Visible = cb.Checked.Value;
                Viewmodel.SaveMark(m);
                await MapPage.UpdateMark(DbHelper.NewMarkEx(m, Viewmodel));
            };


            var layout = new Grid
            {
                Padding = new Thickness(12, 0, 0, 0),
                RowDefinitions = 
                {
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
					new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
				},
                ColumnDefinitions = 
                {
                    new ColumnDefinition(),
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Auto },
                }
            };
            layout.Children.Add(name, 0, 0);
            layout.Children.Add(markid, 1, 0);
            // The date spans columns 0 to 1 of row 1, under the name and the Id marker.
            layout.Children.Add(date, 0, 2, 1, 2);
            // The checkbox sits in column 2 and spans both rows.
            layout.Children.Add(cb_Visible, 2, 3, 0, 2);
            View = layout;
         }
    }
	public class SendControl : ContentPage, ITabbedPageControl
	{
        Button btnSendEmail;
        Label lblMessage;
        EntryEx txtMessage, txtAddress;
		/// <summary>
		/// The constructor sets only the tab title and icon, and the layout waits for InitView.
		/// </summary>
		public SendControl(Page page) : base()
		{
            Title = AppResources.TextSend;
            Icon = HelperXF.IconFileName("senden");
        }
        #region ITabbedPageControl
        public void InitView()
        {
            // The null check makes InitView idempotent when the tab is revisited.
            if (Content == null)
            {
                var layout = new Grid
                {
                    Padding = new Thickness(10),
                    ColumnSpacing = 10,
                    RowSpacing = 15,
                    ColumnDefinitions = 
                    {
                        new ColumnDefinition { Width = GridLength.Auto },
                        new ColumnDefinition(),
                    },
                    RowDefinitions =
                    {
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto },
                    }
                };
                // The row counter starts at -1 so that ++i yields 0 for the header. Rows then run
                // as header 0, address 1, message 2, button 3 and status 4.
                int i = -1;
                var headervia = new Label
                {
                    Text = AppResources.TextSendToSomeone,
                    Style = Styles.QvmTextLabelStyle,
                    HorizontalOptions = LayoutOptions.Start
                };
                // ++i is evaluated before i + 1, so the header covers rows 0 to 1 (row 0 only)
                // across both columns.
                layout.Children.Add(headervia, 0, 2, ++i, i + 1);

                var lblEmailaddress = new Label
                {
                    Text = "eMail " + AppResources.TextAddress,
                    Style = Styles.QvmTextLabelStyle,
                    HorizontalOptions = LayoutOptions.Start
                };
                layout.Children.Add(lblEmailaddress, 0, ++i);

                txtAddress = new EntryEx { Keyboard = Keyboard.Email, Text = App.Settings.SendEmailAddress };
                // Each edit writes the text back to settings, so the settings always hold the
                // address shown here.
                txtAddress.TextChanged += (s, e) =>
                {
                    App.Settings.SendEmailAddress = txtAddress.Text;
                };
                layout.Children.Add(txtAddress, 1, i);

                var lblMessageText = new Label
                {
                    Text = AppResources.TextSendMyStatus,
                    Style = Styles.QvmTextLabelStyle,
                    HorizontalOptions = LayoutOptions.Start
                };
                layout.Children.Add(lblMessageText, 0, ++i);

                txtMessage = new EntryEx { Keyboard = Keyboard.Text, Text = App.Settings.ShareMessage };
                txtMessage.TextChanged += (s, e) =>
                {
                    App.Settings.ShareMessage = txtMessage.Text;
                };
                layout.Children.Add(txtMessage, 1, i);

                btnSendEmail = new Button { Text = AppResources.TextSend + " eMail", HorizontalOptions = LayoutOptions.Start };
                btnSendEmail.Clicked += btnSendEmail_Clicked;
                layout.Children.Add(btnSendEmail, 0, ++i);

                lblMessage = new Label { Text = "", Style = Styles.QvmTextLabelStyleAccent, HorizontalOptions = LayoutOptions.Start };
                layout.Children.Add(lblMessage, 0, 2, ++i, i + 1);


                Content = layout;
            }
        }
        private void btnSendEmail_Clicked(object sender, EventArgs e)
        {
            // Without internet the error appears in the status label. Otherwise ShowMessage is
            // passed to CreateEmail as its reporting callback.
            if (App.HelperOS.IsConnectedInternet(false))
            {
                App.HelperOS.CreateEmail(txtAddress.Text, AppResources.EmailSubject2, GetMessageBody, null, ShowMessage);
            }
            else ShowMessage(AppResources.TextNoInternet, eReportStatus.Error);

        }
        private string GetMessageBody
        {
            get
            {
                // A message such as "On my way" becomes "\nOn my way", so it lands on its own
                // line. An empty message adds nothing.
                var s = string.IsNullOrEmpty(App.Settings.ShareMessage) ? "" : "\n" + App.Settings.ShareMessage;
                // The body is the send-format coordinate carrying ShareMyID and the message, then
                // a newline, then the Bing-format coordinate of the same location.
                return App.GpsListener.MyLocation.Location.ToStringCoordinateForSend(App.Settings.ShareMyID, s) + "\n" + App.GpsListener.MyLocation.Location.ToStringCoordinateBing();
            }
        }
        /// <summary>
        /// The label update is dispatched to the main thread, so this callback can be called from
        /// any thread. It always returns true.
        /// </summary>
        private bool ShowMessage(string message, eReportStatus status, int percent = 0)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                lblMessage.Text = message;
            });
            return true;
        }
        public void Show()
        {
        }
        public void Help()
        {
        }
        public IMarkEx Markex
        {
            get;
            set;
        }
        /// <summary>
        /// This tab has nothing to save, so Save reports success and DoCommand handles no command.
        /// </summary>
        public async Task<bool> Save()
        {
            return true;
        }
        bool Dirty
        {
            get;
            set;
        }
        public async Task<bool> DoCommand(eTabbedPageCommand cmd)
        {
            return false;
        }
        #endregion
    }
}
