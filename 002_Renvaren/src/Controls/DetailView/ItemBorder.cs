/*
 * The separator line a DetailView draws under an item: a full-width line, an inset line, or none.
 */
#pragma warning disable 1591
namespace Renvaren.Controls.DetailView
{
	public enum ItemBorder
	{
		None                = 0,
		Bottom              = 1,
		BottomWithPadding   = 2,
	}
}
