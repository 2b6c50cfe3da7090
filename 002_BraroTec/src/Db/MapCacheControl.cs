/*
 * A tabbed settings page for how one map uses its tile cache. InitView builds the page once, on
 * its first call, from the MapItem held by Markex; it then calls Show, which turns the map's
 * server and cache flags into one of four picker values. Save turns the picked value back into a
 * cache mode on the map. Two buttons report or delete the stored tiles through App.AllMyData.
 * Markex must be set before InitView runs, and the buttons and Show rely on the map and picker
 * fields that InitView fills.
 */
using System.Threading.Tasks;
using Xamarin.Forms;
using System.Collections.Generic;
using System;
using System.IO;
using LanraVia;
using LanraVia.Db;
using LanraVia.Xy;
using LanraVia.Geo;
using LanraVia.Localization;
using BraroTec.Helper;
using BraroTec.Maps;


using System.Threading.Tasks;

namespace BraroTec.Db
{
	/// <summary>
	/// Map cache settings.
	/// </summary>
	public class MapCacheControl : ContentPage, ITabbedPageControl
	{
		MapItem map;


		public IMarkEx Markex { get; set; }
		bool Dirty { get; set; }

		OptionPicker<int> pickCache;
		Label txtCache;
		public MapCacheControl()
		{
			Title = "Cache";
			Icon = (FileImageSource)HelperXF.IconFileName("cache");
		}

		public void InitView()
		{
			// Content is the build-once guard, so later calls change nothing and do not call Show
			// again.
			if (Content == null)
			{
				map = Markex.Mark as MapItem;

				var grid = new StackLayout() { Orientation = StackOrientation.Vertical };
				grid.Padding = new Thickness(10);

				{
					int labelsize = 80;
					int controlsize = 220;
					pickCache = new OptionPicker<int>("Cache mode", labelsize, controlsize);
					pickCache.ValueLabels = new List<string> () { LanraVia.Localization.AppResources.ParameterMapAutorefresh, LanraVia.Localization.AppResources.ParameterServerOnly,
						LanraVia.Localization.AppResources.ParameterCacheServer, LanraVia.Localization.AppResources.ParameterCacheOnly
					};
					// Values 1 to 4 pair up in order with the four labels above and with the cases
					// tested in Show and Save.
					pickCache.Values = new List<int> () { 1, 2, 3, 4 };
					grid.Children.Add(pickCache);


					var btnClear = new Button () { Text = AppResources.TextClearCache };
					btnClear.HorizontalOptions = LayoutOptions.Start;
					btnClear.Clicked += btnClearCache_Clicked;
					grid.Children.Add(btnClear);


					var btnInfo = new Button () { Text = "Tiles Info" };
					btnInfo.HorizontalOptions = LayoutOptions.Start;
					btnInfo.Clicked += btnTilesInfo_Clicked;
					grid.Children.Add(btnInfo);

					txtCache = new Label() { Style = Styles.QvmTextLabelStyle, Text = "" };
					txtCache.HorizontalOptions = LayoutOptions.Start;
					grid.Children.Add(txtCache);

				}

				Content = grid;

				Show();
			}
		}

		void btnTilesInfo_Clicked(object sender, EventArgs e)
		{
			try
			{
				long bytes;
				// GetMapCacheName reports the cache size through bytes; the tile count is only
				// read when that size is above zero.
				var name = App.AllMyData.GetMapCacheName(map.Name, out bytes);
				if (bytes > 0)
				{
					txtCache.Text = $"{Path.GetFileName(name)}\n{Units.FormatSizeMem(bytes, Units.eSizeUnit.KB)}, {App.AllMyData.GetMapCache(map.Name).CountTiles} tiles.";
				}
				else
				{
					txtCache.Text = "No cache";
				}

			}
			catch (Exception ex)
			{
				HelperXF.ShowExceptionMessage(ex);
			}
		}


		async void btnClearCache_Clicked(object sender, EventArgs e)
		{
			try
			{

				long bytes;
				var name = App.AllMyData.GetMapCacheName(map.Name, out bytes);
				if (bytes > 0)
				{
					if (await HelperXF.CurrentPage.DisplayAlert("", AppResources.TextClearCache, AppResources.DialogYes, AppResources.DialogCancel))
					{
						App.AllMyData.GetMapCache(map.Name).DeleteAllTiles();
						// The info handler is called with null arguments to refresh the label with
						// the size and tile count after deletion.
						btnTilesInfo_Clicked(null, null);
					}
				}
				else
				{
					txtCache.Text = "No cache";
				}

			}
			catch (Exception ex)
			{
				HelperXF.ShowExceptionMessage(ex);
			}
		}

		public void Show()
		{
			if (!map.IsOfflineMap)
			{
				// UseServerAuto is tested first and wins over the other flags; if no case matches,
				// the picker keeps whatever it showed before.
				if (map.UseServerAuto)
				{
					pickCache.SelectedItem = 1; // cache / server auto
				}
				else if (map.UseServer && !map.UseCache)
				{
					pickCache.SelectedItem = 2;
				}
				else if (map.UseServer && map.UseCache)
				{
					pickCache.SelectedItem = 3;
				}
				else if (!map.UseServer && map.UseCache)
				{
					pickCache.SelectedItem = 4;
				}
			}
			else
			{
				// For offline maps the picker is hidden, and Save also leaves their cache mode
				// untouched.
				pickCache.IsVisible = false;
			}
		}

		public async Task<bool> Save()
		{
			// The one-millisecond delay makes the method yield once before the picker is read.
			await Task.Delay(1);
			if (Content != null)
			{
				//attention: in virgin Forms the app crashes when navigating before switch pages (weird)
				if (!map.IsOfflineMap)
				{
					if (pickCache.SelectedItem == 1)
					{
						map.CacheModeOptionPicker = (int)MapEx.CacheMode.cached;
					}
					else if (pickCache.SelectedItem == 2)
					{
						map.CacheModeOptionPicker = (int)MapEx.CacheMode.online;
					}
					else if (pickCache.SelectedItem == 4)
					{
						map.CacheModeOptionPicker = (int)MapEx.CacheMode.offline;
					}
					else
					{
						// Any value other than 1, 2 or 4, including 3 or no selection at all, is
						// saved as onlineAndCache.
						map.CacheModeOptionPicker = (int)MapEx.CacheMode.onlineAndCache;
					}
				}

			}

			return true;
		}

		public void Help()
		{
		}

		public async Task<bool> DoCommand(eTabbedPageCommand cmd)
		{
			return false;
		}
	}
}
