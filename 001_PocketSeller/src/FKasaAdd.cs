/*
 * Shows and edits one cash document row in kas_Kasa, and keeps the roz_Rozliczenia and
 * knt_Kontrahenci balances in step with its paid amount. The edit overload of LoadForm reads an
 * existing row. The new-document overload builds a number from the mask, inserts the row at once
 * and keeps its identity in dokId, so saving, printing and cancelling act on a stored row.
 * DocumentSave writes the paid amount and title, then SaveSaldoKlienta applies only the change
 * since oldZaplata to both balances. Cancelling a new document zeroes the payment, reverses what
 * was applied and deletes the row.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using System.Text;
using Renvaren.Controls.DetailView;
using OpenNETCF.Net;
using System.IO;

namespace Pocket_Seller
{
    public class FKasaAdd : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolBar toolBarMain;
        private System.Windows.Forms.ToolBarButton toolCancel;
        private System.Windows.Forms.ImageList imageToolbar;
        private System.Windows.Forms.Label labelInfo;
        private System.Windows.Forms.ToolBarButton toolOk;
        private Renvaren.Controls.DetailView.DetailView detailMain;
        private System.Windows.Forms.ToolBarButton toolSep1;
        private System.Windows.Forms.ToolBarButton toolKnt;
        private System.Windows.Forms.ToolBarButton toolPrint;
        private Renvaren.Controls.DetailView.ItemTextBox kas_Numer;
        private Renvaren.Controls.DetailView.ItemComboBox kas_Typ;
        private Renvaren.Controls.DetailView.ItemNumeric kas_Kwota;
        private Renvaren.Controls.DetailView.ItemTextBox kas_Tytulem;
        private Renvaren.Controls.DetailView.ItemTextBox knt_Nazwa;
        private Renvaren.Controls.DetailView.ItemTextBox knt_Adres;
        private Renvaren.Controls.DetailView.ItemTextBox knt_Poczta;
        private Renvaren.Controls.DetailView.ItemTextBox knt_Miasto;
        private System.Windows.Forms.ToolBarButton toolSep2;
        private System.Windows.Forms.ImageList imageToolbar32;
        private Renvaren.Controls.DetailView.ItemNumeric kas_Zaplata;
        /// <summary>
        /// Set to false only by the edit overload of LoadForm. It decides whether Cancel deletes
        /// the row.
        /// </summary>
        private bool dokNew = true;
        /// <summary>
        /// True when the stored kas_Status is nonzero. In that case OK is hidden and Print skips
        /// the save.
        /// </summary>
        private bool dokSend;
        private string kntId = "";
        private string rozNrId = "";
        private int dokId;
        /// <summary>
        /// Paid amount already posted to roz_Zaplata and knt_Saldo. SaveSaldoKlienta posts only the
        /// difference from this value.
        /// </summary>
        private decimal oldZaplata = 0;

        public FKasaAdd()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Only kas_Zaplata and kas_Tytulem are left enabled; the other items are filled by code.
        /// The order of the toolbar buttons fixes the indexes that toolBarMain_ButtonClick switches
        /// on.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager ( typeof( FKasaAdd ) );
            this.kas_Numer = new Renvaren.Controls.DetailView.ItemTextBox();
            this.kas_Typ = new Renvaren.Controls.DetailView.ItemComboBox();
            this.kas_Kwota = new Renvaren.Controls.DetailView.ItemNumeric();
            this.kas_Tytulem = new Renvaren.Controls.DetailView.ItemTextBox();
            this.knt_Nazwa = new Renvaren.Controls.DetailView.ItemTextBox();
            this.knt_Adres = new Renvaren.Controls.DetailView.ItemTextBox();
            this.knt_Poczta = new Renvaren.Controls.DetailView.ItemTextBox();
            this.knt_Miasto = new Renvaren.Controls.DetailView.ItemTextBox();
            this.toolBarMain = new System.Windows.Forms.ToolBar();
            this.toolOk = new System.Windows.Forms.ToolBarButton();
            this.toolCancel = new System.Windows.Forms.ToolBarButton();
            this.toolSep1 = new System.Windows.Forms.ToolBarButton();
            this.toolKnt = new System.Windows.Forms.ToolBarButton();
            this.toolSep2 = new System.Windows.Forms.ToolBarButton();
            this.toolPrint = new System.Windows.Forms.ToolBarButton();
            this.imageToolbar = new System.Windows.Forms.ImageList();
            this.labelInfo = new System.Windows.Forms.Label();
            this.detailMain = new Renvaren.Controls.DetailView.DetailView();
            this.kas_Zaplata = new Renvaren.Controls.DetailView.ItemNumeric();
            this.imageToolbar32 = new System.Windows.Forms.ImageList();
            this.SuspendLayout();
            // 
            // kas_Numer
            // 
            this.kas_Numer.Enabled = false;
            this.kas_Numer.Label = "Numer:";
            this.kas_Numer.Name = "kas_Numer";
            this.kas_Numer.TextBackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(255)));
            this.kas_Numer.TextFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            // 
            // kas_Typ
            // 
            this.kas_Typ.DropDownStyle = Renvaren.Controls.DetailView.RenvarenComboBoxStyle.DropDownListFlat;
            this.kas_Typ.Enabled = false;
            this.kas_Typ.Label = "Dokument:";
            this.kas_Typ.Name = "kas_Typ";
            this.kas_Typ.SelectedIndex = 0;
            this.kas_Typ.StringData = new string [] {
						"Kasa Przyjęła",
						"Kasa Wydała"};
            this.kas_Typ.Text = "Kasa Przyjęła";
            // 
            // kas_Kwota
            // 
            this.kas_Kwota.DecimalPlaces = 2;
            this.kas_Kwota.DisplayFormat = "{0:0.00}";
            this.kas_Kwota.Enabled = false;
            this.kas_Kwota.Label = "Kwota:";
            this.kas_Kwota.Maximum = new System.Decimal(new int[] { 999999999, 0, 0, 0 });
            this.kas_Kwota.Name = "kas_Kwota";
            // 
            // kas_Tytulem
            // 
            this.kas_Tytulem.Border = true;
            this.kas_Tytulem.Height = 48;
            this.kas_Tytulem.Label = "Tytułem:";
            this.kas_Tytulem.MultiLine = true;
            this.kas_Tytulem.Name = "kas_Tytulem";
            this.kas_Tytulem.WordWrap = true;
            // 
            // knt_Nazwa
            // 
            this.knt_Nazwa.Enabled = false;
            this.knt_Nazwa.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.BottomWithPadding;
            this.knt_Nazwa.Label = "Nazwa:";
            this.knt_Nazwa.Name = "knt_Nazwa";
            this.knt_Nazwa.TextBackColor = System.Drawing.Color.PaleGoldenrod;
            // 
            // knt_Adres
            // 
            this.knt_Adres.Enabled = false;
            this.knt_Adres.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.BottomWithPadding;
            this.knt_Adres.Label = "Adres:";
            this.knt_Adres.Name = "knt_Adres";
            this.knt_Adres.TextBackColor = System.Drawing.Color.PaleGoldenrod;
            // 
            // knt_Poczta
            // 
            this.knt_Poczta.Enabled = false;
            this.knt_Poczta.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.BottomWithPadding;
            this.knt_Poczta.Label = "Kod poczt.:";
            this.knt_Poczta.Name = "knt_Poczta";
            this.knt_Poczta.TextBackColor = System.Drawing.Color.PaleGoldenrod;
            // 
            // knt_Miasto
            // 
            this.knt_Miasto.Enabled = false;
            this.knt_Miasto.Label = "Miejscowość:";
            this.knt_Miasto.Name = "knt_Miasto";
            this.knt_Miasto.TextBackColor = System.Drawing.Color.PaleGoldenrod;
            // 
            // toolBarMain
            // 
            this.toolBarMain.Buttons.Add(this.toolOk);
            this.toolBarMain.Buttons.Add(this.toolCancel);
            this.toolBarMain.Buttons.Add(this.toolSep1);
            this.toolBarMain.Buttons.Add(this.toolKnt);
            this.toolBarMain.Buttons.Add(this.toolSep2);
            this.toolBarMain.Buttons.Add(this.toolPrint);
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
            // toolSep1
            // 
            this.toolSep1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // toolKnt
            // 
            this.toolKnt.ImageIndex = 2;
            this.toolKnt.Visible = false;
            // 
            // toolSep2
            // 
            this.toolSep2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            this.toolSep2.Visible = false;
            // 
            // toolPrint
            // 
            this.toolPrint.ImageIndex = 3;
            // 
            // imageToolbar
            // 
            this.imageToolbar.Images.Clear();
            this.imageToolbar.Images.Add ( ( ( System.Drawing.Icon ) ( resources.GetObject ( "resource" ) ) ) );
            this.imageToolbar.Images.Add ( ( ( System.Drawing.Icon ) ( resources.GetObject ( "resource1" ) ) ) );
            this.imageToolbar.Images.Add ( ( ( System.Drawing.Icon ) ( resources.GetObject ( "resource2" ) ) ) );
            this.imageToolbar.Images.Add ( ( ( System.Drawing.Icon ) ( resources.GetObject ( "resource3" ) ) ) );
            // 
            // labelInfo
            // 
            this.labelInfo.BackColor = System.Drawing.SystemColors.Control;
            this.labelInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelInfo.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelInfo.Location = new System.Drawing.Point(0, 0);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(240, 16);
            this.labelInfo.Text = "Kasa";
            // 
            // detailMain
            // 
            this.detailMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.detailMain.Items.Add(this.kas_Numer);
            this.detailMain.Items.Add(this.kas_Typ);
            this.detailMain.Items.Add(this.kas_Kwota);
            this.detailMain.Items.Add(this.kas_Zaplata);
            this.detailMain.Items.Add(this.kas_Tytulem);
            this.detailMain.Items.Add(this.knt_Nazwa);
            this.detailMain.Items.Add(this.knt_Adres);
            this.detailMain.Items.Add(this.knt_Poczta);
            this.detailMain.Items.Add(this.knt_Miasto);
            this.detailMain.LabelWidth = 75;
            this.detailMain.Location = new System.Drawing.Point(0, 16);
            this.detailMain.Name = "detailMain";
            this.detailMain.Size = new System.Drawing.Size(240, 252);
            this.detailMain.TabIndex = 8;
            // 
            // kas_Zaplata
            // 
            this.kas_Zaplata.DecimalPlaces = 2;
            this.kas_Zaplata.DisplayFormat = "{0:0.00}";
            this.kas_Zaplata.Label = "Zapłacono:";
            this.kas_Zaplata.Maximum = new System.Decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.kas_Zaplata.Name = "kas_Zaplata";
            // 
            // imageToolbar32
            // 
            this.imageToolbar32.ImageSize = new System.Drawing.Size(32, 32);
            this.imageToolbar32.Images.Clear();
            this.imageToolbar32.Images.Add((System.Drawing.Icon)(resources.GetObject("resource4")));
            this.imageToolbar32.Images.Add((System.Drawing.Icon)(resources.GetObject("resource5")));
            this.imageToolbar32.Images.Add((System.Drawing.Icon)(resources.GetObject("resource6")));
            this.imageToolbar32.Images.Add((System.Drawing.Icon)(resources.GetObject("resource7")));
            // 
            // FKasaAdd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.detailMain);
            this.Controls.Add(this.labelInfo);
            this.Controls.Add(this.toolBarMain);
            this.Name = "FKasaAdd";
            this.Text = "Ładowanie...";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FKasaAdd_Closing);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Uses the 32x32 image list when COptions.AppScale is above 1. Both LoadForm overloads
        /// call this before showing the form.
        /// </summary>
        private void SetResolution()
        {
            if (COptions.AppScale > 1)
            {
                toolBarMain.ImageList = imageToolbar32;
            }
        }

        #region Populacja

        /// <summary>
        /// Opens an existing row. dokNew becomes false, so Cancel only closes the form, and
        /// CheckSave runs after Populate so that dokSend is already known.
        /// </summary>
        public void LoadForm(int idx)
        {
            Cursor.Current = Cursors.WaitCursor;

            SetResolution();

            this.Text = "Dokument kasowy";
            dokNew = false;
            dokId = idx;
            Populate(idx);
            CheckSave();
            this.Show();

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Prepares a new KP or KW. The client id and settlement id are stored for later balance
        /// updates. An empty number shows an error and the form stays hidden. If the insert fails,
        /// the method returns before the client is loaded or the form is shown.
        /// </summary>
        public void LoadForm(KASA typKasy, string kntId, int rozId, decimal kasKwota, string rozDokId, string rozDokNr)
        {
            Cursor.Current = Cursors.WaitCursor;

            SetResolution();

            DocumentClear();
            int dokNr = 0;
            this.kntId = kntId;
            this.rozNrId = rozDokId;
            string kasaNumer = GetLastNr(typKasy, out dokNr);
            detailMain.Items["kas_Numer"].Text = kasaNumer;
            CRenvaren.SetSelectedIndex(detailMain.Items["kas_Typ"], (int)typKasy);
            if (kasaNumer.Length > 0)
            {
                CheckSave();
                if (!DocumentNew(typKasy, kasaNumer, dokNr, rozDokNr, rozDokId, kntId, kasKwota))
                {
                    return;
                }
                PopulateKlient(kntId);
                this.Text = "Nowy " + (typKasy == KASA.KP ? "KP" : "KW");
                this.Show();
            }
            else
            {
                CMessages.MessageError("Nie określono maski numeracji dla tego rodzaju dokumentu.\nDopisz maskę w ustawieniach.");
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Fills the fields from the row and seeds oldZaplata from the stored kas_Zaplata, so a
        /// later save posts only the change. A missing row changes nothing, and any exception is
        /// swallowed.
        /// </summary>
        private void Populate(int idx)
        {
            try
            {
                SqlCeDataReader reader = CBase.GetReader(string.Format("SELECT * FROM kas_Kasa WHERE kas_Id={0}", idx));
                if (reader.Read())
                {
                    kntId = reader["kas_KntId"].ToString();
                    rozNrId = reader["kas_NrId"].ToString();
                    oldZaplata = (decimal)reader["kas_Zaplata"];

                    CRenvaren.SetSelectedIndex(detailMain.Items["kas_Typ"], (int)reader["kas_Typ"]);
                    detailMain.Items["kas_Numer"].Text = reader["kas_Numer"].ToString();
                    detailMain.Items["kas_Kwota"].Value = CTools.GetDecimal(reader["kas_Kwota"].ToString());
                    detailMain.Items["kas_Zaplata"].Value = CTools.GetDecimal(oldZaplata.ToString());
                    detailMain.Items["kas_Tytulem"].Text = reader["kas_Tytulem"].ToString();

                    dokSend = Convert.ToInt32(reader["kas_Status"]) != 0;
                    PopulateKlient(kntId);
                }
                reader.Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Copies the address fields of the matching knt_Kontrahenci row. The id passes through
        /// CTools.GetSqlString before being quoted. If no row matches, the fields keep their
        /// current text.
        /// </summary>
        public void PopulateKlient(string knt)
        {
            SqlCeDataReader reader = CBase.GetReader(string.Format("SELECT * FROM knt_Kontrahenci WHERE knt_Id='{0}'", CTools.GetSqlString(knt)));
            if (reader.Read())
            {
                detailMain.Items["knt_Nazwa"].Text = reader["knt_Nazwa"].ToString();
                detailMain.Items["knt_Adres"].Text = reader["knt_Adres"].ToString();
                detailMain.Items["knt_Poczta"].Text = reader["knt_Poczta"].ToString();
                detailMain.Items["knt_Miasto"].Text = reader["knt_Miasto"].ToString();
            }
            reader.Close();
        }

        private void PopulateRozliczenia()
        {
        }
        #endregion

        #region Dokumenty

        /// <summary>
        /// The form shows kwota as both amount and payment, but the row is stored with kas_Zaplata
        /// 0 and an empty title. The first DocumentSave writes both, and because oldZaplata is
        /// still 0 it posts the whole payment. On any exception the error is shown and false is
        /// returned.
        /// </summary>
        private bool DocumentNew(KASA typKasy, string kasaNumer, int kasaNr, string kas_NrFV, string kas_NrId, string kntId, decimal kwota)
        {
            detailMain.Items["kas_Kwota"].Value = kwota;
            detailMain.Items["kas_Zaplata"].Value = kwota;
            detailMain.Items["kas_Tytulem"].Text = "Zapłata za " + kas_NrFV;

            try
            {
                string sql = "INSERT INTO kas_Kasa(kas_Kto,kas_Nr,kas_Numer,kas_NrId,kas_NrFV,kas_KntId,kas_Typ,kas_DataWyst,kas_Tytulem,kas_Kwota,kas_Zaplata,kas_Status) VALUES (0,{0},'{1}','{2}','{3}','{4}',{5},GETDATE(),'',{6},0,0)";
                StringBuilder tekst = new StringBuilder(string.Format(sql, kasaNr, CTools.GetSqlString(kasaNumer), CTools.GetSqlString(kas_NrId), CTools.GetSqlString(kas_NrFV), CTools.GetSqlString(kntId), (int)typKasy, CTools.GetDecimalSql(kwota.ToString())));
                CBase.ExecuteSql(tekst.ToString());
                this.dokId = CBase.ExecuteInteger("SELECT @@IDENTITY");
                return true;
            }
            catch (SqlCeException e)
            {
                CError.ShowSqlError(e);
            }
            catch (Exception e)
            {
                CError.ShowStdError(e);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
            return false;
        }

        /// <summary>
        /// Writes only the payment and the title; type, number and amount stay as inserted. Returns
        /// false after showing the error if the update throws.
        /// </summary>
        private bool DocumentSave()
        {
            try
            {
                decimal kasZaplata = (decimal)detailMain.Items["kas_Zaplata"].Value;
                StringBuilder tekst = new StringBuilder(string.Format("UPDATE kas_Kasa SET" +
                                    " kas_Zaplata={1}," +
                                    "kas_Tytulem='{2}' WHERE kas_Id={0}", this.dokId,
                                    CTools.GetDecimalSql(kasZaplata.ToString()),
                                    CTools.GetSqlString(detailMain.Items["kas_Tytulem"].Text)));
                CBase.ExecuteSql(tekst.ToString());
                // Must run before oldZaplata is updated, because the delta is computed from the
                // old value.
                SaveSaldoKlienta(rozNrId, kntId);
                this.oldZaplata = kasZaplata;
                return true;
            }
            catch (SqlCeException e)
            {
                CError.ShowSqlError(e);
            }
            catch (Exception e)
            {
                CError.ShowStdError(e);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
            return false;
        }

        private void DocumentDelete()
        {
            // Deletes by dokId only and does not touch the balances, so Cancel reverses them
            // first.
            CBase.ExecuteSql(string.Format("DELETE kas_Kasa WHERE kas_Id={0}", this.dokId));
        }

        private void DocumentClear()
        {
            detailMain.ClearContents();
            detailMain.Items["knt_Nazwa"].Text = "";
            detailMain.Items["knt_Adres"].Text = "";
            detailMain.Items["knt_Poczta"].Text = "";
            detailMain.Items["knt_Miasto"].Text = "";
        }

        /// <summary>
        /// kas_Kwota is disabled, so its value comes from LoadForm or Populate. The title check
        /// only trips if the user clears the default "Zapłata za" text.
        /// </summary>
        private bool DocumentCheck()
        {
            decimal kwota = (decimal)detailMain.Items["kas_Kwota"].Value;
            if (kwota <= 0)
            {
                CMessages.MessageOk("Kwota dokumentu kasowego nie może być zerowa lub ujemna!");
                return false;
            }
            if (detailMain.Items["kas_Tytulem"].Text.Length == 0)
            {
                CMessages.MessageOk("Brak wpisu tytułem!");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Posts the change in payment. For example, old 0 and new 150 add 150 to roz_Zaplata and
        /// take 150 from knt_Saldo. Later editing it to 100 gives -50, and knt_Saldo-(-50.00) adds
        /// 50 back; the parentheses keep the two minus signs from forming "--". Failures only show
        /// a message, so DocumentSave still reports success.
        /// </summary>
        private void SaveSaldoKlienta(string NrId, string KntId)
        {
            try
            {
                decimal zaplata = (decimal)detailMain.Items["kas_Zaplata"].Value - this.oldZaplata;
                CBase.ExecuteSql(string.Format("UPDATE roz_Rozliczenia SET roz_Zaplata=roz_Zaplata+{1} WHERE roz_NrId='{0}'", CTools.GetSqlString(NrId), CTools.GetDecimalSql(zaplata.ToString())));
                CBase.ExecuteSql(string.Format("UPDATE knt_Kontrahenci SET knt_Saldo=knt_Saldo-({1}) WHERE knt_Id='{0}'", CTools.GetSqlString(KntId), CTools.GetDecimalSql(zaplata.ToString())));
            }
            catch
            {
                CMessages.MessageError("Nie można zaktualizować rozliczenia!");
            }
        }
        #endregion

        #region Numeracje

        /// <summary>
        /// Returns the starting number from the options for KP or KW; any other type falls back to
        /// 1.
        /// </summary>
        private int GetLastNr(KASA typKasy)
        {
            int nr = 1;
            switch (typKasy)
            {
                case KASA.KP:
                    nr = COptions.NrKP;
                    break;
                case KASA.KW:
                    nr = COptions.NrKW;
                    break;
            }
            return nr;
        }

        private string GetLastNr(KASA typKasy, out int dokNr)
        {
            int rok = DateTime.Today.Year;
            // CONVERT style 112 yields yyyymmdd, so the 4-character cut is the year. This
            // restricts MAX to this year's rows of this type.
            int aktNr = CBase.ExecuteInteger(string.Format("SELECT MAX(kas_Nr) FROM kas_Kasa WHERE kas_Typ={0} AND CONVERT(NVARCHAR(4),kas_DataWyst,112)='{1}'", (int)typKasy, rok)) + 1;
            int optNr = GetLastNr(typKasy);
            // The larger value wins, so the options can push numbering ahead but not back. For
            // example, a stored max of 6 gives 7, and an options value of 10 gives 10.
            int nr = (optNr > aktNr ? optNr : aktNr);
            dokNr = nr;
            StringBuilder numer = new StringBuilder(COptions.MaskaFV);
            numer.Replace("NN", string.Format("{0:0}", nr));
            // RRRR is replaced before RR, so a four-letter year token is not turned into two
            // 2-digit years. NN gets the number without padding, so 7 stays "7".
            numer.Replace("RRRR", string.Format("{0:0000}", rok));
            numer.Replace("RR", string.Format("{0:00}", rok - 2000));
            numer.Replace("MM", string.Format("{0:00}", DateTime.Today.Month));
            numer.Replace("DD", string.Format("{0:00}", DateTime.Today.Day));
            return numer.ToString();
        }
        #endregion

        #region Klienci

        private void CheckSave()
        {
            // Documents with a nonzero status lose the OK button.
            bool ok = !dokSend;
            // Modyfikowanie
            this.toolOk.Visible = ok;
        }
        #endregion

        #region Drukowanie

        /// <summary>
        /// Prints the stored row by dokId. When PrintPort is 10, the \output.prn file is moved into
        /// ExpPath under a KP_ or KW_ name; for example, number "12/A" becomes "KP_12_A.txt". Any
        /// failure only shows a message.
        /// </summary>
        private void Print()
        {
            try
            {
                CPrintKas print = new CPrintKas(COptions.PrintType);
                print.Print(dokId);

                if (COptions.PrintPort == 10)
                {
                    string typ = (CRenvaren.GetSelectedIndex(detailMain.Items["kas_Typ"]) == 0 ? "KP_" : "KW_");
                    string file = COptions.ExpPath + typ + detailMain.Items["kas_Numer"].Text.Replace('/', '_') + ".txt";

                    // The file is deleted first because File.Move throws if the destination
                    // already exists.
                    if (File.Exists(file))
                    {
                        File.Delete(file);
                    }
                    File.Move(@"\output.prn", file);
                }
            }
            catch
            {
                CMessages.MessageError("Błąd podczas drukowania!");
            }
        }
        #endregion

        private void toolBarMain_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            try
            {
                // Separators count in IndexOf, so 2 and 4 have no case, 3 is toolKnt and 5 is
                // toolPrint.
                switch (toolBarMain.Buttons.IndexOf(e.Button))
                {
                    case 0: // Zapisz dokument
                        // DocumentCheck runs first, so an invalid document is never saved. The
                        // list refreshes may fail without blocking the close.
                        if (DocumentCheck() && DocumentSave())
                        {
                            try
                            {
                                CForms.PopulateRozliczenia();
                            }
                            catch
                            { }

                            try
                            {
                                CForms.PopulateKasa();
                            }
                            catch
                            { }
                            Cursor.Current = Cursors.Default;
                            this.Close();
                        }
                        break;
                    case 1: // Wyjście
                        if (dokNew)
                        {
                            // Kasujemy dokument
                            if (CMessages.MessageYesNo("Anulować dokument i wyjść bez zapisywania?") == DialogResult.Yes)
                            {
                                // Wydruk mógł już zapisać dokument: cofamy jego zapłatę
                                detailMain.Items["kas_Zaplata"].Value = 0m;
                                // With the payment at 0, the delta is minus oldZaplata: 0 if
                                // nothing was saved yet, or the full saved amount otherwise.
                                SaveSaldoKlienta(rozNrId, kntId);
                                DocumentDelete();
                                this.Close();
                            }
                        }
                        else
                        {
                            this.Close();
                        }
                        break;
                    case 3: // Klienci
                        Cursor.Current = Cursors.WaitCursor;
                        CForms.ShowKlienci(KLIENT.Kasa);
                        break;
                    case 5: // Drukowanie
                        if (!dokSend)
                        {
                            // Print reads the stored row, so unsent documents are saved first,
                            // without going through DocumentCheck.
                            DocumentSave();
                        }
                        Print();
                        break;
                }
            }
            catch (Exception ex)
            {
                CError.ShowStdError(ex);
            }
        }

        private void FKasaAdd_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // detailMain is disposed explicitly whenever the form closes.
            this.detailMain.Dispose();
        }


    }
}
