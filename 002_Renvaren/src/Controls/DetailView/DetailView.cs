/*
 * DetailView: a vertical, scrollable property sheet. Items are laid out in the order they were
 * added, each as a painted label column and a WinForms editor for the value; NewLine=false puts
 * an item on the line of the previous one. ItemPageBreak items cut the list into pages, chosen
 * in a strip of page titles at the top. User commits raise ItemChanged; taps raise ItemClick.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Renvaren.Controls.DetailView
{
	public class DetailView : Control
	{
		/// <summary>
		/// Rebuilt by Relayout in list order; entry i is the break item that ends page i and
		/// supplies that page's tab colour and title.
		/// </summary>
		private readonly ItemCollection m_items;
		private readonly Body m_body;
		private readonly VScrollBar m_scroll;
		private readonly List<ItemPageBreak> m_breaks = new List<ItemPageBreak>();
		private int m_labelWidth = 80;
		private int m_separatorWidth = 2;
		private int m_scrollbarWidth = 13;
		private int m_pageIndex;
		private int m_pageCount = 1;
		private BorderStyle m_borderStyle = BorderStyle.None;
		/// <summary>
		/// The page title strip above the body; its height is 0 when there is only one page.
		/// </summary>
		private Rectangle m_strip;
		/// <summary>
		/// Height of the current page's content as returned by Arrange; ScrollTo clamps the offset
		/// against it.
		/// </summary>
		private int m_contentHeight;
		/// <summary>
		/// Vertical scroll position in pixels, subtracted from content coordinates to get body
		/// coordinates.
		/// </summary>
		private int m_offset;

		public event ItemEventHandler ItemChanged;
		public event ItemEventHandler ItemClick;
		public event ItemEventHandler ItemGotFocus;
		public event ItemEventHandler ItemLostFocus;

		public DetailView()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
			BackColor = SystemColors.Window;
			m_items = new ItemCollection(this);
			m_body = new Body(this);
			m_scroll = new VScrollBar();
			m_scroll.Visible = false;
			// ScrollTo writes the bar's Value back only when it differs, so this handler does not
			// loop.
			m_scroll.ValueChanged += delegate { ScrollTo(m_scroll.Value); };
			Controls.Add(m_body);
			Controls.Add(m_scroll);
		}

		public ItemCollection Items
		{
			get { return m_items; }
		}

		public int LabelWidth
		{
			get { return m_labelWidth; }
			set { m_labelWidth = value; Relayout(); }
		}

		public int SeparatorWidth
		{
			get { return m_separatorWidth; }
			set { m_separatorWidth = value; Relayout(); }
		}

		public int ScrollbarWidth
		{
			get { return m_scrollbarWidth; }
			set { m_scrollbarWidth = value; Relayout(); }
		}

		public int CurrentPageIndex
		{
			get { return m_pageIndex; }
			set
			{
				m_pageIndex = value;
				// A newly chosen page always starts scrolled to the top.
				m_offset = 0;
				Relayout();
			}
		}

		public BorderStyle BorderStyle
		{
			get { return m_borderStyle; }
			set { m_borderStyle = value; Relayout(); }
		}

		public void ClearContents()
		{
			// Each item kind puts back its own empty value; the base Reset does nothing.
			foreach (Item item in m_items.m_list)
				item.Reset();
		}

		public void ScrollTo(int y)
		{
			// Keeps the offset between 0 and content minus body height: content 300 and body 200
			// allow 0..100; when content is shorter than the body, Min gives a negative number and
			// Max turns it into 0.
			m_offset = Math.Max(0, Math.Min(y, m_contentHeight - m_body.Height));
			if (m_scroll.Visible && m_scroll.Value != m_offset)
				m_scroll.Value = m_offset;
			// Editors are real child controls, so scrolling moves them instead of painting them
			// shifted.
			foreach (Item item in m_items.m_list)
				PlaceEditor(item);
			m_body.Invalidate();
		}

		/* ---- layout ---- */

		// Splits the items into pages, places the current page's items and editors.
		internal void Relayout()
		{
			// Layout calls are ignored until the constructor has created the body and while the
			// control is disposed.
			if (m_body == null || IsDisposed)
				return;
			m_breaks.Clear();
			int page = 0;
			foreach (Item item in m_items.m_list)
			{
				// A break item belongs to the page it ends: for A, Break, B, A and Break get page
				// 0, B gets page 1 and there are 2 pages.
				item.m_page = page;
				if (item is ItemPageBreak)
				{
					m_breaks.Add((ItemPageBreak)item);
					page++;
				}
			}
			int count = m_items.m_list.Count;
			// A trailing break opens no empty page (A, Break gives 1 page), and an empty list
			// still counts as 1 page.
			m_pageCount = Math.Max(1, (count > 0 && !(m_items.m_list[count - 1] is ItemPageBreak)) ? page + 1 : page);
			m_pageIndex = Math.Max(0, Math.Min(m_pageIndex, m_pageCount - 1));

			Rectangle area = ClientRectangle;
			if (m_borderStyle != BorderStyle.None)
				area.Inflate(-1, -1);
			// The title strip only appears when there is more than one page.
			int stripHeight = m_pageCount > 1 ? Font.Height + 4 : 0;
			m_strip = new Rectangle(area.X, area.Y, area.Width, stripHeight);
			Rectangle body = new Rectangle(area.X, area.Y + stripHeight, area.Width, Math.Max(0, area.Height - stripHeight));

			m_contentHeight = Arrange(body.Width);
			// The first pass at full width decides whether a bar is needed; the second re-arranges
			// at the narrower width so items leave room for it.
			bool bar = m_contentHeight > body.Height && m_scrollbarWidth > 0;
			if (bar)
			{
				body.Width = Math.Max(0, body.Width - m_scrollbarWidth);
				m_contentHeight = Arrange(body.Width);
				m_scroll.Bounds = new Rectangle(body.Right, body.Y, m_scrollbarWidth, body.Height);
				// With Maximum at content minus 1 and LargeChange at the body height, the highest
				// value the bar reaches is content minus body height, the same limit ScrollTo
				// uses.
				m_scroll.Maximum = Math.Max(0, m_contentHeight - 1);
				m_scroll.LargeChange = Math.Max(1, body.Height);
				m_scroll.SmallChange = 16;
			}
			m_scroll.Visible = bar;
			m_body.Bounds = body;
			// Re-clamps the old offset to the new content height and places every editor.
			ScrollTo(m_offset);
			Invalidate();
		}

		// Flows the visible items of the current page into lines; returns the content height.
		private int Arrange(int width)
		{
			int x = 0, y = 0, line = 0;
			bool first = true;
			foreach (Item item in m_items.m_list)
			{
				// Items on other pages, hidden items and breaks get empty bounds; PlaceEditor then
				// hides their editors and PaintBody skips them.
				if (item.m_page != m_pageIndex || !item.Visible || item is ItemPageBreak)
				{
					item.m_bounds = Rectangle.Empty;
					continue;
				}
				// A new line starts below the tallest item of the previous line.
				if (first || item.NewLine)
				{
					y += line;
					x = 0;
					line = 0;
				}
				first = false;
				// ItemWidth 0 takes the rest of the line; otherwise the width is capped at what is
				// left. At width 200, an 80-wide item followed by a NewLine=false item with width
				// 0 gives 0..80 and 80..200.
				int w = item.ItemWidth > 0 ? Math.Min(item.ItemWidth, width - x) : width - x;
				int h = item.RowHeight();
				item.m_bounds = new Rectangle(x, y, Math.Max(0, w), h);
				x += Math.Max(0, w);
				line = Math.Max(line, h);
			}
			// Adds the height of the last line, which the loop has not yet added to y.
			return y + line;
		}

		// The value area of an item, in body coordinates.
		private Rectangle ValueRect(Item item)
		{
			Rectangle b = item.m_bounds;
			int label = item.LabelSpace(m_labelWidth);
			// Skips the label plus the separator, capped at the item width: label 80 and separator
			// 2 put the value 82 pixels in; with no label column the value fills the item.
			int skip = label > 0 ? Math.Min(label + m_separatorWidth, b.Width) : 0;
			// One pixel shorter so the bottom border line stays visible under the editor.
			return new Rectangle(b.X + skip, b.Y - m_offset, b.Width - skip, b.Height - 1);
		}

		private void PlaceEditor(Item item)
		{
			Control editor = item.m_editor;
			if (editor == null || editor.IsDisposed)
				return;
			if (item.m_bounds == Rectangle.Empty)
			{
				editor.Visible = false;
				return;
			}
			Rectangle value = ValueRect(item);
			editor.Bounds = value;
			// Editors that do not stretch keep their own height and are centred vertically in the
			// value area.
			if (!item.Stretch)
				editor.Top = value.Y + (value.Height - editor.Height) / 2;
			editor.Visible = true;
		}

		internal void AddEditor(Control editor)
		{
			// Stays hidden until PlaceEditor gives it bounds on the current page.
			editor.Visible = false;
			m_body.Controls.Add(editor);
		}

		internal void Repaint()
		{
			Invalidate();
			m_body.Invalidate();
		}

		// Shows the item's page, scrolls it into view and focuses its editor.
		internal void FocusItem(Item item)
		{
			EnsureVisible(item);
			if (item.m_editor != null && item.m_editor.CanFocus)
				item.m_editor.Focus();
		}

		private void EnsureVisible(Item item)
		{
			// Changing the page relays out and resets the offset, so the bounds read next belong
			// to the new page.
			if (item.m_page != m_pageIndex)
				CurrentPageIndex = item.m_page;
			Rectangle b = item.m_bounds;
			// Scrolls just far enough to bring the item's top or bottom edge into view.
			if (b.Top < m_offset)
				ScrollTo(b.Top);
			else if (b.Bottom > m_offset + m_body.Height)
				ScrollTo(b.Bottom - m_body.Height);
		}

		/* ---- events from the items ---- */

		internal void OnItemChanged(Item item)
		{
			if (ItemChanged != null)
				ItemChanged(this, new ItemEventArgs(item));
		}

		internal void OnItemClick(Item item)
		{
			if (ItemClick != null)
				ItemClick(this, new ItemEventArgs(item));
		}

		internal void OnEditorEnter(Item item)
		{
			// An editor reached by keyboard is scrolled into view, switching page if needed.
			EnsureVisible(item);
			if (ItemGotFocus != null)
				ItemGotFocus(this, new ItemEventArgs(item));
		}

		internal void OnEditorLeave(Item item)
		{
			if (ItemLostFocus != null)
				ItemLostFocus(this, new ItemEventArgs(item));
		}

		/* ---- painting and mouse ---- */

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			Relayout();
		}

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			Relayout();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			if (m_borderStyle != BorderStyle.None)
				g.DrawRectangle(SystemPens.ControlDark, 0, 0, Width - 1, Height - 1);
			// With a single page only the border is drawn here; the items are painted by the body.
			if (m_strip.Height == 0)
				return;
			using (StringFormat format = new StringFormat())
			using (Font bold = new Font(Font, FontStyle.Bold))
			{
				format.Alignment = StringAlignment.Center;
				format.LineAlignment = StringAlignment.Center;
				format.FormatFlags = StringFormatFlags.LineLimit;
				format.Trimming = StringTrimming.EllipsisCharacter;
				for (int i = 0; i < m_pageCount; i++)
				{
					Rectangle tab = PageTab(i);
					ItemPageBreak pageBreak = i < m_breaks.Count ? m_breaks[i] : null;
					// Only the current tab uses the break's LabelBackColor, or Control when that
					// is empty; the other tabs are ControlDark.
					Color back = pageBreak != null && !pageBreak.LabelBackColor.IsEmpty ? pageBreak.LabelBackColor : SystemColors.Control;
					using (Brush brush = new SolidBrush(i == m_pageIndex ? back : SystemColors.ControlDark))
						g.FillRectangle(brush, tab);
					g.DrawRectangle(SystemPens.ControlDarkDark, tab.X, tab.Y, tab.Width - 1, tab.Height - 1);
					// A break without text gives its tab the 1-based page number.
					string title = pageBreak != null && pageBreak.Text.Length > 0 ? pageBreak.Text : (i + 1).ToString();
					using (Brush brush = new SolidBrush(ForeColor))
						g.DrawString(title, i == m_pageIndex ? bold : Font, brush, tab, format);
				}
			}
		}

		private Rectangle PageTab(int index)
		{
			// Integer division spreads the remainder across the tabs: a width of 100 with 3 pages
			// gives 0..33, 33..66 and 66..100.
			int left = m_strip.X + m_strip.Width * index / m_pageCount;
			int right = m_strip.X + m_strip.Width * (index + 1) / m_pageCount;
			return new Rectangle(left, m_strip.Y, right - left, m_strip.Height);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			// Only the strip is painted on the view itself; clicks inside the body go to
			// Body.OnMouseDown instead.
			for (int i = 0; i < m_pageCount; i++)
				if (PageTab(i).Contains(e.Location))
					CurrentPageIndex = i;
		}

		private void PaintBody(Graphics g)
		{
			using (StringFormat format = new StringFormat())
			{
				format.FormatFlags = StringFormatFlags.LineLimit;
				format.Trimming = StringTrimming.EllipsisCharacter;
				foreach (Item item in m_items.m_list)
				{
					Rectangle b = item.m_bounds;
					if (b.IsEmpty)
						continue;
					// Converts content coordinates to body coordinates.
					b.Offset(0, -m_offset);
					int label = item.LabelSpace(m_labelWidth);
					if (label > 0)
					{
						Rectangle r = new Rectangle(b.X, b.Y, label, b.Height - 1);
						if (!item.LabelBackColor.IsEmpty)
							using (Brush brush = new SolidBrush(item.LabelBackColor))
								g.FillRectangle(brush, r);
						format.Alignment = item.LabelAlignment == HorizontalAlignment.Left ? StringAlignment.Near
							: (item.LabelAlignment == HorizontalAlignment.Center ? StringAlignment.Center : StringAlignment.Far);
						format.LineAlignment = item.Stretch ? StringAlignment.Near : StringAlignment.Center;
						// An item with an error message gets a red label and a red frame around
						// its value area; Changed clears the message.
						bool error = !string.IsNullOrEmpty(item.ErrorMessage);
						using (Brush brush = new SolidBrush(error ? Color.Red : ForeColor))
							g.DrawString(item.Label ?? "", item.LabelFont ?? Font, brush, r, format);
						if (error)
							g.DrawRectangle(Pens.Red, ValueRect(item));
					}
					if (item is ItemLink)
						PaintLink(g, (ItemLink)item, format);
					if (item.ItemBorder == ItemBorder.Bottom)
						g.DrawLine(SystemPens.ControlDark, b.Left, b.Bottom - 1, b.Right, b.Bottom - 1);
					else if (item.ItemBorder == ItemBorder.BottomWithPadding)
						g.DrawLine(SystemPens.ControlLight, b.Left + 4, b.Bottom - 1, b.Right - 4, b.Bottom - 1);
				}
			}
		}

		private void PaintLink(Graphics g, ItemLink link, StringFormat format)
		{
			Rectangle r = ValueRect(link);
			if (link.ButtonLike)
				ControlPaint.DrawButton(g, r, ButtonState.Normal);
			format.Alignment = link.TextAlign == HorizontalAlignment.Left ? StringAlignment.Near
				: (link.TextAlign == HorizontalAlignment.Center ? StringAlignment.Center : StringAlignment.Far);
			format.LineAlignment = StringAlignment.Center;
			using (Brush brush = new SolidBrush(link.ButtonLike ? SystemColors.ControlText : Color.Blue))
				g.DrawString(link.Text, link.TextFont ?? Font, brush, r, format);
		}

		// A tap on an item outside its editor (label, link): the item's Clicked and ItemClick, then its editor gets the focus.
		private void BodyMouseDown(Point point)
		{
			// The first item whose bounds hold the point wins; items with empty bounds hold no
			// point. Taps on an editor come through the editor's own MouseDown instead.
			foreach (Item item in m_items.m_list)
			{
				Rectangle b = item.m_bounds;
				b.Offset(0, -m_offset);
				if (!b.Contains(point))
					continue;
				item.Tap();
				// A disabled item still raises its click events but does not take the focus.
				if (item.Enabled)
					FocusItem(item);
				return;
			}
		}

		// The scrolled area that holds the editors and on which the labels are painted.
		private class Body : Control
		{
			private readonly DetailView m_owner;

			public Body(DetailView owner)
			{
				m_owner = owner;
				SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
			}

			protected override void OnPaint(PaintEventArgs e)
			{
				m_owner.PaintBody(e.Graphics);
			}

			protected override void OnMouseDown(MouseEventArgs e)
			{
				base.OnMouseDown(e);
				m_owner.BodyMouseDown(e.Location);
			}
		}
	}
}
