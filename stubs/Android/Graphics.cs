// Stand-in for the Android platform: Android.Graphics. Bitmaps and drawables only keep their bytes; nothing is
// decoded, scaled or drawn.
using System.IO;

namespace Android.Graphics
{
    public sealed class Bitmap : Java.Lang.Object
    {
        internal Bitmap(byte[] bytes)
        {
            Bytes = bytes;
        }

        internal byte[] Bytes { get; }

        /// <summary>
        /// Ignores format and quality and writes the stored bytes unchanged; Android re-encodes the
        /// bitmap.
        /// </summary>
        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            stream.Write(Bytes, 0, Bytes.Length);
            return true;
        }

        public sealed class CompressFormat : Java.Lang.Object
        {
            private static readonly CompressFormat png = new CompressFormat();

            private CompressFormat()
            {
            }

            public static CompressFormat Png
            {
                get { return png; }
            }
        }
    }

    public class BitmapFactory : Java.Lang.Object
    {
        /// <summary>
        /// Any non-empty data yields a Bitmap here; Android returns null for undecodable bytes.
        /// </summary>
        public static Bitmap DecodeByteArray(byte[] data, int offset, int length)
        {
            if (data == null || length <= 0)
            {
                return null;
            }
            var bytes = new byte[length];
            System.Array.Copy(data, offset, bytes, 0, length);
            return new Bitmap(bytes);
        }
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object
    {
        internal Drawable(byte[] bytes)
        {
            Bytes = bytes;
        }

        internal byte[] Bytes { get; }

        public static Drawable CreateFromStream(Stream @is, string srcName)
        {
            if (@is == null)
            {
                return null;
            }
            var memory = new MemoryStream();
            @is.CopyTo(memory);
            return new Drawable(memory.ToArray());
        }
    }
}
