/*
 * Anchors the namespace Renvaren.Controls.CommonControls, which the program only imports.
 */
namespace Renvaren.Controls.CommonControls
{
	internal sealed class CommonControlsAnchor
	{
	}
}
