// Stands in for the Android head's AppSettings subclass over the platform preferences:
// the values are kept in a JSON file in the data folder, written on every change.
using System;
using System.Collections.Generic;
using System.IO;
using LanraVia;
using LanraVia.Geo;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace FormsHost
{
    public class FileAppSettings : AppSettings
    {
        readonly string _file;
        readonly JObject _values;

        public FileAppSettings(string file)
        {
            _file = file;
            _values = File.Exists(file) ? JObject.Parse(File.ReadAllText(file)) : new JObject();
        }

        void Set(string key, JToken value)
        {
            lock (_values)
            {
                _values[key] = value;
                File.WriteAllText(_file, _values.ToString(Formatting.Indented));
            }
        }

        T Get<T>(string key, T defaultValue)
        {
            lock (_values)
            {
                JToken t;
                if (!_values.TryGetValue(key, out t) || t.Type == JTokenType.Null)
                {
                    return defaultValue;
                }
                return t.ToObject<T>();
            }
        }

        public override void AddOrUpdateValue(string key, string value) { Set(key, value); }
        public override void AddOrUpdateValue(string key, int value) { Set(key, value); }
        public override void AddOrUpdateValue(string key, bool value) { Set(key, value); }
        public override void AddOrUpdateValue(string key, float value) { Set(key, value); }
        public override void AddOrUpdateValue(string key, double value) { Set(key, value); }
        public override void AddOrUpdateValue(string key, DateTime value) { Set(key, value); }

        public override void AddOrUpdateValue(string key, Coordinate value)
        {
            Set(key, value == null ? JValue.CreateNull() : new JArray(value.Latitude, value.Longitude, value.Altitude));
        }

        public override string GetValueOrDefault(string key, string defaultValue) { return Get(key, defaultValue); }
        public override int GetValueOrDefault(string key, int defaultValue) { return Get(key, defaultValue); }
        public override bool GetValueOrDefault(string key, bool defaultValue) { return Get(key, defaultValue); }
        public override float GetValueOrDefault(string key, float defaultValue) { return Get(key, defaultValue); }
        public override double GetValueOrDefault(string key, double defaultValue) { return Get(key, defaultValue); }
        public override DateTime GetValueOrDefault(string key, DateTime defaultValue) { return Get(key, defaultValue); }

        public override Coordinate GetValueOrDefault(string key, Coordinate defaultValue)
        {
            var a = Get<double[]>(key, null);
            return a == null ? defaultValue : new Coordinate(a[0], a[1], a[2]);
        }
    }
}
