/*
 * Anchors the namespace Renvaren.Controls.AdvancedTemplates, which the program only imports.
 */
namespace Renvaren.Controls.AdvancedTemplates
{
	internal sealed class AdvancedTemplatesAnchor
	{
	}
}
