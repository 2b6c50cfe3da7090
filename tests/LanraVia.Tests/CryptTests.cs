using System;
using System.Text;
using LanraVia.Crypt;
using LanraVia.Crypt.Blowfish;
using LanraVia.Crypt.Zip;
using Xunit;

namespace LanraVia.Tests
{
    public class CryptTests
    {
        [Fact]
        public void Crc32GivesTheStandardCheckValue()
        {
            var crc = new Crc32();
            crc.AddData(Encoding.ASCII.GetBytes("123456789"));
            Assert.Equal(0xCBF43926u, crc.Crc32Value);
        }

        [Fact]
        public void Md5GivesTheRfc1321Value()
        {
            Assert.Equal("900150983CD24FB0D6963F7D28E17F72", Crypt.MD5.MD5.GetHashString("abc"));
        }

        [Fact]
        public void BlowfishEncryptsTheZeroVectorAndRoundTrips()
        {
            var zeros = new string('\0', 8);
            Assert.Equal("4EF997456198DD78", Convert.ToHexString(BlowfishECB.EncryptQuick(zeros, zeros)));

            // a map's module id is kept encrypted with a key from its file name
            var map = new Db.MapItem { Url = "maps/Alps.cyterix" };
            map.SetModuleId("map-42\tuser");
            Assert.Equal(16, map.ModuleId.Length);
            Assert.Equal("map-42\tuser", map.GetModuleId());
        }

        [Fact]
        public void ZipCompressRoundTrips()
        {
            var data = Encoding.UTF8.GetBytes(new string('x', 1000) + "end");
            var packed = ZipTools.Compress(data);
            Assert.True(packed.Length < data.Length);
            Assert.Equal(data, ZipTools.Decompress(packed));
        }
    }
}
