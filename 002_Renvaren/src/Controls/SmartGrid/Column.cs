/*
 * One SmartGrid column, made by LoadData from a result column: its header text, the names of the
 * styles for normal, alternating and selected rows, and the width the grid gave it at layout.
 */
namespace Renvaren.Controls.SmartGrid
{
	public class Column
	{
		private string m_headerText;
		private string m_style;
		private string m_selectionStyle;
		private string m_alternatingStyle;
		internal int Width;

		internal Column(string headerText)
		{
			m_headerText = headerText;
		}

		internal string HeaderText { get { return m_headerText; } }

		public string Style { get { return m_style; } set { m_style = value; } }
		public string SelectionStyle { get { return m_selectionStyle; } set { m_selectionStyle = value; } }
		public string AlternatingStyle { get { return m_alternatingStyle; } set { m_alternatingStyle = value; } }
	}
}
