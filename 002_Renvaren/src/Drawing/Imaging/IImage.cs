/*
 * Declares the native IImage COM interface, called through its IUnknown-based vtable. PreserveSig
 * returns each HRESULT as an int instead of throwing.
 */
using System;
using System.Runtime.InteropServices;

namespace Renvaren.Drawing.Imaging
{
	[Guid(Guids.IID_IImage), ComImport, ComVisible(true)]
		[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	interface IImage
	{
		/// <summary>
		/// Methods must stay in native vtable order, because moving one shifts every later call to
		/// the wrong slot.
		/// </summary>
		[PreserveSig()]
		int GetPhysicalDimension();

		[PreserveSig()]
		int GetImageInfo([Out] out ImageInfo imageInfo);

		[PreserveSig()]
		int SetImageFlags(uint flags);

		[PreserveSig()]
		int Draw(IntPtr hdc, ref RECT dstRect, IntPtr srcRect);
		
		[PreserveSig()]
		int PushIntoSink();

		[PreserveSig()]
		int GetThumbnail(
			uint thumbWidth,
			uint thumbHeight,
			[Out] out IImage thumbImage
		);
	}
}
