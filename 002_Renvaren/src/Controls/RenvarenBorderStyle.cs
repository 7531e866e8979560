/*
 * Selects how a control's edge is drawn: none, single line, or rounded.
 */
#pragma warning disable 1591
namespace Renvaren.Controls
{
	public enum RenvarenBorderStyle
	{
		None        = 0,
		FixedSingle = 1,
		Rounded     = 3,
	}
}
