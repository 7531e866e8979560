/*
 * Chooses the axis along which a fill runs: horizontal or vertical.
 */
#pragma warning disable 1591
namespace Renvaren.Drawing
{
	public enum FillDirection
	{
		Horizontal  = 0,
		Vertical    = 1,
	}
}
