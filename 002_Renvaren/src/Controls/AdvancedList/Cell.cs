/*
 * A cell of a row template: where it sits in the row, its frame, and where its datum comes from
 * (a column by name, a constant, or the value at the cell's own position in the row). The list
 * draws every row through the template's cells; a cell is not a control.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Renvaren.Controls.AdvancedList
{
	public abstract class Cell : Component
	{
		private string m_name;
		private string m_designName;
		private Point m_location;
		private Size m_size;
		private BorderType m_border = BorderType.None;
		private CellSource m_source = new CellSource();
		internal RowTemplate m_template;
		internal Row m_currentRow;

		public string Name
		{
			get { return m_name; }
			set { m_name = value; }
		}

		public string DesignName
		{
			get { return m_designName; }
			set { m_designName = value; }
		}

		/// <summary>Offset of the cell inside the row.</summary>
		public Point Location
		{
			get { return m_location; }
			set { m_location = value; }
		}

		/// <summary>Width -1 stretches to the row's right edge; (0,0) hides the cell.</summary>
		public Size Size
		{
			get { return m_size; }
			set { m_size = value; }
		}

		public Rectangle Bounds
		{
			get { return new Rectangle(m_location, m_size); }
			set
			{
				m_location = value.Location;
				m_size = value.Size;
			}
		}

		/// <summary>Frame drawn around this cell in every row; setting it repaints the list.</summary>
		public BorderType Border
		{
			get { return m_border; }
			set
			{
				m_border = value;
				if (Parent != null)
				{
					Parent.Invalidate();
				}
			}
		}

		public CellSource CellSource
		{
			get { return m_source; }
		}

		protected AdvancedList Parent
		{
			get { return m_template == null ? null : m_template.m_owner; }
		}

		/// <summary>The row being drawn or measured.</summary>
		protected Row CurrentRow
		{
			get { return m_currentRow; }
		}

		internal object GetData(Row row, int position)
		{
			if (!string.IsNullOrEmpty(m_source.ColumnName))
			{
				return row[m_source.ColumnName];
			}
			if (m_source.ConstantData != null)
			{
				return m_source.ConstantData;
			}
			return position < row.Count ? row[position] : null;
		}

		internal Cell CloneCell()
		{
			Cell copy = (Cell)MemberwiseClone();
			copy.m_source = new CellSource();
			copy.m_source.ColumnName = m_source.ColumnName;
			copy.m_source.ConstantData = m_source.ConstantData;
			copy.m_template = null;
			copy.m_currentRow = null;
			return copy;
		}

		internal abstract void Paint(Graphics g, Rectangle bounds, object data, Color foreColor, Font font);

		internal void PaintBorder(Graphics g, Rectangle r)
		{
			switch (m_border)
			{
				case BorderType.None:
					break;
				case BorderType.Sunken:
					ControlPaint.DrawBorder3D(g, r, Border3DStyle.Sunken);
					break;
				case BorderType.Pushed:
					ControlPaint.DrawBorder3D(g, r, Border3DStyle.SunkenOuter);
					break;
				case BorderType.Flat:
					ControlPaint.DrawBorder3D(g, r, Border3DStyle.Flat);
					break;
				case BorderType.Thick:
					ControlPaint.DrawBorder(g, r, Color.Black, 2, ButtonBorderStyle.Solid, Color.Black, 2, ButtonBorderStyle.Solid,
						Color.Black, 2, ButtonBorderStyle.Solid, Color.Black, 2, ButtonBorderStyle.Solid);
					break;
				default:
					ControlPaint.DrawBorder(g, r, m_border == BorderType.Black ? Color.Black : SystemColors.ControlDark, ButtonBorderStyle.Solid);
					break;
			}
		}
	}

	/// <summary>Where a cell's datum comes from.</summary>
	public class CellSource
	{
		private string m_columnName;
		private string m_constantData;

		public string ColumnName
		{
			get { return m_columnName; }
			set { m_columnName = value; }
		}

		public string ConstantData
		{
			get { return m_constantData; }
			set { m_constantData = value; }
		}
	}
}
