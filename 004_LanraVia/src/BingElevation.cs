/*
 * Fetches ground elevations for coordinates from the Bing Maps REST Elevation List service and
 * writes them back onto the caller's objects. Both overloads turn the coordinates into one
 * comma-joined "points=" parameter, as in the sample URL below, and copy the first resource's
 * elevations array back by position. The coordinate overload sends that parameter in a GET query
 * string, while the segment overload sends one POST per non-empty segment with the points as the
 * body. Any exception during download, parsing or indexing makes the method return false, and
 * items already updated keep their new values.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using LanraVia.Geo;

namespace LanraVia
{

	public class BingElevation
	{
		/// <summary>
		/// https://msdn.microsoft.com/en-us/library/jj158961.aspx
		/// </summary>
		/// <param name="coo"></param>
		/// <returns></returns>
		public static async Task<bool> GetElevation(params Coordinate[] coo)
		{
			// "http://dev.virtualearth.net/REST/v1/Elevation/List?points=37.25408,-108.69332,37.24619,-108.57261,37.29038,-108.55988,37.31480,-108.68964,37.27147,-108.67608,37.25598,-108.64067,37.25780,-108.64385&key=BingMapsKey"
			/*
				{
					"authenticationResultCode":"ValidCredentials",
					"brandLogoUri":"http:\/\/dev.virtualearth.net\/Branding\/logo_powered_by.png",
					"copyright":"Copyright © 2016 Microsoft and its suppliers. All rights reserved. This API cannot be accessed and the content and any results may not be used, reproduced or transmitted in any manner without express written permission from Microsoft Corporation.",
					"resourceSets":[
						{
							"estimatedTotal":1,
							"resources":[
								{
									"__type":"ElevationData:http:\/\/schemas.microsoft.com\/search\/local\/ws\/rest\/v1",
									"elevations":[5406],
									"zoomLevel":10
								}
							]
						}
					],
					"statusCode":200,
					"statusDescription":"OK",
					"traceId":"27475ae6c008412f8c71fdae57fddc2d|BN30099283|02.00.105.700|"
				}
			*/
			try
			{
				// Each coordinate is formatted by Units.FormatLatLon5US and the results are joined
				// with commas into a single flat list for the points parameter.
				var s = coo.Select(c => Units.FormatLatLon5US(c));
				var points = "points=" + string.Join(",", s);

				// The points parameter replaces {0} in BASEURL, so every coordinate travels in the
				// query string of one GET request.
				var response = await HelperWeb.DownloadAsyncResult(string.Format(BASEURL, points), HelperWeb.eWhat.text);

				if (response.IsOk)
				{
					Rootobject rootobject = HelperX.DeserialiseJsonString<Rootobject>(response.ResultAsString);

					for (int i = 0; i < coo.Length; i++)
					{
						// Elevations are matched to coordinates by position, so the i-th value
						// goes to coo[i]. If the array is shorter, the index throws and the catch
						// returns false, though earlier coordinates have already been given their
						// altitude.
						coo[i].Altitude = rootobject.resourceSets.FirstOrDefault().resources.FirstOrDefault().elevations[i];
					}
					return true;
				}
			}
			catch (System.Exception)
			{
			}
			// Reached when the response is not OK or when anything above threw.
			return false;
		}

		public static async Task<bool> GetElevation(Segments segments)
		{
			try
			{
				foreach (var seg in segments)
				{
					// Empty segments are skipped without a request.
					if (seg.Count > 0)
					{
						var s = seg.Select(c => Units.FormatLatLon5US(c.Coordinate));
						var points = "points=" + string.Join(",", s);

						// Runs with the download result for this segment and copies elevations
						// onto the segment's items by index, in the same order the points were
						// listed.
						Action<HelperWeb.DownloadResult> action = response =>
						{
							Rootobject rootobject = HelperX.DeserialiseJsonString<Rootobject>(response.ResultAsString);
							for (int i = 0; i < seg.Count; i++)
							{
								seg[i].Alt = rootobject.resourceSets.FirstOrDefault().resources.FirstOrDefault().elevations[i];
							}
						};
						// With an empty {0} the URL query holds only the key, and the points are
						// sent as a text/plain POST body. A false result for any segment returns
						// false at once, leaving later segments untouched.
						if (!await HelperWeb.DownloadAsyncJsonPost(string.Format(BASEURL, ""), action, points, "text/plain"))
							return false;
					}
				}
				return true;
			}
			catch (System.Exception)
			{
			}
			return false;
		}

		/// <summary>
		/// The {0} placeholder takes either the points parameter or an empty string.
		/// </summary>
		static string BASEURL = "http://dev.virtualearth.net/REST/v1/Elevation/List?{0}&key=YOUR_BING_MAPS_KEY";

		/// <summary>
		/// Shape of the JSON reply shown in the sample above; the property names are lowercase to
		/// match its keys.
		/// </summary>
		internal class Rootobject
		{
			public string authenticationResultCode { get; set; }
			public string brandLogoUri { get; set; }
			public string copyright { get; set; }
			public Resourceset[] resourceSets { get; set; }
			public int statusCode { get; set; }
			public string statusDescription { get; set; }
			public string traceId { get; set; }
		}

		internal class Resourceset
		{
			public int estimatedTotal { get; set; }
			public Resource[] resources { get; set; }
		}

		internal class Resource
		{
			public string __type { get; set; }
			public int[] elevations { get; set; }
			public int zoomLevel { get; set; }
		}
	}
}
