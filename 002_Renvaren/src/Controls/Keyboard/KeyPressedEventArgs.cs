/*
 * The arguments of a keyboard key event: the key released, and a Handled flag the handler may set.
 */
using System;

namespace Renvaren.Controls.Keyboard
{
	public delegate void KeyPressedEventHandler(object sender, KeyPressedEventArgs e);

	public class KeyPressedEventArgs : EventArgs
	{
		private KeyDescriptor m_key;

		internal KeyPressedEventArgs(KeyDescriptor key)
		{
			m_key = key;
		}

		public KeyDescriptor Key { get { return m_key; } }
		public bool Handled { get; set; }
	}
}
