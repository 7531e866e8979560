/*
 * Lets a user pick stock rows from a list and add, change or remove them as lines of the document
 * whose id is passed to LoadForm. LoadForm stores the document context, fills the group and
 * warehouse combos and calls Populate. Populate builds a WHERE clause from the search text, the
 * toolbar toggles and the combos, marks rows already on the document by setting twr_Img to 0,
 * reloads advMain and refreshes the price combo. Selecting a row loads its prices and, if the row
 * is already on the document, its saved quantity and discount; CalculatePrice then derives every
 * net and gross figure. TowarAdd and TowarDelete write to doe_DokElementy and, when
 * COptions.TwrStanyZmiana is 1, adjust stn_Stany as well.
 */
namespace Pocket_Seller {
    using System;
    using System.ComponentModel;
    using System.Data.Common;
    using System.Data.SqlServerCe;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;

    using Renvaren.Controls.AdvancedList;
    using Renvaren.Controls.DetailView;
    using Renvaren.Controls.Keyboard;
    using Renvaren.Controls.OutlookControls;

    public class FTowary : Form {
        /// <summary>
        /// Set by LoadForm; used to read knt_RabId and to match twc_Knt for individual prices.
        /// </summary>
        private string dokKnt = "";
        /// <summary>
        /// A value of 0 means there is no document: double-click shows item info instead of adding,
        /// PopulateSelection marks nothing, and Cancel skips CForms.PopulateDetail.
        /// </summary>
        private int dokId;
        /// <summary>
        /// ClearIlosc writes this value back into doe_Rabat.
        /// </summary>
        private decimal dokRabat;
        /// <summary>
        /// When true, TowarAdd and TowarDelete show a message and change nothing.
        /// </summary>
        private bool dokSend;
        /// <summary>
        /// knt_RabId of the contractor, read in LoadForm and used as rab_TraId in PopulateRabat.
        /// </summary>
        private string kntRab = "";
        /// <summary>
        /// When non-empty, Populate filters on twr_Ean and ignores the text in textSearch.
        /// </summary>
        private string Ean = "";
        /// <summary>
        /// Stays false while CalculatePrice writes the detailRight fields, so
        /// detailRight_ItemChanged does not call CalculatePrice again for each write; it is also
        /// false until the first calculation finishes.
        /// </summary>
        private bool calculatePrice;
        /// <summary>
        /// Pack multiple taken from an individual price; 0 turns off quantity rounding in TowarAdd.
        /// LoadForm resets it, and detailLeft_ItemChanged sets or clears it.
        /// </summary>
        private decimal przelicznik;
        /// <summary>
        /// Item that the on-screen keypad edits, switched between doe_Ilosc and doe_Rabat by the
        /// detailLeft focus handlers.
        /// </summary>
        private Item numericItem;
        private IContainer components;
        private ToolBar toolBarMain;
        private ToolBarButton toolCancel;
        private ImageList imageToolbar;
        private RowTemplate rowTemplate1;
        private ImageCell imageCell1;
        private TextCell textCell1;
        private TextCell textCell2;
        private TextCell textCell3;
        private TextCell textCell4;
        private TextCell textCell5;
        private RowTemplate rowTemplate2;
        private ImageCell imageCell2;
        private TextCell textCell7;
        private TextCell textCell8;
        private TextCell textCell9;
        private TextCell textCell10;
        private TextCell textCell11;
        private ImageCell imageCell3;
        private ImageCell imageCell4;
        private ImageCell imageCell5;
        private TextCell textCell12;
        private ToolBarButton toolSep1;
        private ToolBarButton toolHelp;
        private ComboBox comboSearch;
        private UComboBox comboGrupy;
        private UComboBox comboMagazyny;
        private TextBox textSearch;
        private TextCell textCell6;
        private AdvancedList advMain;
        private ToolBarButton toolNumeric;
        private DetailView detailLeft;
        private Panel panelMain;
        private ImageList imageList;
        private DetailView detailRight;
        private TextCell textCell13;
        private ItemNumeric doe_CenaN;
        private ItemNumeric doe_CenaNR;
        private ItemNumeric doe_NettoR;
        private ItemNumeric doe_CenaB;
        private ItemNumeric doe_CenaBR;
        private ItemNumeric doe_BruttoR;
        private ToolBarButton toolZero;
        private ToolBarButton toolSelected;
        private ToolBarButton toolSep2;
        private ImageList imageButtons;
        private ItemComboBox twr_Ceny;
        private ToolBarButton toolSep3;
        private ToolBarButton toolInside;
        private ItemNumeric doe_Ilosc;
        private ItemNumeric doe_Rabat;
        private UKeyboardNum keyboardNum;
        private ContextMenu contextMain;
        private MenuItem menuSelect;
        private MenuItem menuShow;
        private MenuItem menuDelete;
        private ImageList imageToolbar32;
        private ToolBarButton toolBrutto;

        private Renvaren.Controls.OutlookControls.ImageButton buttonSearch;
        /// <summary>
        /// Restores the toolbar toggles saved by FTowary_Deactivate. When TwrZeroRed is 1, it also
        /// adds red copies of the two designer templates.
        /// </summary>
        public FTowary() {
            this.InitializeComponent();
            this.toolInside.Pushed = COptions.TwrInside == 1;
            this.toolZero.Pushed = COptions.TwrInZero == 1;
            this.toolSelected.Pushed = COptions.TwrSelect == 1;
            this.toolNumeric.Pushed = COptions.TwrNumeric == 1;
            this.toolBrutto.Pushed = COptions.TwrBrutto == 1;
            if (COptions.TwrZeroRed == 1) {
                // The copies go in at index 2 (copy of 0) and index 3 (copy of the selected
                // template 1). advMain_ValidateData, advMain_RowSelect and advMain_CellClick
                // depend on these exact indexes.
                RowTemplate rtNotAvailable = this.advMain.Templates[0].Clone();
                rtNotAvailable.ForeColor = Color.Red;
                this.advMain.Templates.Add(rtNotAvailable);

                RowTemplate rtRedNotAvailable = this.advMain.Templates[1].Clone();
                rtRedNotAvailable.ForeColor = Color.Red;
                this.advMain.Templates.Add(rtRedNotAvailable);
                // ValidateData is hooked up only here, so rows are shown in red only when the
                // option is on.
                this.advMain.ValidateData += new ValidateDataEventHandler(this.advMain_ValidateData);
            }
            // The group name is used both as the value and as the display text.
            this.comboGrupy.Sql = "SELECT DISTINCT twr_Grupa,twr_Grupa AS twr_GrpNazwa FROM twr_Towary ORDER BY twr_Grupa";
            this.comboMagazyny.Sql = "SELECT mag_Id,mag_Nazwa FROM mag_Magazyny ORDER BY mag_Nazwa";
            this.comboSearch.SelectedIndex = 0;
        }

        private void numIlosc_Validated(object sender, EventArgs e) {

        }

