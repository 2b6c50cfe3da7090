/*
 * Hosts five GPS-related tabs in one cached tabbed page and reopens the tab last stored in
 * settings. The visible tab's InitView runs at construction and on each tab switch, and each
 * switch also writes the new tab index back to settings.
 */
using Xamarin.Forms;


namespace BraroTec.GPS
{
    class GpsPage : TabbedPage
    {
        static Page _instance;

        internal static Page Create ()
        {
            if (_instance == null)
            {
                _instance = new GpsPage ();
            }
            return _instance;
        }


        public GpsPage()
		{
            Title = "GPS";

			Children.Add (new GpsControl());
            Children.Add (new TracklogControl()); 
            Children.Add (new WeatherControl()); 

            Children.Add (new AstroControl()); 
            Children.Add (new CompassControl (false)); 
            // The stored index follows the Children.Add order above, so 1 selects the tracklog
            // tab.
            CurrentPage = Children[App.Settings.GpsPageLastPivot];

            (CurrentPage as ITabbedPageControl).InitView();
            CurrentPageChanged += GpsPage_CurrentPageChanged;
        }


        void GpsPage_CurrentPageChanged (object sender, System.EventArgs e)
        {
            (CurrentPage as ITabbedPageControl).InitView();
            App.Settings.GpsPageLastPivot = Children.IndexOf(CurrentPage);
        }
    }
}
