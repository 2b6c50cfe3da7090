/*
 * Implements AppSettings with a plain dictionary, so tests run without the platform's settings
 * store. Every setter overwrites its key, and every getter returns the stored value or the given
 * default.
 */
using System;
using System.Collections.Generic;
using LanraVia.Geo;

namespace LanraVia.Tests
{
    // the settings the platform keeps: here in memory
    class MemorySettings : AppSettings
    {
        /// <summary>
        /// Values are stored boxed under their key. A key holds only the value and type last
        /// written to it.
        /// </summary>
        readonly Dictionary<string, object> _values = new Dictionary<string, object>();
        /// <summary>
        /// A missing key returns defaultValue. A key written with another type fails at the cast
        /// with InvalidCastException; for example, an int stored and read back as double.
        /// </summary>
        T Get<T>(string key, T defaultValue) => _values.TryGetValue(key, out var v) ? (T)v : defaultValue;
        public override void AddOrUpdateValue(string key, string value) => _values[key] = value;
        public override void AddOrUpdateValue(string key, int value) => _values[key] = value;
        public override void AddOrUpdateValue(string key, bool value) => _values[key] = value;
        public override void AddOrUpdateValue(string key, float value) => _values[key] = value;
        public override void AddOrUpdateValue(string key, double value) => _values[key] = value;
        public override void AddOrUpdateValue(string key, DateTime value) => _values[key] = value;
        public override void AddOrUpdateValue(string key, Coordinate value) => _values[key] = value;
        public override string GetValueOrDefault(string key, string defaultValue) => Get(key, defaultValue);
        public override int GetValueOrDefault(string key, int defaultValue) => Get(key, defaultValue);
        public override bool GetValueOrDefault(string key, bool defaultValue) => Get(key, defaultValue);
        public override float GetValueOrDefault(string key, float defaultValue) => Get(key, defaultValue);
        public override double GetValueOrDefault(string key, double defaultValue) => Get(key, defaultValue);
        public override DateTime GetValueOrDefault(string key, DateTime defaultValue) => Get(key, defaultValue);
        public override Coordinate GetValueOrDefault(string key, Coordinate defaultValue) => Get(key, defaultValue);
    }
}
