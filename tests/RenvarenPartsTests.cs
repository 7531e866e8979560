/*
 * The smaller Renvaren parts as the program uses them: CZip packing sync's XML into a ZIP and
 * unpacking it again, UKeyboardNum handing a released key's text to its subscriber, and FPodpis's
 * way of keeping a signature: the InkBox saved to JPEG bytes and loaded back from them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Renvaren.Controls.Keyboard;
using Renvaren.Controls.OutlookControls;
using Xunit;
using static Pocket_Seller.Tests.TestSupport;

namespace Pocket_Seller.Tests
{
    public class RenvarenPartsTests : IDisposable
    {
        private readonly string dir = TempDir("renvaren-tests-");

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        [Fact]
        public void QuickZipThenQuickUnZipGivesBackTheXml()
        {
            string xmlName = "PH1_20240501120000.XML";
            string xml = Path.Combine(dir, xmlName);
            string content = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<Baza><dok_Dokumenty><dok_Id>1</dok_Id><dok_Opis>Zażółć gęślą jaźń</dok_Opis></dok_Dokumenty></Baza>";
            File.WriteAllText(xml, content);
            string zip = Path.ChangeExtension(xml, ".ZIP");

            // The send path: zip the XML, then delete it.
            CZip.QuickZip(zip, xml, null);
            File.Delete(xml);
            byte[] head = File.ReadAllBytes(zip).Take(4).ToArray();
            Assert.Equal(new byte[] { 0x50, 0x4B, 0x03, 0x04 }, head);

            // The receive path: unpack over an older copy of the same file.
            string target = Path.Combine(dir, "app");
            Directory.CreateDirectory(target);
            File.WriteAllText(Path.Combine(target, xmlName), "old");
            List<string> names = new List<string>();
            List<int> percents = new List<int>();
            CZip.QuickUnZip(zip, target, (sender, name, percent) => { names.Add(name); percents.Add(percent); });

            Assert.Equal(new[] { xmlName }, Directory.GetFileSystemEntries(target).Select(Path.GetFileName).ToArray());
            Assert.Equal(content, File.ReadAllText(Path.Combine(target, xmlName)));
            Assert.Equal(new[] { xmlName }, names.ToArray());
            Assert.All(percents, p => Assert.InRange(p, 0, 100));
            Assert.Equal(100, percents.Last());
        }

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

        /// <summary>
        /// The signature pad as FPodpis sets it up.
        /// </summary>
        private static InkBox NewInkBox()
        {
            InkBox ink = new InkBox();
            ink.BackColor = Color.White;
            ink.BorderStyle = BorderStyle.FixedSingle;
            ink.ForeColor = Color.Black;
            ink.Size = new Size(240, 219);
            return ink;
        }

        private static Bitmap Saved(InkBox ink)
        {
            MemoryStream stream = new MemoryStream();
            ink.Save(stream, InkBox.BitmapType.JPG, false);
            return new Bitmap(new MemoryStream(stream.ToArray()));
        }

        private static float DarkestNear(Bitmap picture, int x, int y)
        {
            float darkest = 1f;
            for (int dy = -2; dy <= 2; dy++)
                darkest = Math.Min(darkest, picture.GetPixel(x, y + dy).GetBrightness());
            return darkest;
        }

        [Fact]
        public void SignatureSurvivesSaveToBytesAndLoad()
        {
            byte[] stored;
            using (InkBox ink = NewInkBox())
            {
                Assert.True(ink.IsEmpty);
                Mouse(ink, "OnMouseDown", 20, 100);
                Mouse(ink, "OnMouseMove", 220, 100);
                Mouse(ink, "OnMouseUp", 220, 100);
                Assert.False(ink.IsEmpty);
                MemoryStream stream = new MemoryStream();
                ink.Save(stream, InkBox.BitmapType.JPG, false);
                stored = stream.ToArray();
            }
            Assert.Equal(new byte[] { 0xFF, 0xD8 }, stored.Take(2).ToArray());

            using (InkBox ink = NewInkBox())
            {
                // FPodpis.Populate: clear, then load the stored bytes.
                ink.Clear();
                ink.Load(new MemoryStream(stored), InkBox.BitmapType.JPG, false);
                using (Bitmap picture = Saved(ink))
                {
                    Assert.Equal(new Size(240, 219), picture.Size);
                    Assert.True(DarkestNear(picture, 120, 100) < 0.5f);
                    Assert.True(picture.GetPixel(120, 40).GetBrightness() > 0.9f);
                }

                ink.Clear();
                Assert.True(ink.IsEmpty);
                using (Bitmap picture = Saved(ink))
                    Assert.True(DarkestNear(picture, 120, 100) > 0.9f);
            }
        }
    }
}
