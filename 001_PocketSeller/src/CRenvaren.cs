/*
 * Static helpers that read and set a combo box item's selected index, falling back to 0 when that
 * access throws, and convert between an item's bool value and 0 or 1.
 */
using Renvaren.Controls.DetailView;
using Renvaren.SmartGrid;
namespace Pocket_Seller
{
    class CRenvaren
    {
        public static void SetSelectedIndex(Item combo, int index)
        {
            ItemComboBox combo_ = (ItemComboBox)combo;
            // If the setter throws, the first entry is selected instead.
            try { combo_.SelectedIndex = index; }
            catch { combo_.SelectedIndex = 0; }
        }
        public static int GetSelectedIndex(Item combo)
        {
            int i_ = 0;
            ItemComboBox combo_ = (ItemComboBox)combo;
            try
            { i_ = combo_.SelectedIndex; }
            catch
            { }
            // Stays 0 when reading the index throws.
            return i_;
        }
        public static int GetIntFromBool(Item itm)
        {
            int i_ = 0;
            // Value must hold a boxed bool, or the unboxing cast throws.
            if ((bool)itm.Value)
                i_ = 1;
            return i_;
        }
        public static bool GetBoolFromInt(int i)
        {
            bool ok_ = false;
            // Any nonzero value, such as -1 or 2, gives true.
            if (i != 0)
                ok_ = true;
            return ok_;
        }
    }
}
