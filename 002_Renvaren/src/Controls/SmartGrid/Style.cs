/*
 * A named look for SmartGrid cells: how the value is formatted and aligned, the cell background, and
 * whether the column grows to fit its content. Columns refer to styles by Name.
 */
using System.Drawing;

namespace Renvaren.Controls.SmartGrid
{
	public class Style
	{
		private string m_name;
		private bool m_autoResize;
		private string m_formatString;
		private Alignment m_textAlignment = Alignment.Near;
		private Color m_backColor = Color.Empty;

		public string Name { get { return m_name; } set { m_name = value; } }

		/// <summary>
		/// The column is as wide as its header and the widest cell text.
		/// </summary>
		public bool AutoResize { get { return m_autoResize; } set { m_autoResize = value; } }

		/// <summary>
		/// A composite format such as "{0:### ##0.00}", applied to each cell value with string.Format.
		/// </summary>
		public string FormatString { get { return m_formatString; } set { m_formatString = value; } }

		public Alignment TextAlignment { get { return m_textAlignment; } set { m_textAlignment = value; } }

		/// <summary>
		/// Cell background; Empty leaves the grid's own colour.
		/// </summary>
		public Color BackColor { get { return m_backColor; } set { m_backColor = value; } }

		internal string Format(object value)
		{
			if (value == null || value is System.DBNull)
				return "";
			if (string.IsNullOrEmpty(m_formatString))
				return value.ToString();
			return string.Format(m_formatString, value);
		}
	}
}
