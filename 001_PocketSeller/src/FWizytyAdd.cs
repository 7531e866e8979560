/*
 * Edits one sales document on the device, stored in SQL Server Compact through CBase, together
 * with its customer, item lines and that customer's open settlements. LoadForm either inserts a
 * placeholder dok_Dokumenty row or reads an existing one. It then fills four tabs: the customer
 * view, the header view, the item list with net and gross totals, and the settlements list. The
 * fields dokId, dokNr, dokNew, dokSend and kntId carry the current document between the toolbar
 * handlers. Save, print and export write the header back with DocumentSave first, and only the
 * Cancel button of a new document deletes its rows. The form is hidden rather than closed, so the
 * same instance is reloaded for each document.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.Data;
using System.Data.SqlServerCe;
using System.Data.Common;
using System.Text;
using System.IO;

using Microsoft.WindowsCE.Forms;
using Renvaren.Controls.AdvancedList;
using Renvaren.Controls.OutlookControls;
using Renvaren.Controls.Keyboard;

namespace Pocket_Seller
{
	/// <summary>
	/// Reused form instance: Closing is cancelled and the LoadForm overloads reset the per-document
	/// fields, so any new per-document state must also be reset there.
	/// </summary>
	public class FWizytyAdd : System.Windows.Forms.Form
	{
    #region Controls
    private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList imageToolbar;
    private System.Windows.Forms.ToolBar toolBarMain;
    private System.Windows.Forms.ToolBarButton toolCancel;
    private System.Windows.Forms.Label labelInfo;
    private System.Windows.Forms.TabControl tabMain;
    private System.Windows.Forms.TabPage tabPageDokument;
    private Renvaren.Controls.DetailView.DetailView detailDokument;
    private System.Windows.Forms.TabPage tabPagePozycje;
    private Renvaren.Controls.AdvancedList.AdvancedList advMain;
    private System.Windows.Forms.TabPage tabPageKlient;
    private Renvaren.Controls.DetailView.DetailView detailKlient;
    private System.Windows.Forms.ToolBarButton toolSave;
    private System.Windows.Forms.ToolBarButton toolOk;
    private System.Windows.Forms.ToolBarButton toolSep1;
    private System.Windows.Forms.ToolBarButton toolKlient;
    private System.Windows.Forms.ToolBarButton toolTowar;
    private System.Windows.Forms.ToolBarButton toolSep2;
    private System.Windows.Forms.ToolBarButton toolPodpis;
    private System.Windows.Forms.ToolBarButton toolSep3;
    private System.Windows.Forms.ToolBarButton toolPomoc;
    private System.Windows.Forms.ImageList imageButtons;
    private System.Windows.Forms.ToolBarButton toolSepPrt;
    private System.Windows.Forms.ToolBarButton toolPrint;
    private System.Windows.Forms.SaveFileDialog saveFileDialog;
    private System.Windows.Forms.ToolBarButton toolMail;
		private Renvaren.Controls.DetailView.ItemTextBox knt_Kod;
		private Renvaren.Controls.DetailView.ItemTextBox knt_Nazwa;
		private Renvaren.Controls.DetailView.ItemTextBox knt_Adres;
		private Renvaren.Controls.DetailView.ItemTextBox knt_Poczta;
		private Renvaren.Controls.DetailView.ItemTextBox knt_Miasto;
		private Renvaren.Controls.DetailView.ItemTextBox knt_Nip;
		private Renvaren.Controls.DetailView.ItemTextBox knt_Uwagi;
		private Renvaren.Controls.DetailView.ItemTextBox dok_Numer;
		private Renvaren.Controls.DetailView.ItemComboBox dok_Typ;
		private Renvaren.Controls.DetailView.ItemComboBox dok_Na;
		private Renvaren.Controls.DetailView.ItemNumeric dok_Rabat;
		private Renvaren.Controls.DetailView.ItemComboBox dok_TypPlat;
		private Renvaren.Controls.DetailView.ItemComboBox dok_TermPlatSelect;
		private Renvaren.Controls.DetailView.ItemNumeric dok_TermPlat;
		private Renvaren.Controls.DetailView.ItemComboBox dok_TermRealSelect;
		private Renvaren.Controls.DetailView.ItemNumeric dok_TermReal;
		private Renvaren.Controls.DetailView.ItemComboBox dok_Mag;
    private System.Windows.Forms.ImageList imageToolbar32;
    private Renvaren.Controls.DetailView.ItemTextBox dok_Uwagi;
    private System.Windows.Forms.ToolBarButton toolRozlicz;
    private System.Windows.Forms.TabPage tabPageRozliczenia;
    private Renvaren.Controls.AdvancedList.AdvancedList advRozliczenia;
    private System.Windows.Forms.ImageList imageStatus;
    private Renvaren.Controls.AdvancedList.RowTemplate rowTemplate1;
    private Renvaren.Controls.AdvancedList.TextCell textCell1;
    private Renvaren.Controls.AdvancedList.TextCell textCell2;
    private Renvaren.Controls.AdvancedList.TextCell textCell3;
    private Renvaren.Controls.AdvancedList.TextCell textCell4;
    private Renvaren.Controls.AdvancedList.TextCell textCell5;
    private Renvaren.Controls.AdvancedList.TextCell textCell6;
    private Renvaren.Controls.AdvancedList.TextCell textCell7;
    private Renvaren.Controls.AdvancedList.RowTemplate rowTemplate2;
    private Renvaren.Controls.AdvancedList.TextCell textCell8;
    private Renvaren.Controls.AdvancedList.TextCell textCell9;
    private Renvaren.Controls.AdvancedList.TextCell textCell10;
    private Renvaren.Controls.AdvancedList.TextCell textCell11;
    private Renvaren.Controls.AdvancedList.TextCell textCell12;
    private Renvaren.Controls.AdvancedList.TextCell textCell13;
    private Renvaren.Controls.AdvancedList.ImageCell imageCell1;
    private Renvaren.Controls.AdvancedList.ImageCell imageCell2;
    private Renvaren.Controls.AdvancedList.TextCell textCell14;
    private Renvaren.Controls.AdvancedList.TextCell textCell15;
    private Renvaren.Controls.AdvancedList.RowTemplate sum_Footer;
    private Renvaren.Controls.AdvancedList.TextCell textCell16;
    private Renvaren.Controls.AdvancedList.TextCell textCell17;
    private Renvaren.Controls.AdvancedList.RowTemplate rowTemplate4;
    private Renvaren.Controls.AdvancedList.TextCell textCell18;
    private Renvaren.Controls.AdvancedList.ImageCell imageCell3;
    private Renvaren.Controls.AdvancedList.TextCell textCell19;
    private Renvaren.Controls.AdvancedList.TextCell textCell20;
    private Renvaren.Controls.AdvancedList.TextCell textCell21;
    private Renvaren.Controls.AdvancedList.TextCell textCell22;
    private Renvaren.Controls.AdvancedList.TextCell textCell23;
    private Renvaren.Controls.AdvancedList.TextCell textCell24;
    private Renvaren.Controls.AdvancedList.TextCell textCell25;
    private Renvaren.Controls.AdvancedList.RowTemplate rowTemplate5;
    private Renvaren.Controls.AdvancedList.TextCell textCell26;
    private Renvaren.Controls.AdvancedList.ImageCell imageCell4;
    private Renvaren.Controls.AdvancedList.TextCell textCell27;
    private Renvaren.Controls.AdvancedList.TextCell textCell28;
    private Renvaren.Controls.AdvancedList.TextCell textCell29;
    private Renvaren.Controls.AdvancedList.TextCell textCell30;
    private Renvaren.Controls.AdvancedList.TextCell textCell31;
    private Renvaren.Controls.AdvancedList.TextCell textCell32;
    private Renvaren.Controls.AdvancedList.TextCell textCell33;
    private Renvaren.Controls.AdvancedList.ImageCell imageCell5;
    private Renvaren.Controls.AdvancedList.RowTemplate row_Footer;
    private Renvaren.Controls.AdvancedList.TextCell textCell34;
    private Renvaren.Controls.AdvancedList.TextCell textCell35;
    #endregion

    #region Variables
		/// <summary>
		/// dokSend is true when the loaded row has a non-zero dok_Status; it blocks editing and
		/// deleting items and hides the OK button through CheckSave. dokNew is true only after
		/// LoadForm(DOKUMENT); it decides whether Cancel deletes the row and whether PopulateKlient
		/// copies the customer's payment defaults.
		/// </summary>
		private bool dokSend,dokNew;
    /// <summary>
    /// Key of the dok_Dokumenty row being edited. For a new document it is the identity read right
    /// after the INSERT in DocumentNew, so items, signatures and printing can refer to it before
    /// the first save.
    /// </summary>
    private int dokId;
    /// <summary>
    /// Sequence number within document type and year, set by GetLastNr or Populate and written back
    /// by DocumentSave. The kntId field below holds the chosen customer's id; empty means no
    /// customer, so OK refuses to save and the product list will not open.
    /// </summary>
    private int dokNr;
    //
		private string	kntId		= "";
    #endregion

    /// <summary>
    /// Adds row-number cells and, when RozTermRed is 1, appends red copies of the settlement
    /// templates. Those copies land at indexes 3 and 4, after the footer at 2, which are the
    /// indexes ValidateData selects for overdue rows.
    /// </summary>
    public FWizytyAdd()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

      // number column 
      CRowNumberCell col_Poz = new CRowNumberCell();
      // 16 pixels at x=0, filling the gap the designer leaves before twr_Nazwa at x=16.
      col_Poz.Bounds = new Rectangle(0, 0, 16, 16);
      advMain.Templates[0].CellTemplates.Add(col_Poz);
      //
      CRowNumberCell col_Row = new CRowNumberCell();
      // Template 1 is the selected-row layout; the cell is appended at the end, so the designer
      // indexes 6 and 7 used by advMain_CellClick keep pointing at the info and delete images.
      col_Row.Bounds = new Rectangle(0, 0, 16, 16);
      advMain.Templates[1].CellTemplates.Add(col_Row);
      //
      //
      if (COptions.RozTermRed == 1)
      {
        // Clone keeps the designer template unchanged and differs only in ForeColor. The
        // ValidateData handler is subscribed only in this branch, so without the option rows keep
        // the list's default templates.
        Renvaren.Controls.AdvancedList.RowTemplate row_Red = advRozliczenia.Templates[0].Clone();
        row_Red.ForeColor = Color.Red;
        advRozliczenia.Templates.Add(row_Red);
        //
        Renvaren.Controls.AdvancedList.RowTemplate row_RedSel = advRozliczenia.Templates[1].Clone();
        row_RedSel.ForeColor = Color.Red;
        advRozliczenia.Templates.Add(row_RedSel);
        //
        advRozliczenia.ValidateData += new Renvaren.Controls.AdvancedList.ValidateDataEventHandler(advRozliczenia_ValidateData);
      }
    }

    #region LoadForm
    /// <summary>
    /// Starts a new document. DocumentClear resets dok_Typ to 0, so the requested type is selected
    /// after it. GetLastNr needs that type, and DocumentNew inserts the row at once so dokId exists
    /// before items or a signature are attached. When the number built from the mask is empty,
    /// nothing is inserted and the form stays hidden.
    /// </summary>
    public void LoadForm(DOKUMENT typDokumentu)
    {
      Cursor.Current = Cursors.WaitCursor;
      //
      SetResolution();
      CheckLicense();
      // Flags and ids from the previous document are reset here because the instance is reused.
      dokNew = true;
      dokSend = false;
      dokId   = 0;
      kntId   = "";
      //
      DocumentClear();
      //
      CRenvaren.SetSelectedIndex(detailDokument.Items["dok_Typ"], (int)typDokumentu);
      // Also sets dokNr through the ref parameter, for example 5 when the highest number of this
      // type in the current year is 4 and the option counter is lower.
      string numer = GetLastNr(typDokumentu, ref dokNr);
      detailDokument.Items["dok_Numer"].Text = numer;
      if (numer.Length > 0)
      {
        // After the insert, PopulateSum(0) fills the footer for id 0 before any item exists.
        // SetComboboxes then refills payment forms and stores, and no saved values are overwritten
        // because none are set yet.
        DocumentNew(dokNr, numer);
        //
        PopulateSum(0);
        SetComboboxes();
        CheckSave();
        CheckPrint();
        tabMain.SelectedIndex = 0;
        //
        this.Text = "Wizyta";
        this.Show();
      }
      else
      {
        // Shown when the numbering mask option produces an empty string; no row has been inserted
        // at this point.
        CMessages.MessageError("Nie określono maski numeracji dla tego rodzaju dokumentu.\nDopisz maskę w ustawieniach.");
      }
      //
      Cursor.Current = Cursors.Default;
    }
    /// <summary>
    /// Defaults to an order (ZK).
    /// </summary>
    public void LoadForm()
    {
      this.LoadForm(DOKUMENT.ZK);
    }
    /// <summary>
    /// Opens an existing document by key. The type combo is disabled so the stored type and its
    /// number stay together.
    /// </summary>
    public void LoadForm(int idx)
    {
      Cursor.Current = Cursors.WaitCursor;
      //
      SetResolution();
      dokId = idx;
      detailDokument.Items["dok_Typ"].Enabled = false;
      CheckLicense();
      dokNew = false;
      //
      DocumentClear();
      // 
      SetComboboxes();
      // SetComboboxes must run before Populate. PopulateFpl and PopulateMagazyny clear their lists
      // and select index 0, which would erase the payment form and store that Populate selects.
      Populate(idx);
      CheckSave();
      CheckPrint();
      tabMain.SelectedIndex = 0;
      //
      this.Show();

      Cursor.Current = Cursors.Default;
    }
    /// <summary>
    /// Customer is applied after LoadForm so the customer's payment type and term override the
    /// defaults SetComboboxes just selected. It runs even when LoadForm showed the mask error and
    /// inserted nothing.
    /// </summary>
    public void LoadFormKnt(string knt, DOKUMENT typDokumentu)
    {
      this.LoadForm(typDokumentu);
      //
      PopulateKlient(knt);
    }
    #endregion

    #region Non-public methods

    /// <summary>
    /// Both toolbar image lists hold ten icons in the same order, so every button's ImageIndex
    /// stays valid after the swap.
    /// </summary>
    private void SetResolution()
    {
      if (COptions.AppScale > 1)
      {
        toolBarMain.ImageList = imageToolbar32;
      }
    }

    /// <summary>
    /// Fills the header view from dok_Dokumenty. Nothing changes when no row matches, and items are
    /// loaded only for a found row.
    /// </summary>
    private void Populate(int idx)
    {
      dokId = idx;

      // get dokument data
      SqlCeDataReader dr = CBase.GetReader(string.Format("SELECT * FROM dok_Dokumenty WHERE dok_Id={0}", idx));
      if (dr.Read())
      {
        // Any non-zero status counts as sent.
        dokSend      = Convert.ToInt32(dr["dok_Status"])  == 0 ? false : true;
        //
        dokNr                                             = Convert.ToInt32(dr["dok_Nr"]);
        detailDokument.Items["dok_Numer"].Text            = dr["dok_Numer"].ToString();
        CRenvaren.SetSelectedIndex(detailDokument.Items["dok_Typ"],       (int)dr["dok_Typ"]);
        CRenvaren.SetSelectedIndex(detailDokument.Items["dok_Na"],        (int)dr["dok_Na"]);
        // Parsed from text, so the column may hold any type whose string is an integer; the value
        // is used as a list position.
        CRenvaren.SetSelectedIndex(detailDokument.Items["dok_TypPlat"],   Int32.Parse(dr["dok_TypPlat"].ToString()));
        detailDokument.Items["dok_Rabat"].Value                = Convert.ToDecimal(dr["dok_Rabat"]);
        detailDokument.Items["dok_TermPlat"].Value    = Convert.ToInt32(dr["dok_TermPlat"]);
        detailDokument.Items["dok_TermReal"].Value    = Convert.ToInt32(dr["dok_TermReal"]);
        detailDokument.Items["dok_Uwagi"].Text        = dr["dok_Uwagi"].ToString();
        // Setting the store name is wrapped so a failure leaves the combo's current selection and
        // loading continues.
        try
        {
          detailDokument.Items["dok_Mag"].Text = dr["dok_Mag"].ToString();
        }
        catch
        {
        }
        // Customer and settlements are loaded only when a customer id is stored; otherwise kntId
        // stays empty from LoadForm.
        if (dr["dok_KntId"].ToString().Length > 0)
        {
          PopulateKlient(dr["dok_KntId"].ToString());
        }
        // get details
        PopulateDetail(idx);
      }
      dr.Close();
    }
    /// <summary>
    /// Binds the item list to items joined with products, ordered by doe_Id so row numbers follow
    /// that order. It also recomputes totals, and is called again after an item is deleted.
    /// </summary>
    public void PopulateDetail(int idx)
    {
      // Columns must match the CellSource names in rowTemplate1 and rowTemplate2 (doe_Id, twr_Id,
      // twr_Nazwa, doe_Ilosc, doe_Netto, doe_Rabat, twr_Uwagi, doe_Vat).
      advMain.DbConnector.Command = CBase.GetCommand(string.Format("SELECT doe_Id,twr_Id,twr_Nazwa,doe_Ilosc,doe_Netto,doe_Rabat,twr_Uwagi,doe_Vat FROM doe_DokElementy INNER JOIN twr_Towary ON doe_TwrId=twr_Id WHERE doe_DokId={0} ORDER BY doe_Id", idx));
      advMain.Reload();
      PopulateSum(idx);
    }
    /// <summary>
    /// Builds SQL expressions for line net and gross values, sums them per doe_Vat group and adds
    /// the groups in C#. Rounding happens per line inside SQL, so the totals are sums of rounded
    /// line values.
    /// </summary>
    public void PopulateSum(int idx)
    {
      // Index 0 is net and 1 is gross, matching the footer cells sum_Netto and sum_Brutto. The
      // footer is set even after an error, with whatever was summed so far.
      decimal[] sumDok = {0, 0};
      //
      try
      {
        // Receipts (SP) are priced from gross. The choice reads the dok_Typ combo, so it must
        // already hold the document's type; Populate sets it before calling PopulateDetail.
        bool brutto = (CRenvaren.GetSelectedIndex(detailDokument.Items["dok_Typ"]) == (int)DOKUMENT.SP);
        //
        string sumNetto = "";
        string vatwart  = "";
        string rowNetto = "";
        string doeNetto = "";
        string sumBrutto;
        //
        if (brutto == true)
        {
          // RabatWartosc 0 applies the discount to the unit price and rounds it before multiplying
          // by quantity; other values apply it to the whole line value.
          if (COptions.RabatWartosc == 0)
          {
            // Example with net 10.00, VAT term 23, discount 10, quantity 3:
            // ROUND(ROUND(12.30,2)*0.9,2) is 11.07, the line gross is 33.21, and the net derived
            // below is ROUND(33.21/1.23,2) = 27.00.
            rowNetto = "ROUND(ROUND(doe_Netto*(100.0+" + CTools.GetVat() + ")/100.0,2)*(1-(doe_Rabat+0)/100.0),2)";
            doeNetto = "ROUND(" + rowNetto + "/((100.0+" + CTools.GetVat() + ")/100.0),2)";
            sumBrutto = rowNetto + "*doe_Ilosc";
          }
          else
          {
            // Here the unit gross price stays undiscounted; the discount is applied once to price
            // times quantity in sumBrutto.
            rowNetto = "ROUND(doe_Netto*(100.0+" + CTools.GetVat() + ")/100.0,2)";
            doeNetto = "ROUND(" + rowNetto + "/((100.0+" + CTools.GetVat() + ")/100.0),2)";
            sumBrutto = "ROUND(" + rowNetto + "*doe_Ilosc*(1-(doe_Rabat+0)/100.0),2)";
          }
          // In gross mode net is derived from gross, and VAT is the difference, so net + VAT
          // equals gross exactly.
          sumNetto = "ROUND(" + sumBrutto + "/((100.0+" + CTools.GetVat() + ")/100.0),2)";
          vatwart = sumBrutto + "-" + sumNetto;
        }
        else
        {
          // Net mode, used for every type except SP.
          if (COptions.RabatWartosc == 0)
          {
            // Example with net 10.00, discount 10, quantity 3: the discounted unit price is 9.00,
            // and the line net is 27.00.
            doeNetto = "ROUND(doe_Netto*(1-(doe_Rabat+0)/100.0),2)";
            sumNetto = doeNetto + "*doe_Ilosc";
          }
          else
          {
            // Whole-line discount: 10.00*3*0.9 rounds to 27.00 in one step.
            doeNetto = "doe_Netto";
            sumNetto = "ROUND(" + doeNetto + "*doe_Ilosc*(1-(doe_Rabat+0)/100.0),2)";
          }
          // Continuing the example with VAT term 23: ROUND(27.00*23/100,2) = 6.21, so the gross is
          // 33.21.
          vatwart = "ROUND(" + sumNetto + "*" + CTools.GetVat() + "/100.0,2)";
          sumBrutto = sumNetto + "+" + vatwart;
        }

        // calculate
        string sql = string.Format("SELECT SUM({1}) AS WNetto,SUM({2}) AS WBrutto FROM doe_DokElementy WHERE doe_DokId={0} GROUP BY doe_Vat",
          idx,sumNetto,sumBrutto);
        // GROUP BY doe_Vat returns one row per rate; a document with no items returns no rows and
        // both sums stay 0.
        SqlCeDataReader dr = CBase.GetReader(sql);
        while (dr.Read())
        {
          // The direct cast needs a non-null decimal; a failure drops into the empty catch and
          // leaves the sums at their last values.
          sumDok[0] += (decimal)dr[0];
          sumDok[1] += (decimal)dr[1];
        }
        dr.Close();
      }
      catch
      {
      }
      //
      advMain.FooterRow.SetData(sumDok);      
    }
    /// <summary>
    /// Gross total used as the amount for the Rozlicz button. It relies on the expression from
    /// CTools.GetSumBrutto rather than the option-driven formulas in PopulateSum. Errors return 0
    /// or a partial sum.
    /// </summary>
    public decimal GetBrutto(int idx)
    {
      decimal sum = 0;
      //
      try
      {
        // Summed per VAT group and added in C#, as in PopulateSum.
        string sql = string.Format("SELECT " + CTools.GetSumBrutto() + " AS RBrutto FROM doe_DokElementy WHERE doe_DokId={0} GROUP BY doe_Vat", idx);
        SqlCeDataReader dr = CBase.GetReader(sql);
        while (dr.Read())
        {
          sum += (decimal)dr[0];
        }
        dr.Close();
      }
      catch
      {
      }
      //
      return sum;
    }

    /// <summary>
    /// Refills the store combo by name and selects the first entry. With no stores it stays empty,
    /// and DocumentSave then writes its empty text as dok_Mag.
    /// </summary>
    private void PopulateMagazyny()
    {
      Renvaren.Controls.DetailView.ItemComboBox lb = (Renvaren.Controls.DetailView.ItemComboBox)detailDokument.Items["dok_Mag"];
      //
      lb.Clear();
      //
      SqlCeDataReader dr = CBase.GetReader("SELECT mag_Nazwa FROM mag_Magazyny ORDER BY mag_Nazwa");
      while (dr.Read())
      {
        lb.Add(dr[0].ToString());
      }
      dr.Close();
      //
      if (lb.Items.Length > 0)
      {
        // Selecting the first store gives new documents a default; Populate may replace it
        // afterwards.
        lb.SelectedIndex = 0;
      }
    }
    /// <summary>
    /// Refills payment forms in fpl_Id order. The value saved and selected elsewhere is the list
    /// position, not fpl_Id, so stored dok_TypPlat and knt_TypPlat values are positions in this
    /// order.
    /// </summary>
    private void PopulateFpl()
    {
      Renvaren.Controls.DetailView.ItemComboBox lb = (Renvaren.Controls.DetailView.ItemComboBox)detailDokument.Items["dok_TypPlat"];
      //
      lb.Clear();
      //
      SqlCeDataReader dr = CBase.GetReader("SELECT fpl_Id,fpl_Nazwa FROM fpl_FormyPlatnosci ORDER BY fpl_Id");
      while (dr.Read())
      {
        // Only the name is added; fpl_Id (column 0) is read but not kept.
        lb.Add(dr[1].ToString());
      }
      dr.Close();
      //
      if (lb.Items.Length > 0)
      {
        lb.SelectedIndex = 0;
      }
    }

    /// <summary>
    /// Loads a customer into the Klient tab and then their settlements. kntId is set before the
    /// query, so an id with no matching row still counts as a chosen customer.
    /// </summary>
    public void PopulateKlient(string knt)
    {
      kntId = knt;
      //
      SqlCeDataReader dr = CBase.GetReader(string.Format("SELECT * FROM knt_Kontrahenci WHERE knt_Id='{0}'", CTools.GetSqlString(knt)));
      if (dr.Read())
      {
        detailKlient.Items["knt_Kod"].Text             = dr["knt_Kod"].ToString();
        detailKlient.Items["knt_Nazwa"].Text           = dr["knt_Nazwa"].ToString();
        detailKlient.Items["knt_Adres"].Text           = dr["knt_Adres"].ToString();
        detailKlient.Items["knt_Poczta"].Text          = dr["knt_Poczta"].ToString();
        detailKlient.Items["knt_Miasto"].Text          = dr["knt_Miasto"].ToString();
        detailKlient.Items["knt_Nip"].Text             = dr["knt_Nip"].ToString();
        detailKlient.Items["knt_Uwagi"].Text           = dr["knt_Uwagi"].ToString();
        // Only new documents take the customer's payment type and term and reset the discount. An
        // existing document keeps its saved terms.
        if (dokNew == true)
        {
          CRenvaren.SetSelectedIndex(detailDokument.Items["dok_TypPlat"],           (int)dr["knt_TypPlat"]);
          detailDokument.Items["dok_TermPlat"].Value     = (int)dr["knt_TermPlat"];
          detailDokument.Items["dok_Rabat"].Value        = 0;
        }
      }
      dr.Close();
      //
      PopulateRoz(knt);
    }

    /// <summary>
    /// The two Select combos are reset to index 0 ("- wybierz -") so ItemChanged reacts to the next
    /// choice.
    /// </summary>
    private void SetComboboxes()
    {
      PopulateFpl();
      CRenvaren.SetSelectedIndex(detailDokument.Items["dok_TermPlatSelect"], 0);
      CRenvaren.SetSelectedIndex(detailDokument.Items["dok_TermRealSelect"], 0);
      PopulateMagazyny();
    }

    /// <summary>
    /// Tab indexes are 0 Klient, 1 Dokument, 2 Pozycje, 3 Rozliczenia. The customer button is for
    /// tab 0, the product button for tab 2, and all of them plus OK are hidden once the document is
    /// sent.
    /// </summary>
    private void CheckSave()
    {
      bool on = !dokSend;
      int tab = tabMain.SelectedIndex;
      toolOk.Visible    = on;
      toolKlient.Visible= on && tab == 0;
      toolSep1.Visible  = on && (tab == 0 || tab == 2);
      toolTowar.Visible = on && tab == 2;
    }

    /// <summary>
    /// A positive result from CLicense.Success shows OK; CheckSave later sets OK's visibility again
    /// from dokSend.
    /// </summary>
    private void CheckLicense()
    {
      bool lic = CLicense.Success(COptions.KodProduktu, COptions.NrLicencji) > 0 ? true : false;
      toolOk.Visible    = lic;
    }

    /// <summary>
    /// The print button and its separator are shown only when PrintOn is 1.
    /// </summary>
    private void CheckPrint()
    {
      bool visible = COptions.PrintOn == 1 ? true : false;
      // toolbar
      toolPrint.Visible = visible;
      toolSepPrt.Visible = visible;
    }

    /// <summary>
    /// Per-type counter kept in the options; types without a case start at 1.
    /// </summary>
    private int GetLastNr(DOKUMENT typDokumentu)
    {
      int nr = 1;
      switch (typDokumentu)
      {
        case DOKUMENT.FV:
          nr = COptions.NrFV;
          break;
        case DOKUMENT.SP:
          nr = COptions.NrSP;
          break;
        case DOKUMENT.WZ:
          nr = COptions.NrWZ;
          break;
        case DOKUMENT.ZK:
          nr = COptions.NrZK;
          break;
      }
      return nr;
    }
    /// <summary>
    /// Next number is the larger of the database maximum plus one and the option counter, and it is
    /// written to dokNr. Style 112 gives yyyymmdd, so NVARCHAR(4) keeps only the year and numbering
    /// restarts each year.
    /// </summary>
    private string GetLastNr(DOKUMENT typDokumentu, ref int dokNr)
    {
      int rok = DateTime.Today.Year;
      int nr  = CBase.ExecuteInteger(
                  string.Format("SELECT MAX(dok_Nr) FROM dok_Dokumenty WHERE dok_Typ={0} AND CONVERT(NVARCHAR(4),dok_DataWyst,112)='{1}'",
                  (int)typDokumentu,rok)) + 1;
      // Example: database maximum 4 gives 5; an option counter of 9 wins, so the document gets 9.
      int snr = GetLastNr(typDokumentu);
      //
      int lnr = (snr > nr) ? snr : nr;
      dokNr   = lnr;
      //
      StringBuilder buf = new StringBuilder(COptions.MaskaFV);
      // NN has no padding, so 7 gives "7" and 12 gives "12". The mask "NN/MM" in month 3 with
      // number 7 yields "7/03".
      buf.Replace("NN", string.Format("{0:0}", lnr));
      // RRRR is replaced before RR; in the other order "RRRR" would become two copies of the
      // two-digit year.
      buf.Replace("RRRR", string.Format("{0:0000}", rok));
      buf.Replace("RR", string.Format("{0:00}", rok - 2000));
      buf.Replace("MM", string.Format("{0:00}", DateTime.Today.Month));
      buf.Replace("DD", string.Format("{0:00}", DateTime.Today.Day));
      //
      return buf.ToString();
    }

    /// <summary>
    /// Empties both detail views and the item rows and resets type, payment, terms, discount and
    /// notes. The Select combos and list contents are handled by SetComboboxes.
    /// </summary>
    private void DocumentClear()
    {
      detailKlient.ClearContents();
      detailDokument.ClearContents();
      advMain.DataRows.Clear();
      CRenvaren.SetSelectedIndex(detailDokument.Items["dok_Typ"],         0);
      CRenvaren.SetSelectedIndex(detailDokument.Items["dok_Na"],          0);
      CRenvaren.SetSelectedIndex(detailDokument.Items["dok_TypPlat"],      0);
      detailDokument.Items["dok_TermPlat"].Value     = 0;
      detailDokument.Items["dok_Rabat"].Value        = 0;
      detailDokument.Items["dok_TermReal"].Value     = 0;
      detailDokument.Items["dok_Uwagi"].Value        = "";
    }
    private void DocumentNew(int dokNr, string dokNumer)
    {
      try
      {
        CRenvaren.GetSelectedIndex(detailDokument.Items["dok_Typ"]);
        //
        string sql = "INSERT INTO dok_Dokumenty(dok_Kto,dok_Nr,dok_Numer,dok_Elementy,dok_Mag,dok_Typ,dok_DataSprz,dok_DataZapisu,dok_DataWyst,dok_Rabat,dok_TermReal,dok_TermPlat,dok_TypPlat,dok_Uwagi,dok_Na,dok_Status)"+
          " VALUES({0},{1},'{2}',0,'',{3},GETDATE(),GETDATE(),GETDATE(),0,0,0,0,'',0,0)";
        //
        CBase.ExecuteSql(string.Format(sql,
          COptions.UsrId,dokNr,CTools.GetSqlString(dokNumer),COptions.DocType));
        //
        dokId = CBase.ExecuteInteger("SELECT @@IDENTITY");
      }
      catch (SqlCeException e)
      {
        CError.ShowSqlError(e);
      }
      catch (Exception e) 
      {
        // All other exceptions
        CError.ShowStdError(e);
      }
      finally
      {
        Cursor.Current = Cursors.Default;
      }
    }
    /// <summary>
    /// Writes every header field from the form in one UPDATE, including the item count in
    /// dok_Elementy. Errors are shown but not rethrown, so callers such as OK still refresh lists
    /// and hide the form.
    /// </summary>
    private void DocumentSave()
    {
      try
      {
        // sprawdz ile elementow
        int el  = CBase.ExecuteInteger(string.Format("SELECT COUNT(*) FROM doe_DokElementy WHERE doe_DokId={0}",dokId));
        // get data
        StringBuilder buf = new StringBuilder();
        //
        buf.Append("UPDATE dok_Dokumenty SET ");
        // The save time is refreshed on every save, while issue and sale dates keep the values
        // from DocumentNew.
        buf.Append("dok_DataZapisu=GETDATE()");
        //
        buf.Append(string.Format(",dok_Nr={0}",           dokNr));
        buf.Append(string.Format(",dok_Numer='{0}'",      CTools.GetSqlString(detailDokument.Items["dok_Numer"].Text)));
        buf.Append(string.Format(",dok_Elementy={0}",     el));
        buf.Append(string.Format(",dok_Typ={0}",          CRenvaren.GetSelectedIndex(detailDokument.Items["dok_Typ"])));
        buf.Append(string.Format(",dok_Na={0}",           CRenvaren.GetSelectedIndex(detailDokument.Items["dok_Na"])));
        buf.Append(string.Format(",dok_TypPlat={0}",      CRenvaren.GetSelectedIndex(detailDokument.Items["dok_TypPlat"])));
        // TermPlat and TermReal are formatted from the numeric controls' Value.
        buf.Append(string.Format(",dok_TermPlat={0}",     detailDokument.Items["dok_TermPlat"].Value));
        buf.Append(string.Format(",dok_TermReal={0}",     detailDokument.Items["dok_TermReal"].Value));
        buf.Append(string.Format(",dok_Rabat={0}",        CTools.GetDecimal((decimal)detailDokument.Items["dok_Rabat"].Value)));
        buf.Append(string.Format(",dok_KntId='{0}'",      CTools.GetSqlString(kntId)));
        buf.Append(string.Format(",dok_Mag='{0}'",        CTools.GetSqlString(detailDokument.Items["dok_Mag"].Text)));
        buf.Append(string.Format(",dok_Uwagi='{0}'",      CTools.GetSqlString(detailDokument.Items["dok_Uwagi"].Text)));
        //
        buf.Append(string.Format(" WHERE dok_Id={0}",     dokId));
        //
        CBase.ExecuteSql(buf.ToString());

        //
        if (COptions.RabatUpdate == 1)
        {
          // When RabatUpdate is 1, the header discount is copied to items whose discount is still
          // 0; items with their own discount keep it.
          CBase.ExecuteSql(string.Format("UPDATE doe_DokElementy SET doe_Rabat={0} WHERE doe_Rabat=0 AND doe_DokId={1}",
            CTools.GetDecimal((decimal)detailDokument.Items["dok_Rabat"].Value), dokId));
        }
      }
      catch (SqlCeException e)
      {
        CError.ShowSqlError(e);
      }
      catch (Exception e) 
      {
        // All other exceptions
        CError.ShowStdError(e);
      }
      finally
      {
        Cursor.Current = Cursors.Default;
      }
    }
    /// <summary>
    /// Used only when Cancel is confirmed on a new document. Signatures and items are deleted
    /// before the header so no rows keep a dokId whose header is gone.
    /// </summary>
    private void DocumentDelete()
    {
      CBase.ExecuteSql(string.Format("DELETE dop_DokPodpisy WHERE dop_DokId={0}", dokId));
      CBase.ExecuteSql(string.Format("DELETE doe_DokElementy WHERE doe_DokId={0}",dokId));
      CBase.ExecuteSql(string.Format("DELETE dok_Dokumenty WHERE dok_Id={0}", dokId));
    }
    /// <summary>
    /// Removes one item line. When TwrStanyZmiana is 1, its quantity is first returned to the stock
    /// of that product in that store, for example stock 5 plus quantity 2 gives 7.
    /// </summary>
    private void TowarDelete(int idx, decimal ilosc)
    {
      if (COptions.TwrStanyZmiana == 1)
      {
        // aktualizacja stanow
        string mag        = CBase.ExecuteString(string.Format("SELECT doe_MagId FROM doe_DokElementy WHERE doe_Id={0}", idx));
        // Store and product are read from the item row, so this must happen before the DELETE
        // below.
        string twr        = CBase.ExecuteString(string.Format("SELECT doe_TwrId FROM doe_DokElementy WHERE doe_Id={0}", idx));
        //
        decimal stan      = CBase.ExecuteDecimal(string.Format("SELECT stn_Stan FROM stn_Stany WHERE stn_TwrId='{0}' AND stn_MagId='{1}'", CTools.GetSqlString(twr), CTools.GetSqlString(mag)));
        // 
        stan = stan + ilosc;
          // 
        CBase.ExecuteSql(string.Format("UPDATE stn_Stany SET stn_Stan={0} WHERE stn_TwrId='{1}' AND stn_MagId='{2}'",
          CTools.GetDecimalSql(stan.ToString()), CTools.GetSqlString(twr), CTools.GetSqlString(mag)));
      }
      //
      CBase.ExecuteSql(string.Format("DELETE doe_DokElementy WHERE doe_Id={0}", idx));
      CBase.ExecuteSql(string.Format("DELETE doe_DokElementy WHERE doe_Id={0}", idx));
    }

    /// <summary>
    /// Prints through CPrintDok with the configured print type. When PrintPort is 10, the printed
    /// file \output.prn is moved to ExpPath under the document number, so "ZK/5" becomes
    /// "ZK_5.txt". Any exception shows one error message.
    /// </summary>
    private void Print()
    {
      try
      {

        CPrintDok printDok = new CPrintDok(COptions.PrintType);
        printDok.Print(dokId);
        //
        if (COptions.PrintPort == 10)
        {
          // '/' is replaced because it would be read as a path separator.
          string fname = COptions.ExpPath + detailDokument.Items["dok_Numer"].Text.Replace('/','_') + ".txt";
          //
          if (File.Exists(fname)) File.Delete(fname);
          // The old file is deleted first because File.Move throws when the destination exists.
          File.Move(@"\output.prn",fname);
        }
      }
      catch
      {
        CMessages.MessageError("Błąd podczas drukowania!");
      }
    }
    #endregion
 
    #region ButtonsAction
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FWizytyAdd));
            this.rowTemplate1 = new Renvaren.Controls.AdvancedList.RowTemplate();
            this.textCell1 = new Renvaren.Controls.AdvancedList.TextCell();
            this.textCell2 = new Renvaren.Controls.AdvancedList.TextCell();
            this.textCell3 = new Renvaren.Controls.AdvancedList.TextCell();
            this.textCell4 = new Renvaren.Controls.AdvancedList.TextCell();
            this.textCell5 = new Renvaren.Controls.AdvancedList.TextCell();
            this.textCell6 = new Renvaren.Controls.AdvancedList.TextCell();
            this.textCell7 = new Renvaren.Controls.AdvancedList.TextCell();
            this.rowTemplate2 = new Renvaren.Controls.AdvancedList.RowTemplate();
            this.textCell8 = new Renvaren.Controls.AdvancedList.TextCell();
            this.textCell9 = new Renvaren.Controls.AdvancedList.TextCell();
            this.textCell10 = new Renvaren.Controls.AdvancedList.TextCell();
            this.textCell11 = new Renvaren.Controls.AdvancedList.TextCell();
            this.textCell12 = new Renvaren.Controls.AdvancedList.TextCell();
            this.textCell13 = new Renvaren.Controls.AdvancedList.TextCell();
            this.imageCell1 = new Renvaren.Controls.AdvancedList.ImageCell();
            this.imageButtons = new System.Windows.Forms.ImageList();
            this.imageCell2 = new Renvaren.Controls.AdvancedList.ImageCell();
            this.textCell14 = new Renvaren.Controls.AdvancedList.TextCell();
            this.textCell15 = new Renvaren.Controls.AdvancedList.TextCell();
            this.sum_Footer = new Renvaren.Controls.AdvancedList.RowTemplate();
            this.textCell16 = new Renvaren.Controls.AdvancedList.TextCell();
            this.textCell17 = new Renvaren.Controls.AdvancedList.TextCell();
            this.rowTemplate4 = new Renvaren.Controls.AdvancedList.RowTemplate();
            this.textCell18 = new Renvaren.Controls.AdvancedList.TextCell();
            this.imageCell3 = new Renvaren.Controls.AdvancedList.ImageCell();
            this.imageStatus = new System.Windows.Forms.ImageList();
            this.textCell19 = new Renvaren.Controls.AdvancedList.TextCell();
            this.textCell20 = new Renvaren.Controls.AdvancedList.TextCell();
            this.textCell21 = new Renvaren.Controls.AdvancedList.TextCell();
            this.textCell22 = new Renvaren.Controls.AdvancedList.TextCell();
            this.textCell23 = new Renvaren.Controls.AdvancedList.TextCell();
            this.textCell24 = new Renvaren.Controls.AdvancedList.TextCell();
            this.textCell25 = new Renvaren.Controls.AdvancedList.TextCell();
            this.rowTemplate5 = new Renvaren.Controls.AdvancedList.RowTemplate();
            this.textCell26 = new Renvaren.Controls.AdvancedList.TextCell();
            this.imageCell4 = new Renvaren.Controls.AdvancedList.ImageCell();
            this.textCell27 = new Renvaren.Controls.AdvancedList.TextCell();
            this.textCell28 = new Renvaren.Controls.AdvancedList.TextCell();
            this.textCell29 = new Renvaren.Controls.AdvancedList.TextCell();
            this.textCell30 = new Renvaren.Controls.AdvancedList.TextCell();
            this.textCell31 = new Renvaren.Controls.AdvancedList.TextCell();
            this.textCell32 = new Renvaren.Controls.AdvancedList.TextCell();
            this.textCell33 = new Renvaren.Controls.AdvancedList.TextCell();
            this.imageCell5 = new Renvaren.Controls.AdvancedList.ImageCell();
            this.row_Footer = new Renvaren.Controls.AdvancedList.RowTemplate();
            this.textCell34 = new Renvaren.Controls.AdvancedList.TextCell();
            this.textCell35 = new Renvaren.Controls.AdvancedList.TextCell();
            this.knt_Kod = new Renvaren.Controls.DetailView.ItemTextBox();
            this.knt_Nazwa = new Renvaren.Controls.DetailView.ItemTextBox();
            this.knt_Adres = new Renvaren.Controls.DetailView.ItemTextBox();
            this.knt_Poczta = new Renvaren.Controls.DetailView.ItemTextBox();
            this.knt_Miasto = new Renvaren.Controls.DetailView.ItemTextBox();
            this.knt_Nip = new Renvaren.Controls.DetailView.ItemTextBox();
            this.knt_Uwagi = new Renvaren.Controls.DetailView.ItemTextBox();
            this.dok_Numer = new Renvaren.Controls.DetailView.ItemTextBox();
            this.dok_Typ = new Renvaren.Controls.DetailView.ItemComboBox();
            this.dok_Na = new Renvaren.Controls.DetailView.ItemComboBox();
            this.dok_Rabat = new Renvaren.Controls.DetailView.ItemNumeric();
            this.dok_TypPlat = new Renvaren.Controls.DetailView.ItemComboBox();
            this.dok_TermPlatSelect = new Renvaren.Controls.DetailView.ItemComboBox();
            this.dok_TermPlat = new Renvaren.Controls.DetailView.ItemNumeric();
            this.dok_TermRealSelect = new Renvaren.Controls.DetailView.ItemComboBox();
            this.dok_TermReal = new Renvaren.Controls.DetailView.ItemNumeric();
            this.dok_Mag = new Renvaren.Controls.DetailView.ItemComboBox();
            this.imageToolbar = new System.Windows.Forms.ImageList();
            this.toolBarMain = new System.Windows.Forms.ToolBar();
            this.toolOk = new System.Windows.Forms.ToolBarButton();
            this.toolCancel = new System.Windows.Forms.ToolBarButton();
            this.toolSepPrt = new System.Windows.Forms.ToolBarButton();
            this.toolSave = new System.Windows.Forms.ToolBarButton();
            this.toolMail = new System.Windows.Forms.ToolBarButton();
            this.toolPrint = new System.Windows.Forms.ToolBarButton();
            this.toolSep1 = new System.Windows.Forms.ToolBarButton();
            this.toolKlient = new System.Windows.Forms.ToolBarButton();
            this.toolTowar = new System.Windows.Forms.ToolBarButton();
            this.toolRozlicz = new System.Windows.Forms.ToolBarButton();
            this.toolSep2 = new System.Windows.Forms.ToolBarButton();
            this.toolPodpis = new System.Windows.Forms.ToolBarButton();
            this.toolSep3 = new System.Windows.Forms.ToolBarButton();
            this.toolPomoc = new System.Windows.Forms.ToolBarButton();
            this.labelInfo = new System.Windows.Forms.Label();
            this.tabMain = new System.Windows.Forms.TabControl();
            this.tabPageKlient = new System.Windows.Forms.TabPage();
            this.detailKlient = new Renvaren.Controls.DetailView.DetailView();
            this.tabPageDokument = new System.Windows.Forms.TabPage();
            this.detailDokument = new Renvaren.Controls.DetailView.DetailView();
            this.dok_Uwagi = new Renvaren.Controls.DetailView.ItemTextBox();
            this.tabPagePozycje = new System.Windows.Forms.TabPage();
            this.advMain = new Renvaren.Controls.AdvancedList.AdvancedList();
            this.tabPageRozliczenia = new System.Windows.Forms.TabPage();
            this.advRozliczenia = new Renvaren.Controls.AdvancedList.AdvancedList();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.imageToolbar32 = new System.Windows.Forms.ImageList();
            this.tabMain.SuspendLayout();
            this.tabPageKlient.SuspendLayout();
            this.tabPageDokument.SuspendLayout();
            this.tabPagePozycje.SuspendLayout();
            this.tabPageRozliczenia.SuspendLayout();
            this.SuspendLayout();
            // 
            // rowTemplate1
            // 
            this.rowTemplate1.CellTemplates.Add(this.textCell1);
            this.rowTemplate1.CellTemplates.Add(this.textCell2);
            this.rowTemplate1.CellTemplates.Add(this.textCell3);
            this.rowTemplate1.CellTemplates.Add(this.textCell4);
            this.rowTemplate1.CellTemplates.Add(this.textCell5);
            this.rowTemplate1.CellTemplates.Add(this.textCell6);
            this.rowTemplate1.CellTemplates.Add(this.textCell7);
            this.rowTemplate1.Name = "rowTemplate1";
            // 
            // textCell1
            // 
            this.textCell1.CellSource.ColumnName = "doe_Id";
            this.textCell1.Location = new System.Drawing.Point(0, 0);
            this.textCell1.Name = "doe_Id";
            this.textCell1.Size = new System.Drawing.Size(0, 0);
            // 
            // textCell2
            // 
            this.textCell2.CellSource.ColumnName = "twr_Id";
            this.textCell2.Location = new System.Drawing.Point(0, 0);
            this.textCell2.Name = "twr_Id";
            this.textCell2.Size = new System.Drawing.Size(0, 0);
            // 
            // textCell3
            // 
            this.textCell3.CellSource.ColumnName = "twr_Nazwa";
            this.textCell3.Location = new System.Drawing.Point(16, 0);
            this.textCell3.Name = "twr_Nazwa";
            this.textCell3.Size = new System.Drawing.Size(124, 16);
            // 
            // textCell4
            // 
            this.textCell4.CellSource.ColumnName = "doe_Ilosc";
            this.textCell4.Location = new System.Drawing.Point(140, 0);
            this.textCell4.Name = "doe_Ilosc";
            this.textCell4.Size = new System.Drawing.Size(40, 16);
            // 
            // textCell5
            // 
            this.textCell5.CellSource.ColumnName = "doe_Netto";
            this.textCell5.Location = new System.Drawing.Point(180, 0);
            this.textCell5.Name = "doe_Netto";
            this.textCell5.Size = new System.Drawing.Size(40, 16);
            // 
            // textCell6
            // 
            this.textCell6.CellSource.ColumnName = "doe_Rabat";
            this.textCell6.FormatString = "{0}%";
            this.textCell6.Location = new System.Drawing.Point(220, 0);
            this.textCell6.Name = "doe_Rabat";
            this.textCell6.Size = new System.Drawing.Size(-1, 16);
            // 
            // textCell7
            // 
            this.textCell7.CellSource.ColumnName = "doe_Vat";
            this.textCell7.Location = new System.Drawing.Point(0, 0);
            this.textCell7.Name = "doe_Vat";
            this.textCell7.Size = new System.Drawing.Size(0, 0);
            // 
            // rowTemplate2
            // 
            this.rowTemplate2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.rowTemplate2.CellTemplates.Add(this.textCell8);
            this.rowTemplate2.CellTemplates.Add(this.textCell9);
            this.rowTemplate2.CellTemplates.Add(this.textCell10);
            this.rowTemplate2.CellTemplates.Add(this.textCell11);
            this.rowTemplate2.CellTemplates.Add(this.textCell12);
            this.rowTemplate2.CellTemplates.Add(this.textCell13);
            this.rowTemplate2.CellTemplates.Add(this.imageCell1);
            this.rowTemplate2.CellTemplates.Add(this.imageCell2);
            this.rowTemplate2.CellTemplates.Add(this.textCell14);
            this.rowTemplate2.CellTemplates.Add(this.textCell15);
            this.rowTemplate2.Height = 32;
            this.rowTemplate2.Name = "rowTemplate2";
            // 
            // textCell8
            // 
            this.textCell8.CellSource.ColumnName = "doe_Id";
            this.textCell8.Location = new System.Drawing.Point(0, 0);
            this.textCell8.Name = "doe_Id";
            this.textCell8.Size = new System.Drawing.Size(0, 0);
            // 
            // textCell9
            // 
            this.textCell9.CellSource.ColumnName = "twr_Id";
            this.textCell9.Location = new System.Drawing.Point(0, 0);
            this.textCell9.Name = "twr_Id";
            this.textCell9.Size = new System.Drawing.Size(0, 0);
            // 
            // textCell10
            // 
            this.textCell10.CellSource.ColumnName = "twr_Nazwa";
            this.textCell10.Location = new System.Drawing.Point(16, 0);
            this.textCell10.Name = "twr_Nazwa";
            this.textCell10.Size = new System.Drawing.Size(124, 16);
            // 
            // textCell11
            // 
            this.textCell11.CellSource.ColumnName = "doe_Ilosc";
            this.textCell11.Location = new System.Drawing.Point(140, 0);
            this.textCell11.Name = "doe_Ilosc";
            this.textCell11.Size = new System.Drawing.Size(40, 16);
            // 
            // textCell12
            // 
            this.textCell12.CellSource.ColumnName = "doe_Netto";
            this.textCell12.Location = new System.Drawing.Point(180, 0);
            this.textCell12.Name = "doe_Netto";
            this.textCell12.Size = new System.Drawing.Size(40, 16);
            // 
            // textCell13
            // 
            this.textCell13.CellSource.ColumnName = "doe_Rabat";
            this.textCell13.Location = new System.Drawing.Point(220, 0);
            this.textCell13.Name = "doe_Rabat";
            this.textCell13.Size = new System.Drawing.Size(-1, 16);
            // 
            // imageCell1
            // 
            this.imageCell1.AutoResize = true;
            this.imageCell1.AutoTransparent = true;
            this.imageCell1.CellSource.ConstantData = "0";
            this.imageCell1.ImageIndex = 0;
            this.imageCell1.ImageList = this.imageButtons;
            this.imageCell1.Location = new System.Drawing.Point(2, 16);
            this.imageCell1.Name = "cell_Info";
            this.imageCell1.Size = new System.Drawing.Size(16, 16);
            // 
            // imageButtons
            // 
            this.imageButtons.Images.Clear();
            this.imageButtons.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
            this.imageButtons.Images.Add(((System.Drawing.Image)(resources.GetObject("resource1"))));
            // 
            // imageCell2
            // 
            this.imageCell2.AutoResize = true;
            this.imageCell2.AutoTransparent = true;
            this.imageCell2.CellSource.ConstantData = "1";
            this.imageCell2.ImageIndex = 1;
            this.imageCell2.ImageList = this.imageButtons;
            this.imageCell2.Location = new System.Drawing.Point(20, 16);
            this.imageCell2.Name = "cell_Delete";
            this.imageCell2.Size = new System.Drawing.Size(16, 16);
            // 
            // textCell14
            // 
            this.textCell14.CellSource.ColumnName = "twr_Uwagi";
            this.textCell14.Location = new System.Drawing.Point(38, 16);
            this.textCell14.Name = "twr_Uwagi";
            this.textCell14.Size = new System.Drawing.Size(-1, 16);
            // 
            // textCell15
            // 
            this.textCell15.CellSource.ColumnName = "doe_Vat";
            this.textCell15.Location = new System.Drawing.Point(0, 0);
            this.textCell15.Name = "doe_Vat";
            this.textCell15.Size = new System.Drawing.Size(0, 0);
            // 
            // sum_Footer
            // 
            this.sum_Footer.CellTemplates.Add(this.textCell16);
            this.sum_Footer.CellTemplates.Add(this.textCell17);
            this.sum_Footer.Name = "sum_Footer";
            // 
            // textCell16
            // 
            this.textCell16.FormatString = "Netto: {0:0.00} zł";
            this.textCell16.Location = new System.Drawing.Point(0, 0);
            this.textCell16.Name = "sum_Netto";
            this.textCell16.Size = new System.Drawing.Size(120, 16);
            // 
            // textCell17
            // 
            this.textCell17.FormatString = "Brutto: {0:0.00} zł";
            this.textCell17.Location = new System.Drawing.Point(120, 0);
            this.textCell17.Name = "sum_Brutto";
            this.textCell17.Size = new System.Drawing.Size(-1, 16);
            // 
            // rowTemplate4
            // 
            this.rowTemplate4.CellTemplates.Add(this.textCell18);
            this.rowTemplate4.CellTemplates.Add(this.imageCell3);
            this.rowTemplate4.CellTemplates.Add(this.textCell19);
            this.rowTemplate4.CellTemplates.Add(this.textCell20);
            this.rowTemplate4.CellTemplates.Add(this.textCell21);
            this.rowTemplate4.CellTemplates.Add(this.textCell22);
            this.rowTemplate4.CellTemplates.Add(this.textCell23);
            this.rowTemplate4.CellTemplates.Add(this.textCell24);
            this.rowTemplate4.CellTemplates.Add(this.textCell25);
            this.rowTemplate4.Height = 48;
            this.rowTemplate4.Name = "rowTemplate4";
            // 
            // textCell18
            // 
            this.textCell18.CellSource.ColumnName = "roz_Id";
            this.textCell18.Location = new System.Drawing.Point(0, 0);
            this.textCell18.Name = "roz_Id";
            this.textCell18.Size = new System.Drawing.Size(0, 0);
            // 
            // imageCell3
            // 
            this.imageCell3.AutoResize = true;
            this.imageCell3.AutoTransparent = true;
            this.imageCell3.CellSource.ColumnName = "roz_Typ";
            this.imageCell3.ImageList = this.imageStatus;
            this.imageCell3.Location = new System.Drawing.Point(0, 0);
            this.imageCell3.Name = "roz_Typ";
            this.imageCell3.Size = new System.Drawing.Size(16, 16);
            // 
            // imageStatus
            // 
            this.imageStatus.Images.Clear();
            this.imageStatus.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource2"))));
            this.imageStatus.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource3"))));
            // 
            // textCell19
            // 
            this.textCell19.CellSource.ColumnName = "roz_NrId";
            this.textCell19.Location = new System.Drawing.Point(0, 0);
            this.textCell19.Name = "roz_NrId";
            this.textCell19.Size = new System.Drawing.Size(0, 0);
            // 
            // textCell20
            // 
            this.textCell20.CellSource.ColumnName = "roz_NrDok";
            this.textCell20.Location = new System.Drawing.Point(16, 0);
            this.textCell20.Name = "roz_NrDok";
            this.textCell20.Size = new System.Drawing.Size(-1, 16);
            this.textCell20.TextFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            // 
            // textCell21
            // 
            this.textCell21.CellSource.ColumnName = "roz_DataWyst";
            this.textCell21.FormatString = "Data wyst.: {0:dd-MM-yyyy}";
            this.textCell21.Location = new System.Drawing.Point(0, 16);
            this.textCell21.Name = "roz_DataWyst";
            this.textCell21.Size = new System.Drawing.Size(120, 16);
            // 
            // textCell22
            // 
            this.textCell22.CellSource.ColumnName = "roz_DataTerm";
            this.textCell22.FormatString = "Termin: {0:dd-MM-yyyy}";
            this.textCell22.Location = new System.Drawing.Point(120, 16);
            this.textCell22.Name = "roz_DataTerm";
            this.textCell22.Size = new System.Drawing.Size(-1, 16);
            // 
            // textCell23
            // 
            this.textCell23.CellSource.ColumnName = "roz_Kwota";
            this.textCell23.FormatString = "Wartość: {0:0.00} zł";
            this.textCell23.Location = new System.Drawing.Point(0, 32);
            this.textCell23.Name = "roz_Kwota";
            this.textCell23.Size = new System.Drawing.Size(120, 16);
            // 
            // textCell24
            // 
            this.textCell24.CellSource.ColumnName = "roz_Rozl";
            this.textCell24.FormatString = "Do zapłaty: {0:0.00} zł";
            this.textCell24.Location = new System.Drawing.Point(120, 32);
            this.textCell24.Name = "roz_Rozl";
            this.textCell24.Size = new System.Drawing.Size(-1, 16);
            // 
            // textCell25
            // 
            this.textCell25.CellSource.ColumnName = "roz_Po";
            this.textCell25.FormatString = "Po terminie: {0}";
            this.textCell25.Location = new System.Drawing.Point(0, 0);
            this.textCell25.Name = "roz_Po";
            this.textCell25.Size = new System.Drawing.Size(0, 0);
            // 
            // rowTemplate5
            // 
            this.rowTemplate5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.rowTemplate5.CellTemplates.Add(this.textCell26);
            this.rowTemplate5.CellTemplates.Add(this.imageCell4);
            this.rowTemplate5.CellTemplates.Add(this.textCell27);
            this.rowTemplate5.CellTemplates.Add(this.textCell28);
            this.rowTemplate5.CellTemplates.Add(this.textCell29);
            this.rowTemplate5.CellTemplates.Add(this.textCell30);
            this.rowTemplate5.CellTemplates.Add(this.textCell31);
            this.rowTemplate5.CellTemplates.Add(this.textCell32);
            this.rowTemplate5.CellTemplates.Add(this.textCell33);
            this.rowTemplate5.CellTemplates.Add(this.imageCell5);
            this.rowTemplate5.Height = 64;
            this.rowTemplate5.Name = "rowTemplate5";
            // 
            // textCell26
            // 
            this.textCell26.CellSource.ColumnName = "roz_Id";
            this.textCell26.Location = new System.Drawing.Point(0, 0);
            this.textCell26.Name = "roz_Id";
            this.textCell26.Size = new System.Drawing.Size(0, 0);
            // 
            // imageCell4
            // 
            this.imageCell4.AutoResize = true;
            this.imageCell4.AutoTransparent = true;
            this.imageCell4.CellSource.ColumnName = "roz_Typ";
            this.imageCell4.ImageList = this.imageStatus;
            this.imageCell4.Location = new System.Drawing.Point(0, 0);
            this.imageCell4.Name = "roz_Typ";
            this.imageCell4.Size = new System.Drawing.Size(16, 16);
            // 
            // textCell27
            // 
            this.textCell27.CellSource.ColumnName = "roz_NrId";
            this.textCell27.Location = new System.Drawing.Point(0, 0);
            this.textCell27.Name = "roz_NrId";
            this.textCell27.Size = new System.Drawing.Size(0, 0);
            // 
            // textCell28
            // 
            this.textCell28.CellSource.ColumnName = "roz_NrDok";
            this.textCell28.Location = new System.Drawing.Point(16, 0);
            this.textCell28.Name = "roz_NrDok";
            this.textCell28.Size = new System.Drawing.Size(-1, 16);
            this.textCell28.TextFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            // 
            // textCell29
            // 
            this.textCell29.CellSource.ColumnName = "roz_DataWyst";
            this.textCell29.FormatString = "Data wyst.: {0:dd-MM-yyyy}";
            this.textCell29.Location = new System.Drawing.Point(0, 16);
            this.textCell29.Name = "roz_DataWyst";
            this.textCell29.Size = new System.Drawing.Size(120, 16);
            // 
            // textCell30
            // 
            this.textCell30.CellSource.ColumnName = "roz_DataTerm";
            this.textCell30.FormatString = "Termin: {0:dd-MM-yyyy}";
            this.textCell30.Location = new System.Drawing.Point(120, 16);
            this.textCell30.Name = "roz_DataTerm";
            this.textCell30.Size = new System.Drawing.Size(-1, 16);
            // 
            // textCell31
            // 
            this.textCell31.AutoHeight = true;
            this.textCell31.CellSource.ColumnName = "roz_Kwota";
            this.textCell31.FormatString = "Wartość: {0:0.00} zł";
            this.textCell31.Location = new System.Drawing.Point(0, 32);
            this.textCell31.Name = "roz_Kwota";
            this.textCell31.Size = new System.Drawing.Size(120, 16);
            // 
            // textCell32
            // 
            this.textCell32.FormatString = "Do zapłaty: {0:0.00} zł";
            this.textCell32.Location = new System.Drawing.Point(120, 32);
            this.textCell32.Name = "roz_Rozl";
            this.textCell32.Size = new System.Drawing.Size(-1, 48);
            // 
            // textCell33
            // 
            this.textCell33.CellSource.ColumnName = "roz_Po";
            this.textCell33.FormatString = "Po terminie: {0}";
            this.textCell33.Location = new System.Drawing.Point(0, 0);
            this.textCell33.Name = "roz_Po";
            this.textCell33.Size = new System.Drawing.Size(0, 0);
            // 
            // imageCell5
            // 
            this.imageCell5.CellSource.ConstantData = "0";
            this.imageCell5.ImageIndex = 0;
            this.imageCell5.ImageList = this.imageButtons;
            this.imageCell5.Location = new System.Drawing.Point(2, 48);
            this.imageCell5.Name = "cell_Roz";
            this.imageCell5.Size = new System.Drawing.Size(16, 16);
            // 
            // row_Footer
            // 
            this.row_Footer.BackColor = System.Drawing.Color.PaleGoldenrod;
            this.row_Footer.CellTemplates.Add(this.textCell34);
            this.row_Footer.CellTemplates.Add(this.textCell35);
            this.row_Footer.Height = 32;
            this.row_Footer.Name = "row_Footer";
            // 
            // textCell34
            // 
            this.textCell34.FormatString = "Należność: {0:0.00} zł";
            this.textCell34.Location = new System.Drawing.Point(0, 0);
            this.textCell34.Name = "sum_Naleznosc";
            this.textCell34.Size = new System.Drawing.Size(-1, 16);
            // 
            // textCell35
            // 
            this.textCell35.FormatString = "Zobowiązanie: {0:0.00} zł";
            this.textCell35.Location = new System.Drawing.Point(0, 16);
            this.textCell35.Name = "sum_Zobowiazanie";
            this.textCell35.Size = new System.Drawing.Size(-1, 16);
            // 
            // knt_Kod
            // 
            this.knt_Kod.Label = "Kod klienta:";
            this.knt_Kod.MaxLength = 32;
            this.knt_Kod.Name = "knt_Kod";
            // 
            // knt_Nazwa
            // 
            this.knt_Nazwa.Height = 32;
            this.knt_Nazwa.Label = "Nazwa:";
            this.knt_Nazwa.MaxLength = 128;
            this.knt_Nazwa.MultiLine = true;
            this.knt_Nazwa.Name = "knt_Nazwa";
            this.knt_Nazwa.WordWrap = true;
            // 
            // knt_Adres
            // 
            this.knt_Adres.Label = "Adres:";
            this.knt_Adres.MaxLength = 128;
            this.knt_Adres.Name = "knt_Adres";
            // 
            // knt_Poczta
            // 
            this.knt_Poczta.Label = "Kod poczt.:";
            this.knt_Poczta.MaxLength = 6;
            this.knt_Poczta.Name = "knt_Poczta";
            // 
            // knt_Miasto
            // 
            this.knt_Miasto.Label = "Miejscowość:";
            this.knt_Miasto.MaxLength = 64;
            this.knt_Miasto.Name = "knt_Miasto";
            // 
            // knt_Nip
            // 
            this.knt_Nip.Label = "Nip:";
            this.knt_Nip.MaxLength = 13;
            this.knt_Nip.Name = "knt_Nip";
            // 
            // knt_Uwagi
            // 
            this.knt_Uwagi.Height = 32;
            this.knt_Uwagi.Label = "Uwagi:";
            this.knt_Uwagi.MaxLength = 255;
            this.knt_Uwagi.MultiLine = true;
            this.knt_Uwagi.Name = "knt_Uwagi";
            this.knt_Uwagi.WordWrap = true;
            // 
            // dok_Numer
            // 
            this.dok_Numer.Enabled = false;
            this.dok_Numer.Label = "Numer dok.:";
            this.dok_Numer.MaxLength = 20;
            this.dok_Numer.Name = "dok_Numer";
            // 
            // dok_Typ
            // 
            this.dok_Typ.DropDownStyle = Renvaren.Controls.DetailView.RenvarenComboBoxStyle.DropDownList;
            this.dok_Typ.Enabled = false;
            this.dok_Typ.Label = "Dokument:";
            this.dok_Typ.Name = "dok_Typ";
            this.dok_Typ.SelectedIndex = 0;
            this.dok_Typ.StringData = new string[] {
        "Zamówienie",
        "Faktura VAT",
        "Paragon",
        "Wydanie Zewnętrzne"};
            this.dok_Typ.Text = "Zamówienie";
            // 
            // dok_Na
            // 
            this.dok_Na.DropDownStyle = Renvaren.Controls.DetailView.RenvarenComboBoxStyle.DropDownList;
            this.dok_Na.Label = "Wystaw:";
            this.dok_Na.Name = "dok_Na";
            this.dok_Na.SelectedIndex = 0;
            this.dok_Na.StringData = new string[] {
        "Faktura",
        "Paragon"};
            this.dok_Na.Text = "Faktura";
            // 
            // dok_Rabat
            // 
            this.dok_Rabat.ItemWidth = 140;
            this.dok_Rabat.Label = "Rabat %:";
            this.dok_Rabat.Name = "dok_Rabat";
            this.dok_Rabat.Visible = false;
            // 
            // dok_TypPlat
            // 
            this.dok_TypPlat.DropDownStyle = Renvaren.Controls.DetailView.RenvarenComboBoxStyle.DropDownList;
            this.dok_TypPlat.Label = "Płatność:";
            this.dok_TypPlat.Name = "dok_TypPlat";
            this.dok_TypPlat.SelectedIndex = 0;
            this.dok_TypPlat.StringData = new string[] {
        "Gotówka",
        "Przelew"};
            this.dok_TypPlat.Text = "Gotówka";
            // 
            // dok_TermPlatSelect
            // 
            this.dok_TermPlatSelect.DropDownStyle = Renvaren.Controls.DetailView.RenvarenComboBoxStyle.DropDownList;
            this.dok_TermPlatSelect.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.None;
            this.dok_TermPlatSelect.ItemWidth = 100;
            this.dok_TermPlatSelect.LabelWidth = 0;
            this.dok_TermPlatSelect.Name = "dok_TermPlatSelect";
            this.dok_TermPlatSelect.NewLine = false;
            this.dok_TermPlatSelect.SelectedIndex = 0;
            this.dok_TermPlatSelect.StringData = new string[] {
        "- wybierz -",
        "0 dni",
        "3 dni",
        "7 dni",
        "14 dni",
        "21 dni",
        "30 dni"};
            this.dok_TermPlatSelect.Text = "- wybierz -";
            // 
            // dok_TermPlat
            // 
            this.dok_TermPlat.Enabled = false;
            this.dok_TermPlat.ItemWidth = 140;
            this.dok_TermPlat.Label = "Termin pł.:";
            this.dok_TermPlat.Maximum = new decimal(new int[] {
        999,
        0,
        0,
        0});
            this.dok_TermPlat.Name = "dok_TermPlat";
            // 
            // dok_TermRealSelect
            // 
            this.dok_TermRealSelect.DropDownStyle = Renvaren.Controls.DetailView.RenvarenComboBoxStyle.DropDownList;
            this.dok_TermRealSelect.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.None;
            this.dok_TermRealSelect.ItemWidth = 100;
            this.dok_TermRealSelect.LabelWidth = 0;
            this.dok_TermRealSelect.Name = "dok_TermRealSelect";
            this.dok_TermRealSelect.NewLine = false;
            this.dok_TermRealSelect.SelectedIndex = 0;
            this.dok_TermRealSelect.StringData = new string[] {
        "- wybierz -",
        "0 dni",
        "1 dzień",
        "2 dni",
        "3 dni",
        "4 dni",
        "5 dni",
        "6 dni",
        "7 dni"};
            this.dok_TermRealSelect.Text = "- wybierz -";
            // 
            // dok_TermReal
            // 
            this.dok_TermReal.ItemWidth = 140;
            this.dok_TermReal.Label = "Realizacja:";
            this.dok_TermReal.Maximum = new decimal(new int[] {
        999,
        0,
        0,
        0});
            this.dok_TermReal.Name = "dok_TermReal";
            // 
            // dok_Mag
            // 
            this.dok_Mag.DropDownStyle = Renvaren.Controls.DetailView.RenvarenComboBoxStyle.DropDownList;
            this.dok_Mag.Label = "Magazyn:";
            this.dok_Mag.Name = "dok_Mag";
            // 
            // imageToolbar
            // 
            this.imageToolbar.Images.Clear();
            this.imageToolbar.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource4"))));
            this.imageToolbar.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource5"))));
            this.imageToolbar.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource6"))));
            this.imageToolbar.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource7"))));
            this.imageToolbar.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource8"))));
            this.imageToolbar.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource9"))));
            this.imageToolbar.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource10"))));
            this.imageToolbar.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource11"))));
            this.imageToolbar.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource12"))));
            this.imageToolbar.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource13"))));
            // 
            // toolBarMain
            // 
            this.toolBarMain.Buttons.Add(this.toolOk);
            this.toolBarMain.Buttons.Add(this.toolCancel);
            this.toolBarMain.Buttons.Add(this.toolSepPrt);
            this.toolBarMain.Buttons.Add(this.toolSave);
            this.toolBarMain.Buttons.Add(this.toolMail);
            this.toolBarMain.Buttons.Add(this.toolPrint);
            this.toolBarMain.Buttons.Add(this.toolSep1);
            this.toolBarMain.Buttons.Add(this.toolKlient);
            this.toolBarMain.Buttons.Add(this.toolTowar);
            this.toolBarMain.Buttons.Add(this.toolRozlicz);
            this.toolBarMain.Buttons.Add(this.toolSep2);
            this.toolBarMain.Buttons.Add(this.toolPodpis);
            this.toolBarMain.Buttons.Add(this.toolSep3);
            this.toolBarMain.Buttons.Add(this.toolPomoc);
            this.toolBarMain.ImageList = this.imageToolbar;
            this.toolBarMain.Name = "toolBarMain";
            this.toolBarMain.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarMain_ButtonClick);
            // 
            // toolOk
            // 
            this.toolOk.ImageIndex = 1;
            this.toolOk.ToolTipText = "Zamyka i zapisuje wizytę";
            // 
            // toolCancel
            // 
            this.toolCancel.ImageIndex = 0;
            this.toolCancel.ToolTipText = "Zamyka okno bez zapisywania";
            // 
            // toolSepPrt
            // 
            this.toolSepPrt.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // toolSave
            // 
            this.toolSave.ImageIndex = 2;
            this.toolSave.ToolTipText = "Zapisuje wizytę";
            this.toolSave.Visible = false;
            // 
            // toolMail
            // 
            this.toolMail.ImageIndex = 8;
            this.toolMail.Visible = false;
            // 
            // toolPrint
            // 
            this.toolPrint.ImageIndex = 7;
            // 
            // toolSep1
            // 
            this.toolSep1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // toolKlient
            // 
            this.toolKlient.ImageIndex = 3;
            this.toolKlient.ToolTipText = "Pokazuje listę klientów";
            // 
            // toolTowar
            // 
            this.toolTowar.ImageIndex = 4;
            this.toolTowar.ToolTipText = "Pokazuje listę towarów";
            // 
            // toolRozlicz
            // 
            this.toolRozlicz.ImageIndex = 9;
            this.toolRozlicz.ToolTipText = "Rozlicza dokument";
            // 
            // toolSep2
            // 
            this.toolSep2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // toolPodpis
            // 
            this.toolPodpis.ImageIndex = 5;
            this.toolPodpis.ToolTipText = "Otwiera okno z podpisem klienta";
            // 
            // toolSep3
            // 
            this.toolSep3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // toolPomoc
            // 
            this.toolPomoc.ImageIndex = 6;
            this.toolPomoc.ToolTipText = "Otwiera okno z pomocą";
            // 
            // labelInfo
            // 
            this.labelInfo.BackColor = System.Drawing.SystemColors.Control;
            this.labelInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelInfo.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelInfo.Location = new System.Drawing.Point(0, 0);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(240, 16);
            this.labelInfo.Text = "Wizyta";
            // 
            // tabMain
            // 
            this.tabMain.Controls.Add(this.tabPageKlient);
            this.tabMain.Controls.Add(this.tabPageDokument);
            this.tabMain.Controls.Add(this.tabPagePozycje);
            this.tabMain.Controls.Add(this.tabPageRozliczenia);
            this.tabMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabMain.Location = new System.Drawing.Point(0, 16);
            this.tabMain.Name = "tabMain";
            this.tabMain.SelectedIndex = 0;
            this.tabMain.Size = new System.Drawing.Size(240, 252);
            this.tabMain.TabIndex = 5;
            this.tabMain.SelectedIndexChanged += new System.EventHandler(this.tabMain_SelectedIndexChanged);
            // 
            // tabPageKlient
            // 
            this.tabPageKlient.Controls.Add(this.detailKlient);
            this.tabPageKlient.Location = new System.Drawing.Point(0, 0);
            this.tabPageKlient.Name = "tabPageKlient";
            this.tabPageKlient.Size = new System.Drawing.Size(240, 229);
            this.tabPageKlient.Text = "Klient";
            // 
            // detailKlient
            // 
            this.detailKlient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.detailKlient.Enabled = false;
            this.detailKlient.Items.Add(this.knt_Kod);
            this.detailKlient.Items.Add(this.knt_Nazwa);
            this.detailKlient.Items.Add(this.knt_Adres);
            this.detailKlient.Items.Add(this.knt_Poczta);
            this.detailKlient.Items.Add(this.knt_Miasto);
            this.detailKlient.Items.Add(this.knt_Nip);
            this.detailKlient.Items.Add(this.knt_Uwagi);
            this.detailKlient.LabelWidth = 60;
            this.detailKlient.Location = new System.Drawing.Point(0, 0);
            this.detailKlient.Name = "detailKlient";
            this.detailKlient.SeparatorWidth = 0;
            this.detailKlient.Size = new System.Drawing.Size(240, 229);
            this.detailKlient.TabIndex = 2;
            // 
            // tabPageDokument
            // 
            this.tabPageDokument.Controls.Add(this.detailDokument);
            this.tabPageDokument.Location = new System.Drawing.Point(0, 0);
            this.tabPageDokument.Name = "tabPageDokument";
            this.tabPageDokument.Size = new System.Drawing.Size(240, 229);
            this.tabPageDokument.Text = "Dokument";
            // 
            // detailDokument
            // 
            this.detailDokument.Dock = System.Windows.Forms.DockStyle.Fill;
            this.detailDokument.Items.Add(this.dok_Numer);
            this.detailDokument.Items.Add(this.dok_Typ);
            this.detailDokument.Items.Add(this.dok_TypPlat);
            this.detailDokument.Items.Add(this.dok_TermPlat);
            this.detailDokument.Items.Add(this.dok_TermPlatSelect);
            this.detailDokument.Items.Add(this.dok_TermReal);
            this.detailDokument.Items.Add(this.dok_TermRealSelect);
            this.detailDokument.Items.Add(this.dok_Na);
            this.detailDokument.Items.Add(this.dok_Mag);
            this.detailDokument.Items.Add(this.dok_Uwagi);
            this.detailDokument.Items.Add(this.dok_Rabat);
            this.detailDokument.LabelWidth = 60;
            this.detailDokument.Location = new System.Drawing.Point(0, 0);
            this.detailDokument.Name = "detailDokument";
            this.detailDokument.SeparatorWidth = 0;
            this.detailDokument.Size = new System.Drawing.Size(240, 229);
            this.detailDokument.TabIndex = 3;
            this.detailDokument.ItemChanged += new Renvaren.Controls.DetailView.ItemEventHandler(this.detailDokument_ItemChanged);
            // 
            // dok_Uwagi
            // 
            this.dok_Uwagi.Height = 80;
            this.dok_Uwagi.Label = "Uwagi:";
            this.dok_Uwagi.MaxLength = 250;
            this.dok_Uwagi.MultiLine = true;
            this.dok_Uwagi.Name = "dok_Uwagi";
            // 
            // tabPagePozycje
            // 
            this.tabPagePozycje.Controls.Add(this.advMain);
            this.tabPagePozycje.Location = new System.Drawing.Point(0, 0);
            this.tabPagePozycje.Name = "tabPagePozycje";
            this.tabPagePozycje.Size = new System.Drawing.Size(240, 229);
            this.tabPagePozycje.Text = "Pozycje";
            // 
            // advMain
            // 
            this.advMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.advMain.DataRows.Clear();
            this.advMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advMain.FooterRow = new Renvaren.Controls.AdvancedList.HeaderRow(2, new string[0]);
            this.advMain.Location = new System.Drawing.Point(0, 0);
            this.advMain.Name = "advMain";
            this.advMain.SelectedTemplateIndex = 1;
            this.advMain.ShowFooter = true;
            this.advMain.Size = new System.Drawing.Size(240, 229);
            this.advMain.TabIndex = 1;
            this.advMain.Templates.Add(this.rowTemplate1);
            this.advMain.Templates.Add(this.rowTemplate2);
            this.advMain.Templates.Add(this.sum_Footer);
            this.advMain.TouchScrolling = true;
            this.advMain.CellClick += new Renvaren.Controls.AdvancedList.CellEventHandler(this.advMain_CellClick);
            // 
            // tabPageRozliczenia
            // 
            this.tabPageRozliczenia.Controls.Add(this.advRozliczenia);
            this.tabPageRozliczenia.Location = new System.Drawing.Point(0, 0);
            this.tabPageRozliczenia.Name = "tabPageRozliczenia";
            this.tabPageRozliczenia.Size = new System.Drawing.Size(240, 229);
            this.tabPageRozliczenia.Text = "Rozliczenia";
            // 
            // advRozliczenia
            // 
            this.advRozliczenia.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.advRozliczenia.DataRows.Clear();
            this.advRozliczenia.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advRozliczenia.FooterRow = new Renvaren.Controls.AdvancedList.HeaderRow(2, new string[0]);
            this.advRozliczenia.HeaderRow = new Renvaren.Controls.AdvancedList.HeaderRow(-1, new string[0]);
            this.advRozliczenia.Location = new System.Drawing.Point(0, 0);
            this.advRozliczenia.Name = "advRozliczenia";
            this.advRozliczenia.SelectedTemplateIndex = 1;
            this.advRozliczenia.ShowFooter = true;
            this.advRozliczenia.ShowHeader = true;
            this.advRozliczenia.Size = new System.Drawing.Size(240, 229);
            this.advRozliczenia.TabIndex = 7;
            this.advRozliczenia.Templates.Add(this.rowTemplate4);
            this.advRozliczenia.Templates.Add(this.rowTemplate5);
            this.advRozliczenia.Templates.Add(this.row_Footer);
            this.advRozliczenia.TouchScrolling = true;
            this.advRozliczenia.CellClick += new Renvaren.Controls.AdvancedList.CellEventHandler(this.advRozliczenia_CellClick);
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.Filter = "Pliki RTF|*.rtf|Wszystkie pliki|*.*";
            // 
            // imageToolbar32
            // 
            this.imageToolbar32.ImageSize = new System.Drawing.Size(32, 32);
            this.imageToolbar32.Images.Clear();
            this.imageToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource14"))));
            this.imageToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource15"))));
            this.imageToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource16"))));
            this.imageToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource17"))));
            this.imageToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource18"))));
            this.imageToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource19"))));
            this.imageToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource20"))));
            this.imageToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource21"))));
            this.imageToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource22"))));
            this.imageToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource23"))));
            // 
            // FWizytyAdd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.tabMain);
            this.Controls.Add(this.labelInfo);
            this.Controls.Add(this.toolBarMain);
            this.KeyPreview = true;
            this.Name = "FWizytyAdd";
            this.Text = "Ładowanie...";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FWizytyAdd_Closing);
            this.tabMain.ResumeLayout(false);
            this.tabPageKlient.ResumeLayout(false);
            this.tabPageDokument.ResumeLayout(false);
            this.tabPagePozycje.ResumeLayout(false);
            this.tabPageRozliczenia.ResumeLayout(false);
            this.ResumeLayout(false);

    }
		#endregion

    /// <summary>
    /// Dispatches on the clicked button's position in Buttons, which follows the Add order in
    /// InitializeComponent: 0 OK, 1 Cancel, 3 Save, 4 Mail, 5 Print, 7 customers, 8 products, 9
    /// Rozlicz, 11 signature, 13 help, with separators at 2, 6, 10 and 12. Reordering buttons
    /// changes this mapping.
    /// </summary>
    private void toolBarMain_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
      //
      ToolBar t = (ToolBar)sender;
      //
      switch(t.Buttons.IndexOf(e.Button)) 
      {
          case 0:                 // Zapisz i wyjdź
            // A customer is required before the header is saved and the visit and plan lists
            // elsewhere are refreshed.
            if (kntId.Length > 0)
            {
              DocumentSave();
              CForms.PopulateWizyty();
              CForms.PopulatePlany();
              //
              this.Hide();
            }
            else
            {
              CMessages.MessageOk("Brak klienta! Nie można zatwierdzić dokumentu.");
            }
            break;
          //================================================================
          case 1:                 // Anuluj
            // A new document's row already exists from DocumentNew, so cancelling deletes it. An
            // existing document is just hidden, and edits not yet saved are not written.
            if (dokNew == true)
            {
              if (CMessages.MessageYesNo("Anulować dokument i wyjść bez zapisywania?") == DialogResult.Yes)
              {
                DocumentDelete();
                this.Hide();
              }
            }
            else
            {
              this.Hide();
            }
            break;
          //================================================================
          case 3:                 // save
            // Save, Mail and Print each write the header first so the output reflects the current
            // fields.
            DocumentSave();
            Save();
            break;
          //================================================================
          case 4:                 // mail
            DocumentSave();
            Mail();
            break;
          //================================================================
          case 5:                 // Print
            DocumentSave();
            Print();
            break;
          //================================================================
          case 7:                 // Lista klientow
            Cursor.Current = Cursors.WaitCursor;
            // The selected type index goes with the request so the customer list opens for this
            // document type.
            int dokType = CRenvaren.GetSelectedIndex(detailDokument.Items["dok_Typ"]);
            CForms.ShowKlienci(KLIENT.Wizyta, dokType);
            break;
          //================================================================
          case 8:                 // Lista towarow
            Cursor.Current = Cursors.WaitCursor;
            // The product list gets the document key, customer, discount, sent flag and store
            // name; without a customer it does not open.
            if (kntId.Length > 0)
            {
              CForms.ShowTowary(dokId, kntId, (decimal)detailDokument.Items["dok_Rabat"].Value, dokSend, detailDokument.Items["dok_Mag"].Text);
            }
            else
            {
              Cursor.Current = Cursors.Default;
              CMessages.MessageOk("Wybierz klienta!");
            }
            break;
          //================================================================
          case 9:                 // Rozlicz
            // Settles this document: its key serves as the settlement id, type 0 maps to a KP cash
            // document in NewKasa, and the amount is the gross total from GetBrutto.
            NewKasa(dokId, 0, GetBrutto(dokId), detailDokument.Items["dok_Numer"].Text, dokId.ToString());            
            break;
          //================================================================
          case 11:                // Podpis
            // The sent flag goes to the signature form along with the document key.
            Cursor.Current = Cursors.WaitCursor;
            CForms.ShowPodpis(dokId, dokSend);
            break;
          //================================================================
          case 13:                // help
            Cursor.Current = Cursors.WaitCursor;
            CForms.ShowHelp();
            break;
      }
		}

		/// <summary>
		/// Cancelling the close and hiding keeps the instance alive for the next LoadForm call.
		/// </summary>
		private void FWizytyAdd_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
      e.Cancel = true;
      this.Hide();
		}
    #endregion
    /// <summary>
    /// Sets toolbar buttons per tab, then CheckSave reapplies the sent-state rules for OK,
    /// customers, products and the first separator.
    /// </summary>
    private void tabMain_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      switch (tabMain.SelectedIndex)
      {
        case 0:
          toolSep1.Visible     = true;
          toolTowar.Visible    = false;
          toolKlient.Visible   = true;
          toolRozlicz.Visible  = false;
          CheckSave();
          break;
        case 2:
          toolSep1.Visible     = true;          
          toolKlient.Visible   = false;
          toolTowar.Visible    = true;
          toolRozlicz.Visible  = false;
          CheckSave();
          break;
        // Rozliczenia tab: only the settle button is shown.
        case 3:          
          toolKlient.Visible   = false;              
          toolTowar.Visible    = false;
          toolRozlicz.Visible  = true;
          CheckSave();
          // Set after CheckSave, which hides this separator on any tab other than 0 and 2.
          toolSep1.Visible     = true;
          break;
        default:
          toolSep1.Visible     = false;
          toolKlient.Visible   = false;              
          toolTowar.Visible    = false;
          toolRozlicz.Visible  = false;
          CheckSave();
          break;
      }
    }

    /// <summary>
    /// Handles the image cells in the selected-row template: cell_Info opens the product and
    /// cell_Delete removes the line. Both are refused once the document is sent.
    /// </summary>
    private void advMain_CellClick(object sender, Renvaren.Controls.AdvancedList.CellEventArgs e)
    {
      Row r = advMain.SelectedRow;
      if (r != null)
      {
        switch (e.Cell.Name)
        {
          case "cell_Info":
            // Indexes 6 and 7 of template 1 are imageCell1 (cell_Info) and imageCell2
            // (cell_Delete).
            advMain.Templates[1].CellTemplates[6].Border = BorderType.SingleLine;
            // DoEvents and the 30 ms pause let the border be drawn as tap feedback before the
            // action runs.
            Application.DoEvents();
            Thread.Sleep(30);	
            //
            if (dokSend == false)
            {
              Cursor.Current = Cursors.WaitCursor;
              CForms.ShowTowaryAdd(r["twr_Id"].ToString());
            }
            else
            {
              CMessages.MessageOk("Dokument wysłany. Nie można edytować pozycji.");
            }
            //
            advMain.Templates[1].CellTemplates[6].Border = BorderType.None;
            break;
          case "cell_Delete":
            advMain.Templates[1].CellTemplates[7].Border = BorderType.SingleLine;
            Application.DoEvents();
            Thread.Sleep(30);	
            //
            if (dokSend == false)
            {
              if (CMessages.MessageDel() == DialogResult.Yes)
              {
                Cursor.Current = Cursors.WaitCursor;
                //
                TowarDelete(Convert.ToInt32(r["doe_Id"]), (decimal)r["doe_Ilosc"]);
                PopulateDetail(dokId);
                //
                Cursor.Current = Cursors.Default;
              }
            }
            else
            {
              CMessages.MessageOk("Dokument wysłany. Nie można usunąć pozycji.");
            }
            //
            advMain.Templates[1].CellTemplates[7].Border = BorderType.None;
            break;
        
        }
      }
    }

    /// <summary>
    /// Reacts to header edits. Choosing a term from a Select combo copies the number of days into
    /// the numeric field and resets the combo to "- wybierz -", so the same choice can be picked
    /// again. When the event fires for index 0, nothing happens.
    /// </summary>
    private void detailDokument_ItemChanged(object sender, Renvaren.Controls.DetailView.ItemEventArgs e)
    {
      switch (e.item.Name)
      {
        // The first payment form clears the payment term to 0.
        case "dok_TypPlat":
          Renvaren.Controls.DetailView.ItemComboBox lb = (Renvaren.Controls.DetailView.ItemComboBox)e.item;
          if (lb.SelectedIndex == 0)
          {
            detailDokument.Items["dok_TermPlat"].Value = 0;
            this.Focus();
          }
          break;
        case "dok_TermPlatSelect":
          Renvaren.Controls.DetailView.ItemComboBox i = (Renvaren.Controls.DetailView.ItemComboBox)e.item;
          if (i.SelectedIndex > 0)
          {
            // Strips " dni" from the text, so "14 dni" parses to 14 and "0 dni" to 0.
            string dni = i.Text.Replace(" dni","");
            int iDni = Int32.Parse(dni);
            //
            detailDokument.Items["dok_TermPlat"].Value = iDni;
            // Resetting to 0 does not loop, because index 0 is skipped above.
            i.SelectedIndex = 0;
            this.Focus();
          }
          break;
        // Realization terms are mapped by index because "1 dzień" does not end in " dni". Index 1
        // ("0 dni") leaves 0, and index 4 gives 3.
        case "dok_TermRealSelect":
          Renvaren.Controls.DetailView.ItemComboBox j = (Renvaren.Controls.DetailView.ItemComboBox)e.item;
          if (j.SelectedIndex > 0)
          {
            int iDni = 0;
            switch (j.SelectedIndex)
            {
              case 2: iDni = 1; break;
              case 3: iDni = 2; break;
              case 4: iDni = 3; break;
              case 5: iDni = 4; break;
              case 6: iDni = 5; break;
              case 7: iDni = 6; break;
              case 8: iDni = 7; break;
            }
            //
            detailDokument.Items["dok_TermReal"].Value = iDni;
            j.SelectedIndex = 0;
            this.Focus();
          }
          break;
      }
    }

    /// <summary>
    /// Renders the document with print type 1 into sbExport. A save dialog then opens with ExpPath
    /// plus the number (with '/' replaced) and ".rtf", and the chosen file is overwritten with the
    /// export. Any exception shows one error message.
    /// </summary>
    private void Save()
		{
      try
      {
        // generate file
        CPrintDok printDok = new CPrintDok(1);
        printDok.Print(dokId);
          //
          string fname = COptions.ExpPath + detailDokument.Items["dok_Numer"].Text.Replace('/','_') + ".rtf";
          saveFileDialog.FileName = fname;
          if (saveFileDialog.ShowDialog() == DialogResult.OK)
          {
            fname = saveFileDialog.FileName;
            // An existing file is deleted, so the dialog's choice always replaces it.
            if (File.Exists(fname)) File.Delete(fname);
            StreamWriter sw = new StreamWriter(fname);
            // The writer is closed in finally so the file is released even if the write throws.
            try
            {
              sw.Write(printDok.sbExport.ToString());
            }
            finally
            {
              sw.Close();
            }
            //
            CMessages.MessageOk("Dokument zapisany do pliku: " + fname);
          }
      }
      catch
      {
        CMessages.MessageError("Błąd zapisu!");
      }
    }

    #region Rozliczenia
    /// <summary>
    /// Loads the customer's settlements: the footer totals first, then the list of entries whose
    /// amount minus paid is above zero. roz_Po is the due date minus the current time, converted to
    /// INT, plus one; ValidateData treats values below zero as overdue.
    /// </summary>
    public void PopulateRoz(string knt)
    {
      Cursor.Current = Cursors.WaitCursor;

      PopulateRozSum(knt);
      // roz_Rozl is the remaining amount, shown as "Do zapłaty", and the columns match the
      // CellSource names in rowTemplate4 and rowTemplate5.
      advRozliczenia.DbConnector.Command = CBase.GetCommand(string.Format("SELECT roz_Id,roz_Typ,roz_NrId,roz_NrDok,roz_DataWyst,roz_DataTerm,roz_Kwota,(roz_Kwota-roz_Zaplata) AS roz_Rozl,CONVERT(INT,(roz_DataTerm-GETDATE()))+1 AS roz_Po FROM roz_Rozliczenia WHERE (roz_Kwota-roz_Zaplata) >0 and roz_KntId='{0}'", CTools.GetSqlString(knt)));
			advRozliczenia.Reload();

      Cursor.Current = Cursors.Default;
    }
    /// <summary>
    /// Sums remaining amounts for roz_Typ 0 into footer cell 0 (sum_Naleznosc) and roz_Typ 1 into
    /// cell 1 (sum_Zobowiazanie). Each query has its own try, so one failing still leaves the
    /// other.
    /// </summary>
    public void PopulateRozSum(string knt)
    {
      decimal[] sum = {0,0};
      try
      {
        SqlCeDataReader dr = CBase.GetReader(string.Format("SELECT SUM(roz_Kwota-roz_Zaplata) FROM roz_Rozliczenia WHERE roz_Typ=0 AND roz_KntId='{0}'", CTools.GetSqlString(knt)));
        // SUM returns NULL when the customer has no entries of that type, and the IsDBNull check
        // keeps 0 then.
        if (dr.Read() && !dr.IsDBNull(0))
        {
          sum[0] = (decimal)dr[0];
        }
        dr.Close();
      }
      catch
      {
      }
      try
      {
        SqlCeDataReader dr = CBase.GetReader(string.Format("SELECT SUM(roz_Kwota-roz_Zaplata) FROM roz_Rozliczenia WHERE roz_Typ=1 AND roz_KntId='{0}'", CTools.GetSqlString(knt)));
        if (dr.Read() && !dr.IsDBNull(0))
        {
          sum[1] = (decimal)dr[0];
        }
        dr.Close();
      }
      catch
      {
      }
      advRozliczenia.FooterRow.SetData(sum);      
    }

    private void Mail()
    {
    }
    #endregion

    #region Kasa
    /// <summary>
    /// Asks first, then opens the cash form for the current customer: roz_Typ 0 gives KP, anything
    /// else gives KW.
    /// </summary>
    private void NewKasa(int rozId, int rozTyp, decimal rozRozl, string rozDokNr, string rozDokId)
    {
      if (CMessages.MessageYesNo("Wystawić dokument kasowy?") == DialogResult.Yes)
      {
        CForms.ShowKasaAdd(rozTyp == 0 ? KASA.KP : KASA.KW, kntId, rozId, rozRozl, rozDokId, rozDokNr);
      }
    }

    #endregion

    /// <summary>
    /// Cell 9 of template 1 is imageCell5 (cell_Roz); tapping it settles that entry with its
    /// remaining amount. roz_NrDok and roz_NrId are cast to string, so those columns must hold
    /// text.
    /// </summary>
    private void advRozliczenia_CellClick(object sender, Renvaren.Controls.AdvancedList.CellEventArgs e)
    {
      Row r    = advRozliczenia.SelectedRow;
      int i    = (int)r[0];

      switch (e.Cell.Name)
      {
        case "cell_Roz":
          advRozliczenia.Templates[1].CellTemplates[9].Border = BorderType.SingleLine;
          Application.DoEvents();
          Thread.Sleep(30);	
          //
          Row row = advRozliczenia.SelectedRow;
          if (row != null)
          {
            // The values come from the row as bound by PopulateRoz, so their types follow that
            // query's columns.
            int rozId       = (int)row["roz_Id"];
            int rozTyp      = (int)row["roz_Typ"];
            decimal rozRozl = (decimal)row["roz_Rozl"];
            string rozDokNr = (string)row["roz_NrDok"];
            string rozDokId = (string)row["roz_NrId"];
            //
            NewKasa(rozId, rozTyp, rozRozl, rozDokNr, rozDokId);
            Thread.Sleep(30);	

            Cursor.Current = Cursors.WaitCursor;
          }
          //
          advRozliczenia.Templates[1].CellTemplates[9].Border = BorderType.None;
          break;
      }
    }

    /// <summary>
    /// Chooses the templates for each settlement row. Overdue rows (roz_Po below zero) get the red
    /// copies at 3 and 4 added in the constructor, and the rest get the designer templates 0 and 1.
    /// It is hooked only when RozTermRed is 1.
    /// </summary>
    private void advRozliczenia_ValidateData(object sender, ValidateDataArgs e)
    {
      if ((int)e.DataRow["roz_Po"] < 0)
      {
        e.DataRow.TemplateIndex = 3;
        e.DataRow.SelectedTemplateIndex = 4;
      }
      else
      {
        e.DataRow.TemplateIndex = 0;
        e.DataRow.SelectedTemplateIndex = 1;
      }
    }

  }
}
