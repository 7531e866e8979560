/*
 * One row of an AdvancedList: its values by position and, for rows loaded by Reload, by column
 * name; the templates it is drawn with. Changing a value repaints the owning list. HeaderRow is a
 * row pinned above or below the list and drawn with a fixed template.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Renvaren.Controls.AdvancedList
{
	public class Row
	{
		private object[] m_values;
		private Dictionary<string, int> m_names;
		private int m_templateIndex = 0;
		private int m_selectedTemplateIndex = -1;
		internal AdvancedList m_owner;

		public Row(int columnCount)
		{
			m_values = new object[columnCount];
		}

		internal Row(object[] values, Dictionary<string, int> names)
		{
			m_values = values;
			m_names = names;
		}

		public object this[int column]
		{
			get { return m_values[column]; }
			set
			{
				m_values[column] = value;
				Changed();
			}
		}

		public object this[string columnName]
		{
			get { return m_values[Ordinal(columnName)]; }
			set
			{
				m_values[Ordinal(columnName)] = value;
				Changed();
			}
		}

		/// <summary>Replaces all values positionally (object[], int[], decimal[] ...).</summary>
		public void SetData(IList values)
		{
			m_values = new object[values.Count];
			values.CopyTo(m_values, 0);
			Changed();
		}

		public int TemplateIndex
		{
			get { return m_templateIndex; }
			set
			{
				m_templateIndex = value;
				Changed();
			}
		}

		/// <summary>Template used while the row is selected; -1 means the list's SelectedTemplateIndex.</summary>
		public int SelectedTemplateIndex
		{
			get { return m_selectedTemplateIndex; }
			set
			{
				m_selectedTemplateIndex = value;
				Changed();
			}
		}

		/// <summary>Index of the template the row is drawn with right now.</summary>
		public int CurrentTemplateIndex
		{
			get
			{
				if (m_owner == null || m_owner.SelectedRow != this)
				{
					return m_templateIndex;
				}
				if (m_selectedTemplateIndex >= 0)
				{
					return m_selectedTemplateIndex;
				}
				return m_owner.SelectedTemplateIndex >= 0 ? m_owner.SelectedTemplateIndex : m_templateIndex;
			}
		}

		internal int Count
		{
			get { return m_values.Length; }
		}

		private int Ordinal(string columnName)
		{
			int ordinal;
			if (m_names == null || !m_names.TryGetValue(columnName, out ordinal))
			{
				throw new ArgumentException("Unknown column: " + columnName, "columnName");
			}
			return ordinal;
		}

		private void Changed()
		{
			if (m_owner != null)
			{
				m_owner.LayoutChanged();
			}
		}
	}

	public class HeaderRow : Row
	{
		public HeaderRow(int templateIndex, string[] data)
			: base(data.Length)
		{
			SetData(data);
			TemplateIndex = templateIndex;
		}
	}
}
