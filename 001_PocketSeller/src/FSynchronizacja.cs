/*
 * Downloads a zipped XML package for the current user, unpacks it and rebuilds a fixed set of
 * local SQL Server Compact tables from it. In the other direction it gathers unsent documents,
 * their lines, unsent cash documents and locally created customers into a timestamped XML file,
 * zips it and delivers it by FTP or e-mail. Receive and Send run on the UI thread and report every
 * step through the AddProgress helpers, which add a status row to the list and call
 * Application.DoEvents so the screen repaints during long work. COptions supplies the transport
 * choice, paths and credentials, and CBase supplies the shared database connection. LoadForm must
 * be called to show the form, and each button asks the user to confirm before a run starts.
 */
using System;
using System.IO;
using System.Data;
using System.Data.SqlServerCe;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Renvaren.Controls.OutlookControls;
using Renvaren.Controls.AdvancedList;
using Renvaren.Controls.CommonControls;
using System.Reflection;
using Renvaren.IO.Zip;

namespace Pocket_Seller {
    /// <summary>
    /// Form that drives both sync directions. Between runs it keeps no state of its own except the
    /// connection manager, which is created on demand.
    /// </summary>
    public class FSynchronizacja : System.Windows.Forms.Form {
        /// <summary>
        /// Designer container. Dispose releases it, which frees the image lists and other
        /// components registered with it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolBar toolBarMain;
        private System.Windows.Forms.ToolBarButton toolCancel;
        private System.Windows.Forms.ImageList imageToolbar;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label labelSynchro;
        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.ImageList imageList;
        private Renvaren.Controls.OutlookControls.ImageButton buttonReceive;
        private Renvaren.Controls.OutlookControls.ImageButton buttonSend;
        private System.Windows.Forms.ImageList imageToolbar32;
        /// <summary>
        /// Progress log. Each row comes from rowTemplate1: column 0 is an image index (0 started, 1
        /// success, 2 error) into imageList, and column 1 is the message text.
        /// </summary>
        private Renvaren.Controls.AdvancedList.AdvancedList advMain;
        private Renvaren.Controls.AdvancedList.RowTemplate rowTemplate1;
        private Renvaren.Controls.AdvancedList.ImageCell imageCell1;
        private Renvaren.Controls.AdvancedList.TextCell textCell1;
        /// <summary>
        /// Null until ConnectToInternet runs. Later connect attempts reuse it.
        /// </summary>
        private OpenNETCF.Net.ConnectionManager connectionManager;

        /// <summary>
        /// Releases only the designer container. The progress list is disposed separately in the
        /// Closing handler.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            if( disposing && components != null )
                components.Dispose();
            base.Dispose( disposing );
        }

        /// <summary>
        /// Lays out the toolbar, a top panel with the two buttons and the progress bar, and the
        /// list that fills the rest. The list is added to Controls first and the toolbar last, so
        /// docking takes the toolbar, then the panel, and gives whatever space remains to the list.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FSynchronizacja));
            
