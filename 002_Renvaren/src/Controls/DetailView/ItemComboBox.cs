/*
 * A DetailView item that picks one entry of a list, edited in a drop-down-list ComboBox.
 * SelectedIndex may be set before the list exists (the designer does so): it is kept and
 * counts once entries arrive. Picking an entry raises ItemChanged.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Renvaren.Controls.DetailView
{
	/// <summary>
	/// Holds the entries and the chosen index itself and treats the ComboBox as a copy of them.
	/// Changing the list marks it stale through ListChanged, and UpdateEditor then reaches Sync.
	/// Sync refills the combo only when the list is stale, then always copies the index. The
	/// combo's SelectedIndexChanged handler copies a user's pick back and calls Changed.
	/// </summary>
	public class ItemComboBox : Item
	{
		private readonly List<object> m_entries = new List<object>();
		private int m_index = -1;
		private bool m_listChanged = true;
		private RenvarenComboBoxStyle m_dropDownStyle;
		private string m_displayMember;

		public RenvarenComboBoxStyle DropDownStyle
		{
			get { return m_dropDownStyle; }
			set { m_dropDownStyle = value; UpdateEditor(); }
		}

		public int SelectedIndex
		{
			// An index set before its entries exist reads as -1. For example, 3 set on an empty
			// list reads -1 until a fourth entry arrives.
			get { return m_index < m_entries.Count ? m_index : -1; }
			set
			{
				// The upper bound is checked only against a non-empty list. On an empty list any
				// value from -1 up is kept.
				if (value < -1 || (m_entries.Count > 0 && value >= m_entries.Count))
					throw new ArgumentOutOfRangeException("SelectedIndex");
				m_index = value;
				UpdateEditor();
			}
		}

		public string[] StringData
		{
			get { return Array.ConvertAll(m_entries.ToArray(), Convert.ToString); }
			set
			{
				m_entries.Clear();
				if (value != null)
					m_entries.AddRange(value);
				ListChanged();
			}
		}

		public string DisplayMember
		{
			get { return m_displayMember; }
			set { m_displayMember = value; }
		}

		public object[] Items
		{
			get { return m_entries.ToArray(); }
		}

		public void Clear()
		{
			m_entries.Clear();
			m_index = -1;
			ListChanged();
		}

		public void Add(object item)
		{
			m_entries.Add(item);
			ListChanged();
		}

		public override string Text
		{
			get
			{
				int index = SelectedIndex;
				return index >= 0 ? Convert.ToString(m_entries[index]) : "";
			}
			set
			{
				// Matches by string, and the first equal entry wins. Text that matches no entry
				// leaves the selection as it was.
				for (int i = 0; i < m_entries.Count; i++)
					if (Convert.ToString(m_entries[i]) == value)
					{
						SelectedIndex = i;
						return;
					}
			}
		}

		private void ListChanged()
		{
			m_listChanged = true;
			UpdateEditor();
		}

		internal override Control CreateEditor()
		{
			ComboBox combo = new ComboBox();
			combo.DropDownStyle = ComboBoxStyle.DropDownList;
			combo.SelectedIndexChanged += delegate
			{
				// Sync's own write to combo.SelectedIndex fires this event. Without the guard,
				// every programmatic update would be reported as a user change.
				if (m_syncing)
					return;
				m_index = combo.SelectedIndex;
				Changed();
			};
			return combo;
		}

		internal override void Sync(Control editor)
		{
			ComboBox combo = (ComboBox)editor;
			combo.FlatStyle = m_dropDownStyle == RenvarenComboBoxStyle.DropDownListFlat ? FlatStyle.Flat : FlatStyle.Standard;
			// The refill happens only after a list change, so updates for Enabled, the font or the
			// style keep the combo's items.
			if (m_listChanged)
			{
				combo.Items.Clear();
				combo.Items.AddRange(m_entries.ToArray());
				m_listChanged = false;
			}
			combo.SelectedIndex = SelectedIndex;
		}

		internal override void Reset()
		{
			m_index = -1;
			UpdateEditor();
		}
	}
}
