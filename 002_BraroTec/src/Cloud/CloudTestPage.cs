/*
 * Shows one button per cloud provider and, when one is tapped, connects to that provider and
 * reports the outcome in a status label next to a busy indicator. InitView builds the controls and
 * stores the label and indicator in fields, which the asynchronous LoginCloud then updates. The
 * Box and GoogleDrive buttons are created disabled, so only DropBox and OneDrive can start a login
 * as the page stands.
 */
using System;
using Xamarin.Forms;

using LanraVia.Live;
using LanraVia.Live.Cloud;

using BraroTec.Helper;

namespace BraroTec.Cloud
{
	public class CloudTestPage : ContentPage
	{
		Label _status;
		ActivityIndicatorEx _busyIndicator;

		public CloudTestPage()
		{
			this.Title = "CloudTestPage";
			this.Icon = (FileImageSource) HelperXF.IconFileName("info");

			this.InitView();
		}

		public void InitView()
		{
			// Returns early once content exists, so a second call neither rebuilds the layout nor
			// attaches the click handlers again.
			if (this.Content != null) return;

			Button btnDropBox = new Button() { Text = "DropBox", HorizontalOptions = LayoutOptions.Start };
			btnDropBox.Clicked += (s, e) => LoginCloud(Providers.DropBox);

			Button btnOneDrive = new Button() { Text = "OneDrive", HorizontalOptions = LayoutOptions.Start };
			btnOneDrive.Clicked += (s, e) => LoginCloud(Providers.OneDrive);

			// Created with IsEnabled false, so this handler cannot fire until the button is
			// enabled.
			Button btnBox = new Button() { Text = "Box", HorizontalOptions = LayoutOptions.Start, IsEnabled = false };
			btnBox.Clicked += (s, e) => LoginCloud(Providers.Box);

			Button btnGoogleDrive = new Button() { Text = "GoogleDrive", HorizontalOptions = LayoutOptions.Start, IsEnabled = false };
			btnGoogleDrive.Clicked += (s, e) => LoginCloud(Providers.GoogleDrive);

			_status = new Label() { Text = "...", VerticalOptions = LayoutOptions.Center };

			_busyIndicator = new ActivityIndicatorEx() { IsVisible = false };

			StackLayout statusChild = new StackLayout() { Orientation = StackOrientation.Horizontal };
			statusChild.Children.Add(_status);
			statusChild.Children.Add(_busyIndicator);

			StackLayout stack = new StackLayout() { Orientation = StackOrientation.Vertical, Padding = new Thickness(10), VerticalOptions = LayoutOptions.FillAndExpand };
			stack.Children.Add(btnDropBox);
			stack.Children.Add(btnOneDrive);
			stack.Children.Add(btnBox);
			stack.Children.Add(btnGoogleDrive);
			stack.Children.Add(statusChild);

			this.Content = stack;
		}

		/// <summary>
		/// Status first reads "Connecting to DropBox", then either "DropBox, " plus the account
		/// text on success or the provider's StatusText on failure; the indicator is switched off
		/// on both paths.
		/// </summary>
		async void LoginCloud(Providers whichone)
		{
			_status.Text = "Connecting to " + whichone.ToString();
			_busyIndicator.SetRunning(true);

			// A new service object is made for every attempt, with an empty second argument, and
			// is not kept after the method returns.
			ICloudServices provider = App.HelperOS.CreateCloudServices(whichone, "");
			bool res = await provider.Connect();
			if (res)
			{
				string userName = await provider.GetAccountInfo();
				_status.Text = whichone.ToString() + ", " + userName;
			}
			else
			{
				_status.Text = provider.StatusText;
			}

			_busyIndicator.SetRunning(false);
		}

	}
}
