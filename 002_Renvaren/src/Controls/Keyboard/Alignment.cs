/*
 * Placement of a key's caption within the key; the value mirrors Renvaren.Drawing.Alignment.
 */
namespace Renvaren.Controls.Keyboard
{
	public enum Alignment
	{
		MiddleCenter = 0,
	}
}
