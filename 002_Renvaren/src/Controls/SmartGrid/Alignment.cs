/*
 * Horizontal placement of a SmartGrid cell's text: left (Near), centred, or right (Far).
 */
namespace Renvaren.Controls.SmartGrid
{
	public enum Alignment
	{
		Near,
		Center,
		Far,
	}
}
