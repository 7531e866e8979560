#region Using directives

using System;
using System.Drawing;

#endregion

namespace Renvaren.Drawing
{
	/// <summary>
	/// Provides an interface to drawing a background.
	/// </summary>
	public interface IDrawBackground
	{
		/// <summary>
		/// Draws background.
		/// </summary>
		/// <param name="gr">The graphics to which to draw the background.</param>
		/// <param name="rect">The rectangle in which to draw the background.</param>
		void DrawBackground(Graphics gr, Rectangle rect);


		/// <summary>
		/// Occurs when a custom background drawn by DrawBackground has changed.
		/// </summary>
		event EventHandler BackgroundInvalidated;
	}
}
