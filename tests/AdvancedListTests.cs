/*
 * The Renvaren AdvancedList as the program uses it: in FRozliczenia on a fresh database, CellClick
 * handing over the clicked template cell of the selected row.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Renvaren.Controls.AdvancedList;
using Xunit;
using static Pocket_Seller.Tests.TestSupport;

namespace Pocket_Seller.Tests
{
    public class AdvancedListTests : IDisposable
    {
        private readonly string dir = TempDir("alist-tests-");
        private readonly string appFile = COptions.AppFile;

        public void Dispose()
        {
            CBase.Close();
            COptions.AppFile = appFile;
            Directory.Delete(dir, true);
        }

        private static void Click(Control control, int x, int y, MouseButtons button)
        {
            Mouse(control, "OnMouseDown", x, y, button);
            Mouse(control, "OnMouseUp", x, y, button);
        }

        /// <summary>
        /// A new database with customer K1 and four settlements: 1 is overdue, 2 is due in 2099,
        /// 3 is paid and 4 belongs to another customer, so FRozliczenia lists 1 and 2.
        /// </summary>
        private void CreateDatabase()
        {
            NewDatabase(dir);
            CBase.ExecuteSql("INSERT INTO knt_Kontrahenci (knt_Id,knt_Kod,knt_Nazwa) VALUES ('K1','KOD1','Klient Pierwszy')");
            string insert = "INSERT INTO roz_Rozliczenia (roz_Id,roz_KntId,roz_NrId,roz_NrDok,roz_DataWyst,roz_DataTerm,roz_Kwota,roz_Zaplata,roz_Typ) VALUES ";
            CBase.ExecuteSql(insert + "(1,'K1','ID1','FV/1/2020','2020-01-01 00:00:00','2020-01-15 00:00:00',100.00,30.00,0)");
            CBase.ExecuteSql(insert + "(2,'K1','ID2','KP/2/2099','2099-01-01 00:00:00','2099-02-01 00:00:00',50.00,0,1)");
            CBase.ExecuteSql(insert + "(3,'K1','ID3','FV/3/2020','2020-01-01 00:00:00','2020-01-15 00:00:00',10.00,10.00,0)");
            CBase.ExecuteSql(insert + "(4,'K2','ID4','FV/4/2020','2020-01-01 00:00:00','2020-01-15 00:00:00',20.00,0,0)");
        }

        private static FRozliczenia OpenRozliczenia()
        {
            COptions.RozTermRed = 1;
            FRozliczenia form = new FRozliczenia();
            form.LoadForm("K1");
            Application.DoEvents();
            return form;
        }

        [Fact]
        public void CellClickOnTheSelectedRowHandsOverTheClickedTemplateCell()
        {
            CreateDatabase();
            using (FRozliczenia form = OpenRozliczenia())
            {
                AdvancedList list = Field<AdvancedList>(form, "advMain");
                List<CellEventArgs> clicks = new List<CellEventArgs>();
                list.CellClick += delegate(object sender, CellEventArgs e) { clicks.Add(e); };
                Row first = list.DataRows[0];
                // below the 1-px frame and the 32-px header row
                int top = 1 + list.Templates[2].Height;

                // The first tap selects the row; it is released over roz_NrDok (cell 3 at 16,0)
                // of the row's selected template, with the form's own handler also running.
                Click(list, 40, top + 5, MouseButtons.Left);
                Assert.Same(first, list.SelectedRow);
                Assert.Equal(0, list.ActiveRowIndex);
                int selected = first.CurrentTemplateIndex;
                Assert.Equal(first.SelectedTemplateIndex, selected);
                Assert.Single(clicks);
                Assert.Same(list.Templates[selected].CellTemplates[3], clicks[0].Cell);
                Assert.Same(first, clicks[0].DataRow);

                // The button cell_Roz (cell 9 at 2,48) exists only in the expanded row. The form's
                // handler would ask a question there, so only ours listens.
                typeof(AdvancedList).GetField("CellClick", Hidden).SetValue(list, null);
                list.CellClick += delegate(object sender, CellEventArgs e) { clicks.Add(e); };
                Click(list, 1 + 2 + 8, top + 48 + 8, MouseButtons.Left);
                Assert.Equal(2, clicks.Count);
                Assert.Same(list.Templates[selected].CellTemplates[9], clicks[1].Cell);
                Assert.Equal("cell_Roz", clicks[1].Cell.Name);
                Assert.Same(first, clicks[1].DataRow);

                // The right button selects the next row (for the context menu) without a CellClick.
                Click(list, 40, top + list.Templates[selected].Height + 5, MouseButtons.Right);
                Assert.Same(list.DataRows[1], list.SelectedRow);
                Assert.Equal(2, clicks.Count);
            }
        }
    }
}
