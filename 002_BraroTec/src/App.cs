/*
 * Keeps the services handed in by the platform host in static properties so that every page can
 * reach them. It then makes a navigation stack with the start page as its root, and pauses or
 * resumes the map page as the app sleeps or wakes.
 */
using LanraVia;
using LanraVia.Db;
using LanraVia.Gps;
using LanraVia.Navi;

using Xamarin.Forms;

namespace BraroTec
{
    public class App : Application
    {
        public static IAllDatatabases AllMyData { get; set; }
        public static IHelperOS HelperOS { get; set; }
        public static IGpsListener GpsListener { get; set; }
        public static AppSettings Settings { get; set; }
        public static ActiveNavi NaviHelper { get; set; }
        public static bool Animate { get; set; }

        public App(IAllDatatabases allmydata, AppSettings settings, IHelperOS helperos, IGpsListener gpslistener, ActiveNavi navihelper)
        {
            AllMyData = allmydata;
            Settings = settings;
            HelperOS = helperos;
            GpsListener = gpslistener;
            NaviHelper = navihelper;

            // Device.OnPlatform takes the iOS, Android and Windows Phone values in that order, so
            // page transitions are animated only on iOS.
            Animate = Device.OnPlatform(true, false, false);

            MainPage = new NavigationPage(new MainPage());
        }

        /// <summary>
        /// Compares the exact runtime type, so a subclass of MainPage on top of the stack does not
        /// count.
        /// </summary>
        public static bool IsMainPageCurrent { get { return HelperXF.CurrentPage.GetType() == typeof(MainPage); } }
        public static bool IsMapPageCurrent { get { return HelperXF.CurrentPage.GetType() == typeof(Maps.MapPage); } }

        protected override void OnStart()
        {
        }

        protected override void OnSleep()
        {
            Maps.MapPage.Pause();
        }

        protected override void OnResume()
        {
            Maps.MapPage.Resume();
        }
    }
}