        /// <summary>
        /// Must run before the form is used. The combos are filled before comboMagazyny.Text is
        /// set, so that the text can match an entry. Populate then runs with clear set when
        /// TwrCzyscListe is 1, which shows an empty list until the user searches.
        /// </summary>
        public void LoadForm(int idx, string dokKnt, decimal dokRabat, bool dokSend, string magKod) {
            Cursor.Current = Cursors.WaitCursor;
            this.SetResolution();
            this.dokId = idx;
            this.dokSend = dokSend;
            this.dokKnt = dokKnt;
            this.dokRabat = dokRabat;
            // The contractor id is passed through CTools.GetSqlString before it is put into the
            // query text.
            this.kntRab = CBase.ExecuteString(string.Format("SELECT knt_RabId FROM knt_Kontrahenci WHERE knt_Id='{0}'", CTools.GetSqlString(dokKnt)));
            this.przelicznik = 0;
            this.Text = "Towary";
            this.comboSearch.SelectedIndex = COptions.TwrSearch;

            this.PopulateGrupy();
            this.PopulateMagazyny();
            // A non-empty magKod fixes the warehouse and locks the combo; an empty one leaves the
            // combo free to change.
            if (magKod.Length > 0) {
                this.comboMagazyny.Text = magKod;
                this.comboMagazyny.Enabled = false;
            } else {
                this.comboMagazyny.Enabled = true;
            }
            this.Populate(COptions.TwrCzyscListe == 1);
            // Sets the default keypad target; the focus handlers change it later.
            this.numericItem = this.detailLeft.Items["doe_Ilosc"];
            this.Show();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Uses the 32-pixel toolbar icons when AppScale is above 1. Nothing here switches back to
        /// the small icons.
        /// </summary>
        private void SetResolution() {
            if (COptions.AppScale > 1) {
                this.toolBarMain.ImageList = this.imageToolbar32;
            }
        }

        /// <summary>
        /// With clear set, the query gets " WHERE 0=1", which returns no rows, and
        /// PopulateSelection is skipped. Otherwise each active filter is appended, the filters are
        /// joined with AND, and the result is sorted by the chosen search column.
        /// </summary>
        private void Populate(bool clear) {
            Cursor.Current = Cursors.WaitCursor;
            StringBuilder where = new StringBuilder();
            if (clear) {
                where.Append(" WHERE 0=1");
            } else {
                // The same column is used for the LIKE filter and for ORDER BY.
                string idxName = CCommon.GetTwrColumn(this.comboSearch.SelectedIndex);
                // The text filter applies only when no EAN filter is set.
                if (this.textSearch.Text.Length > 0 && this.Ean.Length == 0) {
                    where.Append(idxName);
                    where.Append(" LIKE '");
                    // Buttons[2] is toolInside. When it is pushed the match is a prefix match
                    // ("ab" gives LIKE 'ab%'); otherwise the text can match anywhere (LIKE
                    // '%ab%').
                    if (!this.toolBarMain.Buttons[2].Pushed) {
                        where.Append("%");
                    }

                    where.Append(CTools.GetSqlString(this.textSearch.Text));
                    where.Append("%'");
                }

                if (this.Ean.Length > 0) {
                    if (where.Length > 0) {
                        where.Append(" AND ");
                    }

                    where.Append(string.Format(" twr_Ean='{0}'", this.Ean));
                }

                // Buttons[3] is toolZero; the COptions.TwrZero setting of 0 forces the same
                // filter. Rows with no stock are hidden unless they are already on the document
                // (twr_Img=0).
                if (this.toolBarMain.Buttons[3].Pushed || COptions.TwrZero == 0) {
                    if (where.Length > 0) {
                        where.Append(" AND ");
                    }

                    where.Append(" (stn_Stan>0 OR twr_Img=0)");
                }

                // Buttons[4] is toolSelected; it limits the list to rows already on the document.
                if (this.toolBarMain.Buttons[4].Pushed) {
                    if (where.Length > 0) {
                        where.Append(" AND ");
                    }

                    where.Append(" twr_Img=0");
                }

                // Index 0 of the combo means no group filter.
                if (this.comboGrupy.SelectedIndex > 0) {
                    if (where.Length > 0) {
                        where.Append(" AND ");
                    }

                    where.Append(" twr_Grupa='" + CTools.GetSqlString(this.comboGrupy.Text) + "'");
                }

                // The warehouse name is passed as a parameter, and its value is bound after the
                // command is built.
                if (this.comboMagazyny.SelectedIndex > 0) {
                    if (where.Length > 0) {
                        where.Append(" AND ");
                    }

                    where.Append(" mag_Nazwa=?");
                }

                // The WHERE keyword is added only if some filter was appended; otherwise the query
                // has only ORDER BY.
                if (where.Length > 0) {
                    where.Insert(0, " WHERE ");
                }

                where.Append(" ORDER BY ");
                where.Append(idxName);
                // Runs before the query so that twr_Img, which the filters and icons read, matches
                // the current document.
                this.PopulateSelection();
            }
            SqlCeCommand cmd = CBase.GetCommand("SELECT twr_Id,twr_Img,mag_Id,mag_Nazwa,twr_Kod,twr_Nazwa,twr_Uwagi,stn_Stan,twr_Vat FROM twr_Towary INNER JOIN stn_Stany ON twr_Id=stn_TwrId INNER JOIN mag_Magazyny ON mag_Id=stn_MagId" + where);
            // Uses the same condition that added the mag_Nazwa=? placeholder; the two must stay in
            // step.
            if (!clear && this.comboMagazyny.SelectedIndex > 0) {
                cmd.Parameters.Add(new SqlCeParameter("mag_Nazwa", System.Data.SqlDbType.NVarChar)).Value = this.comboMagazyny.Text;
            }
            this.advMain.DbConnector.Command = cmd;
            this.advMain.Reload();
            // Resets quantity and discount, then loads prices for whichever row is now selected.
            this.ClearIlosc();
            this.PopulateCeny();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// twr_Img works as a marker stored in the table: 0 means the item is on this document, -1
        /// means it is not. Every 0 is first reset to -1 across all of twr_Towary, and then only
        /// items in doe_DokElementy for dokId are set back to 0.
        /// </summary>
        private void PopulateSelection() {
            CBase.ExecuteSql("UPDATE twr_Towary SET twr_Img=-1 WHERE twr_Img=0");
            if (this.dokId > 0) {
                CBase.ExecuteSql(string.Format("UPDATE twr_Towary SET twr_Img=0 WHERE twr_Id IN (SELECT doe_TwrId FROM doe_DokElementy WHERE doe_DokId={0})", this.dokId));
            }
        }

        private void PopulateGrupy() {
            this.comboGrupy.Populate();
        }

        private void PopulateMagazyny() {
            this.comboMagazyny.Populate();
        }

        /// <summary>
        /// Lists the six twc_Cena columns of the selected item as "A:12.50" through "F:…", since
        /// (char)65 is 'A'. It then puts the first price into the net or gross field, whichever the
        /// toolBrutto toggle selects.
        /// </summary>
        private void PopulateCeny() {
            ItemComboBox cenaC = (ItemComboBox)this.detailLeft.Items["twr_Ceny"];
            cenaC.Clear();
            string sql = string.Format("SELECT twc_Cena1,twc_Cena2,twc_Cena3,twc_Cena4,twc_Cena5,twc_Cena6 FROM twc_TwrCeny WHERE twc_TwrId='{0}'", this.GetTowarId());
            SqlCeDataReader rdr = CBase.GetReader(sql);
            // Only the first price row is read.
            if (rdr.Read()) {
                char idx = (char)65;
                for (int i = 0; i < 6; i++) {
                    cenaC.Add(string.Format("{1}:{0:0.00}", (decimal)rdr[i], (char)(idx + i)));
                }
            }

            rdr.Close();
            // The placeholder is used when the item has no price row, for example when nothing is
            // selected and GetTowarId returns "".
            if (cenaC.Items.Length == 0) {
                cenaC.Add("- brak -");
            }

            cenaC.SelectedIndex = 0;
            cenaC.SetFocus();
            decimal cena = 0;
            try {
                // "A:12.50" splits into ["A","12.50"] and gives 12.50. A single part, such as the
                // placeholder, is parsed whole. If parsing throws, cena stays 0.
                string[] tabCena = cenaC.Items[0].ToString().Split(new[] { ':' });
                cena = tabCena.Length == 1 ? CTools.GetDecimal(tabCena[0]) : CTools.GetDecimal(tabCena[1]);
            } catch {
            }

            // Only the field for the active mode is set; CalculatePrice derives the other one.
            if (this.toolBrutto.Pushed) {
                this.detailRight.Items["doe_CenaB"].Value = cena;
            } else {
                this.detailRight.Items["doe_CenaN"].Value = cena;
            }

            // Focus passes through the quantity item and ends in textSearch.
            this.detailLeft.Items["doe_Ilosc"].SetFocus();
            this.detailLeft.Focus();
            this.textSearch.Focus();
        }

        /// <summary>
        /// Sets doe_Rabat to the rab_Rabaty value for the selected item and kntRab.
        /// </summary>
        private void PopulateRabat() {
            this.detailLeft.Items["doe_Rabat"].Value = CBase.ExecuteDecimal(string.Format("SELECT rab_Rabat FROM rab_Rabaty WHERE rab_TwrId='{0}' AND rab_TraId='{1}'", this.GetTowarId(), this.kntRab));
        }

        /// <summary>
        /// Switches on the button position set in InitializeComponent: 0 is cancel, 6 the keypad, 7
        /// gross mode and 9 help. Separators sit at 1, 5 and 8. Toggles 2–4 only change state here;
        /// they take effect on the next Populate.
        /// </summary>
        private void toolBarMain_ButtonClick(object sender, ToolBarButtonClickEventArgs e) {
            switch (this.toolBarMain.Buttons.IndexOf(e.Button)) {
            case 0:
                // Refreshes the document detail view before this form hides.
                if (this.dokId > 0) {
                    CForms.PopulateDetail(this.dokId);
                }

                this.Hide();
                break;
            case 6:
                this.keyboardNum.Visible = this.toolBarMain.Buttons[6].Pushed;
                break;
            case 7:
                // In gross mode the right panel scrolls down to the gross fields; otherwise it
                // scrolls back to the top.
                if (this.toolBarMain.Buttons[7].Pushed) {
                    this.detailRight.ScrollTo(this.detailRight.Height);
                } else {
                    this.detailRight.ScrollTo(0);
                }

                // PopulateCeny and PopulateRabat both write doe_Rabat, so the discount the user
                // entered is saved here and restored before recalculating.
                decimal rabat = (decimal)this.detailLeft.Items["doe_Rabat"].Value;
                this.PopulateCeny();
                this.PopulateRabat();
                this.detailLeft.Items["doe_Rabat"].Value = rabat;
                this.CalculatePrice();
                break;
            case 9:
                Cursor.Current = Cursors.WaitCursor;
                CForms.ShowHelp();
                break;
            }
        }

        /// <summary>
        /// Example: gross mode, gross 12.30, VAT 23 gives vat 1.23, net 10.00. A 10% discount gives
        /// a discounted net of 9.00; quantity 3 gives a net value of 27.00. The gross results are
        /// then 12.30, 11.07 and 33.21, each rounded by CTools.Round.
        /// </summary>
        private void CalculatePrice() {
            this.calculatePrice = false;
            decimal ilosc = (decimal)this.detailLeft.Items["doe_Ilosc"].Value;
            decimal rabat = (decimal)this.detailLeft.Items["doe_Rabat"].Value;
            decimal cenaN = (decimal)this.detailRight.Items["doe_CenaN"].Value;
            decimal cenaB = (decimal)this.detailRight.Items["doe_CenaB"].Value;
            decimal vatVal = 22;
            // If the selected row cannot be read, the VAT rate stays at 22. A stored value of -1
            // is treated as 0%.
            try {
                vatVal = Convert.ToDecimal((int)this.advMain.SelectedRow["twr_Vat"]);
                if (vatVal == -1) {
                    vatVal = 0;
                }
            } catch {
            }

            decimal vat = (100 + vatVal) / 100;
            // In gross mode the gross price drives the result and net is derived from it; in net
            // mode net is used as entered.
            if (this.toolBrutto.Pushed) {
                cenaN = CTools.Round(cenaB / vat);
            }

            decimal cenaNR = CTools.Round(cenaN * (1 - (rabat / 100)));
            decimal wartoscN = cenaNR * ilosc;
            this.detailRight.Items["doe_CenaN"].Value = cenaN;
            this.detailRight.Items["doe_CenaNR"].Value = cenaNR;
            this.detailRight.Items["doe_NettoR"].Value = wartoscN;
            this.detailRight.Items["doe_CenaB"].Value = CTools.Round(cenaN * vat);
            this.detailRight.Items["doe_CenaBR"].Value = CTools.Round(cenaNR * vat);
            this.detailRight.Items["doe_BruttoR"].Value = CTools.Round(wartoscN * vat);
            this.calculatePrice = true;
        }

        /// <summary>
        /// Does nothing if no row is selected, and refuses if the document has been sent. It
        /// updates the line when the row is already on the document (twr_Img 0) and inserts a new
        /// line otherwise.
        /// </summary>
        private void TowarAdd() {
            if (this.advMain.SelectedRow == null) {
                return;
            }

            if (this.dokSend) {
                CMessages.MessageOk("Dokument wysłany. Nie można dodać pozycji.");
                return;
            }

            decimal doeIlosc = 0;
            // Rounds the quantity to the pack multiple. With przelicznik 6: 4 becomes 6; 14
            // (remainder 2, less than 3) becomes 12; 16 or 15 (remainder 4 or 3) becomes 18. Exact
            // multiples are left as they are. If the user declines the change, nothing is added.
            if (this.przelicznik > 0) {
                doeIlosc = (decimal)this.detailLeft.Items["doe_Ilosc"].Value;
                decimal reszta = doeIlosc % this.przelicznik;
                decimal newIlosc = 0;
                bool ilChanged = false;
                if (doeIlosc < this.przelicznik && doeIlosc % this.przelicznik > 0) {
                    newIlosc = this.przelicznik;
                    ilChanged = true;
                } else if (doeIlosc > this.przelicznik && doeIlosc % this.przelicznik > 0) {
                    int ileDziesiatek = (int)(doeIlosc / this.przelicznik);
                    newIlosc = reszta < this.przelicznik / 2 ? this.przelicznik * ileDziesiatek : this.przelicznik * (ileDziesiatek + 1);
                    ilChanged = true;
                }

                if (ilChanged) {
                    string msg = string.Format("Ilość dla ceny indywidualnej to {0} lub jej wielokrotność. \nZmienić ilość {1} na {2}?", this.przelicznik, doeIlosc, newIlosc);
                    if (CMessages.MessageYesNo(msg) == DialogResult.Yes) {
                        this.detailLeft.Items["doe_Ilosc"].Value = newIlosc;
                        this.CalculatePrice();
                    } else {
                        return;
                    }
                }
            }

            decimal ilosc = (decimal)this.detailLeft.Items["doe_Ilosc"].Value;
            decimal rabat = (decimal)this.detailLeft.Items["doe_Rabat"].Value;
            decimal cenaN = (decimal)this.detailRight.Items["doe_CenaN"].Value;
            decimal doeNetto = (decimal)this.detailRight.Items["doe_CenaNR"].Value;
            decimal min = 0;
            // The minimum is taken over every price in the combo, with 0 meaning "not yet set".
            // The discounted net price is compared with it. A parse error stops the scan and keeps
            // the minimum found so far.
            if (COptions.TwrKontrolaCeny == 1) {
                try {
                    ItemComboBox cenaC = (ItemComboBox)this.detailLeft.Items["twr_Ceny"];
                    for (int idx = 0; idx < cenaC.Items.Length; idx++) {
                        string[] tabCena = cenaC.Items[idx].ToString().Split(new[] { ':' });
                        decimal Cena = tabCena.Length == 1 ? CTools.GetDecimal(tabCena[0]) : CTools.GetDecimal(tabCena[1]);
                        if (min > Cena || min == 0) {
                            min = Cena;
                        }
                    }
                } catch {
                }

                if (doeNetto < min) {
                    CMessages.MessageOk("Nie można sprzedać poniżej ceny minimalnej!");
                    return;
                }
            }

            int tImg = (int)this.advMain.SelectedRow["twr_Img"];
            if (tImg == 0) {
                // Gives back the quantity already stored for this line, then takes off the new
                // quantity, with a floor of 0. Example: stock 10, stored 2, new 5 gives 7.
                if (COptions.TwrStanyZmiana == 1) {
                    decimal stIlosc = CBase.ExecuteDecimal(string.Format("SELECT doe_Ilosc FROM doe_DokElementy WHERE doe_DokId={0} AND doe_TwrId='{1}' AND doe_MagId='{2}'", this.dokId, this.GetTowarId(), this.GetMagazynId()));
                    decimal stStan = (decimal)this.advMain.SelectedRow["stn_Stan"];
                    stStan = stStan + stIlosc - ilosc;
                    if (stStan < 0) {
                        stStan = 0;
                    }

                    this.advMain.SelectedRow["stn_Stan"] = stStan;
                    CBase.ExecuteSql(string.Format("UPDATE stn_Stany SET stn_Stan={0} WHERE stn_TwrId='{1}' AND stn_MagId='{2}'", CTools.GetDecimalSql(stStan.ToString()), this.GetTowarId(), this.GetMagazynId()));
                }

                // Stores the undiscounted net price together with the discount rather than the
                // discounted price.
                string sql = "UPDATE doe_DokElementy SET doe_Ilosc={0},doe_Netto={1},doe_Rabat={2} WHERE doe_DokId={3} AND doe_TwrId='{4}' AND doe_MagId='{5}'";
                sql = string.Format(sql, CTools.GetDecimal(ilosc), CTools.GetDecimal(cenaN), CTools.GetDecimal(rabat), this.dokId, this.GetTowarId(), this.GetMagazynId());
                CBase.ExecuteSql(sql);
                return;
            }

            // A new line always gets the unit "szt." and 0 for doe_Kgo and doe_Status. The user
            // comes from COptions.UsrId and the VAT from the row.
            string sql2 = "INSERT INTO doe_DokElementy(doe_DokId,doe_DokKto,doe_TwrId,doe_MagId,doe_Jdm,doe_Vat,doe_Ilosc,doe_Netto,doe_Rabat,doe_Kgo,doe_Status) VALUES({0},{1},'{2}','{3}','{4}',{5},{6},{7},{8},0,0)";
            sql2 = string.Format(sql2, this.dokId, COptions.UsrId, this.GetTowarId(), this.GetMagazynId(), "szt.", this.advMain.SelectedRow["twr_Vat"], CTools.GetDecimal(ilosc), CTools.GetDecimal(cenaN), CTools.GetDecimal(rabat));
            CBase.ExecuteSql(sql2);
            if (COptions.TwrStanyZmiana == 1) {
                decimal stStan = (decimal)this.advMain.SelectedRow["stn_Stan"];
                stStan -= ilosc;
                if (stStan < 0) {
                    stStan = 0;
                }

                this.advMain.SelectedRow["stn_Stan"] = stStan;
                CBase.ExecuteSql(string.Format("UPDATE stn_Stany SET stn_Stan={0} WHERE stn_TwrId='{1}' AND stn_MagId='{2}'", CTools.GetDecimalSql(stStan.ToString()), this.GetTowarId(), this.GetMagazynId()));
            }

            // Marks the row as on the document, so the next add updates this line instead of
            // inserting another.
            this.advMain.SelectedRow["twr_Img"] = 0;
            this.advMain.Update();
        }

        /// <summary>
        /// Returns "" when nothing is selected; many queries in this form put this value in
        /// directly.
        /// </summary>
        private string GetTowarId() {
            string idx = "";
            Row row = this.advMain.SelectedRow;
            if (row != null) {
                idx = row["twr_Id"].ToString();
            }

            return idx;
        }

        /// <summary>
        /// Returns twr_Vat of the selected row as text, or "0" when nothing is selected.
        /// </summary>
        private string GetVat() {
            string vat = "0";
            Row row = this.advMain.SelectedRow;
            if (row != null) {
                vat = row["twr_Vat"].ToString();
            }

            return vat;
        }

        /// <summary>
        /// Returns mag_Id of the selected row as text, or "" when nothing is selected.
        /// </summary>
        private string GetMagazynId() {
            string idx = "";
            Row row = this.advMain.SelectedRow;
            if (row != null) {
                idx = row["mag_Id"].ToString();
            }

            return idx;
        }

        /// <summary>
        /// Adds the stored quantity back to stock, with no cap, then deletes the line and marks the
        /// row with -1.
        /// </summary>
        private void TowarDelete(string idx, string mgx) {
            Row row = this.advMain.SelectedRow;
            if (row != null) {
                if (COptions.TwrStanyZmiana == 1) {
                    decimal stIlosc = CBase.ExecuteDecimal(string.Format("SELECT doe_Ilosc FROM doe_DokElementy WHERE doe_DokId={0} AND doe_TwrId='{1}' AND doe_MagId='{2}'", this.dokId, this.GetTowarId(), this.GetMagazynId()));
                    decimal stStan = (decimal)this.advMain.SelectedRow["stn_Stan"];
                    stStan += stIlosc;
                    row["stn_Stan"] = stStan;
                    CBase.ExecuteSql(string.Format("UPDATE stn_Stany SET stn_Stan={0} WHERE stn_TwrId='{1}' AND stn_MagId='{2}'", CTools.GetDecimalSql(stStan.ToString()), idx, mgx));
                }

                CBase.ExecuteSql(string.Format("DELETE doe_DokElementy WHERE doe_DokId={0} AND doe_TwrId='{1}' AND doe_MagId='{2}'", this.dokId, idx, mgx));
                row["twr_Img"] = -1;
                this.advMain.Update();
            }
        }

        /// <summary>
        /// row[0] is twr_Id, the first column selected in Populate.
        /// </summary>
        private void ShowInfo() {
            Row row = this.advMain.SelectedRow;
            if (row != null) {
                Cursor.Current = Cursors.WaitCursor;
                CForms.ShowTowaryAdd(row[0].ToString());
            }
        }

        /// <summary>
        /// Blocks sent documents and asks the user to confirm before deleting.
        /// </summary>
        private void TowarDelete() {
            Row row = this.advMain.SelectedRow;
            if (row != null) {
                if (this.dokSend) {
                    CMessages.MessageOk("Dokument wysłany. Nie można usunąć pozycji.");
                    return;
                }

                if (CMessages.MessageDel() == DialogResult.Yes) {
                    Cursor.Current = Cursors.WaitCursor;
                    this.TowarDelete(this.GetTowarId(), this.GetMagazynId());
                    Cursor.Current = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// The Ok, Info and Delete images are cells 6, 7 and 8 of the selected template: index 1,
        /// or its red copy at index 3. The handler draws the cell as pushed, repaints with
        /// DoEvents, waits 30 ms, runs the action and then draws it flat again.
        /// </summary>
        private void advMain_CellClick(object sender, CellEventArgs e) {
            int btnOkIndex = 6;
            int templateidx = 1;

            if ((decimal)e.DataRow["stn_Stan"] == 0 && COptions.TwrZeroRed == 1) {
                templateidx = 3;
            }
            switch (e.Cell.Name) {
            case "cell_Ok":
                this.advMain.Templates[templateidx].CellTemplates[btnOkIndex].Border = BorderType.Pushed;
                Application.DoEvents();
                System.Threading.Thread.Sleep(30);
                this.TowarAdd();
                this.advMain.Templates[templateidx].CellTemplates[btnOkIndex].Border = BorderType.Flat;
                break;
            case "cell_Info":
                this.advMain.Templates[templateidx].CellTemplates[btnOkIndex + 1].Border = BorderType.Pushed;
                Application.DoEvents();
                this.ShowInfo();
                System.Threading.Thread.Sleep(30);
                this.advMain.Templates[templateidx].CellTemplates[btnOkIndex + 1].Border = BorderType.Flat;
                break;
            case "cell_Delete":
                this.advMain.Templates[templateidx].CellTemplates[btnOkIndex + 2].Border = BorderType.Pushed;
                Application.DoEvents();
                this.TowarDelete();
                System.Threading.Thread.Sleep(30);
                this.advMain.Templates[templateidx].CellTemplates[btnOkIndex + 2].Border = BorderType.Flat;
                break;
            }
        }

        /// <summary>
        /// Applies only when TwrCzyscIlosc is 1: the discount returns to the document discount and
        /// the quantity to 1.
        /// </summary>
        private void ClearIlosc() {
            if (COptions.TwrCzyscIlosc == 1) {
                this.detailLeft.Items["doe_Rabat"].Value = this.dokRabat;
                this.detailLeft.Items["doe_Ilosc"].Value = 1;
            }
        }

        /// <summary>
        /// The form has KeyPreview set, so the arrow keys move the active row from anywhere on the
        /// form, kept within the list bounds.
        /// </summary>
        private void FTowary_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Up && this.advMain.ActiveRowIndex > 0) {
                this.advMain.ActiveRowIndex--;
            }
            if (e.KeyCode == Keys.Down && this.advMain.ActiveRowIndex < this.advMain.DataRows.Count - 1) {
                this.advMain.ActiveRowIndex++;
            }
        }

        /// <summary>
        /// Acts only on rows drawn with a selected template (1 or 3). For rows already on the
        /// document it loads the saved quantity, discount and net price, plus a gross price rounded
        /// to 2 places in SQL; all four stay 0 if no line is found. Other rows get the default
        /// quantity and the contractor discount.
        /// </summary>
        private void advMain_RowSelect(object sender, RowEventArgs e) {
            if (this.advMain.SelectedRow != null) {
                if (e.DataRow.CurrentTemplateIndex == 1 || e.DataRow.CurrentTemplateIndex == 3) {
                    this.PopulateCeny();
                    if ((int)this.advMain.SelectedRow["twr_Img"] == 0) {
                        decimal ilosc = 0;
                        decimal rabat = 0;
                        decimal cenanetto = 0;
                        decimal cenabrutto = 0;
                        string sqlx = string.Format("SELECT doe_Ilosc,doe_Rabat,doe_Netto,ROUND(doe_Netto*(1+(" + CTools.GetVat() + ")/100.0),2) AS doe_Brutto FROM doe_DokElementy WHERE doe_DokId={0} AND doe_TwrId='{1}' AND doe_MagId='{2}'", this.dokId, this.GetTowarId(), this.GetMagazynId());
                        SqlCeDataReader rdrx = CBase.GetReader(sqlx);
                        if (rdrx.Read()) {
                            ilosc = (decimal)rdrx[0];
                            rabat = (decimal)rdrx[1];
                            cenanetto = (decimal)rdrx[2];
                            cenabrutto = (decimal)rdrx[3];
                        }

                        rdrx.Close();
                        this.detailLeft.Items["doe_Ilosc"].Value = ilosc;
                        this.detailLeft.Items["doe_Rabat"].Value = rabat;
                        if (this.toolBrutto.Pushed) {
                            this.detailRight.Items["doe_CenaB"].Value = cenabrutto;
                        } else {
                            this.detailRight.Items["doe_CenaN"].Value = cenanetto;
                        }
                    } else {
                        this.ClearIlosc();
                        this.PopulateRabat();
                    }

                    this.CalculatePrice();
                }
            }
        }

        private void buttonSearch_Click(object sender, EventArgs e) {
            this.Populate(false);
        }

        private void textSearch_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                this.Populate(false);
            }
        }

        /// <summary>
        /// Closing is cancelled and the form is only hidden, so the same instance can be loaded
        /// again through LoadForm.
        /// </summary>
        private void FTowary_Closing(object sender, CancelEventArgs e) {
            e.Cancel = true;
            this.Hide();
        }

        /// <summary>
        /// Zero stock selects the red templates 2 and 3; any other value selects 0 and 1.
        /// </summary>
        private void advMain_ValidateData(object sender, ValidateDataArgs e) {
            if ((decimal)e.DataRow["stn_Stan"] == 0) {
                e.DataRow.TemplateIndex = 2;
                e.DataRow.SelectedTemplateIndex = 3;
            } else {
                e.DataRow.TemplateIndex = 0;
                e.DataRow.SelectedTemplateIndex = 1;
            }
        }

        /// <summary>
        /// When the price combo changes, the selected entry is parsed. An entry with " indyw."
        /// looks up twc_Przelicznik and twc_Rabat by price and contractor, sets the pack multiple
        /// and the quantity, and sets the discount only if it is positive. Other entries clear the
        /// multiple and reset the quantity for rows not yet on the document. Errors are swallowed.
        /// CalculatePrice runs after any item change.
        /// </summary>
        private void detailLeft_ItemChanged(object sender, ItemEventArgs e) {
            if (e.item.Name == "twr_Ceny") {
                decimal Cena = 0;
                ItemComboBox twrCeny = (ItemComboBox)e.item;
                try {
                    string[] tabCena = twrCeny.Items[twrCeny.SelectedIndex].ToString().Split(new[] { ':' });
                    bool indyw = tabCena[0].IndexOf(" indyw.", 0) > 0;
                    Cena = tabCena.Length == 1 ? CTools.GetDecimal(tabCena[0].Replace(" indyw.", "")) : CTools.GetDecimal(tabCena[1]);
                    if (indyw) {
                        string sqlc = string.Format("Select twc_Przelicznik, twc_Rabat FROM twc_TwrCeny WHERE twc_Cena='{0}' and twc_Knt='{1}'", CTools.GetDecimalSql(Cena.ToString()), CTools.GetSqlString(this.dokKnt));
                        SqlCeDataReader rdrc = CBase.GetReader(sqlc);
                        if (rdrc.Read()) {
                            this.przelicznik = (decimal)rdrc[0];
                            this.detailLeft.Items["doe_Ilosc"].Value = (decimal)rdrc[0];
                            if ((decimal)rdrc[1] > 0) {
                                this.detailLeft.Items["doe_Rabat"].Value = (decimal)rdrc[1];
                            }
                        }

                        rdrc.Close();
                    } else {
                        this.przelicznik = 0;
                        int tImg = (int)this.advMain.SelectedRow["twr_Img"];
                        if (tImg == -1) {
                            this.ClearIlosc();
                        }
                    }
                } catch {
                }

                if (this.toolBrutto.Pushed) {
                    this.detailRight.Items["doe_CenaB"].Value = Cena;
                } else {
                    this.detailRight.Items["doe_CenaN"].Value = Cena;
                }
            }

            this.CalculatePrice();
        }

        /// <summary>
        /// Reacts only to user edits; writes made by CalculatePrice itself are skipped by the flag.
        /// </summary>
        private void detailRight_ItemChanged(object sender, ItemEventArgs e) {
            if (this.calculatePrice) {
                this.CalculatePrice();
            }
        }

        /// <summary>
        /// With no document open there is nothing to add to, so the item info is shown instead.
        /// </summary>
        private void advMain_DoubleClick(object sender, EventArgs e) {
            if (this.dokId == 0) {
                this.ShowInfo();
            } else {
                this.TowarAdd();
            }
        }

        private void menuSelect_Click(object sender, EventArgs e) {
            this.TowarAdd();
        }

        private void menuShow_Click(object sender, EventArgs e) {
            this.ShowInfo();
        }

        private void menuDelete_Click(object sender, EventArgs e) {
            this.TowarDelete();
        }

        /// <summary>
        /// Saves the toolbar toggles to COptions; the constructor reads them back. It is also wired
        /// to VisibleChanged.
        /// </summary>
        private void FTowary_Deactivate(object sender, EventArgs e) {
            COptions.TwrInside = this.toolInside.Pushed ? 1 : 0;
            COptions.TwrInZero = this.toolZero.Pushed ? 1 : 0;
            COptions.TwrSelect = this.toolSelected.Pushed ? 1 : 0;
            COptions.TwrNumeric = this.toolNumeric.Pushed ? 1 : 0;
            COptions.TwrBrutto = this.toolBrutto.Pushed ? 1 : 0;
        }

        /// <summary>
        /// When doe_Rabat gains focus the keypad edits the discount; any other item sends it to the
        /// quantity.
        /// </summary>
        private void detailLeft_ItemGotFocus(object sender, ItemEventArgs e) {
            this.numericItem = e.item.Name == "doe_Rabat" ? this.detailLeft.Items["doe_Rabat"] : this.detailLeft.Items["doe_Ilosc"];
        }

        /// <summary>
        /// When doe_Rabat loses focus the keypad goes back to the quantity; any other item losing
        /// focus sends it to the discount.
        /// </summary>
        private void detailLeft_ItemLostFocus(object sender, ItemEventArgs e) {
            this.numericItem = e.item.Name == "doe_Rabat" ? this.detailLeft.Items["doe_Ilosc"] : this.detailLeft.Items["doe_Rabat"];
        }

        /// <summary>
        /// "C" sets the target to 0. Any other key appends its text to the current value: 12 then
        /// "5" gives 125. A value of 0 or less is replaced by the key. Exceptions thrown while
        /// assigning the value are ignored.
        /// </summary>
        private void keyboardNum_OnKeyboardKeyUp(object sender, KeyPressedEventArgs e) {
            this.numericItem.SetFocus();
            if (e.Key.Text == "C") {
                this.numericItem.Value = 0;
            } else {
                decimal val = (decimal)this.numericItem.Value;
                if (val > 0) {
                    string strVal = val.ToString();
                    strVal += e.Key.Text;
                    val = decimal.Parse(strVal);
                } else {
                    val = decimal.Parse(e.Key.Text);
                }

                try {
                    this.numericItem.Value = val;
                } catch {

                }
            }

            // Marks the key as handled so the keypad does nothing more with it.
            e.Handled = true;
        }

        protected override void Dispose(bool disposing) {
            if (disposing && this.components != null) {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The order in which buttons are added here fixes the toolbar indexes read by
        /// toolBarMain_ButtonClick and Populate. The cell order in rowTemplate2 fixes the indexes
        /// 6–8 used by advMain_CellClick.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FTowary));
            this.rowTemplate1 = new Renvaren.Controls.AdvancedList.RowTemplate();
            this.imageCell1 = new Renvaren.Controls.AdvancedList.ImageCell();
            this.imageList = new System.Windows.Forms.ImageList();
            this.textCell1 = new Renvaren.Controls.AdvancedList.TextCell();
            this.textCell2 = new Renvaren.Controls.AdvancedList.TextCell();
            this.textCell3 = new Renvaren.Controls.AdvancedList.TextCell();
            this.textCell4 = new Renvaren.Controls.AdvancedList.TextCell();
            this.textCell5 = new Renvaren.Controls.AdvancedList.TextCell();
            this.textCell6 = new Renvaren.Controls.AdvancedList.TextCell();
            this.rowTemplate2 = new Renvaren.Controls.AdvancedList.RowTemplate();
            this.imageCell2 = new Renvaren.Controls.AdvancedList.ImageCell();
            this.textCell7 = new Renvaren.Controls.AdvancedList.TextCell();
            this.textCell8 = new Renvaren.Controls.AdvancedList.TextCell();
            this.textCell9 = new Renvaren.Controls.AdvancedList.TextCell();
            this.textCell10 = new Renvaren.Controls.AdvancedList.TextCell();
            this.textCell11 = new Renvaren.Controls.AdvancedList.TextCell();
            this.imageCell3 = new Renvaren.Controls.AdvancedList.ImageCell();
            this.imageButtons = new System.Windows.Forms.ImageList();
            this.imageCell4 = new Renvaren.Controls.AdvancedList.ImageCell();
            this.imageCell5 = new Renvaren.Controls.AdvancedList.ImageCell();
            this.textCell12 = new Renvaren.Controls.AdvancedList.TextCell();
            this.textCell13 = new Renvaren.Controls.AdvancedList.TextCell();
            this.doe_CenaN = new Renvaren.Controls.DetailView.ItemNumeric();
            this.doe_CenaNR = new Renvaren.Controls.DetailView.ItemNumeric();
            this.doe_NettoR = new Renvaren.Controls.DetailView.ItemNumeric();
            this.doe_CenaB = new Renvaren.Controls.DetailView.ItemNumeric();
            this.doe_CenaBR = new Renvaren.Controls.DetailView.ItemNumeric();
            this.doe_BruttoR = new Renvaren.Controls.DetailView.ItemNumeric();
            this.twr_Ceny = new Renvaren.Controls.DetailView.ItemComboBox();
            this.doe_Ilosc = new Renvaren.Controls.DetailView.ItemNumeric();
            this.doe_Rabat = new Renvaren.Controls.DetailView.ItemNumeric();
            this.imageToolbar = new System.Windows.Forms.ImageList();
            this.toolBarMain = new System.Windows.Forms.ToolBar();
            this.toolCancel = new System.Windows.Forms.ToolBarButton();
            this.toolSep1 = new System.Windows.Forms.ToolBarButton();
            this.toolInside = new System.Windows.Forms.ToolBarButton();
            this.toolZero = new System.Windows.Forms.ToolBarButton();
            this.toolSelected = new System.Windows.Forms.ToolBarButton();
            this.toolSep2 = new System.Windows.Forms.ToolBarButton();
            this.toolNumeric = new System.Windows.Forms.ToolBarButton();
            this.toolBrutto = new System.Windows.Forms.ToolBarButton();
            this.toolSep3 = new System.Windows.Forms.ToolBarButton();
            this.toolHelp = new System.Windows.Forms.ToolBarButton();
            this.comboSearch = new System.Windows.Forms.ComboBox();
            this.textSearch = new System.Windows.Forms.TextBox();
            this.advMain = new Renvaren.Controls.AdvancedList.AdvancedList();
            this.contextMain = new System.Windows.Forms.ContextMenu();
            this.menuSelect = new System.Windows.Forms.MenuItem();
            this.menuShow = new System.Windows.Forms.MenuItem();
            this.menuDelete = new System.Windows.Forms.MenuItem();
            this.panelMain = new System.Windows.Forms.Panel();
            this.buttonSearch = new Renvaren.Controls.OutlookControls.ImageButton();
            this.detailRight = new Renvaren.Controls.DetailView.DetailView();
            this.detailLeft = new Renvaren.Controls.DetailView.DetailView();
            this.comboGrupy = new Pocket_Seller.UComboBox();
            this.comboMagazyny = new Pocket_Seller.UComboBox();
            this.keyboardNum = new Pocket_Seller.UKeyboardNum();
            this.imageToolbar32 = new System.Windows.Forms.ImageList();
            this.panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonSearch)).BeginInit();
            this.SuspendLayout();
            // 
            // rowTemplate1
            // 
            this.rowTemplate1.CellTemplates.Add(this.imageCell1);
            this.rowTemplate1.CellTemplates.Add(this.textCell1);
            this.rowTemplate1.CellTemplates.Add(this.textCell2);
            this.rowTemplate1.CellTemplates.Add(this.textCell3);
            this.rowTemplate1.CellTemplates.Add(this.textCell4);
            this.rowTemplate1.CellTemplates.Add(this.textCell5);
            this.rowTemplate1.CellTemplates.Add(this.textCell6);
            this.rowTemplate1.Name = "rowTemplate1";
            // 
            // imageCell1
            // 
            this.imageCell1.AutoResize = true;
            this.imageCell1.AutoTransparent = true;
            this.imageCell1.CellSource.ColumnName = "twr_Img";
            this.imageCell1.DesignName = "imageCell1";
            this.imageCell1.ImageList = this.imageList;
            this.imageCell1.Location = new System.Drawing.Point(0, 0);
            this.imageCell1.Name = "twr_Img";
            this.imageCell1.Size = new System.Drawing.Size(16, 16);
            // 
            // imageList
            // 
            this.imageList.Images.Clear();
            this.imageList.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource"))));
            // 
            // textCell1
            // 
            this.textCell1.CellSource.ColumnName = "twr_Id";
            this.textCell1.DesignName = "textCell1";
            this.textCell1.Location = new System.Drawing.Point(0, 0);
            this.textCell1.Name = "twr_Id";
            this.textCell1.Size = new System.Drawing.Size(0, 0);
            // 
            // textCell2
            // 
            this.textCell2.CellSource.ColumnName = "mag_Id";
            this.textCell2.DesignName = "textCell2";
            this.textCell2.Location = new System.Drawing.Point(0, 0);
            this.textCell2.Name = "mag_Id";
            this.textCell2.Size = new System.Drawing.Size(0, 0);
            // 
            // textCell3
            // 
            this.textCell3.CellSource.ColumnName = "mag_Nazwa";
            this.textCell3.DesignName = "textCell3";
            this.textCell3.Location = new System.Drawing.Point(16, 0);
            this.textCell3.Name = "mag_Nazwa";
            this.textCell3.Size = new System.Drawing.Size(48, 16);
            // 
            // textCell4
            // 
            this.textCell4.CellSource.ColumnName = "twr_Nazwa";
            this.textCell4.DesignName = "textCell4";
            this.textCell4.Location = new System.Drawing.Point(64, 0);
            this.textCell4.Name = "twr_Nazwa";
            this.textCell4.Size = new System.Drawing.Size(100, 16);
            // 
            // textCell5
            // 
            this.textCell5.Alignment = Renvaren.Controls.AdvancedList.Alignment.MiddleRight;
            this.textCell5.CellSource.ColumnName = "stn_Stan";
            this.textCell5.DesignName = "textCell5";
            this.textCell5.FormatString = "{0:0.00}";
            this.textCell5.Location = new System.Drawing.Point(160, 0);
            this.textCell5.Name = "stn_Stan";
            this.textCell5.Size = new System.Drawing.Size(-1, 16);
            // 
            // textCell6
            // 
            this.textCell6.CellSource.ColumnName = "twr_Vat";
            this.textCell6.DesignName = "textCell6";
            this.textCell6.Location = new System.Drawing.Point(0, 0);
            this.textCell6.Name = "twr_Vat";
            this.textCell6.Size = new System.Drawing.Size(0, 0);
            // 
            // rowTemplate2
            // 
            this.rowTemplate2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.rowTemplate2.CellTemplates.Add(this.imageCell2);
            this.rowTemplate2.CellTemplates.Add(this.textCell7);
            this.rowTemplate2.CellTemplates.Add(this.textCell8);
            this.rowTemplate2.CellTemplates.Add(this.textCell9);
            this.rowTemplate2.CellTemplates.Add(this.textCell10);
            this.rowTemplate2.CellTemplates.Add(this.textCell11);
            this.rowTemplate2.CellTemplates.Add(this.imageCell3);
            this.rowTemplate2.CellTemplates.Add(this.imageCell4);
            this.rowTemplate2.CellTemplates.Add(this.imageCell5);
            this.rowTemplate2.CellTemplates.Add(this.textCell12);
            this.rowTemplate2.CellTemplates.Add(this.textCell13);
            this.rowTemplate2.Height = 34;
            this.rowTemplate2.Name = "rowTemplate2";
            // 
            // imageCell2
            // 
            this.imageCell2.AutoResize = true;
            this.imageCell2.AutoTransparent = true;
            this.imageCell2.CellSource.ColumnName = "twr_Img";
            this.imageCell2.DesignName = "imageCell2";
            this.imageCell2.ImageList = this.imageList;
            this.imageCell2.Location = new System.Drawing.Point(0, 0);
            this.imageCell2.Name = "twr_Img";
            this.imageCell2.Size = new System.Drawing.Size(16, 16);
            // 
            // textCell7
            // 
            this.textCell7.CellSource.ColumnName = "twr_Id";
            this.textCell7.DesignName = "textCell7";
            this.textCell7.Location = new System.Drawing.Point(0, 0);
            this.textCell7.Name = "twr_Id";
            this.textCell7.Size = new System.Drawing.Size(0, 0);
            // 
            // textCell8
            // 
            this.textCell8.CellSource.ColumnName = "mag_Id";
            this.textCell8.DesignName = "textCell8";
            this.textCell8.Location = new System.Drawing.Point(0, 0);
            this.textCell8.Name = "mag_Id";
            this.textCell8.Size = new System.Drawing.Size(0, 0);
            // 
            // textCell9
            // 
            this.textCell9.CellSource.ColumnName = "mag_Nazwa";
            this.textCell9.DesignName = "textCell9";
            this.textCell9.Location = new System.Drawing.Point(16, 0);
            this.textCell9.Name = "mag_Nazwa";
            this.textCell9.Size = new System.Drawing.Size(48, 16);
            // 
            // textCell10
            // 
            this.textCell10.CellSource.ColumnName = "twr_Nazwa";
            this.textCell10.DesignName = "textCell10";
            this.textCell10.Location = new System.Drawing.Point(64, 0);
            this.textCell10.Name = "twr_Nazwa";
            this.textCell10.Size = new System.Drawing.Size(100, 16);
            // 
            // textCell11
            // 
            this.textCell11.Alignment = Renvaren.Controls.AdvancedList.Alignment.MiddleRight;
            this.textCell11.CellSource.ColumnName = "stn_Stan";
            this.textCell11.DesignName = "textCell11";
            this.textCell11.FormatString = "{0:0.00}";
            this.textCell11.Location = new System.Drawing.Point(160, 0);
            this.textCell11.Name = "stn_Stan";
            this.textCell11.Size = new System.Drawing.Size(-1, 16);
            // 
            // imageCell3
            // 
            this.imageCell3.AutoResize = true;
            this.imageCell3.CellSource.ConstantData = "0";
            this.imageCell3.DesignName = "imageCell3";
            this.imageCell3.ImageIndex = 0;
            this.imageCell3.ImageList = this.imageButtons;
            this.imageCell3.Location = new System.Drawing.Point(2, 16);
            this.imageCell3.Name = "cell_Ok";
            this.imageCell3.Size = new System.Drawing.Size(16, 16);
            // 
            // imageButtons
            // 
            this.imageButtons.Images.Clear();
            this.imageButtons.Images.Add(((System.Drawing.Image)(resources.GetObject("resource1"))));
            this.imageButtons.Images.Add(((System.Drawing.Image)(resources.GetObject("resource2"))));
            this.imageButtons.Images.Add(((System.Drawing.Image)(resources.GetObject("resource3"))));
            // 
            // imageCell4
            // 
            this.imageCell4.AutoResize = true;
            this.imageCell4.CellSource.ConstantData = "1";
            this.imageCell4.DesignName = "imageCell4";
            this.imageCell4.ImageIndex = 1;
            this.imageCell4.ImageList = this.imageButtons;
            this.imageCell4.Location = new System.Drawing.Point(20, 16);
            this.imageCell4.Name = "cell_Info";
            this.imageCell4.Size = new System.Drawing.Size(16, 16);
            // 
            // imageCell5
            // 
            this.imageCell5.AutoResize = true;
            this.imageCell5.CellSource.ConstantData = "2";
            this.imageCell5.DesignName = "imageCell5";
            this.imageCell5.ImageIndex = 2;
            this.imageCell5.ImageList = this.imageButtons;
            this.imageCell5.Location = new System.Drawing.Point(38, 16);
            this.imageCell5.Name = "cell_Delete";
            this.imageCell5.Size = new System.Drawing.Size(16, 16);
            // 
            // textCell12
            // 
            this.textCell12.CellSource.ColumnName = "twr_Uwagi";
            this.textCell12.DesignName = "textCell12";
            this.textCell12.Location = new System.Drawing.Point(56, 16);
            this.textCell12.Name = "twr_Uwagi";
            this.textCell12.Size = new System.Drawing.Size(-1, 16);
            // 
            // textCell13
            // 
            this.textCell13.CellSource.ColumnName = "twr_Vat";
            this.textCell13.DesignName = "textCell13";
            this.textCell13.Location = new System.Drawing.Point(0, 0);
            this.textCell13.Name = "twr_Vat";
            this.textCell13.Size = new System.Drawing.Size(0, 0);
            // 
            // doe_CenaN
            // 
            this.doe_CenaN.DecimalPlaces = 2;
            this.doe_CenaN.DisplayFormat = "{0:0.00}";
            this.doe_CenaN.Label = "C.Netto:";
            this.doe_CenaN.LabelBackColor = System.Drawing.Color.PaleGoldenrod;
            this.doe_CenaN.LabelFont = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.doe_CenaN.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.doe_CenaN.Name = "doe_CenaN";
            this.doe_CenaN.TextBackColor = System.Drawing.Color.PaleGoldenrod;
            this.doe_CenaN.TextFont = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            // 
            // doe_CenaNR
            // 
            this.doe_CenaNR.DecimalPlaces = 2;
            this.doe_CenaNR.DisplayFormat = "{0:0.00}";
            this.doe_CenaNR.Label = "C.Rabat:";
            this.doe_CenaNR.LabelBackColor = System.Drawing.Color.PaleGoldenrod;
            this.doe_CenaNR.LabelFont = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.doe_CenaNR.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.doe_CenaNR.Name = "doe_CenaNR";
            this.doe_CenaNR.TextBackColor = System.Drawing.Color.PaleGoldenrod;
            this.doe_CenaNR.TextFont = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            // 
            // doe_NettoR
            // 
            this.doe_NettoR.DisplayFormat = "{0:0.00}";
            this.doe_NettoR.Label = "W.Rabat:";
            this.doe_NettoR.LabelBackColor = System.Drawing.Color.PaleGoldenrod;
            this.doe_NettoR.LabelFont = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.doe_NettoR.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.doe_NettoR.Name = "doe_NettoR";
            this.doe_NettoR.TextBackColor = System.Drawing.Color.PaleGoldenrod;
            this.doe_NettoR.TextFont = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            // 
            // doe_CenaB
            // 
            this.doe_CenaB.DecimalPlaces = 2;
            this.doe_CenaB.DisplayFormat = "{0:0.00}";
            this.doe_CenaB.Label = "C.Brutto:";
            this.doe_CenaB.LabelBackColor = System.Drawing.Color.MistyRose;
            this.doe_CenaB.LabelFont = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.doe_CenaB.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.doe_CenaB.Name = "doe_CenaB";
            this.doe_CenaB.TextBackColor = System.Drawing.Color.MistyRose;
            this.doe_CenaB.TextFont = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            // 
            // doe_CenaBR
            // 
            this.doe_CenaBR.DecimalPlaces = 2;
            this.doe_CenaBR.DisplayFormat = "{0:0.00}";
            this.doe_CenaBR.Label = "C.Rabat";
            this.doe_CenaBR.LabelBackColor = System.Drawing.Color.MistyRose;
            this.doe_CenaBR.LabelFont = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.doe_CenaBR.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.doe_CenaBR.Name = "doe_CenaBR";
            this.doe_CenaBR.TextBackColor = System.Drawing.Color.MistyRose;
            this.doe_CenaBR.TextFont = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            // 
            // doe_BruttoR
            // 
            this.doe_BruttoR.DecimalPlaces = 2;
            this.doe_BruttoR.DisplayFormat = "{0:0.00}";
            this.doe_BruttoR.Label = "Po rab:";
            this.doe_BruttoR.LabelBackColor = System.Drawing.Color.MistyRose;
            this.doe_BruttoR.LabelFont = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.doe_BruttoR.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.doe_BruttoR.Name = "doe_BruttoR";
            this.doe_BruttoR.TextBackColor = System.Drawing.Color.MistyRose;
            this.doe_BruttoR.TextFont = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            // 
            // twr_Ceny
            // 
            this.twr_Ceny.DropDownStyle = Renvaren.Controls.DetailView.RenvarenComboBoxStyle.DropDownList;
            this.twr_Ceny.Label = "Cennik:";
            this.twr_Ceny.LabelFont = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.twr_Ceny.Name = "twr_Ceny";
            this.twr_Ceny.TextFont = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            // 
            // doe_Ilosc
            // 
            this.doe_Ilosc.DecimalPlaces = 2;
            this.doe_Ilosc.DisplayFormat = "{0:0.00}";
            this.doe_Ilosc.Label = "Ilość:";
            this.doe_Ilosc.LabelFont = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.doe_Ilosc.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.doe_Ilosc.Name = "doe_Ilosc";
            this.doe_Ilosc.NumericValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.doe_Ilosc.TextFont = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            // 
            // doe_Rabat
            // 
            this.doe_Rabat.DecimalPlaces = 2;
            this.doe_Rabat.DisplayFormat = "{0:0.00}";
            this.doe_Rabat.Label = "Rabat:";
            this.doe_Rabat.LabelFont = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.doe_Rabat.Name = "doe_Rabat";
            this.doe_Rabat.TextFont = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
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
            // 
            // toolBarMain
            // 
            this.toolBarMain.Buttons.Add(this.toolCancel);
            this.toolBarMain.Buttons.Add(this.toolSep1);
            this.toolBarMain.Buttons.Add(this.toolInside);
            this.toolBarMain.Buttons.Add(this.toolZero);
            this.toolBarMain.Buttons.Add(this.toolSelected);
            this.toolBarMain.Buttons.Add(this.toolSep2);
            this.toolBarMain.Buttons.Add(this.toolNumeric);
            this.toolBarMain.Buttons.Add(this.toolBrutto);
            this.toolBarMain.Buttons.Add(this.toolSep3);
            this.toolBarMain.Buttons.Add(this.toolHelp);
            this.toolBarMain.ImageList = this.imageToolbar;
            this.toolBarMain.Name = "toolBarMain";
            this.toolBarMain.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarMain_ButtonClick);
            // 
            // toolCancel
            // 
            this.toolCancel.ImageIndex = 0;
            this.toolCancel.ToolTipText = "Zamknij";
            // 
            // toolSep1
            // 
            this.toolSep1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // toolInside
            // 
            this.toolInside.ImageIndex = 1;
            this.toolInside.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
            this.toolInside.ToolTipText = "Szukaj od początku wyrazu";
            // 
            // toolZero
            // 
            this.toolZero.ImageIndex = 2;
            this.toolZero.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
            this.toolZero.ToolTipText = "Pokazuj tylko większe od zera";
            // 
            // toolSelected
            // 
            this.toolSelected.ImageIndex = 3;
            this.toolSelected.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
            this.toolSelected.ToolTipText = "Pokazuj tylko wybrane";
            // 
            // toolSep2
            // 
            this.toolSep2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // toolNumeric
            // 
            this.toolNumeric.ImageIndex = 4;
            this.toolNumeric.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
            this.toolNumeric.ToolTipText = "Panel numeryczny";
            // 
            // toolBrutto
            // 
            this.toolBrutto.ImageIndex = 6;
            this.toolBrutto.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
            this.toolBrutto.ToolTipText = "Pokazuj ceny brutto";
            // 
            // toolSep3
            // 
            this.toolSep3.ImageIndex = 5;
            this.toolSep3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // toolHelp
            // 
            this.toolHelp.ImageIndex = 5;
            this.toolHelp.ToolTipText = "Pomoc";
            // 
            // comboSearch
            // 
            this.comboSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.comboSearch.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.comboSearch.Items.Add("Kod");
            this.comboSearch.Items.Add("Nazwa");
            this.comboSearch.Location = new System.Drawing.Point(190, 2);
            this.comboSearch.Name = "comboSearch";
            this.comboSearch.Size = new System.Drawing.Size(48, 20);
            this.comboSearch.TabIndex = 4;
            // 
            // textSearch
            // 
            this.textSearch.Font = new System.Drawing.Font("Tahoma", 8.5F, System.Drawing.FontStyle.Regular);
            this.textSearch.Location = new System.Drawing.Point(2, 2);
            this.textSearch.Name = "textSearch";
            this.textSearch.Size = new System.Drawing.Size(52, 20);
            this.textSearch.TabIndex = 0;
            this.textSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textSearch_KeyDown);
            // 
            // advMain
            // 
            this.advMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.advMain.ContextMenu = this.contextMain;
            this.advMain.DataRows.Clear();
            this.advMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advMain.Location = new System.Drawing.Point(0, 88);
            this.advMain.Name = "advMain";
            this.advMain.SelectedTemplateIndex = 1;
            this.advMain.Size = new System.Drawing.Size(240, 180);
            this.advMain.TabIndex = 9;
            this.advMain.Templates.Add(this.rowTemplate1);
            this.advMain.Templates.Add(this.rowTemplate2);
            this.advMain.TouchScrolling = true;
            this.advMain.RowSelect += new Renvaren.Controls.AdvancedList.RowEventHandler(this.advMain_RowSelect);
            this.advMain.DoubleClick += new System.EventHandler(this.advMain_DoubleClick);
            this.advMain.CellClick += new Renvaren.Controls.AdvancedList.CellEventHandler(this.advMain_CellClick);
            // 
            // contextMain
            // 
            this.contextMain.MenuItems.Add(this.menuSelect);
            this.contextMain.MenuItems.Add(this.menuShow);
            this.contextMain.MenuItems.Add(this.menuDelete);
            // 
            // menuSelect
            // 
            this.menuSelect.Text = "Wybierz";
            this.menuSelect.Click += new System.EventHandler(this.menuSelect_Click);
            // 
            // menuShow
            // 
            this.menuShow.Text = "Pokaż";
            this.menuShow.Click += new System.EventHandler(this.menuShow_Click);
            // 
            // menuDelete
            // 
            this.menuDelete.Text = "Usuń z dokumentu";
            this.menuDelete.Click += new System.EventHandler(this.menuDelete_Click);
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.buttonSearch);
            this.panelMain.Controls.Add(this.detailRight);
            this.panelMain.Controls.Add(this.detailLeft);
            this.panelMain.Controls.Add(this.comboGrupy);
            this.panelMain.Controls.Add(this.comboMagazyny);
            this.panelMain.Controls.Add(this.textSearch);
            this.panelMain.Controls.Add(this.comboSearch);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelMain.Location = new System.Drawing.Point(0, 0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(240, 72);
            // 
            // buttonSearch
            // 
            this.buttonSearch.BorderEnabled = true;
            this.buttonSearch.ButtonStyle = Renvaren.Controls.OutlookControls.ImageButton.ButtonType.Center;
            this.buttonSearch.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.buttonSearch.Location = new System.Drawing.Point(56, 2);
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.Size = new System.Drawing.Size(40, 20);
            this.buttonSearch.TabIndex = 38;
            this.buttonSearch.TextDefault = "Szukaj";
            this.buttonSearch.VistaButtonInflate = new System.Drawing.Size(-1, -1);
            this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
            // 
            // detailRight
            // 
            this.detailRight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.detailRight.Items.Add(this.doe_CenaN);
            this.detailRight.Items.Add(this.doe_CenaNR);
            this.detailRight.Items.Add(this.doe_NettoR);
            this.detailRight.Items.Add(this.doe_CenaB);
            this.detailRight.Items.Add(this.doe_CenaBR);
            this.detailRight.Items.Add(this.doe_BruttoR);
            this.detailRight.LabelWidth = 39;
            this.detailRight.Location = new System.Drawing.Point(120, 23);
            this.detailRight.Name = "detailRight";
            this.detailRight.ScrollbarWidth = 0;
            this.detailRight.SeparatorWidth = 2;
            this.detailRight.Size = new System.Drawing.Size(119, 48);
            this.detailRight.TabIndex = 35;
            this.detailRight.ItemChanged += new Renvaren.Controls.DetailView.ItemEventHandler(this.detailRight_ItemChanged);
            // 
            // detailLeft
            // 
            this.detailLeft.BackColor = System.Drawing.Color.LightBlue;
            this.detailLeft.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.detailLeft.Items.Add(this.twr_Ceny);
            this.detailLeft.Items.Add(this.doe_Ilosc);
            this.detailLeft.Items.Add(this.doe_Rabat);
            this.detailLeft.LabelWidth = 40;
            this.detailLeft.Location = new System.Drawing.Point(1, 23);
            this.detailLeft.Name = "detailLeft";
            this.detailLeft.ScrollbarWidth = 10;
            this.detailLeft.SeparatorWidth = 2;
            this.detailLeft.Size = new System.Drawing.Size(118, 48);
            this.detailLeft.TabIndex = 34;
            this.detailLeft.ItemLostFocus += new Renvaren.Controls.DetailView.ItemEventHandler(this.detailLeft_ItemLostFocus);
            this.detailLeft.ItemGotFocus += new Renvaren.Controls.DetailView.ItemEventHandler(this.detailLeft_ItemGotFocus);
            this.detailLeft.ItemChanged += new Renvaren.Controls.DetailView.ItemEventHandler(this.detailLeft_ItemChanged);
            // 
            // comboGrupy
            // 
            this.comboGrupy.Location = new System.Drawing.Point(139, 2);
            this.comboGrupy.Name = "comboGrupy";
            this.comboGrupy.Size = new System.Drawing.Size(50, 20);
            this.comboGrupy.TabIndex = 29;
            // 
            // comboMagazyny
            // 
            this.comboMagazyny.Location = new System.Drawing.Point(98, 2);
            this.comboMagazyny.Name = "comboMagazyny";
            this.comboMagazyny.Size = new System.Drawing.Size(40, 20);
            this.comboMagazyny.TabIndex = 28;
            // 
            // keyboardNum
            // 
            this.keyboardNum.Dock = System.Windows.Forms.DockStyle.Top;
            this.keyboardNum.Location = new System.Drawing.Point(0, 72);
            this.keyboardNum.Name = "keyboardNum";
            this.keyboardNum.Size = new System.Drawing.Size(240, 16);
            this.keyboardNum.TabIndex = 13;
            this.keyboardNum.Visible = false;
            this.keyboardNum.OnKeyboardKeyUp += new Pocket_Seller.UKeyboardNum.KeyboardKeyUp(this.keyboardNum_OnKeyboardKeyUp);
            // 
            // imageToolbar32
            // 
            this.imageToolbar32.ImageSize = new System.Drawing.Size(32, 32);
            this.imageToolbar32.Images.Clear();
            this.imageToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource11"))));
            this.imageToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource12"))));
            this.imageToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource13"))));
            this.imageToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource14"))));
            this.imageToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource15"))));
            this.imageToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource16"))));
            this.imageToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource17"))));
            // 
            // FTowary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.advMain);
            this.Controls.Add(this.keyboardNum);
            this.Controls.Add(this.toolBarMain);
            this.Controls.Add(this.panelMain);
            this.KeyPreview = true;
            this.Name = "FTowary";
            this.Text = "Ładowanie...";
            this.Deactivate += new System.EventHandler(this.FTowary_Deactivate);
            // Mono without a window manager raises no Deactivate: hiding the list saves the toggles too.
            this.VisibleChanged += new System.EventHandler(this.FTowary_Deactivate);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FTowary_Closing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FTowary_KeyDown);
            this.panelMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.buttonSearch)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
