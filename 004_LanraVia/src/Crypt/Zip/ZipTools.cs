/*
 * Compresses and unpacks byte buffers: BZip2 through SharpZipLib, and raw Deflate through
 * System.IO.Compression. Compress and Decompress form a matching pair. UnzipBytesSysIO expects
 * four leading bytes before the Deflate data, and UnzipBytesICS turns any failure into null.
 */
using System;
using System.IO;
using ICSharpCode.SharpZipLib.BZip2;

namespace LanraVia.Crypt.Zip
{
    public class ZipTools
    {
        public static void PrintBytes(byte[] bytes)
        {
            // Example: a 42-byte buffer gives "000042:  ", followed by up to 64 bytes in two-digit
            // hex, each followed by a space.
            var a = bytes.Length.ToString("000000:  ");
            for (int i = 0; i < 64 && i < bytes.Length; i++)
            {
                a += bytes[i].ToString("x2") + " ";
            }
        }
       
        public static byte[] UnzipBytesICS(byte[] bytes, int offset = 0)
        {
            try
            {
                // Reads from offset to the end of the buffer. An offset past the end throws here
                // and is caught below, which returns null.
                using (MemoryStream compressedStream = new MemoryStream(bytes, offset, bytes.Length - offset))
                using (var zipStream = new BZip2InputStream((Stream)compressedStream))
                using (MemoryStream resultStream = new MemoryStream())
                {
                    zipStream.CopyTo(resultStream);
                    return resultStream.ToArray();
                }
            }
            catch (Exception)
            {
                PrintBytes(bytes);
                return null;
            }
        }


        public static byte[] UnzipBytesSysIO(byte[] bytes)
        {
            // The first 4 bytes are skipped before Deflate decoding. A buffer shorter than that
            // throws, and no exception is caught here.
            using (MemoryStream compressedStream = new MemoryStream(bytes, 4, bytes.Length - 4)) //4 Bytes - sonst crasht der Entpacker
            using (var zipStream = new System.IO.Compression.DeflateStream(compressedStream, System.IO.Compression.CompressionMode.Decompress))
            using (MemoryStream resultStream = new MemoryStream())
            {
                zipStream.CopyTo(resultStream);
                return resultStream.ToArray();
            }
        }

        public static byte[] Compress(byte[] data)
        {
            using (MemoryStream output = new MemoryStream())
            {
                // The DeflateStream is disposed before ToArray so that its last block is written
                // into output. The result has no leading bytes, so it is read back with
                // Decompress, not UnzipBytesSysIO.
                using (System.IO.Compression.DeflateStream dstream = new System.IO.Compression.DeflateStream(output, System.IO.Compression.CompressionLevel.Optimal))
                {
                    dstream.Write(data, 0, data.Length);
                }
                return output.ToArray();
            }
        }


        public static byte[] Decompress(byte[] data)
        {
            using (MemoryStream output = new MemoryStream())
            {
                using (MemoryStream input = new MemoryStream(data))
                {
                    using (System.IO.Compression.DeflateStream dstream = new System.IO.Compression.DeflateStream(input, System.IO.Compression.CompressionMode.Decompress))
                    {
                        dstream.CopyTo(output);
                    }
                }
                return output.ToArray();
            }
        }
    }
}