            this.rowTemplate1 = new Renvaren.Controls.AdvancedList.RowTemplate();
            this.imageCell1 = new Renvaren.Controls.AdvancedList.ImageCell();
            this.imageList = new System.Windows.Forms.ImageList();
            this.textCell1 = new Renvaren.Controls.AdvancedList.TextCell();
            this.toolBarMain = new System.Windows.Forms.ToolBar();
            this.toolCancel = new System.Windows.Forms.ToolBarButton();
            this.imageToolbar = new System.Windows.Forms.ImageList();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.labelSynchro = new System.Windows.Forms.Label();
            this.panelMain = new System.Windows.Forms.Panel();
            this.buttonReceive = new Renvaren.Controls.OutlookControls.ImageButton();
            this.buttonSend = new Renvaren.Controls.OutlookControls.ImageButton();
            this.imageToolbar32 = new System.Windows.Forms.ImageList();
            this.advMain = new Renvaren.Controls.AdvancedList.AdvancedList();
            this.panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonReceive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonSend)).BeginInit();
            this.SuspendLayout();
            // 
            // rowTemplate1
            // 
            this.rowTemplate1.CellTemplates.Add(this.imageCell1);
            this.rowTemplate1.CellTemplates.Add(this.textCell1);
            this.rowTemplate1.Name = "rowTemplate1";
            // 
            // imageCell1
            // 
            this.imageCell1.AutoResize = true;
            this.imageCell1.AutoTransparent = true;
            this.imageCell1.DesignName = "imageCell1";
            this.imageCell1.ImageList = this.imageList;
            this.imageCell1.Location = new System.Drawing.Point(0, 0);
            this.imageCell1.Name = "cell_Status";
            this.imageCell1.Size = new System.Drawing.Size(16, 16);
            this.imageCell1.TransparentColor = System.Drawing.Color.Black;
            // 
            // imageList
            // 
            this.imageList.Images.Clear();
            this.imageList.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource"))));
            this.imageList.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource1"))));
            this.imageList.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource2"))));
            // 
            // textCell1
            // 
            this.textCell1.DesignName = "textCell1";
            this.textCell1.Location = new System.Drawing.Point(16, 0);
            this.textCell1.Name = "cell_Opis";
            this.textCell1.Size = new System.Drawing.Size(-1, 16);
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
            // imageToolbar
            // 
            this.imageToolbar.Images.Clear();
            this.imageToolbar.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource3"))));
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(47, 28);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(190, 20);
            // 
            // labelSynchro
            // 
            this.labelSynchro.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.labelSynchro.Location = new System.Drawing.Point(3, 31);
            this.labelSynchro.Name = "labelSynchro";
            this.labelSynchro.Size = new System.Drawing.Size(42, 14);
            this.labelSynchro.Text = "Postęp:";
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.buttonReceive);
            this.panelMain.Controls.Add(this.buttonSend);
            this.panelMain.Controls.Add(this.progressBar);
            this.panelMain.Controls.Add(this.labelSynchro);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelMain.Location = new System.Drawing.Point(0, 24);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(240, 53);
            // 
            // buttonReceive
            // 
            this.buttonReceive.BorderEnabled = true;
            this.buttonReceive.ButtonStyle = Renvaren.Controls.OutlookControls.ImageButton.ButtonType.LightBlueVertical;
            this.buttonReceive.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.buttonReceive.Location = new System.Drawing.Point(187, 5);
            this.buttonReceive.Name = "buttonReceive";
            this.buttonReceive.Size = new System.Drawing.Size(50, 20);
            this.buttonReceive.TabIndex = 21;
            this.buttonReceive.TextDefault = "Pobierz";
            this.buttonReceive.VistaButtonInflate = new System.Drawing.Size(-1, -1);
            this.buttonReceive.Click += new System.EventHandler(this.buttonReceive_Click);
            // 
            // buttonSend
            // 
            this.buttonSend.BorderEnabled = true;
            this.buttonSend.ButtonStyle = Renvaren.Controls.OutlookControls.ImageButton.ButtonType.LightBlueVertical;
            this.buttonSend.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.buttonSend.Location = new System.Drawing.Point(131, 5);
            this.buttonSend.Name = "buttonSend";
            this.buttonSend.Size = new System.Drawing.Size(50, 20);
            this.buttonSend.TabIndex = 20;
            this.buttonSend.TextDefault = "Wyślij";
            this.buttonSend.VistaButtonInflate = new System.Drawing.Size(-1, -1);
            this.buttonSend.Click += new System.EventHandler(this.buttonSend_Click);
            // 
            // imageToolbar32
            // 
            this.imageToolbar32.ImageSize = new System.Drawing.Size(32, 32);
            this.imageToolbar32.Images.Clear();
            this.imageToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource4"))));
            // 
            // advMain
            // 
            this.advMain.BackColor = System.Drawing.SystemColors.Window;
            
            this.advMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            
            this.advMain.DataRows.Clear();
            this.advMain.Dock = System.Windows.Forms.DockStyle.Fill;
            
            this.advMain.GridLines = false;
            this.advMain.Location = new System.Drawing.Point(0, 77);
            this.advMain.Name = "advMain";
            this.advMain.SelectionMode = Renvaren.Controls.AdvancedList.SelectionMode.One;
            
            this.advMain.Size = new System.Drawing.Size(240, 191);
            this.advMain.TabIndex = 10;
            this.advMain.Templates.Add(this.rowTemplate1);
            
            this.advMain.ToolTipAllCell = false;
            
            this.advMain.TouchScrolling = true;
            // 
            // FSynchronizacja
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.advMain);
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.toolBarMain);
            this.KeyPreview = true;
            this.Name = "FSynchronizacja";
            this.Text = "Ładowanie...";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FSynchronizacja_Closing);
            this.panelMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.buttonReceive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonSend)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Only builds the controls. The form stays hidden until LoadForm calls Show.
        /// </summary>
        public FSynchronizacja() {
            InitializeComponent();
        }

        #region ----- Loading form -----
        /// <summary>
        /// Replaces the designer's loading title, swaps the toolbar icons for the screen scale,
        /// clears rows left from an earlier run and shows the form modelessly, so the call returns
        /// at once.
        /// </summary>
        public void LoadForm(){
            Cursor.Current = Cursors.WaitCursor;
            SetResolution();
            this.Text = "Synchronizacja";
            advMain.DataRows.Clear();
            this.Show();
            Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// The index argument is ignored, so this behaves exactly like the parameterless overload.
        /// </summary>
        public void LoadForm(int idx) {
            LoadForm();
        }
        private void SetResolution(){
            // When the scale is above 1, the 32×32 icon list is used. Otherwise the designer's
            // imageToolbar stays in place.
            if(COptions.AppScale > 1){              //64 resolution 
                this.toolBarMain.ImageList = imageToolbar32;
            }
        }
        #endregion
        #region ----- Synchronizacja -----
        /// <summary>
        /// Returns false at the first fatal step: no connection, no package, an unzip memory error
        /// or an unreadable XML file. Each of these paths first resets the cursor and shows its own
        /// message. Errors in single records or in the balance update are only logged and still end
        /// with true. Any unzip exception other than out-of-memory is not caught here and leaves
        /// the method.
        /// </summary>
        public bool Receive(){
            Cursor.Current = Cursors.WaitCursor;
            advMain.DataRows.Clear();
            AddProgressSuccess("Pobieranie danych rozpoczęte...", 0);
            AddProgressSuccess();
            bool res = true;
            
            // Both names come from the user code. For example, UsrKod "A1" gives AppPath +
            // "\A1.XML" and AppPath + "\A1.ZIP". The XML is expected at that path once the zip has
            // been unpacked.
            string fileName = COptions.AppPath + string.Format("\\{0}.XML", COptions.UsrKod);
            string fileZip = COptions.AppPath + string.Format("\\{0}.ZIP", COptions.UsrKod);

            // pobieranie z sewera ftp.
            // --------------------
            char[] fc;
            // A value of 1 fetches the zip from FTP first. With any other value no download
            // happens, and the zip must already be in AppPath for the check below to pass.
            if(COptions.SynReceive == 1){
                AddProgressSuccess("Pobieranie z serwera ftp...", 0);
                // Used to strip leading and trailing slashes from the configured folder. For
                // example, "/in/" becomes "in".
                fc = new char[2] { '/', '\\' };
                // sprawdzenie polaczenia
                if(!CInternet.CheckConnection()){
                    ConnectToInternet();
                }
                // The connection is checked again because ConnectToInternet only waits a fixed
                // time and reports nothing back.
                if(CInternet.CheckConnection()){
                    Xceed.Ftp.Licenser.LicenseKey = "YOUR-XCEED-FTP-LICENSE-KEY";
                    try{
                        // Lists the remote folder filtered to UsrKod + ".OK" on FtpPort. The zip
                        // is downloaded only when this marker file exists, so a package whose
                        // marker has not arrived yet is not fetched.
                        Xceed.Ftp.QuickFtpItem[] items = Xceed.Ftp.QuickFtp.GetFtpContents(COptions.FtpServer, COptions.FtpPort, COptions.FtpUser, COptions.FtpPassword, COptions.FtpFolder, false, new string[] { COptions.UsrKod + ".OK" });
                        if(items.Length > 0){
                            // Downloads the zip into AppPath while OnByteProgression drives the
                            // progress bar. The remote path is the trimmed folder plus the zip
                            // name; for example, "/in/" and "A1" give "in\A1.ZIP".
                            Xceed.Ftp.QuickFtp.Receive(COptions.FtpServer, COptions.FtpPort, COptions.FtpUser, COptions.FtpPassword, COptions.AppPath + "\\", true, false, false, new Xceed.Ftp.QuickFtp.ByteProgressionCallback(OnByteProgression), null, null, COptions.FtpFolder.Trim(fc) + "\\" + COptions.UsrKod + ".ZIP");
                        }else{
                            AddProgressError("Brak pliku z danymi!", 100);
                            Cursor.Current = Cursors.Default;
                            CMessages.MessageOk("Brak pliku z danymi");
                            return false;
                        }
                    }catch{
                        AddProgressError("Błąd połączenia z sewerem ftp!", 100);
                        Cursor.Current = Cursors.Default;
                        CMessages.MessageOk("Błąd połączenia z sewerem ftp!");
                        return false;
                    }
                }else{
                    AddProgressError("Brak połączenia z internetem!", 100);
                    Cursor.Current = Cursors.Default;
                    CMessages.MessageOk("Brak połączenia z internetem!");
                    return false;
                }
            }
            // sprawdzenie plikow
            // -------------------
            if(!File.Exists(fileZip)){
                AddProgressError("Brak pliku do przetworzenia!", 0);
                CMessages.MessageOk("Brak pliku do przetworzenia! Prześlij jeszcze raz dane lub sprawdź ustawienia.");
                Cursor.Current = Cursors.Default;
                return false;
            }
            AddProgressSuccess();
            // pobieranie pliku ZIP
            // --------------------
            try{
                AddProgressStart("Rozpakowywanie pliku...", 0);
                
                // Unpacks into the directory of the running executable, not necessarily AppPath,
                // and updates the progress bar through ZipProgressDelegate.
                CZip.QuickUnZip(fileZip, GetCurrentDirectory(), new Renvaren.IO.Zip.ProgressDelegate(ZipProgressDelegate));
                
                AddProgressSuccess();
            }catch(OutOfMemoryException){
                AddProgressError("Brak pamięci podczas rozpakowywania danych.", 5);
                CMessages.MessageError("Brak pamięci podczas rozpakowywania danych.");
                Cursor.Current = Cursors.Default;
                return false;
            }
            // ReadXml infers the tables from the file. Each block below checks for its own table
            // by name.
            DataSet dataSet1 = new DataSet("Baza");
            
            // wgrywanie w pliku xml
            // --------------------
            try{
                AddProgressStart("Wgrywanie danych...", 5);
                dataSet1.ReadXml(fileName); 
                AddProgressSuccess();
            }catch(OutOfMemoryException){
                AddProgressError("Brak pamięci do wgrania danych.", 5);
                CMessages.MessageError("Brak pamięci do wgrania danych.");
                Cursor.Current = Cursors.Default;
                return false;
            }catch{
                AddProgressError("Błąd podczas wgrywania danych.", 5);
                CMessages.MessageError("Błąd podczas wgrywania danych.");
                Cursor.Current = Cursors.Default;
                return false;
            }
            
             #region  --- ZAŁADOWANIE TOWARÓW ---
            // Every table block follows the same pattern. The local table is emptied. If the XML
            // has a table of that name, the local table is opened TableDirect as an updatable
            // result set, and one record is reused for all rows, with every field overwritten by
            // position before each Insert. A row that fails to convert or insert is logged and
            // skipped, and the loop continues. If the XML lacks the table, the local table stays
            // empty and the step is marked as an error.
            AddProgressStart("Pobieranie towarów...", 10);
            string tableName = "twr_Towary";
            CBase.TruncateTable(tableName);
            if(dataSet1.Tables.Contains(tableName)){
                SqlCeCommand cmd = new SqlCeCommand(tableName, CBase.cnn);
                cmd.CommandType = CommandType.TableDirect;
                SqlCeResultSet result = cmd.ExecuteResultSet(ResultSetOptions.Updatable);
                SqlCeUpdatableRecord rec = result.CreateRecord();
                CBase.TruncateTable(tableName);
                
                foreach(System.Data.DataRow row in dataSet1.Tables[tableName].Rows){
                    try{
                        // Fields are set by ordinal, so the order here must match the column order
                        // of the local table. Every imported product gets -1 in column 0.
                        rec.SetInt32(0,-1);
                        rec.SetString(1, row["twr_Id"].ToString());
                        rec.SetString(2, row["twr_Kod"].ToString());
                        rec.SetString(3, row["twr_Nazwa"].ToString());
                        rec.SetString(4, row["twr_Jdm"].ToString());
                        rec.SetString(5, row["twr_Grupa"].ToString());
                        // The value goes through a string. Text that is not a whole number, such
                        // as "23.5" or an empty value, throws and the product is skipped.
                        rec.SetInt32(6, Convert.ToInt32(row["twr_Vat"].ToString()));
                        rec.SetString(7, row["twr_Pkwiu"].ToString());
                        rec.SetString(8, row["twr_Ean"].ToString());
                        rec.SetDecimal(9, CTools.GetDecimal(row["twr_Kgo"].ToString()));
                        rec.SetString(10, row["twr_Uwagi"].ToString());
                        // Converted straight from the cell object. A missing element gives DBNull,
                        // which throws and skips the row.
                        rec.SetInt32(11, Convert.ToInt32(row["twr_Typ"]));
                        result.Insert(rec);
                    }catch{
                        // The message takes the value by position 2 in the XML row, so it depends
                        // on the element order in the file rather than on a named column.
                        AddProgressError("Pominięty towar: " + row[2].ToString(), 10);
                    }
                }
                // The command and result set are released before the next table is opened on the
                // shared connection.
                cmd.Dispose();
                result.Close();
                result.Dispose();
                AddProgressSuccess();
            }else{
                AddProgressError();
            }
            #endregion
            
            #region --- ZAŁADOWANIE CEN TOWARÓW ---
            // Each row holds six price levels for one product within one price list.
            AddProgressStart("Pobieranie cen towarów...", 20);
            tableName = "twc_TwrCeny";
            CBase.TruncateTable(tableName);
            if(dataSet1.Tables.Contains(tableName)){
                SqlCeCommand cmd = new SqlCeCommand(tableName, CBase.cnn);
                cmd.CommandType = CommandType.TableDirect;
                SqlCeResultSet result = cmd.ExecuteResultSet(ResultSetOptions.Updatable);
                SqlCeUpdatableRecord rec = result.CreateRecord();
                CBase.TruncateTable(tableName);
                foreach(System.Data.DataRow row in dataSet1.Tables[tableName].Rows){
                    try{
                        rec.SetString(0, row["twc_TwrId"].ToString());
                        rec.SetString(1, row["twc_CnyId"].ToString());
                        rec.SetDecimal(2, CTools.GetDecimal(row["twc_Cena1"].ToString()));
                        rec.SetDecimal(3, CTools.GetDecimal(row["twc_Cena2"].ToString()));
                        rec.SetDecimal(4, CTools.GetDecimal(row["twc_Cena3"].ToString()));
                        rec.SetDecimal(5, CTools.GetDecimal(row["twc_Cena4"].ToString()));
                        rec.SetDecimal(6, CTools.GetDecimal(row["twc_Cena5"].ToString()));
                        rec.SetDecimal(7, CTools.GetDecimal(row["twc_Cena6"].ToString()));
                        result.Insert(rec);
                    }catch{
                        AddProgressError("Pominięta cena: " + row[1].ToString(), 20);
                    }
                }
                cmd.Dispose();
                result.Close();
                result.Dispose();
                AddProgressSuccess();
            }else{
                AddProgressError();
            }
            #endregion

            #region --- ZAŁADOWANIE STANÓW MAGAZYNOWYCH ---
            // One stock quantity per product and warehouse pair.
            AddProgressStart("Pobieranie stanów magazynowych...", 30);
            tableName = "stn_Stany";
            CBase.TruncateTable(tableName);
            if(dataSet1.Tables.Contains(tableName)){
                SqlCeCommand cmd = new SqlCeCommand(tableName, CBase.cnn);
                cmd.CommandType = CommandType.TableDirect;
                SqlCeResultSet result = cmd.ExecuteResultSet(ResultSetOptions.Updatable);
                SqlCeUpdatableRecord rec = result.CreateRecord();
                CBase.TruncateTable(tableName);
                foreach(System.Data.DataRow row in dataSet1.Tables[tableName].Rows){
                    try{
                        rec.SetString(0, row["stn_TwrId"].ToString());
                        rec.SetString(1, row["stn_MagId"].ToString());
                        rec.SetDecimal(2, CTools.GetDecimal(row["stn_Stan"].ToString()));
                        result.Insert(rec);
                    }catch{
                        AddProgressError("Pominięty stan: " + row[0].ToString(), 30);
                    }
                }
                cmd.Dispose();
                result.Close();
                result.Dispose();
                AddProgressSuccess();
            }else{
                AddProgressError();
            }
            #endregion
            
            #region --- ZAŁADOWANIE NAZW CENNIKÓW ---
            // Price-list id and name pairs.
            AddProgressStart("Pobieranie cenników...", 40);
            tableName = "cny_Ceny";
            CBase.TruncateTable(tableName);
            if(dataSet1.Tables.Contains(tableName)){
                SqlCeCommand cmd = new SqlCeCommand(tableName, CBase.cnn);
                cmd.CommandType = CommandType.TableDirect;
                SqlCeResultSet result = cmd.ExecuteResultSet(ResultSetOptions.Updatable);
                SqlCeUpdatableRecord rec = result.CreateRecord();
                CBase.TruncateTable(tableName);
                foreach(System.Data.DataRow row in dataSet1.Tables[tableName].Rows){
                    try{
                        rec.SetString(0, row["cny_Id"].ToString());
                        rec.SetString(1, row["cny_Nazwa"].ToString());
                        result.Insert(rec);
                    }catch{
                        AddProgressError("Pominięta cena: " + row[1].ToString(), 40);
                    }
                }
                cmd.Dispose();
                result.Close();
                result.Dispose();
                AddProgressSuccess();
            }else{
                AddProgressError();
            }
            #endregion

            #region --- ZAŁADOWANIE NAZW MAGAZYNÓW ---
            // Warehouse id and name pairs.
            AddProgressStart("Pobieranie magazynów...", 50);
            tableName = "mag_Magazyny";
            CBase.TruncateTable(tableName);
            if(dataSet1.Tables.Contains(tableName)){
                SqlCeCommand cmd = new SqlCeCommand(tableName, CBase.cnn);
                cmd.CommandType = CommandType.TableDirect;
                SqlCeResultSet result = cmd.ExecuteResultSet(ResultSetOptions.Updatable);
                SqlCeUpdatableRecord rec = result.CreateRecord();
                CBase.TruncateTable(tableName);
                foreach(System.Data.DataRow row in dataSet1.Tables[tableName].Rows){
                    try{
                        rec.SetString(0, row["mag_Id"].ToString());
                        rec.SetString(1, row["mag_Nazwa"].ToString());
                        result.Insert(rec);
                    }catch{
                        AddProgressError("Pominięty magazyn: " + row[1].ToString(), 50);
                    }
                }
                cmd.Dispose();
                result.Close();
                result.Dispose();
                AddProgressSuccess();
            }else{
                AddProgressError();
            }
            #endregion

            #region --- ZAŁADOWANIE FORM PŁATNOŚCI ---
            AddProgressStart("Pobieranie form płatności...", 60);
            tableName = "fpl_FormyPlatnosci";
            CBase.TruncateTable(tableName);
            if(dataSet1.Tables.Contains(tableName)){
                SqlCeCommand cmd = new SqlCeCommand(tableName, CBase.cnn);
                cmd.CommandType = CommandType.TableDirect;
                SqlCeResultSet result = cmd.ExecuteResultSet(ResultSetOptions.Updatable);
                SqlCeUpdatableRecord rec = result.CreateRecord();
                CBase.TruncateTable(tableName);
                foreach(System.Data.DataRow row in dataSet1.Tables[tableName].Rows){
                    try{
                        // Column 0 is read by position rather than by name, so it takes whichever
                        // element comes first in the XML row.
                        rec.SetString(0, row[0].ToString());
                        rec.SetString(1, row["fpl_Nazwa"].ToString());
                        rec.SetInt32(2, Convert.ToInt32(row["fpl_Termin"]));
                        result.Insert(rec);
                    }catch{
                        AddProgressError("Pominięta forma płatności: " + row[1].ToString(), 60);
                    }
                }
                cmd.Dispose();
                result.Close();
                result.Dispose();
                AddProgressSuccess();
            }else{
                AddProgressError();
            }
            #endregion

            #region --- ZAŁADOWANIE KONTRAHENTÓW ---
            // The customer record has 23 fields. Columns 16 and 21 are always written as 0,
            // whatever the XML holds. knt_Saldo is later overwritten for every customer that has
            // settlements.
            AddProgressStart("Pobieranie kontrahentów...", 70);
            tableName = "knt_Kontrahenci";
            CBase.TruncateTable(tableName);
            if(dataSet1.Tables.Contains(tableName)){
                SqlCeCommand cmd = new SqlCeCommand(tableName, CBase.cnn);
                cmd.CommandType = CommandType.TableDirect;
                SqlCeResultSet result = cmd.ExecuteResultSet(ResultSetOptions.Updatable);
                SqlCeUpdatableRecord rec = result.CreateRecord();
                CBase.TruncateTable(tableName);
                foreach(System.Data.DataRow row in dataSet1.Tables[tableName].Rows){
                    try{
                        rec.SetString(0, row["knt_Id"].ToString());
                        rec.SetString(1, row["knt_Kod"].ToString());
                        rec.SetString(2, row["knt_Nazwa"].ToString());
                        rec.SetString(3, row["knt_Poczta"].ToString());
                        rec.SetString(4, row["knt_Miasto"].ToString());
                        rec.SetString(5, row["knt_Adres"].ToString());
                        rec.SetString(6, row["knt_Wojewodztwo"].ToString());
                        rec.SetString(7, row["knt_Nip"].ToString());
                        rec.SetString(8, row["knt_Regon"].ToString());
                        rec.SetDecimal(9, CTools.GetDecimal(row["knt_Kredyt"].ToString()));
                        rec.SetDecimal(10, CTools.GetDecimal(row["knt_Saldo"].ToString()));
                        rec.SetString(11, row["knt_RabId"].ToString());
                        rec.SetString(12, row["knt_CnyId"].ToString());
                        rec.SetDecimal(13, CTools.GetDecimal(row["knt_Cena"].ToString()));
                        rec.SetInt32(14, Convert.ToInt32(row["knt_TypPlat"].ToString()));
                        rec.SetInt32(15, Convert.ToInt32(row["knt_TermPlat"].ToString()));
                        rec.SetInt32(16, 0);
                        rec.SetString(17, row["knt_Tel1"].ToString());
                        rec.SetString(18, row["knt_Tel2"].ToString());
                        rec.SetString(19, row["knt_Email"].ToString());
                        rec.SetString(20, row["knt_Uwagi"].ToString());
                        rec.SetInt32(21, 0);
                        rec.SetInt32(22, Convert.ToInt32(row["knt_Typ"].ToString()));
                        result.Insert(rec);
                    }catch{
                        AddProgressError("Pominięty kontrahent: " + row[2].ToString(), 70);
                    }
                }
                cmd.Dispose();
                result.Close();
                result.Dispose();
                AddProgressSuccess();
            }else{
                AddProgressError();
            }
            #endregion

            #region --- ZAŁADOWANIE ROZLICZEŃ ---
            AddProgressStart("Pobieranie rozliczeń...", 75);
            tableName = "roz_Rozliczenia";
            CBase.TruncateTable(tableName);
            if(dataSet1.Tables.Contains(tableName)){
                SqlCeCommand cmd = new SqlCeCommand(tableName, CBase.cnn);
                cmd.CommandType = CommandType.TableDirect;
                SqlCeResultSet result = cmd.ExecuteResultSet(ResultSetOptions.Updatable);
                SqlCeUpdatableRecord rec = result.CreateRecord();
                CBase.TruncateTable(tableName);
                // fc is reused as the date separator. Dates are split on dots, and the parts are
                // read as year, month and day in that order.
                fc = new char[1] { '.' };
                foreach(System.Data.DataRow row in dataSet1.Tables[tableName].Rows){
                    try{
                        string[] wyst = row["roz_DataWyst"].ToString().Split(fc);
                        string[] term = row["roz_DataTerm"].ToString().Split(fc);
                        rec.SetInt32(0, Convert.ToInt32(row["roz_Id"].ToString()));
                        rec.SetString(1, row["roz_KntId"].ToString());
                        rec.SetString(2, row["roz_NrId"].ToString());
                        rec.SetString(3, row["roz_NrDok"].ToString());
                        // If a date has fewer than three parts, a part that is not a number, or an
                        // invalid day or month, the constructor throws and the settlement is
                        // skipped.
                        rec.SetDateTime(4, new DateTime(Convert.ToInt32(wyst[0]),Convert.ToInt32(wyst[1]),Convert.ToInt32(wyst[2])));
                        rec.SetDateTime(5, new DateTime(Convert.ToInt32(term[0]),Convert.ToInt32(term[1]),Convert.ToInt32(term[2])));
                        rec.SetDecimal(6, CTools.GetDecimal(row["roz_Kwota"].ToString()));
                        rec.SetDecimal(7, CTools.GetDecimal(row["roz_Zaplata"].ToString()));
                        rec.SetInt32(8, Convert.ToInt32(row["roz_Typ"].ToString()));
                        result.Insert(rec);
                    }catch{
                        AddProgressError("Pominięte rozliczenie: " + row[3].ToString(), 75);
                    }
                }
                cmd.Dispose();
                result.Close();
                result.Dispose();
                AddProgressSuccess();
            }else{
                AddProgressError();
            }
            #endregion

            #region --- ZAŁADOWANIE RABATÓW ---
            // Each row holds a discount value and a type, per product and discount table.
            AddProgressStart("Pobieranie rabatów...", 80);
            tableName = "rab_Rabaty";
            CBase.TruncateTable(tableName);
            if(dataSet1.Tables.Contains(tableName)){
                SqlCeCommand cmd = new SqlCeCommand(tableName, CBase.cnn);
                cmd.CommandType = CommandType.TableDirect;
                SqlCeResultSet result = cmd.ExecuteResultSet(ResultSetOptions.Updatable);
                SqlCeUpdatableRecord rec = result.CreateRecord();
                CBase.TruncateTable(tableName);
                foreach(System.Data.DataRow row in dataSet1.Tables[tableName].Rows){
                    try{
                        rec.SetString(0, row["rab_TwrId"].ToString());
                        rec.SetString(1, row["rab_TraId"].ToString());
                        rec.SetDecimal(2, CTools.GetDecimal(row["rab_Rabat"].ToString()));
                        rec.SetInt32(3, Convert.ToInt32(row["rab_Typ"].ToString()));
                        result.Insert(rec);
                    }catch{
                        AddProgressError("Pominięty rabat: " + row[1].ToString(), 80);
                    }
                }
                cmd.Dispose();
                result.Close();
                result.Dispose();
                AddProgressSuccess();
            }else{
                AddProgressError();
            }
            #endregion

            #region --- ZAŁADOWANIE TABEL RABATOWYCH ---
            AddProgressStart("Pobieranie tabel rabatowych...", 85);
            tableName = "tra_Rabaty";
            CBase.TruncateTable(tableName);
            if(dataSet1.Tables.Contains(tableName)){
                SqlCeCommand cmd = new SqlCeCommand(tableName, CBase.cnn);
                cmd.CommandType = CommandType.TableDirect;
                SqlCeResultSet result = cmd.ExecuteResultSet(ResultSetOptions.Updatable);
                SqlCeUpdatableRecord rec = result.CreateRecord();
                CBase.TruncateTable(tableName);
                // In this block only the Insert is inside the try. The field setters run outside
                // it.
                foreach(System.Data.DataRow row in dataSet1.Tables[tableName].Rows){
                    rec.SetString(0, row["tra_Id"].ToString());
                    rec.SetString(1, row["tra_Nazwa"].ToString());
                    try{
                        result.Insert(rec);
                    }catch{
                        AddProgressError("Pominięta tabela: " + row[1].ToString(), 85);
                    }
                }
                cmd.Dispose();
                result.Close();
                result.Dispose();
                AddProgressSuccess();
            }else{
                AddProgressError();
            }
            #endregion
            
            // Rebuilds customer debt from the settlements just loaded. The flag is first cleared
            // for everyone. Then every customer with at least one settlement gets the flag set to
            // 1 and its balance set to the sum of amount minus payment. For example, settlements
            // of 100 paid 40 and 50 paid 50 give a balance of 60 + 0 = 60.
            try{
                CBase.ExecuteSql("UPDATE knt_Kontrahenci SET knt_Winien=0");
                SqlCeCommand cmd = CBase.GetCommand("SELECT roz_KntId,SUM(roz_Kwota-roz_Zaplata) FROM roz_Rozliczenia GROUP BY roz_KntId");
                SqlCeDataReader r = cmd.ExecuteReader();
                try{
                    while(r.Read()){
                        // Single quotes in the id are doubled so the value stays inside the SQL string
                        // literal. GetDecimalSql turns the sum into SQL number text.
                        CBase.ExecuteSql(string.Format("UPDATE knt_Kontrahenci SET knt_Winien=1,knt_Saldo={1} WHERE knt_Id='{0}'", r[0].ToString().Replace("'", "''"), CTools.GetDecimalSql(r[1].ToString())));
                    }
                }finally{
                    r.Close();
                    cmd.Dispose();
                }
            }catch{
                AddProgressError("Błąd podczas liczenia salda klienta!", 90);
            }
            
            
            // Both package files are removed, so a later receive without a fresh download fails
            // the existence check instead of loading the same data twice.
            File.Delete(fileZip);
            File.Delete(fileName);

            AddProgressStart("Pobieranie danych zakończone!", 100);
            AddProgressSuccess();
            return res;
        }
        /// <summary>
        /// Status 0 marks records that have not been sent yet. The method returns false when a
        /// transport step fails, and in that case records keep status 0 so the next send rebuilds
        /// the same package from the database. Only after a delivery step is passed are documents
        /// and cash entries set to 1.
        /// </summary>
        private bool Send() {
            bool res = true;
            advMain.DataRows.Clear();
            AddProgressSuccess("Wysyłanie danych rozpoczęte...", 2);

            AddProgressStart("Wysyłanie dokumentów...", 15);
            DataTable tableDoc = new DataTable("dok_Dokumenty");
            CBase.FillTable(tableDoc, "SELECT dok_Id,dok_Numer,dok_DataWyst,dok_DataSprz,dok_TypPlat,dok_TermPlat,dok_TermReal,dok_KntId,dok_Elementy,dok_Typ,dok_Uwagi FROM dok_Dokumenty WHERE dok_Status=0");
            AddProgressSuccess();

            AddProgressStart("Wysyłanie pozycji...", 30);
            DataTable tableElements = new DataTable("doe_DokElementy");
            // The join keeps only lines of unsent documents. doe_Kgo is always sent as the
            // constant 0.00 so that the column is present in the package.
            CBase.FillTable(tableElements, "SELECT doe_Id,doe_DokId,doe_TwrId,doe_MagId,doe_Jdm,doe_Vat,doe_Ilosc,doe_Netto,doe_Rabat,0.00 AS doe_Kgo FROM doe_DokElementy INNER JOIN dok_Dokumenty ON doe_DokId=dok_Id WHERE dok_Status=0 ORDER BY doe_Id");
            AddProgressSuccess();

            AddProgressStart("Wysyłanie dokumentów kasowych...", 50);
            DataTable tableCash = new DataTable("kas_Kasa");
            CBase.FillTable(tableCash, "SELECT kas_Id,kas_Numer,kas_NrFV,kas_NrId,kas_KntId,kas_DataWyst,kas_Tytulem,kas_Kwota,kas_Zaplata,kas_Typ FROM kas_Kasa WHERE kas_Status=0 ORDER BY kas_Id");
            AddProgressSuccess();

            AddProgressStart("Wysyłanie kontrahentów...", 60);
            DataTable tableKnt = new DataTable("knt_Kontrahenci");
            // Locally created customers are the ones with negative ids. Their status is not
            // changed, so they are sent again on every send until a receive truncates and reloads
            // the customer table.
            CBase.FillTable(tableKnt, "SELECT * FROM knt_Kontrahenci WHERE knt_Id<0 ORDER BY knt_Id DESC");
            AddProgressSuccess();
            
            // Zapisywanie danych do pliku XML
            AddProgressStart("Zapisywanie danych...", 70);
            // The DataSet name becomes the XML root element, and each table name becomes the
            // element name of its rows.
            DataSet dataSet = new DataSet("Baza");
            dataSet.Tables.Add(tableDoc);
            dataSet.Tables.Add(tableElements);
            dataSet.Tables.Add(tableCash);
            dataSet.Tables.Add(tableKnt);
            // The timestamp has one-second precision. For example, user "A1" gives
            // "\A1_yyyyMMddHHmmss.XML" with the current time filled in, so two sends within the
            // same second reuse one name.
            string xmlFileName = string.Format("\\{0}_{1:yyyyMMddHHmmss}.XML", COptions.UsrKod, DateTime.Now);
            string xmlFilePath = COptions.AppPath + xmlFileName;
            // kasowanie poprzedniego pliku jezeli istnieje
            if(File.Exists(xmlFilePath)) File.Delete(xmlFilePath);
            // zapisywanie dokumentow do pliku
            dataSet.WriteXml(xmlFilePath);
            AddProgressSuccess();

            // pakowanie pliku
            // --------------
            AddProgressStart("Pakowanie danych...", 75);
            // The zip and the marker share the timestamped base name and differ only in extension.
            string zipFilePath = xmlFilePath.Replace(".XML", ".ZIP");
            string okFilePath = xmlFilePath.Replace(".XML", ".OK");

            if (File.Exists(zipFilePath)) File.Delete(zipFilePath);

            // The XML is removed once it has been zipped. The .OK marker is written next; Receive
            // uses the same kind of marker to tell that a package is ready.
            CZip.QuickZip(zipFilePath, xmlFilePath, new Renvaren.IO.Zip.ProgressDelegate(ZipProgressDelegate));
            if(File.Exists(xmlFilePath)) File.Delete(xmlFilePath);
            TextWriter tx = new StreamWriter(okFilePath);
            tx.WriteLine("OK");
            tx.Close();
        
            AddProgressSuccess();
            // wyslanie na serwer ftp
            // ----------------
            char[] fc;
            // A value of 1 delivers by FTP, 2 by e-mail. With any other value both delivery blocks
            // are skipped, the zip and the .OK file stay in AppPath, and the statuses are still
            // updated below.
            if(COptions.SynSend == 1){
                AddProgressStart("Wysyłanie na serwer ftp...", 80);
                
                // sprawdzenie polaczenia
                if(!CInternet.CheckConnection()){
                    ConnectToInternet();
                }
                
                if(CInternet.CheckConnection()){
                    fc = new char[2] { '/', '\\' };
                    try{
                        Xceed.Ftp.Licenser.LicenseKey = "YOUR-XCEED-FTP-LICENSE-KEY";
                        // The zip is uploaded before the marker, so the marker appears only after
                        // the zip has been fully sent. The remote folder is rebuilt with
                        // backslashes; for example, "/out/" becomes "\out\".
                        Xceed.Ftp.QuickFtp.Send(COptions.FtpServer, COptions.FtpPort, COptions.FtpUser, COptions.FtpPassword, "\\" + COptions.FtpFolder.Trim(fc) + "\\", true, true, false, null, null, null, zipFilePath);
                        Xceed.Ftp.QuickFtp.Send(COptions.FtpServer, COptions.FtpPort, COptions.FtpUser, COptions.FtpPassword,"\\" + COptions.FtpFolder.Trim(fc)+"\\",true,true,false,null,null,null,okFilePath);
                        AddProgressSuccess();
                    }catch(Exception ex){
                         AddProgressError();
                         AddProgressError("Błąd połączenia z sewerem ftp!"+ex.Message, 100);
                         Cursor.Current = Cursors.Default;
                         CMessages.MessageOk("Błąd połączenia z sewerem ftp!");
                         return false;
                    }finally{
                        File.Delete(zipFilePath);
                        File.Delete(okFilePath);
                    }
                }else{
                    AddProgressError();
                    AddProgressError("Brak połączenia z internetem!", 100);
                    Cursor.Current = Cursors.Default;
                    CMessages.MessageOk("Brak połączenia z internetem!");
                    return false;
                }

            }
            
            // wysyłanie poprzez email
            // --------------
            if(COptions.SynSend == 2){
                AddProgressStart("Wysyłanie poprzez e-mail...", 80);
                // sprawdzenie połączenia
                if(!CInternet.CheckConnection()){
                    ConnectToInternet();
                }
                if(CInternet.CheckConnection()){
                    MailSmtp.SmtpServer = COptions.MailSMTP;
                    MailMessage message = new MailMessage();
                    message.From = COptions.MailAdres;
                    message.To = COptions.MailTo;
                    message.Subject = string.Format("Dane od {0}", COptions.UsrName);
                    message.Body = "";
                    try{
                        MailAttachment attach = new MailAttachment(zipFilePath);
                        message.Attachments.Add(attach);
                        // Send reports failure through its return value as well as by throwing,
                        // and both paths are handled.
                        if(MailSmtp.Send(message)){
                            AddProgressSuccess();
                        }else{
                            AddProgressError();
                            AddProgressError("Błąd podczas wysyłania e-maila!", 100);
                            Cursor.Current = Cursors.Default;
                            CMessages.MessageOk("Błąd podczas wysyłania e-maila!");
                            return false;
                        }
                    }catch{
                        AddProgressError("Błąd podczas wysyłania e-maila!", 100);
                        Cursor.Current = Cursors.Default;
                        CMessages.MessageOk("Błąd podczas wysyłania e-maila!");
                        return false;
                    }finally{
                        File.Delete(zipFilePath);
                        File.Delete(okFilePath);
                    }
                }else{
                    AddProgressError();
                    AddProgressError("Brak połączenia z internetem!", 100);
                    Cursor.Current = Cursors.Default;
                    CMessages.MessageOk("Brak połączenia z internetem!");
                    return false;
                }
            }
            // Marks as sent everything that was collected with status 0. Records added during the
            // run would also match this condition.
            AddProgressStart("Aktualizacja statusu...", 80);
            CBase.ExecuteSql("UPDATE dok_Dokumenty SET dok_Status=1 WHERE dok_Status=0");
            CBase.ExecuteSql("UPDATE kas_Kasa SET kas_Status=1 WHERE kas_Status=0");
            AddProgressSuccess();             

            AddProgressSuccess("Wysyłanie danych zakończone!", 100);
            AddProgressSuccess();
            return res;
        }
        #endregion
        #region ----- Metody -----
        /// <summary>
        /// The progress value must lie within the bar's range, which by default is 0 to 100, or
        /// setting it throws. The new row is scrolled into view, and DoEvents lets the list and the
        /// bar repaint, because the sync work blocks the UI thread.
        /// </summary>
        private void AddProgress(string message, int progress, int style) {
            progressBar.Value = progress;
            Cursor.Current = Cursors.WaitCursor;
            Row dataRow = new Row(2);
            dataRow[0] = style;
            dataRow[1] = message;
            advMain.EnsureVisible(advMain.DataRows.Add(dataRow));
            Application.DoEvents();
        }
        /// <summary>
        /// Rewrites the icon of the last row only. At least one row must exist, otherwise the index
        /// is -1.
        /// </summary>
        private void AddProgress(int style){
            advMain.DataRows[advMain.DataRows.Count -1][0] = style;
            Application.DoEvents();
        }
        /// <summary>
        /// Style 0 shows the "started" icon, the first image in imageList.
        /// </summary>
        private void AddProgressStart(string message, int progress) {
            AddProgress(message, progress, 0);
        }
        /// <summary>
        /// Style 1 shows the success icon.
        /// </summary>
        private void AddProgressSuccess(string message, int progress) {
            AddProgress(message, progress, 1);
        }
        private void AddProgressSuccess() {
            AddProgress(1);
        }
        /// <summary>
        /// Style 2 shows the error icon.
        /// </summary>
        private void AddProgressError(string message, int progress) {
            AddProgress(message, progress, 2);
        }
        private void AddProgressError() {
            AddProgress(2);
        }


        #endregion
        #region ----- Eventy -----
        /// <summary>
        /// The success message appears only on true, because every failure path in Receive has
        /// already shown its own message.
        /// </summary>
        private void buttonReceive_Click(object sender, EventArgs e) {
            if(CMessages.MessageYesNo("Pobierać dane?")==DialogResult.Yes){
                if(Receive()){
                    Cursor.Current = Cursors.Default;
                    CMessages.MessageOk("Pobieranie zakończone.");
                }
                if(connectionManager != null)
                    DisconnectInternet();
            }
        }
        /// <summary>
        /// Same confirmation flow as receiving, using the result of Send.
        /// </summary>
        private void buttonSend_Click(object sender, EventArgs e) {
            if(CMessages.MessageYesNo("Wysyłać dane?")==DialogResult.Yes){
                if(Send()){
                    Cursor.Current = Cursors.Default;
                    CMessages.MessageOk("Wysyłanie zakończone.");
                }
                if(connectionManager != null)
                    DisconnectInternet();
            }
            
        }

        private void toolBarMain_ButtonClick(object sender, ToolBarButtonClickEventArgs e) {
            // The toolbar holds only the close button, at index 0.
            switch(this.toolBarMain.Buttons.IndexOf(e.Button)) {
                case 0: //- anuluj -----
                    this.Close();
                    break;
            }
        }
        /// <summary>
        /// Directory of the running module's file, used as the unzip target.
        /// </summary>
        private string GetCurrentDirectory(){
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
        }
        /// <summary>
        /// The zip library reports a percentage, and the progress bar is set straight from it.
        /// </summary>
        private void ZipProgressDelegate(object sender, string name, int percent) {
            progressBar.Value = percent;
            Application.DoEvents();
        }
        /// <summary>
        /// Shows the percentage of the current file rather than the overall progress.
        /// </summary>
        public void OnByteProgression(string currentItemName, long currentItemsByteProcessed, long currentItemTotalBytes, byte currentItemPercent, long allItemsByteProcessed, long allItemsTotalBytes, byte allItemsPercent, object userParams) {
            progressBar.Value = currentItemPercent;
            Application.DoEvents();
        }

        /// <summary>
        /// Disposes the progress list as the form closes. Dispose(bool) releases only the designer
        /// container.
        /// </summary>
        private void FSynchronizacja_Closing(object sender, CancelEventArgs e) {
            advMain.Dispose();
        }
        #endregion

        /// <summary>
        /// Starts a connection and then blocks the UI thread for 3 seconds. It returns no result,
        /// so callers check the connection again afterwards.
        /// </summary>
        private void ConnectToInternet(){
            if(connectionManager == null)
                connectionManager = new OpenNETCF.Net.ConnectionManager();
            connectionManager.Connect();
            System.Threading.Thread.Sleep(3000);
        }
        /// <summary>
        /// Works on the manager created by ConnectToInternet, so that method must
        /// have run first, otherwise the field is null.
        /// </summary>
        private void DisconnectInternet(){
            connectionManager.RequestDisconnect();
        }

    }
}
