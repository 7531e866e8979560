/*
 * Settings form: LoadForm copies the static COptions values into eight tabs of detail views and
 * shows the form, and the toolbar writes them back through SaveOptions, which copies every control
 * into COptions and calls COptions.Save. If any step fails, SaveOptions reloads COptions and
 * raises saveErrors, and the toolbar then keeps the form open. Other tabs register a licence,
 * empty or rebuild the database, check for updates over a connection opened on demand, and print
 * test pages. The numbering tab builds a document-number mask from five slots and previews it. The
 * form must be constructed and then opened with LoadForm; until LoadForm sets isLoaded, edits to
 * the numbering slots do not rebuild the mask.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Text;
using Renvaren.Controls.OutlookControls;
using Renvaren.Controls.AdvancedList;
using Renvaren.Controls.DetailView;
using Renvaren.Controls.MaskedTextBox;
using OpenNETCF.Net;
using FieldSoftware.PrinterCE_NetCF;

namespace Pocket_Seller {
	/// <summary>
	/// Formatka opcji
	/// </summary>
	public class FOptions : System.Windows.Forms.Form {
		/// <summary>
		/// Released by Dispose only when it is non-null.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// toolBarMain_ButtonClick tells buttons apart by their position in this bar's Buttons
		/// collection (OK 0, Cancel 1, Save 2, separator 3, Help 4), so reordering the Buttons.Add
		/// calls changes what each button does.
		/// </summary>
		private System.Windows.Forms.ToolBar toolBarMain;
		private System.Windows.Forms.ToolBarButton toolSave;
		private System.Windows.Forms.ToolBarButton toolCancel;
		private System.Windows.Forms.ToolBarButton toolSep1;
		private System.Windows.Forms.ToolBarButton toolHelp;
		/// <summary>
		/// Default toolbar icons; the buttons pick them by ImageIndex.
		/// </summary>
		private System.Windows.Forms.ImageList imageToolbar;
		private System.Windows.Forms.TabPage tabAbout;
		/// <summary>
		/// Passed to CUpdate in buttonUpdate_Click, which drives it during the version check.
		/// </summary>
		private System.Windows.Forms.ProgressBar progressUpdate;
		private System.Windows.Forms.Label labelUpdate;
		/// <summary>
		/// LoadForm appends the version from COptions.GetVersion to a fixed prefix.
		/// </summary>
		private System.Windows.Forms.Label labelVersion;
		private System.Windows.Forms.PictureBox pictureLine7;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TabPage tabLicense;
		/// <summary>
		/// SetLicenseInfo replaces the designer text with one of three registration states.
		/// </summary>
		private	System.Windows.Forms.Label labelLicense;
		/// <summary>
		/// Read-only; LoadForm fills it from CLicense.GetSerial.
		/// </summary>
		private System.Windows.Forms.TextBox textNrSeryjny;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TabPage tabNumbers;
		private System.Windows.Forms.TabPage tabFirma;
		/// <summary>
		/// Every detail view item is read and written by its Name string in LoadOptions and
		/// SaveOptions, so a designer Name must match those lookups exactly.
		/// </summary>
		private Renvaren.Controls.DetailView.DetailView detailFirma;
		private System.Windows.Forms.TabPage tabPrinter;
		private Renvaren.Controls.DetailView.DetailView detailPrinter;
		private System.Windows.Forms.TabPage tabRepair;
		/// <summary>
		/// The item order in this combo is the index that buttonRepair_Click switches on: 0
		/// compacts, 1 deletes documents, 2 rebuilds the database.
		/// </summary>
		private System.Windows.Forms.ComboBox comboRepair;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.TabPage tabDefault;
		private Renvaren.Controls.DetailView.DetailView detailDefault;
		private System.Windows.Forms.TabControl tabMain;
		private System.Windows.Forms.TabPage tabTransmisja;
		private Renvaren.Controls.DetailView.DetailView detailTransmisja;
		private Renvaren.Controls.DetailView.ItemTextBox txtFrmNazwa;
		private Renvaren.Controls.DetailView.ItemTextBox txtFrmAdres1;
		private Renvaren.Controls.DetailView.ItemTextBox txtFrmAdres2;
		private Renvaren.Controls.DetailView.ItemTextBox txtFrmNip;
		private Renvaren.Controls.DetailView.ItemTextBox txtFrmInfo1;
		private Renvaren.Controls.DetailView.ItemTextBox txtFrmInfo2;
		private Renvaren.Controls.DetailView.ItemTextBox txtFrmInfo3;
		private Renvaren.Controls.DetailView.ItemCheckBox chkPrintOn;
		private Renvaren.Controls.DetailView.ItemComboBox cmbPrintType;
		private Renvaren.Controls.DetailView.ItemComboBox cmbPrintPort;
		private Renvaren.Controls.DetailView.ItemComboBox cmbPrintChar;
		/// <summary>
		/// Capped at 9 copies by the designer Maximum.
		/// </summary>
		private Renvaren.Controls.DetailView.ItemNumeric numPrintCopy;
		private Renvaren.Controls.DetailView.ItemCheckBox chkPrintPage;
		private Renvaren.Controls.DetailView.ItemCheckBox chkPrintFF;
		private Renvaren.Controls.DetailView.ItemCheckBox chkPrintInit;
		private Renvaren.Controls.DetailView.ItemCheckBox chkPrintOrgKop;
		private Renvaren.Controls.DetailView.ItemCheckBox chkPrintOrgOff;
		private Renvaren.Controls.DetailView.ItemPageBreak itemPageBreak3;
		private Renvaren.Controls.DetailView.ItemComboBox cmbPrintLayout;
		private Renvaren.Controls.DetailView.ItemCheckBox chkPrintTime;
		/// <summary>
		/// The two test links are matched by Name in detailPrinter_ItemClick, not by field.
		/// </summary>
		private Renvaren.Controls.DetailView.ItemLink lnkPrintTestTxt;
		private Renvaren.Controls.DetailView.ItemLink lnkPrintTestGfx;
		private Renvaren.Controls.DetailView.ItemCheckBox chkPrintTwoKP;
		private Renvaren.Controls.DetailView.ItemPageBreak itemPageBreak4;
		/// <summary>
		/// Limited to three characters; a changed value makes SaveOptions recreate the database.
		/// </summary>
		private Renvaren.Controls.DetailView.ItemTextBox txtUsrKod;
		private Renvaren.Controls.DetailView.ItemTextBox txtUsrName;
		private Renvaren.Controls.DetailView.ItemComboBox cmbTwrSearch;
		private Renvaren.Controls.DetailView.ItemComboBox cmbKntSearch;
		private Renvaren.Controls.DetailView.ItemCheckBox chkTwrZero;
		private Renvaren.Controls.DetailView.ItemCheckBox chkTwrKontrola;
		private Renvaren.Controls.DetailView.ItemCheckBox chkTwrKontrolaCeny;
		private Renvaren.Controls.DetailView.ItemCheckBox chkRabatUpdate;
		private Renvaren.Controls.DetailView.ItemCheckBox chkTwrCzyscIlosc;
		private Renvaren.Controls.DetailView.ItemCheckBox chkZstXml;
		private Renvaren.Controls.DetailView.ItemTextBox txtFtpServer;
		private Renvaren.Controls.DetailView.ItemTextBox txtFtpUser;
		private Renvaren.Controls.DetailView.ItemTextBox txtFtpPassword;
		/// <summary>
		/// Capped at 9999, with 21 shown until LoadOptions overwrites it.
		/// </summary>
		private Renvaren.Controls.DetailView.ItemNumeric numFtpPort;
		private Renvaren.Controls.OutlookControls.ImageButton buttonUpdate;
		private Renvaren.Controls.OutlookControls.ImageButton buttonLicense;
		private Renvaren.Controls.OutlookControls.ImageButton buttonRepair;
		private System.Windows.Forms.ToolBarButton toolOK;
		/// <summary>
		/// Same icons at 32x32, in the same order as imageToolbar so the ImageIndex values stay
		/// valid after SetResolution swaps lists.
		/// </summary>
		private System.Windows.Forms.ImageList imageToolbar32;
		private Renvaren.Controls.DetailView.DetailView detailNumbers;
		/// <summary>
		/// Read-only preview that GenerateSample fills.
		/// </summary>
		private Renvaren.Controls.DetailView.ItemTextBox numNRSample;
		/// <summary>
		/// The mask text stored as COptions.MaskaFV; GenerateMaska overwrites it whenever a slot
		/// token is picked.
		/// </summary>
		private Renvaren.Controls.DetailView.ItemTextBox numFVMaska;
		/// <summary>
		/// Separator written after every non-empty slot when the mask is built.
		/// </summary>
		private Renvaren.Controls.DetailView.ItemComboBox numNRMaska;
		/// <summary>
		/// Each MaskaN text box pairs with the NRSelN picker beside it; picking a token writes it
		/// into this box.
		/// </summary>
		private Renvaren.Controls.DetailView.ItemTextBox numNRMaska1;
		private Renvaren.Controls.DetailView.ItemComboBox numNRSel1;
		private Renvaren.Controls.DetailView.ItemTextBox numNRMaska2;
		private Renvaren.Controls.DetailView.ItemComboBox numNRSel2;
		private Renvaren.Controls.DetailView.ItemTextBox numNRMaska3;
		private Renvaren.Controls.DetailView.ItemComboBox numNRSel3;
		private Renvaren.Controls.DetailView.ItemTextBox numNRMaska4;
		private Renvaren.Controls.DetailView.ItemComboBox numNRSel4;
		private Renvaren.Controls.DetailView.ItemTextBox numNRMaska5;
		private Renvaren.Controls.DetailView.ItemComboBox numNRSel5;
		private Renvaren.Controls.DetailView.ItemPageBreak numPageBreak1;
		/// <summary>
		/// The six start numbers range from 1 to 999999999 and are saved through Convert.ToInt32.
		/// </summary>
		private Renvaren.Controls.DetailView.ItemNumeric numFVNr;
		private Renvaren.Controls.DetailView.ItemNumeric numSPNr;
		private Renvaren.Controls.DetailView.ItemNumeric numWZNr;
		private Renvaren.Controls.DetailView.ItemNumeric numZKNr;
		private Renvaren.Controls.DetailView.ItemNumeric numKPNr;
		private Renvaren.Controls.DetailView.ItemNumeric numKWNr;
		private Renvaren.Controls.DetailView.ItemPageBreak numPageBreak2;
		private Renvaren.Controls.DetailView.ItemTextBox txtFtpFolder;
		private Renvaren.Controls.DetailView.ItemTextBox txtMailAdres;
		private Renvaren.Controls.DetailView.ItemTextBox txtMailSMTP;
		private Renvaren.Controls.DetailView.ItemTextBox txtMailUser;
		private Renvaren.Controls.DetailView.ItemTextBox txtMailPassword;
		private Renvaren.Controls.DetailView.ItemComboBox comboSynReceive;
		private Renvaren.Controls.DetailView.ItemComboBox comboSynSend;
		private Renvaren.Controls.DetailView.ItemTextBox txtMailTo;
		private Renvaren.Controls.DetailView.ItemCheckBox chkRabatWartosc;
		/// <summary>
		/// Both licence fields use the same four-groups-of-four mask.
		/// </summary>
		private Renvaren.Controls.MaskedTextBox.MaskedTextBox textNrLicencji;
		private System.Windows.Forms.Label label1;
		private Renvaren.Controls.MaskedTextBox.MaskedTextBox textKodProduktu;
		/// <summary>
		/// False until LoadForm finishes, which stops GenerateMaska from rewriting the mask while
		/// the form is being filled.
		/// </summary>
		private bool isLoaded;
		/// <summary>
		/// Count of failed SaveOptions runs since its last reset; the toolbar closes the form or
		/// confirms a save only when it is zero.
		/// </summary>
		private int saveErrors;
		private Renvaren.Controls.DetailView.ItemCheckBox chkBarcodeScaner;
		/// <summary>
		/// Created on the first ConnectToInternet call and kept afterwards, so buttonUpdate_Click
		/// disconnects whenever it exists.
		/// </summary>
		private ConnectionManager connectionManager;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			// Standard pattern: managed components are disposed only on an explicit Dispose, not
			// from a finalizer.
			if(disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FOptions));
			this.txtFrmNazwa = new Renvaren.Controls.DetailView.ItemTextBox();
			this.txtFrmAdres1 = new Renvaren.Controls.DetailView.ItemTextBox();
			this.txtFrmAdres2 = new Renvaren.Controls.DetailView.ItemTextBox();
			this.txtFrmNip = new Renvaren.Controls.DetailView.ItemTextBox();
			this.txtFrmInfo1 = new Renvaren.Controls.DetailView.ItemTextBox();
			this.txtFrmInfo2 = new Renvaren.Controls.DetailView.ItemTextBox();
			this.txtFrmInfo3 = new Renvaren.Controls.DetailView.ItemTextBox();
			this.chkPrintOn = new Renvaren.Controls.DetailView.ItemCheckBox();
			this.cmbPrintType = new Renvaren.Controls.DetailView.ItemComboBox();
			this.cmbPrintPort = new Renvaren.Controls.DetailView.ItemComboBox();
			this.cmbPrintChar = new Renvaren.Controls.DetailView.ItemComboBox();
			this.numPrintCopy = new Renvaren.Controls.DetailView.ItemNumeric();
			this.chkPrintPage = new Renvaren.Controls.DetailView.ItemCheckBox();
			this.chkPrintFF = new Renvaren.Controls.DetailView.ItemCheckBox();
			this.chkPrintInit = new Renvaren.Controls.DetailView.ItemCheckBox();
			this.chkPrintOrgKop = new Renvaren.Controls.DetailView.ItemCheckBox();
			this.chkPrintOrgOff = new Renvaren.Controls.DetailView.ItemCheckBox();
			this.itemPageBreak3 = new Renvaren.Controls.DetailView.ItemPageBreak();
			this.cmbPrintLayout = new Renvaren.Controls.DetailView.ItemComboBox();
			this.chkPrintTime = new Renvaren.Controls.DetailView.ItemCheckBox();
			this.lnkPrintTestTxt = new Renvaren.Controls.DetailView.ItemLink();
			this.lnkPrintTestGfx = new Renvaren.Controls.DetailView.ItemLink();
			this.chkPrintTwoKP = new Renvaren.Controls.DetailView.ItemCheckBox();
			this.itemPageBreak4 = new Renvaren.Controls.DetailView.ItemPageBreak();
			this.txtUsrKod = new Renvaren.Controls.DetailView.ItemTextBox();
			this.txtUsrName = new Renvaren.Controls.DetailView.ItemTextBox();
			this.cmbTwrSearch = new Renvaren.Controls.DetailView.ItemComboBox();
			this.cmbKntSearch = new Renvaren.Controls.DetailView.ItemComboBox();
			this.chkTwrZero = new Renvaren.Controls.DetailView.ItemCheckBox();
			this.chkTwrKontrola = new Renvaren.Controls.DetailView.ItemCheckBox();
			this.chkTwrKontrolaCeny = new Renvaren.Controls.DetailView.ItemCheckBox();
			this.chkRabatUpdate = new Renvaren.Controls.DetailView.ItemCheckBox();
			this.chkTwrCzyscIlosc = new Renvaren.Controls.DetailView.ItemCheckBox();
			this.chkZstXml = new Renvaren.Controls.DetailView.ItemCheckBox();
			this.txtFtpServer = new Renvaren.Controls.DetailView.ItemTextBox();
			this.txtFtpUser = new Renvaren.Controls.DetailView.ItemTextBox();
			this.txtFtpPassword = new Renvaren.Controls.DetailView.ItemTextBox();
			this.numFtpPort = new Renvaren.Controls.DetailView.ItemNumeric();
			this.toolBarMain = new System.Windows.Forms.ToolBar();
			this.toolOK = new System.Windows.Forms.ToolBarButton();
			this.toolCancel = new System.Windows.Forms.ToolBarButton();
			this.toolSave = new System.Windows.Forms.ToolBarButton();
			this.toolSep1 = new System.Windows.Forms.ToolBarButton();
			this.toolHelp = new System.Windows.Forms.ToolBarButton();
			this.imageToolbar = new System.Windows.Forms.ImageList();
			this.tabAbout = new System.Windows.Forms.TabPage();
			this.buttonUpdate = new Renvaren.Controls.OutlookControls.ImageButton();
			this.progressUpdate = new System.Windows.Forms.ProgressBar();
			this.labelUpdate = new System.Windows.Forms.Label();
			this.labelVersion = new System.Windows.Forms.Label();
			this.pictureLine7 = new System.Windows.Forms.PictureBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.tabLicense = new System.Windows.Forms.TabPage();
			this.textKodProduktu = new Renvaren.Controls.MaskedTextBox.MaskedTextBox();
			this.textNrLicencji = new Renvaren.Controls.MaskedTextBox.MaskedTextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.buttonLicense = new Renvaren.Controls.OutlookControls.ImageButton();
			this.labelLicense = new System.Windows.Forms.Label();
			this.textNrSeryjny = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.tabNumbers = new System.Windows.Forms.TabPage();
			this.detailNumbers = new Renvaren.Controls.DetailView.DetailView();
			this.numNRSample = new Renvaren.Controls.DetailView.ItemTextBox();
			this.numFVMaska = new Renvaren.Controls.DetailView.ItemTextBox();
			this.numNRMaska = new Renvaren.Controls.DetailView.ItemComboBox();
			this.numNRMaska1 = new Renvaren.Controls.DetailView.ItemTextBox();
			this.numNRSel1 = new Renvaren.Controls.DetailView.ItemComboBox();
			this.numNRMaska2 = new Renvaren.Controls.DetailView.ItemTextBox();
			this.numNRSel2 = new Renvaren.Controls.DetailView.ItemComboBox();
			this.numNRMaska3 = new Renvaren.Controls.DetailView.ItemTextBox();
			this.numNRSel3 = new Renvaren.Controls.DetailView.ItemComboBox();
			this.numNRMaska4 = new Renvaren.Controls.DetailView.ItemTextBox();
			this.numNRSel4 = new Renvaren.Controls.DetailView.ItemComboBox();
			this.numNRMaska5 = new Renvaren.Controls.DetailView.ItemTextBox();
			this.numNRSel5 = new Renvaren.Controls.DetailView.ItemComboBox();
			this.numPageBreak1 = new Renvaren.Controls.DetailView.ItemPageBreak();
			this.numFVNr = new Renvaren.Controls.DetailView.ItemNumeric();
			this.numSPNr = new Renvaren.Controls.DetailView.ItemNumeric();
			this.numWZNr = new Renvaren.Controls.DetailView.ItemNumeric();
			this.numZKNr = new Renvaren.Controls.DetailView.ItemNumeric();
			this.numKPNr = new Renvaren.Controls.DetailView.ItemNumeric();
			this.numKWNr = new Renvaren.Controls.DetailView.ItemNumeric();
			this.numPageBreak2 = new Renvaren.Controls.DetailView.ItemPageBreak();
			this.tabFirma = new System.Windows.Forms.TabPage();
			this.detailFirma = new Renvaren.Controls.DetailView.DetailView();
			this.tabPrinter = new System.Windows.Forms.TabPage();
			this.detailPrinter = new Renvaren.Controls.DetailView.DetailView();
			this.tabRepair = new System.Windows.Forms.TabPage();
			this.buttonRepair = new Renvaren.Controls.OutlookControls.ImageButton();
			this.comboRepair = new System.Windows.Forms.ComboBox();
			this.label12 = new System.Windows.Forms.Label();
			this.tabDefault = new System.Windows.Forms.TabPage();
			this.detailDefault = new Renvaren.Controls.DetailView.DetailView();
			this.chkRabatWartosc = new Renvaren.Controls.DetailView.ItemCheckBox();
			this.tabMain = new System.Windows.Forms.TabControl();
			this.tabTransmisja = new System.Windows.Forms.TabPage();
			this.detailTransmisja = new Renvaren.Controls.DetailView.DetailView();
			this.txtFtpFolder = new Renvaren.Controls.DetailView.ItemTextBox();
			this.txtMailTo = new Renvaren.Controls.DetailView.ItemTextBox();
			this.txtMailAdres = new Renvaren.Controls.DetailView.ItemTextBox();
			this.txtMailSMTP = new Renvaren.Controls.DetailView.ItemTextBox();
			this.txtMailUser = new Renvaren.Controls.DetailView.ItemTextBox();
			this.txtMailPassword = new Renvaren.Controls.DetailView.ItemTextBox();
			this.comboSynReceive = new Renvaren.Controls.DetailView.ItemComboBox();
			this.comboSynSend = new Renvaren.Controls.DetailView.ItemComboBox();
			this.imageToolbar32 = new System.Windows.Forms.ImageList();
			this.chkBarcodeScaner = new Renvaren.Controls.DetailView.ItemCheckBox();
			this.tabAbout.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.buttonUpdate)).BeginInit();
			this.tabLicense.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.buttonLicense)).BeginInit();
			this.tabNumbers.SuspendLayout();
			this.tabFirma.SuspendLayout();
			this.tabPrinter.SuspendLayout();
			this.tabRepair.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.buttonRepair)).BeginInit();
			this.tabDefault.SuspendLayout();
			this.tabMain.SuspendLayout();
			this.tabTransmisja.SuspendLayout();
			this.SuspendLayout();
			// 
			// txtFrmNazwa
			// 
			this.txtFrmNazwa.Height = 32;
			this.txtFrmNazwa.Label = "Nazwa firmy:";
			this.txtFrmNazwa.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.txtFrmNazwa.Name = "txtFrmNazwa";
			// 
			// txtFrmAdres1
			// 
			this.txtFrmAdres1.Height = 32;
			this.txtFrmAdres1.Label = "Adres firmy:";
			this.txtFrmAdres1.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.txtFrmAdres1.Name = "txtFrmAdres1";
			// 
			// txtFrmAdres2
			// 
			this.txtFrmAdres2.Height = 32;
			this.txtFrmAdres2.Label = "Adres cd:";
			this.txtFrmAdres2.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.txtFrmAdres2.Name = "txtFrmAdres2";
			// 
			// txtFrmNip
			// 
			this.txtFrmNip.Label = "Nip:";
			this.txtFrmNip.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.txtFrmNip.Name = "txtFrmNip";
			// 
			// txtFrmInfo1
			// 
			this.txtFrmInfo1.Label = "Opis 1:";
			this.txtFrmInfo1.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.txtFrmInfo1.Name = "txtFrmInfo1";
			// 
			// txtFrmInfo2
			// 
			this.txtFrmInfo2.Label = "Opis 2:";
			this.txtFrmInfo2.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.txtFrmInfo2.Name = "txtFrmInfo2";
			// 
			// txtFrmInfo3
			// 
			this.txtFrmInfo3.Label = "Opis 3:";
			this.txtFrmInfo3.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.txtFrmInfo3.Name = "txtFrmInfo3";
			// 
			// chkPrintOn
			// 
			this.chkPrintOn.Label = "Włącz obsługę drukarki:";
			this.chkPrintOn.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.chkPrintOn.LabelWidth = 210;
			this.chkPrintOn.Name = "chkPrintOn";
			this.chkPrintOn.QuickChange = true;
			this.chkPrintOn.ThreeState = false;
			// 
			// cmbPrintType
			// 
			this.cmbPrintType.DisplayMember = "8";
			this.cmbPrintType.DropDownStyle = Renvaren.Controls.DetailView.RenvarenComboBoxStyle.DropDownList;
			this.cmbPrintType.Label = "Rodzaj drukarki:";
			this.cmbPrintType.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.cmbPrintType.LabelWidth = 90;
			this.cmbPrintType.Name = "cmbPrintType";
			this.cmbPrintType.SelectedIndex = 0;
			this.cmbPrintType.StringData = new string[] {
        "Drukarka igłowa",
        "Drukarka atramentowa",
        "Drukarka graficzna"};
			this.cmbPrintType.Text = "Drukarka igłowa";
			// 
			// cmbPrintPort
			// 
			this.cmbPrintPort.Label = "Port drukarki:";
			this.cmbPrintPort.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.cmbPrintPort.LabelWidth = 90;
			this.cmbPrintPort.Name = "cmbPrintPort";
			this.cmbPrintPort.SelectedIndex = 0;
			this.cmbPrintPort.StringData = new string[] {
        "Port IRDA",
        "Port COM1",
        "Port COM2",
        "Port COM3",
        "Port COM4",
        "Port COM5",
        "Port COM6",
        "Port COM7",
        "Port COM8",
        "Port COM9",
        "Do pliku"};
			this.cmbPrintPort.Text = "Port IRDA";
			// 
			// cmbPrintChar
			// 
			this.cmbPrintChar.Label = "Polskie znaki:";
			this.cmbPrintChar.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.cmbPrintChar.LabelWidth = 90;
			this.cmbPrintChar.Name = "cmbPrintChar";
			this.cmbPrintChar.SelectedIndex = 0;
			this.cmbPrintChar.StringData = new string[] {
        "Bez polskich znaków",
        "Standard Windows",
        "Standard Mazovia",
        "Standard ISO Latin-2",
        "Standard IBM Latin-2"};
			this.cmbPrintChar.Text = "Bez polskich znaków";
			// 
			// numPrintCopy
			// 
			this.numPrintCopy.ItemWidth = 160;
			this.numPrintCopy.Label = "Liczba kopii:";
			this.numPrintCopy.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.numPrintCopy.LabelWidth = 90;
			this.numPrintCopy.Maximum = new decimal(new int[] {
        9,
        0,
        0,
        0});
			this.numPrintCopy.Name = "numPrintCopy";
			// 
			// chkPrintPage
			// 
			this.chkPrintPage.Label = "Papier ciągły:";
			this.chkPrintPage.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.chkPrintPage.LabelWidth = 210;
			this.chkPrintPage.Name = "chkPrintPage";
			this.chkPrintPage.QuickChange = true;
			this.chkPrintPage.ThreeState = false;
			// 
			// chkPrintFF
			// 
			this.chkPrintFF.Label = "Wysuwaj papier:";
			this.chkPrintFF.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.chkPrintFF.LabelWidth = 210;
			this.chkPrintFF.Name = "chkPrintFF";
			this.chkPrintFF.QuickChange = true;
			this.chkPrintFF.ThreeState = false;
			// 
			// chkPrintInit
			// 
			this.chkPrintInit.Label = "Wysyłaj znaki inicjujące:";
			this.chkPrintInit.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.chkPrintInit.LabelWidth = 210;
			this.chkPrintInit.Name = "chkPrintInit";
			this.chkPrintInit.QuickChange = true;
			this.chkPrintInit.ThreeState = false;
			// 
			// chkPrintOrgKop
			// 
			this.chkPrintOrgKop.Label = "Oryginał/Kopia na każdej stronie:";
			this.chkPrintOrgKop.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.chkPrintOrgKop.LabelWidth = 210;
			this.chkPrintOrgKop.Name = "chkPrintOrgKop";
			this.chkPrintOrgKop.QuickChange = true;
			this.chkPrintOrgKop.ThreeState = false;
			// 
			// chkPrintOrgOff
			// 
			this.chkPrintOrgOff.Label = "Nie drukuj Oryginał/Kopia:";
			this.chkPrintOrgOff.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.chkPrintOrgOff.LabelWidth = 210;
			this.chkPrintOrgOff.Name = "chkPrintOrgOff";
			this.chkPrintOrgOff.QuickChange = true;
			this.chkPrintOrgOff.ThreeState = false;
			// 
			// itemPageBreak3
			// 
			this.itemPageBreak3.LabelBackColor = System.Drawing.Color.LightGray;
			this.itemPageBreak3.Name = "itemPageBreak3";
			// 
			// cmbPrintLayout
			// 
			this.cmbPrintLayout.Label = "Układ kolum:";
			this.cmbPrintLayout.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.cmbPrintLayout.LabelWidth = 90;
			this.cmbPrintLayout.Name = "cmbPrintLayout";
			this.cmbPrintLayout.SelectedIndex = 0;
			this.cmbPrintLayout.StringData = new string[] {
        "Układ standardowy",
        "Układ przestawiony",
        "Układ bez rabatu",
        "W.Brutto bez rabatu",
        "Układ z kwotą VAT"};
			this.cmbPrintLayout.Text = "Układ standardowy";
			// 
			// chkPrintTime
			// 
			this.chkPrintTime.Label = "Drukuj czas na dokumentach:";
			this.chkPrintTime.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.chkPrintTime.LabelWidth = 210;
			this.chkPrintTime.Name = "chkPrintTime";
			this.chkPrintTime.QuickChange = true;
			this.chkPrintTime.ThreeState = false;
			// 
			// lnkPrintTestTxt
			// 
			this.lnkPrintTestTxt.ButtonLike = true;
			this.lnkPrintTestTxt.Label = "Testuj wydruk tekstowy:";
			this.lnkPrintTestTxt.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.lnkPrintTestTxt.LabelWidth = 180;
			this.lnkPrintTestTxt.Name = "lnkPrintTestTxt";
			this.lnkPrintTestTxt.Text = "Drukuj";
			this.lnkPrintTestTxt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// lnkPrintTestGfx
			// 
			this.lnkPrintTestGfx.ButtonLike = true;
			this.lnkPrintTestGfx.Label = "Testuj wydruk graficzny:";
			this.lnkPrintTestGfx.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.lnkPrintTestGfx.LabelWidth = 180;
			this.lnkPrintTestGfx.Name = "lnkPrintTestGfx";
			this.lnkPrintTestGfx.Text = "Drukuj";
			this.lnkPrintTestGfx.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// chkPrintTwoKP
			// 
			this.chkPrintTwoKP.Label = "Dwa KP/KW na jednej stronie:";
			this.chkPrintTwoKP.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.chkPrintTwoKP.LabelWidth = 210;
			this.chkPrintTwoKP.Name = "chkPrintTwoKP";
			this.chkPrintTwoKP.QuickChange = true;
			this.chkPrintTwoKP.ThreeState = false;
			// 
			// itemPageBreak4
			// 
			this.itemPageBreak4.LabelBackColor = System.Drawing.Color.LightGray;
			this.itemPageBreak4.Name = "itemPageBreak4";
			// 
			// txtUsrKod
			// 
			this.txtUsrKod.Label = "Kod PH:";
			this.txtUsrKod.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.txtUsrKod.LabelWidth = 90;
			this.txtUsrKod.MaxLength = 3;
			this.txtUsrKod.Name = "txtUsrKod";
			// 
			// txtUsrName
			// 
			this.txtUsrName.Label = "Przedstawiciel:";
			this.txtUsrName.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.txtUsrName.LabelWidth = 90;
			this.txtUsrName.Name = "txtUsrName";
			// 
			// cmbTwrSearch
			// 
			this.cmbTwrSearch.DropDownStyle = Renvaren.Controls.DetailView.RenvarenComboBoxStyle.DropDownList;
			this.cmbTwrSearch.Label = "Szukaj w towarach po:";
			this.cmbTwrSearch.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.cmbTwrSearch.LabelWidth = 120;
			this.cmbTwrSearch.Name = "cmbTwrSearch";
			this.cmbTwrSearch.SelectedIndex = 0;
			this.cmbTwrSearch.StringData = new string[] {
        "Kod",
        "Nazwa"};
			this.cmbTwrSearch.Text = "Kod";
			// 
			// cmbKntSearch
			// 
			this.cmbKntSearch.DropDownStyle = Renvaren.Controls.DetailView.RenvarenComboBoxStyle.DropDownList;
			this.cmbKntSearch.Label = "Szukaj w klientach po:";
			this.cmbKntSearch.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.cmbKntSearch.LabelWidth = 120;
			this.cmbKntSearch.Name = "cmbKntSearch";
			this.cmbKntSearch.SelectedIndex = 0;
			this.cmbKntSearch.StringData = new string[] {
        "Kod",
        "Nazwa",
        "Miejscowość",
        "Adres",
        "Nip"};
			this.cmbKntSearch.Text = "Kod";
			// 
			// chkTwrZero
			// 
			this.chkTwrZero.Checked = true;
			this.chkTwrZero.Label = "Pobieraj zerowe stany towarów:";
			this.chkTwrZero.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.chkTwrZero.LabelWidth = 210;
			this.chkTwrZero.Name = "chkTwrZero";
			this.chkTwrZero.QuickChange = true;
			this.chkTwrZero.ThreeState = false;
			// 
			// chkTwrKontrola
			// 
			this.chkTwrKontrola.Checked = true;
			this.chkTwrKontrola.Label = "Kontroluj stan magazynowy:";
			this.chkTwrKontrola.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.chkTwrKontrola.LabelWidth = 210;
			this.chkTwrKontrola.Name = "chkTwrKontrola";
			this.chkTwrKontrola.QuickChange = true;
			this.chkTwrKontrola.ThreeState = false;
			// 
			// chkTwrKontrolaCeny
			// 
			this.chkTwrKontrolaCeny.Checked = true;
			this.chkTwrKontrolaCeny.Label = "Kontroluj ceny:";
			this.chkTwrKontrolaCeny.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.chkTwrKontrolaCeny.LabelWidth = 210;
			this.chkTwrKontrolaCeny.Name = "chkTwrKontrolaCeny";
			this.chkTwrKontrolaCeny.QuickChange = true;
			this.chkTwrKontrolaCeny.ThreeState = false;
			// 
			// chkRabatUpdate
			// 
			this.chkRabatUpdate.Checked = true;
			this.chkRabatUpdate.Label = "Aktualizuj rabat:";
			this.chkRabatUpdate.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.chkRabatUpdate.LabelWidth = 210;
			this.chkRabatUpdate.Name = "chkRabatUpdate";
			this.chkRabatUpdate.QuickChange = true;
			this.chkRabatUpdate.ThreeState = false;
			// 
			// chkTwrCzyscIlosc
			// 
			this.chkTwrCzyscIlosc.Checked = true;
			this.chkTwrCzyscIlosc.Label = "Kasuj ilości w towarach:";
			this.chkTwrCzyscIlosc.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.chkTwrCzyscIlosc.LabelWidth = 210;
			this.chkTwrCzyscIlosc.Name = "chkTwrCzyscIlosc";
			this.chkTwrCzyscIlosc.QuickChange = true;
			this.chkTwrCzyscIlosc.ThreeState = false;
			// 
			// chkZstXml
			// 
			this.chkZstXml.Checked = true;
			this.chkZstXml.Label = "Zapisuj zestawienia w formacie XML:";
			this.chkZstXml.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.chkZstXml.LabelWidth = 210;
			this.chkZstXml.Name = "chkZstXml";
			this.chkZstXml.QuickChange = true;
			this.chkZstXml.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.chkZstXml.ThreeState = false;
			// 
			// txtFtpServer
			// 
			this.txtFtpServer.Label = "Serwer FTP:";
			this.txtFtpServer.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.txtFtpServer.Name = "txtFtpServer";
			// 
			// txtFtpUser
			// 
			this.txtFtpUser.Label = "Użytkownik:";
			this.txtFtpUser.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.txtFtpUser.Name = "txtFtpUser";
			// 
			// txtFtpPassword
			// 
			this.txtFtpPassword.Label = "Hasło:";
			this.txtFtpPassword.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.txtFtpPassword.Name = "txtFtpPassword";
			this.txtFtpPassword.PasswordChar = '*';
			// 
			// numFtpPort
			// 
			this.numFtpPort.ItemWidth = 140;
			this.numFtpPort.Label = "Port:";
			this.numFtpPort.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.numFtpPort.Maximum = new decimal(new int[] {
        9999,
        0,
        0,
        0});
			this.numFtpPort.Name = "numFtpPort";
			this.numFtpPort.NumericValue = new decimal(new int[] {
        21,
        0,
        0,
        0});
			// 
			// toolBarMain
			// 
			this.toolBarMain.Buttons.Add(this.toolOK);
			this.toolBarMain.Buttons.Add(this.toolCancel);
			this.toolBarMain.Buttons.Add(this.toolSave);
			this.toolBarMain.Buttons.Add(this.toolSep1);
			this.toolBarMain.Buttons.Add(this.toolHelp);
			this.toolBarMain.ImageList = this.imageToolbar;
			this.toolBarMain.Name = "toolBarMain";
			this.toolBarMain.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarMain_ButtonClick);
			// 
			// toolOK
			// 
			this.toolOK.ImageIndex = 0;
			this.toolOK.ToolTipText = "Zapisz i zamknij";
			// 
			// toolCancel
			// 
			this.toolCancel.ImageIndex = 1;
			this.toolCancel.ToolTipText = "Zamknij bez zapisywania";
			// 
			// toolSave
			// 
			this.toolSave.ImageIndex = 2;
			this.toolSave.ToolTipText = "Zapisz";
			// 
			// toolSep1
			// 
			this.toolSep1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolHelp
			// 
			this.toolHelp.ImageIndex = 3;
			// 
			// imageToolbar
			// 
			this.imageToolbar.Images.Clear();
			this.imageToolbar.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource"))));
			this.imageToolbar.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource1"))));
			this.imageToolbar.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource2"))));
			this.imageToolbar.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource3"))));
			// 
			// tabAbout
			// 
			this.tabAbout.Controls.Add(this.buttonUpdate);
			this.tabAbout.Controls.Add(this.progressUpdate);
			this.tabAbout.Controls.Add(this.labelUpdate);
			this.tabAbout.Controls.Add(this.labelVersion);
			this.tabAbout.Controls.Add(this.pictureLine7);
			this.tabAbout.Controls.Add(this.pictureBox1);
			this.tabAbout.Controls.Add(this.label6);
			this.tabAbout.Controls.Add(this.label5);
			this.tabAbout.Location = new System.Drawing.Point(0, 0);
			this.tabAbout.Name = "tabAbout";
			this.tabAbout.Size = new System.Drawing.Size(240, 245);
			this.tabAbout.Text = "O programie";
			// 
			// buttonUpdate
			// 
			this.buttonUpdate.BorderEnabled = true;
			this.buttonUpdate.ButtonStyle = Renvaren.Controls.OutlookControls.ImageButton.ButtonType.Command;
			this.buttonUpdate.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.buttonUpdate.Location = new System.Drawing.Point(183, 185);
			this.buttonUpdate.Name = "buttonUpdate";
			this.buttonUpdate.Size = new System.Drawing.Size(50, 20);
			this.buttonUpdate.TabIndex = 42;
			this.buttonUpdate.TextDefault = "Sprawdź";
			this.buttonUpdate.VistaButtonInflate = new System.Drawing.Size(-1, -1);
			this.buttonUpdate.Click += new System.EventHandler(this.buttonUpdate_Click);
			// 
			// progressUpdate
			// 
			this.progressUpdate.Location = new System.Drawing.Point(7, 185);
			this.progressUpdate.Name = "progressUpdate";
			this.progressUpdate.Size = new System.Drawing.Size(170, 20);
			// 
			// labelUpdate
			// 
			this.labelUpdate.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.labelUpdate.Location = new System.Drawing.Point(5, 165);
			this.labelUpdate.Name = "labelUpdate";
			this.labelUpdate.Size = new System.Drawing.Size(229, 17);
			this.labelUpdate.Text = "Sprawdź, czy jest dostępna nowa wersja";
			// 
			// labelVersion
			// 
			this.labelVersion.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.labelVersion.Location = new System.Drawing.Point(5, 148);
			this.labelVersion.Name = "labelVersion";
			this.labelVersion.Size = new System.Drawing.Size(229, 17);
			this.labelVersion.Text = "Aktualna wersja:";
			// 
			// pictureLine7
			// 
			this.pictureLine7.Location = new System.Drawing.Point(4, 135);
			this.pictureLine7.Name = "pictureLine7";
			this.pictureLine7.Size = new System.Drawing.Size(230, 10);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(103, 58);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(32, 32);
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(13, 97);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(215, 34);
			this.label6.Text = "Copyright © 2010 BELLAZA www.bellaza.example";
			this.label6.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(13, 19);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(215, 33);
			this.label5.Text = "Pocker Seller - Wersja STANDARD";
			this.label5.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// tabLicense
			// 
			this.tabLicense.Controls.Add(this.textKodProduktu);
			this.tabLicense.Controls.Add(this.textNrLicencji);
			this.tabLicense.Controls.Add(this.label1);
			this.tabLicense.Controls.Add(this.buttonLicense);
			this.tabLicense.Controls.Add(this.labelLicense);
			this.tabLicense.Controls.Add(this.textNrSeryjny);
			this.tabLicense.Controls.Add(this.label8);
			this.tabLicense.Controls.Add(this.label7);
			this.tabLicense.Location = new System.Drawing.Point(0, 0);
			this.tabLicense.Name = "tabLicense";
			this.tabLicense.Size = new System.Drawing.Size(240, 245);
			this.tabLicense.Text = "Licencja";
			// 
			// textKodProduktu
			// 
			this.textKodProduktu.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.textKodProduktu.Location = new System.Drawing.Point(93, 53);
			this.textKodProduktu.Mask = "DDDD-DDDD-DDDD-DDDD";
			this.textKodProduktu.Name = "textKodProduktu";
			this.textKodProduktu.Size = new System.Drawing.Size(139, 20);
			this.textKodProduktu.TabIndex = 51;
			// 
			// textNrLicencji
			// 
			this.textNrLicencji.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.textNrLicencji.Location = new System.Drawing.Point(93, 29);
			this.textNrLicencji.Mask = "DDDD-DDDD-DDDD-DDDD";
			this.textNrLicencji.Name = "textNrLicencji";
			this.textNrLicencji.Size = new System.Drawing.Size(139, 20);
			this.textNrLicencji.TabIndex = 46;
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label1.Location = new System.Drawing.Point(5, 32);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(77, 20);
			this.label1.Text = "Nr licencji:";
			// 
			// buttonLicense
			// 
			this.buttonLicense.BorderEnabled = true;
			this.buttonLicense.ButtonStyle = Renvaren.Controls.OutlookControls.ImageButton.ButtonType.Command;
			this.buttonLicense.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.buttonLicense.Location = new System.Drawing.Point(182, 77);
			this.buttonLicense.Name = "buttonLicense";
			this.buttonLicense.Size = new System.Drawing.Size(50, 20);
			this.buttonLicense.TabIndex = 38;
			this.buttonLicense.TextDefault = "Rejestruj";
			this.buttonLicense.VistaButtonInflate = new System.Drawing.Size(-1, -1);
			this.buttonLicense.Click += new System.EventHandler(this.buttonLicense_Click);
			// 
			// labelLicense
			// 
			this.labelLicense.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.labelLicense.Location = new System.Drawing.Point(9, 106);
			this.labelLicense.Name = "labelLicense";
			this.labelLicense.Size = new System.Drawing.Size(223, 98);
			this.labelLicense.Text = "Produkt niezarejestrowany. Aby wykorzystać pełną funkcjonalność oprogramowania nal" +
    "eży zarejestrować produkt. Aby pobrać kod produktu wejdź na stronę http://rejest" +
    "racja.bellaza.example\r\n";
			// 
			// textNrSeryjny
			// 
			this.textNrSeryjny.BackColor = System.Drawing.SystemColors.InactiveBorder;
			this.textNrSeryjny.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.textNrSeryjny.Location = new System.Drawing.Point(93, 7);
			this.textNrSeryjny.Name = "textNrSeryjny";
			this.textNrSeryjny.ReadOnly = true;
			this.textNrSeryjny.Size = new System.Drawing.Size(140, 19);
			this.textNrSeryjny.TabIndex = 13;
			// 
			// label8
			// 
			this.label8.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label8.Location = new System.Drawing.Point(5, 53);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(77, 20);
			this.label8.Text = "Kod produktu:";
			// 
			// label7
			// 
			this.label7.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label7.Location = new System.Drawing.Point(5, 8);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(77, 20);
			this.label7.Text = "Nr seryjny:";
			// 
			// tabNumbers
			// 
			this.tabNumbers.Controls.Add(this.detailNumbers);
			this.tabNumbers.Location = new System.Drawing.Point(0, 0);
			this.tabNumbers.Name = "tabNumbers";
			this.tabNumbers.Size = new System.Drawing.Size(240, 245);
			this.tabNumbers.Text = "Numeracja";
			// 
			// detailNumbers
			// 
			this.detailNumbers.Dock = System.Windows.Forms.DockStyle.Fill;
			this.detailNumbers.Items.Add(this.numNRSample);
			this.detailNumbers.Items.Add(this.numFVMaska);
			this.detailNumbers.Items.Add(this.numNRMaska);
			this.detailNumbers.Items.Add(this.numNRMaska1);
			this.detailNumbers.Items.Add(this.numNRSel1);
			this.detailNumbers.Items.Add(this.numNRMaska2);
			this.detailNumbers.Items.Add(this.numNRSel2);
			this.detailNumbers.Items.Add(this.numNRMaska3);
			this.detailNumbers.Items.Add(this.numNRSel3);
			this.detailNumbers.Items.Add(this.numNRMaska4);
			this.detailNumbers.Items.Add(this.numNRSel4);
			this.detailNumbers.Items.Add(this.numNRMaska5);
			this.detailNumbers.Items.Add(this.numNRSel5);
			this.detailNumbers.Items.Add(this.numPageBreak1);
			this.detailNumbers.Items.Add(this.numFVNr);
			this.detailNumbers.Items.Add(this.numSPNr);
			this.detailNumbers.Items.Add(this.numWZNr);
			this.detailNumbers.Items.Add(this.numZKNr);
			this.detailNumbers.Items.Add(this.numKPNr);
			this.detailNumbers.Items.Add(this.numKWNr);
			this.detailNumbers.Items.Add(this.numPageBreak2);
			this.detailNumbers.LabelWidth = 100;
			this.detailNumbers.Location = new System.Drawing.Point(0, 0);
			this.detailNumbers.Name = "detailNumbers";
			this.detailNumbers.SeparatorWidth = 0;
			this.detailNumbers.Size = new System.Drawing.Size(240, 245);
			this.detailNumbers.TabIndex = 9;
			this.detailNumbers.ItemChanged += new Renvaren.Controls.DetailView.ItemEventHandler(this.detailNumbers_ItemChanged);
			// 
			// numNRSample
			// 
			this.numNRSample.Label = "Przykład numeracji:";
			this.numNRSample.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.numNRSample.Name = "numNRSample";
			this.numNRSample.ReadOnly = true;
			// 
			// numFVMaska
			// 
			this.numFVMaska.Label = "Maska:";
			this.numFVMaska.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.numFVMaska.Name = "numFVMaska";
			// 
			// numNRMaska
			// 
			this.numNRMaska.Label = "Separator:";
			this.numNRMaska.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.numNRMaska.Name = "numNRMaska";
			this.numNRMaska.SelectedIndex = 0;
			this.numNRMaska.StringData = new string[] {
        "/",
        "\\"};
			this.numNRMaska.Text = "/";
			// 
			// numNRMaska1
			// 
			this.numNRMaska1.ItemWidth = 130;
			this.numNRMaska1.Label = "Maska 1:";
			this.numNRMaska1.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.numNRMaska1.LabelWidth = 50;
			this.numNRMaska1.Name = "numNRMaska1";
			// 
			// numNRSel1
			// 
			this.numNRSel1.ItemWidth = 110;
			this.numNRSel1.LabelWidth = 0;
			this.numNRSel1.Name = "numNRSel1";
			this.numNRSel1.NewLine = false;
			this.numNRSel1.SelectedIndex = 0;
			this.numNRSel1.StringData = new string[] {
        "- wybierz -",
        "NUMER",
        "ROK/RRRR",
        "ROK/RR",
        "MIESIĄC/MM",
        "DZIEŃ/DD"};
			this.numNRSel1.Text = "- wybierz -";
			// 
			// numNRMaska2
			// 
			this.numNRMaska2.ItemWidth = 130;
			this.numNRMaska2.Label = "Maska 2:";
			this.numNRMaska2.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.numNRMaska2.LabelWidth = 50;
			this.numNRMaska2.Name = "numNRMaska2";
			// 
			// numNRSel2
			// 
			this.numNRSel2.ItemWidth = 110;
			this.numNRSel2.LabelWidth = 0;
			this.numNRSel2.Name = "numNRSel2";
			this.numNRSel2.NewLine = false;
			this.numNRSel2.SelectedIndex = 0;
			this.numNRSel2.StringData = new string[] {
        "- wybierz -",
        "NUMER",
        "ROK/RRRR",
        "ROK/RR",
        "MIESIĄC/MM",
        "DZIEŃ/DD"};
			this.numNRSel2.Text = "- wybierz -";
			// 
			// numNRMaska3
			// 
			this.numNRMaska3.ItemWidth = 130;
			this.numNRMaska3.Label = "Maska 3:";
			this.numNRMaska3.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.numNRMaska3.LabelWidth = 50;
			this.numNRMaska3.Name = "numNRMaska3";
			// 
			// numNRSel3
			// 
			this.numNRSel3.ItemWidth = 110;
			this.numNRSel3.LabelWidth = 0;
			this.numNRSel3.Name = "numNRSel3";
			this.numNRSel3.NewLine = false;
			this.numNRSel3.SelectedIndex = 0;
			this.numNRSel3.StringData = new string[] {
        "- wybierz -",
        "NUMER",
        "ROK/RRRR",
        "ROK/RR",
        "MIESIĄC/MM",
        "DZIEŃ/DD"};
			this.numNRSel3.Text = "- wybierz -";
			// 
			// numNRMaska4
			// 
			this.numNRMaska4.ItemWidth = 130;
			this.numNRMaska4.Label = "Maska 4:";
			this.numNRMaska4.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.numNRMaska4.LabelWidth = 50;
			this.numNRMaska4.Name = "numNRMaska4";
			// 
			// numNRSel4
			// 
			this.numNRSel4.ItemWidth = 110;
			this.numNRSel4.LabelWidth = 0;
			this.numNRSel4.Name = "numNRSel4";
			this.numNRSel4.NewLine = false;
			this.numNRSel4.SelectedIndex = 0;
			this.numNRSel4.StringData = new string[] {
        "- wybierz -",
        "NUMER",
        "ROK/RRRR",
        "ROK/RR",
        "MIESIĄC/MM",
        "DZIEŃ/DD"};
			this.numNRSel4.Text = "- wybierz -";
			// 
			// numNRMaska5
			// 
			this.numNRMaska5.ItemWidth = 130;
			this.numNRMaska5.Label = "Maska 5:";
			this.numNRMaska5.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.numNRMaska5.LabelWidth = 50;
			this.numNRMaska5.Name = "numNRMaska5";
			// 
			// numNRSel5
			// 
			this.numNRSel5.ItemWidth = 110;
			this.numNRSel5.LabelWidth = 0;
			this.numNRSel5.Name = "numNRSel5";
			this.numNRSel5.NewLine = false;
			this.numNRSel5.SelectedIndex = 0;
			this.numNRSel5.StringData = new string[] {
        "- wybierz -",
        "NUMER",
        "ROK/RRRR",
        "ROK/RR",
        "MIESIĄC/MM",
        "DZIEŃ/DD"};
			this.numNRSel5.Text = "- wybierz -";
			// 
			// numPageBreak1
			// 
			this.numPageBreak1.Name = "numPageBreak1";
			this.numPageBreak1.Text = "Maska numeracji";
			// 
			// numFVNr
			// 
			this.numFVNr.Label = "Faktura VAT:";
			this.numFVNr.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.numFVNr.Maximum = new decimal(new int[] {
        999999999,
        0,
        0,
        0});
			this.numFVNr.Minimum = new decimal(new int[] {
        1,
        0,
        0,
        0});
			this.numFVNr.Name = "numFVNr";
			this.numFVNr.NumericValue = new decimal(new int[] {
        1,
        0,
        0,
        0});
			// 
			// numSPNr
			// 
			this.numSPNr.Label = "Paragon:";
			this.numSPNr.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.numSPNr.Maximum = new decimal(new int[] {
        999999999,
        0,
        0,
        0});
			this.numSPNr.Minimum = new decimal(new int[] {
        1,
        0,
        0,
        0});
			this.numSPNr.Name = "numSPNr";
			this.numSPNr.NumericValue = new decimal(new int[] {
        1,
        0,
        0,
        0});
			// 
			// numWZNr
			// 
			this.numWZNr.Label = "Wydanie Zewnętrzne:";
			this.numWZNr.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.numWZNr.Maximum = new decimal(new int[] {
        999999999,
        0,
        0,
        0});
			this.numWZNr.Minimum = new decimal(new int[] {
        1,
        0,
        0,
        0});
			this.numWZNr.Name = "numWZNr";
			this.numWZNr.NumericValue = new decimal(new int[] {
        1,
        0,
        0,
        0});
			// 
			// numZKNr
			// 
			this.numZKNr.Label = "Zamówienie Klienta:";
			this.numZKNr.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.numZKNr.Maximum = new decimal(new int[] {
        999999999,
        0,
        0,
        0});
			this.numZKNr.Minimum = new decimal(new int[] {
        1,
        0,
        0,
        0});
			this.numZKNr.Name = "numZKNr";
			this.numZKNr.NumericValue = new decimal(new int[] {
        1,
        0,
        0,
        0});
			// 
			// numKPNr
			// 
			this.numKPNr.Label = "Kasa Przyjęła:";
			this.numKPNr.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.numKPNr.Maximum = new decimal(new int[] {
        999999999,
        0,
        0,
        0});
			this.numKPNr.Minimum = new decimal(new int[] {
        1,
        0,
        0,
        0});
			this.numKPNr.Name = "numKPNr";
			this.numKPNr.NumericValue = new decimal(new int[] {
        1,
        0,
        0,
        0});
			// 
			// numKWNr
			// 
			this.numKWNr.Label = "Kasa Wydała:";
			this.numKWNr.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.numKWNr.Maximum = new decimal(new int[] {
        999999999,
        0,
        0,
        0});
			this.numKWNr.Minimum = new decimal(new int[] {
        1,
        0,
        0,
        0});
			this.numKWNr.Name = "numKWNr";
			this.numKWNr.NumericValue = new decimal(new int[] {
        1,
        0,
        0,
        0});
			// 
			// numPageBreak2
			// 
			this.numPageBreak2.Name = "numPageBreak2";
			this.numPageBreak2.Text = "Pierwsze numery";
			// 
			// tabFirma
			// 
			this.tabFirma.Controls.Add(this.detailFirma);
			this.tabFirma.Location = new System.Drawing.Point(0, 0);
			this.tabFirma.Name = "tabFirma";
			this.tabFirma.Size = new System.Drawing.Size(240, 245);
			this.tabFirma.Text = "Dane firmy";
			// 
			// detailFirma
			// 
			this.detailFirma.Dock = System.Windows.Forms.DockStyle.Fill;
			this.detailFirma.Items.Add(this.txtFrmNazwa);
			this.detailFirma.Items.Add(this.txtFrmAdres1);
			this.detailFirma.Items.Add(this.txtFrmAdres2);
			this.detailFirma.Items.Add(this.txtFrmNip);
			this.detailFirma.Items.Add(this.txtFrmInfo1);
			this.detailFirma.Items.Add(this.txtFrmInfo2);
			this.detailFirma.Items.Add(this.txtFrmInfo3);
			this.detailFirma.LabelWidth = 70;
			this.detailFirma.Location = new System.Drawing.Point(0, 0);
			this.detailFirma.Name = "detailFirma";
			this.detailFirma.SeparatorWidth = 0;
			this.detailFirma.Size = new System.Drawing.Size(240, 245);
			this.detailFirma.TabIndex = 6;
			// 
			// tabPrinter
			// 
			this.tabPrinter.Controls.Add(this.detailPrinter);
			this.tabPrinter.Location = new System.Drawing.Point(0, 0);
			this.tabPrinter.Name = "tabPrinter";
			this.tabPrinter.Size = new System.Drawing.Size(240, 245);
			this.tabPrinter.Text = "Drukarka";
			// 
			// detailPrinter
			// 
			this.detailPrinter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.detailPrinter.Items.Add(this.chkPrintOn);
			this.detailPrinter.Items.Add(this.cmbPrintType);
			this.detailPrinter.Items.Add(this.cmbPrintPort);
			this.detailPrinter.Items.Add(this.cmbPrintChar);
			this.detailPrinter.Items.Add(this.numPrintCopy);
			this.detailPrinter.Items.Add(this.chkPrintTwoKP);
			this.detailPrinter.Items.Add(this.chkPrintPage);
			this.detailPrinter.Items.Add(this.chkPrintFF);
			this.detailPrinter.Items.Add(this.chkPrintInit);
			this.detailPrinter.Items.Add(this.chkPrintOrgKop);
			this.detailPrinter.Items.Add(this.chkPrintOrgOff);
			this.detailPrinter.Items.Add(this.itemPageBreak3);
			this.detailPrinter.Items.Add(this.cmbPrintLayout);
			this.detailPrinter.Items.Add(this.chkPrintTime);
			this.detailPrinter.Items.Add(this.lnkPrintTestTxt);
			this.detailPrinter.Items.Add(this.lnkPrintTestGfx);
			this.detailPrinter.Items.Add(this.itemPageBreak4);
			this.detailPrinter.LabelWidth = 120;
			this.detailPrinter.Location = new System.Drawing.Point(0, 0);
			this.detailPrinter.Name = "detailPrinter";
			this.detailPrinter.SeparatorWidth = 0;
			this.detailPrinter.Size = new System.Drawing.Size(240, 245);
			this.detailPrinter.TabIndex = 12;
			this.detailPrinter.ItemClick += new Renvaren.Controls.DetailView.ItemEventHandler(this.detailPrinter_ItemClick);
			// 
			// tabRepair
			// 
			this.tabRepair.Controls.Add(this.buttonRepair);
			this.tabRepair.Controls.Add(this.comboRepair);
			this.tabRepair.Controls.Add(this.label12);
			this.tabRepair.Location = new System.Drawing.Point(0, 0);
			this.tabRepair.Name = "tabRepair";
			this.tabRepair.Size = new System.Drawing.Size(240, 245);
			this.tabRepair.Text = "Naprawa danych";
			// 
			// buttonRepair
			// 
			this.buttonRepair.BorderEnabled = true;
			this.buttonRepair.ButtonStyle = Renvaren.Controls.OutlookControls.ImageButton.ButtonType.Command;
			this.buttonRepair.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.buttonRepair.Location = new System.Drawing.Point(183, 30);
			this.buttonRepair.Name = "buttonRepair";
			this.buttonRepair.Size = new System.Drawing.Size(50, 20);
			this.buttonRepair.TabIndex = 37;
			this.buttonRepair.TextDefault = "Wykonaj";
			this.buttonRepair.VistaButtonInflate = new System.Drawing.Size(-1, -1);
			this.buttonRepair.Click += new System.EventHandler(this.buttonRepair_Click);
			// 
			// comboRepair
			// 
			this.comboRepair.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.comboRepair.Items.Add("Defragmentuj bazę");
			this.comboRepair.Items.Add("Usuń wystawione dokumenty");
			this.comboRepair.Items.Add("Twórz nową bazę");
			this.comboRepair.Location = new System.Drawing.Point(7, 30);
			this.comboRepair.Name = "comboRepair";
			this.comboRepair.Size = new System.Drawing.Size(170, 20);
			this.comboRepair.TabIndex = 3;
			// 
			// label12
			// 
			this.label12.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label12.Location = new System.Drawing.Point(7, 9);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(210, 18);
			this.label12.Text = "Wybierz czynność:";
			// 
			// tabDefault
			// 
			this.tabDefault.Controls.Add(this.detailDefault);
			this.tabDefault.Location = new System.Drawing.Point(0, 0);
			this.tabDefault.Name = "tabDefault";
			this.tabDefault.Size = new System.Drawing.Size(240, 245);
			this.tabDefault.Text = "Domyślne";
			// 
			// detailDefault
			// 
			this.detailDefault.Dock = System.Windows.Forms.DockStyle.Fill;
			this.detailDefault.Items.Add(this.txtUsrKod);
			this.detailDefault.Items.Add(this.txtUsrName);
			this.detailDefault.Items.Add(this.cmbTwrSearch);
			this.detailDefault.Items.Add(this.cmbKntSearch);
			this.detailDefault.Items.Add(this.chkTwrZero);
			this.detailDefault.Items.Add(this.chkTwrKontrola);
			this.detailDefault.Items.Add(this.chkTwrKontrolaCeny);
			this.detailDefault.Items.Add(this.chkRabatUpdate);
			this.detailDefault.Items.Add(this.chkRabatWartosc);
			this.detailDefault.Items.Add(this.chkTwrCzyscIlosc);
			this.detailDefault.Items.Add(this.chkZstXml);
			this.detailDefault.Items.Add(this.chkBarcodeScaner);
			this.detailDefault.Location = new System.Drawing.Point(0, 0);
			this.detailDefault.Name = "detailDefault";
			this.detailDefault.SeparatorWidth = 0;
			this.detailDefault.Size = new System.Drawing.Size(240, 245);
			this.detailDefault.TabIndex = 2;
			// 
			// chkRabatWartosc
			// 
			this.chkRabatWartosc.Label = "Rabat od wartości:";
			this.chkRabatWartosc.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.chkRabatWartosc.LabelWidth = 210;
			this.chkRabatWartosc.Name = "chkRabatWartosc";
			this.chkRabatWartosc.QuickChange = true;
			this.chkRabatWartosc.ThreeState = false;
			// 
			// tabMain
			// 
			this.tabMain.Controls.Add(this.tabDefault);
			this.tabMain.Controls.Add(this.tabRepair);
			this.tabMain.Controls.Add(this.tabPrinter);
			this.tabMain.Controls.Add(this.tabFirma);
			this.tabMain.Controls.Add(this.tabNumbers);
			this.tabMain.Controls.Add(this.tabTransmisja);
			this.tabMain.Controls.Add(this.tabLicense);
			this.tabMain.Controls.Add(this.tabAbout);
			this.tabMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabMain.Location = new System.Drawing.Point(0, 0);
			this.tabMain.Name = "tabMain";
			this.tabMain.SelectedIndex = 0;
			this.tabMain.Size = new System.Drawing.Size(240, 268);
			this.tabMain.TabIndex = 1;
			// 
			// tabTransmisja
			// 
			this.tabTransmisja.Controls.Add(this.detailTransmisja);
			this.tabTransmisja.Location = new System.Drawing.Point(0, 0);
			this.tabTransmisja.Name = "tabTransmisja";
			this.tabTransmisja.Size = new System.Drawing.Size(240, 245);
			this.tabTransmisja.Text = "Transmisja";
			// 
			// detailTransmisja
			// 
			this.detailTransmisja.Dock = System.Windows.Forms.DockStyle.Fill;
			this.detailTransmisja.Items.Add(this.txtFtpServer);
			this.detailTransmisja.Items.Add(this.txtFtpUser);
			this.detailTransmisja.Items.Add(this.txtFtpPassword);
			this.detailTransmisja.Items.Add(this.txtFtpFolder);
			this.detailTransmisja.Items.Add(this.numFtpPort);
			this.detailTransmisja.Items.Add(this.txtMailTo);
			this.detailTransmisja.Items.Add(this.txtMailAdres);
			this.detailTransmisja.Items.Add(this.txtMailSMTP);
			this.detailTransmisja.Items.Add(this.txtMailUser);
			this.detailTransmisja.Items.Add(this.txtMailPassword);
			this.detailTransmisja.Items.Add(this.comboSynReceive);
			this.detailTransmisja.Items.Add(this.comboSynSend);
			this.detailTransmisja.LabelWidth = 80;
			this.detailTransmisja.Location = new System.Drawing.Point(0, 0);
			this.detailTransmisja.Name = "detailTransmisja";
			this.detailTransmisja.SeparatorWidth = 0;
			this.detailTransmisja.Size = new System.Drawing.Size(240, 245);
			this.detailTransmisja.TabIndex = 7;
			// 
			// txtFtpFolder
			// 
			this.txtFtpFolder.Label = "Katalog:";
			this.txtFtpFolder.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.txtFtpFolder.Name = "txtFtpFolder";
			// 
			// txtMailTo
			// 
			this.txtMailTo.Label = "Wysyłaj do:";
			this.txtMailTo.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.txtMailTo.Name = "txtMailTo";
			// 
			// txtMailAdres
			// 
			this.txtMailAdres.Label = "Adres e-mail:";
			this.txtMailAdres.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.txtMailAdres.Name = "txtMailAdres";
			// 
			// txtMailSMTP
			// 
			this.txtMailSMTP.Label = "Serwer SMTP:";
			this.txtMailSMTP.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.txtMailSMTP.Name = "txtMailSMTP";
			// 
			// txtMailUser
			// 
			this.txtMailUser.Label = "Użytkownik:";
			this.txtMailUser.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.txtMailUser.Name = "txtMailUser";
			// 
			// txtMailPassword
			// 
			this.txtMailPassword.Label = "Hasło:";
			this.txtMailPassword.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.txtMailPassword.Name = "txtMailPassword";
			this.txtMailPassword.PasswordChar = '*';
			// 
			// comboSynReceive
			// 
			this.comboSynReceive.DropDownStyle = Renvaren.Controls.DetailView.RenvarenComboBoxStyle.DropDownList;
			this.comboSynReceive.Label = "Pobieraj przez:";
			this.comboSynReceive.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.comboSynReceive.Name = "comboSynReceive";
			this.comboSynReceive.SelectedIndex = 0;
			this.comboSynReceive.StringData = new string[] {
        "ActiveSync",
        "Serwer FTP"};
			this.comboSynReceive.Text = "ActiveSync";
			// 
			// comboSynSend
			// 
			this.comboSynSend.DropDownStyle = Renvaren.Controls.DetailView.RenvarenComboBoxStyle.DropDownList;
			this.comboSynSend.Label = "Wysyłaj przez:";
			this.comboSynSend.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.comboSynSend.Name = "comboSynSend";
			this.comboSynSend.SelectedIndex = 0;
			this.comboSynSend.StringData = new string[] {
        "ActiveSync",
        "Serwer FTP",
        "E-mail"};
			this.comboSynSend.Text = "ActiveSync";
			// 
			// imageToolbar32
			// 
			this.imageToolbar32.ImageSize = new System.Drawing.Size(32, 32);
			this.imageToolbar32.Images.Clear();
			this.imageToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource4"))));
			this.imageToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource5"))));
			this.imageToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource6"))));
			this.imageToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource7"))));
			// 
			// chkBarcodeScaner
			// 
			this.chkBarcodeScaner.Label = "Obsługa skanera kodów kreskowych:";
			this.chkBarcodeScaner.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.chkBarcodeScaner.LabelWidth = 210;
			this.chkBarcodeScaner.Name = "chkBarcodeScaner";
			this.chkBarcodeScaner.QuickChange = true;
			this.chkBarcodeScaner.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.chkBarcodeScaner.ThreeState = false;
			// 
			// FOptions
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.tabMain);
			this.Controls.Add(this.toolBarMain);
			this.KeyPreview = true;
			this.Name = "FOptions";
			this.Text = "Ładowanie...";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FOptions_Closing);
			this.tabAbout.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.buttonUpdate)).EndInit();
			this.tabLicense.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.buttonLicense)).EndInit();
			this.tabNumbers.ResumeLayout(false);
			this.tabFirma.ResumeLayout(false);
			this.tabPrinter.ResumeLayout(false);
			this.tabRepair.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.buttonRepair)).EndInit();
			this.tabDefault.ResumeLayout(false);
			this.tabMain.ResumeLayout(false);
			this.tabTransmisja.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		
		#endregion

		#region Form
		/// <summary>
		/// Extra text shown before the confirmation after a toolbar Save; it is cleared after each
		/// successful save.
		/// </summary>
		private string MsgConditions = "";

		/// <summary>
		/// Konstruktor
		/// </summary>
		public FOptions() {
			// Builds the controls with their designer defaults; COptions values are copied in
			// later by LoadForm.
			InitializeComponent();
			// zakladka
			comboRepair.SelectedIndex = 0;
			// Starts the repair picker on the first action, so buttonRepair_Click normally sees
			// index 0 rather than -1.
			MsgConditions = "";
		}

		/// <summary>
		/// Ladowanie i wyswietlenie opcji
		/// </summary>
		public void LoadForm() {
			// Wait cursor for the whole load; it is reset after Show.
			Cursor.Current = Cursors.WaitCursor;

			// dopasuj rozdzielczosc
			SetResolution();
			// Replaces the "loading" title set by the designer.
			this.Text = "Ustawienia";

			// pierwsza zakladka
			tabMain.SelectedIndex = 0;
			
			// wypelnij informacjami
			textNrSeryjny.Text = CLicense.GetSerial();
			// The licence label is then set from CLicense.Success applied to the stored product
			// code and licence number.
			labelVersion.Text = "Aktualna wersja: " + COptions.GetVersion();
			// sprawdz wersje programu
			SetLicenseInfo(CLicense.Success(COptions.KodProduktu, COptions.NrLicencji));

			// odczytaj wartosci z tabeli
			LoadOptions();
			
			// Set only after LoadOptions, so filling the numbering items during load does not
			// regenerate the mask or the preview.
			isLoaded = true;
			Show();
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Dopasuj rozdzielczosc formatki
		/// </summary>
		private void SetResolution() {
			// On scaled screens the larger icon list is used; otherwise the designer list stays.
			if (COptions.AppScale > 1) {
				this.toolBarMain.ImageList = this.imageToolbar32;
			}
		}

		/// <summary>
		/// Odczyt opcji z tabeli
		/// </summary>
		private void LoadOptions() {
			// licencja
			textNrLicencji.Text = COptions.NrLicencji;
			// Values are pushed into items fetched by Name from each detail view.
			textKodProduktu.Text = COptions.KodProduktu;
			// ogolne
			detailDefault.Items["txtUsrKod"].Text = COptions.UsrKod;
			detailDefault.Items["txtUsrName"].Text = COptions.UsrName;
			// Any non-zero stored value checks the box.
			detailDefault.Items["chkTwrZero"].Value = (COptions.TwrZero == 0 ? false : true);
			detailDefault.Items["chkTwrKontrola"].Value = (COptions.TwrKontrola == 0 ? false : true);
			detailDefault.Items["chkTwrKontrolaCeny"].Value = (COptions.TwrKontrolaCeny == 0 ? false : true);
			detailDefault.Items["chkRabatUpdate"].Value = (COptions.RabatUpdate == 0 ? false : true);
			detailDefault.Items["chkRabatWartosc"].Value = (COptions.RabatWartosc == 0 ? false : true);
			detailDefault.Items["chkTwrCzyscIlosc"].Value = (COptions.TwrCzyscIlosc == 0 ? false : true);
			detailDefault.Items["chkZstXml"].Value = (COptions.ZstXml == 0 ? false : true);
			// Stored integers are used directly as combo indexes, so they must stay within each
			// combo's StringData range.
			CRenvaren.SetSelectedIndex(detailDefault.Items["cmbTwrSearch"], COptions.TwrSearch);
			CRenvaren.SetSelectedIndex(detailDefault.Items["cmbKntSearch"], COptions.KntSearch);
			// Only the exact value 1 checks this box, unlike the flags above where any non-zero
			// value does.
			detailDefault.Items["chkBarcodeScaner"].Value = (COptions.BarcodeScaner == 1);
            // drukarka
			detailPrinter.Items["chkPrintOn"].Value = (COptions.PrintOn == 0 ? false : true);
			CRenvaren.SetSelectedIndex(detailPrinter.Items["cmbPrintType"], COptions.PrintType);
			CRenvaren.SetSelectedIndex(detailPrinter.Items["cmbPrintPort"], COptions.PrintPort);
			CRenvaren.SetSelectedIndex(detailPrinter.Items["cmbPrintChar"], COptions.PrintChar);
			detailPrinter.Items["numPrintCopy"].Value = COptions.PrintCopy;
			detailPrinter.Items["chkPrintPage"].Value = CRenvaren.GetBoolFromInt(COptions.PrintPage);
			detailPrinter.Items["chkPrintFF"].Value = CRenvaren.GetBoolFromInt(COptions.PrintFF);
			detailPrinter.Items["chkPrintInit"].Value = CRenvaren.GetBoolFromInt(COptions.PrintInit);
			detailPrinter.Items["chkPrintOrgKop"].Value = CRenvaren.GetBoolFromInt(COptions.PrintOrgKop);
			detailPrinter.Items["chkPrintOrgOff"].Value = CRenvaren.GetBoolFromInt(COptions.PrintOrgOff);
			detailPrinter.Items["chkPrintTime"].Value = CRenvaren.GetBoolFromInt(COptions.PrintTime);
			CRenvaren.SetSelectedIndex(detailPrinter.Items["cmbPrintLayout"], COptions.PrintLayout);
			detailPrinter.Items["chkPrintTwoKP"].Value = CRenvaren.GetBoolFromInt(COptions.PrintTwoKP);
			// firma
			detailFirma.Items["txtFrmNazwa"].Text = COptions.FrmNazwa;
			detailFirma.Items["txtFrmAdres1"].Text = COptions.FrmAdres1;
			detailFirma.Items["txtFrmAdres2"].Text = COptions.FrmAdres2;
			detailFirma.Items["txtFrmNip"].Text = COptions.FrmNip;
			detailFirma.Items["txtFrmInfo1"].Text = COptions.FrmInfo1;
			detailFirma.Items["txtFrmInfo2"].Text = COptions.FrmInfo2;
			detailFirma.Items["txtFrmInfo3"].Text = COptions.FrmInfo3;
			// numeracja
			detailNumbers.Items["numFVMaska"].Value = COptions.MaskaFV;
			detailNumbers.Items["numFVNr"].Value = COptions.NrFV;
			detailNumbers.Items["numSPNr"].Value = COptions.NrSP;
			detailNumbers.Items["numWZNr"].Value = COptions.NrWZ;
			detailNumbers.Items["numZKNr"].Value = COptions.NrZK;
			detailNumbers.Items["numKPNr"].Value = COptions.NrKP;
			detailNumbers.Items["numKWNr"].Value = COptions.NrKW;
			// transmisja
			detailTransmisja.Items["txtFtpServer"].Text = COptions.FtpServer;
			detailTransmisja.Items["txtFtpUser"].Text = COptions.FtpUser;
			detailTransmisja.Items["txtFtpPassword"].Text = COptions.FtpPassword;
			detailTransmisja.Items["txtFtpFolder"].Text = COptions.FtpFolder;
			detailTransmisja.Items["numFtpPort"].Value = COptions.FtpPort;
			detailTransmisja.Items["txtMailTo"].Text = COptions.MailTo;
			detailTransmisja.Items["txtMailAdres"].Text = COptions.MailAdres;
			detailTransmisja.Items["txtMailSMTP"].Text = COptions.MailSMTP;
			detailTransmisja.Items["txtMailUser"].Text = COptions.MailUser;
			detailTransmisja.Items["txtMailPassword"].Text = COptions.MailPassword;
			CRenvaren.SetSelectedIndex(detailTransmisja.Items["comboSynReceive"], COptions.SynReceive);
			CRenvaren.SetSelectedIndex(detailTransmisja.Items["comboSynSend"], COptions.SynSend);
		}

		/// <summary>
		/// Zapisanie opcji
		/// </summary>
		private void SaveOptions() {
			// Reset on each call so a failure from an earlier attempt does not block this one.
			saveErrors = 0;
			try {
				// weryfikuj kod PH
				if (COptions.UsrKod != detailDefault.Items["txtUsrKod"].Text) 	{
					COptions.UsrKod = detailDefault.Items["txtUsrKod"].Text;
					CMessages.MessageOk("Zmiana Kodu PH wymaga utworzenia nowej bazy!");
					COperate.DBCreate(true);
				}

				// ogolne
				COptions.UsrName = detailDefault.Items["txtUsrName"].Text;
				// Checkbox state is turned back into the integer form that COptions stores.
				COptions.TwrZero = CRenvaren.GetIntFromBool(detailDefault.Items["chkTwrZero"]);
				COptions.TwrKontrola = CRenvaren.GetIntFromBool(detailDefault.Items["chkTwrKontrola"]);
				COptions.ZstXml = CRenvaren.GetIntFromBool(detailDefault.Items["chkZstXml"]);
				COptions.TwrKontrolaCeny = CRenvaren.GetIntFromBool(detailDefault.Items["chkTwrKontrolaCeny"]);
				COptions.TwrCzyscIlosc = CRenvaren.GetIntFromBool(detailDefault.Items["chkTwrCzyscIlosc"]);
				COptions.RabatUpdate = CRenvaren.GetIntFromBool(detailDefault.Items["chkRabatUpdate"]);
				COptions.RabatWartosc = CRenvaren.GetIntFromBool(detailDefault.Items["chkRabatWartosc"]);
				COptions.TwrSearch = CRenvaren.GetSelectedIndex(detailDefault.Items["cmbTwrSearch"]);
				COptions.KntSearch = CRenvaren.GetSelectedIndex(detailDefault.Items["cmbKntSearch"]);
				COptions.BarcodeScaner = CRenvaren.GetIntFromBool(detailDefault.Items["chkBarcodeScaner"]);
				// drukarka
				COptions.PrintOn = CRenvaren.GetIntFromBool(detailPrinter.Items["chkPrintOn"]);
				COptions.PrintType = CRenvaren.GetSelectedIndex(detailPrinter.Items["cmbPrintType"]);
				COptions.PrintPort = CRenvaren.GetSelectedIndex(detailPrinter.Items["cmbPrintPort"]);
				COptions.PrintChar = CRenvaren.GetSelectedIndex(detailPrinter.Items["cmbPrintChar"]);
				// Numeric items go through Convert.ToInt32, which can throw the format, cast or
				// overflow exceptions handled below.
				COptions.PrintCopy = Convert.ToInt32(detailPrinter.Items["numPrintCopy"].Value);
				COptions.PrintPage = CRenvaren.GetIntFromBool(detailPrinter.Items["chkPrintPage"]);
				COptions.PrintFF = CRenvaren.GetIntFromBool(detailPrinter.Items["chkPrintFF"]);
				COptions.PrintInit = CRenvaren.GetIntFromBool(detailPrinter.Items["chkPrintInit"]);
				COptions.PrintOrgKop = CRenvaren.GetIntFromBool(detailPrinter.Items["chkPrintOrgKop"]);
				COptions.PrintOrgOff = CRenvaren.GetIntFromBool(detailPrinter.Items["chkPrintOrgOff"]);
				COptions.PrintTime = CRenvaren.GetIntFromBool(detailPrinter.Items["chkPrintTime"]);
				COptions.PrintLayout = CRenvaren.GetSelectedIndex(detailPrinter.Items["cmbPrintLayout"]);
				COptions.PrintTwoKP = CRenvaren.GetIntFromBool(detailPrinter.Items["chkPrintTwoKP"]);
				// firma
				COptions.FrmNazwa = detailFirma.Items["txtFrmNazwa"].Text;
				COptions.FrmAdres1 = detailFirma.Items["txtFrmAdres1"].Text;
				COptions.FrmAdres2 = detailFirma.Items["txtFrmAdres2"].Text;
				COptions.FrmNip = detailFirma.Items["txtFrmNip"].Text;
				COptions.FrmInfo1 = detailFirma.Items["txtFrmInfo1"].Text;
				COptions.FrmInfo2 = detailFirma.Items["txtFrmInfo2"].Text;
				COptions.FrmInfo3 = detailFirma.Items["txtFrmInfo3"].Text;
				// numeracja
				COptions.MaskaFV = detailNumbers.Items["numFVMaska"].Text;
				COptions.NrFV = Convert.ToInt32(detailNumbers.Items["numFVNr"].Value);
				COptions.NrSP = Convert.ToInt32(detailNumbers.Items["numSPNr"].Value);
				COptions.NrWZ = Convert.ToInt32(detailNumbers.Items["numWZNr"].Value);
				COptions.NrZK = Convert.ToInt32(detailNumbers.Items["numZKNr"].Value);
				COptions.NrKP = Convert.ToInt32(detailNumbers.Items["numKPNr"].Value);
				COptions.NrKW = Convert.ToInt32(detailNumbers.Items["numKWNr"].Value);
				// transmisja
				COptions.FtpServer = detailTransmisja.Items["txtFtpServer"].Text;
				COptions.FtpUser = detailTransmisja.Items["txtFtpUser"].Text;
				COptions.FtpPassword = detailTransmisja.Items["txtFtpPassword"].Text;
				COptions.FtpFolder = detailTransmisja.Items["txtFtpFolder"].Text;
				COptions.FtpPort = Convert.ToInt32(detailTransmisja.Items["numFtpPort"].Value);
				COptions.MailTo = detailTransmisja.Items["txtMailTo"].Text;
				COptions.MailAdres = detailTransmisja.Items["txtMailAdres"].Text;
				COptions.MailSMTP = detailTransmisja.Items["txtMailSMTP"].Text;
				COptions.MailUser = detailTransmisja.Items["txtMailUser"].Text;
				COptions.MailPassword = detailTransmisja.Items["txtMailPassword"].Text;
				COptions.SynReceive = CRenvaren.GetSelectedIndex(detailTransmisja.Items["comboSynReceive"]);
				COptions.SynSend = CRenvaren.GetSelectedIndex(detailTransmisja.Items["comboSynSend"]);
				// zapisz te wszystkie opcje w tabeli
				COptions.Save();
			}catch(Exception ex){
				// Conversion failures get a single message asking the user to correct a value; any
				// other exception shows its own message.
				CMessages.MessageError(ex is FormatException || ex is InvalidCastException || ex is OverflowException ? "Wpisana została niepoprawna wartość! Popraw i ponów próbę." : ex.Message);
				// Reloads COptions so values copied before the failure are discarded, while the
				// controls keep what the user typed.
				COptions.Load();
				saveErrors++;
			}
		}
		
		/// <summary>
		/// Obsluga toolbara
		/// </summary>
		private void toolBarMain_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e) {
			// Position of the clicked button; the separator at 3 falls through to the default
			// case.
			switch(toolBarMain.Buttons.IndexOf(e.Button)) {
				// The form closes only after an error-free save, so the user can correct a bad
				// value.
				case 0:	// Zapisz i zamknij
					SaveOptions();
					if (saveErrors == 0)
						this.Close();
					break;
				case 1:	// Cancel
					this.Close();
					break;
				case 2:	// Zapisz
					// The Save button asks for confirmation first and keeps the form open.
					if (CMessages.MessageSave() == DialogResult.Yes) {
						SaveOptions();
						if (saveErrors == 0) {
							if (MsgConditions != "")
								CMessages.MessageOk(MsgConditions + "\nPozostałe opcje zostały zapisane poprawnie!");
							else 
								CMessages.MessageSaved();
							MsgConditions = "";
						}
					}
					break;
				// The wait cursor is not reset here.
				case 4:	// Help
					Cursor.Current = Cursors.WaitCursor;
					CForms.ShowHelp();
					break;
				default:
					break;
			}
		}
		#endregion
		
		#region Licencja
		/// <summary>
		/// Ustaw informacje o wersji
		/// </summary>
		private void SetLicenseInfo(int ver) {
			// CLicense.Success result: 1 standard, 2 professional; any other value, including 0,
			// is shown as the unregistered trial.
			string s = "";
			switch (ver){
				case 1:
					s = "Produkt zarejestrowany.\nWersja standardowa.";
					break;
				case 2:
					s = "Produkt zarejestrowany.\nWersja profesjonalna.";
					break;
				default:
					s = "Produkt niezarejestrowany.\nWersja 60 dniowa.";
					break;
			}
			labelLicense.Text = s;
		}

		/// <summary>
		/// Rejestracja
		/// </summary>
		private void buttonLicense_Click(object sender, EventArgs e) {
			if (CMessages.MessageYesNo("Rejestrować oprogramowanie?") == DialogResult.Yes) {
				// Checks the typed code and number, not the stored ones; they are stored and saved
				// only when the result is positive.
				int ver = CLicense.Success(textKodProduktu.Text, textNrLicencji.Text);
				if (ver > 0) {
					COptions.NrLicencji = textNrLicencji.Text;
					COptions.KodProduktu = textKodProduktu.Text;
					COptions.SaveLicense();
					SetLicenseInfo(ver);
					CMessages.MessageOk("Produkt zarejestrowany!");
				}else
					CMessages.MessageOk("Niepoprawny kod produktu!");
			}
		}
		#endregion

		#region Naprawa danych
		/// <summary>
		/// Naprawa wybranej opcji
		/// </summary>
		private void buttonRepair_Click(object sender, EventArgs e) {
			// -1 means nothing is selected.
			if (comboRepair.SelectedIndex >= 0) {
				switch(comboRepair.SelectedIndex) {
					case 0:
						if (CMessages.MessageYesNo("Defragmentować bazę danych?") == DialogResult.Yes) {
							// DBCompact reports failure by returning false rather than throwing.
							if (!CBase.DBCompact(COptions.CompactPath))
								CMessages.MessageOk("Błąd poczas defragmentowania bazy.");
							else
								CMessages.MessageOk("Defragmentowanie zakończone.");
						}
						break;
					case 1:
						if (CMessages.MessageYesNo("Usunąć wystawione dokumenty \nsprzedażowe i kasowe?") == DialogResult.Yes) {
							// Six separate statements empty the document, correction and cash
							// tables; the signature and element tables are cleared before
							// dok_Dokumenty, and kre_KorElementy before kor_Korekty.
							CBase.ExecuteSql(@"DELETE FROM dop_DokPodpisy");
							CBase.ExecuteSql(@"DELETE FROM doe_DokElementy");
							CBase.ExecuteSql(@"DELETE FROM dok_Dokumenty");
							CBase.ExecuteSql(@"DELETE FROM kre_KorElementy");
							CBase.ExecuteSql(@"DELETE FROM kor_Korekty");
							CBase.ExecuteSql(@"DELETE FROM kas_Kasa");
							CMessages.MessageOk("Usuwanie dokumentów zakończone.");
						}
						break;
					// Rebuild path: SaveOptions first stores what is on screen, then
					// DBCreate(false) runs.
					case 2:
						// najpierw odczytaj i zapisz wartosci
						SaveOptions();
						COperate.DBCreate(false);
						break;
					default:
						break;
				}
			}else
				CMessages.MessageOk("Wybierz czynność z listy wyboru!");
		}
		#endregion

		#region Update
		/// <summary>
		/// Aktualizacja oprogramowania
		/// </summary>
		private void buttonUpdate_Click(object sender, EventArgs e) {
			// Connects only when no connection is found, then checks again before downloading
			// anything.
			if (CMessages.MessageYesNo("Sprawdzić, czy jest dostępna nowa wersja programu?") == DialogResult.Yes) {
				if (!CInternet.CheckConnection()) {
					this.ConnectToInternet();
				}

				// Second check after ConnectToInternet's fixed wait; if it still fails, the user
				// is told and nothing is updated.
				if (CInternet.CheckConnection()) {
					CUpdate update = new CUpdate(this, this.progressUpdate);
					update.CheckVersion();
				} else
					CMessages.MessageOk("Brak połączenia z internetem! Akcja przerwana.");
				// The existence of the manager, not whether this click connected, decides the
				// disconnect.
				if (this.connectionManager != null)
					this.DisconnectInternet();
			}
		}
		#endregion

		#region Drukarka
		/// <summary>
		/// Test drukarki w trtybie tekstowym
		/// </summary>
		private void PrintTestText() {
			if (CMessages.MessageYesNo("Czy testować drukarkę w trybie tekstowym?") == DialogResult.Yes) {
				// ShutDown runs in finally whether or not Test1 throws.
				CPrint Printer = null;
				try {
					// Built from the saved print type in COptions, not the combo's current unsaved
					// selection.
					Printer = new CPrint(COptions.PrintType);
					Printer.Test1();
				}catch{
					CMessages.MessageError("Błąd podczas drukowania!");
				} finally {
					if (Printer != null)
						Printer.ShutDown();
					Printer = null;
				}
			}
		}

		/// <summary>
		/// Test drukarki w trybie graficznym
		/// </summary>
		private void PrintTestGfx() {
			if (CMessages.MessageYesNo("Czy testować drukarkę w trybie graficznym?") == DialogResult.Yes) {
				// The graphic test uses the PrinterCE library directly and ignores the text-mode
				// printer settings.
				PrinterCE Printer = null;
				try {
					Printer = new PrinterCE("PRINTERCE-LICENSE-KEY");
					Printer.SelectPrinter(true);
					Printer.DrawText("Wydruk testowy dla trybu graficznego.");
					Printer.EndDoc();
				} catch (PrinterCEException) {
					if (Printer != null)
						Printer.ShutDown();
					Printer = null;
					CMessages.MessageError("Błąd podczas drukowania!");
				} finally {
					if (Printer != null)
						Printer.ShutDown();
					Printer = null;
				}
			}
		}

		/// <summary>
		/// Obsluga kliknieccia w linki
		/// </summary>
		private void detailPrinter_ItemClick(object sender, Renvaren.Controls.DetailView.ItemEventArgs e) {
			// Dispatches on the clicked item's Name; clicks on other items are ignored.
			switch(e.item.Name) {
				case "lnkPrintTestTxt":
					PrintTestText();
					break;
				case "lnkPrintTestGfx":
					PrintTestGfx();
					break;
			}
		}
		#endregion

		#region FTP
		/// <summary>
		/// Testowanie połączenia z serwerem FTP
		/// </summary>
		private void CheckFtpConnection() {
			// Tests the values currently typed in the transmission tab, not the saved ones.
			Cursor.Current = Cursors.WaitCursor;
			try {
				string srv = detailTransmisja.Items["txtFtpServer"].Text;
				string usr = detailTransmisja.Items["txtFtpUser"].Text;
				string pwd = detailTransmisja.Items["txtFtpPassword"].Text;
				// int.Parse on the port text; a parse error is caught below and reported with the
				// full exception text.
				int port = int.Parse(detailTransmisja.Items["numFtpPort"].Text);
				// testuj
				bool result = CFtp.Test(srv, usr, pwd, port);
				if (result)
					CMessages.MessageOk("Test połączenia z FTP zakończony pomyślnie.");
				else
					CMessages.MessageOk("Brak połączenia z FTP");
			} catch (Exception ex) {
				CMessages.MessageError("Błąd połaczenia z FTP: " + ex.ToString());
			} finally {
				Cursor.Current = Cursors.Default;
			}
		}
		#endregion

		#region Numeracja
		/// <summary>
		/// Opuszczenie kontrolki w zakladce numeracja
		/// </summary>
		private void detailNumbers_ItemChanged(object sender, Renvaren.Controls.DetailView.ItemEventArgs e) {
			// Only the five slot pickers trigger mask generation, but the view is refreshed after
			// every change.
			switch(e.item.Name) {
				case "numNRSel1":
					GenerateMaska(detailNumbers.Items["numNRMaska1"], detailNumbers.Items[e.item.Name]);
					break;
				case "numNRSel2":
					GenerateMaska(detailNumbers.Items["numNRMaska2"], detailNumbers.Items[e.item.Name]);
					break;
				case "numNRSel3":
					GenerateMaska(detailNumbers.Items["numNRMaska3"], detailNumbers.Items[e.item.Name]);
					break;
				case "numNRSel4":
					GenerateMaska(detailNumbers.Items["numNRMaska4"], detailNumbers.Items[e.item.Name]);
					break;
				case "numNRSel5":
					GenerateMaska(detailNumbers.Items["numNRMaska5"], detailNumbers.Items[e.item.Name]);
					break;
			}
			detailNumbers.Refresh();
		}

		/// <summary>
		/// Odczyt maski ze wskazanego miejsca
		/// </summary>
		private string GetMaska(int idx) {
			// Indexes follow the picker StringData order (1 number, 2 four-digit year, 3 two-digit
			// year, 4 month, 5 day); 0 and any other value give an empty token.
			string s = "";
			switch (idx) {
				case 1:	// NUMER
					s = "NN";
					break;
				case 2:	// ROK RRRR
					s = "RRRR";
					break;
				case 3:	// ROK RR
					s = "RR";
					break;
				case 4:	// MIESIĄC MM
					s = "MM";
					break;
				case 5:	// DZIEŃ DD
					s = "DD";
					break;
				default:
					break;
			}
			return s;
		}

		/// <summary>
		/// Generuj pojedyńczą maskę
		/// </summary>
		private void GenerateMaska(Item comboMaska, Item comboSel) {
			// Index 0 is the placeholder entry, so nothing changes until a real token is chosen.
			if (CRenvaren.GetSelectedIndex(comboSel)> 0) {
				// The token replaces the slot's text instead of being appended to it.
				comboMaska.Text = GetMaska(CRenvaren.GetSelectedIndex(comboSel));
				GenerateMaska();
				// Resets the picker to the placeholder so it works as a one-shot insert and the
				// same token can be chosen again.
				CRenvaren.SetSelectedIndex(comboSel, 0);
			}
		}

		/// <summary>
		/// Generowanie maski zastępczej numeracji
		/// </summary>
		private void GenerateMaska() {
			// Does nothing before LoadForm completes.
			if (isLoaded) {
				StringBuilder newMaska = new StringBuilder(); 
				// Empty slots are skipped, so no doubled separators appear; for example slots
				// "NN", "" and "RRRR" with "/" give "NN/RRRR/".
				if (detailNumbers.Items["numNRMaska1"].Text.Length > 0) {
					newMaska.Append(detailNumbers.Items["numNRMaska1"].Text); 
					newMaska.Append(detailNumbers.Items["numNRMaska"].Text);
				}
				if (detailNumbers.Items["numNRMaska2"].Text.Length > 0) {
					newMaska.Append(detailNumbers.Items["numNRMaska2"].Text); 
					newMaska.Append(detailNumbers.Items["numNRMaska"].Text);
				}
				if (detailNumbers.Items["numNRMaska3"].Text.Length > 0) {
					newMaska.Append(detailNumbers.Items["numNRMaska3"].Text); 
					newMaska.Append(detailNumbers.Items["numNRMaska"].Text);
				}
				if (detailNumbers.Items["numNRMaska4"].Text.Length > 0) {
					newMaska.Append(detailNumbers.Items["numNRMaska4"].Text); 
					newMaska.Append(detailNumbers.Items["numNRMaska"].Text);
				}
				if (detailNumbers.Items["numNRMaska5"].Text.Length > 0) {
					newMaska.Append(detailNumbers.Items["numNRMaska5"].Text); 
					newMaska.Append(detailNumbers.Items["numNRMaska"].Text);
				}
				// Both separator characters are trimmed from both ends, turning "NN/RRRR/" into
				// "NN/RRRR".
				char[] delimiter = new char[] {'/', '\\'}; 
				// Overwrites any mask typed by hand into numFVMaska.
				detailNumbers.Items["numFVMaska"].Text = newMaska.ToString().Trim(delimiter);
				detailNumbers.Items["numNRSample"].Text = this.GenerateSample();
			}
		}

		/// <summary>
		/// Generuj przyklad numeracji
		/// </summary>
		private string GenerateSample() {
			// Tokens are replaced literally in the mask text, so the same letters inside user text
			// are replaced too.
			StringBuilder sample = new StringBuilder(detailNumbers.Items["numFVMaska"].Text);
			sample.Replace("NN", "1");
			// RRRR is replaced before RR; in the other order "RRRR" would become two two-digit
			// years.
			sample.Replace("RRRR",String.Format("{0:0000}", DateTime.Today.Year));
			// Year % 100 with the 00 format keeps two digits, so a year ending in 05 shows as
			// "05".
			sample.Replace("RR",String.Format("{0:00}", DateTime.Today.Year % 100));
			sample.Replace("MM",String.Format("{0:00}", DateTime.Today.Month));
			sample.Replace("DD",String.Format("{0:00}", DateTime.Today.Day));
			return sample.ToString();
		}
		#endregion

		/// <summary>
		/// Wired to Closing in InitializeComponent; it leaves e.Cancel untouched, so closing always
		/// proceeds.
		/// </summary>
		private void FOptions_Closing(object sender, System.ComponentModel.CancelEventArgs e) {

		}

		/// <summary>
		/// Creates the connection manager once, connects with default settings, then blocks the
		/// calling UI thread for three seconds so the caller's next connection check has a chance
		/// to succeed.
		/// </summary>
		private void ConnectToInternet() 
		{
				// Create ConnectionManager object
				if (this.connectionManager == null)
					this.connectionManager = new ConnectionManager();
			
			
				// Connect using the default connection properties
				this.connectionManager.Connect();
			
				// Wait 
				Thread.Sleep(3000);
		}
	
		/// <summary>
		/// Called only when connectionManager is non-null.
		/// </summary>
		private void DisconnectInternet() 
		{
				// Only requests the disconnect; the manager is kept for the next ConnectToInternet
				// call.
				this.connectionManager.RequestDisconnect();
		
		}
	}
}
