/*
 * Lists one customer's comments from knk_KntKomentarze in a Renvaren AdvancedList and lets the user
 * add, edit or delete them. LoadForm must be called first: it stores the customer id, loads the
 * rows and shows the form. Adding and editing go through CForms.ShowKlienciKomAdd, with the
 * customer id for a new comment or the comment id for an existing one. Deleting asks for
 * confirmation, deletes by id and reloads the list. Edit and delete can be reached by
 * double-click, the context menu, or the info and delete cells of the selected row.
 */
using System;
using System.Drawing;
using System.Data.SqlServerCe;
using System.Threading;
using System.Windows.Forms;
using System.ComponentModel;
using Renvaren.Controls.AdvancedList;

namespace Pocket_Seller
{
    public class FKlienciKom : System.Windows.Forms.Form
    {
        #region Kod wygenerowany przez projektanta

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList imageToolbar;
        private System.Windows.Forms.ToolBar toolBarMain;
        private System.Windows.Forms.ToolBarButton toolCancel;
        private System.Windows.Forms.ToolBarButton toolSep1;
        private System.Windows.Forms.ToolBarButton toolAdd;
        private Renvaren.Controls.AdvancedList.AdvancedList advMain;
        private System.Windows.Forms.Label labelInfo;
        private System.Windows.Forms.ImageList imageStatus;
        private System.Windows.Forms.ContextMenu contextMain;
        private System.Windows.Forms.MenuItem menuEdit;
        private System.Windows.Forms.MenuItem menuDelete;
        private System.Windows.Forms.ImageList imageToolbar32;
        private System.Windows.Forms.ImageList imageButtons;
        private Renvaren.Controls.AdvancedList.RowTemplate rowTemplate1;
        private Renvaren.Controls.AdvancedList.RowTemplate rowTemplate2;
        private Renvaren.Controls.AdvancedList.TextCell textCell1;
        private Renvaren.Controls.AdvancedList.ImageCell imageCell1;
        private Renvaren.Controls.AdvancedList.TextCell textCell2;
        private Renvaren.Controls.AdvancedList.TextCell textCell3;
        private Renvaren.Controls.AdvancedList.TextCell textCell4;
        private Renvaren.Controls.AdvancedList.ImageCell imageCell2;
        private Renvaren.Controls.AdvancedList.TextCell textCell5;
        private Renvaren.Controls.AdvancedList.TextCell textCell6;
        private Renvaren.Controls.AdvancedList.ImageCell imageCell3;
        private Renvaren.Controls.AdvancedList.ImageCell imageCell4;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FKlienciKom));
            this.rowTemplate1 = new Renvaren.Controls.AdvancedList.RowTemplate();
            this.rowTemplate2 = new Renvaren.Controls.AdvancedList.RowTemplate();
            this.textCell1 = new Renvaren.Controls.AdvancedList.TextCell();
            this.imageCell1 = new Renvaren.Controls.AdvancedList.ImageCell();
            this.textCell2 = new Renvaren.Controls.AdvancedList.TextCell();
            this.textCell3 = new Renvaren.Controls.AdvancedList.TextCell();
            this.textCell4 = new Renvaren.Controls.AdvancedList.TextCell();
            this.imageCell2 = new Renvaren.Controls.AdvancedList.ImageCell();
            this.textCell5 = new Renvaren.Controls.AdvancedList.TextCell();
            this.textCell6 = new Renvaren.Controls.AdvancedList.TextCell();
            this.imageCell3 = new Renvaren.Controls.AdvancedList.ImageCell();
            this.imageCell4 = new Renvaren.Controls.AdvancedList.ImageCell();
            this.imageStatus = new System.Windows.Forms.ImageList();
            this.imageToolbar = new System.Windows.Forms.ImageList();
            this.toolBarMain = new System.Windows.Forms.ToolBar();
            this.toolCancel = new System.Windows.Forms.ToolBarButton();
            this.toolSep1 = new System.Windows.Forms.ToolBarButton();
            this.toolAdd = new System.Windows.Forms.ToolBarButton();
            this.advMain = new Renvaren.Controls.AdvancedList.AdvancedList();
            this.contextMain = new System.Windows.Forms.ContextMenu();
            this.menuEdit = new System.Windows.Forms.MenuItem();
            this.menuDelete = new System.Windows.Forms.MenuItem();
            this.labelInfo = new System.Windows.Forms.Label();
            this.imageToolbar32 = new System.Windows.Forms.ImageList();
            this.imageButtons = new System.Windows.Forms.ImageList();
            this.SuspendLayout();
            // 
            // rowTemplate1
            // 
            this.rowTemplate1.CellTemplates.Add(this.textCell1);
            this.rowTemplate1.CellTemplates.Add(this.imageCell1);
            this.rowTemplate1.CellTemplates.Add(this.textCell2);
            this.rowTemplate1.CellTemplates.Add(this.textCell3);
            this.rowTemplate1.Height = 32;
            this.rowTemplate1.Name = "rowTemplate1";
            this.textCell1.CellSource.ColumnName = "knk_Id";
            this.textCell1.Location = new System.Drawing.Point(0, 0);
            this.textCell1.Name = "knk_Id";
            this.textCell1.Size = new System.Drawing.Size(0, 0);
            this.imageCell1.AutoTransparent = true;
            this.imageCell1.CellSource.ColumnName = "knk_Sync";
            this.imageCell1.ImageList = this.imageStatus;
            this.imageCell1.Location = new System.Drawing.Point(0, 0);
            this.imageCell1.Name = "knk_Sync";
            this.imageCell1.Size = new System.Drawing.Size(16, 16);
            this.textCell2.CellSource.ColumnName = "knk_Data";
            this.textCell2.FormatString = "{0:dd-MM-yyyy HH:mm}";
            this.textCell2.Location = new System.Drawing.Point(18, 0);
            this.textCell2.Name = "knk_Data";
            this.textCell2.Size = new System.Drawing.Size(-1, 16);
            this.textCell3.CellSource.ColumnName = "knk_Komentarz";
            this.textCell3.Location = new System.Drawing.Point(0, 16);
            this.textCell3.Name = "knk_Komentarz";
            this.textCell3.Size = new System.Drawing.Size(-1, 16);
            // 
            // rowTemplate2
            // 
            this.rowTemplate2.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            this.rowTemplate2.CellTemplates.Add(this.textCell4);
            this.rowTemplate2.CellTemplates.Add(this.imageCell2);
            this.rowTemplate2.CellTemplates.Add(this.textCell5);
            this.rowTemplate2.CellTemplates.Add(this.textCell6);
            this.rowTemplate2.CellTemplates.Add(this.imageCell3);
            this.rowTemplate2.CellTemplates.Add(this.imageCell4);
            this.rowTemplate2.Height = 32;
            this.rowTemplate2.Name = "rowTemplate2";
            this.textCell4.CellSource.ColumnName = "knk_Id";
            this.textCell4.Location = new System.Drawing.Point(0, 0);
            this.textCell4.Name = "knk_Id";
            this.textCell4.Size = new System.Drawing.Size(0, 0);
            this.imageCell2.AutoTransparent = true;
            this.imageCell2.CellSource.ColumnName = "knk_Sync";
            this.imageCell2.ImageList = this.imageStatus;
            this.imageCell2.Location = new System.Drawing.Point(0, 0);
            this.imageCell2.Name = "knk_Sync";
            this.imageCell2.Size = new System.Drawing.Size(16, 16);
            this.textCell5.CellSource.ColumnName = "knk_Data";
            this.textCell5.FormatString = "{0:dd-MM-yyyy HH:mm}";
            this.textCell5.Location = new System.Drawing.Point(18, 0);
            this.textCell5.Name = "knk_Data";
            this.textCell5.Size = new System.Drawing.Size(-1, 16);
            this.textCell6.CellSource.ColumnName = "knk_Komentarz";
            this.textCell6.Location = new System.Drawing.Point(38, 16);
            this.textCell6.Name = "knk_Komentarz";
            this.textCell6.Size = new System.Drawing.Size(-1, 16);
            this.imageCell3.AutoResize = true;
            this.imageCell3.CellSource.ConstantData = "0";
            this.imageCell3.ImageIndex = 0;
            this.imageCell3.ImageList = this.imageButtons;
            this.imageCell3.Location = new System.Drawing.Point(2, 16);
            this.imageCell3.Name = "cell_Info";
            this.imageCell3.Size = new System.Drawing.Size(16, 16);
            this.imageCell4.AutoResize = true;
            this.imageCell4.CellSource.ConstantData = "1";
            this.imageCell4.ImageIndex = 1;
            this.imageCell4.ImageList = this.imageButtons;
            this.imageCell4.Location = new System.Drawing.Point(20, 16);
            this.imageCell4.Name = "cell_Delete";
            this.imageCell4.Size = new System.Drawing.Size(16, 16);
            // 
            // imageStatus
            // 
            this.imageStatus.Images.Clear();
            this.imageStatus.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource"))));
            this.imageStatus.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource1"))));
            this.imageStatus.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource2"))));
            // 
            // imageToolbar
            // 
            this.imageToolbar.Images.Clear();
            this.imageToolbar.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource3"))));
            this.imageToolbar.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource4"))));
            // 
            // toolBarMain
            // 
            this.toolBarMain.Buttons.Add(this.toolCancel);
            this.toolBarMain.Buttons.Add(this.toolSep1);
            this.toolBarMain.Buttons.Add(this.toolAdd);
            this.toolBarMain.ImageList = this.imageToolbar;
            this.toolBarMain.Name = "toolBarMain";
            this.toolBarMain.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarMain_ButtonClick);
            // 
            // toolCancel
            // 
            this.toolCancel.ImageIndex = 0;
            // 
            // toolSep1
            // 
            this.toolSep1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // toolAdd
            // 
            this.toolAdd.ImageIndex = 1;
            // 
            // advMain
            // 
            this.advMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.advMain.ContextMenu = this.contextMain;
            this.advMain.DataRows.Clear();
            this.advMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advMain.Location = new System.Drawing.Point(0, 16);
            this.advMain.Name = "advMain";
            this.advMain.SelectedTemplateIndex = 1;
            this.advMain.Size = new System.Drawing.Size(240, 252);
            this.advMain.TabIndex = 2;
            this.advMain.Templates.Add(this.rowTemplate1);
            this.advMain.Templates.Add(this.rowTemplate2);
            this.advMain.TouchScrolling = true;
            this.advMain.DoubleClick += new System.EventHandler(this.advMain_DoubleClick);
            this.advMain.CellClick += new Renvaren.Controls.AdvancedList.CellEventHandler(this.advMain_CellClick);
            // 
            // contextMain
            // 
            this.contextMain.MenuItems.Add(this.menuEdit);
            this.contextMain.MenuItems.Add(this.menuDelete);
            // 
            // menuEdit
            // 
            this.menuEdit.Text = "Edytuj";
            this.menuEdit.Click += new System.EventHandler(this.menuEdit_Click);
            // 
            // menuDelete
            // 
            this.menuDelete.Text = "Usuń";
            this.menuDelete.Click += new System.EventHandler(this.menuDelete_Click);
            // 
            // labelInfo
            // 
            this.labelInfo.BackColor = System.Drawing.SystemColors.Control;
            this.labelInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelInfo.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelInfo.Location = new System.Drawing.Point(0, 0);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(240, 16);
            this.labelInfo.Text = "Komentarze klienta";
            // 
            // imageToolbar32
            // 
            this.imageToolbar32.ImageSize = new System.Drawing.Size(32, 32);
            this.imageToolbar32.Images.Clear();
            this.imageToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource5"))));
            this.imageToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource6"))));
            // 
            // imageButtons
            // 
            this.imageButtons.Images.Clear();
            this.imageButtons.Images.Add(((System.Drawing.Image)(resources.GetObject("resource7"))));
            this.imageButtons.Images.Add(((System.Drawing.Image)(resources.GetObject("resource8"))));
            // 
            // FKlienciKom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.advMain);
            this.Controls.Add(this.labelInfo);
            this.Controls.Add(this.toolBarMain);
            this.Name = "FKlienciKom";
            this.Text = "Ładowanie...";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FKlienciKom_Closing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FKlienciKom_KeyDown);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Customer whose comments are listed; empty until LoadForm sets it.
        /// </summary>
        private string kntId = "";
        private int kntKto = 1;

        public FKlienciKom()
        {
            InitializeComponent();
        }

        public void LoadForm(string KntId)
        {
            Cursor.Current = Cursors.WaitCursor;
            SetResolution();

            this.Text = "Komentarze";

            kntId = KntId;

            Populate();
            Show();

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// On scaled screens (AppScale above 1) the toolbar switches to 32-pixel icons; both lists
        /// hold their icons in the same order, so the button image indices stay valid.
        /// </summary>
        private void SetResolution()
        {
            if (COptions.AppScale > 1)
            {
                toolBarMain.ImageList = imageToolbar32;
            }
        }

        /// <summary>
        /// The customer id is quote-escaped for the SQL literal; column 0 of every loaded row is
        /// knk_Id, which Edit and Delete read.
        /// </summary>
        public void Populate()
        {
            advMain.DbConnector.Command = CBase.GetCommand(String.Format(
                @"SELECT knk_Id,knk_Sync,knk_Data,knk_Komentarz FROM knk_KntKomentarze WHERE knk_KntId='{0}'", CTools.GetSqlString(kntId)));
            advMain.Reload();
        }

        private void Delete(int idx)
        {
            CBase.ExecuteSql(String.Format(@"DELETE knk_KntKomentarze WHERE knk_Id={0}", idx));
        }

        private void toolBarMain_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            // Acts by button position: 0 closes, 1 is the separator and does nothing, 2 adds a
            // comment for this customer.
            switch (toolBarMain.Buttons.IndexOf(e.Button))
            {
                case 0: //wyjscie
                    Close();
                    break;
                case 1:
                    break;
                case 2: //nowy komentarz
                    Cursor.Current = Cursors.WaitCursor;
                    CForms.ShowKlienciKomAdd(kntId);
                    break;
            }
        }

        /// <summary>
        /// Opens the editor for the selected comment by its knk_Id; with no selection nothing
        /// happens.
        /// </summary>
        private void Edit()
        {
            Row r = advMain.SelectedRow;
            if (r != null)
            {
                Cursor.Current = Cursors.WaitCursor;
                CForms.ShowKlienciKomAdd((int)r[0]);
            }
        }

        /// <summary>
        /// Deletes only when the confirmation returns Yes, then reloads so the removed row
        /// disappears.
        /// </summary>
        private void Delete()
        {
            Row r = advMain.SelectedRow;
            if (r != null)
            {
                if (CMessages.MessageDel() == DialogResult.Yes)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    Delete((int)r[0]);
                    Populate();
                    Cursor.Current = Cursors.Default;
                }
            }
        }

        private void advMain_CellClick(object sender, CellEventArgs e)
        {
            // The pressed cell of the selected-row template (index 1) gets a black border.
            // DoEvents repaints it, and a 30 ms pause keeps it visible as click feedback before
            // the action runs. The border is cleared afterwards.
            switch (e.Cell.Name)
            {
                case "cell_Info":
                    advMain.Templates[1].CellTemplates[4].Border = BorderType.Black;
                    Application.DoEvents();
                    Thread.Sleep(30);

                    Edit();

                    advMain.Templates[1].CellTemplates[4].Border = BorderType.None;
                    break;
                case "cell_Delete":
                    advMain.Templates[1].CellTemplates[5].Border = BorderType.Black;
                    Application.DoEvents();
                    Thread.Sleep(30);

                    Delete();

                    advMain.Templates[1].CellTemplates[5].Border = BorderType.None;
                    break;
            }
        }

        private void FKlienciKom_KeyDown(object sender, KeyEventArgs e)
        {
            // Arrow keys move the active row, kept between the first and the last data row.
            if (e.KeyCode == Keys.Up && advMain.ActiveRowIndex > 0)
                advMain.ActiveRowIndex--;
            if (e.KeyCode == Keys.Down && advMain.ActiveRowIndex < advMain.DataRows.Count - 1)
                advMain.ActiveRowIndex++;
        }

        private void advMain_DoubleClick(object sender, EventArgs e)
        {
            Edit();
        }

        private void menuEdit_Click(object sender, EventArgs e)
        {
            Edit();
        }

        private void menuDelete_Click(object sender, EventArgs e)
        {
            Delete();
        }

        private void FKlienciKom_Closing(object sender, CancelEventArgs e)
        {
            // The list is disposed as the form closes.
            advMain.Dispose();
        }
    }
}
