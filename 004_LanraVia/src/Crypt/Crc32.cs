namespace LanraVia.Crypt
{
    /// <summary>
    /// CRC-32 as PNG chunks carry it (polynomial 0xEDB88320, start and final xor 0xFFFFFFFF); data may be added in parts.
    /// </summary>
    public class Crc32
    {
        private static readonly uint[] _table = CreateTable();
        private uint _crc = 0xFFFFFFFF;

        public uint Crc32Value => _crc ^ 0xFFFFFFFF;

        public void AddData(byte[] data)
        {
            foreach (byte b in data)
                _crc = _table[(_crc ^ b) & 0xFF] ^ (_crc >> 8);
        }

        private static uint[] CreateTable()
        {
            var table = new uint[256];
            for (uint n = 0; n < 256; n++)
            {
                uint c = n;
                for (int k = 0; k < 8; k++)
                    c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
                table[n] = c;
            }
            return table;
        }
    }
}
