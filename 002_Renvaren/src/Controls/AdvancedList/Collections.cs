/*
 * The three ordered lists of an AdvancedList: its data rows, its row templates and each
 * template's cells. Adding attaches the item to its owner and repaints the list.
 */
using System.Collections.Generic;

namespace Renvaren.Controls.AdvancedList
{
	public class RowCollection
	{
		private AdvancedList m_owner;
		private List<Row> m_list = new List<Row>();

		internal RowCollection(AdvancedList owner)
		{
			m_owner = owner;
		}

		public int Count
		{
			get { return m_list.Count; }
		}

		public Row this[int index]
		{
			get { return m_list[index]; }
		}

		/// <summary>Appends the row and returns its index.</summary>
		public int Add(Row row)
		{
			row.m_owner = m_owner;
			m_list.Add(row);
			m_owner.LayoutChanged();
			return m_list.Count - 1;
		}

		/// <summary>Removes every row and the selection.</summary>
		public void Clear()
		{
			m_list.Clear();
			m_owner.RowsCleared();
		}

		public int IndexOf(Row row)
		{
			return m_list.IndexOf(row);
		}

		/// <summary>Adds a row during Reload, without repainting.</summary>
		internal void Load(Row row)
		{
			row.m_owner = m_owner;
			m_list.Add(row);
		}
	}

	public class TemplateCollection
	{
		private AdvancedList m_owner;
		private List<RowTemplate> m_list = new List<RowTemplate>();

		internal TemplateCollection(AdvancedList owner)
		{
			m_owner = owner;
		}

		public RowTemplate this[int index]
		{
			get { return m_list[index]; }
		}

		internal int Count
		{
			get { return m_list.Count; }
		}

		public void Add(RowTemplate template)
		{
			template.m_owner = m_owner;
			m_list.Add(template);
			m_owner.LayoutChanged();
		}
	}

	public class CellCollection
	{
		private RowTemplate m_template;
		private List<Cell> m_list = new List<Cell>();

		internal CellCollection(RowTemplate template)
		{
			m_template = template;
		}

		public Cell this[int index]
		{
			get { return m_list[index]; }
		}

		internal int Count
		{
			get { return m_list.Count; }
		}

		public void Add(Cell cell)
		{
			cell.m_template = m_template;
			m_list.Add(cell);
			if (m_template.m_owner != null)
			{
				m_template.m_owner.LayoutChanged();
			}
		}
	}
}
