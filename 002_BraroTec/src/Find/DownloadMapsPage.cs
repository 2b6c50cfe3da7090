/*
 * Lazily builds one shared map-package download page, titled and initialised once, and returns it
 * until ClearInstance drops it so the next call rebuilds it.
 */
using Xamarin.Forms;

using LanraVia.Localization;


namespace BraroTec.Find
{
    class DownloadMapsPage
    {
        static Page _instance;

        internal static Page Instance()
        {
            if (_instance == null)
            {
                _instance = new PackagesControl(null);
                _instance.Title = "Download " + AppResources.TextDbMaps;
                (_instance as ITabbedPageControl).InitView();
            }
            return _instance;
        }


        internal static void ClearInstance ()
        {
            _instance = null;
        }
    }
}
