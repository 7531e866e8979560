/*
 * Displays one record from twr_Towary and its six prices from twc_TwrCeny in a detail view whose
 * items are all disabled except twr_Vat. LoadForm(twrId) shows a wait cursor, picks toolbar icons
 * for the screen scale, fills the text items through Populate and the price combo through
 * PopulateCeny, and only then shows the form. The toolbar's single button closes the form, and
 * closing disposes the detail view.
 */
namespace Pocket_Seller
{
    using System;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Data.SqlServerCe;
    using OpenNETCF.Net;
    using Renvaren.Controls.DetailView;

    public class FTowaryAdd : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList imageToolbar;
        private System.Windows.Forms.ToolBar toolBarMain;
        private System.Windows.Forms.ToolBarButton toolCancel;
        private Renvaren.Controls.DetailView.DetailView detailMain;
        private System.Windows.Forms.Label labelInfo;
        private Renvaren.Controls.DetailView.ItemTextBox twr_Kod;
        private Renvaren.Controls.DetailView.ItemTextBox twr_Nazwa;
        private Renvaren.Controls.DetailView.ItemTextBox twr_Jdm;
        private Renvaren.Controls.DetailView.ItemTextBox twr_Grupa;
        private Renvaren.Controls.DetailView.ItemTextBox twr_Ean;
        private Renvaren.Controls.DetailView.ItemComboBox twr_Cena;
        private Renvaren.Controls.DetailView.ItemTextBox twr_Uwagi;
        private System.Windows.Forms.ImageList imageToolbar32;
        private Renvaren.Controls.DetailView.ItemTextBox twr_Vat1;
        private Renvaren.Controls.DetailView.ItemTextBox twr_Vat;

        /// <summary>
        /// Initializes a new instance of the FTowaryAdd class
        /// </summary>
        public FTowaryAdd()
        {
            //
            // Required for Windows Form Designer support
            //
            this.InitializeComponent();
        }

        /// <summary>
        /// Shows the form without running any query, so the items keep their designer values and
        /// the price combo stays empty.
        /// </summary>
        public void LoadForm()
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            this.SetResolution();

            this.Text = "Towar";

            this.Show();

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Both queries run before Show, so the form first appears already filled.
        /// </summary>
        public void LoadForm(string twrId)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            this.SetResolution();

            this.Text = "Towar";
            this.Populate(twrId);
            this.PopulateCeny(twrId);

