/*
 * Builds sales and cash-register reports from the document database and shows them in a grid on a
 * form. LoadForm must run first: it picks the first report, sets the date pickers to the current
 * month, picks toolbar icons and shows the form. Clicking Wykonaj calls Populate, which builds one
 * SQL query for the combo's selected index, gives it to the grid's connector, loads the rows and
 * styles each column by position. The chosen index and date range are then kept in fields, and
 * Print reads them together with the grid's command text to print the same report again.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.Common;
using Renvaren.Controls.SmartGrid;
using Renvaren.Controls.OutlookControls;

namespace Pocket_Seller
{
	/// <summary>
	/// Form whose constructor only creates the controls; until LoadForm runs, the pickers hold
	/// their designer values and the grid is empty.
	/// </summary>
	public class FZestawienia : System.Windows.Forms.Form
	{
		/// <summary>
		/// Index of the last report produced, or -1 while none has been run; the print branch of
		/// the toolbar handler refuses to print while it is -1.
		/// </summary>
		private int typZestawienia=-1;
		/// <summary>
		/// Date range of the last run, captured together with typZestawienia so printing uses the
		/// range the grid was built from, even if the pickers changed since.
		/// </summary>
		private DateTime dateFrom, dateTo;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolBar toolBarMain;
		private System.Windows.Forms.ToolBarButton toolCancel;
		private System.Windows.Forms.ImageList imageToolbar;
		private System.Windows.Forms.Panel panelMain;
		/// <summary>
		/// Grid whose DbConnector.Command keeps the SQL of the last report, which Print executes a
		/// second time.
		/// </summary>
		private Renvaren.Controls.SmartGrid.SmartGrid smartMain;
		/// <summary>
		/// Its SelectedIndex selects the case in Populate, so the order of the combo items must
		/// match the case numbers 0 to 10.
		/// </summary>
		private System.Windows.Forms.ComboBox comboMain;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.DateTimePicker dateSelect1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.DateTimePicker dateSelect2;
		private System.Windows.Forms.ToolBarButton toolPrint;
		private System.Windows.Forms.ToolBarButton toolSep1;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
		private Renvaren.Controls.OutlookControls.ImageButton buttonOk;
		/// <summary>
		/// Set of 32-pixel icons that SetResolution swaps in; it holds three icons, the same count
		/// as imageToolbar, so the buttons' ImageIndex values stay valid.
		/// </summary>
		private System.Windows.Forms.ImageList imageToolbar32;

		public FZestawienia()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Sets up defaults but does not call Populate, so the grid stays empty until the user
		/// presses Wykonaj.
		/// </summary>
		public void LoadForm()
		{
			// The wait cursor covers the setup and the call to Show, and is reset at the end.
			Cursor.Current=Cursors.WaitCursor;
			// Title
			this.Text="Zestawienia";
			// Combo
			comboMain.SelectedIndex=0;
			// Resolution
			SetResolution();
			// Dates
			int month,year;
			DateTime d1,d2;
			DateTime dt=DateTime.Now;
			month=dt.Month;
			DateTime dt2=DateTime.Now;
			year=dt2.Year;
			// First day of the current month.
			d1=new DateTime(year,month,1);
			// The last day is found as the first day of the following month minus one day. In
			// month 2 that gives the first day of month 3 minus one, so leap years need no special
			// handling. Month 12 has no month 13, so it rolls to the first day of month 1 of the
			// next year instead.
			if(month<12)
				d2=new DateTime(year,month+1,1).AddDays(-1);
			else
				d2=new DateTime(year+1,1,1).AddDays(-1);
			// Both pickers get the computed range before the form is shown.
			dateSelect1.Value=d1;
			dateSelect2.Value=d2;
			// Option
			CheckPrint();
			// Open
			this.Show();
			Cursor.Current=Cursors.Default;
		}

		/// <summary>
		/// Chooses the larger toolbar icons when the application scale factor is above 1; otherwise
		/// the designer's image list stays in place.
		/// </summary>
		private void SetResolution()
		{
			if(COptions.AppScale>1)
			{
				toolBarMain.ImageList=this.imageToolbar32;
			}
		}


		/// <summary>
		/// Each case follows the same pattern: build the SQL, set it as the grid command, clear the
		/// old columns, call LoadData(true), and style the columns by index. An exception anywhere
		/// in the try block, including styling a column index the SELECT did not produce, ends in
		/// the error message. The finally block closes the connector and resumes layout in every
		/// case.
		/// </summary>
		public void Populate()
		{
			Cursor.Current=Cursors.WaitCursor;

			// Styles
			string errMsg="Błąd podczas generowania zestawienia!";
			// These names must match the Name values of the four Style objects registered on the
			// grid in InitializeComponent.
			string style="styleText";
			string styleAlt="styleTextAlt";
			string styleNum="styleNumeric";
			string styleNumAlt="styleNumericAlt";
			DateTime date1=dateSelect1.Value;
			DateTime date2=dateSelect2.Value;
			// Aggregate columns shared by cases 0 to 4 and 6: the summed quantity, the net value
			// and the gross value. The net unit price has the percentage discount applied and is
			// rounded to 2 places before it is multiplied by the quantity. For example, with
			// doe_Netto 10.00, doe_Rabat 15 and quantity 3, the unit price is 8.50 and the Netto
			// column is 25.50. The gross value adds the VAT expression returned by CTools.GetVat.
			string fZ="ROUND(SUM(doe_Ilosc),2)AS [Ilość],"+
				"ROUND(SUM(ROUND(doe_Netto*(1-doe_Rabat/100.0),2)*doe_Ilosc),2) AS [Netto],"+
				"ROUND(SUM(ROUND(ROUND(doe_Netto*(1-doe_Rabat/100),2)*(1+("+CTools.GetVat()+")/100.0),2)*doe_Ilosc),2) AS [Brutto]";

			string sql="";
			// Each case index matches one combo item, in order; any other index falls through to
			// default.
			switch(comboMain.SelectedIndex)
			{
				// The SQL Server conversion style 120 produces text starting with yyyy-mm-dd.
				// Cutting it to 10 characters gives one row per day. Cases 1 and 2 cut it to 7 and
				// 4 characters, giving one row per month and per year.
				case 0:
					// The filter dok_Typ<4 keeps only document types 0 to 3. The text from
					// CTools.GetSqlBetween is appended straight after dok_DataWyst to form the
					// date condition.
					sql="SELECT {0} AS [Dzień],"+fZ+" FROM doe_DokElementy INNER JOIN dok_Dokumenty ON doe_DokId=dok_Id "+
						"WHERE dok_Typ<4 AND dok_DataWyst "+
						CTools.GetSqlBetween(date1,date2)+" GROUP BY {0}";
					// String.Format fills both {0} placeholders, so the same expression is
					// selected and grouped on.
					smartMain.DbConnector.Command=CBase.GetCommand(String.Format(sql,"CONVERT(NVARCHAR(10), dok_DataWyst,120)"));
					try
					{
						smartMain.SuspendLayout();
						// Removing the previous report's columns first lets the new result set,
						// which may have a different width, set up its own columns.
						smartMain.Columns.Clear();
						smartMain.LoadData(true);
						// Style
						smartMain.Columns[0].Style=style;
						// Cases 0 to 3 and 6 return four columns: the text key first, then three
						// numeric columns.
						smartMain.Columns[1].Style=styleNum;
						smartMain.Columns[2].Style=styleNum;
						smartMain.Columns[3].Style=styleNum;
						smartMain.Columns[0].SelectionStyle=style;
						smartMain.Columns[1].SelectionStyle=styleNum;
						smartMain.Columns[2].SelectionStyle=styleNum;
						smartMain.Columns[3].SelectionStyle=styleNum;
						smartMain.Columns[0].AlternatingStyle=styleAlt;
						smartMain.Columns[1].AlternatingStyle=styleNumAlt;
						smartMain.Columns[2].AlternatingStyle=styleNumAlt;
						smartMain.Columns[3].AlternatingStyle=styleNumAlt;
					}
					catch
					{
						Cursor.Current=Cursors.Default;
						CMessages.MessageOk(errMsg);
					}
					finally
					{
						// Runs after both success and failure, so the connector is never left open
						// and layout is always resumed.
						smartMain.CloseConnector();
						smartMain.ResumeLayout();
					}
					break;
				// Same query as case 0, but grouped on the year-month prefix of the date.
				case 1:
					sql="SELECT {0} AS [Miesiąc],"+fZ+" FROM doe_DokElementy INNER JOIN dok_Dokumenty ON doe_DokId=dok_Id "+
						"WHERE dok_Typ<4 AND dok_DataWyst "+
						CTools.GetSqlBetween(date1,date2)+" GROUP BY {0}";
					smartMain.DbConnector.Command=CBase.GetCommand(String.Format(sql,"CONVERT(NVARCHAR(7), dok_DataWyst,120)"));
					try
					{
						smartMain.SuspendLayout();
						smartMain.Columns.Clear();
						smartMain.LoadData(true);
						// Style
						smartMain.Columns[0].Style=style;
						smartMain.Columns[1].Style=styleNum;
						smartMain.Columns[2].Style=styleNum;
						smartMain.Columns[3].Style=styleNum;
						smartMain.Columns[0].SelectionStyle=style;
						smartMain.Columns[1].SelectionStyle=styleNum;
						smartMain.Columns[2].SelectionStyle=styleNum;
						smartMain.Columns[3].SelectionStyle=styleNum;
						smartMain.Columns[0].AlternatingStyle=styleAlt;
						smartMain.Columns[1].AlternatingStyle=styleNumAlt;
						smartMain.Columns[2].AlternatingStyle=styleNumAlt;
						smartMain.Columns[3].AlternatingStyle=styleNumAlt;
					}
					catch
					{
						Cursor.Current=Cursors.Default;
						CMessages.MessageOk(errMsg);
					}
					finally
					{
						smartMain.CloseConnector();
						smartMain.ResumeLayout();
					}
					break;
				// Same query again, grouped on the four-digit year.
				case 2:
					sql="SELECT {0} AS [Rok],"+fZ+" FROM doe_DokElementy INNER JOIN dok_Dokumenty ON doe_DokId=dok_Id "+
						"WHERE dok_Typ<4 AND dok_DataWyst "+
						CTools.GetSqlBetween(date1,date2)+" GROUP BY {0}";
					smartMain.DbConnector.Command=CBase.GetCommand(String.Format(sql,"CONVERT(NVARCHAR(4), dok_DataWyst,120)"));
					try
					{
						smartMain.SuspendLayout();
						smartMain.Columns.Clear();
						smartMain.LoadData(true);
						// Style
						smartMain.Columns[0].Style=style;
						smartMain.Columns[1].Style=styleNum;
						smartMain.Columns[2].Style=styleNum;
						smartMain.Columns[3].Style=styleNum;
						smartMain.Columns[0].SelectionStyle=style;
						smartMain.Columns[1].SelectionStyle=styleNum;
						smartMain.Columns[2].SelectionStyle=styleNum;
						smartMain.Columns[3].SelectionStyle=styleNum;
						smartMain.Columns[0].AlternatingStyle=styleAlt;
						smartMain.Columns[1].AlternatingStyle=styleNumAlt;
						smartMain.Columns[2].AlternatingStyle=styleNumAlt;
						smartMain.Columns[3].AlternatingStyle=styleNumAlt;
					}
					catch
					{
						Cursor.Current=Cursors.Default;
						CMessages.MessageOk(errMsg);
					}
					finally
					{
						smartMain.CloseConnector();
						smartMain.ResumeLayout();
					}
					break;
				// Joins the client table and groups by client name, so clients that share a name
				// are merged into one row.
				case 3:
					sql="SELECT {0} AS [Klient],"+fZ+" FROM doe_DokElementy INNER JOIN dok_Dokumenty ON doe_DokId=dok_Id "+
						"INNER JOIN knt_Kontrahenci ON dok_KntId=knt_Id WHERE dok_Typ<4 AND dok_DataWyst "+
						CTools.GetSqlBetween(date1,date2)+" GROUP BY {0}";
					smartMain.DbConnector.Command=CBase.GetCommand(String.Format(sql,"knt_Nazwa"));
					try
					{
						smartMain.SuspendLayout();
						smartMain.Columns.Clear();
						smartMain.LoadData(true);
						// Style
						smartMain.Columns[0].Style=style;
						smartMain.Columns[1].Style=styleNum;
						smartMain.Columns[2].Style=styleNum;
						smartMain.Columns[3].Style=styleNum;
						smartMain.Columns[0].SelectionStyle=style;
						smartMain.Columns[1].SelectionStyle=styleNum;
						smartMain.Columns[2].SelectionStyle=styleNum;
						smartMain.Columns[3].SelectionStyle=styleNum;
						smartMain.Columns[0].AlternatingStyle=styleAlt;
						smartMain.Columns[1].AlternatingStyle=styleNumAlt;
						smartMain.Columns[2].AlternatingStyle=styleNumAlt;
						smartMain.Columns[3].AlternatingStyle=styleNumAlt;
					}
					catch
					{
						Cursor.Current=Cursors.Default;
						CMessages.MessageOk(errMsg);
					}
					finally
					{
						smartMain.CloseConnector();
						smartMain.ResumeLayout();
					}
					break;
				case 4:
					// The grid first receives the raw doe_TwrId values in column 0, grouped by
					// that id.
					sql="SELECT {0} AS [Towar],"+fZ+" FROM doe_DokElementy INNER JOIN dok_Dokumenty ON doe_DokId=dok_Id "+
						"WHERE dok_Typ<4 AND dok_DataWyst "+
						CTools.GetSqlBetween(date1,date2)+" GROUP BY doe_TwrId";
					smartMain.DbConnector.Command=CBase.GetCommand(String.Format(sql,"doe_TwrId"));
					try
					{
						smartMain.SuspendLayout();
						smartMain.Columns.Clear();
						smartMain.LoadData(true);
						// Replaces each id with the product name, running one extra query per row.
						// Single quotes are doubled so the id can sit inside the SQL literal.
						foreach(Row row in smartMain.Rows)
						{
							string val=CBase.ExecuteString(string.Format("SELECT twr_Nazwa FROM twr_Towary WHERE twr_Id='{0}'",row[0].ToString().Replace("'","''")));
							row[0]=val;
						}
						// Style
						smartMain.Columns[0].Style=style;
						smartMain.Columns[1].Style=styleNum;
						smartMain.Columns[2].Style=styleNum;
						smartMain.Columns[3].Style=styleNum;
						smartMain.Columns[0].SelectionStyle=style;
						smartMain.Columns[1].SelectionStyle=styleNum;
						smartMain.Columns[2].SelectionStyle=styleNum;
						smartMain.Columns[3].SelectionStyle=styleNum;
						smartMain.Columns[0].AlternatingStyle=styleAlt;
						smartMain.Columns[1].AlternatingStyle=styleNumAlt;
						smartMain.Columns[2].AlternatingStyle=styleNumAlt;
						smartMain.Columns[3].AlternatingStyle=styleNumAlt;
					}
					catch
					{
						Cursor.Current=Cursors.Default;
						CMessages.MessageOk(errMsg);
					}
					finally
					{
						smartMain.CloseConnector();
						smartMain.ResumeLayout();
					}
					break;
				case 5:
					// Documents are counted per type with separate queries. In the main query each
					// document is repeated once for each of its item rows because of the join, so
					// counting there would count lines. The counts are then inserted as literals
					// into a CASE.
					int[] ilosc=new int[4];
					for(int i=0;i<4;i++)
					{
						CBase.rdr=CBase.ExecuteReader("SELECT Count(dok_Typ) From dok_Dokumenty Where dok_Typ ="+i+"AND dok_DataWyst "+CTools.GetSqlBetween(date1,date2));
						if(CBase.rdr.Read())
						{
							try
							{
								// An empty value leaves the count at its default 0, and a value
								// that fails to convert also sets 0.
								if(CBase.rdr[0].ToString().Length>0)
									ilosc[i]=System.Convert.ToInt32(CBase.rdr[0].ToString());
							}
							catch
							{
								ilosc[i]=0;
							}
						}
						CBase.rdr.Close();
					}
					// The LEFT JOIN keeps documents that have no item rows, so a type with only
					// empty documents still gets a row, with null sums. The Ilość column uses the
					// literal counts collected above.
					sql="SELECT (CASE dok_Typ WHEN 0 Then 'Zamówienie' WHEN 1 Then 'Faktura' WHEN 2 Then 'Paragon' WHEN 3 Then 'WZ' END) AS Dokument, "+
						"(CASE dok_Typ WHEN 0 Then "+ilosc[0]+" WHEN 1 Then "+ilosc[1]+" WHEN 2 Then "+ilosc[2]+" WHEN 3 Then "+ilosc[3]+" END) AS Ilość, "+
						"ROUND(SUM(ROUND(doe_Netto*(1-doe_Rabat/100.0),2)*doe_Ilosc),2) AS [Netto],"+
						"ROUND(SUM(ROUND(ROUND(doe_Netto*(1-doe_Rabat/100.0),2)*(1+("+CTools.GetVat()+")/100.0),2)*doe_Ilosc),2) AS [Brutto] "+
						"FROM dok_Dokumenty Left JOIN doe_DokElementy ON doe_DokId=dok_Id "+
						"WHERE dok_Typ<4 AND dok_DataWyst "+
						CTools.GetSqlBetween(date1,date2)+" GROUP BY dok_Typ ORDER BY dok_Typ";
					// This SQL has no {0} placeholder, so String.Format returns it unchanged.
					smartMain.DbConnector.Command=CBase.GetCommand(String.Format(sql,"dok_Typ"));
					try
					{
						smartMain.SuspendLayout();
						smartMain.Columns.Clear();
						smartMain.LoadData(true);
						// Style
						smartMain.Columns[0].Style=style;
						smartMain.Columns[1].Style=styleNum;
						smartMain.Columns[2].Style=styleNum;
						smartMain.Columns[3].Style=styleNum;
						smartMain.Columns[0].SelectionStyle=style;
						smartMain.Columns[1].SelectionStyle=styleNum;
						smartMain.Columns[2].SelectionStyle=styleNum;
						smartMain.Columns[3].SelectionStyle=styleNum;
						smartMain.Columns[0].AlternatingStyle=styleAlt;
						smartMain.Columns[1].AlternatingStyle=styleNumAlt;
						smartMain.Columns[2].AlternatingStyle=styleNumAlt;
						smartMain.Columns[3].AlternatingStyle=styleNumAlt;
					}
					catch
					{
						Cursor.Current=Cursors.Default;
						CMessages.MessageOk(errMsg);
					}
					finally
					{
						smartMain.CloseConnector();
						smartMain.ResumeLayout();
					}
					break;
				case 6:
					// The payment type decides the group. Values outside 0 to 3 get no label, so
					// they collect into a single row with a null key.
					sql="SELECT {0} AS [Płatność],"+fZ+" FROM doe_DokElementy INNER JOIN dok_Dokumenty ON doe_DokId=dok_Id "+
						"WHERE dok_Typ<4 AND dok_DataWyst "+
						CTools.GetSqlBetween(date1,date2)+" GROUP BY {0}";
					smartMain.DbConnector.Command=CBase.GetCommand(String.Format(sql,"CASE dok_TypPlat "+
																				 "WHEN 0 THEN 'Gotówka' "+
																				 "WHEN 1 THEN 'Przelew' "+
																				 "WHEN 2 THEN 'Kredyt' "+
																				 "WHEN 3 THEN 'Odroczony' END"));
					try
					{
						smartMain.SuspendLayout();
						smartMain.Columns.Clear();
						smartMain.LoadData(true);
						// Style
						smartMain.Columns[0].Style=style;
						smartMain.Columns[1].Style=styleNum;
						smartMain.Columns[2].Style=styleNum;
						smartMain.Columns[3].Style=styleNum;
						smartMain.Columns[0].SelectionStyle=style;
						smartMain.Columns[1].SelectionStyle=styleNum;
						smartMain.Columns[2].SelectionStyle=styleNum;
						smartMain.Columns[3].SelectionStyle=styleNum;
						smartMain.Columns[0].AlternatingStyle=styleAlt;
						smartMain.Columns[1].AlternatingStyle=styleNumAlt;
						smartMain.Columns[2].AlternatingStyle=styleNumAlt;
						smartMain.Columns[3].AlternatingStyle=styleNumAlt;
					}
					catch
					{
						Cursor.Current=Cursors.Default;
						CMessages.MessageOk(errMsg);
					}
					finally
					{
						smartMain.CloseConnector();
						smartMain.ResumeLayout();
					}
					break;
				case 7:
					// Sixteen counts cover every pair of document type and payment type. For i=6,
					// i/4=1 is the document type and i%4=2 is the payment type. In the SQL the key
					// dok_Typ*4+dok_TypPlat gives 1*4+2=6 again, so each group picks up its own
					// count.
					int[] ilosc2=new int[16];
					string iloscCase="";
					for(int i=0;i<16;i++)
					{
						CBase.rdr=CBase.ExecuteReader("SELECT Count(dok_TypPlat) From dok_Dokumenty Where dok_Typ ="+i/4+" AND dok_TypPlat ="+i%4+"AND dok_DataWyst "+CTools.GetSqlBetween(date1,date2));
						if(CBase.rdr.Read())
						{
							try
							{
								if(CBase.rdr[0].ToString().Length>0)
									ilosc2[i]=System.Convert.ToInt32(CBase.rdr[0].ToString());
							}
							catch
							{
								ilosc2[i]=0;
							}
						}
						CBase.rdr.Close();
						iloscCase+=" WHEN "+i+" Then "+ilosc2[i];
					}
					sql="SELECT (CASE dok_Typ WHEN 0 Then 'Zamówienie' WHEN 1 Then 'Faktura' WHEN 2 Then 'Paragon' WHEN 3 Then 'WZ' END) AS Dokument, "+
						"(CASE dok_TypPlat WHEN 0 THEN 'Gotówka' WHEN 1 THEN 'Przelew' WHEN 2 THEN 'Kredyt' WHEN 3 THEN 'Odroczony' END) AS [Płatność], "+
						"(CASE dok_Typ*4+dok_TypPlat"+iloscCase+" END) AS Ilość, "+
						"ROUND(SUM(ROUND(doe_Netto*(1-doe_Rabat/100.0),2)*doe_Ilosc),2) AS [Netto],"+
						"ROUND(SUM(ROUND(ROUND(doe_Netto*(1-doe_Rabat/100.0),2)*(1+("+CTools.GetVat()+")/100.0),2)*doe_Ilosc),2) AS [Brutto] "+
						"FROM dok_Dokumenty Left JOIN doe_DokElementy ON doe_DokId=dok_Id "+
						"WHERE dok_Typ<4 AND dok_DataWyst "+
						CTools.GetSqlBetween(date1,date2)+" GROUP BY dok_Typ, dok_TypPlat ORDER BY dok_Typ";
					smartMain.DbConnector.Command=CBase.GetCommand(String.Format(sql,"dok_Typ"));
					try
					{
						smartMain.SuspendLayout();
						smartMain.Columns.Clear();
						smartMain.LoadData(true);
						// Style
						smartMain.Columns[0].Style=style;
						smartMain.Columns[1].Style=style;
						smartMain.Columns[2].Style=styleNum;
						smartMain.Columns[3].Style=styleNum;
						smartMain.Columns[4].Style=styleNum;
						smartMain.Columns[0].SelectionStyle=style;
						smartMain.Columns[1].SelectionStyle=style;
						smartMain.Columns[2].SelectionStyle=styleNum;
						smartMain.Columns[3].SelectionStyle=styleNum;
						smartMain.Columns[4].SelectionStyle=styleNum;
						smartMain.Columns[0].AlternatingStyle=styleAlt;
						smartMain.Columns[1].AlternatingStyle=styleAlt;
						smartMain.Columns[2].AlternatingStyle=styleNumAlt;
						smartMain.Columns[3].AlternatingStyle=styleNumAlt;
						smartMain.Columns[4].AlternatingStyle=styleNumAlt;
					}
					catch
					{
						Cursor.Current=Cursors.Default;
						CMessages.MessageOk(errMsg);
					}
					finally
					{
						smartMain.CloseConnector();
						smartMain.ResumeLayout();
					}
					break;
				// Only documents with dok_Typ=1 are included. Each column multiplies the line
				// value by 0/1 CASE flags, so a single pass sums only the matching lines. The
				// first pair needs payment 0 and dok_Na 0, the second pair any other payment with
				// dok_Na 0, and the last pair dok_Na 1.
				case 8:
					sql="SELECT {0} AS [Klient], "+
						"ROUND(SUM(ROUND(doe_Netto*(1-doe_Rabat/100.0),2)*doe_Ilosc*(CASE dok_TypPlat WHEN 0 THEN 1 ELSE 0 END)*(CASE dok_Na WHEN 0 THEN 1 ELSE 0 END)),2) AS [FV/Gotówka/Netto],"+
						"ROUND(SUM(ROUND(ROUND(doe_Netto*(1-doe_Rabat/100.0),2)*(1+("+CTools.GetVat()+")/100.0),2)*doe_Ilosc*(CASE dok_TypPlat WHEN 0 THEN 1 ELSE 0 END)*(CASE dok_Na WHEN 0 THEN 1 ELSE 0 END)),2) AS [FV/Gotówka/Brutto],"+
						"ROUND(SUM(ROUND(doe_Netto*(1-doe_Rabat/100.0),2)*doe_Ilosc*(CASE dok_TypPlat WHEN 0 THEN 0 ELSE 1 END)*(CASE dok_Na WHEN 0 THEN 1 ELSE 0 END)),2) AS [FV/Termin/Netto],"+
						"ROUND(SUM(ROUND(ROUND(doe_Netto*(1-doe_Rabat/100.0),2)*(1+("+CTools.GetVat()+")/100.0),2)*doe_Ilosc*(CASE dok_TypPlat WHEN 0 THEN 0 ELSE 1 END)*(CASE dok_Na WHEN 0 THEN 1 ELSE 0 END)),2) AS [FV/Termin/Brutto],"+
						"ROUND(SUM(ROUND(doe_Netto*(1-doe_Rabat/100.0),2)*doe_Ilosc*(CASE dok_Na WHEN 1 THEN 1 ELSE 0 END)),2) AS [Paragon/Netto],"+
						"ROUND(SUM(ROUND(ROUND(doe_Netto*(1-doe_Rabat/100.0),2)*(1+("+CTools.GetVat()+")/100.0),2)*doe_Ilosc*(CASE dok_Na WHEN 1 THEN 1 ELSE 0 END)),2) AS [Paragon/Brutto] "+
						"FROM doe_DokElementy INNER JOIN dok_Dokumenty ON doe_DokId=dok_Id INNER JOIN knt_Kontrahenci ON dok_KntId=knt_Id "+
						"WHERE dok_Typ=1 AND dok_DataWyst "+
						CTools.GetSqlBetween(date1,date2)+" GROUP BY {0}";
					smartMain.DbConnector.Command=CBase.GetCommand(String.Format(sql,"knt_Nazwa"));
					try
					{
						smartMain.SuspendLayout();
						smartMain.Columns.Clear();
						smartMain.LoadData(true);
						// Style
						smartMain.Columns[0].Style=style;
						smartMain.Columns[0].SelectionStyle=style;
						smartMain.Columns[0].AlternatingStyle=styleAlt;
						// Columns 1 to 6 hold the six sums, so together with the client name the
						// loop covers all seven columns.
						for(int i=1;i<7;i++)
						{
							smartMain.Columns[i].Style=styleNum;
							smartMain.Columns[i].SelectionStyle=styleNum;
							smartMain.Columns[i].AlternatingStyle=styleNumAlt;
						}
					}
					catch
					{
						Cursor.Current=Cursors.Default;
						CMessages.MessageOk(errMsg);
					}
					finally
					{
						smartMain.CloseConnector();
						smartMain.ResumeLayout();
					}
					break;
				case 9:
					// UNION ALL joins three single-row SELECTs, for net value, gross value and
					// quantity, each over the same date range.
					sql="SELECT 'Wartość netto' AS [Sprzedaż],"+
						"SUM(ROUND(doe_Netto*(1-doe_Rabat/100.0),2)*doe_Ilosc) AS [Wartość] "+
						"FROM doe_DokElementy INNER JOIN dok_Dokumenty ON doe_DokId=dok_Id "+
						"WHERE dok_Typ<4 AND dok_DataWyst "+CTools.GetSqlBetween(date1,date2);
					sql+=" UNION ALL ";
					// Unlike the other reports, gross here uses each line's own doe_Vat, with the
					// value -1 counted as 0 percent.
					sql+="SELECT 'Wartość brutto' AS [Sprzedaż],"+
						"SUM(ROUND(ROUND(doe_Netto*(1-doe_Rabat/100.0),2)*(1+(CASE doe_Vat WHEN -1 THEN 0 ELSE doe_Vat END)/100.0),2)*doe_Ilosc) AS [Wartość] "+
						"FROM doe_DokElementy INNER JOIN dok_Dokumenty ON doe_DokId=dok_Id "+
						"WHERE dok_Typ<4 AND dok_DataWyst "+CTools.GetSqlBetween(date1,date2);
					sql+=" UNION ALL ";
					sql+="SELECT 'Ilość' AS [Sprzedaż],"+
						"ROUND(SUM(doe_Ilosc),2) AS [Wartość] "+
						"FROM doe_DokElementy INNER JOIN dok_Dokumenty ON doe_DokId=dok_Id "+
						"WHERE dok_Typ<4 AND dok_DataWyst "+CTools.GetSqlBetween(date1,date2);
					smartMain.DbConnector.Command=CBase.GetCommand(sql);
					try
					{
						smartMain.SuspendLayout();
						smartMain.Columns.Clear();
						smartMain.LoadData(true);
						// Style
						smartMain.Columns[0].Style=style;
						smartMain.Columns[1].Style=styleNum;
						smartMain.Columns[0].SelectionStyle=style;
						smartMain.Columns[1].SelectionStyle=styleNum;
						smartMain.Columns[0].AlternatingStyle=styleAlt;
						smartMain.Columns[1].AlternatingStyle=styleNumAlt;
					}
					catch
					{
						Cursor.Current=Cursors.Default;
						CMessages.MessageOk(errMsg);
					}
					finally
					{
						smartMain.CloseConnector();
						smartMain.ResumeLayout();
					}
					break;
				case 10:
					// Sums receipts (kas_Typ 0) and payouts (kas_Typ 1) as separate rows. The
					// balance row negates payouts: 500 received and 200 paid out give 300. Rows of
					// any other type add to the balance as positive amounts.
					sql="SELECT 'Pobrano' AS [Płatność],"+
						"SUM(ROUND(kas_Kwota,2)) AS [Kwota zł] "+
						"FROM kas_Kasa "+
						"WHERE kas_Typ=0 AND kas_DataWyst "+CTools.GetSqlBetween(date1,date2);
					sql+=" UNION ALL ";
					sql+="SELECT 'Wydano' AS [Płatność],"+
						"SUM(ROUND(kas_Kwota,2)) AS [Kwota zł] "+
						"FROM kas_Kasa "+
						"WHERE kas_Typ=1 AND kas_DataWyst "+CTools.GetSqlBetween(date1,date2);
					sql+=" UNION ALL ";
					sql+="SELECT 'Saldo' AS [Płatność],"+
						"SUM(ROUND(CASE kas_Typ WHEN 1 THEN -kas_Kwota ELSE kas_Kwota END,2)) AS [Kwota zł] "+
						"FROM kas_Kasa "+
						"WHERE kas_DataWyst "+CTools.GetSqlBetween(date1,date2);
					smartMain.DbConnector.Command=CBase.GetCommand(sql);
					try
					{
						smartMain.SuspendLayout();
						smartMain.Columns.Clear();
						smartMain.LoadData(true);
						// Style
						smartMain.Columns[0].Style=style;
						smartMain.Columns[1].Style=styleNum;
						smartMain.Columns[0].SelectionStyle=style;
						smartMain.Columns[1].SelectionStyle=styleNum;
						smartMain.Columns[0].AlternatingStyle=styleAlt;
						smartMain.Columns[1].AlternatingStyle=styleNumAlt;
					}
					catch
					{
						Cursor.Current=Cursors.Default;
						CMessages.MessageOk(errMsg);
					}
					finally
					{
						smartMain.CloseConnector();
						smartMain.ResumeLayout();
					}
					break;
				// Reached when nothing is selected (index -1) or when the index is beyond 10.
				default:
					CMessages.MessageOk("Wybierz zestawienie z listy.");
					break;
			}
			// Default
			Cursor.Current=Cursors.Default;
		}

		/// <summary>
		/// The selected index and the dates are stored after Populate returns, whether or not the
		/// load showed an error.
		/// </summary>
		private void buttonOk_Click(object sender, System.EventArgs e)
		{
			Populate();
			typZestawienia=comboMain.SelectedIndex;
			dateFrom=dateSelect1.Value;
			dateTo=dateSelect2.Value;
		}

		private void toolBarMain_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// Buttons are identified by their position in the Buttons collection: 0 closes, 1 is
			// the separator and 2 prints. Reordering the buttons in the designer changes this
			// mapping.
			switch(toolBarMain.Buttons.IndexOf(e.Button))
			{
				case 0:
					Close();
					break;
				case 1:
					break;
				case 2: // Print
					if(typZestawienia!=-1)
						Print();
					else
						MessageWykonaj();
					break;
				default:
					break;
			}
		}

		private void MessageWykonaj()
		{
			CMessages.MessageOk("Brak zestawienia! Naciśnij Wykonaj.");
		}

		/// <summary>
		/// Runs the grid's current command text again into a new table held in a DataSet. The
		/// table, the stored report index and the stored dates are passed to CPrintZst, created
		/// with the configured print type. Any exception is shown as a print error.
		/// </summary>
		private void Print()
		{
			try
			{
				DataTable tblWydruk=new DataTable("Zestawienie");
				DataSet dsWydruk=new DataSet("Zestawienie");
				dsWydruk.Tables.Add(tblWydruk);
				CBase.FillTable(tblWydruk,smartMain.DbConnector.Command.CommandText);
				CPrintZst print=new CPrintZst(COptions.PrintType);
				print.PrintTxtZst(tblWydruk,typZestawienia,dateFrom,dateTo);
			}
			catch
			{
				CMessages.MessageError("Błąd podczas drukowania!");
			}
		}

		/// <summary>
		/// Hides the print button and the separator next to it every time it runs.
		/// </summary>
		private void CheckPrint()
		{
			toolPrint.Visible=false;
			toolSep1.Visible=false;
		}

		/// <summary>
		/// Disposes the grid as the form closes.
		/// </summary>
		private void FZestawienia_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			smartMain.Dispose();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the designer container only on an explicit dispose, not from the finalizer
			// path.
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FZestawienia));
			Renvaren.Controls.SmartGrid.Style styleNumeric = new Renvaren.Controls.SmartGrid.Style();
			Renvaren.Controls.SmartGrid.Style styleNumericAlt = new Renvaren.Controls.SmartGrid.Style();
			Renvaren.Controls.SmartGrid.Style styleText = new Renvaren.Controls.SmartGrid.Style();
			Renvaren.Controls.SmartGrid.Style styleTextAlt = new Renvaren.Controls.SmartGrid.Style();
			this.toolBarMain = new System.Windows.Forms.ToolBar();
			this.toolCancel = new System.Windows.Forms.ToolBarButton();
			this.toolSep1 = new System.Windows.Forms.ToolBarButton();
			this.toolPrint = new System.Windows.Forms.ToolBarButton();
			this.imageToolbar = new System.Windows.Forms.ImageList();
			this.panelMain = new System.Windows.Forms.Panel();
			this.buttonOk = new Renvaren.Controls.OutlookControls.ImageButton();
			this.label1 = new System.Windows.Forms.Label();
			this.dateSelect1 = new System.Windows.Forms.DateTimePicker();
			this.label2 = new System.Windows.Forms.Label();
			this.dateSelect2 = new System.Windows.Forms.DateTimePicker();
			this.comboMain = new System.Windows.Forms.ComboBox();
			this.smartMain = new Renvaren.Controls.SmartGrid.SmartGrid();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.imageToolbar32 = new System.Windows.Forms.ImageList();
			this.panelMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolBarMain
			// 
			this.toolBarMain.Buttons.Add(this.toolCancel);
			this.toolBarMain.Buttons.Add(this.toolSep1);
			this.toolBarMain.Buttons.Add(this.toolPrint);
			this.toolBarMain.ImageList = this.imageToolbar;
			this.toolBarMain.Name = "toolBarMain";
			this.toolBarMain.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarMain_ButtonClick);
			// 
			// toolCancel
			// 
			this.toolCancel.ImageIndex = 0;
			this.toolCancel.ToolTipText = "Zamyka okno";
			// 
			// toolSep1
			// 
			this.toolSep1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolPrint
			// 
			this.toolPrint.ImageIndex = 1;
			// 
			// imageToolbar
			// 
			this.imageToolbar.Images.Clear();
			this.imageToolbar.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource"))));
			this.imageToolbar.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource1"))));
			this.imageToolbar.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource2"))));
			// 
			// panelMain
			// 
			this.panelMain.Controls.Add(this.buttonOk);
			this.panelMain.Controls.Add(this.label1);
			this.panelMain.Controls.Add(this.dateSelect1);
			this.panelMain.Controls.Add(this.label2);
			this.panelMain.Controls.Add(this.dateSelect2);
			this.panelMain.Controls.Add(this.comboMain);
			this.panelMain.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelMain.Location = new System.Drawing.Point(0, 0);
			this.panelMain.Name = "panelMain";
			this.panelMain.Size = new System.Drawing.Size(240, 52);
			// 
			// buttonOk
			// 
			this.buttonOk.BackColor = System.Drawing.Color.Transparent;
			this.buttonOk.BorderColor = System.Drawing.Color.DarkGray;
			this.buttonOk.BorderEnabled = true;
			this.buttonOk.ButtonStyle = Renvaren.Controls.OutlookControls.ImageButton.ButtonType.ToolButton;
			this.buttonOk.Checked = false;
			this.buttonOk.FocusedColor = System.Drawing.Color.Black;
			this.buttonOk.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.buttonOk.GradientColors = new Renvaren.Controls.OutlookControls.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.Black, Renvaren.Controls.OutlookControls.FillDirection.Vertical);
			this.buttonOk.GradientColorsPressed = new Renvaren.Controls.OutlookControls.GradientColor(System.Drawing.Color.Black, System.Drawing.Color.LightGray, Renvaren.Controls.OutlookControls.FillDirection.Vertical);
			this.buttonOk.ImageLocation = new System.Drawing.Point(-1, -1);
			this.buttonOk.Location = new System.Drawing.Point(187, 4);
			this.buttonOk.MaxStretchImageSize = new System.Drawing.Size(-1, -1);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.PressedBackColor = System.Drawing.Color.PowderBlue;
			this.buttonOk.PressedBorderColor = System.Drawing.Color.SteelBlue;
			this.buttonOk.Size = new System.Drawing.Size(50, 20);
			this.buttonOk.TabIndex = 22;
			this.buttonOk.TextDefault = "Wykonaj";
			this.buttonOk.TextLocation = new System.Drawing.Point(-1, -1);
			this.buttonOk.VistaButtonInflate = new System.Drawing.Size(-1, -1);
			this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label1.Location = new System.Drawing.Point(3, 29);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(58, 16);
			this.label1.Text = "W okresie:";
			// 
			// dateSelect1
			// 
			this.dateSelect1.CalendarFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.dateSelect1.CustomFormat = "dd-MM-yyyy";
			this.dateSelect1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.dateSelect1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateSelect1.Location = new System.Drawing.Point(64, 27);
			this.dateSelect1.MinDate = new System.DateTime(2006, 1, 1, 0, 0, 0, 0);
			this.dateSelect1.Name = "dateSelect1";
			this.dateSelect1.Size = new System.Drawing.Size(76, 20);
			this.dateSelect1.TabIndex = 20;
			this.dateSelect1.Value = new System.DateTime(2006, 1, 1, 0, 0, 0, 0);
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label2.Location = new System.Drawing.Point(141, 29);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(20, 16);
			this.label2.Text = "do:";
			// 
			// dateSelect2
			// 
			this.dateSelect2.CalendarFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.dateSelect2.CustomFormat = "dd-MM-yyyy";
			this.dateSelect2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.dateSelect2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateSelect2.Location = new System.Drawing.Point(161, 27);
			this.dateSelect2.MinDate = new System.DateTime(2006, 1, 1, 0, 0, 0, 0);
			this.dateSelect2.Name = "dateSelect2";
			this.dateSelect2.Size = new System.Drawing.Size(76, 20);
			this.dateSelect2.TabIndex = 17;
			this.dateSelect2.Value = new System.DateTime(2006, 1, 1, 0, 0, 0, 0);
			// 
			// comboMain
			// 
			this.comboMain.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.comboMain.Items.Add("1. Sprzedaż dzienna");
			this.comboMain.Items.Add("2. Sprzedaż miesięczna");
			this.comboMain.Items.Add("3. Sprzedaż roczna");
			this.comboMain.Items.Add("4. Sprzedaż wg klientów");
			this.comboMain.Items.Add("5. Sprzedaż wg towarów");
			this.comboMain.Items.Add("6. Sprzedaż wg dokumentów");
			this.comboMain.Items.Add("7. Sprzedaż wg płatności");
			this.comboMain.Items.Add("8. Sprzedaż wg dokumentów i płatności");
			this.comboMain.Items.Add("9. Sprzedaż wg klientów i płatności");
			this.comboMain.Items.Add("10. Sprzedaż w okresie");
			this.comboMain.Items.Add("11. Raport kasowy");
			this.comboMain.Location = new System.Drawing.Point(3, 4);
			this.comboMain.Name = "comboMain";
			this.comboMain.Size = new System.Drawing.Size(178, 20);
			this.comboMain.TabIndex = 0;
			// 
			// smartMain
			// 
			this.smartMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.smartMain.ColumnHeaderHeight = 16;
			this.smartMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.smartMain.FullRowSelect = true;
			this.smartMain.Location = new System.Drawing.Point(0, 52);
			this.smartMain.Name = "smartMain";
			this.smartMain.ScrollHeight = 16;
			this.smartMain.ScrollWidth = 16;
			this.smartMain.Size = new System.Drawing.Size(240, 216);
			styleNumeric.AutoResize = true;
			styleNumeric.FormatString = "{0:### ##0.00}";
			styleNumeric.Name = "styleNumeric";
			styleNumeric.TextAlignment = Renvaren.Controls.SmartGrid.Alignment.Far;
			styleNumericAlt.AutoResize = true;
			styleNumericAlt.BackColor = System.Drawing.Color.FromArgb(((byte)(192)), ((byte)(192)), ((byte)(255)));
			styleNumericAlt.FormatString = "{0:### ##0.00}";
			styleNumericAlt.Name = "styleNumericAlt";
			styleNumericAlt.TextAlignment = Renvaren.Controls.SmartGrid.Alignment.Far;
			styleText.AutoResize = true;
			styleText.Name = "styleText";
			styleTextAlt.AutoResize = true;
			styleTextAlt.BackColor = System.Drawing.Color.FromArgb(((byte)(192)), ((byte)(192)), ((byte)(255)));
			styleTextAlt.Name = "styleTextAlt";
			this.smartMain.Styles.Add(styleNumeric);
			this.smartMain.Styles.Add(styleNumericAlt);
			this.smartMain.Styles.Add(styleText);
			this.smartMain.Styles.Add(styleTextAlt);
			this.smartMain.TabIndex = 2;
			// 
			// saveFileDialog
			// 
			this.saveFileDialog.Filter = "Pliki XML|*.xml|Wszystkie pliki|*.*";
			// 
			// imageToolbar32
			// 
			this.imageToolbar32.ImageSize = new System.Drawing.Size(32, 32);
			this.imageToolbar32.Images.Clear();
			this.imageToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource3"))));
			this.imageToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource4"))));
			this.imageToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource5"))));
			// 
			// FZestawienia
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.smartMain);
			this.Controls.Add(this.panelMain);
			this.Controls.Add(this.toolBarMain);
			this.Name = "FZestawienia";
			this.Text = "Ładowanie...";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FZestawienia_Closing);
			this.panelMain.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
