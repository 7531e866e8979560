/*
 * The look of a row: its height, colours and the ordered cells laid out inside it. Clone copies
 * the cells deeply and in order, so a clone can be recoloured or framed on its own.
 */
using System.ComponentModel;
using System.Drawing;

namespace Renvaren.Controls.AdvancedList
{
	public class RowTemplate : Component
	{
		private CellCollection m_cells;
		private int m_height = 16;
		private string m_name;
		private Color m_backColor = Color.Empty;
		private Color m_foreColor = Color.Empty;
		internal AdvancedList m_owner;

		public RowTemplate()
		{
			m_cells = new CellCollection(this);
		}

		public CellCollection CellTemplates
		{
			get { return m_cells; }
		}

		public int Height
		{
			get { return m_height; }
			set { m_height = value; }
		}

		public string Name
		{
			get { return m_name; }
			set { m_name = value; }
		}

		/// <summary>Row background; Color.Empty means the list's BackColor.</summary>
		public Color BackColor
		{
			get { return m_backColor; }
			set { m_backColor = value; }
		}

		/// <summary>Text colour of the row's cells; Color.Empty means the list's ForeColor.</summary>
		public Color ForeColor
		{
			get { return m_foreColor; }
			set { m_foreColor = value; }
		}

		public RowTemplate Clone()
		{
			RowTemplate copy = new RowTemplate();
			copy.m_height = m_height;
			copy.m_name = m_name;
			copy.m_backColor = m_backColor;
			copy.m_foreColor = m_foreColor;
			for (int i = 0; i < m_cells.Count; i++)
			{
				copy.m_cells.Add(m_cells[i].CloneCell());
			}
			return copy;
		}
	}
}
