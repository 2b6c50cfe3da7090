/*
 * Internal struct of four 32-bit words named A to D, the shape of MD5 state.
 */
namespace LanraVia.Crypt.MD5
{
    internal struct ABCDStruct
    {
        public uint A, B, C, D;
    }
}
