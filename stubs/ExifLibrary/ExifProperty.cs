// Stands in for the EXIF library's property classes: ExifProperty, ExifURational, ExifDateTime
// and ExifPropertyCollection, with only what Exif/ExifFile.cs uses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace ExifLibrary
{
    /// <summary>
    /// One tag and its value: MathEx.UFraction32[] for several rationals, a byte for a one-letter
    /// GPS reference ('N', 'S', 'E', 'W'), else what the reader gave.
    /// </summary>
    public class ExifProperty
    {
        public ExifTag Tag { get; }
        public string Name => Tag.ToString();
        public object Value { get; protected set; }

        public ExifProperty(ExifTag tag, object value)
        {
            Tag = tag;
            Value = value;
        }

        internal IFD IFD => (IFD)((int)Tag - (int)Tag % 100000);

        public override string ToString()
        {
            switch (Value)
            {
                case byte b when IFD == IFD.GPS && JpegExif.GpsType((int)Tag % 100000) == InterOpType.ASCII:
                    return ((char)b).ToString();
                case string s:
                    return s.TrimEnd('\0');
                case Array a when a.Length <= 32:
                    return string.Join(" ", a.Cast<object>().Select(o => Convert.ToString(o, CultureInfo.InvariantCulture)));
                default:
                    return Convert.ToString(Value, CultureInfo.InvariantCulture);
            }
        }
    }

    public class ExifURational : ExifProperty
    {
        public ExifURational(ExifTag tag, MathEx.UFraction32 value) : base(tag, value) { }

        public new MathEx.UFraction32 Value => (MathEx.UFraction32)base.Value;

        public float ToFloat() => (float)Value;
    }

    public class ExifDateTime : ExifProperty
    {
        public ExifDateTime(ExifTag tag, DateTime value) : base(tag, value) { }

        public new DateTime Value => (DateTime)base.Value;

        public override string ToString() => Value.ToString(Tag == ExifTag.GPSDateStamp ? "yyyy.MM.dd" : "yyyy.MM.dd HH:mm:ss", CultureInfo.InvariantCulture);
    }

    public class ExifPropertyCollection : IEnumerable<ExifProperty>
    {
        private readonly List<ExifProperty> _items = new List<ExifProperty>();

        internal void Add(ExifProperty property) => _items.Add(property);

        public void Add(ExifTag tag, float value) => _items.Add(new ExifURational(tag, new MathEx.UFraction32(value)));

        /// <summary>Degrees, minutes and seconds as three rationals.</summary>
        public void Add(ExifTag tag, float d, float m, float s) =>
            _items.Add(new ExifProperty(tag, new[] { new MathEx.UFraction32(d), new MathEx.UFraction32(m), new MathEx.UFraction32(s) }));

        public void Add(ExifTag tag, byte value) => _items.Add(new ExifProperty(tag, value));

        public bool Remove(ExifProperty property) => _items.Remove(property);

        public IEnumerator<ExifProperty> GetEnumerator() => _items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => _items.GetEnumerator();
    }
}
