/*
 * what3words: a three-word address ("index.home.raft") to its position, and a position back to its
 * three words. Needs an API key.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using LanraVia.Db;
using LanraVia.Geo;
using LanraVia.Localization;
using Newtonsoft.Json.Linq;

namespace LanraVia.Portal
{
	/// <summary>
	/// Each instance works one way only, chosen at construction: reverse turns job.Center into
	/// three words, forward turns job.Phrase into a position.
	/// </summary>
	public class What3Words : IOnlinePortal
	{
		const string UrlForward = "https://api.what3words.com/v3/convert-to-coordinates?words={0}&key={1}";
		const string UrlReverse = "https://api.what3words.com/v3/convert-to-3wa?coordinates={0},{1}&language={2}&key={3}";
		const string KEY = "YOUR_WHAT3WORDS_KEY";

		readonly bool _reverse;

		public What3Words(bool reverse)
		{
			_reverse = reverse;
		}

		public string Description => "what3words";

		public List<Category> Categories => new List<Category>() { new Category() { Key = "all", Label = "what3words" } };

		/// <summary>
		/// Three words of letters joined by dots, optionally led by "///".
		/// </summary>
		public static bool IsWhat3Word(string text)
		{
			// Each word must be one or more Unicode letters, so digits, hyphens or spaces fail;
			// "///index.home.raft" matches, "index.home" does not.
			return !string.IsNullOrEmpty(text) && Regex.IsMatch(text.Trim(), @"^(///)?[\p{L}]+\.[\p{L}]+\.[\p{L}]+$");
		}

		public async Task<SearchResults> Search(SearchJob job)
		{
			string url;
			// The answer's language follows the app's resource language.
			if (_reverse)
				url = string.Format(UrlReverse, Units.FormatDouble7US(job.Center.Latitude), Units.FormatDouble7US(job.Center.Longitude), AppResources.ResourceLanguage, KEY);
			else
				url = string.Format(UrlForward, Uri.EscapeDataString(job.Phrase.Trim().TrimStart('/')), KEY);

			var web = await HelperWeb.DownloadAsyncResult(url, HelperWeb.eWhat.text);
			// On a failed download only ErrorMessage is set; Marks stays null and Done stays
			// false.
			var results = web.IsOk ? ParseResult(web.ResultAsString) : new SearchResults() { ErrorMessage = web.ErrorMessage };
			// The job's Tag is copied on every path so the caller can match the reply to its job.
			results.Tag = job.Tag;
			return results;
		}

		SearchResults ParseResult(string json)
		{
			var results = new SearchResults() { Marks = new List<IMarkEx>() };
			try
			{
				var o = JObject.Parse(json);
				// An error object from the API gives its message and no mark; Done stays false.
				if (o["error"] != null)
				{
					results.ErrorMessage = (string)o["error"]["message"];
					return results;
				}
				// The words come back without the "///" lead, which is added for display.
				var wp = new Waypoint()
				{
					Name = "///" + (string)o["words"],
					Info = (string)o["nearestPlace"],
					Lat = (double)o["coordinates"]["lat"],
					Lon = (double)o["coordinates"]["lng"],
					Source = "@what3words",
				};
				results.Marks.Add(new WaypointEx(wp, null));
				results.Done = true;
			}
			catch (Exception e)
			{
				// Bad JSON or a missing field ends here as ErrorMessage, with Marks left empty.
				results.ErrorMessage = HelperX.CreateExeptionMessage(e, true, null);
			}
			return results;
		}
	}
}
