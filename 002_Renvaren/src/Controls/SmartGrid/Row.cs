/*
 * One record loaded into a SmartGrid: the raw value of each column, by position. A value can be
 * replaced; the grid shows the new one at its next layout.
 */
namespace Renvaren.Controls.SmartGrid
{
	public class Row
	{
		private object[] m_values;

		internal Row(object[] values)
		{
			m_values = values;
		}

		public object this[int column]
		{
			get { return m_values[column]; }
			set { m_values[column] = value; }
		}
	}
}
