/*
 * Graphics extensions: the delegate that draws one line of wrapped text (DrawTextHelper).
 */
using System.Drawing;

namespace Renvaren.Drawing
{
	public static class GraphicsEx
	{
		public delegate void DrawTextLine(Graphics gr, string line, Font font, Brush brush, int x, int y, int width, int height, int textIndex);
	}
}
