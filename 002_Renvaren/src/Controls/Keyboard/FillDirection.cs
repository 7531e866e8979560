/*
 * The axis of a key's gradient; same values as Renvaren.Drawing.FillDirection.
 */
namespace Renvaren.Controls.Keyboard
{
	public enum FillDirection
	{
		Horizontal  = 0,
		Vertical    = 1,
	}
}
