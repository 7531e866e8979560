/*
 * A DetailView item holding a decimal, edited in a right-aligned TextBox. Value is always a boxed
 * decimal kept exactly as set; it is clamped into [Minimum, Maximum] when read, so the order in
 * which the designer sets range and value does not matter. Shown with DisplayFormat, or with
 * DecimalPlaces while it is being edited; leaving the editor with a new value raises ItemChanged.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace Renvaren.Controls.DetailView
{
	public class ItemNumeric : Item
	{
		private decimal m_value;
		private decimal m_minimum = 0;
		private decimal m_maximum = 100;
		private int m_decimalPlaces;
		private string m_displayFormat;
		private bool m_editing;
		private decimal m_enterValue;

		public int DecimalPlaces
		{
			get { return m_decimalPlaces; }
			set { m_decimalPlaces = value; UpdateEditor(); }
		}

		public string DisplayFormat
		{
			get { return m_displayFormat; }
			set { m_displayFormat = value; UpdateEditor(); }
		}

		public decimal Maximum
		{
			get { return m_maximum; }
			set { m_maximum = value; UpdateEditor(); }
		}

		public decimal Minimum
		{
			get { return m_minimum; }
			set { m_minimum = value; UpdateEditor(); }
		}

		public decimal NumericValue
		{
			get { return m_value < m_minimum ? m_minimum : (m_value > m_maximum ? m_maximum : m_value); }
			set { m_value = value; UpdateEditor(); }
		}

		public override object Value
		{
			get { return NumericValue; }
			set { NumericValue = Convert.ToDecimal(value); }
		}

		public override string Text
		{
			get
			{
				if (string.IsNullOrEmpty(m_displayFormat))
					return NumericValue.ToString("F" + m_decimalPlaces);
				return string.Format(m_displayFormat, NumericValue);
			}
			set
			{
				decimal number;
				if (Parse(value, out number))
					NumericValue = number;
			}
		}

		// Accepts both '.' and ',' as the decimal separator.
		private static bool Parse(string text, out decimal number)
		{
			string separator = NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
			text = (text ?? "").Trim().Replace(".", separator).Replace(",", separator);
			return decimal.TryParse(text, NumberStyles.Float, NumberFormatInfo.CurrentInfo, out number);
		}

		internal override Control CreateEditor()
		{
			TextBox box = new TextBox();
			box.AutoSize = false;
			box.BorderStyle = BorderStyle.None;
			box.TextAlign = HorizontalAlignment.Right;
			box.TextChanged += delegate
			{
				decimal number;
				if (!m_syncing && Parse(box.Text, out number))
					m_value = Math.Round(number, m_decimalPlaces);
			};
			return box;
		}

		internal override void Sync(Control editor)
		{
			string text = m_editing ? NumericValue.ToString("F" + m_decimalPlaces) : Text;
			if (editor.Text != text)
				editor.Text = text;
		}

		internal override void Reset()
		{
			NumericValue = 0;
		}

		internal override void EditorEnter()
		{
			m_editing = true;
			m_enterValue = NumericValue;
			UpdateEditor();
		}

		internal override void EditorLeave()
		{
			m_editing = false;
			UpdateEditor();
			if (NumericValue != m_enterValue)
				Changed();
		}
	}
}
