/*
 * The Renvaren DetailView as the program uses it: CRenvaren's combo and check box helpers on
 * items set up the way the designer does, and the settings' numbering tab (FOptions), where a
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
        public void ComboIndexGoesThroughCRenvarenAndFallsBackToTheFirstEntry()
        {
            using (DetailView view = new DetailView())
            {
                // as in FKlienciAdd's designer: added first, SelectedIndex before the entries, then Text
                ItemComboBox combo = new ItemComboBox();
                view.Items.Add(combo);
                combo.DropDownStyle = RenvarenComboBoxStyle.DropDownList;
                combo.Label = "Płatność:";
                combo.Name = "knt_TypPlat";
                combo.SelectedIndex = 1;
                combo.StringData = new string[] { "Gotówka", "Przelew", "Karta" };
                combo.Text = "Przelew";
                Item item = view.Items["knt_TypPlat"];

                Assert.Same(combo, item);
                Assert.Equal(1, CRenvaren.GetSelectedIndex(item));
                Assert.Equal("Przelew", item.Text);

                CRenvaren.SetSelectedIndex(item, 2);
                Assert.Equal(2, CRenvaren.GetSelectedIndex(item));
                Assert.Equal("Karta", item.Text);
                Assert.Equal(2, ((ComboBox)Editor(item)).SelectedIndex);

                // a stored index the list does not have: SetSelectedIndex falls back to 0
                CRenvaren.SetSelectedIndex(item, 7);
                Assert.Equal(0, CRenvaren.GetSelectedIndex(item));
                Assert.Equal("Gotówka", item.Text);

                // ClearContents keeps the list; the caller sets the index again (FWizytyAdd.DocumentClear)
                view.ClearContents();
                Assert.Equal(-1, CRenvaren.GetSelectedIndex(item));
                Assert.Equal(3, combo.Items.Length);
                CRenvaren.SetSelectedIndex(item, 1);
                Assert.Equal("Przelew", item.Text);
            }
        }

        [Fact]
        public void CheckBoxValueGoesThroughGetIntFromBool()
        {
            using (DetailView view = new DetailView())
            {
                ItemCheckBox check = new ItemCheckBox();
                view.Items.Add(check);
                check.Checked = true;
                check.Label = "Kontroluj stan magazynowy:";
                check.Name = "chkTwrKontrola";
                check.QuickChange = true;
                check.ThreeState = false;
                List<string> changed = new List<string>();
                view.ItemChanged += delegate(object sender, ItemEventArgs e) { changed.Add(e.item.Name); };
                Item item = view.Items["chkTwrKontrola"];

                Assert.Equal(1, CRenvaren.GetIntFromBool(item));
                item.Value = CRenvaren.GetBoolFromInt(0);
                Assert.Equal(0, CRenvaren.GetIntFromBool(item));
                Assert.False(((CheckBox)Editor(item)).Checked);
                Assert.Empty(changed);

                // the user ticks the box: the value follows and ItemChanged names the item
                ((CheckBox)Editor(item)).Checked = true;
                Assert.Equal(1, CRenvaren.GetIntFromBool(item));
                Assert.Equal(new string[] { "chkTwrKontrola" }, changed.ToArray());

                view.ClearContents();
                Assert.Equal(0, CRenvaren.GetIntFromBool(item));
            }
        }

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
