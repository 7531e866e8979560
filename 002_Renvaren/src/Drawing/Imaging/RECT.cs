/*
 * The native RECT structure (left, top, right, bottom).
 */
using System.Runtime.InteropServices;

namespace Renvaren.Drawing.Imaging
{
	[StructLayout(LayoutKind.Sequential)]
	internal struct RECT
	{
		public int Left;
		public int Top;
		public int Right;
		public int Bottom;

		public RECT(int left, int top, int right, int bottom)
		{
			Left = left;
			Top = top;
			Right = right;
			Bottom = bottom;
		}
	}
}
