/*
 * Holds the identifier strings for the native imaging interop. They are constants so attributes,
 * such as the Guid on IImage, can use them.
 */
#pragma warning disable 1591
namespace Renvaren.Drawing.Imaging
{
	internal class Guids
	{
		// Guids used by classes in the Imaging Library
		internal const string CLSID_IImagingFactory = "327ABDA8-072B-11D3-9D7B-0000F81EF32E";
		internal const string IID_IImagingFactory   = "327ABDA7-072B-11D3-9D7B-0000F81EF32E";
		internal const string IID_IImage            = "327ABDA9-072B-11D3-9D7B-0000F81EF32E";
	}
}
