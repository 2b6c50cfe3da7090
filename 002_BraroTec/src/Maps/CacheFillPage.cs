/*
 * A Xamarin.Forms page that works out which tiles of one map are needed for a chosen region, zoom
 * range and radius, then downloads them into that map's cache. Changing the mode picker, the
 * radius text or either zoom stepper reruns CalculateTiles, which rebuilds the shared tiles list
 * and the z1, z2 and r_meter fields. Start is enabled only when the count is above zero and below
 * the limit. The Start handler saves those fields to settings and walks the same list, downloading
 * each tile. The downloading flag stops that loop when cleared and blocks recalculation while it
 * is set.
 */
using LanraVia;
using BraroTec.Helper;
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace BraroTec.Maps
{
	public class CacheFillPage : ContentPage
	{
		Button btnOk;
		EntryEx txtRadius;
		ProgressBar progressBar;
		Label txtTiles;
		Stepper txtMinZoom;
		Stepper txtMaxZoom;
		Label lblMinZoom;
		Label lblMaxZoom;
		OptionPicker<int> pickWhere;
		/// <summary>
		/// Filled by CalculateTiles and enumerated by btnOk_Clicked; changing it during that
		/// foreach would throw, which is one reason CalculateTiles returns early while downloading.
		/// </summary>
		List<LanraVia.Tiles.WebTile> tiles;
		int z1;
		int z2;
		/// <summary>
		/// Highest zoom for which the last full calculation ran; CalculateTiles compares against it
		/// to skip recalculating when the maximum zoom is raised.
		/// </summary>
		int z2_prev;
		int r_meter;
		bool downloading;
		/// <summary>
		/// The constructor needs mapex.Mark to be a MapItem, since _map is dereferenced straight
		/// away.
		/// </summary>
		LanraVia.Db.MapItem _map;

		public CacheFillPage(LanraVia.Db.MapEx mapex)
		{
			Title = LanraVia.Localization.AppResources.TextCacheFill;

			_map = mapex.Mark as LanraVia.Db.MapItem;

			tiles = new List<LanraVia.Tiles.WebTile>();

			Grid grd = new Grid { Padding = 10 };
			grd.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
			grd.ColumnDefinitions.Add(new ColumnDefinition());
			grd.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			grd.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			grd.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			grd.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			grd.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			grd.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			grd.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			grd.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			// Starts at -1 so the first "rowcnt += 1" lands on row 0; each increment moves down a
			// row, while a bare rowcnt reuses the current row for the label column.
			int rowcnt = -1;

			grd.Children.Add(new Label { Style = Styles.QvmTextLabelStyleAccent, Text = _map.Name }, 0, 2, rowcnt += 1, rowcnt + 1);

			txtRadius = new EntryEx { Text = App.Settings.CacheFillRadius.ToString(), Keyboard = Keyboard.Numeric, WidthRequest = 100, HorizontalOptions = LayoutOptions.Start };
			txtRadius.TextChanged += (s, e) => { CalculateTiles(); };
			pickWhere = new OptionPicker<int>("", 0, 0);
			pickWhere.ValueLabels = new List<string> { LanraVia.Localization.AppResources.TextMapDetail, LanraVia.Localization.AppResources.CacheFillAroundMarks };
			// 0 means visible map detail and 1 means around marks, matching the CacheFillMode test
			// in CalculateTiles.
			pickWhere.Values = new List<int> { 0, 1 };
			pickWhere.SelectedItem = App.Settings.CacheFillMode;
			pickWhere.OnNewValue += (newvalue) =>
			{
				App.Settings.CacheFillMode = newvalue;
				// The radius only affects mode 1.
				txtRadius.IsEnabled = newvalue == 1;
				CalculateTiles();
			};
			grd.Children.Add(pickWhere, 1, rowcnt += 1);
			grd.Children.Add(new Label { Style = Styles.QvmTextLabelStyle, Text = "Region to cache", VerticalOptions = LayoutOptions.Center }, 0, rowcnt);

			// Zoom
			int zmin = App.Settings.CacheFillZmin;
			// Clips the saved zoom into this map's zoom range before it becomes the stepper value.
			HelperX.Clip(ref zmin, _map.MinZoomLevel, _map.MaxZoomLevel);
			txtMinZoom = new Stepper { Increment = 1, Minimum = _map.MinZoomLevel, Maximum = _map.MaxZoomLevel, Value = zmin, HorizontalOptions = LayoutOptions.Start };
			txtMinZoom.ValueChanged += (s, e) => { CalculateTiles(); };
			lblMinZoom = new Label { Style = Styles.QvmTextLabelStyle, VerticalOptions = LayoutOptions.Center };
			grd.Children.Add(lblMinZoom, 0, rowcnt += 1);
			grd.Children.Add(txtMinZoom, 1, rowcnt);

			grd.Children.Add(new Label { Style = Styles.QvmTextLabelStyle, VerticalOptions = LayoutOptions.Center }, 0, rowcnt);
			int zmax = App.Settings.CacheFillZmax;
			HelperX.Clip(ref zmax, _map.MinZoomLevel, _map.MaxZoomLevel);
			txtMaxZoom = new Stepper { Increment = 1, Minimum = _map.MinZoomLevel, Maximum = _map.MaxZoomLevel, Value = zmax, HorizontalOptions = LayoutOptions.Start };
			txtMaxZoom.ValueChanged += (s, e) => { CalculateTiles(); };
			lblMaxZoom = new Label { Style = Styles.QvmTextLabelStyle, VerticalOptions = LayoutOptions.Center };
			grd.Children.Add(lblMaxZoom, 0, rowcnt += 1);
			grd.Children.Add(txtMaxZoom, 1, rowcnt);
			grd.Children.Add(txtRadius, 1, rowcnt += 1);
			grd.Children.Add(new Label { Style = Styles.QvmTextLabelStyle, Text = "Radius meter", VerticalOptions = LayoutOptions.Center }, 0, rowcnt);

			progressBar = new ProgressBar { HeightRequest = 10 };
			grd.Children.Add(progressBar, 0, 2, rowcnt += 1, rowcnt + 1);

			txtTiles = new Label { Style = Styles.QvmTextLabelStyleAccent, Text = "tiles to load" };
			grd.Children.Add(txtTiles, 0, 2, rowcnt += 1, rowcnt + 1);

			btnOk = new Button { Text = "Start", VerticalOptions = LayoutOptions.Start, HorizontalOptions = LayoutOptions.Start };
			btnOk.Clicked += btnOk_Clicked;
			grd.Children.Add(btnOk, 0, rowcnt += 1);


			// Runs only after every control exists, because it reads all of them.
			CalculateTiles();


			Content = new ScrollView { Content = grd };

		}
		protected override void OnDisappearing()
		{
			base.OnDisappearing();
			// Makes a running download loop break after its current tile, so the page then shows
			// the cancelled text.
			downloading = false;
			App.HelperOS.KeepScreenOn = false;
		}

		async void btnOk_Clicked(object sender, EventArgs e)
		{
			// Saves the values from the last CalculateTiles, not the raw control contents.
			App.Settings.CacheFillZmin = z1;
			App.Settings.CacheFillZmax = z2;
			App.Settings.CacheFillRadius = r_meter;

			LanraVia.Db.ViewModel cache_vm = App.AllMyData.GetMapCache(_map.Name);
			string mapurl = _map.Url;
			if (_map.Params != null)
			{
				string[] parms = _map.Params.Split(',');
				// The first comma-separated entry of Params replaces the {3} placeholder, e.g.
				// Params "abc,def" puts "abc" into the URL.
				mapurl = mapurl.Replace("{3}", parms[0]);
			}

			LanraVia.Tiles.WMSTile _wms = null;
			if (mapurl.ToLower().Contains("service=wms")) // special WMS tiles, need coord transformation
			{
				_wms = new LanraVia.Tiles.WMSTile(mapurl);
			}
			// Both this flag and _wms are simply passed on to DownloadTile.
			bool _isBing = mapurl.ToLower().Contains("{4}");

			Busy(true);
			downloading = true;
			App.HelperOS.KeepScreenOn = true;
			double cnt_processed = 0;
			foreach (LanraVia.Tiles.WebTile t in tiles)
			{
				// Set before each download, so it reflects completed tiles, e.g. 50 of 200 gives
				// 0.25.
				progressBar.Progress = cnt_processed / tiles.Count;

				string txt = await LanraVia.Tiles.WebTiles.DownloadTile(t, mapurl, cache_vm, true, _wms, _isBing);
				txtTiles.Text = txt == null ? ("Downloading " + cnt_processed + " / " + tiles.Count) : txt;

				// Checked after the await, so a cancel takes effect once the current tile
				// finishes, and that tile is not counted.
				if (!downloading)
					break;

				cnt_processed += 1;
			}
			Busy(false);
			// If downloading is still true here, the loop ran to the end.
			txtTiles.Text = downloading ? LanraVia.Localization.AppResources.TextSuccess : LanraVia.Localization.AppResources.TextCancelled;
			downloading = false;
			App.HelperOS.KeepScreenOn = false;
		}

		/// <summary>
		/// Locks the inputs and resets the progress bar; CalculateTiles overrides btnOk afterwards.
		/// </summary>
		void Busy(bool busy)
		{
			pickWhere.IsEnabled = !busy;
			txtMinZoom.IsEnabled = !busy;
			txtMaxZoom.IsEnabled = !busy;
			btnOk.IsEnabled = !busy;
			progressBar.Progress = 0;
		}
		async void CalculateTiles()
		{
			if (downloading)
				return;
			int limit = 10000;
			int cnt = 0;
			int cnt_rest = 0;
			string moreWPs = string.Empty;
			Busy(true);
			txtTiles.Text = "calculating tiles ...";
			// Orders the two steppers, so crossed values still give a valid range, e.g. min 15 and
			// max 12 give z1 12 and z2 15.
			z1 = (int)Math.Min(txtMinZoom.Value, txtMaxZoom.Value);
			z2 = (int)Math.Max(txtMinZoom.Value, txtMaxZoom.Value);
			lblMinZoom.Text = "Zoon Min " + z1;
			lblMaxZoom.Text = "Zoon Max " + z2;

			// Each zoom step roughly quadruples the tiles, so raising the max zoom while the list
			// is already above a quarter of the limit just estimates the count, e.g. 3000 tiles
			// give 12000 and Start is disabled. z2_prev stays unchanged, so lowering the zoom
			// again forces a full recount.
			if (z2 > z2_prev && (tiles.Count * 4) > limit)
				cnt = tiles.Count * 4;
			else
				z2_prev = z2;

			if (cnt == 0)
			{
				tiles.Clear();

				if (App.Settings.CacheFillMode == 1) // around marks
				{
					if (!int.TryParse(txtRadius.Text, out r_meter))
						r_meter = 10;

					LanraVia.Geo.Segment marks = new LanraVia.Geo.Segment();
					foreach (LanraVia.Db.IMarkEx mex in MapPage.GetLoadedMarks(LanraVia.Db.EnumsConsts.eDatatypes.Waypoint, false))
						marks.Add(mex.Mark as LanraVia.Db.Waypoint);
					if (marks.Count > 0)
					{
						for (int z = z1; z <= z2; z++)
						{
							double tilewidth = LanraVia.Tiles.WebTiles.GetTileWidthMeter(z, marks[0].Lat);
							// The radius divided by the tile width at the first mark's latitude,
							// truncated, gives the tile margin, e.g. 500 m / 150 m gives 3.
							int deltatiles = (int)(r_meter / tilewidth);
							// No per-call cap is passed here; the limit is checked only after each
							// zoom level.
							tiles.AddRange(LanraVia.Tiles.WebTiles.TileListPoints(marks, z, deltatiles, int.MaxValue));
							if (tiles.Count > limit)
								break;
						}
					}
					moreWPs = ", " + marks.Count + " WPs";


					LanraVia.Geo.Segments lines = new LanraVia.Geo.Segments();
					foreach (LanraVia.Db.IMarkEx mex in MapPage.GetLoadedMarks(LanraVia.Db.EnumsConsts.eDatatypes.Track, false))
						lines.AddRange((mex as LanraVia.Db.TrackEx).Track);
					foreach (LanraVia.Db.IMarkEx mex in MapPage.GetLoadedMarks(LanraVia.Db.EnumsConsts.eDatatypes.Route, false))
						lines.AddRange((mex as LanraVia.Db.RouteEx).Track);
					foreach (LanraVia.Geo.Segment track in lines)
					{
						for (int z = z1; z <= z2; z++)
						{
							if (track.Count > 0)
							{
								double tilewidth = LanraVia.Tiles.WebTiles.GetTileWidthMeter(z, track[0].Lat);
								int deltatiles = (int)(r_meter / tilewidth);
								// Passes the remaining budget; the break below leaves only this
								// track's zoom loop.
								tiles.AddRange(LanraVia.Tiles.WebTiles.TileListPolyline(track, z, deltatiles, limit - tiles.Count));
								if (tiles.Count > limit)
									break;
							}
						}
					}
					moreWPs += ", " + lines.Count + " Tracks/Routes";
				}
				else // map detail
				{
					LanraVia.Geo.LocationArea bounds = MapPage.CurrentVisibleMapDetail;
					for (int z = z1; z <= z2 && tiles.Count <= limit; z++)
					{
						// Counting first avoids building a list for a zoom level that would pass
						// the limit. cnt_rest is kept on break so cnt shows the overflowing total,
						// e.g. 6000 + 5000 gives 11000.
						cnt_rest = LanraVia.Tiles.WebTiles.TileListAreaCount(bounds, z, 0);
						if ((tiles.Count + cnt_rest) > limit)
							break;

						cnt_rest = 0;
						tiles.AddRange(LanraVia.Tiles.WebTiles.TileListArea(bounds, z, 0, limit));
					}
				}
				cnt = tiles.Count + cnt_rest;
			}
			Busy(false);

			// At or over the limit the status shows the limit and Start stays disabled.
			if (cnt >= limit)
			{
				txtTiles.Text = string.Format(LanraVia.Localization.AppResources.CacheFillLimit, limit) + moreWPs;
				btnOk.IsEnabled = false;
			}
			else
			{
				txtTiles.Text = string.Format(LanraVia.Localization.AppResources.CacheTilesToLoad, cnt) + moreWPs;
				btnOk.IsEnabled = cnt > 0;
			}
		}

	}
}
