/*
 * Wikidata: items whose label matches the phrase and that have a coordinate (property P625) become
 * waypoints linking to their item page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LanraVia.Db;
using LanraVia.Geo;
using LanraVia.Localization;
using Newtonsoft.Json.Linq;

namespace LanraVia.Portal
{
	/// <summary>
	/// Searches in two requests: the first finds item ids by label, the second fetches labels,
	/// descriptions and claims of all those ids at once.
	/// </summary>
	public class Wikidata : IOnlinePortal
	{
		const string UrlSearch = "https://www.wikidata.org/w/api.php?action=wbsearchentities&format=json&search={0}&language={1}&limit={2}";
		const string UrlEntities = "https://www.wikidata.org/w/api.php?action=wbgetentities&format=json&props=labels|descriptions|claims&languages={0}&ids={1}";

		public string Description => "Wikidata";

		public List<Category> Categories => new List<Category>() { new Category() { Key = "all", Label = "All" } };

		public async Task<SearchResults> Search(SearchJob job)
		{
			var lang = AppResources.ResourceLanguage;
			// The result count is capped at 50, e.g. MaxResults 200 asks for 50; a null phrase is
			// sent as an empty search.
			var web = await HelperWeb.DownloadAsyncResult(string.Format(UrlSearch, Uri.EscapeDataString(job.Phrase ?? ""), lang, Math.Min(job.MaxResults, 50)), HelperWeb.eWhat.text);
			if (!web.IsOk)
				return new SearchResults() { ErrorMessage = web.ErrorMessage, Tag = job.Tag };

			var results = new SearchResults() { Marks = new List<IMarkEx>(), Tag = job.Tag };
			try
			{
				// Ids keep the order of the search hits, and the marks follow that order.
				var ids = JObject.Parse(web.ResultAsString)["search"].Select(x => (string)x["id"]).ToList();
				// With no hits the second request is skipped and the result is Done with no marks.
				if (ids.Count > 0)
				{
					// All ids go in one request, joined by "|".
					web = await HelperWeb.DownloadAsyncResult(string.Format(UrlEntities, lang, string.Join("|", ids)), HelperWeb.eWhat.text);
					if (!web.IsOk)
						return new SearchResults() { ErrorMessage = web.ErrorMessage, Tag = job.Tag };
					var entities = JObject.Parse(web.ResultAsString)["entities"];
					foreach (var id in ids)
					{
						// Takes the value of the first P625 claim; items without one are skipped,
						// so there can be fewer marks than ids.
						var coo = entities[id]?["claims"]?["P625"]?.FirstOrDefault()?["mainsnak"]?["datavalue"]?["value"];
						if (coo == null) continue;
						var wp = new Waypoint()
						{
							Name = (string)entities[id]["labels"]?[lang]?["value"] ?? id,
							Info = (string)entities[id]["descriptions"]?[lang]?["value"],
							Lat = (double)coo["latitude"],
							Lon = (double)coo["longitude"],
							Source = "https://www.wikidata.org/wiki/" + id,
						};
						// Filters by distance only when a centre is given and the radius is above
						// zero; items farther than the radius are dropped.
						if (job.Center != null && job.Radius_meter > 0 && Calculations.CalcDistanceMeter(job.Center, wp.Coordinate) > job.Radius_meter)
							continue;
						results.Marks.Add(new WaypointEx(wp, null));
					}
				}
				results.Done = true;
			}
			catch (Exception e)
			{
				// A malformed answer or a missing latitude or longitude lands here, and Done stays
				// false.
				results.ErrorMessage = HelperX.CreateExeptionMessage(e, true, null);
			}
			return results;
		}
	}
}
