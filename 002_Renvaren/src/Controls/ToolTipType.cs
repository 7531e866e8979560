/*
 * Selects one of two tooltip drawing styles: triangle or dots.
 */
#pragma warning disable 1591
namespace Renvaren.Controls
{
	public enum ToolTipType
	{
		Triangle    = 0,
		Dots        = 1,
	}
}
