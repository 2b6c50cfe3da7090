using System.Text;

namespace LanraVia.Crypt.MD5
{
    public class MD5
    {
        /// <summary>
        /// MD5 of the UTF-8 bytes of text as 32 upper case hex digits
        /// </summary>
        public static string GetHashString(string text)
        {
            byte[] hash = System.Security.Cryptography.MD5.HashData(Encoding.UTF8.GetBytes(text));
            var sb = new StringBuilder(32);
            foreach (byte b in hash)
                sb.Append(b.ToString("X2"));
            return sb.ToString();
        }
    }
}
