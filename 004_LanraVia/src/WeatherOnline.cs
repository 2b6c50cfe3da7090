/*
 * Fetches weather forecasts from OpenWeatherMap as XML and turns them into Weather objects holding
 * display-ready strings. GetWeather picks the daily or short-range endpoint from the mode, adds
 * lang=de when the resource language is German, downloads the data and hands the root element to
 * Parse. Parse walks every time element and reads values through GetAttributeValue, which drops
 * everything from the first dot. Forecast.ToString then builds the localized text. Failures come
 * back as a Weather whose error is set and whose ok stays false.
 */
using System;
using LanraVia.Geo;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using System.Text;
using LanraVia.Localization;

namespace LanraVia
{
	public class WeatherOnline
	{
		/// <summary>
		/// The APPID is sent with every request URL built below.
		/// </summary>
		private const string APPID = "YOUR_OPENWEATHERMAP_APPID";

		public enum eMode
		{
			Today_at_my_location,
			Five_days_at_my_location,
			Today_at_mapcursor,
			Five_days_at_mapcorsor
		}

		public class Weather
		{
			/// <summary>
			/// Only Parse sets ok to true; on failure, error carries the message instead.
			/// </summary>
			public bool ok;
			public string place;
			public string datum;
			public string error;
			public Coordinate location;
			public List<Forecast> forecasts = new List<Forecast>();

			public override string ToString()
			{
				var sb = new StringBuilder();
				foreach (var fore in forecasts)
					sb.AppendLine(fore.ToString());
				return sb.ToString();
			}

			public class Forecast
			{
				public string condition;
				public string humidity;
				public byte[] icon;
				public string iconname;
				public string wind;
				public string datetime;
				public bool hourly; // false:day, true:hour
				public string temp_low;
				public string temp_high;
				public string press;
				public string rain;

				public string Full { get { return ToString(); } }
				/// <summary>
				/// Returns iconname, which Parse fills with a full icon URL rather than a bare
				/// code.
				/// </summary>
				public string ImageUrl { get { return iconname; } }

				public override string ToString()
				{
					string datetimedescription = string.Empty;
					if (!string.IsNullOrEmpty(datetime))
					{
						DateTime @when = new DateTime();
						if (DateTime.TryParse(datetime, out @when))
						{
							// The day difference is truncated, so a time today at 15:00 gives
							// 0.625 and becomes 0 ("Today"), and a time tomorrow at 15:00 gives
							// 1.625 and becomes 1 ("Tomorrow").
							var days = (int)(@when - DateTime.Today).TotalDays;
							switch (days)
							{
								case 0:
									datetimedescription = AppResources.TextToday + ", " + @when.ToString("dddd");
									break;
								case 1:
									datetimedescription = AppResources.TextTomorrow + ", " + @when.ToString("dddd");
									break;
								default:
									datetimedescription = @when.ToString("dddd, dd. MMM");
									break;
							}
							// Hourly entries get the hour appended, for example ", 15:00"; the
							// minutes are not shown.
							if (hourly)
								datetimedescription += ", " + @when.Hour.ToString("00") + ":00";
						}
						else
						{
							// Text that cannot be parsed is shown as it is.
							datetimedescription = datetime;
						}
						datetimedescription += "\n";
					}
					// The text has up to three lines: the date, then low/high temperature with
					// pressure and humidity (for example "15/19°C, 1014hPa, 35%"), then rain and
					// condition trimmed, with wind added only when present.
					return datetimedescription
						+ temp_low + "/" + temp_high + "°C, " + press + ", " + humidity + "\n"
						+ (rain + " " + condition).Trim()
						+ (string.IsNullOrEmpty(wind) ? "" : ", " + wind);
				}
			}
		}

