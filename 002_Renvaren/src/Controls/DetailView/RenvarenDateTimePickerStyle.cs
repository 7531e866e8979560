/*
 * What an ItemDateTime edits: the date, or hours and minutes only.
 */
#pragma warning disable 1591
namespace Renvaren.Controls.DetailView
{
	public enum RenvarenDateTimePickerStyle
	{
		Date    = 0,
		Time    = 1,
	}
}
