/*
 * Provides low-level drawing for a Graphics target on both Windows CE and desktop Windows,
 * choosing coredll or gdi32/user32 entry points by Environment.OSVersion.Platform. Per-pixel
 * blends work on a 16-bit RGB565 copy: GetCopyImage blits the target area into a shared scratch
 * bitmap, the blend loops write into it through LockBits, and the result is drawn back. On Windows
 * CE, bitmaps loaded in 32bpp ARGB are recorded in a weak-reference table. The ImageAttributes
 * overload of DrawImage checks that table to choose per-pixel alpha blending, and
 * CollectAlphaBitmaps prunes it. The gradient, arc, pie and rounded-region helpers build vertex
 * lists, point lists or excluded rectangles from the given bounds.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Reflection;
using System.IO;
using System.Collections;

namespace Renvaren.Drawing.Imaging
{
	/// <summary>
	/// Static helpers that keep state in static fields (the scratch bitmap, the alpha table, a 1x1
	/// pixel bitmap and a pen), so calls reuse those shared objects instead of allocating new ones
	/// each time.
	/// </summary>
	internal static class DrawHelper
	{
		#region RPerf/RSP usage only
		/// <summary>
		/// Shared scratch surface returned by GetTempBitmap; it is replaced only when a request
		/// exceeds its size in either dimension, and its pixels are overwritten by each
		/// GetCopyImage call.
		/// </summary>
		private static Bitmap m_tempBitmap = null;
		/// <summary>
		/// Maps a bitmap's GetHashCode value to a WeakReference to that bitmap; LoadBitmap fills it
		/// for 32bpp ARGB images on Windows CE and the ImageAttributes DrawImage overload reads it.
		/// Entries whose bitmap was collected stay until CollectAlphaBitmaps runs.
		/// </summary>
		private static Hashtable m_alphaBitmaps = new Hashtable();
		#endregion

		/// <summary>
		/// Vertex layout passed to GradientFill: a position plus four 16-bit color channels, so the
		/// field order and sequential layout must match the native structure.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		private struct TRIVERTEX
		{
			public int x;
			public int y;
			public ushort Red;
			public ushort Green;
			public ushort Blue;
			public ushort Alpha;

			public TRIVERTEX(int x, int y, Color color) : this(x, y, color.R, color.G, color.B, color.A)
			{
			}

			public TRIVERTEX(int x, int y, ushort red, ushort green, ushort blue, ushort alpha)
			{
				this.x = x;
				this.y = y;
				// GradientFill takes 16-bit channels, so each 8-bit value is moved to the high
				// byte: 0xFF becomes 0xFF00 and 0x80 becomes 0x8000.
				Red = (ushort)(red << 8);
				Green = (ushort)(green << 8);
				Blue = (ushort)(blue << 8);
				Alpha = (ushort)(alpha << 8);
			}
		}

		/// <summary>
		/// Imported from coredll only, so DrawGradient calls it just on Windows CE; dwMode selects
		/// a horizontal or vertical rectangle fill.
		/// </summary>
		[DllImport("coredll.dll", SetLastError=true)]
		private static extern bool GradientFill(IntPtr hdc, TRIVERTEX[] pVertex, uint dwNumVertex, GRADIENT_RECT[] pMesh, uint dwNumMesh, uint dwMode);

		/// <summary>
		/// Pairs two indexes into the TRIVERTEX array: the upper-left vertex and the lower-right
		/// vertex of one filled rectangle.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		private struct GRADIENT_RECT
		{
			public uint UpperLeft;
			public uint LowerRight;

			public GRADIENT_RECT(uint ul, uint lr)
			{
				UpperLeft = ul;
				LowerRight = lr;
			}
		}

		/// <summary>
		/// The numeric value times 90 is the start angle RoundedRegion uses: BottomRight covers 0
		/// to 90 degrees, BottomLeft 90 to 180, TopLeft 180 to 270 and TopRight 270 to 360, with y
		/// growing downward.
		/// </summary>
		public enum RegionQuadrant
		{
			TopLeft = 2,
			TopRight = 3,
			BottomLeft = 1,
			BottomRight = 0
		}

		/// <summary>
		/// Raster operation for BitBlt that copies the source pixels unchanged.
		/// </summary>
		public const int SRCCOPY = 0x00CC0020;
		[DllImport("coredll.dll", EntryPoint="BitBlt")]
		private	static extern bool BitBlt_CF(IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc, int nYSrc, int dwRop);
		[DllImport("gdi32.dll", EntryPoint="BitBlt")]
		private	static extern bool BitBlt_Desktop(IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc, int nYSrc, int dwRop);
		[DllImport("coredll.dll", EntryPoint="GetDC")]
		private static extern IntPtr GetDC_CF(IntPtr hWnd);
		[DllImport("user32.dll", EntryPoint="GetDC")]
		private static extern IntPtr GetDC_Desktop(IntPtr hWnd);
		[DllImport("coredll.dll", EntryPoint="ReleaseDC")]
		private static extern int ReleaseDC_CF(IntPtr hWnd, IntPtr hDC);
		[DllImport("user32.dll", EntryPoint="ReleaseDC")]
		private static extern int ReleaseDC_Desktop(IntPtr hWnd, IntPtr hDC);
		
		/// <summary>
		/// Returns the shared scratch bitmap, creating a 16bpp RGB565 one of exactly the requested
		/// size when none exists or the current one is too small in either dimension. The result
		/// may be larger than requested. With a 100x50 bitmap, a 40x20 request reuses it, while an
		/// 80x60 request disposes it and creates an 80x60 one. Callers must therefore use only the
		/// top-left width x height area.
		/// </summary>
		public static Bitmap GetTempBitmap(int width, int height)
		{
			if (m_tempBitmap != null)
			{
				if (width > m_tempBitmap.Width || height > m_tempBitmap.Height)
				{
					m_tempBitmap.Dispose();
					m_tempBitmap = null;
				}
			}

			if (m_tempBitmap == null)
			{
				m_tempBitmap = new Bitmap(width, height, PixelFormat.Format16bppRgb565);
			}

			return m_tempBitmap;
		}

		/// <summary>
		/// Draws a source rectangle of an image into a destination rectangle. Per-pixel blending
		/// with the source alpha happens only on Windows CE, and only for a bitmap still recorded
		/// in m_alphaBitmaps. Every other case goes to Graphics.DrawImage.
		/// </summary>
		public static void DrawImage(Graphics gr, Image image, Rectangle destRect, Rectangle srcRect, ImageAttributes imageAttr)
		{
			Bitmap bmp = image as Bitmap;
			// The lookup uses the hash code, and the Target comparison confirms the entry refers
			// to this very bitmap. A different bitmap sharing the hash code, or one that has been
			// collected, takes the plain path.
			if (Environment.OSVersion.Platform != PlatformID.WinCE || bmp == null || (m_alphaBitmaps[bmp.GetHashCode()] as WeakReference)?.Target != bmp)
			{
				if (imageAttr == null)
					gr.DrawImage(image, destRect, srcRect, GraphicsUnit.Pixel);
				else
					gr.DrawImage(image, destRect, srcRect.X, srcRect.Y, srcRect.Width, srcRect.Height, GraphicsUnit.Pixel, imageAttr);
				return;
			}			

			// The bounds check is needed because the loops below read source pixels by raw pointer
			// with no further clamping.
			if (srcRect.X < 0 || srcRect.Y < 0 || srcRect.Right > bmp.Width || srcRect.Bottom > bmp.Height)
				throw new ArgumentException("Source rectangle must be within image dimensions");

			bool bColorKey = false;
			
			// alpha == 00000000 => do not draw
			uint colorKey = (uint) Color.Empty.ToArgb();

			// The color key is read from non-public ImageAttributes fields by name; if a field is
			// absent, keying stays off or the key keeps its default.
			if (imageAttr != null)
			{
				FieldInfo field = typeof(ImageAttributes).GetField("m_fKey", BindingFlags.NonPublic|BindingFlags.Instance|BindingFlags.Public);
				if (field != null)
					bColorKey = (bool) field.GetValue(imageAttr);

				if (bColorKey)
				{
					field = typeof(ImageAttributes).GetField("m_colorKey", BindingFlags.NonPublic|BindingFlags.Instance|BindingFlags.Public);
					if (field != null)
						colorKey = (uint) ((Color) field.GetValue(imageAttr)).ToArgb();
				}
			}

			// The blend needs the current target pixels, so the destination area is first copied
			// from the Graphics into the 16bpp scratch bitmap.
			Bitmap copy = GetCopyImage(gr, destRect);
			BitmapData bdCopy = copy.LockBits(new Rectangle(0,0,copy.Width, copy.Height), ImageLockMode.ReadWrite, PixelFormat.Format16bppRgb565);
			// Locking as 32bpp ARGB gives one uint per pixel with alpha in the top byte, which is
			// why this stride is divided by 4 while the 16-bit copy's is divided by 2.
			BitmapData bdBmp = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
			int copyStride = bdCopy.Stride / 2;
			int imageStride = bdBmp.Stride / 4;

			//source cordinates: [source rect// [destination rect]
			//src.x + x*scale/0x10000 = [destination.x + x]
			//src.width * (destination.width + x) = destination.width * (src.width + x*scale)
			//src.width*destination.width + x*scale*destination.width = destination.width*src.width + x*destination.width*scale
			//x*scale = x*src.width 
			//scale = src.width
			uint scaleW = ((uint)srcRect.Width<<16) / (uint)destRect.Width;
			// Both scales are 16.16 fixed-point source steps per destination pixel. A
			// 10-pixel-wide source drawn 20 wide gives scaleW = (10<<16)/20 = 0x8000, so xSrc>>16
			// advances every second pixel and each source column is used twice. A zero destination
			// width or height throws DivideByZeroException here.
			uint scaleH = ((uint)srcRect.Height<<16) / (uint)destRect.Height;

			unsafe
			{
				ushort *pDest = (ushort*) bdCopy.Scan0.ToPointer();
				uint *pSrc = (uint*) bdBmp.Scan0.ToPointer();
				uint ySrc = (uint)srcRect.Y << 16;
				for(int y=0; y < destRect.Height; y++)
				{
					// Sampling takes the integer part of the fixed-point position, offset by the
					// row start and srcRect.X.
					uint *pSrcY = pSrc + (ySrc>>16)*imageStride + srcRect.X;
					uint xSrc = 0;
					for(int x = 0; x < destRect.Width; x++)
					{
						uint srcPixel = pSrcY[xSrc>>16];
						uint destPixel = pDest[x];
						// Pixels equal to the color key leave the copied background in place; all
						// others are converted to RGB565 and blended with their own alpha.
						if (!bColorKey || srcPixel != colorKey)
						{
							uint alpha = (srcPixel>>24);
							pDest[x] = MakeAlpha32_16(alpha, srcPixel, destPixel);
						}
						xSrc += scaleW;
					}
					pDest += copyStride;
					ySrc += scaleH;
				}
			}

			bmp.UnlockBits(bdBmp);
			copy.UnlockBits(bdCopy);
			// Only the top-left destRect-sized area of the scratch bitmap holds blended pixels, so
			// just that area is drawn back.
			gr.DrawImage(copy, destRect.X, destRect.Y, new Rectangle(0, 0, destRect.Width, destRect.Height), GraphicsUnit.Pixel);
			copy = null;
			bmp = null;
		}

		/// <summary>
		/// Blends an image at a constant opacity using the same copy, blend and draw-back sequence
		/// as the alpha overload, but with one alpha for every pixel. An image that is not a Bitmap
		/// is first converted into a temporary Bitmap, which the finally block disposes. A caller's
		/// own Bitmap is not disposed here.
		/// </summary>
		public static void DrawImage(Graphics gr, Image image, Rectangle destRect, Rectangle srcRect, int opacity)
		{
			bool disposeImg = false;
			Bitmap bmp = image as Bitmap;
			try
			{
				if (bmp == null)
				{
					bmp = new Bitmap(image);
					disposeImg = true;
				}

				if (srcRect.X < 0 || srcRect.Y < 0 || srcRect.Right > bmp.Width || srcRect.Bottom > bmp.Height)
					throw new ArgumentException("Source rectangle must be within image dimensions");

				Bitmap copy = GetCopyImage(gr, destRect);
				BitmapData bdCopy = copy.LockBits(new Rectangle(0,0,copy.Width, copy.Height), ImageLockMode.ReadWrite, PixelFormat.Format16bppRgb565);
				// The source is locked as RGB565 so each pixel matches the copy's format and
				// MakeAlpha16_16 can blend it without conversion.
				BitmapData bdBmp = bmp.LockBits(new Rectangle(0,0,bmp.Width, bmp.Height), ImageLockMode.ReadOnly, PixelFormat.Format16bppRgb565);
				int copyStride = bdCopy.Stride / 2;
				int imageStride = bdBmp.Stride / 2;

				//source cordinates: [source rect// [destination rect]
				//src.x + x*scale/0x10000 = [destination.x + x]
				//src.width * (destination.width + x) = destination.width * (src.width + x*scale)
				//src.width*destination.width + x*scale*destination.width = destination.width*src.width + x*destination.width*scale
				//x*scale = x*src.width 
				//scale = src.width
				uint alpha = (uint)opacity & 0xFF;
				// Only the low byte of opacity is used, so 255 is the strongest blend, 300 becomes
				// 44, and 256 wraps to 0, which leaves the target unchanged.
				uint scaleW = ((uint)srcRect.Width<<16) / (uint)destRect.Width;
				uint scaleH = ((uint)srcRect.Height<<16) / (uint)destRect.Height;

				unsafe
				{
					ushort *pDest = (ushort*) bdCopy.Scan0.ToPointer();
					ushort *pSrc = (ushort*) bdBmp.Scan0.ToPointer();
					uint ySrc = (uint)srcRect.Y << 16;
					for(int y=0; y < destRect.Height; y++)
					{
						ushort *pSrcY = pSrc + (ySrc>>16)*imageStride + srcRect.X;
						uint xSrc = 0;
						for(int x = 0; x < destRect.Width; x++)
						{
							uint srcPixel = pSrcY[xSrc>>16];
							uint destPixel = pDest[x];
							pDest[x] = MakeAlpha16_16(alpha, srcPixel, destPixel);
							xSrc += scaleW;
						}
						pDest += copyStride;
						ySrc += scaleH;
					}
				}

				bmp.UnlockBits(bdBmp);
				copy.UnlockBits(bdCopy);
				gr.DrawImage(copy, destRect.X, destRect.Y, new Rectangle(0, 0, destRect.Width, destRect.Height), GraphicsUnit.Pixel);
				copy = null;
			}
			finally
			{
				if (disposeImg && bmp != null)
					bmp.Dispose();
				bmp = null;
			}
		}

		/// <summary>
		/// Copies the destRect area of the Graphics into the top-left of the shared scratch bitmap
		/// with BitBlt and returns that bitmap. Both device contexts are released in the finally
		/// block even if the blit throws. Because the bitmap is shared, a later call overwrites its
		/// contents.
		/// </summary>
		public static Bitmap GetCopyImage(Graphics gr, Rectangle destRect)
		{
			Bitmap copy = null;
			copy = GetTempBitmap(destRect.Width, destRect.Height);
			using(Graphics anotherGr = Graphics.FromImage(copy))
			{
				IntPtr hdc = IntPtr.Zero;
				IntPtr hdcGR = IntPtr.Zero;
				try
				{
					hdc = anotherGr.GetHdc();
					hdcGR = gr.GetHdc();
					BitBlt(hdc, 0, 0, destRect.Width, destRect.Height, hdcGR, destRect.X, destRect.Y, SRCCOPY);

				}
				finally
				{
					if ( hdc != IntPtr.Zero)
						anotherGr.ReleaseHdc(hdc);
					if (hdcGR != IntPtr.Zero)
						gr.ReleaseHdc(hdcGR);													
				}
			}
			return copy;
		}

		/// <summary>
		/// Loads an image from a file when filename is non-null, otherwise from the byte array, and
		/// scales it by scaleFactor unless that size is empty. Off Windows CE this defers to
		/// LoadBitmapManaged. On Windows CE the COM imaging factory decodes the image and draws it
		/// into a new Bitmap, which is then recorded in or removed from the alpha table.
		/// </summary>
		public static Bitmap LoadBitmap(string filename, byte[] array, SizeF scaleFactor)
		{
			if (Environment.OSVersion.Platform != PlatformID.WinCE)
				return LoadBitmapManaged(filename, array, scaleFactor);

			Bitmap bmp = null;
			
			IImagingFactory imgFactory = null;
			IImage image = null;
			try
			{
				imgFactory = (IImagingFactory) Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid(Guids.CLSID_IImagingFactory)));
				if (filename != null)
					Marshal.ThrowExceptionForHR(imgFactory.CreateImageFromFile(filename, out image));
				else
					Marshal.ThrowExceptionForHR(imgFactory.CreateImageFromBuffer(array, array.Length, BufferDisposalFlag.BufferDisposalFlagNone, out image));

				ImageInfo ii;
				
				Marshal.ThrowExceptionForHR(image.GetImageInfo(out ii));

				PixelFormat pixelFormat = PixelFormat.Format16bppRgb565;
				// Formats a Bitmap can hold directly are reused by casting the ID; 32bpp RGB
				// without alpha becomes 24bpp, and any other format falls back to the RGB565
				// default.
				switch(ii.pixelFormat)
				{
					case PixelFormatID.PixelFormat16bppRGB555: 
					case PixelFormatID.PixelFormat16bppRGB565:
					case PixelFormatID.PixelFormat24bppRGB:
					case PixelFormatID.PixelFormat32bppARGB:
						pixelFormat = (PixelFormat) ii.pixelFormat;
						break;
					case PixelFormatID.PixelFormat32bppRGB:
						pixelFormat = PixelFormat.Format24bppRgb;
						break;
				}
				// A SizeF is empty only when both components are zero. Otherwise each dimension is
				// multiplied and truncated, so a 100x40 image with scale (1.5, 0.5) becomes
				// 150x20.
				bmp = new Bitmap(scaleFactor.IsEmpty ? ii.Width : (int)(ii.Width * scaleFactor.Width), 
					scaleFactor.IsEmpty ? ii.Height : (int)(ii.Height * scaleFactor.Height), pixelFormat);

				using(Graphics gr = Graphics.FromImage(bmp))
				{
					gr.Clear(Color.Transparent);
					IntPtr hdc = IntPtr.Zero;
					try
					{
						hdc = gr.GetHdc();
						RECT r = new RECT(0, 0, bmp.Width, bmp.Height);
						// The decoder draws straight onto the bitmap's device context, stretched
						// to the full bitmap rectangle, which performs the scaling.
						Marshal.ThrowExceptionForHR(image.Draw(hdc, ref r, IntPtr.Zero));
					}
					finally
					{
						if (hdc != IntPtr.Zero)
							gr.ReleaseHdc(hdc);
					}
				}
				// Only decoded 32bpp ARGB images are registered for per-pixel alpha drawing;
				// otherwise any entry left under the same hash code by another bitmap is removed.
				if (ii.pixelFormat == PixelFormatID.PixelFormat32bppARGB)
				{
					m_alphaBitmaps[bmp.GetHashCode()] = new WeakReference(bmp);
				}
				else if (m_alphaBitmaps[bmp.GetHashCode()] != null)
				{
					m_alphaBitmaps.Remove(bmp.GetHashCode());
				}
			}
			finally
			{
				// The COM references are released in finally, so they do not outlive the call when
				// decoding or drawing throws.
				if(imgFactory != null) Marshal.ReleaseComObject(imgFactory); imgFactory = null;
				if(image != null) Marshal.ReleaseComObject(image); image = null;
			}

			return bmp;
		}

		/// <summary>
		/// Decodes with System.Drawing, then redraws into a new 32bpp ARGB bitmap of the scaled
		/// size over a transparent background and disposes the decoded one, so the caller owns only
		/// the returned copy.
		/// </summary>
		public static Bitmap LoadBitmapManaged(string filename, byte[] array, SizeF scaleFactor)
		{
			Bitmap bmp = null;
			
			if (filename != null)
				bmp = new Bitmap(filename);
			else
			{
				MemoryStream ms = new MemoryStream(array);
				bmp = new Bitmap(ms);
			}

			if (bmp == null)
				return null;

			Bitmap scaledImage = new Bitmap(scaleFactor.IsEmpty ? bmp.Width : (int)(bmp.Width * scaleFactor.Width), 
				scaleFactor.IsEmpty ? bmp.Height : (int)(bmp.Height * scaleFactor.Height), PixelFormat.Format32bppArgb);

			using(Graphics gr = Graphics.FromImage(scaledImage))
			{
				gr.Clear(Color.Transparent);
				gr.DrawImage(bmp, new Rectangle(0, 0, scaledImage.Width, scaledImage.Height), new Rectangle(0, 0, bmp.Width, bmp.Height), GraphicsUnit.Pixel);
			}

			bmp.Dispose();
			bmp = null;

			return scaledImage;
		}


		/// <summary>
		/// Rebuilds the alpha table with only the entries whose bitmap is still alive. A new table
		/// is built because removing entries during the foreach would invalidate the Hashtable
		/// enumerator.
		/// </summary>
		public static void CollectAlphaBitmaps()
		{
			Hashtable aliveImages = new Hashtable();
			foreach(object o in m_alphaBitmaps.Keys)
			{
				WeakReference wRef = m_alphaBitmaps[o] as WeakReference;
				if (wRef != null && wRef.IsAlive)
					aliveImages.Add(o, wRef);
			}
			m_alphaBitmaps.Clear();
			m_alphaBitmaps = aliveImages;
		}

		#region internal functions

		/// <summary>
		/// Converts a 32-bit ARGB pixel to RGB565 by keeping the top 5 red, 6 green and 5 blue
		/// bits, then blends it. For 0xFF336699, red 0x33 gives 6, green 0x66 gives 25 and blue
		/// 0x99 gives 19.
		/// </summary>
		private static ushort MakeAlpha32_16(uint opacity, uint srcPixel, uint destPixel)
		{
			uint px16 = srcPixel >> 8;

			px16 &= 0xF800;

			uint rgb565 = srcPixel >> 5;
			rgb565 &= 0x7E0;
			px16 |= rgb565;

			rgb565 = srcPixel >> 3;
			rgb565 &= 0x1F;
			px16 |= rgb565;

			return MakeAlpha16_16(opacity, px16, destPixel);
		}

		private static ushort MakeAlpha16_16(uint opacity, uint srcPixel, uint destPixel)
		{
			// The 0-255 opacity is reduced to 0-31, and the products are shifted right by 5, so
			// each channel moves alpha/32 of the way from destination to source: 255 gives 31/32
			// and 128 gives 16/32.
			uint alpha = opacity>>3;
			// Red and blue share one subtract, multiply and shift; masking with 0xF81F afterward
			// drops the bits that land in the green field. With destination red 0, source red 31
			// (0xF800) and alpha 16: 0xF800*16>>5 = 0x7C00, which masks to 0x7800, red 15.
			uint  redBlue = 0xF81F; //0x 1111 1000 0001 1111
			uint tmp1 = destPixel;
			tmp1 &= redBlue;
			
			uint tmp2 = srcPixel;
			tmp2 &= redBlue;
			
			tmp2 -= tmp1;
			uint tmp = alpha;
			tmp *= tmp2;
			tmp2 = tmp>>5;
			tmp1+=tmp2;
			tmp1&=redBlue;

			// Green gets the same subtract, multiply, shift and add on its own field, then is
			// merged with red and blue.
			uint green = 0x7E0; // 0x 111 111 00 000
			destPixel &= green; 
			
			srcPixel &= green;
			srcPixel -= destPixel;
			tmp = alpha;
			tmp *= srcPixel;
			srcPixel = tmp >> 5;
			srcPixel += destPixel;
			srcPixel &= green;


			tmp1 |= srcPixel;

			return (ushort) tmp1;
		}

		/// <summary>
		/// Fills rc with a gradient from the start color to the end color, with up to two middle
		/// stops at percentage offsets along the fill direction. Color.Transparent marks a middle
		/// stop as unset; if only one stop is set, it is copied into the other so both coincide. On
		/// Windows CE, native GradientFill is tried first. Elsewhere, or when that call throws,
		/// FillManagedWithMiddle draws the gradient.
		/// </summary>
		public static void DrawGradient(Graphics gr, GradientColor gradientColor, Rectangle rc)
		{
			Color startColor = gradientColor.StartColor;
			Color middleColor1 = gradientColor.MiddleColor1;
			Color middleColor2 = gradientColor.MiddleColor2;
			Color endColor = gradientColor.EndColor;
			int middleColor1Offset = gradientColor.MiddleColor1Offset;
			int middleColor2Offset = gradientColor.MiddleColor2Offset;
			FillDirection fillDirection = gradientColor.FillDirection;

			if (Environment.OSVersion.Platform == PlatformID.WinCE)
			{
				// Each gradient rectangle needs two vertices: 2 with no middle stop, 4 when the
				// middle stops share an offset, and 6 when their offsets differ.
				int vertexCount = 2;
				bool hasMiddle = middleColor1 != Color.Transparent || middleColor2 != Color.Transparent;
				if (hasMiddle)
				{
					if (middleColor1 == Color.Transparent)
					{
						middleColor1 = middleColor2;
						middleColor1Offset = middleColor2Offset;
					}
					if (middleColor2 == Color.Transparent)
					{
						middleColor2 = middleColor1;
						middleColor2Offset = middleColor1Offset;
					}
					vertexCount += 2;
					if (middleColor1Offset != middleColor2Offset)
						vertexCount += 2;
				}
				TRIVERTEX[] vertices = new TRIVERTEX[vertexCount];
				int index = 0;
				// Vertices alternate between the upper-left and lower-right corners of consecutive
				// rectangles. For a horizontal fill with width 200 and offsets 25 and 75, x1=50
				// and x2=150. The rectangles are then X..X+50 (start to middle1), X+50..X+150
				// (middle1 to middle2) and X+150..Right (middle2 to end).
				vertices[index++] = new TRIVERTEX(rc.X, rc.Y, startColor);
				if (hasMiddle)
				{
					if (fillDirection == FillDirection.Horizontal)
					{
						int x1 = rc.Width * middleColor1Offset / 100;
						int x2 = rc.Width * middleColor2Offset / 100;
						vertices[index++] = new TRIVERTEX(rc.X+x1, rc.Bottom, middleColor1);
						if (middleColor1Offset != middleColor2Offset)
						{
							vertices[index++] = new TRIVERTEX(rc.X+x1, rc.Y, middleColor1);
							vertices[index++] = new TRIVERTEX(rc.X+x2, rc.Bottom, middleColor2);
						}
						vertices[index++] = new TRIVERTEX(rc.X+x2, rc.Y, middleColor2);
					}
					else
					{
						int y1 = rc.Height * middleColor1Offset / 100;
						int y2 = rc.Height * middleColor2Offset / 100;
						vertices[index++] = new TRIVERTEX(rc.Right, rc.Y+y1, middleColor1);
						if (middleColor1Offset != middleColor2Offset)
						{
							vertices[index++] = new TRIVERTEX(rc.X, rc.Y+y1, middleColor1);
							vertices[index++] = new TRIVERTEX(rc.Right, rc.Y+y2, middleColor2);
						}
						vertices[index++] = new TRIVERTEX(rc.X, rc.Y+y2, middleColor2);
					}
				}
				vertices[index] = new TRIVERTEX(rc.Right, rc.Bottom, endColor);

				// Mesh entries index the vertex pairs (0,1), (2,3) and (4,5) in the order the
				// vertices were written above, one pair per rectangle.
				GRADIENT_RECT[] mesh;
				if (hasMiddle)
				{
					if (middleColor1Offset != middleColor2Offset)
						mesh = new GRADIENT_RECT[3] {new GRADIENT_RECT(0, 1), new GRADIENT_RECT(2, 3), new GRADIENT_RECT(4, 5)};
					else
						mesh = new GRADIENT_RECT[2] {new GRADIENT_RECT(0, 1), new GRADIENT_RECT(2, 3)};
				}
				else
					mesh = new GRADIENT_RECT[1] {new GRADIENT_RECT(0, 1)};

				IntPtr gHdc = gr.GetHdc();
				try
				{
					// The numeric value of fillDirection is passed as the GradientFill mode. Only
					// a thrown exception, not a false return value, switches to the managed fill.
					GradientFill(gHdc, vertices, (uint)vertices.Length, mesh, (uint)mesh.Length, (uint)fillDirection);
					gr.ReleaseHdc(gHdc);
				}
				catch (Exception)
				{
					gr.ReleaseHdc(gHdc);
					FillManagedWithMiddle(gr, rc, startColor, middleColor1, middleColor2, endColor, middleColor1Offset, middleColor2Offset, fillDirection);
				}
			}
			else
				FillManagedWithMiddle(gr, rc, startColor, middleColor1, middleColor2, endColor, middleColor1Offset, middleColor2Offset, fillDirection);
		}

		/// <summary>
		/// Splits rc into up to three bands along the fill direction, each filled by FillManaged:
		/// start to middle1, middle1 to middle2 when their offsets differ, and middle2 to end. With
		/// height 100 and both offsets at 40, the vertical bands are 0..40 and 40..100, with no
		/// middle band. Middle colors are resolved as in DrawGradient.
		/// </summary>
		public static void FillManagedWithMiddle(Graphics gr, Rectangle rc, Color startColor, Color middleColor1, Color middleColor2, Color endColor, int middleColor1Offset, int middleColor2Offset, FillDirection fillDirection)
		{
			bool hasMiddle = middleColor1 != Color.Transparent || middleColor2 != Color.Transparent;
			if (hasMiddle)
			{
				if (middleColor1 == Color.Transparent)
				{
					middleColor1 = middleColor2;
					middleColor1Offset = middleColor2Offset;
				}
				if (middleColor2 == Color.Transparent)
				{
					middleColor2 = middleColor1;
					middleColor2Offset = middleColor1Offset;
				}
				if (fillDirection == FillDirection.Horizontal)
				{
					int x1 = rc.Width * middleColor1Offset / 100;
					int x2 = rc.Width * middleColor2Offset / 100;
					
					Rectangle rc1 = new Rectangle(rc.X, rc.Y, x1, rc.Height);
					FillManaged(gr, rc1, startColor, middleColor1, fillDirection);

					if (middleColor1Offset != middleColor2Offset)
					{
						Rectangle rc2 = new Rectangle(rc.X + x1, rc.Y, x2 - x1, rc.Height);
						FillManaged(gr, rc2, middleColor1, middleColor2, fillDirection);
					}
					
					Rectangle rc3 = new Rectangle(rc.X + x2, rc.Y, rc.Width - x2, rc.Height);
					FillManaged(gr, rc3, middleColor2, endColor, fillDirection);
				}
				else
				{
					int y1 = rc.Height * middleColor1Offset / 100;
					int y2 = rc.Height * middleColor2Offset / 100;
					
					Rectangle rc1 = new Rectangle(rc.X, rc.Y, rc.Width, y1);
					FillManaged(gr, rc1, startColor, middleColor1, fillDirection);

					if (middleColor1Offset != middleColor2Offset)
					{
						Rectangle rc2 = new Rectangle(rc.X, rc.Y + y1, rc.Width, y2 - y1);
						DrawHelper.FillManaged(gr, rc2, middleColor1, middleColor2, fillDirection);
					}
					
					Rectangle rc3 = new Rectangle(rc.X, rc.Y + y2, rc.Width, rc.Height - y2);
					FillManaged(gr, rc3, middleColor2, endColor, fillDirection);
				}
			}
			else
				FillManaged(gr, rc, startColor, endColor, fillDirection);
		}

		/// <summary>
		/// Draws one line per column (horizontal) or per row (vertical), with each channel
		/// interpolated as start + i*delta/length. Width 4 from red 0 to 100 gives 0, 25, 50 and
		/// 75, so the end color itself is never drawn. Colors are built opaque from RGB only, and
		/// any other fillDirection draws nothing.
		/// </summary>
		public static void FillManaged(Graphics gr, Rectangle rc, Color startColor, Color endColor, FillDirection fillDirection)
		{
			if (fillDirection == FillDirection.Horizontal)
			{
				int deltaRed = endColor.R - startColor.R;
				int deltaGreen = endColor.G - startColor.G;
				int deltaBlue = endColor.B - startColor.B;
				int width = rc.Width;
				int y = rc.Top;
				int y2 = rc.Bottom-1;
				// A one-pixel-high rectangle would give a line whose two ends are the same point,
				// so single pixels are drawn instead.
				if (y == y2)
				{
					int x = rc.Left;
					for (int i = 0; i < width; i++)
					{
						int red = startColor.R + (i * deltaRed / width);
						int green = startColor.G + (i * deltaGreen / width);
						int blue = startColor.B + (i * deltaBlue / width);
						Color pxColor = Color.FromArgb(red, green, blue);
						DrawPixel(gr, pxColor, x, y);
						x++;
					}
				}
				else
				{
					int x = rc.Left;
					for (int i = 0; i < width; i++)
					{
						int red = startColor.R + (i * deltaRed / width);
						int green = startColor.G + (i * deltaGreen / width);
						int blue = startColor.B + (i * deltaBlue / width);
						Color pxColor = Color.FromArgb(red, green, blue);
						gr.DrawLine(GetPen(pxColor), x, y, x, y2);
						x++;
					}
				}
			}
			else if (fillDirection == FillDirection.Vertical)
			{
				int deltaRed = endColor.R - startColor.R;
				int deltaGreen = endColor.G - startColor.G;
				int deltaBlue = endColor.B - startColor.B;
				int height = rc.Height;
				int x = rc.Left;
				int x2 = rc.Right-1;
				if (x == x2)
				{
					int y = rc.Top;
					for (int i = 0; i < height; i++)
					{
						int red = startColor.R + (i * deltaRed / height);
						int green = startColor.G + (i * deltaGreen / height);
						int blue = startColor.B + (i * deltaBlue / height);
						Color pxColor = Color.FromArgb(red, green, blue);
						DrawPixel(gr, pxColor, x, y);
						y++;
					}
				}
				else
				{
					int y = rc.Top;
					for (int i = 0; i < height; i++)
					{
						int red = startColor.R + (i * deltaRed / height);
						int green = startColor.G + (i * deltaGreen / height);
						int blue = startColor.B + (i * deltaBlue / height);
						Color pxColor = Color.FromArgb(red, green, blue);
						gr.DrawLine(GetPen(pxColor), x, y, x2, y);
						y++;
					}
				}
			}
		}
		static Bitmap _fakePixel = null;
		static Pen _cachedPen = null;
		/// <summary>
		/// Draws one pixel by setting the shared 1x1 bitmap to c and drawing it at (x, y).
		/// </summary>
		private static void DrawPixel(Graphics gr, Color c, int x, int y)
		{
			if (_fakePixel == null)
				_fakePixel = new Bitmap(1, 1);
			
			_fakePixel.SetPixel(0,0, c);
			gr.DrawImage(_fakePixel, x, y);
		}

		/// <summary>
		/// Returns the single shared pen recolored to c. The next call changes its color, so the
		/// pen must be used before calling again.
		/// </summary>
		private static Pen GetPen(Color c)
		{
			if (_cachedPen == null)
				_cachedPen = new Pen(c);
			else
				_cachedPen.Color = c;
			return _cachedPen;
		}

		/// <summary>
		/// Blends c over rect at c's alpha by copying the target area, blending each RGB565 pixel
		/// and drawing the result back. The color is reduced to RGB565 by keeping its top 5, 6 and
		/// 5 bits, so (200, 100, 50) becomes 0xCB26.
		/// </summary>
		public static void BlendRectangle(Graphics gr, Rectangle rect, Color c)
		{
			Bitmap copy = GetCopyImage(gr, rect);

			BitmapData bdCopy = copy.LockBits(new Rectangle(0, 0, copy.Width, copy.Height), ImageLockMode.ReadWrite, PixelFormat.Format16bppRgb565);
			
			int copyStride = bdCopy.Stride / 2;
			unsafe
			{
				int alpha = c.A;
				ushort val = (ushort)(((c.R & 0xF8) << 8) | ((c.G & 0xFC) << 3) | ((c.B & 0xF8) >> 3));

				short *destP = (short*)bdCopy.Scan0.ToPointer();

				for(int y = 0; y < rect.Height; y++)
				{
					for (int x = 0; x < rect.Width; x++)
						destP[x] = (short)MakeAlpha16_16((uint)alpha, val, (ushort)destP[x]);
					destP += copyStride;
				}
			}

			copy.UnlockBits(bdCopy);
			gr.DrawImage(copy, rect.X, rect.Y, new Rectangle(0, 0, rect.Width, rect.Height), GraphicsUnit.Pixel);
		}
		#endregion

		#region Pie/Arc drawing


		/// <summary>
		/// Draws or fills an elliptical arc inside the given bounds by building a polygon of
		/// points. With bDrawLine true, the outline is drawn as open lines, or as a closed polygon
		/// through the center when bCloseArcOrInverted is set. With bDrawLine false, a pie is
		/// filled to the center, or, with bCloseArcOrInverted, the area between the arc and the
		/// bounding box.
		/// </summary>
		public static void DrawArcPie(Graphics graphics, Brush brush, Pen pen, float rx, float ry, float rwidth, float rheight, float startAngle, float sweepAngle, bool bDrawLine, bool bCloseArcOrInverted)
		{
			// Radii are rounded to whole pixels, angles are converted from degrees to radians, and
			// the arc end points are truncated to integers.
			double theWidth = (int)(rwidth/2.0f + 0.5);
			double theHeight = (int)(rheight/2.0f +0.5);
			double centerX = rx+rwidth/2.0f;
			double centerY = ry+rheight/2.0f;
			double angleStart = startAngle*Math.PI/180;
			double angleEnd = (startAngle+sweepAngle)*Math.PI/180;
			double x1 = (int)(theWidth*Math.Cos(angleStart));
			double y1 = (int)(theHeight*Math.Sin(angleStart));
			double x2 = (int)(theWidth*Math.Cos(angleEnd));
			double y2 = (int)(theHeight*Math.Sin(angleEnd));

			// The point count scales with radius times sweep: radius 50 and a 90-degree sweep give
			// 50*(pi/2)/pi + 1 = 26 points.
			int pointCount = (int)(Math.Abs(Math.Max(theWidth, theHeight)*(angleEnd-angleStart))/Math.PI) + 1;
			// One extra slot holds the arc's end point, and a second holds the center for pies and
			// closed outlines. The inverted fill instead needs two box-edge points plus one corner
			// per side boundary crossed, which the added count covers.
			int extraCount = bDrawLine == false || bCloseArcOrInverted == true ? 2 : 1;
			int quadrant1 = 0;
			int quadrant2 = 0;
			if (bDrawLine == false && bCloseArcOrInverted == true)
			{
				quadrant1 = ArcPieQuadrant(x1, y1, angleStart);
				quadrant2 = ArcPieQuadrant(x2, y2, angleEnd);
				extraCount += Math.Max(quadrant2 - quadrant1, 0) + 1;
			}
			Point[] points = new Point[pointCount+extraCount];
			// In fill mode, ArcPiePoint shifts non-negative offsets by one pixel.
			points[0] = new Point(ArcPiePoint(centerX, x1, bDrawLine == false), ArcPiePoint(centerY, y1, bDrawLine == false));

			int pointIndex = 1;
			double angleStep = (angleEnd-angleStart)/pointCount;

			while (pointIndex < pointCount)
			{
				angleStart += angleStep;
				double newX = theWidth*Math.Cos(angleStart);
				double newY = theHeight*Math.Sin(angleStart);
				points[pointIndex++] = new Point(ArcPiePoint(centerX, newX, bDrawLine == false), ArcPiePoint(centerY, newY, bDrawLine == false));
				
			}
			points[pointIndex++] = new Point(ArcPiePoint(centerX, x2, bDrawLine == false), ArcPiePoint(centerY, y2, bDrawLine == false));

			// For the inverted fill, the outline runs from the arc end out to the bounding box,
			// backward through each corner between the two box sides, and then to the box point of
			// the arc start.
			if (bDrawLine == false && bCloseArcOrInverted == true)
			{
				points[pointIndex++] = ArcPieEndPoint(centerX, centerY, theWidth, theHeight, x2, y2);
				// The corner for index i depends on i%4: 1 is bottom-right (+W,+H), 2 bottom-left,
				// 3 top-left and 0 top-right. For an arc from 0 to 180 degrees, quadrants 0 and 2
				// add corners 2 then 1, closing the region below the lower half-arc.
				for (int i = quadrant2; i > quadrant1; i--)
				{
					int quad = i%4;
					points[pointIndex++] = new Point(ArcPiePoint(centerX, quad == 0 || quad == 1 ? theWidth : -theWidth, bDrawLine==false),
						ArcPiePoint(centerY, quad == 1 || quad == 2 ? theHeight : -theHeight, bDrawLine==false));
				}
				points[pointIndex] = ArcPieEndPoint(centerX, centerY, theWidth, theHeight, x1, y1);
			}
			else if (bDrawLine == false || bCloseArcOrInverted == true)
				points[pointIndex] = new Point((int)centerX, (int)centerY);

			if (bDrawLine)
			{
				if (bCloseArcOrInverted == false)
					graphics.DrawLines(pen, points);
				else
					graphics.DrawPolygon(pen, points);
			}
			else
				graphics.FillPolygon(brush, points);
		}

		/// <summary>
		/// Turns a center and an offset into a pixel coordinate. Negative offsets start from the
		/// ceiling of the center and others from the floor, keeping both sides symmetric about a
		/// fractional center. With center 10.5, offset -3 gives 8 and offset 3 gives 13, or 14 when
		/// fill is set.
		/// </summary>
		private static int ArcPiePoint(double center, double r, bool fill)
		{
			if (r < 0)
				return (int) Math.Round(Math.Ceiling(center) + r + (fill == true && r >= 0 ? 1 : 0));
			else
				return (int) Math.Round(Math.Floor(center) + r + (fill == true && r >= 0 ? 1 : 0));
		}

		/// <summary>
		/// Extends the ray from the center through (x, y) to the bounding box. The larger component
		/// is set to the signed radius, plus one pixel on the positive side, and the other is
		/// scaled by the same ratio. With x 30, y 10 and Rx 50, pX is 51 and pY is 17.
		/// </summary>
		private static Point ArcPieEndPoint(double centerX, double centerY, double Rx, double Ry, double x, double y)
		{
			double pX = (Math.Sign(x)*Rx);
			double pY = (Math.Sign(y)*Ry);
			if (Math.Abs(x) > Math.Abs(y))
			{
				pX += x < 0 ? 0 : 1;
				pY = (y/x)*pX;
			}
			else
			{
				pY += y < 0 ? 0 : 1;
				pX = (x/y)*pY;
			}
			return new Point(ArcPiePoint(centerX, pX, false), ArcPiePoint(centerY, pY, false));
		}

		/// <summary>
		/// Numbers the bounding-box side that the ray through (x, y) meets, in increasing order
		/// with angle: 0 right side below center, 1 bottom, 2 left, 3 top, 4 right side above
		/// center. Each whole turn of angle adds 4. The difference between the start and end
		/// numbers is how many corners lie between them.
		/// </summary>
		private static int ArcPieQuadrant(double x, double y, double angle)
		{
			int quadrant = 4*(int)(angle/(2*Math.PI));
			if (Math.Abs(x) > Math.Abs(y))
			{
				if (x < 0)
					quadrant += 2;
				else if (y < 0)
					quadrant += 4;
			}
			else
			{
				if (y < 0)
					quadrant += 3;
				else
					quadrant += 1;
			}

			return quadrant;
		}
	
		/// <summary>
		/// Returns the arc's outline points without drawing: no fill offset, untruncated end points
		/// and ceil(|sweep| * radius / 2) steps, so radius 50 over 90 degrees gives 40. With
		/// bCloseArc, the list is extended to the bounding box and around its corners as in
		/// DrawArcPie's inverted fill. No center point is added in either case.
		/// </summary>
		public static Point[] ArcPiePoints(float rx, float ry, float rwidth, float rheight, float startAngle, float sweepAngle, bool bCloseArc)
		{
			double theWidth = (int)(rwidth/2.0f + 0.5);
			double theHeight = (int)(rheight/2.0f +0.5);
			double centerX = rx+rwidth/2.0f;
			double centerY = ry+rheight/2.0f;
			double angleStart = startAngle*Math.PI/180;
			double angleEnd = (startAngle+sweepAngle)*Math.PI/180;
			double x1 = theWidth*Math.Cos(angleStart);
			double y1 = theHeight*Math.Sin(angleStart);
			double x2 = theWidth*Math.Cos(angleEnd);
			double y2 = theHeight*Math.Sin(angleEnd);

			int pointCount = (int)Math.Ceiling(Math.Abs((angleEnd-angleStart)*Math.Max(theWidth, theHeight)/2));
			int extraCount = 1 + (bCloseArc ? 1 : 0);
			int quadrant1 = 0;
			int quadrant2 = 0;
			if (bCloseArc)
			{
				quadrant1 = ArcPieQuadrant(x1, y1, angleStart);
				quadrant2 = ArcPieQuadrant(x2, y2, angleEnd);
				extraCount += quadrant2 - quadrant1 + 1;
			}
			Point[] points = new Point[pointCount+extraCount];
			points[0] = new Point(ArcPiePoint(centerX, x1, false), ArcPiePoint(centerY, y1, false));

			int pointIndex = 1;
			double angleStep = (angleEnd-angleStart)/pointCount;

			while (pointIndex < pointCount)
			{
				angleStart += angleStep;
				double newX = theWidth*Math.Cos(angleStart);
				double newY = theHeight*Math.Sin(angleStart);
				points[pointIndex++] = new Point(ArcPiePoint(centerX, newX, false), ArcPiePoint(centerY, newY, false));
				
			}
			points[pointIndex++] = new Point(ArcPiePoint(centerX, x2, false), ArcPiePoint(centerY, y2, false));

			if (bCloseArc)
			{
				points[pointIndex++] = ArcPieEndPoint(centerX, centerY, theWidth, theHeight, x2, y2);
				for (int i = quadrant2; i > quadrant1; i--)
				{
					int quad = i%4;
					points[pointIndex++] = new Point(ArcPiePoint(centerX, quad == 0 || quad == 1 ? theWidth : -theWidth, false),
						ArcPiePoint(centerY, quad == 1 || quad == 2 ? theHeight : -theHeight, false));
				}
				points[pointIndex] = ArcPieEndPoint(centerX, centerY, theWidth, theHeight, x1, y1);
			}

			return points;
		}
		#endregion

		#region RoundedRegion drawing
		/// <summary>
		/// Carves one rounded corner out of region by excluding, step by step, the rectangles
		/// between a quarter-ellipse in the given bounds and that corner of the box. Steps run from
		/// the quadrant's start angle to 90 degrees later. The loop returns as soon as the current
		/// point reaches the box edge where the corner ends.
		/// </summary>
		public static void RoundedRegion(Region region, float rx, float ry, float rwidth, float rheight, RegionQuadrant quadrant)
		{
			double theWidth = rwidth/2.0f;
			double theHeight = rheight/2.0f;
			double centerX = rx+rwidth/2.0f;
			double centerY = ry+rheight/2.0f;
			int quadrantStart = 90*(int)quadrant;
			double angleStart = quadrantStart*Math.PI/180;
			double angleEnd = (quadrantStart+90)*Math.PI/180;
			double x1 = theWidth*Math.Cos(angleStart);
			double y1 = theHeight*Math.Sin(angleStart);

			int pointCount = (int)Math.Ceiling(Math.Abs((angleEnd-angleStart)*Math.Max(theWidth, theHeight)/2)) + 1;
			// The bottom-right and bottom-left start points are nudged one pixel to line up with
			// the +1 offsets those branches use for their rectangles.
			Point point1 = new Point(RoundedRegionPoint(centerX, x1), RoundedRegionPoint(centerY, y1));
			if (quadrant == RegionQuadrant.BottomRight)
				point1.X += 1;
			else if (quadrant == RegionQuadrant.BottomLeft)
				point1.Y += 1;
			Rectangle rect = Rectangle.Empty;
			int pointIndex = 1;
			double angleStep = (angleEnd-angleStart)/pointCount;

			while (pointIndex < pointCount)
			{
				angleStart += angleStep;
				++pointIndex;
				double newX = theWidth*Math.Cos(angleStart);
				double newY = theHeight*Math.Sin(angleStart);
				Point point2 = new Point(RoundedRegionPoint(centerX, newX), RoundedRegionPoint(centerY, newY));
				// TopLeft walks from the left edge up toward the top. Each step whose X changes
				// excludes a column strip from the top edge down to the current point, and the
				// walk stops once the point is at or above ry. The other quadrants do the same
				// toward their own edges.
				if (quadrant == RegionQuadrant.TopLeft)
				{
					if (point1.Y <= ry)
						return;
					if (point2.X != point1.X)
					{
						rect.X = point1.X;
						rect.Width = point2.X-point1.X;
						rect.Y = (int) ry;
						rect.Height = point1.Y-rect.Y;
						region.Exclude(rect);
					}
				}
				else if (quadrant == RegionQuadrant.TopRight)
				{
					if (point1.X >= rx+rwidth)
						return;
					if (point2.Y != point1.Y)
					{
						rect.X = point1.X+1;
						rect.Width = ((int)(rx+rwidth))-rect.X+1;
						rect.Y = point1.Y;
						rect.Height = point2.Y-rect.Y;
						region.Exclude(rect);
					}
				}
				else if (quadrant == RegionQuadrant.BottomRight)
				{
					if (point1.Y >= ry+rheight)
						return;
					if (point2.X != point1.X)
					{
						rect.X = point2.X+1;
						rect.Width = point1.X-point2.X+1;
						rect.Y = point1.Y+1;
						rect.Height = ((int)(ry+rheight))-rect.Y+1;
						region.Exclude(rect);
					}
				}
				else if (quadrant == RegionQuadrant.BottomLeft)
				{
					if (point1.X <= rx)
						return;
					if (point2.Y != point1.Y)
					{
						rect.X = (int) rx;
						rect.Width = point1.X-rect.X;
						rect.Y = point2.Y+1;
						rect.Height = point1.Y-point2.Y+1;
						region.Exclude(rect);
					}
				}
				// Each rectangle spans from the previous point to the new one, so the new point
				// becomes the start of the next step.
				point1 = point2;
			}
		}

		/// <summary>
		/// Uses the same rounding as ArcPiePoint without the fill shift: center 10.5 with offset -3
		/// gives 8, and with offset 3 gives 13.
		/// </summary>
		private static int RoundedRegionPoint(double center, double r)
		{
			if (r < 0)
				return (int) Math.Round(Math.Ceiling(center) + r);
			else
				return (int) Math.Round(Math.Floor(center) + r);
		}
		#endregion

		/// <summary>
		/// Dispatches to the coredll BitBlt on Windows CE and to the gdi32 one elsewhere; GetDC and
		/// ReleaseDC below choose between coredll and user32 the same way.
		/// </summary>
		public static bool BitBlt(IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc, int nYSrc, int dwRop)
		{
			if (Environment.OSVersion.Platform == PlatformID.WinCE)
				return BitBlt_CF(hdcDest, nXDest, nYDest, nWidth, nHeight, hdcSrc, nXSrc, nYSrc, dwRop);
			else
				return BitBlt_Desktop(hdcDest, nXDest, nYDest, nWidth, nHeight, hdcSrc, nXSrc, nYSrc, dwRop);
		}

		public static IntPtr GetDC(IntPtr hWnd)
		{
			if (Environment.OSVersion.Platform == PlatformID.WinCE)
				return GetDC_CF(hWnd);
			else
				return GetDC_Desktop(hWnd);
		}

		public static int ReleaseDC(IntPtr hWnd, IntPtr hDC)
		{
			if (Environment.OSVersion.Platform == PlatformID.WinCE)
				return ReleaseDC_CF(hWnd, hDC);
			else
				return ReleaseDC_Desktop(hWnd, hDC);

		}
	}
}
