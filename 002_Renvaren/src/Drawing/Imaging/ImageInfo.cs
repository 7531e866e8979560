/*
 * The native imaging ImageInfo structure, as IImage.GetImageInfo fills it.
 */
using System;
using System.Runtime.InteropServices;

namespace Renvaren.Drawing.Imaging
{
	[StructLayout(LayoutKind.Sequential)]
	internal struct ImageInfo
	{
		public Guid RawDataFormat;
		public PixelFormatID pixelFormat;
		public int Width;
		public int Height;
		public uint TileWidth;
		public uint TileHeight;
		public double Xdpi;
		public double Ydpi;
		public uint Flags;
	}
}
