/*
 * Form for adding or viewing one client comment in the knk_KntKomentarze table. Opening it for a
 * new comment inserts a row holding the placeholder text at once, so the OK button only ever
 * updates an existing row. Cancel on a new comment deletes that row again after the user confirms.
 * Opening an existing comment loads it by id, restricted to the current user. After a successful
 * save, or after cancelling a new comment, the client comment list is refreshed through
 * CForms.PopulateKlienciKom before the form closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Renvaren.Controls.OutlookControls;
using Renvaren.Controls.AdvancedList;
using Renvaren.Controls.AdvancedTemplates;
using System.Data.SqlServerCe;
using System.Xml.XPath;
using Renvaren.Controls.SmartGrid;
using Renvaren.Controls.DetailView;

namespace Pocket_Seller
{
    public class FKlienciKomAdd : System.Windows.Forms.Form
    {
        /// <summary>
        /// True when the form was opened through LoadForm(string), so Cancel must delete the row
        /// inserted on opening.
        /// </summary>
        private bool dokNew = true;

        private int dokId;

        /// <summary>
        /// Client id written into knk_KntId when the new comment is inserted.
        /// </summary>
        private string kntId = "";

        /// <summary>
        /// Written as knk_KntKto on insert; nothing in this form changes it from 1.
        /// </summary>
        private int kntKto = 1;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList imageToolbar;
        private System.Windows.Forms.ToolBar toolBarMain;
        private System.Windows.Forms.ToolBarButton toolOk;
        private System.Windows.Forms.ToolBarButton toolCancel;
        private System.Windows.Forms.Label labelInfo;
        private Renvaren.Controls.DetailView.DetailView detailMain;
        private ItemTextBox knk_Data;
        private ItemTextBox knk_Komentarz;
        private System.Windows.Forms.ImageList imageToolbar32;

        public FKlienciKomAdd()
        {
            this.InitializeComponent();
        }
        

        /// <summary>
        /// Opens the form for a new comment for the given client. It clears the fields to the
        /// placeholder, inserts the row, then wires the placeholder-clearing handler and shows the
        /// form. If the insert fails, the error has already been shown and the form is not
        /// displayed.
        /// </summary>
        public void LoadForm(string kntId)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            SetResolution();
            this.Text = "Nowy komentarz";
            this.kntId = kntId;
            this.dokNew = true;
            DocumentClear();
            if (!DocumentNew())
            {
                return;
            }
            // Tapping the comment field empties it only while it still holds the placeholder, so
            // text the user has typed is kept.
            this.detailMain.Items["knk_Komentarz"].Clicked += new Renvaren.Controls.DetailView.ItemEventHandler(delegate(object sender, Renvaren.Controls.DetailView.ItemEventArgs e)
            {
                if (this.detailMain.Items["knk_Komentarz"].Text == "<Wpisz tutaj treść komentarza.>")
                {
                    this.detailMain.Items["knk_Komentarz"].Text = "";
                }
            });
            this.Show();
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Opens an existing comment by its id. dokNew is false, so Cancel only closes the form and
        /// deletes nothing.
        /// </summary>
        public void LoadForm(int idx)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            SetResolution();
            this.Text = "Komentarz";
            this.dokNew = false;
            this.dokId = idx;
            this.Populate(idx);
            this.Show();
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        private void SetResolution()
        {
            // On scaled screens (AppScale above 1) the toolbar switches to the 32-pixel icon list.
            if (COptions.AppScale > 1)
            {
                this.toolBarMain.ImageList = this.imageToolbar32;
            }
        }

        private void Populate(int idx)
        {
            // Only a row owned by the current user matches. If none is found, the fields keep what
            // they held before. The date is shown as day-month-year with hours and minutes.
            SqlCeDataReader row = CBase.GetReader(string.Format("SELECT * FROM knk_KntKomentarze WHERE knk_Id={0} AND knk_Kto={1}", idx, COptions.UsrId));
            if (row.Read())
            {
                DateTime dt = (DateTime)row["knk_Data"];
                this.detailMain.Items["knk_Data"].Text = dt.ToString("dd-MM-yyyy HH:mm");
                this.detailMain.Items["knk_Komentarz"].Text = row["knk_Komentarz"].ToString();
            }
            row.Close();
        }

        private void DocumentClear()
        {
            this.detailMain.ClearContents();
            this.detailMain.Items["knk_Komentarz"].Text = "<Wpisz tutaj treść komentarza.>";
            // Fills the date with the current time as a first value; DocumentNew overwrites its
            // Text after the insert.
            this.detailMain.Items["knk_Data"].Value = DateTime.Now.ToString();
        }

        private bool DocumentNew()
        {
            try
            {
                // Builds the INSERT from the current user, the client id, kntKto, server time from
                // GETDATE(), knk_Sync 0, knk_Status 1 and the current comment text. At this point
                // that text is still the placeholder. String values pass through
                // CTools.GetSqlString before they are quoted.
                StringBuilder sql = new StringBuilder("INSERT INTO knk_KntKomentarze(knk_Kto,knk_KntId,knk_KntKto,knk_Data,knk_Sync,knk_Status,knk_Komentarz) VALUES (");
                sql.Append(COptions.UsrId);
                sql.Append(",'");
                sql.Append(CTools.GetSqlString(kntId));
                sql.Append("',");
                sql.Append(kntKto);
                sql.Append(",GETDATE(),0,1,'");
                sql.Append(CTools.GetSqlString(this.detailMain.Items["knk_Komentarz"].Text));
                sql.Append("')");
                CBase.ExecuteSql(sql.ToString());

                // The identity produced by the insert becomes dokId, which DocumentSave and
                // DocumentDelete then target.
                this.dokId = CBase.ExecuteInteger("SELECT @@IDENTITY");
                this.detailMain.Items["knk_Data"].Text = DateTime.Now.ToString();
                return true;
            }
            catch (SqlCeException e)
            {
                // Each failure shows an error and returns false. The finally block restores the
                // default cursor that LoadForm left as a wait cursor.
                CError.ShowSqlError(e);
                return false;
            }
            catch (Exception e)
            {
                CError.ShowStdError(e);
                return false;
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        private bool DocumentSave()
        {
            try
            {
                // Only the comment text changes, and only in a row owned by the current user.
                CBase.ExecuteSql(string.Format("UPDATE knk_KntKomentarze SET knk_Komentarz='{2}' WHERE knk_Id={0} AND knk_Kto={1}", this.dokId, COptions.UsrId, CTools.GetSqlString(this.detailMain.Items["knk_Komentarz"].Text)));
                return true;
            }
            catch (SqlCeException e)
            {
                CError.ShowSqlError(e);
                return false;
            }
            catch (Exception e)
            {
                CError.ShowStdError(e);
                return false;
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        private void DocumentDelete()
        {
            // Removes the row that DocumentNew inserted. It is reached only when the user confirms
            // cancelling a new comment.
            CBase.ExecuteSql(string.Format("DELETE knk_KntKomentarze WHERE knk_Id={0} AND knk_Kto={1}", this.dokId, COptions.UsrId));
        }

        private bool DocumentCheck()
        {
            bool result = true;
            // Rejects both empty text and the untouched placeholder, shows a message and leaves
            // the form open.
            if (this.detailMain.Items["knk_Komentarz"].Text.Length == 0 || this.detailMain.Items["knk_Komentarz"].Text == "<Wpisz tutaj treść komentarza.>")
            {
                CMessages.MessageOk("Brak treści komentarza! Nie można zapisać.");
                result = false;
            }
            return result;
        }

        private void toolBarMain_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            // Buttons are chosen by their position on the toolbar: 0 is toolOk and 1 is
            // toolCancel, in the order InitializeComponent adds them.
            switch (this.toolBarMain.Buttons.IndexOf(e.Button))
            {
                case 0:
                    // The save runs only if the check passes. If either step fails, the form stays
                    // open for another try.
                    if (this.DocumentCheck() && this.DocumentSave())
                    {
                        CForms.PopulateKlienciKom();
                        this.Close();
                        return;
                    }

                    break;
                case 1:
                    if (this.dokNew)
                    {
                        // Answering No keeps the form open. Answering Yes deletes the inserted row
                        // and refreshes the list before closing.
                        if (CMessages.MessageYesNo("Anulować komentarz i wyjść bez zapisywania?") != System.Windows.Forms.DialogResult.Yes)
                        {
                            return;
                        }
                        this.DocumentDelete();
                        CForms.PopulateKlienciKom();
                    }
                    this.Close();
                    return;
            }
        }

        private void FKlienciKomAdd_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.detailMain.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Pocket_Seller.FKlienciKomAdd));
            this.knk_Data = new Renvaren.Controls.DetailView.ItemTextBox();
            this.knk_Komentarz = new Renvaren.Controls.DetailView.ItemTextBox();
            this.imageToolbar = new System.Windows.Forms.ImageList();
            this.toolBarMain = new System.Windows.Forms.ToolBar();
            this.toolOk = new System.Windows.Forms.ToolBarButton();
            this.toolCancel = new System.Windows.Forms.ToolBarButton();
            this.labelInfo = new System.Windows.Forms.Label();
            this.detailMain = new Renvaren.Controls.DetailView.DetailView();
            this.imageToolbar32 = new System.Windows.Forms.ImageList();
            this.SuspendLayout();
            // 
            // knk_Data
            // 
            this.knk_Data.Enabled = false;
            this.knk_Data.Label = "Data:";
            this.knk_Data.Name = "knk_Data";
            // 
            // knk_Komentarz
            // 
            this.knk_Komentarz.Border = true;
            this.knk_Komentarz.Height = 160;
            this.knk_Komentarz.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.knk_Komentarz.MultiLine = true;
            this.knk_Komentarz.Name = "knk_Komentarz";
            this.knk_Komentarz.Style = Renvaren.Controls.DetailView.RenvarenItemStyle.Normal;
            this.knk_Komentarz.WordWrap = true;
            // 
            // imageToolbar
            // 
            this.imageToolbar.Images.Clear();
            this.imageToolbar.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource"))));
            this.imageToolbar.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource1"))));
            // 
            // toolBarMain
            // 
            this.toolBarMain.Buttons.Add(this.toolOk);
            this.toolBarMain.Buttons.Add(this.toolCancel);
            this.toolBarMain.ImageList = this.imageToolbar;
            this.toolBarMain.Name = "toolBarMain";
            this.toolBarMain.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarMain_ButtonClick);
            // 
            // toolOk
            // 
            this.toolOk.ImageIndex = 0;
            // 
            // toolCancel
            // 
            this.toolCancel.ImageIndex = 1;
            // 
            // labelInfo
            // 
            this.labelInfo.BackColor = System.Drawing.SystemColors.Control;
            this.labelInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelInfo.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelInfo.Location = new System.Drawing.Point(0, 0);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(240, 16);
            this.labelInfo.Text = "Komentarz do klienta";
            // 
            // detailMain
            // 
            this.detailMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.detailMain.Items.Add(this.knk_Data);
            this.detailMain.Items.Add(this.knk_Komentarz);
            this.detailMain.Location = new System.Drawing.Point(0, 16);
            this.detailMain.Name = "detailMain";
            this.detailMain.Size = new System.Drawing.Size(240, 252);
            this.detailMain.TabIndex = 9;
            // 
            // imageToolbar32
            // 
            this.imageToolbar32.ImageSize = new System.Drawing.Size(32, 32);
            this.imageToolbar32.Images.Clear();
            this.imageToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource2"))));
            this.imageToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource3"))));
            // 
            // FKlienciKomAdd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.detailMain);
            this.Controls.Add(this.labelInfo);
            this.Controls.Add(this.toolBarMain);
            this.Name = "FKlienciKomAdd";
            this.Text = "Ładowanie...";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FKlienciKomAdd_Closing);
            this.ResumeLayout(false);

        }
    }
}
