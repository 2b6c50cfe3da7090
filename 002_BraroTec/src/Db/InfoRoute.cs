/*
 * Shows a route's summary text and its routing profile, with a button that opens the routing
 * options for the route and refreshes the text when they change. Show re-reads Markex on every
 * call, and DoCommand reuses Show for the UpdateSummary command.
 */
using BraroTec.Helper;
using System;
using Xamarin.Forms;
using LanraVia.Localization;
using LanraVia.Db;
using LanraVia.Geo;
using LanraVia;
using System.Threading.Tasks;
using LanraVia.Cyterix;
using BraroTec.Navi;

namespace BraroTec.Db
{
    public class InfoRoute : StackLayout, ITabbedPageControl
    {
        RouteEx _routeEx;

        public IMarkEx Markex { get; set; }


        Label lblSummary;

        public InfoRoute()
        {
            lblSummary = new Label() { Style = Styles.QvmTextLabelStyleAccent, Text = "-" };

            Button buttonOptions = new Button()
            {
                Text = AppResources.NaviRoutingOptions,
                HorizontalOptions = LayoutOptions.Start,
            };
            buttonOptions.Clicked += btnOptions_Clicked;

            this.Children.Add(lblSummary);
            this.Children.Add(buttonOptions);
        }


        async void btnOptions_Clicked(object sender, EventArgs e)
        {
            // _routeEx is set only in Show, so this passes whatever route Show last cast from
            // Markex; a true result means the options changed, and the summary is rebuilt.
            var res = await NaviOptions.Choose(_routeEx);
            if (res)
            {
                Show();
            }
        }


        public void InitView() { }



        public void Show()
        {
            _routeEx = Markex as RouteEx;

            string summary= Markex.Viewmodel.GetSummary(Markex.Mark);
            // A null summary leaves the previous text in place, which is the initial "-" if
            // nothing was shown yet.
            if (summary != null)
            {
                lblSummary.Text = summary + "\n" + _routeEx.Profile;
            }
        }


        public async Task<bool> Save()
        {
            return true;
        }


        public async Task<bool> DoCommand(eTabbedPageCommand cmd)
        {
            if (cmd == eTabbedPageCommand.UpdateSummary)
            {
                this.Show();
                return true;
            }
            return false;
        }

        public void Help() { }
    }



}
