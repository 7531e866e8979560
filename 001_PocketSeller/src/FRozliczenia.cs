/*
 * Shows one customer's open settlements in a Renvaren list, with a header holding the customer code
 * and name and a footer holding receivable and payable totals. LoadForm drives the flow: it stores
 * the customer id, fills the header and rows through Populate, then overwrites the zeroed footer
 * with PopulateSum. Amounts are negated for every non-zero type, so credits show as negative
 * values. Clicking a row's button cell or the context menu asks for confirmation, then opens a
 * cash document prefilled from the selected row, with receipt or payout chosen by the row's type.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Threading;
using System.Data.SqlServerCe;
using Renvaren.Controls;
using Renvaren.Controls.AdvancedList;
using OpenNETCF.Net;
using Microsoft.WindowsCE.Forms;

namespace Pocket_Seller
{
	/// <summary>
	/// Form prezentujący rozliczenia kontrhenta
	/// </summary>
	public class FRozliczenia : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ImageList imageToolbar;
		private System.Windows.Forms.ToolBar toolBarMain;
		private System.Windows.Forms.ToolBarButton toolCancel;
		/// <summary>
		/// Templates are indexed in the order they are added: 0 normal row, 1 selected row, 2
		/// header, 3 footer, and 4 and 5 the red copies the constructor may append; ValidateData
		/// and CellClick rely on these positions.
		/// </summary>
		private AdvancedList advMain;
		private Renvaren.Controls.AdvancedList.RowTemplate rowTemplate1;
		private Renvaren.Controls.AdvancedList.TextCell textCell1;
		private Renvaren.Controls.AdvancedList.ImageCell imageCell1;
		private Renvaren.Controls.AdvancedList.TextCell textCell2;
		private Renvaren.Controls.AdvancedList.TextCell textCell3;
		private Renvaren.Controls.AdvancedList.TextCell textCell4;
		private Renvaren.Controls.AdvancedList.TextCell textCell5;
		private Renvaren.Controls.AdvancedList.TextCell textCell6;
		private Renvaren.Controls.AdvancedList.TextCell textCell7;
		private Renvaren.Controls.AdvancedList.TextCell textCell8;
		private System.Windows.Forms.ImageList imageStatus;
		private Renvaren.Controls.AdvancedList.RowTemplate rowTemplate2;
		private Renvaren.Controls.AdvancedList.TextCell textCell9;
		private Renvaren.Controls.AdvancedList.ImageCell imageCell2;
		private Renvaren.Controls.AdvancedList.TextCell textCell10;
		private Renvaren.Controls.AdvancedList.TextCell textCell11;
		private Renvaren.Controls.AdvancedList.TextCell textCell12;
		private Renvaren.Controls.AdvancedList.TextCell textCell13;
		private Renvaren.Controls.AdvancedList.TextCell textCell14;
		private Renvaren.Controls.AdvancedList.ImageCell imageCell3;
		private System.Windows.Forms.ImageList imageButtons;
		private Renvaren.Controls.AdvancedList.RowTemplate row_Header;
		private Renvaren.Controls.AdvancedList.TextCell textCell15;
		private Renvaren.Controls.AdvancedList.TextCell textCell16;
		private Renvaren.Controls.AdvancedList.TextCell textCell17;
		private Renvaren.Controls.AdvancedList.TextCell textCell18;
		private Renvaren.Controls.AdvancedList.TextCell textCell19;
		private Renvaren.Controls.AdvancedList.TextCell textCell20;
		private System.Windows.Forms.ContextMenu contextMain;
		private System.Windows.Forms.MenuItem menuNew;
		private Renvaren.Controls.AdvancedList.RowTemplate row_Footer;
		private System.Windows.Forms.ImageList imageToolbar32;

		/// <summary>
		/// Wymagana zmienna projektanta.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Customer id set by LoadForm; Populate reads this field, and NewKasa passes it to the
		/// cash document.
		/// </summary>
		string kntId = "";

		/// <summary>
		/// Kontstruktor
		/// </summary>
		public FRozliczenia()
		{
			//
			// Wymagane dla obsługi projektanta formularzy systemu Windows Forms
			//
			InitializeComponent();

			// The clones keep the cell layout of templates 0 and 1 and change only the text
			// colour, so they land at indexes 4 and 5, the ones ValidateData assigns to overdue
			// rows.
			if (COptions.RozTermRed == 1)
			{
				//templatka zaległęj
				Renvaren.Controls.AdvancedList.RowTemplate _rowTem0 = this.advMain.Templates[0];
				Renvaren.Controls.AdvancedList.RowTemplate _rowTem2 = _rowTem0.Clone();
				_rowTem2.ForeColor = Color.Red;
				this.advMain.Templates.Add(_rowTem2);
				//templatka zaległęj - zaznaczona
				Renvaren.Controls.AdvancedList.RowTemplate _rowTem1 = this.advMain.Templates[1];
				Renvaren.Controls.AdvancedList.RowTemplate _rowTem3 = _rowTem1.Clone();
				_rowTem3.ForeColor = Color.Red;
				this.advMain.Templates.Add(_rowTem3);

				advMain.ValidateData += new Renvaren.Controls.AdvancedList.ValidateDataEventHandler(this.advMain_ValidateData);
			}
		}

		/// <summary>
		/// Ładowanie postaci z danymi
		/// </summary>
		public void LoadForm(string kntId)
		{
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			SetResolution();
			this.Text = "Rozliczenia";
			// Must be set before Populate, which builds its queries from the field rather than the
			// parameter.
			this.kntId = kntId;

			Populate();
			// Runs after Populate because Populate resets the footer to zeros.
			PopulateSum(kntId);

			this.Show();
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
		}

		/// <summary>
		/// Zwolnienie wykorzystywanych zasobów.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Metoda wymagana dla obsługi projektanta — nie należy modyfikować 
		/// jej zawartości w edytorze kodu.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FRozliczenia));
			this.rowTemplate1 = new Renvaren.Controls.AdvancedList.RowTemplate();
			this.textCell1 = new Renvaren.Controls.AdvancedList.TextCell();
			this.imageCell1 = new Renvaren.Controls.AdvancedList.ImageCell();
			this.imageStatus = new System.Windows.Forms.ImageList();
			this.textCell2 = new Renvaren.Controls.AdvancedList.TextCell();
			this.textCell3 = new Renvaren.Controls.AdvancedList.TextCell();
			this.textCell4 = new Renvaren.Controls.AdvancedList.TextCell();
			this.textCell5 = new Renvaren.Controls.AdvancedList.TextCell();
			this.textCell6 = new Renvaren.Controls.AdvancedList.TextCell();
			this.textCell7 = new Renvaren.Controls.AdvancedList.TextCell();
			this.textCell8 = new Renvaren.Controls.AdvancedList.TextCell();
			this.rowTemplate2 = new Renvaren.Controls.AdvancedList.RowTemplate();
			this.textCell9 = new Renvaren.Controls.AdvancedList.TextCell();
			this.imageCell2 = new Renvaren.Controls.AdvancedList.ImageCell();
			this.textCell10 = new Renvaren.Controls.AdvancedList.TextCell();
			this.textCell11 = new Renvaren.Controls.AdvancedList.TextCell();
			this.textCell12 = new Renvaren.Controls.AdvancedList.TextCell();
			this.textCell13 = new Renvaren.Controls.AdvancedList.TextCell();
			this.textCell14 = new Renvaren.Controls.AdvancedList.TextCell();
			this.textCell15 = new Renvaren.Controls.AdvancedList.TextCell();
			this.textCell16 = new Renvaren.Controls.AdvancedList.TextCell();
			this.imageCell3 = new Renvaren.Controls.AdvancedList.ImageCell();
			this.imageButtons = new System.Windows.Forms.ImageList();
			this.row_Header = new Renvaren.Controls.AdvancedList.RowTemplate();
			this.textCell17 = new Renvaren.Controls.AdvancedList.TextCell();
			this.textCell18 = new Renvaren.Controls.AdvancedList.TextCell();
			this.row_Footer = new Renvaren.Controls.AdvancedList.RowTemplate();
			this.textCell19 = new Renvaren.Controls.AdvancedList.TextCell();
			this.textCell20 = new Renvaren.Controls.AdvancedList.TextCell();
			this.imageToolbar = new System.Windows.Forms.ImageList();
			this.toolBarMain = new System.Windows.Forms.ToolBar();
			this.toolCancel = new System.Windows.Forms.ToolBarButton();
			this.advMain = new Renvaren.Controls.AdvancedList.AdvancedList();
			this.contextMain = new System.Windows.Forms.ContextMenu();
			this.menuNew = new System.Windows.Forms.MenuItem();
			this.imageToolbar32 = new System.Windows.Forms.ImageList();
			this.SuspendLayout();
			// 
			// rowTemplate1
			// 
			this.rowTemplate1.CellTemplates.Add(this.textCell1);
			this.rowTemplate1.CellTemplates.Add(this.imageCell1);
			this.rowTemplate1.CellTemplates.Add(this.textCell2);
			this.rowTemplate1.CellTemplates.Add(this.textCell3);
			this.rowTemplate1.CellTemplates.Add(this.textCell4);
			this.rowTemplate1.CellTemplates.Add(this.textCell5);
			this.rowTemplate1.CellTemplates.Add(this.textCell6);
			this.rowTemplate1.CellTemplates.Add(this.textCell7);
			this.rowTemplate1.CellTemplates.Add(this.textCell8);
			this.rowTemplate1.Height = 48;
			this.rowTemplate1.Name = "rowTemplate1";
			// 
			// textCell1
			// 
			this.textCell1.CellSource.ColumnName = "roz_Id";
			this.textCell1.Location = new System.Drawing.Point(0, 0);
			this.textCell1.Name = "roz_Id";
			this.textCell1.Size = new System.Drawing.Size(0, 0);
			// 
			// imageCell1
			// 
			this.imageCell1.AutoResize = true;
			this.imageCell1.AutoTransparent = true;
			this.imageCell1.CellSource.ColumnName = "roz_Typ";
			this.imageCell1.ImageList = this.imageStatus;
			this.imageCell1.Location = new System.Drawing.Point(0, 0);
			this.imageCell1.Name = "roz_Typ";
			this.imageCell1.Size = new System.Drawing.Size(16, 16);
			// 
			// imageStatus
			// 
			this.imageStatus.Images.Clear();
			this.imageStatus.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource"))));
			this.imageStatus.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource1"))));
			// 
			// textCell2
			// 
			this.textCell2.CellSource.ColumnName = "roz_NrId";
			this.textCell2.Location = new System.Drawing.Point(0, 0);
			this.textCell2.Name = "roz_NrId";
			this.textCell2.Size = new System.Drawing.Size(0, 0);
			// 
			// textCell3
			// 
			this.textCell3.CellSource.ColumnName = "roz_NrDok";
			this.textCell3.Location = new System.Drawing.Point(16, 0);
			this.textCell3.Name = "roz_NrDok";
			this.textCell3.Size = new System.Drawing.Size(-1, 16);
			this.textCell3.TextFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			// 
			// textCell4
			// 
			this.textCell4.CellSource.ColumnName = "roz_DataWyst";
			this.textCell4.FormatString = "Data wyst.: {0:dd-MM-yyyy}";
			this.textCell4.Location = new System.Drawing.Point(0, 16);
			this.textCell4.Name = "roz_DataWyst";
			this.textCell4.Size = new System.Drawing.Size(120, 16);
			// 
			// textCell5
			// 
			this.textCell5.CellSource.ColumnName = "roz_DataTerm";
			this.textCell5.FormatString = "Termin: {0:dd-MM-yyyy}";
			this.textCell5.Location = new System.Drawing.Point(120, 16);
			this.textCell5.Name = "roz_DataTerm";
			this.textCell5.Size = new System.Drawing.Size(-1, 16);
			// 
			// textCell6
			// 
			this.textCell6.CellSource.ColumnName = "roz_Kwota";
			this.textCell6.FormatString = "Wartość: {0:0.00} zł";
			this.textCell6.Location = new System.Drawing.Point(0, 32);
			this.textCell6.Name = "roz_Kwota";
			this.textCell6.Size = new System.Drawing.Size(120, 16);
			// 
			// textCell7
			// 
			this.textCell7.CellSource.ColumnName = "roz_Rozl";
			this.textCell7.FormatString = "Do zapłaty: {0:0.00} zł";
			this.textCell7.Location = new System.Drawing.Point(120, 32);
			this.textCell7.Name = "roz_Rozl";
			this.textCell7.Size = new System.Drawing.Size(-1, 16);
			// 
			// textCell8
			// 
			this.textCell8.CellSource.ColumnName = "roz_Po";
			this.textCell8.FormatString = "Po terminie: {0}";
			this.textCell8.Location = new System.Drawing.Point(0, 0);
			this.textCell8.Name = "roz_Po";
			this.textCell8.Size = new System.Drawing.Size(0, 0);
			// 
			// rowTemplate2
			// 
			this.rowTemplate2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
			this.rowTemplate2.CellTemplates.Add(this.textCell9);
			this.rowTemplate2.CellTemplates.Add(this.imageCell2);
			this.rowTemplate2.CellTemplates.Add(this.textCell10);
			this.rowTemplate2.CellTemplates.Add(this.textCell11);
			this.rowTemplate2.CellTemplates.Add(this.textCell12);
			this.rowTemplate2.CellTemplates.Add(this.textCell13);
			this.rowTemplate2.CellTemplates.Add(this.textCell14);
			this.rowTemplate2.CellTemplates.Add(this.textCell15);
			this.rowTemplate2.CellTemplates.Add(this.textCell16);
			this.rowTemplate2.CellTemplates.Add(this.imageCell3);
			this.rowTemplate2.Height = 64;
			this.rowTemplate2.Name = "rowTemplate2";
			// 
			// textCell9
			// 
			this.textCell9.CellSource.ColumnName = "roz_Id";
			this.textCell9.Location = new System.Drawing.Point(0, 0);
			this.textCell9.Name = "roz_Id";
			this.textCell9.Size = new System.Drawing.Size(0, 0);
			// 
			// imageCell2
			// 
			this.imageCell2.AutoResize = true;
			this.imageCell2.AutoTransparent = true;
			this.imageCell2.CellSource.ColumnName = "roz_Typ";
			this.imageCell2.ImageList = this.imageStatus;
			this.imageCell2.Location = new System.Drawing.Point(0, 0);
			this.imageCell2.Name = "roz_Typ";
			this.imageCell2.Size = new System.Drawing.Size(16, 16);
			// 
			// textCell10
			// 
			this.textCell10.CellSource.ColumnName = "roz_NrId";
			this.textCell10.Location = new System.Drawing.Point(0, 0);
			this.textCell10.Name = "roz_NrId";
			this.textCell10.Size = new System.Drawing.Size(0, 0);
			// 
			// textCell11
			// 
			this.textCell11.CellSource.ColumnName = "roz_NrDok";
			this.textCell11.Location = new System.Drawing.Point(16, 0);
			this.textCell11.Name = "roz_NrDok";
			this.textCell11.Size = new System.Drawing.Size(-1, 16);
			this.textCell11.TextFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			// 
			// textCell12
			// 
			this.textCell12.CellSource.ColumnName = "roz_DataWyst";
			this.textCell12.FormatString = "Data wyst.: {0:dd-MM-yyyy}";
			this.textCell12.Location = new System.Drawing.Point(0, 16);
			this.textCell12.Name = "roz_DataWyst";
			this.textCell12.Size = new System.Drawing.Size(120, 16);
			// 
			// textCell13
			// 
			this.textCell13.CellSource.ColumnName = "roz_DataTerm";
			this.textCell13.FormatString = "Termin: {0:dd-MM-yyyy}";
			this.textCell13.Location = new System.Drawing.Point(120, 16);
			this.textCell13.Name = "roz_DataTerm";
			this.textCell13.Size = new System.Drawing.Size(-1, 16);
			// 
			// textCell14
			// 
			this.textCell14.AutoHeight = true;
			this.textCell14.CellSource.ColumnName = "roz_Kwota";
			this.textCell14.FormatString = "Wartość: {0:0.00} zł";
			this.textCell14.Location = new System.Drawing.Point(0, 32);
			this.textCell14.Name = "roz_Kwota";
			this.textCell14.Size = new System.Drawing.Size(120, 16);
			// 
			// textCell15
			// 
			this.textCell15.FormatString = "Do zapłaty: {0:0.00} zł";
			this.textCell15.Location = new System.Drawing.Point(120, 32);
			this.textCell15.Name = "roz_Rozl";
			this.textCell15.Size = new System.Drawing.Size(-1, 48);
			// 
			// textCell16
			// 
			this.textCell16.CellSource.ColumnName = "roz_Po";
			this.textCell16.FormatString = "Po terminie: {0}";
			this.textCell16.Location = new System.Drawing.Point(0, 0);
			this.textCell16.Name = "roz_Po";
			this.textCell16.Size = new System.Drawing.Size(0, 0);
			// 
			// imageCell3
			// 
			this.imageCell3.CellSource.ConstantData = "0";
			this.imageCell3.ImageIndex = 0;
			this.imageCell3.ImageList = this.imageButtons;
			this.imageCell3.Location = new System.Drawing.Point(2, 48);
			this.imageCell3.Name = "cell_Roz";
			this.imageCell3.Size = new System.Drawing.Size(16, 16);
			// 
			// imageButtons
			// 
			this.imageButtons.Images.Clear();
			this.imageButtons.Images.Add(((System.Drawing.Image)(resources.GetObject("resource2"))));
			// 
			// row_Header
			// 
			this.row_Header.BackColor = System.Drawing.Color.LightGray;
			this.row_Header.CellTemplates.Add(this.textCell17);
			this.row_Header.CellTemplates.Add(this.textCell18);
			this.row_Header.Height = 32;
			this.row_Header.Name = "row_Header";
			// 
			// textCell17
			// 
			this.textCell17.FormatString = "Kod klienta: {0}";
			this.textCell17.Location = new System.Drawing.Point(0, 0);
			this.textCell17.Name = "knt_Kod";
			this.textCell17.Size = new System.Drawing.Size(-1, 16);
			// 
			// textCell18
			// 
			this.textCell18.FormatString = "Nazwa klienta: {0}";
			this.textCell18.Location = new System.Drawing.Point(0, 16);
			this.textCell18.Name = "knt_Nazwa";
			this.textCell18.Size = new System.Drawing.Size(-1, 16);
			// 
			// row_Footer
			// 
			this.row_Footer.BackColor = System.Drawing.Color.PaleGoldenrod;
			this.row_Footer.CellTemplates.Add(this.textCell19);
			this.row_Footer.CellTemplates.Add(this.textCell20);
			this.row_Footer.Height = 32;
			this.row_Footer.Name = "row_Footer";
			// 
			// textCell19
			// 
			this.textCell19.FormatString = "Należność: {0:0.00} zł";
			this.textCell19.Location = new System.Drawing.Point(0, 0);
			this.textCell19.Name = "sum_Naleznosc";
			this.textCell19.Size = new System.Drawing.Size(-1, 16);
			// 
			// textCell20
			// 
			this.textCell20.FormatString = "Zobowiązanie: {0:0.00} zł";
			this.textCell20.Location = new System.Drawing.Point(0, 16);
			this.textCell20.Name = "sum_Zobowiazanie";
			this.textCell20.Size = new System.Drawing.Size(-1, 16);
			// 
			// imageToolbar
			// 
			this.imageToolbar.Images.Clear();
			this.imageToolbar.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource3"))));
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
			// advMain
			// 
			this.advMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.advMain.ContextMenu = this.contextMain;
			this.advMain.DataRows.Clear();
			this.advMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.advMain.FooterRow = new Renvaren.Controls.AdvancedList.HeaderRow(3, new string[0]);
			this.advMain.HeaderRow = new Renvaren.Controls.AdvancedList.HeaderRow(2, new string[0]);
			this.advMain.Location = new System.Drawing.Point(0, 0);
			this.advMain.Name = "advMain";
			this.advMain.SelectedTemplateIndex = 1;
			this.advMain.ShowFooter = true;
			this.advMain.ShowHeader = true;
			this.advMain.Size = new System.Drawing.Size(240, 268);
			this.advMain.TabIndex = 6;
			this.advMain.Templates.Add(this.rowTemplate1);
			this.advMain.Templates.Add(this.rowTemplate2);
			this.advMain.Templates.Add(this.row_Header);
			this.advMain.Templates.Add(this.row_Footer);
			this.advMain.TouchScrolling = true;
			this.advMain.CellClick += new Renvaren.Controls.AdvancedList.CellEventHandler(this.advMain_CellClick);
			// 
			// contextMain
			// 
			this.contextMain.MenuItems.Add(this.menuNew);
			// 
			// menuNew
			// 
			this.menuNew.Text = "Wystaw dokument kasowy";
			this.menuNew.Click += new System.EventHandler(this.menuNew_Click);
			// 
			// imageToolbar32
			// 
			this.imageToolbar32.ImageSize = new System.Drawing.Size(32, 32);
			this.imageToolbar32.Images.Clear();
			this.imageToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource4"))));
			// 
			// FRozliczenia
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.advMain);
			this.Controls.Add(this.toolBarMain);
			this.Name = "FRozliczenia";
			this.Text = "Ładowanie...";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FRozliczenia_Closing);
			this.ResumeLayout(false);

		}
		#endregion

		// ustalenie rodzielczości
		private void SetResolution()
		{
			// On scaled screens the toolbar switches to the 32x32 image list, which holds the same
			// single icon.
			if (COptions.AppScale > 1)
			{
				toolBarMain.ImageList = imageToolbar32;
			}
		}

		// zabezpieczenie wartości wstawianej do zapytania
		private static string SqlText(string value)
		{
			// Doubles apostrophes so a quote in the value stays inside the SQL string literal;
			// null becomes an empty string.
			return value == null ? "" : value.Replace("'", "''");
		}

		/// <summary>
		/// Wypełnienie listy
		/// </summary>
		public void Populate()
		{
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

			object[] _header = new object[2];
			_header[0] = CBase.ExecuteString(String.Format("SELECT knt_Kod FROM knt_Kontrahenci WHERE knt_Id='{0}'", SqlText(kntId)));
			_header[1] = CBase.ExecuteString(String.Format("SELECT knt_Nazwa FROM knt_Kontrahenci WHERE knt_Id='{0}'", SqlText(kntId)));
			advMain.HeaderRow.SetData(_header);

			int[] _footer = new int[2];
			advMain.FooterRow.SetData(_footer);

			// Rows are limited to those with an unpaid remainder. For a type 1 item with amount
			// 100 and payment 30, roz_Kwota is -100 and roz_Rozl is -70. roz_Po is the day
			// difference between due date and now plus one, so a value below zero means the due
			// date has passed.
			advMain.DbConnector.Command = CBase.GetCommand(String.Format("SELECT roz_Id,roz_Typ,roz_NrId,roz_NrDok,roz_DataWyst,roz_DataTerm,(CASE roz_Typ WHEN 0 THEN 1 ELSE -1 END)*roz_Kwota AS roz_Kwota,(CASE roz_Typ WHEN 0 THEN 1 ELSE -1 END)*(roz_Kwota-roz_Zaplata) AS roz_Rozl,CONVERT(INT,(roz_DataTerm-GETDATE()))+1 AS roz_Po FROM roz_Rozliczenia WHERE (roz_Kwota-roz_Zaplata)>0 and roz_KntId='{0}'", SqlText(kntId)));
			advMain.Reload();

			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
		}

		//wypełenie kwot
		public void PopulateSum(string knt)
		{
			//pierwsze podstawowe rozliczenie dla kontrahenta
			decimal[] _footer = new decimal[2];

			// These totals cover every row of the type, not only those with a positive remainder
			// as the list does. The payable sum is negated, so unpaid credits of 50 and 20 show as
			// -70.
			string _sqlZapytanie_Naleznosci = "SELECT SUM(roz_Kwota-roz_Zaplata) FROM roz_Rozliczenia WHERE roz_Typ=0 AND roz_KntId='{0}'";
			string _sqlZapytanie_Zobowiazania = "SELECT SUM(roz_Kwota-roz_Zaplata)*-1 FROM roz_Rozliczenia WHERE roz_Typ=1 AND roz_KntId='{0}'";

			_footer[0] = 0;
			try
			{
				SqlCeDataReader _r = CBase.GetReader(String.Format(_sqlZapytanie_Naleznosci, SqlText(knt)));
                // When no rows match, SUM yields NULL and the total stays 0.
                if (_r.Read() && !_r.IsDBNull(0))
                    _footer[0] += (decimal)_r[0];
				_r.Close();
			}
			catch {
			}

			_footer[1] = 0;
			try
			{
				SqlCeDataReader _r2 = CBase.GetReader(String.Format(_sqlZapytanie_Zobowiazania, SqlText(knt)));
                if (_r2.Read() && !_r2.IsDBNull(0))
                    _footer[1] += (decimal)_r2[0];
				_r2.Close();
			}
			catch {
			}

			advMain.FooterRow.SetData(_footer);
		}

		private void toolBarMain_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			//powrót
			int _index = toolBarMain.Buttons.IndexOf(e.Button);
			// Only the first button, toolCancel, is handled; it refreshes the customer list before
			// closing.
			if (_index != 0) return;

			CForms.PopulateKlienci(false);
			Close();
		}

		//wystawienie kasy
		private void NewKasa()
		{
			Row _row = advMain.SelectedRow;
			if (_row == null) return;

			DialogResult _res = CMessages.MessageYesNo("Wystawić dokument kasowy?");
			if (_res != DialogResult.Yes) return;

			// Column types are assumed to be int, decimal and string; a different database type
			// makes these casts throw.
			int _rozId = (int)_row["roz_Id"];
			int _typ = (int)_row["roz_Typ"];
			// The cash document always gets a positive amount, and the direction comes from the
			// type: the row from the earlier example gives 70 as a payout.
			decimal _kwota = Math.Abs((decimal)_row["roz_Rozl"]);
			string _nrId = (string)_row["roz_NrId"];
			string _nrDok = (string)_row["roz_NrDok"];

			System.Threading.Thread.Sleep(30);
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			CForms.ShowKasaAdd(_typ == 0 ? KASA.Uiszczenie : KASA.Wyplata, kntId, _rozId, _kwota, _nrId, _nrDok);
		}

		private void advMain_CellClick(object sender, Renvaren.Controls.AdvancedList.CellEventArgs e)
		{
			Row _row = advMain.SelectedRow;
			int i = (int)_row[0];
			switch (e.Cell.Name)
			{
				case "cell_Roz":
					// Cell template 9 of template 1 is the button cell named cell_Roz. Its border
					// is drawn and DoEvents repaints it before the confirmation dialog, and the
					// border is cleared once NewKasa returns.
					advMain.Templates[1].CellTemplates[9].Border = Renvaren.Controls.AdvancedList.BorderType.FixedSingle;
					System.Windows.Forms.Application.DoEvents();

					System.Threading.Thread.Sleep(30);
					NewKasa();

					advMain.Templates[1].CellTemplates[9].Border = Renvaren.Controls.AdvancedList.BorderType.None;
					break;
			}
		}

		private void advMain_ValidateData(object sender, Renvaren.Controls.AdvancedList.ValidateDataArgs e)
		{
			// Called for each loaded row; a negative roz_Po picks the red pair at 4 and 5, and
			// every other row gets the default pair 0 and 1.
			if ((int)e.DataRow["roz_Po"] < 0)
			{
				e.DataRow.TemplateIndex = 4;
				e.DataRow.SelectedTemplateIndex = 5;
				return;
			}

			e.DataRow.TemplateIndex = 0;
			e.DataRow.SelectedTemplateIndex = 1;
		}

		private void menuNew_Click(object sender, System.EventArgs e)
		{
			NewKasa();
		}

		private void FRozliczenia_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Releases the list, and with it its data connector, when the form closes.
			advMain.Dispose();
		}
	}
}
