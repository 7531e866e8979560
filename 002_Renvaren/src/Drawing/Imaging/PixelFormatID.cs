namespace Renvaren.Drawing.Imaging
{
	/// <summary>
	/// Provides values that describe attributes  of a pixel.
	/// </summary>
	internal enum PixelFormatID
	{
		#region Pixel format bit flags
		/// <summary>Specifies that the format is indexed.</summary>
		PixelFormatIndexed = 0x00010000,
		/// <summary>Specfies that the format is compatible with Microsoft&reg; Windows&reg; GDI colors. </summary>
		PixelFormatGDI = 0x00020000,
		/// <summary>Specfies that the format contains an alpha channel.</summary>
		PixelFormatAlpha = 0x00040000,
		/// <summary>Specfies that the format is premultiplied with color and alpha values.</summary>
		PixelFormatPAlpha = 0x00080000,
		/// <summary>Specifies that the format requires alpha channel calibration when decoding or encoding images.</summary>
		PixelFormatExtended = 0x00100000,
		/// <summary>Specfies that the format is canonical. For example, PixelFormat32bppARGB and
		/// PixelFormat64bppARGB are canonical formats. </summary>
		PixelFormatCanonical = 0x00200000,
		#endregion
		/// <summary>The pixel format is undefined. </summary>
		PixelFormatUndefined = 0x00000000,
		/// <summary>Specifies that no pixel format is set. Doesn't really have a format on its own.</summary>
		PixelFormatDontCare = 0x00000000,
		/// <summary>Specifies the maximum number of pixel format elements.</summary>
		PixelFormatMax = 15,

		/// <summary>Specifies that the pixel format is 1 bit per pixel and indexed.</summary>
		PixelFormat1bppIndexed = 0x00030101,
		/// <summary>Specifies that the pixel format is 4 bits per pixel and indexed.</summary>
		PixelFormat4bppIndexed = 0x00030402,
		/// <summary>Specifies that the format is 8 bits per pixel and indexed.</summary>
		PixelFormat8bppIndexed = 0x00030803,
		/// <summary>Specifies that the format is 16 bits per pixel; 5 bits each are used for the red, green, and blue components.
		/// The remaining bit is not used.</summary>
		PixelFormat16bppRGB555 = 0x00021005,
		/// <summary>Specifies that the format is 16 bits per pixel; 5 bits are used for the red component, 6 bits
		/// are used for the green component, and 5 bits are used for the blue component.</summary>
		PixelFormat16bppRGB565 = 0x00021006,
		/// <summary>Specifies that the format is 16 bits per pixel; 1 bit is used for the alpha component, 5 bits are used
		/// for the red component, 5 bits are used for the green component, and 5 bits are used for the blue component.</summary>
		PixelFormat16bppARGB1555 = 0x00061007,
		/// <summary>Specifies that the format is 24 bits per pixel; 8 bits each are used for the red, green, and blue components.</summary>
		PixelFormat24bppRGB = 0x00021808,
		/// <summary>Specifies that the format is 32 bits per pixel; 8 bits each are used for the red, green, and blue components.
		/// The remaining 8 bits are not used.</summary>
		PixelFormat32bppRGB = 0x00022009,
		/// <summary>Specifies that the format is 32 bits per pixel; 8 bits each are used for the alpha, red, green, and blue components. </summary>
		PixelFormat32bppARGB = 0x0026200A,
		/// <summary>Specifies that the format is 32 bits per pixel; 8 bits each are used for the alpha, red, green, and blue components.
		/// The red, green, and blue components are premultiplied, according to the alpha component.</summary>
		PixelFormat32bppPARGB = 0x000E200B,
		/// <summary>Specifies that the format is 48 bits per pixel; 16 bits each are used for the red, green, and blue components.</summary>
		PixelFormat48bppRGB = 0x0010300C,
		/// <summary>Specifies that the format is 64 bits per pixel; 16 bits each are used for the alpha, red, green, and blue components.</summary>
		PixelFormat64bppARGB = 0x0034400D,
		/// <summary>Specifies that the format is 64 bits per pixel; 16 bits each are used for the alpha, red, green, and blue components.
		/// The red, green, and blue components are premultiplied, according to the alpha component.</summary>
		PixelFormat64bppPARGB = 0x001C400E
	}
}
