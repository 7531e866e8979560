/*
 * Selects how native code frees a buffer passed to it, if at all.
 */
namespace Renvaren.Drawing.Imaging
{
	internal enum BufferDisposalFlag
	{
		BufferDisposalFlagNone = 0,
		BufferDisposalFlagGlobalFree = 1,
		BufferDisposalFlagCoTaskMemFree = 2,
		BufferDisposalFlagUnmapView = 3
	}
}
