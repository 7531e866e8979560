/*
 * The Renvaren DetailView as the program uses it: the settings' numbering tab (FOptions), where a
 * pick in a "- wybierz -" combo raises ItemChanged once and the handler builds the number mask.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renvaren.Controls.DetailView;
using Xunit;
using static Pocket_Seller.Tests.TestSupport;

namespace Pocket_Seller.Tests
{
    public class DetailViewTests
    {
        [Fact]
        public void NumberingTabBuildsTheMaskFromThePicks()
        {
            using (FOptions form = new FOptions())
            {
                form.LoadForm();
                Application.DoEvents();
                DetailView numbers = Field<DetailView>(form, "detailNumbers");
                List<string> changed = new List<string>();
                numbers.ItemChanged += delegate(object sender, ItemEventArgs e) { changed.Add(e.item.Name); };
                ComboBox sel1 = (ComboBox)Editor(numbers.Items["numNRSel1"]);
                ComboBox sel2 = (ComboBox)Editor(numbers.Items["numNRSel2"]);
                ComboBox sel3 = (ComboBox)Editor(numbers.Items["numNRSel3"]);
                DateTime today = DateTime.Today;

                Assert.Equal("/", numbers.Items["numNRMaska"].Text);
                Assert.Equal("- wybierz -", sel1.Text);

                // "ROK/RRRR" in the first combo: its mask field gets RRRR, the combo goes back to "- wybierz -"
                sel1.SelectedIndex = 2;
                Assert.Equal(new string[] { "numNRSel1" }, changed.ToArray());
                Assert.Equal("RRRR", numbers.Items["numNRMaska1"].Text);
                Assert.Equal("RRRR", numbers.Items["numFVMaska"].Text);
                Assert.Equal(string.Format("{0:0000}", today.Year), numbers.Items["numNRSample"].Text);
                Assert.Equal(0, CRenvaren.GetSelectedIndex(numbers.Items["numNRSel1"]));
                Assert.Equal(0, sel1.SelectedIndex);

                // "NUMER" in the second, then the separator "\" and "MIESIĄC/MM" in the third
                sel2.SelectedIndex = 1;
                Assert.Equal("RRRR/NN", numbers.Items["numFVMaska"].Text);
                ((ComboBox)Editor(numbers.Items["numNRMaska"])).SelectedIndex = 1;
                Assert.Equal("\\", numbers.Items["numNRMaska"].Text);
                sel3.SelectedIndex = 4;
                Assert.Equal(new string[] { "numNRSel1", "numNRSel2", "numNRMaska", "numNRSel3" }, changed.ToArray());
                Assert.Equal("MM", numbers.Items["numNRMaska3"].Text);
                Assert.Equal("RRRR\\NN\\MM", numbers.Items["numFVMaska"].Text);
                Assert.Equal(string.Format("{0:0000}\\1\\{1:00}", today.Year, today.Month), numbers.Items["numNRSample"].Text);
            }
        }
    }
}
