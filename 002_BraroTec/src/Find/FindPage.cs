/*
 * A tabbed search page with a portal search tab and an address search tab, each a FindControl,
 * kept as one shared instance through Instance(). The last used tab index is stored in settings:
 * it is reset to 0 when out of range, restored when the page is built and updated on every tab
 * change. InitView is called on each tab as it is shown.
 */
using Xamarin.Forms;
using LanraVia;
using BraroTec.Db;


namespace BraroTec.Find
{
    class FindPage : TabbedPage
    {
        static Page _instance = null;
        internal static Page Instance()
        {
            if (_instance == null)
            {
                _instance = new FindPage();
            }
            return _instance;
        }

        public FindPage()
        {
            base.Title = LanraVia.Localization.AppResources.TextFind;

            this.Children.Add(new FindControl(LanraVia.Portal.eSearchMode.Portal, this));
            this.Children.Add(new FindControl(LanraVia.Portal.eSearchMode.Address, this));
            if (App.Settings.FindPageLastPivot >= this.Children.Count) App.Settings.FindPageLastPivot = 0;

            this.CurrentPage = this.Children[App.Settings.FindPageLastPivot];
            (this.CurrentPage as ITabbedPageControl).InitView();
            this.CurrentPageChanged += Page_CurrentPageChanged;
        }

        void Page_CurrentPageChanged(object sender, System.EventArgs e)
        {
            (this.CurrentPage as ITabbedPageControl).InitView();
            App.Settings.FindPageLastPivot = this.Children.IndexOf(this.CurrentPage);
        }
    }
}