		/// <summary>
		/// http://openweathermap.org/forecast5#geo5
		/// http://openweathermap.org/weather-conditions
		/// </summary>
		public class OpenWeathermapOrg
		{
			public static async Task<Weather> GetWeather(Coordinate location, eMode mode)
			{
				/*
				  <temperature unit="metric" value="23.1" min="20.75" max="25.6"/>
				  <humidity value="35" unit="%"/>
				  <pressure unit="hPa" value="1014.61"/>
					<wind><speed name="Light breeze" value="2.22"/><direction value="338.54" code="NNW" name="North-northwest"/></wind>
					<clouds name="clear sky" value="0"/>
					<precipitation unit="3h" mode="no"/>
					<weather number="801" value="few clouds" icon="02d"/>

					<forecast>
						<time day="2015-11-13">
					  <symbol number="800" name="sky is clear" var="01d"/>
				*/

				//Moderate breeze
				//Fresh breeze
				//Strong breeze
				//High wind, near gale
				//Gale
				//Severe Gale
				//Storm
				//Violent Storm
				//Hurricane

				// weather icon list: http://openweathermap.org/weather-conditions#How-to-get-icon-URL 
				string url = "";
				// The five-day modes use the daily endpoint with cnt=5, which asks for five days.
				if (mode == eMode.Five_days_at_my_location || mode == eMode.Five_days_at_mapcorsor)
				{
					url = string.Format("http://api.openweathermap.org/data/2.5/forecast/daily?lat={0}&lon={1}&cnt=5&units=metric&mode=xml&APPID={2}",
											Units.FormatDouble5US(location.Latitude), Units.FormatDouble5US(location.Longitude), APPID);
				}
				else if (mode == eMode.Today_at_mapcursor || mode == eMode.Today_at_my_location)
				{
					// The today modes use the short-range forecast endpoint, where cnt=5 limits
					// the reply to five time slots.
					url = string.Format("http://api.openweathermap.org/data/2.5/forecast?lat={0}&lon={1}&cnt=5&units=metric&mode=xml&APPID={2}",
												Units.FormatDouble5US(location.Latitude), Units.FormatDouble5US(location.Longitude), APPID);
				}
				else
				{
					// This branch is reached only for values outside the defined modes.
					return new Weather { error = "unknown mode " + mode.ToString() };
				}
				if (AppResources.ResourceLanguage == "de")
					url += "&lang=de";


				var response = await HelperWeb.DownloadAsyncResult(url, HelperWeb.eWhat.xml);

				// A null XML result counts as a failure, and the download's error message is
				// returned.
				if (response.IsOk && response.ResultAsXml != null)
				{
					var weather = Parse(response.ResultAsXml);
					weather.location = location;
					return weather;
				}
				return new Weather { error = response.ErrorMessage };
			}

