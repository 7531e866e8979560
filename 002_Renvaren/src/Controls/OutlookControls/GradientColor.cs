/*
 * A two-colour gradient for the OutlookControls (ImageButton faces): Renvaren.Drawing's gradient,
 * with the direction given in this namespace's FillDirection.
 */
using System.Drawing;

namespace Renvaren.Controls.OutlookControls
{
	public class GradientColor : Renvaren.Drawing.GradientColor
	{
		public GradientColor(Color startColor, Color endColor, FillDirection fillDirection)
			: base(startColor, endColor, (Renvaren.Drawing.FillDirection)fillDirection)
		{
		}
	}
}
