/*
 * The smaller Renvaren parts as the program uses them: UKeyboardNum handing a released key's text
 * to its subscriber.
 */
using System.Collections.Generic;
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
    }
}
