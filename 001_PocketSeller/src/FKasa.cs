/*
 * Lists cash documents issued from a chosen date back through a chosen number of days, in a Renvaren
 * AdvancedList fed by an SQL command. A footer shows two totals of kas_Kwota, split by kas_Typ 0
 * and 1. LoadForm must be called after construction: it sets the date and day count, which fire
 * the ValueChanged handlers, then populates the list and shows the form. Changing either control
 * queries again. Clicks on the selected row's image cells, the toolbar and the context menu lead
 * to Add, Edit, Delete or ChangeStatus, and each of those works on advMain.SelectedRow.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Pocket_Seller
{
	public class FKasa : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolBar toolBarMain;
		private System.Windows.Forms.ToolBarButton toolCancel;
		private System.Windows.Forms.ImageList imageToolbar;
		private System.Windows.Forms.Panel panelMain;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.DateTimePicker dateTimeMain;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.NumericUpDown numericDay;
		private System.Windows.Forms.ToolBarButton toolSep1;
		private System.Windows.Forms.ToolBarButton toolAdd;
		private Renvaren.Controls.AdvancedList.AdvancedList advMain;
		private Renvaren.Controls.AdvancedList.RowTemplate rowTemplate1;
		private Renvaren.Controls.AdvancedList.TextCell textCell1;
		private Renvaren.Controls.AdvancedList.ImageCell imageCell1;
		private Renvaren.Controls.AdvancedList.ImageCell imageCell2;
		private System.Windows.Forms.ContextMenu contextMain;
		private System.Windows.Forms.MenuItem menuEdit;
		private System.Windows.Forms.MenuItem menuDelete;
		private Renvaren.Controls.AdvancedList.TextCell textCell2;
		private Renvaren.Controls.AdvancedList.TextCell textCell3;
		private Renvaren.Controls.AdvancedList.TextCell textCell4;
		private Renvaren.Controls.AdvancedList.TextCell textCell5;
		private Renvaren.Controls.AdvancedList.TextCell textCell6;
		private Renvaren.Controls.AdvancedList.RowTemplate rowTemplate2;
		private Renvaren.Controls.AdvancedList.TextCell textCell7;
		private Renvaren.Controls.AdvancedList.ImageCell imageCell3;
		private Renvaren.Controls.AdvancedList.ImageCell imageCell4;
		private Renvaren.Controls.AdvancedList.TextCell textCell8;
		private Renvaren.Controls.AdvancedList.TextCell textCell9;
		private Renvaren.Controls.AdvancedList.TextCell textCell10;
		private Renvaren.Controls.AdvancedList.TextCell textCell11;
		private Renvaren.Controls.AdvancedList.TextCell textCell12;
		private Renvaren.Controls.AdvancedList.ImageCell imageCell5;
		private Renvaren.Controls.AdvancedList.ImageCell imageCell6;
		private Renvaren.Controls.AdvancedList.ImageCell imageCell7;
		private System.Windows.Forms.ImageList imageButtons;
		private System.Windows.Forms.ImageList imageDok;
		private System.Windows.Forms.ImageList imageStatus;
		private Renvaren.Controls.AdvancedList.RowTemplate sum_Footer;
		private Renvaren.Controls.AdvancedList.TextCell textCell13;
		private Renvaren.Controls.AdvancedList.TextCell textCell14;
		private System.Windows.Forms.ImageList imageToolbar32;

		/// <summary>
		/// Disposes the designer's component container only when disposing is true, then lets the
		/// base form release its controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Both row templates bind the same column names. rowTemplate2 is template 1, which
		/// SelectedTemplateIndex uses for the selected row, and it adds cell_Edit, cell_Delete and
		/// cell_Status at CellTemplates positions 8, 9 and 10, which advMain_CellClick reads by
		/// position. The footer row is built with 2, the position of sum_Footer in Templates.
		/// imageStatus is indexed by kas_Status and imageDok by kas_Typ.
		/// </summary>
		private void InitializeComponent()
		{
  System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FKasa));
  this.rowTemplate1 = new Renvaren.Controls.AdvancedList.RowTemplate();
  this.textCell1 = new Renvaren.Controls.AdvancedList.TextCell();
  this.imageCell1 = new Renvaren.Controls.AdvancedList.ImageCell();
  this.imageStatus = new System.Windows.Forms.ImageList();
  this.imageCell2 = new Renvaren.Controls.AdvancedList.ImageCell();
  this.imageDok = new System.Windows.Forms.ImageList();
  this.textCell2 = new Renvaren.Controls.AdvancedList.TextCell();
  this.textCell3 = new Renvaren.Controls.AdvancedList.TextCell();
  this.textCell4 = new Renvaren.Controls.AdvancedList.TextCell();
  this.textCell5 = new Renvaren.Controls.AdvancedList.TextCell();
  this.textCell6 = new Renvaren.Controls.AdvancedList.TextCell();
  this.rowTemplate2 = new Renvaren.Controls.AdvancedList.RowTemplate();
  this.textCell7 = new Renvaren.Controls.AdvancedList.TextCell();
  this.imageCell3 = new Renvaren.Controls.AdvancedList.ImageCell();
  this.imageCell4 = new Renvaren.Controls.AdvancedList.ImageCell();
  this.textCell8 = new Renvaren.Controls.AdvancedList.TextCell();
  this.textCell9 = new Renvaren.Controls.AdvancedList.TextCell();
  this.textCell10 = new Renvaren.Controls.AdvancedList.TextCell();
  this.textCell11 = new Renvaren.Controls.AdvancedList.TextCell();
  this.textCell12 = new Renvaren.Controls.AdvancedList.TextCell();
  this.imageCell5 = new Renvaren.Controls.AdvancedList.ImageCell();
  this.imageButtons = new System.Windows.Forms.ImageList();
  this.imageCell6 = new Renvaren.Controls.AdvancedList.ImageCell();
  this.imageCell7 = new Renvaren.Controls.AdvancedList.ImageCell();
  this.sum_Footer = new Renvaren.Controls.AdvancedList.RowTemplate();
  this.textCell13 = new Renvaren.Controls.AdvancedList.TextCell();
  this.textCell14 = new Renvaren.Controls.AdvancedList.TextCell();
  this.imageToolbar = new System.Windows.Forms.ImageList();
  this.toolBarMain = new System.Windows.Forms.ToolBar();
  this.toolCancel = new System.Windows.Forms.ToolBarButton();
  this.toolSep1 = new System.Windows.Forms.ToolBarButton();
  this.toolAdd = new System.Windows.Forms.ToolBarButton();
  this.panelMain = new System.Windows.Forms.Panel();
  this.label2 = new System.Windows.Forms.Label();
  this.dateTimeMain = new System.Windows.Forms.DateTimePicker();
  this.label1 = new System.Windows.Forms.Label();
  this.numericDay = new System.Windows.Forms.NumericUpDown();
  this.advMain = new Renvaren.Controls.AdvancedList.AdvancedList();
  this.contextMain = new System.Windows.Forms.ContextMenu();
  this.menuEdit = new System.Windows.Forms.MenuItem();
  this.menuDelete = new System.Windows.Forms.MenuItem();
  this.imageToolbar32 = new System.Windows.Forms.ImageList();
  this.panelMain.SuspendLayout();
  this.SuspendLayout();
			// 
			// rowTemplate1
			// 
			this.rowTemplate1.CellTemplates.Add(this.textCell1);
			this.rowTemplate1.CellTemplates.Add(this.imageCell1);
			this.rowTemplate1.CellTemplates.Add(this.imageCell2);
			this.rowTemplate1.CellTemplates.Add(this.textCell2);
			this.rowTemplate1.CellTemplates.Add(this.textCell3);
			this.rowTemplate1.CellTemplates.Add(this.textCell4);
			this.rowTemplate1.CellTemplates.Add(this.textCell5);
			this.rowTemplate1.CellTemplates.Add(this.textCell6);
			this.rowTemplate1.Height = 48;
			this.rowTemplate1.Name = "rowTemplate1";
			// 
			// textCell1
			// 
			this.textCell1.CellSource.ColumnName = "kas_Id";
			this.textCell1.Location = new System.Drawing.Point(0, 0);
			this.textCell1.Name = "kas_Id";
			this.textCell1.Size = new System.Drawing.Size(0, 0);
			// 
			// imageCell1
			// 
			this.imageCell1.AutoResize = true;
			this.imageCell1.AutoTransparent = true;
			this.imageCell1.CellSource.ColumnName = "kas_Status";
			this.imageCell1.ImageList = this.imageStatus;
			this.imageCell1.Location = new System.Drawing.Point(0, 0);
			this.imageCell1.Name = "kas_Status";
			this.imageCell1.Size = new System.Drawing.Size(16, 16);
			// 
			// imageStatus
			// 
			this.imageStatus.Images.Clear();
			this.imageStatus.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource"))));
			this.imageStatus.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource1"))));
			this.imageStatus.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource2"))));
			this.imageStatus.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource3"))));
			// 
			// imageCell2
			// 
			this.imageCell2.AutoResize = true;
			this.imageCell2.AutoTransparent = true;
			this.imageCell2.CellSource.ColumnName = "kas_Typ";
			this.imageCell2.ImageList = this.imageDok;
			this.imageCell2.Location = new System.Drawing.Point(14, 0);
			this.imageCell2.Name = "kas_Typ";
			this.imageCell2.Size = new System.Drawing.Size(16, 16);
			// 
			// imageDok
			// 
			this.imageDok.Images.Clear();
			this.imageDok.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource4"))));
			this.imageDok.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource5"))));
			// 
			// textCell2
			// 
			this.textCell2.CellSource.ColumnName = "kas_DataWyst";
			this.textCell2.FormatString = "{0:dd-MM-yyyy HH:mm}";
			this.textCell2.Location = new System.Drawing.Point(32, 0);
			this.textCell2.Name = "kas_DataWyst";
			this.textCell2.Size = new System.Drawing.Size(94, 16);
			// 
			// textCell3
			// 
			this.textCell3.CellSource.ColumnName = "kas_Numer";
			this.textCell3.Location = new System.Drawing.Point(126, 0);
			this.textCell3.Name = "kas_Numer";
			this.textCell3.Size = new System.Drawing.Size(-1, 16);
			// 
			// textCell4
			// 
			this.textCell4.CellSource.ColumnName = "kas_Zaplata";
			this.textCell4.FormatString = "Zapłacono: {0:0.00} zł";
			this.textCell4.Location = new System.Drawing.Point(0, 16);
			this.textCell4.Name = "kas_Zaplata";
			this.textCell4.Size = new System.Drawing.Size(100, 16);
			// 
			// textCell5
			// 
			this.textCell5.CellSource.ColumnName = "kas_Tytulem";
			this.textCell5.Location = new System.Drawing.Point(100, 16);
			this.textCell5.Name = "kas_Tytulem";
			this.textCell5.Size = new System.Drawing.Size(-1, 16);
			// 
			// textCell6
			// 
			this.textCell6.CellSource.ColumnName = "knt_Nazwa";
			this.textCell6.Location = new System.Drawing.Point(0, 32);
			this.textCell6.Name = "knt_Nazwa";
			this.textCell6.Size = new System.Drawing.Size(-1, 16);
			// 
			// rowTemplate2
			// 
			this.rowTemplate2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
			this.rowTemplate2.CellTemplates.Add(this.textCell7);
			this.rowTemplate2.CellTemplates.Add(this.imageCell3);
			this.rowTemplate2.CellTemplates.Add(this.imageCell4);
			this.rowTemplate2.CellTemplates.Add(this.textCell8);
			this.rowTemplate2.CellTemplates.Add(this.textCell9);
			this.rowTemplate2.CellTemplates.Add(this.textCell10);
			this.rowTemplate2.CellTemplates.Add(this.textCell11);
			this.rowTemplate2.CellTemplates.Add(this.textCell12);
			this.rowTemplate2.CellTemplates.Add(this.imageCell5);
			this.rowTemplate2.CellTemplates.Add(this.imageCell6);
			this.rowTemplate2.CellTemplates.Add(this.imageCell7);
			this.rowTemplate2.Height = 64;
			this.rowTemplate2.Name = "rowTemplate2";
			// 
			// textCell7
			// 
			this.textCell7.CellSource.ColumnName = "kas_Id";
			this.textCell7.Location = new System.Drawing.Point(0, 0);
			this.textCell7.Name = "kas_Id";
			this.textCell7.Size = new System.Drawing.Size(0, 0);
			// 
			// imageCell3
			// 
			this.imageCell3.AutoResize = true;
			this.imageCell3.AutoTransparent = true;
			this.imageCell3.CellSource.ColumnName = "kas_Status";
			this.imageCell3.ImageList = this.imageStatus;
			this.imageCell3.Location = new System.Drawing.Point(0, 0);
			this.imageCell3.Name = "kas_Status";
			this.imageCell3.Size = new System.Drawing.Size(16, 16);
			// 
			// imageCell4
			// 
			this.imageCell4.AutoResize = true;
			this.imageCell4.AutoTransparent = true;
			this.imageCell4.CellSource.ColumnName = "kas_Typ";
			this.imageCell4.ImageList = this.imageDok;
			this.imageCell4.Location = new System.Drawing.Point(14, 0);
			this.imageCell4.Name = "kas_Typ";
			this.imageCell4.Size = new System.Drawing.Size(16, 16);
			// 
			// textCell8
			// 
			this.textCell8.CellSource.ColumnName = "kas_DataWyst";
			this.textCell8.FormatString = "{0:dd-MM-yyyy HH:mm}";
			this.textCell8.Location = new System.Drawing.Point(32, 0);
			this.textCell8.Name = "kas_DataWyst";
			this.textCell8.Size = new System.Drawing.Size(94, 16);
			// 
			// textCell9
			// 
			this.textCell9.CellSource.ColumnName = "kas_Numer";
			this.textCell9.Location = new System.Drawing.Point(126, 0);
			this.textCell9.Name = "kas_Numer";
			this.textCell9.Size = new System.Drawing.Size(-1, 16);
			// 
			// textCell10
			// 
			this.textCell10.CellSource.ColumnName = "kas_Zaplata";
			this.textCell10.FormatString = "Zapłacono: {0:0.00} zł";
			this.textCell10.Location = new System.Drawing.Point(0, 16);
			this.textCell10.Name = "kas_Zaplata";
			this.textCell10.Size = new System.Drawing.Size(100, 16);
			// 
			// textCell11
			// 
			this.textCell11.CellSource.ColumnName = "kas_Tytulem";
			this.textCell11.Location = new System.Drawing.Point(100, 16);
			this.textCell11.Name = "kas_Tytulem";
			this.textCell11.Size = new System.Drawing.Size(-1, 16);
			// 
			// textCell12
			// 
			this.textCell12.CellSource.ColumnName = "knt_Nazwa";
			this.textCell12.Location = new System.Drawing.Point(0, 32);
			this.textCell12.Name = "knt_Nazwa";
			this.textCell12.Size = new System.Drawing.Size(-1, 16);
			// 
			// imageCell5
			// 
			this.imageCell5.AutoResize = true;
			this.imageCell5.AutoTransparent = true;
			this.imageCell5.CellSource.ConstantData = "0";
			this.imageCell5.ImageIndex = 0;
			this.imageCell5.ImageList = this.imageButtons;
			this.imageCell5.Location = new System.Drawing.Point(2, 48);
			this.imageCell5.Name = "cell_Edit";
			this.imageCell5.Size = new System.Drawing.Size(16, 16);
			// 
			// imageButtons
			// 
			this.imageButtons.Images.Clear();
			this.imageButtons.Images.Add(((System.Drawing.Image)(resources.GetObject("resource6"))));
			this.imageButtons.Images.Add(((System.Drawing.Image)(resources.GetObject("resource7"))));
			this.imageButtons.Images.Add(((System.Drawing.Image)(resources.GetObject("resource8"))));
			// 
			// imageCell6
			// 
			this.imageCell6.AutoResize = true;
			this.imageCell6.AutoTransparent = true;
			this.imageCell6.CellSource.ConstantData = "1";
			this.imageCell6.ImageIndex = 1;
			this.imageCell6.ImageList = this.imageButtons;
			this.imageCell6.Location = new System.Drawing.Point(20, 48);
			this.imageCell6.Name = "cell_Delete";
			this.imageCell6.Size = new System.Drawing.Size(16, 16);
			// 
			// imageCell7
			// 
			this.imageCell7.AutoResize = true;
			this.imageCell7.CellSource.ConstantData = "2";
			this.imageCell7.ImageIndex = 2;
			this.imageCell7.ImageList = this.imageButtons;
			this.imageCell7.Location = new System.Drawing.Point(38, 48);
			this.imageCell7.Name = "cell_Status";
			this.imageCell7.Size = new System.Drawing.Size(16, 16);
			// 
			// sum_Footer
			// 
			this.sum_Footer.CellTemplates.Add(this.textCell13);
			this.sum_Footer.CellTemplates.Add(this.textCell14);
			this.sum_Footer.Name = "sum_Footer";
			// 
			// textCell13
			// 
			this.textCell13.FormatString = "Pobrano: {0:0.00} zł";
			this.textCell13.Location = new System.Drawing.Point(0, 0);
			this.textCell13.Name = "sum_Pobrano";
			this.textCell13.Size = new System.Drawing.Size(120, 16);
			// 
			// textCell14
			// 
			this.textCell14.FormatString = "Wydano: {0:0.00} zł";
			this.textCell14.Location = new System.Drawing.Point(120, 0);
			this.textCell14.Name = "sum_Wydano";
			this.textCell14.Size = new System.Drawing.Size(-1, 16);
			// 
			// imageToolbar
			// 
			this.imageToolbar.Images.Clear();
			this.imageToolbar.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource9"))));
			this.imageToolbar.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource10"))));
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
			this.toolAdd.ToolTipText = "Nowy dokument kasowy";
			// 
			// panelMain
			// 
			this.panelMain.Controls.Add(this.label2);
			this.panelMain.Controls.Add(this.dateTimeMain);
			this.panelMain.Controls.Add(this.label1);
			this.panelMain.Controls.Add(this.numericDay);
			this.panelMain.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelMain.Location = new System.Drawing.Point(0, 0);
			this.panelMain.Name = "panelMain";
			this.panelMain.Size = new System.Drawing.Size(240, 24);
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label2.Location = new System.Drawing.Point(125, 4);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(32, 16);
			this.label2.Text = "Data:";
			// 
			// dateTimeMain
			// 
			this.dateTimeMain.CalendarFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.dateTimeMain.CustomFormat = "dd-MM-yyyy";
			this.dateTimeMain.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.dateTimeMain.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimeMain.Location = new System.Drawing.Point(160, 2);
			this.dateTimeMain.MinDate = new System.DateTime(2006, 1, 1, 0, 0, 0, 0);
			this.dateTimeMain.Name = "dateTimeMain";
			this.dateTimeMain.Size = new System.Drawing.Size(76, 20);
			this.dateTimeMain.TabIndex = 2;
			this.dateTimeMain.Value = new System.DateTime(2006, 1, 1, 0, 0, 0, 0);
			this.dateTimeMain.ValueChanged += new System.EventHandler(this.dateTimeMain_ValueChanged);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label1.Location = new System.Drawing.Point(1, 5);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(63, 16);
			this.label1.Text = "Dni wstecz:";
			// 
			// numericDay
			// 
			this.numericDay.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.numericDay.Location = new System.Drawing.Point(64, 2);
			this.numericDay.Name = "numericDay";
			this.numericDay.Size = new System.Drawing.Size(57, 20);
			this.numericDay.TabIndex = 0;
			this.numericDay.ValueChanged += new System.EventHandler(this.numericDay_ValueChanged);
			// 
			// advMain
			// 
			this.advMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.advMain.ContextMenu = this.contextMain;
			this.advMain.DataRows.Clear();
			this.advMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.advMain.FooterRow = new Renvaren.Controls.AdvancedList.HeaderRow(2, new string[] {
		resources.GetString("advMain.FooterRow")});
			this.advMain.Location = new System.Drawing.Point(0, 24);
			this.advMain.Name = "advMain";
			this.advMain.SelectedTemplateIndex = 1;
			this.advMain.ShowFooter = true;
			this.advMain.Size = new System.Drawing.Size(240, 244);
			this.advMain.TabIndex = 9;
			this.advMain.Templates.Add(this.rowTemplate1);
			this.advMain.Templates.Add(this.rowTemplate2);
			this.advMain.Templates.Add(this.sum_Footer);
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
			// imageToolbar32
			// 
			this.imageToolbar32.ImageSize = new System.Drawing.Size(32, 32);
			this.imageToolbar32.Images.Clear();
			this.imageToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource11"))));
			this.imageToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource12"))));
			// 
			// FKasa
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.advMain);
			this.Controls.Add(this.panelMain);
			this.Controls.Add(this.toolBarMain);
			this.Name = "FKasa";
			this.Text = "Ładowanie...";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FKasa_Closing);
			this.panelMain.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Only builds the controls; no data is loaded until LoadForm runs.
		/// </summary>
		public FKasa()
		{
			InitializeComponent();
		}

		/// <summary>
		/// If today's date is before the picker's MinDate, the method shows an error and returns
		/// without calling Show, so the form stays hidden.
		/// </summary>
		public void LoadForm()
		{
			Cursor.Current = Cursors.WaitCursor;

			Text = "Dokumenty kasowe";
			// kontrola poprawności daty
			if (DateTime.Today < dateTimeMain.MinDate)
			{
				CMessages.MessageDataError();
				Cursor.Current = Cursors.Default;
				return;
			}

			// Each assignment fires its ValueChanged handler, and so Populate, when the value
			// differs from the current one. The list can therefore load more than once before the
			// explicit Populate below.
			dateTimeMain.Value = DateTime.Today;
			numericDay.Value = COptions.KomunikatyDays;

			SetResolution();
			Populate();

			Show();
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// When AppScale is above 1, the toolbar switches to the 32-pixel list. Both lists hold two
		/// images in the same order, so ImageIndex 0 and 1 still match toolCancel and toolAdd.
		/// </summary>
		private void SetResolution()
		{
			// tryb rozdzielczości ekranu duży
			if (COptions.AppScale > 1)
			{
				toolBarMain.ImageList = imageToolbar32;
			}
		}

		public void Populate()
		{
			Cursor.Current = Cursors.WaitCursor;

			// The range starts numericDay days before the picked date. For example, a picked date
			// of the 10th with 3 days gives the 7th through the 10th. The returned fragment is
			// appended directly after kas_DataWyst.
			string strZakres = CTools.GetSqlBetween(dateTimeMain.Value.AddDays((double) -numericDay.Value), dateTimeMain.Value);
			
			// tworzenie polecenia SQL zwracające dokumenty dla danego okresu
			// 0  - Id
			// 1  - Status wysyłki
			// 2  - Typ dokumentu
			// 3  - Data wystawienia
			// 4  - Numer
			// 5  - Zapłacono
			// 6  - Tytułem
			// 7  - Nazwa klienta
			System.Data.SqlServerCe.SqlCeCommand command = CBase.GetCommand(
				string.Format("SELECT kas_Id,kas_Status,kas_Typ,kas_DataWyst,kas_Numer,kas_Zaplata,kas_Tytulem," +
				"knt_Nazwa+', '+knt_Miasto+', '+knt_Adres AS knt_Nazwa " +
				"FROM kas_Kasa LEFT JOIN knt_Kontrahenci ON kas_KntId=knt_Id WHERE kas_DataWyst {0} " +
				"ORDER BY kas_DataWyst DESC", strZakres));
			// The selected column names must match the cells' CellSource.ColumnName values. The
			// LEFT JOIN keeps documents that have no matching contractor.
			advMain.DbConnector.Command = command;
			try
			{
				advMain.Reload();
			}
			catch
			{
				CMessages.MessageError("Błąd podczas ładowania danych!");
			}
			// The command is disposed whether Reload succeeded or not.
			command.Dispose();
			
			// suma wartości
			PopulateSum();

			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// The first sum, for kas_Typ 0, goes to sum_Pobrano and the second, for kas_Typ 1, goes to
		/// sum_Wydano, in array order. Any exception is swallowed, so the footer keeps its previous
		/// values.
		/// </summary>
		private void PopulateSum()
		{
			decimal[] arrSum = new decimal[2] {0, 0};

			try
			{
				string strZakres = CTools.GetSqlBetween(dateTimeMain.Value.AddDays((double) -numericDay.Value), dateTimeMain.Value);
				arrSum[0] = CBase.ExecuteDecimal("SELECT ROUND(SUM(kas_Kwota),2) FROM kas_Kasa " +
					"LEFT JOIN knt_Kontrahenci ON kas_KntId=knt_Id WHERE kas_Typ=0 AND kas_DataWyst " + strZakres);
				arrSum[1] = CBase.ExecuteDecimal("SELECT ROUND(SUM(kas_Kwota),2) FROM kas_Kasa " +
					"LEFT JOIN knt_Kontrahenci ON kas_KntId=knt_Id WHERE kas_Typ=1 AND kas_DataWyst " + strZakres);
				advMain.FooterRow.SetData(arrSum);
			}
			catch
			{}
		}

		/// <summary>
		/// Leaves the wait cursor on and opens the client picker in KLIENT.Kasa mode; this method
		/// does not reload the list.
		/// </summary>
		private void Add()
		{
			Cursor.Current = Cursors.WaitCursor;
			CForms.ShowKlienci(KLIENT.Kasa);
		}

		/// <summary>
		/// Does nothing when no row is selected; otherwise opens the document by its kas_Id.
		/// </summary>
		private void Edit()
		{
			Renvaren.Controls.AdvancedList.Row row = advMain.SelectedRow;

			if (row != null)
			{
				Cursor.Current = Cursors.WaitCursor;
				int id = Convert.ToInt32(row["kas_Id"]);

				CForms.ShowKasaAdd(id);
			}
		}

		private void Delete()
		{
			Renvaren.Controls.AdvancedList.Row row = advMain.SelectedRow;

			if (row != null)
			{
				// sprawdzanie statusu, tylko 0 - utworzony lokalnie
				if (Int32.Parse(row["kas_Status"].ToString()) == 0)
				{
					if (CMessages.MessageDel() == DialogResult.Yes)
					{
						Cursor.Current = Cursors.WaitCursor;
						int id = Convert.ToInt32(row["kas_Id"]);
						CBase.ExecuteSql(string.Format("DELETE kas_Kasa WHERE kas_Id={0}", id));
						Populate();
						PopulateSum();
						Cursor.Current = Cursors.Default;
					}
				}
				// 1 - odebrany, 2 - wysłany, 3 - dokument wygenerował inny dokument
				else
					CMessages.MessageOk("Nie można usunąć wysłanego dokumentu kasowego!");
			}
		}

		private void SaveSaldoKlienta(int kasKntId)
		{}

		private void toolBarMain_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// The separator sits at index 1, which is why Add is case 2.
			int index = toolBarMain.Buttons.IndexOf(e.Button);

			switch (index)
			{
			// Anuluj
			case 0:
				Close();
				break;
			// Dodaj
			case 2:
				Add();
				break;
			}
		}

		private void numericDay_ValueChanged(object sender, System.EventArgs e)
		{
			Populate();
		}

		private void dateTimeMain_ValueChanged(object sender, System.EventArgs e)
		{
			Populate();
		}

		/// <summary>
		/// Matches the clicked cell by name, briefly draws a border on the matching template cell
		/// (DoEvents paints it and the 30 ms sleep keeps it visible), runs the action, then removes
		/// the border.
		/// </summary>
		private void advMain_CellClick(object sender, Renvaren.Controls.AdvancedList.CellEventArgs e)
		{
			Renvaren.Controls.AdvancedList.Cell cell = e.Cell;

			switch (cell.Name)
			{
			// Edytuj
			case "cell_Edit":
				advMain.Templates[1].CellTemplates[8].Border = Renvaren.Controls.AdvancedList.BorderType.SingleLine;
				Application.DoEvents();
				System.Threading.Thread.Sleep(30);
				Edit();
				advMain.Templates[1].CellTemplates[8].Border = Renvaren.Controls.AdvancedList.BorderType.None;
				break;
			// Usuń
			case "cell_Delete":
				advMain.Templates[1].CellTemplates[9].Border = Renvaren.Controls.AdvancedList.BorderType.SingleLine;
				Application.DoEvents();
				System.Threading.Thread.Sleep(30);
				Delete();
				advMain.Templates[1].CellTemplates[9].Border = Renvaren.Controls.AdvancedList.BorderType.None;
				break;
			// status
			case "cell_Status":
				advMain.Templates[1].CellTemplates[10].Border = Renvaren.Controls.AdvancedList.BorderType.SingleLine;
				Application.DoEvents();
				System.Threading.Thread.Sleep(30);
				ChangeStatus();
				advMain.Templates[1].CellTemplates[10].Border = Renvaren.Controls.AdvancedList.BorderType.None;
				break;
			}
		}

		private void advMain_DoubleClick(object sender, System.EventArgs e)
		{
			Edit();
		}

		private void menuEdit_Click(object sender, System.EventArgs e)
		{
			Edit();
		}

		private void menuDelete_Click(object sender, System.EventArgs e)
		{
			Delete();
		}

		/// <summary>
		/// XOR with 1 flips the lowest bit: 0 becomes 1, 1 becomes 0, 2 becomes 3 and 3 becomes 2.
		/// </summary>
		private void ChangeStatus()
		{
			if (CMessages.MessageYesNo("Zmienić status wysyłki?") == DialogResult.Yes)
			{
				Renvaren.Controls.AdvancedList.Row row = advMain.SelectedRow;

				if (row != null)
				{
					Cursor.Current = Cursors.WaitCursor;
					int id = Convert.ToInt32(row["kas_Id"]);
					int status = Convert.ToInt32(row["kas_Status"]) ^ 1;
					CBase.ExecuteSql(string.Format("UPDATE kas_Kasa SET kas_Status={0} WHERE kas_Id={1}", status,id));
					// Writing the new status into the row updates its status icon without running
					// the query again.
					row["kas_Status"] = status;
					Cursor.Current = Cursors.Default;
				}
			}
		}

		/// <summary>
		/// Disposes the list when the form closes.
		/// </summary>
		private void FKasa_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			advMain.Dispose();
		}
	}
}
