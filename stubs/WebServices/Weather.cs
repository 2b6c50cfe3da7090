/*
 * Stands in for the OpenWeatherMap API: current weather (/data/2.5/weather, JSON) and the
 * forecasts (/data/2.5/forecast and /data/2.5/forecast/daily, mode=xml). The weather is a plain
 * made-up climate computed from the position, the date and the hour.
 */
using System;
using System.Linq;
using System.Text.Json;
using System.Xml.Linq;

namespace WebServices
{
    public class Weather
    {
        readonly Geocoding _places;

        public Weather(Geocoding places) { _places = places; }

        class State
        {
            public double Temp, Min, Max, Pressure, Wind, WindDeg;
            public int Humidity, Clouds;
            public string Icon, Main, Description; public int Code;
        }

        static State At(double lat, double lon, DateTime utc)
        {
            double doy = utc.DayOfYear, hour = (utc.Hour + lon / 15 + 24) % 24;
            double season = Math.Cos(2 * Math.PI * (doy - 200) / 365) * Math.Sign(lat == 0 ? 1 : lat);
            double day = Math.Sin(2 * Math.PI * (hour - 9) / 24);
            var s = new State
            {
                Temp = Math.Round(28 - 0.45 * Math.Abs(lat) + 9 * season + 4 * day - Geo.Elevation(lat, lon) / 150.0, 1),
                Pressure = Math.Round(1013 + 6 * Math.Sin(lat + doy / 5) * Math.Cos(lon), 0),
                Humidity = (int)(60 + 30 * Math.Sin(lat * 3 + lon * 2 + doy / 3)),
                Clouds = (int)(50 + 50 * Math.Sin(lat * 5 - lon * 3 + doy / 2)),
                Wind = Math.Round(4 + 3 * Math.Sin(lon * 7 + doy), 1),
                WindDeg = Math.Round((doy * 37 + lat * 11 + lon * 7) % 360),
            };
            s.Min = Math.Round(s.Temp - 4, 1); s.Max = Math.Round(s.Temp + 3, 1);
            string dn = hour >= 6 && hour < 20 ? "d" : "n";
            if (s.Humidity > 80) { s.Code = 500; s.Main = "Rain"; s.Description = "light rain"; s.Icon = "10" + dn; }
            else if (s.Clouds < 20) { s.Code = 800; s.Main = "Clear"; s.Description = "clear sky"; s.Icon = "01" + dn; }
            else if (s.Clouds < 50) { s.Code = 801; s.Main = "Clouds"; s.Description = "few clouds"; s.Icon = "02" + dn; }
            else if (s.Clouds < 80) { s.Code = 803; s.Main = "Clouds"; s.Description = "broken clouds"; s.Icon = "04" + dn; }
            else { s.Code = 804; s.Main = "Clouds"; s.Description = "overcast clouds"; s.Icon = "04" + dn; }
            return s;
        }

        static string Beaufort(double mps) => mps < 0.5 ? "Calm" : mps < 1.6 ? "Light air" : mps < 3.4 ? "Light breeze" : mps < 5.5 ? "Gentle Breeze" : mps < 8 ? "Moderate breeze" : mps < 10.8 ? "Fresh Breeze" : "Strong breeze";
        static string Compass(double deg) => new[] { "N", "NNE", "NE", "ENE", "E", "ESE", "SE", "SSE", "S", "SSW", "SW", "WSW", "W", "WNW", "NW", "NNW" }[(int)Math.Round(deg / 22.5) % 16];

