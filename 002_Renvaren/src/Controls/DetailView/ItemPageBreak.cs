/*
 * Closes the DetailView page above it. Its Text is that page's title in the page strip,
 * painted on its LabelBackColor.
 */
namespace Renvaren.Controls.DetailView
{
	public class ItemPageBreak : Item
	{
	}
}
