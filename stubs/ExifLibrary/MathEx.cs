// Stands in for the EXIF library's MathEx.UFraction32: an unsigned rational as EXIF stores it.
using System;
using System.Globalization;

namespace ExifLibrary
{
    public static class MathEx
    {
        public struct UFraction32
        {
            public uint Numerator { get; }
            public uint Denominator { get; }

            public UFraction32(uint numerator, uint denominator)
            {
                Numerator = numerator;
                Denominator = denominator;
            }

            /// <summary>Up to six decimals, fewer where the value would not fit.</summary>
            public UFraction32(float value)
            {
                double v = Math.Abs((double)value);
                uint den = 1000000;
                while (den > 1 && v * den > uint.MaxValue) den /= 10;
                Numerator = (uint)Math.Round(v * den);
                Denominator = den;
            }

            public static explicit operator double(UFraction32 f) => f.Denominator == 0 ? 0 : (double)f.Numerator / f.Denominator;

            public static explicit operator float(UFraction32 f) => (float)(double)f;

            public override string ToString() => ((double)this).ToString(CultureInfo.InvariantCulture);
        }
    }
}
