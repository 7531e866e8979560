/*
 * A DetailView item that acts as a link or a button showing Text; a tap raises ItemClick.
 * The view paints it (Mono's Button and Label drop their caption in a 16-pixel row).
 */
using System.Windows.Forms;

namespace Renvaren.Controls.DetailView
{
	public class ItemLink : Item
	{
		private bool m_buttonLike;
		private HorizontalAlignment m_textAlign = HorizontalAlignment.Left;

		public bool ButtonLike
		{
			get { return m_buttonLike; }
			set { m_buttonLike = value; Repaint(); }
		}

		public HorizontalAlignment TextAlign
		{
			get { return m_textAlign; }
			set { m_textAlign = value; Repaint(); }
		}
	}
}
