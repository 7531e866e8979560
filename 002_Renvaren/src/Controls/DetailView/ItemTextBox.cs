/*
 * A DetailView item edited in a TextBox, single- or multi-line. Text follows every keystroke;
 * leaving the editor with a different text than on entry raises ItemChanged.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Renvaren.Controls.DetailView
{
	/// <summary>
	/// Keeps every editor setting in fields and applies them all in Sync on each UpdateEditor.
	/// Typing flows the other way, from the box into m_text. EditorEnter records the text, and
	/// EditorLeave compares it to decide whether to raise Changed.
	/// </summary>
	public class ItemTextBox : Item
	{
		private bool m_border;
		private int m_maxLength;
		private bool m_multiLine;
		private bool m_wordWrap;
		private char m_passwordChar;
		private bool m_readOnly;
		private RenvarenItemStyle m_style;
		private string m_enterText;

		public bool Border
		{
			get { return m_border; }
			set { m_border = value; UpdateEditor(); }
		}

		public int MaxLength
		{
			get { return m_maxLength; }
			set { m_maxLength = value; UpdateEditor(); }
		}

		public bool MultiLine
		{
			get { return m_multiLine; }
			set { m_multiLine = value; UpdateEditor(); Relayout(); }
		}

		public bool WordWrap
		{
			get { return m_wordWrap; }
			set { m_wordWrap = value; UpdateEditor(); }
		}

		public char PasswordChar
		{
			get { return m_passwordChar; }
			set { m_passwordChar = value; UpdateEditor(); }
		}

		public bool ReadOnly
		{
			get { return m_readOnly; }
			set { m_readOnly = value; UpdateEditor(); }
		}

		public RenvarenItemStyle Style
		{
			get { return m_style; }
			set { m_style = value; }
		}

		internal override Control CreateEditor()
		{
			TextBox box = new TextBox();
			box.AutoSize = false;
			box.TextChanged += delegate
			{
				// Writes the field, not Text, because the Text setter would call UpdateEditor and
				// Repaint on every keystroke. The m_syncing guard skips the event fired by Sync's
				// own write.
				if (!m_syncing)
					m_text = box.Text;
			};
			return box;
		}

		internal override void Sync(Control editor)
		{
			TextBox box = (TextBox)editor;
			box.Multiline = m_multiLine;
			box.WordWrap = m_wordWrap;
			box.BorderStyle = m_border ? BorderStyle.FixedSingle : BorderStyle.None;
			// A MaxLength of zero or less is mapped to 32767.
			box.MaxLength = m_maxLength > 0 ? m_maxLength : 32767;
			box.PasswordChar = m_passwordChar;
			box.ReadOnly = m_readOnly;
			// Without a TextBackColor, a read-only box is given the Window colour.
			if (m_readOnly && TextBackColor.IsEmpty)
				box.BackColor = SystemColors.Window;
			// The text is assigned only when it differs, so a sync for another setting leaves the
			// typed text alone.
			if (box.Text != m_text)
				box.Text = m_text;
		}

		internal override void Reset()
		{
			Text = "";
		}

		/// <summary>
		/// When true, RowHeight keeps the item's Height instead of letting the editor set the row
		/// height.
		/// </summary>
		internal override bool Stretch
		{
			get { return m_multiLine; }
		}

		internal override void EditorEnter()
		{
			m_enterText = m_text;
		}

		internal override void EditorLeave()
		{
			// Typing and then restoring the entry text raises nothing.
			if (m_text != m_enterText)
				Changed();
		}
	}
}
