using System.IO;

public static class StreamExtensions
{
    /// <summary>
    /// Copies from the source's current position until Read returns 0; the final Write is zero
    /// bytes.
    /// </summary>
    public static void CopyTo(this Stream src, Stream dest)
    {
        // A seekable source uses a buffer of the remaining byte count or 0x2000, whichever is
        // smaller, e.g. 100 bytes left gives a 100-byte buffer.
        int size = (src.CanSeek) ? System.Math.Min((int)(src.Length - src.Position), 0x2000) : 0x2000;
        byte[] buffer = new byte[size];
        int n;
        do
        {
            n = src.Read(buffer, 0, buffer.Length);
            dest.Write(buffer, 0, n);
        } while (n != 0);
    }

    /// <summary>
    /// Grows the MemoryStream to its position plus the remaining source bytes and reads straight
    /// into its internal buffer.
    /// </summary>
    public static void CopyTo(this Stream src, MemoryStream dest)
    {
        if (src.CanSeek)
        {
            int pos = (int)dest.Position;
            int length = (int)(src.Length - src.Position) + pos;
            dest.SetLength(length);

            // Read may return fewer bytes than asked, so it loops until the range is filled.
            while (pos < length)
                pos += src.Read(dest.GetBuffer(), pos, length - pos);
        }
        else
            src.CopyTo((Stream)dest);
    }
}
