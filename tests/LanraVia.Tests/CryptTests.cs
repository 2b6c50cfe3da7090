/*
 * Checks that a map's module id is stored encrypted and read back, and that the zip helpers
 * round-trip data.
 */
using System;
using System.Text;
using LanraVia.Crypt.Zip;
using Xunit;

namespace LanraVia.Tests
{
    public class CryptTests
    {
        [Fact]
        public void MapModuleIdIsKeptEncryptedAndReadBack()
        {
            // a map's module id is kept encrypted with a key from its file name
            var map = new Db.MapItem { Url = "maps/Alps.cyterix" };
            map.SetModuleId("map-42\tuser");
            // The 11-character text is stored as 16 characters, so it is not kept in plain form.
            Assert.Equal(16, map.ModuleId.Length);
            Assert.Equal("map-42\tuser", map.GetModuleId());
        }

        [Fact]
        public void ZipCompressRoundTrips()
        {
            var data = Encoding.UTF8.GetBytes(new string('x', 1000) + "end");
            var packed = ZipTools.Compress(data);
            // 1000 repeated characters compress to less than the input length.
            Assert.True(packed.Length < data.Length);
            Assert.Equal(data, ZipTools.Decompress(packed));
        }
    }
}
