/*
 * A TextBox with an input mask. Each 'D' of the mask takes a letter or a digit; every other mask
 * character is a literal that is put in by itself as the user types. Text holds the literals too;
 * a value set in code is taken as it is.
 */
using System.Text;
using System.Windows.Forms;

namespace Renvaren.Controls.MaskedTextBox
{
	public class MaskedTextBox : System.Windows.Forms.TextBox
	{
		private string m_mask;
		private bool m_typing;

		public string Mask
		{
			get { return m_mask; }
			set
			{
				m_mask = value;
				MaxLength = string.IsNullOrEmpty(value) ? 32767 : value.Length;
			}
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			if (!string.IsNullOrEmpty(m_mask) && !char.IsControl(e.KeyChar) && !char.IsLetterOrDigit(e.KeyChar))
				e.Handled = true;
			else
				m_typing = true;
			base.OnKeyPress(e);
		}

		protected override void OnTextChanged(System.EventArgs e)
		{
			if (m_typing && !string.IsNullOrEmpty(m_mask))
			{
				m_typing = false;
				Reformat();
			}
			base.OnTextChanged(e);
		}

		// Lays the typed letters and digits out on the mask again, keeping the caret behind the same one.
		private void Reformat()
		{
			string text = Text;
			int before = 0;
			StringBuilder chars = new StringBuilder();
			for (int i = 0; i < text.Length; i++)
				if (char.IsLetterOrDigit(text[i]))
				{
					chars.Append(text[i]);
					if (i < SelectionStart)
						before++;
				}
			StringBuilder result = new StringBuilder();
			int used = 0, caret = 0;
			for (int i = 0; i < m_mask.Length && used < chars.Length; i++)
			{
				result.Append(m_mask[i] == 'D' ? chars[used++] : m_mask[i]);
				if (used == before && caret == 0)
					caret = result.Length;
			}
			if (result.ToString() == text)
				return;
			Text = result.ToString();
			SelectionStart = before == 0 ? 0 : (caret > 0 ? caret : result.Length);
		}
	}
}
