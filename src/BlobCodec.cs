using System.IO;
using System.IO.Compression;

/// <summary>
/// Packs the RichText column: rich text is stored as the GZip-compressed UTF-8 bytes of its RTF.
/// </summary>
internal static class BlobCodec
{
    internal static byte[] Compress(byte[] data)
    {
        using (var output = new MemoryStream())
        {
            using (var zip = new GZipStream(output, CompressionMode.Compress))
            {
                zip.Write(data, 0, data.Length);
            }
            return output.ToArray();
        }
    }

    internal static byte[] Decompress(byte[] data)
    {
        using (var input = new GZipStream(new MemoryStream(data), CompressionMode.Decompress))
        using (var output = new MemoryStream())
        {
            input.CopyTo(output);
            return output.ToArray();
        }
    }
}
