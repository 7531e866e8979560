/*
 * The axis of an OutlookControls gradient; same values as Renvaren.Drawing.FillDirection.
 */
namespace Renvaren.Controls.OutlookControls
{
	public enum FillDirection
	{
		Horizontal  = 0,
		Vertical    = 1,
	}
}
