using System;

namespace Renvaren.Drawing
{
	/// <summary>
	/// Provides options for drawing with text.
	/// </summary>
	[Flags]
	public enum DrawStringOptions
	{
		/// <summary>None options.</summary>
		None = 0,
		/// <summary>Do not clip text to drawing rectangle.</summary>
		NoClip = 1,
		/// <summary>Do not wrap text on new line.</summary>
		NoWrap = 2,
		/// <summary>Draw text from right to left.</summary>
		RightToLeft = 4,
		/// <summary>Enable drawing of '...' strings if text is too wide for clipping rectangle.</summary>
		DrawEllipsis = 8,
		/// <summary>Restrict drawing of selected text to the beginning of the text.</summary>
		RestrictSelectedTextToStart = 16,
	}
}
