/*
 * Drop-down list filled from a two-column query (value, shown text). The first entry stands for
 * "all values", so the rows of the query start at index 1 and a selected index above 0 means a
 * chosen value, whose shown text is Text.
 */
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace Pocket_Seller
{
    public class UComboBox : ComboBox
    {
        public string Sql { get; set; }

        public UComboBox()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        /// <summary>
        /// Fills the list again from Sql and selects the "all" entry.
        /// </summary>
        public void Populate()
        {
            BeginUpdate();
            Items.Clear();
            Items.Add("Wszystkie");

            SqlCeDataReader reader = CBase.GetReader(Sql);
            while (reader.Read())
            {
                Items.Add(reader[1].ToString());
            }
            reader.Close();

            EndUpdate();
            SelectedIndex = 0;
        }
    }
}
