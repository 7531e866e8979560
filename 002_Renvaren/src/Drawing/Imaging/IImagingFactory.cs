/*
 * Declares the native IImagingFactory COM interface. Methods stay in native vtable order;
 * CreateImageFromStream holds its slot only.
 */
using System.Runtime.InteropServices;

namespace Renvaren.Drawing.Imaging
{
	[ComImport, Guid(Guids.IID_IImagingFactory), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	internal interface IImagingFactory
	{
		[PreserveSig()]
		int CreateImageFromStream();

		[PreserveSig()]
		int CreateImageFromFile([MarshalAs(UnmanagedType.LPWStr)] string filename, out IImage image);

		[PreserveSig()]
		int CreateImageFromBuffer(byte[] buffer, int size, BufferDisposalFlag disposalFlag, out IImage image);
	}
}
