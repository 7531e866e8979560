/*
 * An on-screen key pad. It paints the keys of its first layout, each at its Bounds with its gradient
 * and caption, draws a held key with the gradient reversed, and raises KeyboardKeyUp when a key is
 * released over the key it was pressed on. It never takes the focus, so the control being typed
 * into keeps it.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Renvaren.Drawing.Imaging;

namespace Renvaren.Controls.Keyboard
{
	public class CustomKeyboard : Control
	{
		private List<Layout> m_keyboardLayouts = new List<Layout>();
		private KeyDescriptor m_pressedKey;

		public CustomKeyboard()
		{
			SetStyle(ControlStyles.Selectable, false);
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
		}

		/// <summary>
		/// The layouts; the first one is shown.
		/// </summary>
		public List<Layout> KeyboardLayouts { get { return m_keyboardLayouts; } }

		public event KeyPressedEventHandler KeyboardKeyUp;

		/// <summary>
		/// The topmost key under the point: keys may overlap by a pixel, and later keys are drawn on top.
		/// </summary>
		private KeyDescriptor KeyAt(Point point)
		{
			if (m_keyboardLayouts.Count == 0)
				return null;
			List<KeyDescriptor> keys = m_keyboardLayouts[0].KeyDescriptors;
			for (int i = keys.Count - 1; i >= 0; i--)
				if (keys[i].Bounds.Contains(point))
					return keys[i];
			return null;
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			m_pressedKey = KeyAt(e.Location);
			Invalidate();
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			KeyDescriptor key = m_pressedKey;
			m_pressedKey = null;
			Invalidate();
			if (key != null && key == KeyAt(e.Location) && KeyboardKeyUp != null)
				KeyboardKeyUp(this, new KeyPressedEventArgs(key));
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if (m_keyboardLayouts.Count == 0)
				return;
			Graphics g = e.Graphics;
			Layout layout = m_keyboardLayouts[0];
			foreach (KeyDescriptor key in layout.KeyDescriptors)
			{
				bool down = key == m_pressedKey;
				Rectangle bounds = key.Bounds;
				Renvaren.Drawing.GradientColor back = key.GradientBackColor;
				if (back != null)
					DrawHelper.DrawGradient(g, down ? new Renvaren.Drawing.GradientColor(back.EndColor, back.StartColor, back.FillDirection) : back, bounds);
				g.DrawRectangle(SystemPens.ControlDark, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
				if (layout.UseSkin == SkinType.Text || layout.EnableTextOnSkin)
				{
					Color color = down && !key.SelectedForeColor.IsEmpty ? key.SelectedForeColor : ForeColor;
					TextRenderer.DrawText(g, key.Text, Font, bounds, color, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix);
				}
			}
		}
	}
}
