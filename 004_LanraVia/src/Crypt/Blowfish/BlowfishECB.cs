using System;
using System.Text;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Parameters;

namespace LanraVia.Crypt.Blowfish
{
    /// <summary>
    /// Blowfish in ECB mode over the UTF-8 bytes of password and text; the text is padded with
    /// zero bytes to whole 8-byte blocks, which decrypting drops again.
    /// </summary>
    public class BlowfishECB
    {
        public static byte[] EncryptQuick(string password, string plain)
        {
            byte[] data = Encoding.UTF8.GetBytes(plain);
            Array.Resize(ref data, (data.Length + 7) / 8 * 8);
            return Process(true, password, data);
        }

        public static string DecryptQuickToString(string password, byte[] encrypted)
        {
            if (encrypted == null)
                return null;
            byte[] data = Process(false, password, encrypted);
            int length = data.Length;
            while (length > 0 && data[length - 1] == 0)
                length--;
            return Encoding.UTF8.GetString(data, 0, length);
        }

        static byte[] Process(bool encrypt, string password, byte[] data)
        {
            var engine = new BlowfishEngine();
            engine.Init(encrypt, new KeyParameter(Encoding.UTF8.GetBytes(password)));
            var result = new byte[data.Length];
            for (int i = 0; i + 8 <= data.Length; i += 8)
                engine.ProcessBlock(data, i, result, i);
            return result;
        }
    }
}
