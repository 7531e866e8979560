/*
 * Two forms share one pattern: LoadForm sets a wait cursor and the real caption, swaps in 32x32
 * toolbar icons when COptions.AppScale is above 1, fills the content, then shows the window. FHelp
 * fills three tabbed lists whose rows pair an image index with a description, and it opens
 * modally. FEmail has only a close button and opens modelessly. Each list's row template binds its
 * image cell to one image list, so the indices passed to GetRow must stay below that list's image
 * count.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using OpenNETCF.Net.NetworkInformation;
using Microsoft.Win32;

namespace Pocket_Seller {
    #region Form: FHelp
    public class FHelp:System.Windows.Forms.Form {
        private System.Windows.Forms.ToolBar toolBarMain;
        private System.Windows.Forms.ToolBarButton toolCancel;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList imageToolbar;
        /// <summary>
        /// Holds nine icons in the order added, so advMain1 rows may use image indices 0 to 8.
        /// </summary>
        private System.Windows.Forms.ImageList imageHelp1;
        private System.Windows.Forms.TabControl tabMain;
        private System.Windows.Forms.TabPage tabPage1;
        private Renvaren.Controls.AdvancedList.AdvancedList advMain1;
        private Renvaren.Controls.AdvancedList.RowTemplate rowTemplate1;
        private Renvaren.Controls.AdvancedList.ImageCell imageCell1;
        private Renvaren.Controls.AdvancedList.TextCell textCell1;
        private System.Windows.Forms.TabPage tabPage2;
        private Renvaren.Controls.AdvancedList.AdvancedList advMain2;
        private System.Windows.Forms.ImageList imageHelp2;
        private Renvaren.Controls.AdvancedList.RowTemplate rowTemplate2;
        private Renvaren.Controls.AdvancedList.ImageCell imageCell2;
        private Renvaren.Controls.AdvancedList.TextCell textCell2;
        private System.Windows.Forms.TabPage tabPage3;
        private Renvaren.Controls.AdvancedList.AdvancedList advMain3;
        private System.Windows.Forms.ImageList imageHelp3;
        private Renvaren.Controls.AdvancedList.RowTemplate rowTemplate3;
        private Renvaren.Controls.AdvancedList.ImageCell imageCell3;
        private Renvaren.Controls.AdvancedList.TextCell textCell3;
        /// <summary>
        /// Added in place of imageToolbar only by SetResolution; it holds one icon, like
        /// imageToolbar, so toolCancel's ImageIndex 0 stays valid after the swap.
        /// </summary>
        private System.Windows.Forms.ImageList imageToolbar32;
        #region Windows Form Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Pocket_Seller.FHelp));
			this.rowTemplate1 = new Renvaren.Controls.AdvancedList.RowTemplate();
			this.imageCell1 = new Renvaren.Controls.AdvancedList.ImageCell();
			this.imageHelp1 = new System.Windows.Forms.ImageList();
			this.textCell1 = new Renvaren.Controls.AdvancedList.TextCell();
			this.rowTemplate2 = new Renvaren.Controls.AdvancedList.RowTemplate();
			this.imageCell2 = new Renvaren.Controls.AdvancedList.ImageCell();
			this.imageHelp2 = new System.Windows.Forms.ImageList();
			this.textCell2 = new Renvaren.Controls.AdvancedList.TextCell();
			this.rowTemplate3 = new Renvaren.Controls.AdvancedList.RowTemplate();
			this.imageCell3 = new Renvaren.Controls.AdvancedList.ImageCell();
			this.imageHelp3 = new System.Windows.Forms.ImageList();
			this.textCell3 = new Renvaren.Controls.AdvancedList.TextCell();
			this.toolBarMain = new System.Windows.Forms.ToolBar();
			this.toolCancel = new System.Windows.Forms.ToolBarButton();
			this.imageToolbar = new System.Windows.Forms.ImageList();
			this.tabMain = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.advMain1 = new Renvaren.Controls.AdvancedList.AdvancedList();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.advMain2 = new Renvaren.Controls.AdvancedList.AdvancedList();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.advMain3 = new Renvaren.Controls.AdvancedList.AdvancedList();
			this.imageToolbar32 = new System.Windows.Forms.ImageList();
			this.tabMain.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.SuspendLayout();
			// 
			// rowTemplate1
			// 
			this.rowTemplate1.CellTemplates.Add(this.imageCell1);
			this.rowTemplate1.CellTemplates.Add(this.textCell1);
			this.rowTemplate1.Height = 20;
			this.rowTemplate1.Name = "rowTemplate1";
			// 
			// imageCell1
			// 
			this.imageCell1.AutoResize = true;
			this.imageCell1.AutoTransparent = true;
			this.imageCell1.ImageList = this.imageHelp1;
			this.imageCell1.Location = new System.Drawing.Point(2, 2);
			this.imageCell1.Name = "hlp_Image";
			this.imageCell1.Size = new System.Drawing.Size(20, 20);
			// 
			// imageHelp1
			// 
			this.imageHelp1.Images.Clear();
			this.imageHelp1.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource"))));
			this.imageHelp1.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource1"))));
			this.imageHelp1.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource2"))));
			this.imageHelp1.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource3"))));
			this.imageHelp1.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource4"))));
			this.imageHelp1.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource5"))));
			this.imageHelp1.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource6"))));
			this.imageHelp1.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource7"))));
			this.imageHelp1.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource8"))));
			// 
			// textCell1
			// 
			this.textCell1.AutoHeight = true;
			this.textCell1.Location = new System.Drawing.Point(22, 2);
			this.textCell1.Name = "hlp_Opis";
			this.textCell1.Size = new System.Drawing.Size(-1, 20);
			// 
			// rowTemplate2
			// 
			this.rowTemplate2.CellTemplates.Add(this.imageCell2);
			this.rowTemplate2.CellTemplates.Add(this.textCell2);
			this.rowTemplate2.Height = 20;
			this.rowTemplate2.Name = "rowTemplate2";
			// 
			// imageCell2
			// 
			this.imageCell2.AutoResize = true;
			this.imageCell2.AutoTransparent = true;
			this.imageCell2.ImageList = this.imageHelp2;
			this.imageCell2.Location = new System.Drawing.Point(2, 2);
			this.imageCell2.Name = "hlp_Image";
			this.imageCell2.Size = new System.Drawing.Size(20, 20);
			// 
			// imageHelp2
			// 
			this.imageHelp2.Images.Clear();
			this.imageHelp2.Images.Add(((System.Drawing.Image)(resources.GetObject("resource9"))));
			this.imageHelp2.Images.Add(((System.Drawing.Image)(resources.GetObject("resource10"))));
			this.imageHelp2.Images.Add(((System.Drawing.Image)(resources.GetObject("resource11"))));
			this.imageHelp2.Images.Add(((System.Drawing.Image)(resources.GetObject("resource12"))));
			this.imageHelp2.Images.Add(((System.Drawing.Image)(resources.GetObject("resource13"))));
			// 
			// textCell2
			// 
			this.textCell2.AutoHeight = true;
			this.textCell2.Location = new System.Drawing.Point(22, 2);
			this.textCell2.Name = "hlp_Opis";
			this.textCell2.Size = new System.Drawing.Size(-1, 20);
			// 
			// rowTemplate3
			// 
			this.rowTemplate3.CellTemplates.Add(this.imageCell3);
			this.rowTemplate3.CellTemplates.Add(this.textCell3);
			this.rowTemplate3.Height = 20;
			this.rowTemplate3.Name = "rowTemplate3";
			// 
			// imageCell3
			// 
			this.imageCell3.AutoResize = true;
			this.imageCell3.AutoTransparent = true;
			this.imageCell3.ImageList = this.imageHelp3;
			this.imageCell3.Location = new System.Drawing.Point(2, 2);
			this.imageCell3.Name = "hlp_Image";
			this.imageCell3.Size = new System.Drawing.Size(20, 20);
			// 
			// imageHelp3
			// 
			this.imageHelp3.Images.Clear();
			this.imageHelp3.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource14"))));
			this.imageHelp3.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource15"))));
			this.imageHelp3.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource16"))));
			this.imageHelp3.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource17"))));
			this.imageHelp3.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource18"))));
			this.imageHelp3.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource19"))));
			// 
			// textCell3
			// 
			this.textCell3.AutoHeight = true;
			this.textCell3.Location = new System.Drawing.Point(22, 2);
			this.textCell3.Name = "hlp_Opis";
			this.textCell3.Size = new System.Drawing.Size(-1, 20);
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
			// 
			// imageToolbar
			// 
			this.imageToolbar.Images.Clear();
			this.imageToolbar.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource20"))));
			// 
			// tabMain
			// 
			this.tabMain.Controls.Add(this.tabPage1);
			this.tabMain.Controls.Add(this.tabPage2);
			this.tabMain.Controls.Add(this.tabPage3);
			this.tabMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabMain.Location = new System.Drawing.Point(0, 0);
			this.tabMain.Name = "tabMain";
			this.tabMain.SelectedIndex = 0;
			this.tabMain.Size = new System.Drawing.Size(240, 268);
			this.tabMain.TabIndex = 2;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.advMain1);
			this.tabPage1.Location = new System.Drawing.Point(0, 0);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(240, 245);
			this.tabPage1.Text = "Przyciski na pasku";
			// 
			// advMain1
			// 
			this.advMain1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.advMain1.DataRows.Clear();
			this.advMain1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.advMain1.Location = new System.Drawing.Point(0, 0);
			this.advMain1.Name = "advMain1";
			this.advMain1.Size = new System.Drawing.Size(240, 245);
			this.advMain1.TabIndex = 1;
			this.advMain1.Templates.Add(this.rowTemplate1);
			this.advMain1.TouchScrolling = true;
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.advMain2);
			this.tabPage2.Location = new System.Drawing.Point(0, 0);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(240, 245);
			this.tabPage2.Text = "Przyciski na liście wyboru";
			// 
			// advMain2
			// 
			this.advMain2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.advMain2.DataRows.Clear();
			this.advMain2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.advMain2.Location = new System.Drawing.Point(0, 0);
			this.advMain2.Name = "advMain2";
			this.advMain2.Size = new System.Drawing.Size(240, 245);
			this.advMain2.TabIndex = 2;
			this.advMain2.Templates.Add(this.rowTemplate2);
			this.advMain2.TouchScrolling = true;
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.advMain3);
			this.tabPage3.Location = new System.Drawing.Point(0, 0);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(240, 245);
			this.tabPage3.Text = "Ikony stanu";
			// 
			// advMain3
			// 
			this.advMain3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.advMain3.DataRows.Clear();
			this.advMain3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.advMain3.Location = new System.Drawing.Point(0, 0);
			this.advMain3.Name = "advMain3";
			this.advMain3.Size = new System.Drawing.Size(240, 245);
			this.advMain3.TabIndex = 2;
			this.advMain3.Templates.Add(this.rowTemplate3);
			this.advMain3.TouchScrolling = true;
			// 
			// imageToolbar32
			// 
			this.imageToolbar32.ImageSize = new System.Drawing.Size(32, 32);
			this.imageToolbar32.Images.Clear();
			this.imageToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource21"))));
			// 
			// FHelp
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.tabMain);
			this.Controls.Add(this.toolBarMain);
			this.Name = "FHelp";
			this.Text = "Ładowanie...";
			this.Closing += new CancelEventHandler(FHelp_Closing);
			this.tabMain.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.tabPage3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            if( disposing ) {
                if(components != null) {
                    components.Dispose();
                }
            }
            // Runs whether or not disposing is true, so the base form always releases its own
            // resources.
            base.Dispose( disposing );
        }
        #region Methods: Public
        public FHelp() {
            InitializeComponent();
        }
        /// <summary>
        /// The caption replaces the designer's placeholder text. The cursor is reset before
        /// ShowDialog because ShowDialog returns only when the window closes; reset afterwards, the
        /// wait cursor would stay up while the help is open.
        /// </summary>
        public void LoadForm() {
            Cursor.Current = Cursors.WaitCursor;
            this.Text = "Pomoc";
            SetResolution();

            Populate();
            Cursor.Current = Cursors.Default;
            this.ShowDialog();
        }
        #endregion
        #region Methods: Form
        /// <summary>
        /// With AppScale at 1 or below, the designer's imageToolbar stays bound.
        /// </summary>
        private void SetResolution() {
            if (COptions.AppScale > 1) {
                this.toolBarMain.ImageList = imageToolbar32;
            }
        }
        /// <summary>
        /// The lists are cleared first so that calling LoadForm again on the same instance does not
        /// duplicate rows.
        /// </summary>
        private void Populate() {
            advMain1.DataRows.Clear();
            advMain2.DataRows.Clear();
            advMain3.DataRows.Clear();

            // Advanced List 1
            advMain1.DataRows.Add(GetRow(0,"Zamyka okno bez zapisywania."));
            advMain1.DataRows.Add(GetRow(1,"Zapisuje dokument lub ustawienia."));
            advMain1.DataRows.Add(GetRow(2,"Zamyka okno oraz zapisuje dokument."));
            advMain1.DataRows.Add(GetRow(3,"Nowa wizyta dokument."));
            advMain1.DataRows.Add(GetRow(4,"Otwiera okno z listą klientów."));
            advMain1.DataRows.Add(GetRow(5,"Otwiera okno z listą towarów."));
            advMain1.DataRows.Add(GetRow(6,"Rozpoczyna pracę."));
            advMain1.DataRows.Add(GetRow(7,"Kończy pracę."));
            advMain1.DataRows.Add(GetRow(8,"Pokaż pomoc."));
            // Advanced List 2
            advMain2.DataRows.Add(GetRow(0,"Wybiera wskazaną pozycję."));
            advMain2.DataRows.Add(GetRow(1,"Podgląd/edycja wskazanej pozycji."));
            advMain2.DataRows.Add(GetRow(2,"Usuwa wskazaną pozycję."));
            advMain2.DataRows.Add(GetRow(3,"Pokazuje rozlicznie klienta."));
            advMain2.DataRows.Add(GetRow(4,"Pokazuje komentarze klienta."));
            // Advanced List 3
            advMain3.DataRows.Add(GetRow(0,"Zamówienie nieprzesłane na serwer."));
            advMain3.DataRows.Add(GetRow(1,"Zamówienie przesłane na serwer."));
            advMain3.DataRows.Add(GetRow(2,"Zamówienie przesłane do systemu magazynowego."));
            advMain3.DataRows.Add(GetRow(3,"Wystawiona faktura dla zamówienia."));
            advMain3.DataRows.Add(GetRow(4,"Ropoczęta praca."));
            advMain3.DataRows.Add(GetRow(5,"Zakończona praca."));
        }
        /// <summary>
        /// Builds a two-column row matching the template's cell order: column 0 feeds the image
        /// cell as an index into its ImageList, and column 1 feeds the text cell. For example,
        /// GetRow(3, ...) added to advMain3 shows the fourth icon of imageHelp3 beside the text.
        /// </summary>
        private Renvaren.Controls.AdvancedList.Row GetRow(Int32 image,String opis) {
            Renvaren.Controls.AdvancedList.Row dataRow = new Renvaren.Controls.AdvancedList.Row(2);
            dataRow[0]=image;
            dataRow[1]=opis;
            return dataRow;
        }
        #endregion
        #region Event Handlers
        private void toolBarMain_ButtonClick(object sender,System.Windows.Forms.ToolBarButtonClickEventArgs e) {
			// The button's position on the toolbar decides the action. Only toolCancel exists, at
			// position 0, so any other index does nothing.
			switch(toolBarMain.Buttons.IndexOf(e.Button)) {
				case 0: this.Close(); break;
			}
        }
        /// <summary>
        /// Runs without setting e.Cancel, so closing always proceeds, and the three lists are
        /// disposed as the window closes.
        /// </summary>
        private void FHelp_Closing(object sender, CancelEventArgs e) {
            advMain1.Dispose();
            advMain2.Dispose();
            advMain3.Dispose();
        }
        #endregion
    }
    #endregion
}
