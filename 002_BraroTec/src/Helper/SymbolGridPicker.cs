using Xamarin.Forms;
using System;
using System.Collections.Generic;
using BraroTec.Db;
using System.Threading.Tasks;
using LanraVia.Localization;
using LanraVia;

namespace BraroTec.Helper
{
	/// <summary>
	/// Pick builds and pushes a modal page with a grid of waypoint symbol buttons, six per row,
	/// plus a cancel button. It returns a task that completes with the tapped icon's name. Cancel
	/// or back navigation completes it with the current name unchanged. A shared closing flag lets
	/// only the first of these actions act. MarkInfoPage.AnotherPageIsOpen is set while the page is
	/// open and cleared on each of those exits.
	/// </summary>
	public class SymbolGridPicker : ContentPage
    {
		static public Task<string> Pick(string title, string current)
		{
			MarkInfoPage.AnotherPageIsOpen = true;
			var navigation = HelperXF.CurrentPage.Navigation;

			// The caller awaits this task. TrySetResult is used so that a second completion
			// attempt is ignored and doesn't throw.
			TaskCompletionSource<string> tcs = new TaskCompletionSource<string>();
			// Shared by every handler below and read by the back handler, so only the first exit
			// pops the page and sets the result.
			bool closing = false;
			 
			var lbltitle = new Label
			{
				Text = title, 
				Style = Styles.QvmTextTitleStyle
			};
			var btnequal = new Button
            {
                Text = AppResources.DialogCancel,
                WidthRequest = 100,
			    HorizontalOptions = LayoutOptions.Start
		    };
			// Pops the page before completing, so the awaiting caller resumes with the page
			// already gone.
			btnequal.Clicked += async (s, e) => 
			{
				if (closing) return;
				closing = true;
				MarkInfoPage.AnotherPageIsOpen = false;
				await navigation.PopModalAsync(App.Animate);
				tcs.TrySetResult(current);
			};
			
			var grid = new Grid()
			{
			    ColumnSpacing = 1,
			    RowSpacing = 1,
			    HorizontalOptions = LayoutOptions.Center
			};
			// Each name also loads its image from "wps/" + name.
			var icons = new List<string>();
			icons.Add("g16a_airport");
			icons.Add("g16a_anchor");
			icons.Add("g16a_arrow2");
			icons.Add("g16a_bank");
			icons.Add("g16a_bar");
			icons.Add("g16a_beach");
			icons.Add("g16a_bridge");
			icons.Add("g16a_building");
			icons.Add("g16a_campground");
			icons.Add("g16a_cemetery");
			icons.Add("g16a_church");
			icons.Add("g16a_circle");
			icons.Add("g16a_fishingarea");
			icons.Add("g16a_fuel");
			icons.Add("g16a_geocache");
			icons.Add("g16a_geocachefound");
			icons.Add("g16a_lodging");
			icons.Add("g16a_movietheater");
			icons.Add("g16a_parking");
			icons.Add("g16a_residence");
			icons.Add("g16a_restaurant");
			icons.Add("g16a_shipwreck");
			icons.Add("g16a_shopping");
			icons.Add("g16a_skull");
			icons.Add("g16a_square");
			icons.Add("g16a_stadium");
			icons.Add("g16a_tower");
            icons.Add("g16a_flag");
            icons.Add("g16a_tunnel");
            icons.Add("g16a_zoo");
            var col = 0;
			var row = 0;
			foreach(var iconname in icons)
			{
				var sizereq = HelperXF.ButtonListSize;
				var b = new Button
				{
				    WidthRequest = sizereq,
				    HeightRequest = sizereq,
				    BorderColor = Color.Black,
				    BorderWidth = iconname.Equals(current) ? 3 : 0,
				    StyleId = iconname,
				    CommandParameter = iconname,
				    BackgroundColor = Color.White,
				    Image = (FileImageSource)HelperXF.IconFileName("wps/" + iconname)
				};
				// The radius follows the border width, so only the current symbol's button is
				// rounded.
				b.BorderRadius = (int)b.BorderWidth;
				b.Clicked += async (s, e) =>
				{
					if (closing) return;
					closing = true;
					MarkInfoPage.AnotherPageIsOpen = false;
					await navigation.PopModalAsync(App.Animate);
				    // StyleId carries the icon name, so the handler needs no captured loop
				    // variable.
				    tcs.TrySetResult((s as Button).StyleId);
				};
				grid.Children.Add(b, col++, row);
				// Wraps after column 5, so the 30 icons fill rows 0 to 4.
				if (col > 5)
				{
					row++;
					col = 0;
				}
			}

		    var lytline1 = new StackLayout
		    {
		        Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.CenterAndExpand
		    };
		    lytline1.Children.Add(btnequal);

		    var lytcnt = new StackLayout
		    {
		        Padding = new Thickness(0, 40, 0, 0),
                VerticalOptions = LayoutOptions.Start,
		        HorizontalOptions = LayoutOptions.Center,
		        Orientation = StackOrientation.Vertical
		    };
		    lytcnt.Children.Add(lbltitle);
            lytcnt.Children.Add(grid);
            lytcnt.Children.Add(lytline1);
            
			var page = new ContentPage
			{
				Content = lytcnt
			};
			// Back navigation is handled through the closing getter, and the callback resolves
			// with the unchanged current name.
			HelperXF.OnModalBack(page, () => closing, () =>
			{
				MarkInfoPage.AnotherPageIsOpen = false;
				tcs.TrySetResult(current);
			});
			// The push isn't awaited; the task returns at once and completes later from a handler.
			navigation.PushModalAsync(page);
			return tcs.Task;
		}
	}
}
