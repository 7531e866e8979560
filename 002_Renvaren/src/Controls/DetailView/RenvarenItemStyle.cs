/*
 * Visual style of an ItemTextBox.
 */
#pragma warning disable 1591
namespace Renvaren.Controls.DetailView
{
	public enum RenvarenItemStyle
	{
		Normal  = 0,
	}
}
