/*
 * Loads bitmaps from a file path, a byte array or a stream, with or without a scale factor. Each
 * overload ends in DrawHelper.LoadBitmap, which gets either the file name or the byte array, with
 * the other argument null. Overloads without a scale factor pass SizeF.Empty. A stream is first
 * read completely into a byte array and then goes through the array path.
 */
using System;
using System.Drawing;
using System.IO;
using Renvaren.Drawing.Imaging;

namespace Renvaren.Drawing
{
    public static class BitmapEx
    {
        public static Bitmap FromFile(String filename)
        {
            return FromFile(filename, SizeF.Empty);
        }
        public static Bitmap FromFile(String filename, SizeF scaleFactor)
        {
            return DrawHelper.LoadBitmap(filename, null, scaleFactor);
        }

        public static Bitmap FromArray(byte[] array)
        {
            return FromArray(array, SizeF.Empty);
        }
        public static Bitmap FromArray(byte[] array, SizeF scaleFactor)
        {
            return DrawHelper.LoadBitmap(null, array, scaleFactor);
        }

        public static Bitmap FromStream(Stream stream)
        {
            return FromStream(stream, System.Drawing.SizeF.Empty);
        }
        public static Bitmap FromStream(Stream stream, System.Drawing.SizeF scaleFactor)
        {
            // Chunk size for streams that cannot seek; a seekable stream replaces it with its
            // total Length.
            int length = 256 * 1024; //256kiB
            byte[] bytes = null;
            int read = 0;
            if (stream.CanSeek)
            {
                // The buffer is allocated once from Length, and Read may return fewer bytes than
                // asked, so the offset advances by each count and a zero return ends the loop.
                length = (int)stream.Length;
                bytes = new byte[length];
                while (length > 0) //this should work for all types of streams and cause less memory reallocation
                {
                    int inc = stream.Read(bytes, read, length);
                    if (inc <= 0)
                    {
                        break;
                    }
                    length -= inc;
                    read += inc;
                }
            }
            else
            {
                // With no known length, 256 KiB chunks go into one reused buffer and are appended
                // to a MemoryStream until Read returns 0; ToArray then gives exactly the bytes
                // read.
                bytes = new byte[length];
                MemoryStream ms = new MemoryStream(length);
                while (true) //otherwise improper (too long time to load) bitmap creation would occurr using MemoryStream as it rellocates memory often and copies stream byte by byte
                {
                    read = stream.Read(bytes, 0, bytes.Length);
                    if (read == 0)
                    {
                        break;
                    }
                    ms.Write(bytes, 0, read);
                }
                bytes = ms.ToArray();
            }
            return FromArray(bytes, scaleFactor);
        }
    }
}