			static Weather Parse(XElement allData)
			{
				// Using the document's default namespace lets the time elements be found whether
				// or not the reply declares one.
				XNamespace nsp = allData.GetDefaultNamespace();

				Weather data = new Weather();

				var place = allData.Element("location");
				if (place != null)
					data.place = (place.Element("name")?.Value + " " + place.Element("country")?.Value).Trim();

				// DescendantsAndSelf starts with the root itself, so FirstOrDefault gives the
				// root's projection and Forecasts holds every time element in the document.
				var weather = allData.DescendantsAndSelf().Select(e => new
				{
					Forecasts = e.Descendants(nsp + "time"),
				}).FirstOrDefault();

				foreach (var forecast in weather.Forecasts)
				{
					Weather.Forecast fore = new Weather.Forecast();
					// Daily entries carry a "day" attribute, while short-range entries carry
					// "from" instead, which marks them as hourly.
					fore.datetime = GetAttributeValue(forecast, "day");
					if (string.IsNullOrEmpty(fore.datetime))
					{
						fore.datetime = GetAttributeValue(forecast, "from");
						if (!string.IsNullOrEmpty(fore.datetime))
						{
							fore.hourly = true;
						}
					}

					// Wind speed and direction come from separate elements and are combined after
					// the loop, only when both are present.
					string strWind = null, strWindDirection = null;

					foreach (var property in forecast.Elements())
					{
						switch (property.Name.LocalName)
						{
							case "clouds":
								continue;
							case "symbol":  // <symbol number="800" name="clear sky" var="02d" />
								var iconname = GetAttributeValue(property, "var"); // 01d, 10n http://openweathermap.org/weather-conditions#How-to-get-icon-URL
								// A bare icon code such as "01d" becomes a full PNG URL.
								if (!string.IsNullOrEmpty(iconname))
									fore.iconname = "http://openweathermap.org/img/w/" + iconname.Trim() + ".png";
								fore.condition = GetAttributeValue(property, "name");
								continue;
							case "precipitation":
								var rain = GetAttributeValue(property, "value");
								// A missing or empty value leaves rain null.
								if (string.IsNullOrEmpty(rain))
									continue;
								fore.rain = rain + "mm";
								continue;
							case "windDirection":
								strWindDirection = GetAttributeValue(property, "code");
								if (!HelperX.IsGerman)
									continue;
								//translate
								strWindDirection = strWindDirection.Replace("E", "O");
								continue;
							case "windSpeed":
								strWind = GetAttributeValue(property, "name");
								if (!HelperX.IsGerman)
									continue;
								//translate
								strWind = ToGerman(strWind);
								continue;
							case "temperature": //<temperature unit="metric" day="19.4" min="15.8" max="19.6" night="19.1" eve="19.6" morn="19.4" />
								// Decimals are cut rather than rounded, so a min of "15.8" becomes
								// "15".
								fore.temp_low = GetAttributeValue(property, "min");
								fore.temp_high = GetAttributeValue(property, "max");
								continue;
							case "pressure": //<pressure unit="hPa" value="1026.77" day="1027.16" min="1028.06" max="1022.22" night="1028.06" eve="1027.41" morn="1022.36" />
								fore.press = GetAttributeValue(property, "value") + GetAttributeValue(property, "unit");
								continue;
							case "humidity":       //<humidity value="96" unit="%" />
								fore.humidity = GetAttributeValue(property, "value") + GetAttributeValue(property, "unit");
								continue;
						}
					}//Forecast

					if (!string.IsNullOrEmpty(strWind) && !string.IsNullOrEmpty(strWindDirection))
						fore.wind = strWind + " " + strWindDirection;

					data.forecasts.Add(fore);

				}// forecast

				data.ok = true;
				return data;
			}

			/// <summary>
			/// Returns "" when the attribute is missing, otherwise the text before the first dot,
			/// so "1026.77" becomes "1026". A value starting with a dot, such as ".5", is returned
			/// unchanged because pos must be greater than 0.
			/// </summary>
			private static string GetAttributeValue(XElement xe, string attribute)
			{
				string value = null;
				try
				{
					value = "";
					var xa = xe.Attribute(attribute);
					if (xa != null)
					{
						var val = xa.Value;
						int pos = val.IndexOf(".");
						if (pos > 0)
							return val.Substring(0, pos);
						return val;
					}
				}
				catch (Exception)
				{
				}
				return value;
			}
			/// <summary>
			/// Matching is exact and case-sensitive, so any name not listed, or one that differs
			/// only in capitalization, is returned unchanged.
			/// </summary>
			private static string ToGerman(string w)
			{
				switch (w)
				{
					case "Setting": return "Einstellung";
					case "Calm": return "Windstille";
					case "Light breeze": return "leichte Brise";
					case "Gentle Breeze": return "schwache Brise";
					case "Moderate breeze": return "mäßige Brise";
					case "Fresh Breeze": return "frische Brise";
					case "Strong breeze": return "Starke Brise";
					case "High wind, near gale": return "starker Wind";
					case "Gale": return "Sturm";
					case "Severe Gale": return "schwerer Sturm";
					case "Storm": return "Sturm";
					case "Violent Storm": return "gewaltiger Sturm";
					case "Hurricane": return "Hurrikan";
					default: return w;
				}
			}
		}
	}
}
