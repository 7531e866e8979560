/*
 * Base of every DetailView row: the label, layout and look settings shared by all item kinds,
 * and the link to the view and to the WinForms control that edits the value. The item keeps its
 * own value, so it can be set before the view or the editor exists; UpdateEditor pushes it on.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Renvaren.Controls.DetailView
{
	public abstract class Item : Component
	{
		private string m_name;
		private string m_label;
		private HorizontalAlignment m_labelAlignment = HorizontalAlignment.Right;
		private int m_labelWidth = -1;		// -1: the view's LabelWidth, 0: no label column
		private Color m_labelBackColor = Color.Empty;
		private Font m_labelFont;
		private Color m_textBackColor = Color.Empty;
		private Font m_textFont;
		private bool m_enabled = true;
		private bool m_visible = true;
		private int m_height = 16;
		private int m_itemWidth;			// 0: the rest of the line
		private bool m_newLine = true;
		private ItemBorder m_itemBorder = ItemBorder.Bottom;
		private string m_errorMessage;
		internal string m_text = "";

		internal DetailView m_owner;
		internal Control m_editor;
		internal bool m_syncing;			// true while the item writes into its editor
		internal Rectangle m_bounds;		// place on the current page, in content coordinates
		internal int m_page;

		public event ItemEventHandler Clicked;

		public string Name
		{
			get { return m_name; }
			set { m_name = value; }
		}

		public string Label
		{
			get { return m_label; }
			set { m_label = value; Relayout(); }
		}

		public HorizontalAlignment LabelAlignment
		{
			get { return m_labelAlignment; }
			set { m_labelAlignment = value; Repaint(); }
		}

		public int LabelWidth
		{
			get { return m_labelWidth; }
			set { m_labelWidth = value; Relayout(); }
		}

		public Color LabelBackColor
		{
			get { return m_labelBackColor; }
			set { m_labelBackColor = value; Repaint(); }
		}

		public Font LabelFont
		{
			get { return m_labelFont; }
			set { m_labelFont = value; Repaint(); }
		}

		public Color TextBackColor
		{
			get { return m_textBackColor; }
			set { m_textBackColor = value; UpdateEditor(); }
		}

		public Font TextFont
		{
			get { return m_textFont; }
			set { m_textFont = value; UpdateEditor(); Relayout(); }
		}

		public virtual string Text
		{
			get { return m_text; }
			set { m_text = value ?? ""; UpdateEditor(); Repaint(); }
		}

		public virtual object Value
		{
			get { return Text; }
			set { Text = Convert.ToString(value); }
		}

		public bool Enabled
		{
			get { return m_enabled; }
			set { m_enabled = value; UpdateEditor(); }
		}

		public bool Visible
		{
			get { return m_visible; }
			set { m_visible = value; Relayout(); }
		}

		public int Height
		{
			get { return m_height; }
			set { m_height = value; Relayout(); }
		}

		public int ItemWidth
		{
			get { return m_itemWidth; }
			set { m_itemWidth = value; Relayout(); }
		}

		public bool NewLine
		{
			get { return m_newLine; }
			set { m_newLine = value; Relayout(); }
		}

		public ItemBorder ItemBorder
		{
			get { return m_itemBorder; }
			set { m_itemBorder = value; Repaint(); }
		}

		public string ErrorMessage
		{
			get { return m_errorMessage; }
			set { m_errorMessage = value; Repaint(); }
		}

		public void SetFocus()
		{
			if (m_owner != null)
				m_owner.FocusItem(this);
		}

		/* ---- for the view and the item kinds ---- */

		internal virtual Control CreateEditor()
		{
			return null;
		}

		// Writes the item's state into its editor (kind-specific part).
		internal virtual void Sync(Control editor)
		{
		}

		// ClearContents: back to the empty value.
		internal virtual void Reset()
		{
		}

		// The editor fills the whole value area (multi-line text) instead of being centred in it.
		internal virtual bool Stretch
		{
			get { return false; }
		}

		internal virtual void EditorEnter()
		{
		}

		// The user leaves the editor: commit what was typed.
		internal virtual void EditorLeave()
		{
		}

		internal void Attach(DetailView owner)
		{
			m_owner = owner;
			m_editor = CreateEditor();
			if (m_editor == null)
				return;
			m_editor.MouseDown += delegate { Tap(); };
			m_editor.Enter += delegate { EditorEnter(); m_owner.OnEditorEnter(this); };
			m_editor.Leave += delegate { EditorLeave(); m_owner.OnEditorLeave(this); };
			owner.AddEditor(m_editor);
			UpdateEditor();
		}

		internal void UpdateEditor()
		{
			if (m_editor == null || m_editor.IsDisposed)
				return;
			m_syncing = true;
			try
			{
				m_editor.Enabled = m_enabled;
				if (!m_textBackColor.IsEmpty)
					m_editor.BackColor = m_textBackColor;
				if (m_textFont != null)
					m_editor.Font = m_textFont;
				Sync(m_editor);
			}
			finally
			{
				m_syncing = false;
			}
		}

		// Width of the label column inside the item.
		internal int LabelSpace(int viewLabelWidth)
		{
			int width = m_labelWidth >= 0 ? m_labelWidth : (string.IsNullOrEmpty(m_label) ? 0 : viewLabelWidth);
			return Math.Min(width, m_bounds.Width);
		}

		// Height of the row: the item's Height, or more where the editor insists on it (combo boxes, pickers).
		internal int RowHeight()
		{
			if (m_editor == null || Stretch)
				return m_height;
			m_editor.Height = m_height - 1;
			return Math.Max(m_height, m_editor.Height + 1);
		}

		// A tap on the item: Clicked, then the view's ItemClick.
		internal void Tap()
		{
			if (Clicked != null)
				Clicked(this, new ItemEventArgs(this));
			if (m_owner != null)
				m_owner.OnItemClick(this);
		}

		// The user committed a new value.
		internal void Changed()
		{
			m_errorMessage = null;
			Repaint();
			if (m_owner != null)
				m_owner.OnItemChanged(this);
		}

		internal void Relayout()
		{
			if (m_owner != null)
				m_owner.Relayout();
		}

		internal void Repaint()
		{
			if (m_owner != null)
				m_owner.Repaint();
		}
	}
}
