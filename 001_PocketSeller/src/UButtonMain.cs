/*
 * Picture button of the main window: a bitmap with its caption under it, in a 74×56 cell (twice
 * that on a double-size screen). It puts itself on the parent form at the given place; while it is
 * held down it is drawn in the highlight colours.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Pocket_Seller
{
    public class UButtonMain : Control
    {
        Bitmap image;
        bool pressed = false;

        public UButtonMain(Form parent, string text, Point location, Bitmap image)
        {
            this.image = image;
            Text = text;
            Font = new Font("Tahoma", 7f, FontStyle.Regular);
            Bounds = new Rectangle(location, new Size(74 * COptions.AppScale, 56 * COptions.AppScale));
            parent.Controls.Add(this);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            int scale = COptions.AppScale;
            Color foreColor = ForeColor;

            if (pressed)
            {
                e.Graphics.Clear(SystemColors.Highlight);
                foreColor = SystemColors.HighlightText;
            }

            Rectangle rImage = new Rectangle((Width - image.Width * scale) / 2, 3 * scale, image.Width * scale, image.Height * scale);
            e.Graphics.DrawImage(image, rImage);

            using (SolidBrush brush = new SolidBrush(foreColor))
            using (StringFormat format = new StringFormat())
            {
                format.Alignment = StringAlignment.Center;
                e.Graphics.DrawString(Text, Font, brush, new RectangleF(0, rImage.Bottom + 2 * scale, Width, Height - rImage.Bottom - 2 * scale), format);
            }
            base.OnPaint(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            pressed = true;
            Invalidate();
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            pressed = false;
            Invalidate();
            base.OnMouseUp(e);
        }
    }
}
