/*
 * The smaller Renvaren parts as the program uses them: UKeyboardNum handing a released key's text
 * to its subscriber; the drawing helpers' text wrap cache (which lists' wrapped text cells measure
 * through) and their arc/pie polygon.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using Renvaren.Controls.Keyboard;
using Xunit;
using static Pocket_Seller.Tests.TestSupport;

namespace Pocket_Seller.Tests
{
    public class RenvarenPartsTests
    {
        [Fact]
        public void NumericKeyPadHandsTheReleasedKeyTextToItsHandler()
        {
            using (UKeyboardNum pad = new UKeyboardNum())
            {
                CustomKeyboard keyboard = (CustomKeyboard)pad.Controls[0];
                List<string> texts = new List<string>();
                object from = null;
                pad.OnKeyboardKeyUp += (sender, e) => { texts.Add(e.Key.Text); from = sender; Assert.False(e.Handled); };

                Mouse(keyboard, "OnMouseDown", 100, 8);   // "5" spans x 95..110
                Mouse(keyboard, "OnMouseUp", 100, 8);
                Mouse(keyboard, "OnMouseDown", 190, 8);   // "C"
                Mouse(keyboard, "OnMouseUp", 190, 8);
                Mouse(keyboard, "OnMouseDown", 40, 8);    // pressed on "1", released on "2": nothing
                Mouse(keyboard, "OnMouseUp", 58, 8);

                Assert.Equal(new[] { "5", "C" }, texts.ToArray());
                Assert.Same(keyboard, from);
            }
        }

        static MethodInfo Drawing(string helper, string method)
        {
            return typeof(CustomKeyboard).Assembly.GetType("Renvaren.Drawing.Imaging." + helper).GetMethod(method);
        }

        [Fact]
        public void WrapCacheTellsApartLongTextsOfOneLengthAndSampledKey()
        {
            string one = new string('a', 100);
            string two = one.Remove(50, 1).Insert(50, "\n");   // index 50: not one of the characters the key samples
            using (Bitmap bmp = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(bmp))
            using (Font font = new Font(FontFamily.GenericSansSerif, 8))
            {
                MethodInfo wrap = Drawing("DrawTextHelper", "WrapText");
                Func<string, Array> lines = text => (Array)wrap.ReturnType.GetField("Lines").GetValue(wrap.Invoke(null, new object[] { g, text, font, int.MaxValue, false, null }));
                Assert.Equal(1, lines(one).Length);
                Assert.Equal(2, lines(two).Length);
            }
        }

        [Fact]
        public void ClosedArcFillWithNegativeSweepAcrossQuadrantsDraws()
        {
            using (Bitmap bmp = new Bitmap(40, 40))
            using (Graphics g = Graphics.FromImage(bmp))
            using (Brush brush = new SolidBrush(Color.Black))
            {
                // From the left quadrant back to the right one: the closing points fit the polygon.
                Assert.Null(Record.Exception(() => Drawing("DrawHelper", "DrawArcPie").Invoke(null, new object[] { g, brush, null, 0f, 0f, 40f, 40f, 180f, -180f, false, true })));
            }
        }
    }
}
