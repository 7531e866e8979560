/*
 * Flags with one bit per corner, combined with OR to pick which corners are rounded.
 */
using System;

#pragma warning disable 1591
namespace Renvaren.Drawing
{
	[Flags]
	public enum RoundedCornerStyles
	{
		None        = 0,
		TopLeft     = 1,
		TopRight    = 2,
		BottomLeft  = 4,
		BottomRight = 8,

		/// <summary>
		/// 1 + 2 + 4 + 8, so every corner is rounded.
		/// </summary>
		All         = 15,
	}
}
