/*
 * One key of a keyboard layout: where it sits (Bounds, in the keyboard's client coordinates), how it
 * looks (gradient, caption, caption colour while pressed) and the value it stands for, either its
 * KeyText or a virtual key.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Renvaren.Controls.Keyboard
{
	public class KeyDescriptor
	{
		public enum KeyDataSource
		{
			Keys,
			KeyText,
		}

		public string Name { get; set; }
		public Rectangle Bounds { get; set; }

		/// <summary>
		/// The caption drawn on the key.
		/// </summary>
		public string Text { get; set; }

		public string KeyText { get; set; }
		public Keys Keys { get; set; }

		/// <summary>
		/// Whether the key's value is its KeyText or its Keys.
		/// </summary>
		public KeyDataSource KeyValueSource { get; set; }

		public Alignment TextAlignment { get; set; }
		public GradientColor GradientBackColor { get; set; }

		/// <summary>
		/// Caption colour while the key is held; Empty keeps the keyboard's ForeColor.
		/// </summary>
		public Color SelectedForeColor { get; set; }
	}
}
