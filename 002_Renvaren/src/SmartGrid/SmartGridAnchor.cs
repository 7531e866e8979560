/*
 * Anchors the namespace Renvaren.SmartGrid, which the program only imports.
 */
namespace Renvaren.SmartGrid
{
	internal sealed class SmartGridAnchor
	{
	}
}
