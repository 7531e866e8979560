/*
 * Measures, word-wraps and draws text inside a rectangle with GDI+. WrapText splits text into
 * DrawLineData rows (start index, length, pixel width) collected in a WrapTextData, first at line
 * feeds and then, through CreateResultData, wherever a row is wider than the limit. Results are
 * kept in a static Hashtable keyed by a text hash, each entry an array of results for differing
 * text, width, font or direction. DrawAlignedString maps the alignment, narrows the clip, wraps
 * the text, and picks the rows that fit. It cuts the last row with an ellipsis if needed and draws
 * every row through a delegate, splitting one highlighted match out of it.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

namespace Renvaren.Drawing.Imaging
{
    internal static class DrawTextHelper
    {
        /// <summary>
        /// Number of hash keys the cache may hold; once it is reached, WrapText empties the whole
        /// table before storing the next key, with no per-entry eviction.
        /// </summary>
        public static int CacheCapacity = 256;
        /// <summary>
        /// Texts shorter than this are keyed by string.GetHashCode, longer ones by the sampled hash
        /// in GetHashKey.
        /// </summary>
        public static int CacheKeyLength = 64;
        /// <summary>
        /// Created lazily so that ClearCache can set the field to null and the next WrapText call
        /// starts with a new table.
        /// </summary>
        private static Hashtable WrapTextCache
        {
            get
            {
                if (m_WrapTextCache == null)
                {
                    m_WrapTextCache = new Hashtable();
                }
                return m_WrapTextCache;
            }
        }
        static Hashtable m_WrapTextCache = null;
        public static void ClearCache()
        {
            if (m_WrapTextCache != null)
            {
                m_WrapTextCache.Clear();
            }
            m_WrapTextCache = null;
        }

        internal enum VerticalAlignment
        {
            Top,
            Bottom,
            Middle
        }

        /// <summary>
        /// The key only narrows the search, because WrapText still compares the full text, width,
        /// font and direction; a collision costs a longer scan but never returns a wrong match.
        /// Short texts get a boxed int and long texts a boxed UInt32, and a Hashtable never treats
        /// those as equal, so the two groups never share an entry.
        /// </summary>
        private static object GetHashKey(string text)
        {
            int length = text.Length;
            if (length < CacheKeyLength)
            {
                return text.GetHashCode();
            }

            // Seeds with the length, then mixes in 17 characters sampled every length/32 from the
            // start and 16 sampled backward from the end. For length 64 the step is 2: forward
            // samples 0, 2, ..., 32 and backward 63, 61, ..., 33.
            UInt32 key = (UInt32)length;
            int step = (length / 32);
            int index = 0;
            for (int i = 0; i <= 16; i++)
            {
                // Each step shifts left and puts bit 15 into bit 0 when it was set; bits pushed
                // past 31 fall off. Then the character XOR its index is mixed in.
                if ((key & 0x8000) == 0x8000)
                {
                    key = (key << 1) + 1;
                }
                else
                {
                    key <<= 1;
                }
                key ^= (UInt32)(text[index] ^ index);
                index += step;
            }
            index = length - 1;
            for (int i = 0; i < 16; i++)
            {
                if ((key & 0x8000) == 0x8000)
                {
                    key = (key << 1) + 1;
                }
                else
                {
                    key <<= 1;
                }
                key ^= (UInt32)(text[index] ^ index);
                index -= step;
            }
            return key;
        }
        /// <summary>
        /// Returns null only for a null Graphics. A cache hit returns the stored WrapTextData
        /// itself, so every caller shares that instance. On a miss the whole text is measured. Text
        /// that fits without a line feed becomes one row, and text that fits with line feeds gets
        /// each row measured on its own. Too-wide text is split at line feeds and handed to
        /// CreateResultData to be broken to maxWidth.
        /// </summary>
        public static WrapTextData WrapText(Graphics gr, String text, Font font, int maxWidth, bool rtl, SizeF? scaleFactor)
        {
            if (gr == null)
            {
                return null;
            }

            object key = GetHashKey(text);
            WrapTextData[] clw = (WrapTextData[])WrapTextCache[key];
            bool disposeFont = false;
            Font newFont = font;
            try
            {
                // A factor other than 1 builds a temporary font of Size × Height / 96, disposed in
                // the finally block; with Height 192 a 9-point font becomes 18 points.
                if (scaleFactor != null && scaleFactor.HasValue && scaleFactor.Value.Height != 1f)
                {
                    newFont = new Font(font.Name, font.Size * scaleFactor.Value.Height / 96, font.Style);
                    disposeFont = true;
                }

                if (clw != null)
                {
                    // New results are put first, so this backward scan checks the oldest result
                    // under the key first; Font.Equals compares font attributes, so a freshly
                    // created scaled font can still match.
                    for (int i = clw.Length - 1; i >= 0; i--)
                    {
                        if (clw[i].TextLength == text.Length
                            && clw[i].Text == text
                            && clw[i].MaxWidth == maxWidth
                            && clw[i].Font.Equals(newFont)
                            && clw[i].RightToLeft == rtl)
                        {
                            return clw[i];
                        }
                    }
                }
                //not found in cache
                WrapTextData newData = new WrapTextData(text.Length, newFont, maxWidth, rtl);
                newData.Text = text;
                Size fontSize;
                fontSize = MeasureString(gr, text, newFont);
                float textWidth = fontSize.Width;
                // A multi-line string measures as its widest row, so a fit here means no row has
                // to be broken.
                if (textWidth <= maxWidth)	//no need to wrap
                {
                    if (text.IndexOf('\n') == -1) //text has 1 row -- no wrap
                    {
                        newData.Width = (int)Math.Ceiling(textWidth);
                        newData.Height = fontSize.Height;
                        newData.LineHeight = newData.Height; //1 row only
                        newData.Lines = new DrawLineData[] { new DrawLineData(0, text.Length, (int)Math.Ceiling(textWidth)) };
                    }
                    else //text has multiple rows but does not need to wrap
                    {
                        //cut the rows and compute their width -- next part of code greatly optimized!!!
                        int length = text.Length;
                        // Each row ends before a '\n', drops a trailing '\r', and the next row
                        // skips a '\r' that follows the feed. For "ab\r\ncd" the rows are (0,2)
                        // and (4,2); a text ending in a feed adds no empty last row.
                        int row_index = 0;
                        int row_index2 = 0;
                        int row_length = 0;
                        int row_width = 0;
                        int font_height = fontSize.Height;
                        ArrayList arrList = new ArrayList();
                        do //there is some LINE FEED character
                        {
                            row_index = text.IndexOf('\n', row_index2);
                            row_length = row_index == -1 ? length - row_index2 : row_index - row_index2;
                            if (row_length > 0 && text[row_index2 + row_length - 1] == '\r')
                            {
                                row_length--;
                            }
                            string row = text.Substring(row_index2, row_length);
                            fontSize = MeasureString(gr, row, newFont);
                            row_width = fontSize.Width;
                            arrList.Add(new DrawLineData(row_index2, row_length, row_width));
                            newData.Width = row_width > newData.Width ? row_width : newData.Width;
                            row_index2 = row_index + 1;
                            if (row_index2 >= length)
                            {
                                break;
                            }
                            if (text[row_index2] == '\r')
                            {
                                row_index2++;
                                if (row_index2 >= length)
                                {
                                    break;
                                }
                            }
                        } while (row_index > -1);
                        newData.Lines = (DrawLineData[])arrList.ToArray(typeof(DrawLineData));
                        // Height is the one measurement of the whole text, and LineHeight divides
                        // it by the row count in integers, so 50 pixels over 3 rows gives 16.
                        newData.Height = font_height;
                        newData.LineHeight = font_height / newData.Lines.Length;
                    }
                }
                else //word wrapping of whole row
                {
                    //cut the rows and compute their width -- next part of code greatly optimized!!!
                    int length = text.Length;
                    int row_index = 0;
                    int row_index2 = 0;
                    int row_length = length;
                    int max_font_height = 0;

                    // With no line feed, the whole text is a single too-wide row for
                    // CreateResultData to split.
                    if ((row_index = text.IndexOf('\n', row_index2)) == -1) //there is no LINE FEED character
                    {
                        max_font_height = fontSize.Height;
                        ArrayList arrList = new ArrayList();
                        arrList.Add(new DrawLineData(0, length, fontSize.Width));
                        CreateResultData(gr, text, maxWidth, newFont, rtl, newData, arrList, max_font_height);
                    }
                    else
                    {
                        // Each row before a '\n' is measured alone, and the tallest row height
                        // becomes the uniform line height. The loop stops after the last feed, and
                        // any text after that feed is added as the final row below.
                        ArrayList arrList = new ArrayList();
                        while (row_index > -1) //there is some LINE FEED character
                        {
                            row_length = row_index - row_index2;
                            if (row_length > 0 && text[row_index2 + row_length - 1] == '\r')
                            {
                                row_length--;
                            }
                            string row = text.Substring(row_index2, row_length);

                            fontSize = MeasureString(gr, row, newFont);
                            max_font_height = Math.Max(max_font_height, fontSize.Height);
                            arrList.Add(new DrawLineData(row_index2, row_length, fontSize.Width));
                            row_index2 = row_index + 1;

                            if (row_index2 >= length)
                            {
                                break;
                            }
                            if (text[row_index2] == '\r')
                            {
                                row_index2++;
                                if (row_index2 >= length)
                                {
                                    break;
                                }
                            }
                            row_index = text.IndexOf('\n', row_index2);
                        };
                        if (row_index2 < length)
                        {
                            row_length = length - row_index2;
                            string row = text.Substring(row_index2, row_length);
                            fontSize = MeasureString(gr, row, newFont);
                            max_font_height = Math.Max(max_font_height, fontSize.Height);
                            arrList.Add(new DrawLineData(row_index2, row_length, fontSize.Width));
                        }
                        CreateResultData(gr, text, maxWidth, newFont, rtl, newData, arrList, max_font_height);
                    }
                }
                // The new result goes to index 0 of the array stored under the key, and older
                // results with the same key follow it.
                if (clw == null)
                {
                    clw = new WrapTextData[1] { newData };
                }
                else
                {
                    WrapTextData[] tmp = new WrapTextData[clw.Length + 1];
                    tmp[0] = newData;
                    clw.CopyTo(tmp, 1);
                    clw = tmp;
                }
                //save the result to the cache
                if (WrapTextCache.Count >= CacheCapacity)
                {
                    WrapTextCache.Clear();
                }
                WrapTextCache[key] = clw;
                return newData;
            }
            finally
            {
                // Also runs on the cache-hit return, so the temporary scaled font is disposed on
                // every path.
                if (disposeFont)
                {
                    newFont.Dispose();
                    newFont = null;
                }
            }
        }

        /// <summary>
        /// Breaks each too-wide row of arrList into pieces no wider than maxWidth and copies rows
        /// that fit unchanged. A piece is cut from the row's start, or its end for right-to-left,
        /// and added as a line. The rest is written back into the same DrawLineData and remeasured,
        /// and i is decremented so that row is processed again until it fits. Every kept piece can
        /// widen newData.Width, and every line gets max_font_height, so Height is that value times
        /// the line count.
        /// </summary>
        private static void CreateResultData(Graphics gr, string text, int maxWidth, Font font, bool rtl, WrapTextData newData, ArrayList arrList, int max_font_height)
        {
            Size fontSize;
            ArrayList rowsList = new ArrayList(2 * arrList.Count);
            for (int n = arrList.Count, i = 0; i < n; i++)
            {
                DrawLineData rowData = (DrawLineData)arrList[i];
                int rowWidth = rowData.Width;
                if (rowWidth <= maxWidth)
                {
                    rowsList.Add(rowData);
                    newData.Width = rowWidth > newData.Width ? rowWidth : newData.Width;
                }
                else
                {
                    int rowLength = rowData.Length;
                    // Estimates how many characters fit by scaling the length by maxWidth /
                    // rowWidth in integer arithmetic; 40 characters 200 pixels wide with maxWidth
                    // 150 give 40 × 150 / 200 = 30.
                    int divider = (int)Math.Ceiling((double)(rowLength * maxWidth / rowWidth));
                    // When not even one character is estimated to fit, that single character
                    // becomes its own line so the loop still advances, and the remainder gets
                    // another pass.
                    if (divider < 1)
                    {
                        fontSize = MeasureString(gr, text.Substring((rowData.Index), 1), font);
                        int iWidth = fontSize.Width;
                        rowsList.Add(new DrawLineData((rowData.Index), 1, iWidth));
                        newData.Width = iWidth > newData.Width ? iWidth : newData.Width;
                        if (rowLength > 1)
                        {
                            rowData.Index++;
                            rowData.Length--;
                            fontSize = MeasureString(gr, text.Substring(rowData.Index, rowData.Length), font);
                            rowData.Width = fontSize.Width;
                            i--;
                        }
                    }
                    else
                    {
                        // Left-to-right, the candidate piece starts at the row start;
                        // right-to-left, it is the last divider characters of the row, so
                        // dividerAdd moves whenever divider changes.
                        int dividerAdd = rtl ? rowLength + rowData.Index - divider : rowData.Index;
                        fontSize = MeasureString(gr, text.Substring(dividerAdd, divider), font);
                        float iWidth = fontSize.Width;
                        // Corrects the estimate one character at a time. It shrinks while the
                        // piece is too wide, down to one character. Otherwise it grows while one
                        // more character still fits, up to rowLength - 1.
                        if (iWidth > maxWidth)
                        {
                            while (true)
                            {
                                if (divider <= 1)
                                {
                                    break;
                                }
                                divider--;
                                if (rtl)
                                {
                                    dividerAdd++;
                                }
                                fontSize = MeasureString(gr, text.Substring(dividerAdd, divider), font);
                                iWidth = fontSize.Width;
                                if (iWidth <= maxWidth)
                                    break;
                            }
                        }
                        else
                        {
                            while (true)
                            {
                                if (divider >= rowLength - 1)
                                {
                                    break;
                                }
                                // For right-to-left the piece grows leftward, so its start moves
                                // back by one.
                                fontSize = MeasureString(gr, text.Substring(dividerAdd - (rtl ? 1 : 0), divider + 1), font);
                                int tmpWidth = fontSize.Width;
                                if (tmpWidth > maxWidth)
                                {
                                    break;
                                }
                                divider++;
                                if (rtl)
                                {
                                    dividerAdd--;
                                }
                                iWidth = fontSize.Width;
                            }
                        }
                        // col_index is the character just after the piece for left-to-right, or
                        // the piece's first character for right-to-left. A whitespace there is the
                        // break, and left-to-right skips it so the next row does not begin with
                        // it.
                        int col_index = dividerAdd + (rtl ? 0 : divider);
                        if (Char.IsWhiteSpace(text[col_index]))
                        {
                            if (!rtl)
                                col_index++;
                        }
                        else
                        {
                            // Otherwise the break moves back to the last space or tab inside the
                            // piece (left-to-right) or forward to the first one (right-to-left) to
                            // keep words whole. A piece with none, or one found only at index 0,
                            // keeps the character cut.
                            int spaceIndex = 0;
                            if (!rtl)
                            {
                                spaceIndex = text.LastIndexOfAny(new char[] { ' ', '\t' }, col_index - 1, divider - 1);
                            }
                            else
                            {
                                spaceIndex = text.IndexOfAny(new char[] { ' ', '\t' }, col_index, divider);
                            }
                            if (spaceIndex > 0)
                            {
                                col_index = spaceIndex + (rtl ? 0 : 1);
                            }
                        }
                        // A break inside the row becomes a line, with CutLength holding the
                        // character count from before the move to a space, and rowData shrinks to
                        // the rest. Example, left-to-right row (0,20), divider 12, space at 9:
                        // col_index is 10, so the line is (0,10) and the rest (10,10).
                        // Right-to-left keeps Index and shortens Length to col_index - Index.
                        if (col_index < (rowData.Index + rowLength))
                        {
                            int length = !rtl ? col_index - dividerAdd : rowData.Index + rowLength - col_index;
                            if (length > divider)
                                length = divider;
                            fontSize = MeasureString(gr, text.Substring(!rtl ? dividerAdd : col_index, length), font);
                            iWidth = fontSize.Width;
                            DrawLineData lastLine = new DrawLineData(!rtl ? dividerAdd : col_index, length, (int)Math.Ceiling(iWidth));
                            lastLine.CutLength = divider;
                            rowsList.Add(lastLine);
                            newData.Width = lastLine.Width > newData.Width ? lastLine.Width : newData.Width;
                            rowData.Index = !rtl ? col_index : rowData.Index;
                            rowLength += !rtl ? (dividerAdd - col_index) : -rowData.Index - rowLength + col_index;
                            rowData.Length = rowLength;
                            fontSize = MeasureString(gr, text.Substring(rowData.Index, rowLength), font);
                            rowData.Width = fontSize.Width;
                            i--;
                        }
                        else
                        {
                            rowsList.Add(rowData);
                            newData.Width = rowData.Width > newData.Width ? rowData.Width : newData.Width;
                        }
                    }
                }
            }
            newData.Lines = (DrawLineData[])rowsList.ToArray(typeof(DrawLineData));
            newData.Height = max_font_height * newData.Lines.Length;
            newData.LineHeight = max_font_height;
        }

        /// <summary>
        /// Rounds both GDI+ float dimensions up, so 10.2 × 13.6 becomes 11 × 14; every width and
        /// height used in this class comes from here.
        /// </summary>
        public static Size MeasureString(Graphics graphics, string text, Font font)
        {
            SizeF textSizeF = graphics.MeasureString(text, font);
            Size textSize = new Size((int)Math.Ceiling(textSizeF.Width), (int)Math.Ceiling(textSizeF.Height));
            return textSize;
        }

        /// <summary>
        /// Returns true when there is nothing to draw or every row was shown in full. Returns false
        /// when rows were cut by height, or by width with wrapping off. ellipsisArea stays empty
        /// unless an ellipsis is drawn. Unless NoClip is set, the clip is narrowed to the rectangle
        /// and the caller's clip is put back in finally.
        /// </summary>
        public static bool DrawAlignedString(Graphics gr, string text, string selectedText, CompareOptions compareOptions, Font textFont, Brush brush, Brush selectedBrush, Brush selectedBackBrush, Rectangle layoutRectangle, Alignment textAlignment, DrawStringOptions options, SizeF? scaleFactor, out Rectangle ellipsisArea, GraphicsEx.DrawTextLine drawTextLineDelegate)
        {
            ellipsisArea = Rectangle.Empty;
            if (String.IsNullOrEmpty(text))
            {
                return true;
            }
            int maxW = layoutRectangle.Width;
            int maxH = layoutRectangle.Height;
            if (maxW < 1 || maxH < 1)
            {
                return true;
            }
            bool rtl = (options & DrawStringOptions.RightToLeft) == DrawStringOptions.RightToLeft;
            bool drawEllipsis = ((options & DrawStringOptions.DrawEllipsis) == DrawStringOptions.DrawEllipsis);
            // Wrapping and clipping are on unless their No flags are given; ellipsis,
            // right-to-left and start-only selection are opt-in.
            bool wordWrap = (options & DrawStringOptions.NoWrap) != DrawStringOptions.NoWrap;
            bool clip = (options & DrawStringOptions.NoClip) != DrawStringOptions.NoClip;
            bool restrictSelectionToStart = (options & DrawStringOptions.RestrictSelectedTextToStart) == DrawStringOptions.RestrictSelectedTextToStart;
            HorizontalAlignment hAlignment;
            VerticalAlignment vAlignment;
            // Each Alignment maps to a horizontal and vertical pair; values not listed fall
            // through default to TopLeft.
            switch (textAlignment)
            {
                case Alignment.Top:
                    hAlignment = HorizontalAlignment.Center;
                    vAlignment = VerticalAlignment.Top;
                    break;
                case Alignment.Middle:
                    hAlignment = HorizontalAlignment.Center;
                    vAlignment = VerticalAlignment.Middle;
                    break;
                case Alignment.Bottom:
                    hAlignment = HorizontalAlignment.Center;
                    vAlignment = VerticalAlignment.Bottom;
                    break;
                default:
                case Alignment.TopLeft:
                    hAlignment = HorizontalAlignment.Left;
                    vAlignment = VerticalAlignment.Top;
                    break;
                case Alignment.Left:
                    hAlignment = HorizontalAlignment.Left;
                    vAlignment = VerticalAlignment.Middle;
                    break;
                case Alignment.BottomLeft:
                    hAlignment = HorizontalAlignment.Left;
                    vAlignment = VerticalAlignment.Bottom;
                    break;
                case Alignment.TopRight:
                    hAlignment = HorizontalAlignment.Right;
                    vAlignment = VerticalAlignment.Top;
                    break;
                case Alignment.Right:
                    hAlignment = HorizontalAlignment.Right;
                    vAlignment = VerticalAlignment.Middle;
                    break;
                case Alignment.BottomRight:
                    hAlignment = HorizontalAlignment.Right;
                    vAlignment = VerticalAlignment.Bottom;
                    break;
            }
            // Only the first match of selectedText, found with the invariant culture and
            // compareOptions, is highlighted; -1 means none.
            int selectedIndex = -1;
            if ((selectedText != null) && (selectedText != ""))
            {
                selectedIndex = GetSelectedTextIndex(text, selectedText, compareOptions);
            }

            bool canWriteAllText = true;
            bool disposeNewFont = false;
            Font newFont = textFont;
            SizeF scaleF = new SizeF(1, 1);
            // The Graphics.Clip getter returns a copy of the current clip, which is intersected
            // with the rectangle here and is restored and disposed in finally.
            Region intersect_region = gr.Clip;
            Region clip_region = null;
            try
            {
                if (clip)
                {
                    clip_region = new Region(layoutRectangle);
                    clip_region.Intersect(intersect_region);
                    gr.Clip = clip_region;
                }
                if (scaleFactor != null && scaleFactor.HasValue && scaleFactor.Value.Height != 1f)
                {
                    newFont = new Font(newFont.Name, newFont.Size * scaleFactor.Value.Height / 96, newFont.Style);
                    disposeNewFont = true;
                }


                // scaleF is (1,1), so WrapText keeps newFont as given; with wrapping off the width
                // limit is Int32.MaxValue and rows split only at line feeds.
                WrapTextData wtdata = WrapText(gr, text, newFont, (wordWrap ? layoutRectangle.Width : Int32.MaxValue), rtl, scaleF);
                if (wtdata == null)
                {
                    return true;
                }
                GraphicsEx.DrawTextLine drawTextLine = drawTextLineDelegate ?? DrawTextLineDefault;
                int lines = wtdata.Lines.Length;
                int lineH = wtdata.LineHeight;
                int height = wtdata.Height;
                int from_line = 0;

                // When the rows are taller than the box, only maxH / lineH whole rows are drawn,
                // at least one; 50 pixels with 16-pixel rows shows 3.
                if (maxH < wtdata.Height)
                {
                    lines = maxH / lineH;
                    if (lines < 1)
                    {
                        lines = 1;
                        canWriteAllText = false;
                    }
                    canWriteAllText = (canWriteAllText && wtdata.Lines.Length <= lines);
                    height = lines * lineH;

                }
                if (!wordWrap && wtdata.Width > layoutRectangle.Width)
                    canWriteAllText = false;
                // Bottom and middle alignment move the start down by the unused height, halved for
                // middle; 48 used pixels in a 50-pixel box move middle text down 1.
                int drawY = layoutRectangle.Y;
                if (vAlignment != VerticalAlignment.Top)
                {
                    int dif = maxH - height;
                    if (vAlignment == VerticalAlignment.Middle)
                    {
                        dif = dif / 2;
                    }
                    drawY += dif;
                }
                int drawX = layoutRectangle.X;
                int align = 0;
                // Rows starting above zero are skipped whole: drawY advances by full row heights
                // and from_line counts them, so drawY -40 with lineH 16 skips 2 rows and starts at
                // -8.
                if (drawY < 0)
                {
                    int increment = (-drawY) / lineH;
                    drawY += (increment * lineH);
                    from_line += increment;
                }
                int bottom_bound = layoutRectangle.Bottom;

                int index = -1;
                int selectedLength = 0;
                for (int i = from_line; i < lines; i++)
                {
                    DrawLineData ln = wtdata.Lines[i];
                    int ddiff = 0;
                    int width;
                    string line;
                    // The last visible row of cut text is taken with its CutLength characters, the
                    // count before moving back to a space, unless that runs past the text. The
                    // stored width is used only when this equals Length, otherwise maxW.
                    if (i == (lines - 1) && !canWriteAllText)
                    {
                        int length = ln.CutLength;
                        if ((ln.Index + length) > text.Length)
                        {
                            length = ln.Length;
                        }
                        line = text.Substring(ln.Index, length);
                        width = length == ln.Length ? ln.Width : maxW;
                        // Characters are removed from the end until the row plus the measured
                        // "..." is narrower than maxW. The dots go after the text, or before it
                        // right-to-left. ellipsisArea then spans from the dots to the box's right
                        // edge, or from the left edge through the dots.
                        if (drawEllipsis && (wordWrap || ln.Width > layoutRectangle.Width))
                        {
                            Size size = MeasureString(gr, "...", newFont);
                            ddiff = size.Width;
                            int max = maxW - ddiff;
                            size = MeasureString(gr, line, newFont);
                            width = size.Width;
                            while (line.Length > 0 && width >= max)
                            {
                                line = line.Remove(line.Length - 1, 1);
                                width = MeasureString(gr, line, newFont).Width;
                            }

                            int dd_align = 0;
                            int areaToNext = rtl ? ddiff : maxW - width;
                            if (hAlignment != HorizontalAlignment.Left)
                            {
                                dd_align = maxW - (width + ddiff);
                                if (hAlignment == HorizontalAlignment.Center)
                                {
                                    dd_align = dd_align / 2;
                                }
                                areaToNext += (rtl ? dd_align : -dd_align);
                            }
                            int ddrawX = drawX + dd_align + (rtl ? 0 : width);
                            drawTextLine(gr, "...", newFont, brush, ddrawX, drawY, ddiff, lineH, 0);
                            ellipsisArea = new Rectangle(rtl ? drawX : ddrawX, drawY, areaToNext, lineH);
                            width += ddiff;
                        }
                    }
                    else
                    {
                        line = text.Substring(ln.Index, ln.Length);
                        width = ln.Width;
                    }
                    // The horizontal offset is the unused width, halved when centered;
                    // right-to-left adds the ellipsis width so the text follows the dots.
                    if (hAlignment != HorizontalAlignment.Left)
                    {
                        align = maxW - width;
                        if (hAlignment == HorizontalAlignment.Center)
                        {
                            align = align / 2;
                        }
                    }
                    if (rtl)
                    {
                        align += ddiff;
                    }
                    bool lineDrawn = false;
                    // A match is highlighted if it starts at index 0, or anywhere when
                    // RestrictSelectedTextToStart is off; a row is split only if the match
                    // overlaps its character range in text.
                    if ((selectedIndex > 0 && !restrictSelectionToStart) || selectedIndex == 0)
                    {
                        selectedLength = selectedText.Length;
                        index = ln.Index;
                        if (selectedIndex + selectedLength > index && selectedIndex < index + line.Length)
                        {
                            // iDif is the match start relative to the row. When positive, the
                            // plain text before the match is drawn first, then a filled highlight
                            // with the selected text, then any remaining text.
                            int iDif = selectedIndex - index;
                            if (iDif > 0)
                            {
                                string dline = line.Substring(0, iDif);
                                drawTextLine(gr, dline, newFont, brush, drawX + align, drawY, width, lineH, ln.Index);
                                Size fontSize = MeasureString(gr, dline, newFont);
                                int size = fontSize.Width;
                                if (iDif + selectedLength < line.Length)
                                {
                                    dline = line.Substring(iDif, selectedLength);
                                    fontSize = MeasureString(gr, dline, newFont);
                                    int selectedTextWidth = fontSize.Width;

                                    gr.FillRectangle(selectedBackBrush, drawX + align + size, drawY, selectedTextWidth, lineH);
                                    drawTextLine(gr, dline, newFont, selectedBrush, drawX + align + size, drawY, width - size, lineH, ln.Index);
                                    size += selectedTextWidth;
                                    dline = line.Substring(iDif + selectedLength, line.Length - (iDif + selectedLength));
                                    drawTextLine(gr, dline, newFont, brush, drawX + align + size, drawY, width - size, lineH, ln.Index);
                                }
                                else
                                {
                                    // The match runs past this row's end, so the highlight reaches
                                    // the row width.
                                    dline = line.Substring(iDif, index + line.Length - selectedIndex);
                                    gr.FillRectangle(selectedBackBrush, drawX + align + size, drawY, width - size, lineH);
                                    drawTextLine(gr, dline, newFont, selectedBrush, drawX + align + size, drawY, width - size, lineH, ln.Index);
                                }
                            }
                            else
                            {
                                // The match began at or before this row's start, so the highlight
                                // starts at the row's left edge and covers up to the match end or
                                // the whole row.
                                string dline = line;
                                if ((iDif + selectedLength) < line.Length)
                                {
                                    dline = line.Substring(0, iDif + selectedLength);
                                }
                                Size fontSize = MeasureString(gr, dline, newFont);
                                int size = fontSize.Width;

                                gr.FillRectangle(selectedBackBrush, drawX + align, drawY, size, lineH);
                                drawTextLine(gr, dline, newFont, selectedBrush, drawX + align, drawY, width, lineH, ln.Index);

                                if (iDif + selectedLength < line.Length)
                                {
                                    dline = line.Substring(selectedLength + iDif, line.Length - (selectedLength + iDif));
                                    drawTextLine(gr, dline, newFont, brush, drawX + align + size, drawY, width - size, lineH, ln.Index);
                                }
                            }
                            lineDrawn = true;
                        }
                    }
                    if (!lineDrawn)
                    {
                        drawTextLine(gr, line, newFont, brush, drawX + align, drawY, width, lineH, ln.Index);
                    }
                    drawY += lineH;
                    ln = null;
                    // Stops once the next row would start below the rectangle.
                    if (drawY > bottom_bound)
                    {
                        break;
                    }
                }
                wtdata = null;
                return canWriteAllText;
            }
            finally
            {
                // Disposes the scaled font, puts back the caller's clip and disposes the clip
                // copies taken here.
                if (disposeNewFont)
                {
                    newFont.Dispose();
                }
                newFont = null;
                if (clip_region != null)
                {
                    gr.Clip = intersect_region;
                    clip_region.Dispose();
                }
                clip_region = null;
                intersect_region.Dispose();
            }
        }

        /// <summary>
        /// Default line drawer: draws at the given point with Graphics.DrawString, ignoring width,
        /// height and text index, which are there for custom delegates.
        /// </summary>
        public static void DrawTextLineDefault(Graphics gr, string line, Font font, Brush brush, int x, int y, int width, int height, int textIndex)
        {
            gr.DrawString(line, font, brush, x, y);
        }

        /// <summary>
        /// The invariant culture keeps matching independent of the current thread's culture.
        /// </summary>
        private static int GetSelectedTextIndex(string text, string selectedText, CompareOptions compareOptions)
        {
            return CultureInfo.InvariantCulture.CompareInfo.IndexOf(text, selectedText, compareOptions);
        }

        /// <summary>
        /// One cached wrap result. TextLength, Text, Font, MaxWidth and RightToLeft identify it
        /// during the cache lookup. Width is the widest line, Height the height of the block, and
        /// LineHeight the row step used when drawing.
        /// </summary>
        public class WrapTextData
        {
            public WrapTextData(int textLength, Font font, int maxWidth, bool rtl)
            {
                TextLength = textLength;
                Font = font;
                RightToLeft = rtl;
                Width = 0;
                MaxWidth = maxWidth;
                Height = 0;
                LineHeight = 0;
                Lines = null;
            }
            public int TextLength;
            public string Text;
            public bool RightToLeft;
            public Font Font;
            public int MaxWidth;
            public int Width;
            public int Height;
            public int LineHeight;
            public DrawLineData[] Lines;
        }
        /// <summary>
        /// A row as a range of the source text plus its pixel width. CutLength starts equal to
        /// Length and holds the count from before the move to a space when a row was broken by
        /// width; DrawAlignedString uses it for the last visible row.
        /// </summary>
        public class DrawLineData
        {
            public int Index;
            public int Length;
            public int Width;
            public int CutLength;
            public DrawLineData(int index, int length, int width)
            {
                Index = index;
                Length = length;
                Width = width;
                CutLength = length;
            }
        }
    }
}
