/*
 * How an ItemComboBox shows its list; every style lets the user pick from the list only.
 */
#pragma warning disable 1591
namespace Renvaren.Controls.DetailView
{
	public enum RenvarenComboBoxStyle
	{
		DropDown            = 0,
		DropDownList        = 1,
		DropDownListFlat    = 2,
	}
}
