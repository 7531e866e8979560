/*
 * A cell that shows one image of an ImageList: the datum is the image index (ImageIndex when the
 * datum is empty). A colour key, or with AutoTransparent the corner pixel of an opaque image, is
 * left undrawn.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Renvaren.Drawing.Imaging;

namespace Renvaren.Controls.AdvancedList
{
	public class ImageCell : Cell
	{
		private ImageList m_imageList;
		private int m_imageIndex = -1;
		private bool m_autoResize;
		private bool m_autoTransparent;
		private Color m_transparentColor = Color.Empty;

		public ImageCell()
		{
		}

		public ImageList ImageList
		{
			get { return m_imageList; }
			set { m_imageList = value; }
		}

		/// <summary>Index shown when the datum is null or DBNull.</summary>
		public int ImageIndex
		{
			get { return m_imageIndex; }
			set { m_imageIndex = value; }
		}

		/// <summary>Stretch the image to the cell.</summary>
		public bool AutoResize
		{
			get { return m_autoResize; }
			set { m_autoResize = value; }
		}

		public bool AutoTransparent
		{
			get { return m_autoTransparent; }
			set { m_autoTransparent = value; }
		}

		public Color TransparentColor
		{
			get { return m_transparentColor; }
			set { m_transparentColor = value; }
		}

		internal override void Paint(Graphics g, Rectangle bounds, object data, Color foreColor, Font font)
		{
			int index = data == null || data is DBNull ? m_imageIndex : Convert.ToInt32(data);
			if (m_imageList == null || index < 0 || index >= m_imageList.Images.Count)
			{
				return;
			}
			using (Image image = m_imageList.Images[index])
			{
				Rectangle src = new Rectangle(0, 0, image.Width, image.Height);
				if (!m_autoResize)
				{
					src.Width = Math.Min(src.Width, bounds.Width);
					src.Height = Math.Min(src.Height, bounds.Height);
					bounds.Size = src.Size;
				}
				Color key = m_transparentColor;
				if (key.IsEmpty && m_autoTransparent && image is Bitmap)
				{
					Color corner = ((Bitmap)image).GetPixel(0, 0);
					if (corner.A == 255)
					{
						key = corner;
					}
				}
				using (ImageAttributes attributes = new ImageAttributes())
				{
					if (!key.IsEmpty)
					{
						attributes.SetColorKey(key, key);
					}
					DrawHelper.DrawImage(g, image, bounds, src, attributes);
				}
			}
		}
	}
}