        public Answer OpenWeather(Req r)
        {
            // Any non-empty APPID or appid passes; OpenWeatherMap sends this 401 only for keys it
            // doesn't know.
            if (string.IsNullOrEmpty(r.Q("APPID") ?? r.Q("appid")))
                return Answer.Json(JsonSerializer.Serialize(new { cod = 401, message = "Invalid API key. Please see https://openweathermap.org/faq#error401 for more info." }), 401);
            // Only lat and lon locate the weather here. A query by q, id or zip, which
            // OpenWeatherMap also accepts, gets this 400.
            double lat = r.D("lat", double.NaN), lon = r.D("lon", double.NaN);
            if (double.IsNaN(lat) || double.IsNaN(lon))
                return Answer.Json(JsonSerializer.Serialize(new { cod = "400", message = "Nothing to geocode" }), 400);
            var now = DateTime.UtcNow;
            var place = _places.Nearest(lat, lon);
            if (r.Path == "/data/2.5/weather")
            {
                var s = At(lat, lon, now);
                long unix = new DateTimeOffset(now).ToUnixTimeSeconds();
                return Answer.Json(JsonSerializer.Serialize(new
                {
                    coord = new { lon, lat },
                    weather = new[] { new { id = s.Code, main = s.Main, description = s.Description, icon = s.Icon } },
                    @base = "stations",
                    main = new { temp = s.Temp, pressure = s.Pressure, humidity = s.Humidity, temp_min = s.Min, temp_max = s.Max },
                    wind = new { speed = s.Wind, deg = s.WindDeg },
                    clouds = new { all = s.Clouds },
                    dt = unix,
                    sys = new { country = place.CountryCode.ToUpper(), sunrise = unix - unix % 86400 + 6 * 3600, sunset = unix - unix % 86400 + 18 * 3600 },
                    id = place.Id, name = place.City, cod = 200,
                }));
            }
            bool daily = r.Path == "/data/2.5/forecast/daily";
            if (!daily && r.Path != "/data/2.5/forecast") return Answer.NotFound(r.Path);
            // JSON forecasts, which OpenWeatherMap returns when mode is absent, are refused here.
            if (r.Q("mode") != "xml") return Answer.Text("only mode=xml is served here", "text/plain", 400);
            int cnt = (int)r.D("cnt", daily ? 7 : 40);
            var forecast = new XElement("forecast");
            var start = daily ? now.Date : now.Date.AddHours(now.Hour - now.Hour % 3);
            for (int i = 0; i < cnt; i++)
            {
                var t0 = daily ? start.AddDays(i) : start.AddHours(3 * i);
                var s = At(lat, lon, daily ? t0.AddHours(12) : t0);
                var time = daily ? new XElement("time", new XAttribute("day", t0.ToString("yyyy-MM-dd")))
                                 : new XElement("time", new XAttribute("from", t0.ToString("s")), new XAttribute("to", t0.AddHours(3).ToString("s")));
                time.Add(new XElement("symbol", new XAttribute("number", s.Code), new XAttribute("name", s.Description), new XAttribute("var", s.Icon)),
                         s.Code == 500 ? new XElement("precipitation", new XAttribute("value", Geo.F((s.Humidity - 80) / 4.0, "0.0")), new XAttribute("type", "rain")) : new XElement("precipitation"),
                         new XElement("windDirection", new XAttribute("deg", s.WindDeg), new XAttribute("code", Compass(s.WindDeg)), new XAttribute("name", Compass(s.WindDeg))),
                         new XElement("windSpeed", new XAttribute("mps", Geo.F(s.Wind)), new XAttribute("name", Beaufort(s.Wind))),
                         new XElement("temperature", new XAttribute("unit", "celsius"), new XAttribute("value", Geo.F(s.Temp)), new XAttribute("min", Geo.F(s.Min)), new XAttribute("max", Geo.F(s.Max))),
                         new XElement("pressure", new XAttribute("unit", "hPa"), new XAttribute("value", Geo.F(s.Pressure))),
                         new XElement("humidity", new XAttribute("value", s.Humidity), new XAttribute("unit", "%")),
                         new XElement("clouds", new XAttribute("value", s.Description), new XAttribute("all", s.Clouds), new XAttribute("unit", "%")));
                forecast.Add(time);
            }
            var x = new XElement("weatherdata",
                new XElement("location", new XElement("name", place.City), new XElement("type"), new XElement("country", place.CountryCode.ToUpper()), new XElement("timezone"),
                    new XElement("location", new XAttribute("altitude", Geo.Elevation(lat, lon)), new XAttribute("latitude", Geo.F(lat)), new XAttribute("longitude", Geo.F(lon)), new XAttribute("geobase", "geonames"), new XAttribute("geobaseid", place.Id))),
                new XElement("credit"), new XElement("meta", new XElement("lastupdate", now.ToString("s"))),
                new XElement("sun", new XAttribute("rise", now.Date.AddHours(6).ToString("s")), new XAttribute("set", now.Date.AddHours(18).ToString("s"))),
                forecast);
            return Answer.Xml(x.ToString());
        }
    }
}
