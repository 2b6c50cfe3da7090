/*
 * Lazily builds one shared portal search page for downloading POIs and tours, initialising its
 * view once and returning the same instance on every later call.
 */
using Xamarin.Forms;

using LanraVia.Portal;


namespace BraroTec.Find
{
    class DownloadToursPage
    {
        static Page _instance;

        internal static Page Instance()
        {
            if (_instance == null)
            {
                _instance = new FindControl(eSearchMode.Portal, null) { Title = "Download Pois/Tours" };
                (_instance as ITabbedPageControl).InitView();
            }
            return _instance;
        }  
    }
}
