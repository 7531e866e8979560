/*
 * A DetailView item holding a DateTime or nothing (null, shown as NoneText), edited in a
 * DateTimePicker whose check box tells whether a value is chosen. Time style edits hours and
 * minutes only. A change by the user raises ItemChanged.
 */
using System;
using System.Windows.Forms;

namespace Renvaren.Controls.DetailView
{
	public class ItemDateTime : Item
	{
		private DateTime? m_value;
		private RenvarenDateTimePickerStyle m_dateTimeStyle;
		private string m_noneText = "";

		public RenvarenDateTimePickerStyle DateTimeStyle
		{
			get { return m_dateTimeStyle; }
			set { m_dateTimeStyle = value; UpdateEditor(); }
		}

		public string NoneText
		{
			get { return m_noneText; }
			set { m_noneText = value ?? ""; UpdateEditor(); }
		}

		public override object Value
		{
			get { return m_value; }
			set
			{
				m_value = value == null ? (DateTime?)null : Convert.ToDateTime(value);
				UpdateEditor();
			}
		}

		internal override Control CreateEditor()
		{
			DateTimePicker picker = new DateTimePicker();
			picker.ShowCheckBox = true;
			picker.Format = DateTimePickerFormat.Custom;
			// Mono does not report a click on the check box as ValueChanged: look after mouse and keys too
			picker.ValueChanged += delegate { Pick(picker); };
			picker.MouseUp += delegate { Pick(picker); };
			picker.KeyUp += delegate { Pick(picker); };
			return picker;
		}

		private void Pick(DateTimePicker picker)
		{
			if (m_syncing)
				return;
			DateTime? value = picker.Checked ? picker.Value : (DateTime?)null;
			if (value == m_value)
				return;
			m_value = value;
			UpdateEditor();
			Changed();
		}

		internal override void Sync(Control editor)
		{
			DateTimePicker picker = (DateTimePicker)editor;
			bool time = m_dateTimeStyle == RenvarenDateTimePickerStyle.Time;
			picker.ShowUpDown = time;
			picker.CustomFormat = m_value == null ? "'" + m_noneText.Replace("'", "") + "'" : (time ? "HH:mm" : "yyyy-MM-dd");
			if (m_value != null)
				picker.Value = m_value.Value;
			picker.Checked = m_value != null;
		}

		internal override void Reset()
		{
			Value = null;
		}
	}
}