            this.Show();

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        private void SetResolution()
        {
            // Both image lists hold one icon at index 0, so toolCancel's ImageIndex stays valid
            // after the swap.
            if (COptions.AppScale > 1)
            {
                this.toolBarMain.ImageList = this.imageToolbar32;
            }
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil; null comes back as null, which string.Format writes as empty text.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        private void Populate(string twrId)
        {
            string selectStatement = string.Format("SELECT * FROM twr_Towary WHERE twr_Id='{0}'", EscapeSql(twrId));
            SqlCeDataReader reader = CBase.GetReader(selectStatement);

            // Header
            if (reader.Read())
            {
                this.detailMain.Items["twr_Kod"].Text = reader["twr_Kod"].ToString();
                this.detailMain.Items["twr_Nazwa"].Text = reader["twr_Nazwa"].ToString();
                this.detailMain.Items["twr_Jdm"].Text = reader["twr_Jdm"].ToString();
                this.detailMain.Items["twr_Grupa"].Text = reader["twr_Grupa"].ToString();
                this.detailMain.Items["twr_Ean"].Text = reader["twr_Ean"].ToString();
                this.detailMain.Items["twr_Uwagi"].Text = reader["twr_Uwagi"].ToString();
                // The column is cast to int, so it must hold an int. -1 is shown as "zw.", and any
                // other value as its number, e.g. 23 gives "23".
                this.detailMain.Items["twr_Vat"].Text = (int)reader["twr_Vat"]==-1 ? "zw." : reader["twr_Vat"].ToString();
            }

            reader.Close();
        }

        private void PopulateCeny(string twrId)
        {
            Renvaren.Controls.DetailView.ItemComboBox item = (Renvaren.Controls.DetailView.ItemComboBox)detailMain.Items["twr_Cena"];
            // Clearing first keeps a repeated load from adding to the previous prices.
            item.Clear();

            string selectStatement = string.Format("SELECT twc_Cena1,twc_Cena2,twc_Cena3,twc_Cena4,twc_Cena5,twc_Cena6 FROM twc_TwrCeny WHERE twc_TwrId='{0}'", EscapeSql(twrId));
            SqlCeDataReader reader = CBase.GetReader(selectStatement);

            if (reader.Read())
            {
                // Columns are read by position 0 to 5 in SELECT order, and each must hold a
                // decimal. Each entry is "position:price", e.g. 12.5 in the second column gives
                // "2:12.50", using the current culture's decimal separator.
                for (int i = 0; i < 6; i++)
                {
                    item.Add(string.Format("{1}:{0:0.00}", (decimal)reader[i], i + 1));
                }
            }
            reader.Close();
            
            // With no price row the list is empty, so a placeholder is added and selecting index 0
            // below stays valid.
            if (item.Items.Length == 0)
            {
                item.Add("- brak -");
            }

            item.SelectedIndex = 0;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolBarMain_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            // Buttons are matched by position; index 0 is toolCancel, the only button added, and
            // any other index is ignored.
            int index = this.toolBarMain.Buttons.IndexOf(e.Button);
            switch (index)
            {
                case 0:
                    this.Close();
                    return;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// The Name given to each item is the key Populate and PopulateCeny use to look it up in
        /// detailMain.Items.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FTowaryAdd));
            this.twr_Kod = new Renvaren.Controls.DetailView.ItemTextBox();
            this.twr_Nazwa = new Renvaren.Controls.DetailView.ItemTextBox();
            this.twr_Jdm = new Renvaren.Controls.DetailView.ItemTextBox();
            this.twr_Grupa = new Renvaren.Controls.DetailView.ItemTextBox();
            this.twr_Uwagi = new Renvaren.Controls.DetailView.ItemTextBox();
            this.twr_Ean = new Renvaren.Controls.DetailView.ItemTextBox();
            this.twr_Cena = new Renvaren.Controls.DetailView.ItemComboBox();
            this.imageToolbar = new System.Windows.Forms.ImageList();
            this.toolBarMain = new System.Windows.Forms.ToolBar();
            this.toolCancel = new System.Windows.Forms.ToolBarButton();
            this.detailMain = new Renvaren.Controls.DetailView.DetailView();
            this.labelInfo = new System.Windows.Forms.Label();
            this.imageToolbar32 = new System.Windows.Forms.ImageList();
            this.twr_Vat = new Renvaren.Controls.DetailView.ItemTextBox();
            this.SuspendLayout();
            // 
            // twr_Kod
            // 
            this.twr_Kod.Enabled = false;
            this.twr_Kod.Label = "Kod towaru:";
            this.twr_Kod.MaxLength = 20;
            this.twr_Kod.Name = "twr_Kod";
            // 
            // twr_Nazwa
            // 
            this.twr_Nazwa.Enabled = false;
            this.twr_Nazwa.Height = 48;
            this.twr_Nazwa.Label = "Nazwa:";
            this.twr_Nazwa.MaxLength = 50;
            this.twr_Nazwa.MultiLine = true;
            this.twr_Nazwa.Name = "twr_Nazwa";
            this.twr_Nazwa.WordWrap = true;
            // 
            // twr_Jdm
            // 
            this.twr_Jdm.Enabled = false;
            this.twr_Jdm.Label = "J.m.:";
            this.twr_Jdm.Name = "twr_Jdm";
            // 
            // twr_Grupa
            // 
            this.twr_Grupa.Enabled = false;
            this.twr_Grupa.Label = "Grupa:";
            this.twr_Grupa.Name = "twr_Grupa";
            // 
            // twr_Uwagi
            // 
            this.twr_Uwagi.Enabled = false;
            this.twr_Uwagi.Height = 64;
            this.twr_Uwagi.Label = "Uwagi:";
            this.twr_Uwagi.MaxLength = 255;
            this.twr_Uwagi.MultiLine = true;
            this.twr_Uwagi.Name = "twr_Uwagi";
            this.twr_Uwagi.WordWrap = true;
            // 
            // twr_Ean
            // 
            this.twr_Ean.Enabled = false;
            this.twr_Ean.Label = "Kod EAN:";
            this.twr_Ean.Name = "twr_Ean";
            // 
            // twr_Cena
            // 
            this.twr_Cena.Enabled = false;
            this.twr_Cena.Label = "Cena:";
            this.twr_Cena.Name = "twr_Cena";
            // 
            // imageToolbar
            // 
            this.imageToolbar.Images.Clear();
            this.imageToolbar.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource"))));
            // 
            // toolBarMain
            // 
            this.toolBarMain.Buttons.Add(this.toolCancel);
            this.toolBarMain.ImageList = this.imageToolbar;
            this.toolBarMain.Name = "toolBarMain";
            this.toolBarMain.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarMain_ButtonClick);
            // 
            // toolCancel
            // 
            this.toolCancel.ImageIndex = 0;
            this.toolCancel.ToolTipText = "Zamyka okno";
            // 
            // detailMain
            // 
            this.detailMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.detailMain.Items.Add(this.twr_Kod);
            this.detailMain.Items.Add(this.twr_Nazwa);
            this.detailMain.Items.Add(this.twr_Jdm);
            this.detailMain.Items.Add(this.twr_Grupa);
            this.detailMain.Items.Add(this.twr_Ean);
            this.detailMain.Items.Add(this.twr_Cena);
            this.detailMain.Items.Add(this.twr_Vat);
            this.detailMain.Items.Add(this.twr_Uwagi);
            this.detailMain.LabelWidth = 75;
            this.detailMain.Location = new System.Drawing.Point(0, 16);
            this.detailMain.Name = "detailMain";
            this.detailMain.Size = new System.Drawing.Size(240, 252);
            this.detailMain.TabIndex = 2;
            // 
            // labelInfo
            // 
            this.labelInfo.BackColor = System.Drawing.SystemColors.Control;
            this.labelInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelInfo.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelInfo.Location = new System.Drawing.Point(0, 0);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(240, 16);
            this.labelInfo.Text = "Towar";
            // 
            // imageToolbar32
            // 
            this.imageToolbar32.ImageSize = new System.Drawing.Size(32, 32);
            this.imageToolbar32.Images.Clear();
            this.imageToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource1"))));
            // 
            // twr_Vat
            // 
            this.twr_Vat.Label = "Stawka VAT:";
            this.twr_Vat.Name = "twr_Vat";
            // 
            // FTowaryAdd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.detailMain);
            this.Controls.Add(this.labelInfo);
            this.Controls.Add(this.toolBarMain);
            this.Name = "FTowaryAdd";
            this.Text = "Ładowanie...";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FTowaryAdd_Closing);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// The detail view is disposed explicitly when the form closes.
        /// </summary>
        private void FTowaryAdd_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.detailMain.Dispose();
        }
    }
}
