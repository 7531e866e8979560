/*
 * A cell that shows its datum as text: formatted, aligned and clipped to the cell; with
 * AutoHeight the text wraps and the row grows to fit it.
 */
using System;
using System.Drawing;
using System.Globalization;
using Renvaren.Drawing;
using Renvaren.Drawing.Imaging;

namespace Renvaren.Controls.AdvancedList
{
	public class TextCell : Cell
	{
		private string m_formatString;
		private Font m_textFont;
		private Alignment m_alignment = Alignment.MiddleLeft;
		private bool m_autoHeight;

		public TextCell()
		{
		}

		/// <summary>string.Format pattern applied to the datum.</summary>
		public string FormatString
		{
			get { return m_formatString; }
			set { m_formatString = value; }
		}

		/// <summary>Null means the list's font.</summary>
		public Font TextFont
		{
			get { return m_textFont; }
			set { m_textFont = value; }
		}

		public Alignment Alignment
		{
			get { return m_alignment; }
			set { m_alignment = value; }
		}

		public bool AutoHeight
		{
			get { return m_autoHeight; }
			set { m_autoHeight = value; }
		}

		/// <summary>The text shown for the datum; null and DBNull show nothing.</summary>
		protected virtual string GetText(object data)
		{
			if (data == null || data is DBNull)
			{
				return "";
			}
			return string.IsNullOrEmpty(m_formatString) ? Convert.ToString(data) : string.Format(m_formatString, data);
		}

		/// <summary>Height the wrapped text needs at the given width.</summary>
		internal int MeasureHeight(Graphics g, object data, int width, Font font)
		{
			string text = GetText(data);
			if (string.IsNullOrEmpty(text) || width < 1)
			{
				return 0;
			}
			return DrawTextHelper.WrapText(g, text, m_textFont ?? font, width, false, null).Height;
		}

		internal override void Paint(Graphics g, Rectangle bounds, object data, Color foreColor, Font font)
		{
			Rectangle ellipsis;
			using (SolidBrush brush = new SolidBrush(foreColor))
			{
				DrawTextHelper.DrawAlignedString(g, GetText(data), null, CompareOptions.None, m_textFont ?? font, brush, null, null, bounds,
					(Renvaren.Drawing.Alignment)m_alignment, m_autoHeight ? DrawStringOptions.None : DrawStringOptions.NoWrap,
					null, out ellipsis, null);
			}
		}
	}
}
