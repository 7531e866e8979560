/*
 * Flags that combine a horizontal bit (Right 1, Left 2) with a vertical bit (Bottom 4, Top 8), so
 * zero centers on both axes.
 */
using System;

#pragma warning disable 1591
namespace Renvaren.Drawing
{
	[Flags]
	public enum Alignment
	{
		Middle       = 0,
		Center       = 0,
		MiddleCenter = 0,

		Right        = 1,
		MiddleRight  = 1,

		Left         = 2,
		MiddleLeft   = 2,

		Bottom       = 4,
		BottomCenter = 4,
		/// <summary>
		/// Bottom | Right, so 4 + 1 = 5.
		/// </summary>
		BottomRight  = 5,
		BottomLeft   = 6,

		Top          = 8,
		TopCenter    = 8,
		TopRight     = 9,
		TopLeft      = 10,
	}
}
