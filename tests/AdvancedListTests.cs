/*
 * The Renvaren AdvancedList as the program uses it: FHelp's manual rows, a Reload over a CBase
 * command on a fresh database (typed values, ValidateData picking the red templates of
 * FRozliczenia), and CellClick handing over the clicked template cell of the selected row.
 */
using System;
using System.Collections.Generic;
using System.Data;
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

        private static Row RowWithId(AdvancedList list, int id)
        {
            for (int i = 0; i < list.DataRows.Count; i++)
            {
                if ((int)list.DataRows[i]["roz_Id"] == id)
                    return list.DataRows[i];
            }
            return null;
        }

        [Fact]
        public void HelpFillsThreeListsOf9And5And6Rows()
        {
            using (FHelp form = new FHelp())
            {
                AdvancedList[] lists = { Field<AdvancedList>(form, "advMain1"), Field<AdvancedList>(form, "advMain2"), Field<AdvancedList>(form, "advMain3") };
                int[] counts = null;
                Timer timer = new Timer();
                timer.Interval = 300;
                timer.Tick += delegate
                {
                    timer.Stop();
                    counts = new int[] { lists[0].DataRows.Count, lists[1].DataRows.Count, lists[2].DataRows.Count };
                    form.Close();
                };
                timer.Start();
                form.LoadForm();
                timer.Dispose();

                Assert.Equal(new int[] { 9, 5, 6 }, counts);
                Assert.Equal("Pomoc", form.Text);
                Assert.Equal(8, lists[0].DataRows[8][0]);
                Assert.Equal("Pokaż pomoc.", lists[0].DataRows[8][1]);
                Assert.Equal("Wybiera wskazaną pozycję.", lists[1].DataRows[0][1]);
                Assert.Equal(5, lists[2].DataRows[5][0]);
                Assert.Equal("Zakończona praca.", lists[2].DataRows[5][1]);
                foreach (AdvancedList list in lists)
                {
                    Assert.Null(list.SelectedRow);
                    Assert.Equal(-1, list.ActiveRowIndex);
                    Assert.Equal(0, list.DataRows[0].CurrentTemplateIndex);
                }
            }
        }

        [Fact]
        public void ReloadReadsTypedValuesOnceAndLeavesTheConnectionOpen()
        {
            CreateDatabase();
            AdvancedList list = new AdvancedList();
            List<Row> validated = new List<Row>();
            list.ValidateData += delegate(object sender, ValidateDataArgs e) { validated.Add(e.DataRow); };
            System.Data.SqlServerCe.SqlCeCommand command = CBase.GetCommand(
                "SELECT roz_Id,roz_NrDok,roz_Kwota,roz_DataTerm,roz_Typ FROM roz_Rozliczenia ORDER BY roz_Id");
            list.DbConnector.Command = command;
            list.Reload();
            command.Dispose();

            Assert.Equal(4, list.DataRows.Count);
            Assert.Equal(4, validated.Count);
            Assert.Same(list.DataRows[0], validated[0]);
            Row row = list.DataRows[1];
            Assert.IsType<int>(row["roz_Id"]);
            Assert.Equal(2, row[0]);
            Assert.Equal("KP/2/2099", (string)row["ROZ_NRDOK"]);
            Assert.Equal(50m, (decimal)row["roz_Kwota"]);
            Assert.Equal(new DateTime(2099, 2, 1), (DateTime)row["roz_DataTerm"]);
            Assert.Equal(1, (int)row["roz_Typ"]);
            Assert.Throws<ArgumentException>(delegate { object o = row["no_Such_Column"]; });
            Assert.Equal(ConnectionState.Open, CBase.cnn.State);

            row["roz_Typ"] = 0;
            Assert.Equal(0, row[4]);
            list.Dispose();
            list.Dispose();
        }

        [Fact]
        public void SettlementsReloadWithTypedValuesAndRedOverdueTemplates()
        {
            CreateDatabase();
            using (FRozliczenia form = OpenRozliczenia())
            {
                AdvancedList list = Field<AdvancedList>(form, "advMain");

                Assert.Equal(2, list.DataRows.Count);
                Row overdue = RowWithId(list, 1);
                Row due = RowWithId(list, 2);
                Assert.Equal("FV/1/2020", (string)overdue["roz_NrDok"]);
                Assert.Equal("ID1", (string)overdue["roz_NrId"]);
                Assert.Equal(100m, (decimal)overdue["roz_Kwota"]);
                Assert.Equal(70m, (decimal)overdue["roz_Rozl"]);
                Assert.Equal(new DateTime(2020, 1, 15), (DateTime)overdue["roz_DataTerm"]);
                Assert.True((int)overdue["roz_Po"] < 0);
                Assert.Equal(-50m, (decimal)due["roz_Rozl"]);
                Assert.True((int)due["roz_Po"] > 0);

                // ValidateData: overdue rows get the red clones at 4 and 5, the others 0 and 1
                Assert.Equal(4, overdue.TemplateIndex);
                Assert.Equal(5, overdue.SelectedTemplateIndex);
                Assert.Equal(0, due.TemplateIndex);
                Assert.Equal(1, due.SelectedTemplateIndex);
                Assert.Equal(System.Drawing.Color.Red, list.Templates[5].ForeColor);
                Assert.Equal("cell_Roz", list.Templates[5].CellTemplates[9].Name);
                Assert.NotSame(list.Templates[1].CellTemplates[9], list.Templates[5].CellTemplates[9]);

                Assert.Equal("KOD1", ((Row)list.HeaderRow)[0]);
                Assert.Equal("Klient Pierwszy", ((Row)list.HeaderRow)[1]);
                Assert.Equal(70m, list.FooterRow[0]);
                Assert.Null(list.SelectedRow);
                Assert.Equal(ConnectionState.Open, CBase.cnn.State);
            }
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
