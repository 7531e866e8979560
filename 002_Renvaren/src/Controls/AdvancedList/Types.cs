/*
 * Enums, delegates and event arguments of the AdvancedList: cell frames, text alignment (same
 * values as Renvaren.Drawing.Alignment), selection mode, and the cell, row and load events.
 */
using System;

namespace Renvaren.Controls.AdvancedList
{
	public enum BorderType
	{
		None,
		SingleLine,
		FixedSingle,
		Sunken,
		Black,
		Thick,
		Pushed,
		Flat,
	}

	public enum Alignment
	{
		MiddleCenter = 0,
		MiddleRight  = 1,
		MiddleLeft   = 2,
	}

	public enum SelectionMode
	{
		One,
	}

	public delegate void CellEventHandler(object sender, CellEventArgs e);
	public delegate void RowEventHandler(object sender, RowEventArgs e);
	public delegate void ValidateDataEventHandler(object sender, ValidateDataArgs e);

	/// <summary>The template cell that was clicked, and the row it was clicked in.</summary>
	public class CellEventArgs : EventArgs
	{
		private Cell m_cell;
		private Row m_row;

		internal CellEventArgs(Cell cell, Row row)
		{
			m_cell = cell;
			m_row = row;
		}

		public Cell Cell
		{
			get { return m_cell; }
		}

		public Row DataRow
		{
			get { return m_row; }
		}
	}

	/// <summary>The newly selected row.</summary>
	public class RowEventArgs : EventArgs
	{
		private Row m_row;

		internal RowEventArgs(Row row)
		{
			m_row = row;
		}

		public Row DataRow
		{
			get { return m_row; }
		}
	}

	/// <summary>The row being loaded; handlers pick its templates.</summary>
	public class ValidateDataArgs : EventArgs
	{
		private Row m_row;

		internal ValidateDataArgs(Row row)
		{
			m_row = row;
		}

		public Row DataRow
		{
			get { return m_row; }
		}
	}
}
