/*
 * A DetailView item holding a bool, edited in a CheckBox; a tap toggles it and raises ItemChanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Renvaren.Controls.DetailView
{
	public class ItemCheckBox : Item
	{
		private bool m_checked;
		private bool m_quickChange;
		private bool m_threeState;
		private HorizontalAlignment m_textAlign = HorizontalAlignment.Left;

		public bool Checked
		{
			get { return m_checked; }
			set { m_checked = value; UpdateEditor(); }
		}

		public bool QuickChange
		{
			get { return m_quickChange; }
			set { m_quickChange = value; }
		}

		public bool ThreeState
		{
			get { return m_threeState; }
			set { m_threeState = value; }
		}

		public HorizontalAlignment TextAlign
		{
			get { return m_textAlign; }
			set { m_textAlign = value; UpdateEditor(); }
		}

		public override object Value
		{
			get { return m_checked; }
			// Accepts anything Convert.ToBoolean accepts, such as true, "True" or 1.
			set { Checked = Convert.ToBoolean(value); }
		}

		internal override Control CreateEditor()
		{
			CheckBox box = new CheckBox();
			box.CheckedChanged += delegate
			{
				// Writes made by Sync while m_syncing is set do not count as user changes and
				// raise no ItemChanged.
				if (m_syncing)
					return;
				m_checked = box.Checked;
				Changed();
			};
			return box;
		}

		internal override void Sync(Control editor)
		{
			CheckBox box = (CheckBox)editor;
			// TextAlign decides on which side of the box the check mark sits.
			box.CheckAlign = m_textAlign == HorizontalAlignment.Right ? ContentAlignment.MiddleRight
				: (m_textAlign == HorizontalAlignment.Center ? ContentAlignment.MiddleCenter : ContentAlignment.MiddleLeft);
			box.Checked = m_checked;
		}

		internal override void Reset()
		{
			// Goes through Checked so the editor is updated; with m_syncing set, this raises no
			// ItemChanged.
			Checked = false;
		}
	}
}
