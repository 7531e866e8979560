/*
 * One arrangement of keys on a CustomKeyboard, with how its keys are drawn.
 */
using System.Collections.Generic;

namespace Renvaren.Controls.Keyboard
{
	public class Layout
	{
		private List<KeyDescriptor> m_keyDescriptors = new List<KeyDescriptor>();

		public string Name { get; set; }

		/// <summary>
		/// Height of the area the keys take; the keyboard control is given the same height.
		/// </summary>
		public int Height { get; set; }

		/// <summary>
		/// Draw the captions over a skin too.
		/// </summary>
		public bool EnableTextOnSkin { get; set; }

		public SkinType UseSkin { get; set; }
		public List<KeyDescriptor> KeyDescriptors { get { return m_keyDescriptors; } }
	}
}
