/*
 * Lists correction documents from a window of days ending on a chosen date, and lets the user
 * open, delete or flip the sent status of the selected one. LoadForm sets the date picker and the
 * day count, and any change to either control runs PopulateKorekty again, which binds a fresh
 * query to the advMain list. The selected row uses a second, taller template with edit, delete and
 * status icons. Clicks on those cells, the context menu or a double-click lead to Edit, Delete and
 * ChangeStatus. Delete and ChangeStatus write straight to the database through CBase; Delete then
 * reloads the list, while ChangeStatus changes only the row in place.
 */
namespace Pocket_Seller
{
    using Renvaren.Controls.AdvancedList;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Data.SqlServerCe;
    using System.Threading;
    using System.Windows.Forms;

    public class FKorekty : Form
    {
        /// <summary>
        /// Ordinary rows use template 0 and the selected row uses template 1. The cell indexes used
        /// in advMain_CellClick depend on the order in which cells are added to template 1 in
        /// InitializeComponent.
        /// </summary>
        private Renvaren.Controls.AdvancedList.AdvancedList advMain;
        private ImageList imageButtons;
        private ImageList imageDocuments;
        private ImageList imageStatus;
        private ImageList imageToolbar;
        private System.ComponentModel.IContainer components;
        private NumericUpDown numericDay;
        private DateTimePicker dateTimeMain;
        private Label label1;
        private Label label2;
        private MenuItem menuWizytyDelete;
        private MenuItem menuWizytyEdit;
        private Panel panelMain;
        private TabControl tabMain;
        private TabPage tabPage1;
        private ToolBarButton toolCancel;
        private ToolBar toolBarMain;
        private ToolBarButton toolSep1;
        private ToolBarButton toolAdd;
        private ContextMenu contextKorekty;
        private ToolBarButton toolSep2;
        private ToolBarButton toolHelp;
        private ContextMenu contextAdd;
        private MenuItem menuKorekta;
        private MenuItem menuSP;

        public FKorekty()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets the wait cursor before CForms.ShowWizytyAdd opens the form for a new document of
        /// the given type; this method does not reset it.
        /// </summary>
        private void Add(DOKUMENT typDokumentu)
        {
            Cursor.Current = Cursors.WaitCursor;
            CForms.ShowWizytyAdd(typDokumentu);
        }

        /// <summary>
        /// Asks first and does nothing on No or when no row is selected. The database row is
        /// updated before the list cell, and the list is not reloaded.
        /// </summary>
        private void ChangeStatus()
        {
            if (CMessages.MessageYesNo("Zmienić status wysyłki?") == DialogResult.Yes)
            {
                Renvaren.Controls.AdvancedList.Row selectedRow = advMain.SelectedRow;
                if (selectedRow != null)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    int docId = Convert.ToInt32(selectedRow["dok_Id"]);
                    // XOR with 1 flips the status between 0 and 1, so 0 becomes 1 and 1 becomes 0.
                    int dokSent = Convert.ToInt32(selectedRow["dok_Status"]) ^ 1;
                    CBase.ExecuteSql(string.Format("UPDATE dok_Dokumenty SET dok_Status={0} WHERE dok_Id={1}", dokSent, docId));
                    selectedRow["dok_Status"] = dokSent;
                    Cursor.Current = Cursors.Default;
                }
            }
        }

        private void dateTimeMain_ValueChanged(object sender, EventArgs e)
        {
            PopulateKorekty();
        }

        private void advMain_CellClick(object sender, CellEventArgs e)
        {
            // Cells are added to template 1 in a fixed order, which puts cell_Edit at index 9,
            // cell_Delete at 10 and cell_Status at 11. Adding or reordering cells there shifts
            // these indexes.
            int cellBound = 9;
            Renvaren.Controls.AdvancedList.Row selectedRow = this.advMain.SelectedRow;
            int docId = (int)selectedRow[0];
            // Clicks on cells not named here, such as cell_Korekta or the data cells, do nothing.
            switch (e.Cell.Name)
            {
                case "cell_Edit":
                    // A thick border, a repaint forced by DoEvents and a 30 ms pause show a
                    // pressed button before the action runs; the border is cleared afterwards.
                    this.advMain.Templates[1].CellTemplates[cellBound].Border = BorderType.Thick;
                    Application.DoEvents();
                    Thread.Sleep(30);
                    this.Edit();
                    this.advMain.Templates[1].CellTemplates[cellBound].Border = BorderType.None;
                    break;

                case "cell_Delete":
                    this.advMain.Templates[1].CellTemplates[cellBound + 1].Border = BorderType.Thick;
                    Application.DoEvents();
                    Thread.Sleep(30);
                    this.Delete();
                    this.advMain.Templates[1].CellTemplates[cellBound + 1].Border = BorderType.None;
                    break;

                case "cell_Status":
                    this.advMain.Templates[1].CellTemplates[cellBound + 2].Border = BorderType.Thick;
                    Application.DoEvents();
                    Thread.Sleep(30);
                    this.ChangeStatus();
                    this.advMain.Templates[1].CellTemplates[cellBound + 2].Border = BorderType.None;
                    break;
            }
        }

        private void advMain_DoubleClick(object sender, EventArgs e)
        {
            this.Edit();
        }

        /// <summary>
        /// Deletion goes on only if a row is selected, its dok_Status is 0 and the user confirms.
        /// The newest document of the same type is taken as the first dok_Nr returned when that
        /// type is ordered by dok_DataWyst descending; the selected document is removed only when
        /// its number equals that one.
        /// </summary>
        private void Delete()
        {
            int docId;
            int dokNr;
            int dokTyp;
            int newestNr;
            Renvaren.Controls.AdvancedList.Row selectedRow = this.advMain.SelectedRow;
            if (selectedRow != null)
            {
                if (int.Parse(selectedRow["dok_Status"].ToString()) == 0)
                {
                    if (CMessages.MessageDel() != DialogResult.Yes)
                    {
                        return;
                    }
                    Cursor.Current = Cursors.WaitCursor;
                    docId = Convert.ToInt32(selectedRow["dok_Id"]);
                    dokNr = CBase.ExecuteInteger(string.Format("SELECT dok_Nr FROM dok_Dokumenty WHERE dok_Id={0}", docId));
                    dokTyp = CBase.ExecuteInteger(string.Format("SELECT dok_Typ FROM dok_Dokumenty WHERE dok_Id={0}", docId));
                    newestNr = CBase.ExecuteInteger(string.Format("SELECT dok_Nr FROM dok_Dokumenty WHERE dok_Typ={0} ORDER BY dok_DataWyst DESC", dokTyp));
                    if (newestNr == dokNr)
                    {
                        // Each element's quantity is added back to stn_Stan for its product and
                        // warehouse. For example, an element with doe_Ilosc 5 raises that stock
                        // row by 5. Quotes in the ids are doubled for the SQL string literals.
                        SqlCeDataReader reader = CBase.GetReader(string.Format("SELECT doe_Ilosc,doe_TwrId,doe_MagId FROM doe_DokElementy WHERE doe_DokId={0}", docId));
                        while (reader.Read())
                        {
                            CBase.ExecuteSql(string.Format("UPDATE stn_Stany SET stn_Stan=stn_Stan+{0} WHERE stn_TwrId='{1}' AND stn_MagId='{2}'", CTools.GetDecimalSql(reader[0].ToString()), reader[1].ToString().Replace("'", "''"), reader[2].ToString().Replace("'", "''")));
                        }
                        // The reader is closed before the header and element rows are deleted and
                        // the list is rebuilt.
                        reader.Close();
                        CBase.ExecuteSql(string.Format("DELETE dok_Dokumenty WHERE dok_Id={0}", docId));
                        CBase.ExecuteSql(string.Format("DELETE doe_DokElementy WHERE doe_DokId={0}", docId));
                        this.PopulateKorekty();
                        Cursor.Current = Cursors.Default;
                    }
                    else
                    {
                        Cursor.Current = Cursors.Default;
                        CMessages.MessageOk("Można usunąć tylko ostatni dokument!");
                    }
                }
                else
                {
                    CMessages.MessageOk("Nie można usunąć wysłanego dokumentu!");
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Opens the selected document through the id overload of CForms.ShowWizytyAdd, and does
        /// nothing when no row is selected.
        /// </summary>
        private void Edit()
        {
            Renvaren.Controls.AdvancedList.Row selectedRow = advMain.SelectedRow;
            if (selectedRow != null)
            {
                Cursor.Current = Cursors.WaitCursor;
                int docId = Convert.ToInt32(selectedRow["dok_Id"]);
                CForms.ShowWizytyAdd(docId);
            }
        }

        private void FKorekty_Closing(object sender, CancelEventArgs e)
        {
            this.advMain.Dispose();
        }

        /// <summary>
        /// Builds two row templates. Template 0, 48 pixels high, draws ordinary rows. Template 1,
        /// 64 pixels high, adds notes and the edit, delete, status and korekta icons, and is used
        /// for the selected row through SelectedTemplateIndex 1. The dok_Id cell has zero size, so
        /// the id is bound to the row but not shown.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(FKorekty));
            Renvaren.Controls.AdvancedList.RowTemplate template = new Renvaren.Controls.AdvancedList.RowTemplate();
            Renvaren.Controls.AdvancedList.TextCell cell = new Renvaren.Controls.AdvancedList.TextCell();
            Renvaren.Controls.AdvancedList.ImageCell cell2 = new Renvaren.Controls.AdvancedList.ImageCell();
            Renvaren.Controls.AdvancedList.ImageCell cell4 = new Renvaren.Controls.AdvancedList.ImageCell();
            Renvaren.Controls.AdvancedList.TextCell cell5 = new Renvaren.Controls.AdvancedList.TextCell();
            Renvaren.Controls.AdvancedList.TextCell cell6 = new Renvaren.Controls.AdvancedList.TextCell();
            Renvaren.Controls.AdvancedList.TextCell cell7 = new Renvaren.Controls.AdvancedList.TextCell();
            Renvaren.Controls.AdvancedList.TextCell cell8 = new Renvaren.Controls.AdvancedList.TextCell();
            Renvaren.Controls.AdvancedList.TextCell cell9 = new Renvaren.Controls.AdvancedList.TextCell();
            Renvaren.Controls.AdvancedList.RowTemplate template2 = new Renvaren.Controls.AdvancedList.RowTemplate();
            Renvaren.Controls.AdvancedList.TextCell cell10 = new Renvaren.Controls.AdvancedList.TextCell();
            Renvaren.Controls.AdvancedList.ImageCell cell11 = new Renvaren.Controls.AdvancedList.ImageCell();
            Renvaren.Controls.AdvancedList.ImageCell cell13 = new Renvaren.Controls.AdvancedList.ImageCell();
            Renvaren.Controls.AdvancedList.TextCell cell14 = new Renvaren.Controls.AdvancedList.TextCell();
            Renvaren.Controls.AdvancedList.TextCell cell15 = new Renvaren.Controls.AdvancedList.TextCell();
            Renvaren.Controls.AdvancedList.TextCell cell16 = new Renvaren.Controls.AdvancedList.TextCell();
            Renvaren.Controls.AdvancedList.TextCell cell17 = new Renvaren.Controls.AdvancedList.TextCell();
            Renvaren.Controls.AdvancedList.TextCell cell18 = new Renvaren.Controls.AdvancedList.TextCell();
            Renvaren.Controls.AdvancedList.TextCell cell19 = new Renvaren.Controls.AdvancedList.TextCell();
            Renvaren.Controls.AdvancedList.ImageCell cell21 = new Renvaren.Controls.AdvancedList.ImageCell();
            Renvaren.Controls.AdvancedList.ImageCell cell23 = new Renvaren.Controls.AdvancedList.ImageCell();
            Renvaren.Controls.AdvancedList.ImageCell cell25 = new Renvaren.Controls.AdvancedList.ImageCell();
            Renvaren.Controls.AdvancedList.ImageCell cell27 = new Renvaren.Controls.AdvancedList.ImageCell();
            this.imageStatus = new ImageList();
            this.imageDocuments = new ImageList();
            this.imageButtons = new ImageList();
            this.imageToolbar = new ImageList();
            this.toolBarMain = new ToolBar();
            this.toolCancel = new ToolBarButton();
            this.toolSep1 = new ToolBarButton();
            this.toolAdd = new ToolBarButton();
            this.toolSep2 = new ToolBarButton();
            this.toolHelp = new ToolBarButton();
            this.panelMain = new Panel();
            this.label2 = new Label();
            this.dateTimeMain = new DateTimePicker();
            this.label1 = new Label();
            this.numericDay = new NumericUpDown();
            this.tabMain = new TabControl();
            this.tabPage1 = new TabPage();
            this.advMain = new Renvaren.Controls.AdvancedList.AdvancedList();
            this.contextKorekty = new ContextMenu();
            this.menuWizytyEdit = new MenuItem();
            this.menuWizytyDelete = new MenuItem();
            this.contextAdd = new ContextMenu();
            this.menuKorekta = new MenuItem();
            this.menuSP = new MenuItem();
            this.panelMain.SuspendLayout();
            this.tabMain.SuspendLayout();
            this.tabPage1.SuspendLayout();
            base.SuspendLayout();
            this.imageStatus.Images.Clear();
            this.imageStatus.Images.Add((Icon)resources.GetObject("resource"));
            this.imageStatus.Images.Add((Icon)resources.GetObject("resource1"));
            this.imageStatus.Images.Add((Icon)resources.GetObject("resource2"));
            this.imageStatus.Images.Add((Icon)resources.GetObject("resource3"));
            this.imageDocuments.Images.Clear();
            this.imageDocuments.Images.Add((Icon)resources.GetObject("resource4"));
            this.imageDocuments.Images.Add((Icon)resources.GetObject("resource5"));
            this.imageDocuments.Images.Add((Icon)resources.GetObject("resource6"));
            this.imageDocuments.Images.Add((Icon)resources.GetObject("resource7"));
            this.imageButtons.Images.Clear();
            this.imageButtons.Images.Add((Image)resources.GetObject("resource8"));
            this.imageButtons.Images.Add((Image)resources.GetObject("resource9"));
            this.imageButtons.Images.Add((Image)resources.GetObject("resource10"));
            this.imageButtons.Images.Add((Image)resources.GetObject("resource11"));
            this.imageButtons.Images.Add((Image)resources.GetObject("resource12"));
            this.imageButtons.Images.Add((Image)resources.GetObject("resource13"));
            this.imageToolbar.Images.Clear();
            this.imageToolbar.Images.Add((Icon)resources.GetObject("resource14"));
            this.imageToolbar.Images.Add((Icon)resources.GetObject("resource15"));
            this.imageToolbar.Images.Add((Icon)resources.GetObject("resource16"));
            this.toolBarMain.Buttons.Add(this.toolCancel);
            this.toolBarMain.Buttons.Add(this.toolSep1);
            this.toolBarMain.Buttons.Add(this.toolAdd);
            this.toolBarMain.Buttons.Add(this.toolSep2);
            this.toolBarMain.Buttons.Add(this.toolHelp);
            this.toolBarMain.ImageList = this.imageToolbar;
            this.toolBarMain.Name = "toolBarMain";
            this.toolBarMain.ButtonClick += new ToolBarButtonClickEventHandler(this.toolBarMain_ButtonClick);
            this.toolCancel.ImageIndex = 0;
            this.toolCancel.ToolTipText = "Zamyka okno";
            this.toolSep1.Style = ToolBarButtonStyle.Separator;
            this.toolAdd.ImageIndex = 1;
            this.toolAdd.ToolTipText = "Nowa korekta";
            this.toolSep2.Style = ToolBarButtonStyle.Separator;
            this.toolHelp.ImageIndex = 2;
            this.toolHelp.ToolTipText = "Otwiera okno z pomocą";
            this.panelMain.Controls.Add(this.label2);
            this.panelMain.Controls.Add(this.dateTimeMain);
            this.panelMain.Controls.Add(this.label1);
            this.panelMain.Controls.Add(this.numericDay);
            this.panelMain.Dock = DockStyle.Top;
            this.panelMain.Location = new Point(0, 0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new Size(240, 24);
            this.label2.Font = new Font("Tahoma", 8f, FontStyle.Regular);
            this.label2.Location = new Point(2, 4);
            this.label2.Name = "label2";
            this.label2.Size = new Size(32, 16);
            this.label2.Text = "Data:";
            this.dateTimeMain.CalendarFont = new Font("Tahoma", 8f, FontStyle.Regular);
            this.dateTimeMain.CustomFormat = "dd-MM-yyyy";
            this.dateTimeMain.Font = new Font("Tahoma", 8f, FontStyle.Regular);
            this.dateTimeMain.Format = DateTimePickerFormat.Custom;
            this.dateTimeMain.Location = new Point(35, 2);
            this.dateTimeMain.MinDate = new DateTime(2006, 1, 1, 0, 0, 0, 0);
            this.dateTimeMain.Name = "dateTimeMain";
            this.dateTimeMain.Size = new Size(76, 20);
            this.dateTimeMain.TabIndex = 2;
            this.dateTimeMain.Value = new DateTime(2006, 1, 1, 0, 0, 0, 0);
            this.dateTimeMain.ValueChanged += new EventHandler(this.dateTimeMain_ValueChanged);
            this.label1.Font = new Font("Tahoma", 8f, FontStyle.Regular);
            this.label1.Location = new Point(113, 4);
            this.label1.Name = "label1";
            this.label1.Size = new Size(62, 16);
            this.label1.Text = "Dni wstecz:";
            this.numericDay.Font = new Font("Tahoma", 8f, FontStyle.Regular);
            this.numericDay.Location = new Point(177, 2);
            this.numericDay.Name = "numericDay";
            this.numericDay.Size = new Size(57, 20);
            this.numericDay.TabIndex = 0;
            this.numericDay.ValueChanged += new EventHandler(this.numericDay_ValueChanged);
            this.tabMain.Controls.Add(this.tabPage1);
            this.tabMain.Dock = DockStyle.Fill;
            this.tabMain.Location = new Point(0, 0);
            this.tabMain.Name = "tabMain";
            this.tabMain.SelectedIndex = 0;
            this.tabMain.Size = new Size(240, 268);
            this.tabMain.TabIndex = 4;
            this.tabPage1.Controls.Add(this.advMain);
            this.tabPage1.Controls.Add(this.panelMain);
            this.tabPage1.Location = new Point(0, 0);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new Size(240, 245);
            this.tabPage1.Text = "Wizyty";
            this.advMain.BorderStyle = BorderStyle.FixedSingle;
            this.advMain.ContextMenu = this.contextKorekty;
            this.advMain.Dock = DockStyle.Fill;
            this.advMain.Location = new Point(0, 24);
            this.advMain.Name = "advMain";
            this.advMain.SelectedTemplateIndex = 1;
            this.advMain.Size = new Size(240, 221);
            this.advMain.TabIndex = 0;
            cell.CellSource.ColumnName = "dok_Id";
            cell.Location = new Point(0, 0);
            cell.Name = "dok_Id";
            cell.Size = new Size(0, 0);
            cell2.AutoResize = true;
            cell2.AutoTransparent = true;
            cell2.CellSource.ColumnName = "dok_Status";
            cell2.ImageList = this.imageStatus;
            cell2.Location = new Point(0, 0);
            cell2.Name = "dok_Status";
            cell2.Size = new Size(16, 16);
            cell4.AutoResize = true;
            cell4.AutoTransparent = true;
            cell4.CellSource.ColumnName = "dok_Typ";
            cell4.ImageList = this.imageDocuments;
            cell4.Location = new Point(14, 0);
            cell4.Name = "dok_Typ";
            cell4.Size = new Size(16, 16);
            cell5.CellSource.ColumnName = "dok_DataWyst";
            cell5.FormatString = "{0:dd-MM-yyyy HH:mm}";
            cell5.Location = new Point(28, 0);
            cell5.Name = "dok_DataWyst";
            cell5.Size = new Size(104, 16);
            cell5.TextFont = new Font("Tahoma", 8f, FontStyle.Bold);
            cell6.CellSource.ColumnName = "dok_Nr";
            cell6.Location = new Point(132, 0);
            cell6.Name = "dok_Nr";
            cell6.Size = new Size(-1, 16);
            cell6.TextFont = new Font("Tahoma", 8f, FontStyle.Bold);
            cell7.CellSource.ColumnName = "knt_Kod";
            cell7.Location = new Point(0, 16);
            cell7.Name = "knt_Kod";
            cell7.Size = new Size(60, 16);
            cell8.CellSource.ColumnName = "knt_Adres";
            cell8.Location = new Point(60, 16);
            cell8.Name = "knt_Adres";
            cell8.Size = new Size(-1, 16);
            cell9.CellSource.ColumnName = "knt_Nazwa";
            cell9.Location = new Point(0, 32);
            cell9.Name = "knt_Nazwa";
            cell9.Size = new Size(-1, 16);
            template.CellTemplates.Add(cell);
            template.CellTemplates.Add(cell2);
            template.CellTemplates.Add(cell4);
            template.CellTemplates.Add(cell5);
            template.CellTemplates.Add(cell6);
            template.CellTemplates.Add(cell7);
            template.CellTemplates.Add(cell8);
            template.CellTemplates.Add(cell9);
            template.Height = 48;
            template2.BackColor = Color.FromArgb(192, 192, 255);
            cell10.CellSource.ColumnName = "dok_Id";
            cell10.Location = new Point(0, 0);
            cell10.Name = "dok_Id";
            cell10.Size = new Size(0, 0);
            cell11.AutoResize = true;
            cell11.AutoTransparent = true;
            cell11.CellSource.ColumnName = "dok_Status";
            cell11.ImageList = this.imageStatus;
            cell11.Location = new Point(0, 0);
            cell11.Name = "dok_Status";
            cell11.Size = new Size(16, 16);
            cell13.AutoResize = true;
            cell13.AutoTransparent = true;
            cell13.CellSource.ColumnName = "dok_Typ";
            cell13.ImageList = this.imageDocuments;
            cell13.Location = new Point(14, 0);
            cell13.Name = "dok_Typ";
            cell13.Size = new Size(16, 16);
            cell14.CellSource.ColumnName = "dok_DataWyst";
            cell14.FormatString = "{0:dd-MM-yyyy HH:mm}";
            cell14.Location = new Point(28, 0);
            cell14.Name = "dok_DataWyst";
            cell14.Size = new Size(104, 16);
            cell14.TextFont = new Font("Tahoma", 8f, FontStyle.Bold);
            cell15.CellSource.ColumnName = "dok_Nr";
            cell15.Location = new Point(132, 0);
            cell15.Name = "dok_Nr";
            cell15.Size = new Size(-1, 16);
            cell15.TextFont = new Font("Tahoma", 8f, FontStyle.Bold);
            cell16.CellSource.ColumnName = "knt_Kod";
            cell16.Location = new Point(0, 16);
            cell16.Name = "knt_Kod";
            cell16.Size = new Size(60, 16);
            cell17.CellSource.ColumnName = "knt_Adres";
            cell17.Location = new Point(60, 16);
            cell17.Name = "knt_Adres";
            cell17.Size = new Size(-1, 16);
            cell18.CellSource.ColumnName = "knt_Nazwa";
            cell18.Location = new Point(0, 32);
            cell18.Name = "knt_Nazwa";
            cell18.Size = new Size(-1, 16);
            cell19.CellSource.ColumnName = "dok_Uwagi";
            cell19.Location = new Point(38, 48);
            cell19.Name = "dok_Uwagi";
            cell19.Size = new Size(-1, 16);
            cell21.AutoResize = true;
            cell21.AutoTransparent = true;
            cell21.CellSource.ConstantData = "1";
            cell21.ImageIndex = 1;
            cell21.ImageList = this.imageButtons;
            cell21.Location = new Point(2, 48);
            cell21.Name = "cell_Edit";
            cell21.Size = new Size(16, 16);
            cell23.AutoResize = true;
            cell23.AutoTransparent = true;
            cell23.CellSource.ConstantData = "2";
            cell23.ImageIndex = 2;
            cell23.ImageList = this.imageButtons;
            cell23.Location = new Point(20, 48);
            cell23.Name = "cell_Delete";
            cell23.Size = new Size(16, 16);
            cell25.AutoResize = true;
            cell25.AutoTransparent = true;
            cell25.CellSource.ConstantData = "4";
            cell25.ImageIndex = 4;
            cell25.ImageList = this.imageButtons;
            cell25.Location = new Point(38, 48);
            cell25.Name = "cell_Status";
            cell25.Size = new Size(16, 16);
            cell27.AutoResize = true;
            cell27.AutoTransparent = true;
            cell27.CellSource.ConstantData = "5";
            cell27.ImageIndex = 5;
            cell27.ImageList = this.imageButtons;
            cell27.Location = new Point(56, 48);
            cell27.Name = "cell_Korekta";
            cell27.Size = new Size(16, 16);
            template2.CellTemplates.Add(cell10);
            template2.CellTemplates.Add(cell11);
            template2.CellTemplates.Add(cell13);
            template2.CellTemplates.Add(cell14);
            template2.CellTemplates.Add(cell15);
            template2.CellTemplates.Add(cell16);
            template2.CellTemplates.Add(cell17);
            template2.CellTemplates.Add(cell18);
            template2.CellTemplates.Add(cell19);
            template2.CellTemplates.Add(cell21);
            template2.CellTemplates.Add(cell23);
            template2.CellTemplates.Add(cell25);
            template2.CellTemplates.Add(cell27);
            template2.Height = 64;
            this.advMain.Templates.Add(template);
            this.advMain.Templates.Add(template2);
            this.advMain.DoubleClick += new EventHandler(this.advMain_DoubleClick);
            this.advMain.CellClick += new CellEventHandler(this.advMain_CellClick);
            this.contextKorekty.MenuItems.Add(this.menuWizytyEdit);
            this.contextKorekty.MenuItems.Add(this.menuWizytyDelete);
            this.menuWizytyEdit.Text = "Edytuj";
            this.menuWizytyEdit.Click += new EventHandler(this.menuWizytyEdit_Click);
            this.menuWizytyDelete.Text = "Usuń";
            this.menuWizytyDelete.Click += new EventHandler(this.menuWizytyDelete_Click);
            this.contextAdd.MenuItems.Add(this.menuKorekta);
            this.contextAdd.MenuItems.Add(this.menuSP);
            this.menuKorekta.Text = "Korekta";
            this.menuSP.Text = "Korekta zewnętrzna";
            this.menuSP.Click += new EventHandler(this.menuSP_Click);
            this.AutoScaleDimensions = new SizeF(96f, 96f);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new Size(240, 268);
            base.ControlBox = false;
            base.Controls.Add(this.tabMain);
            base.Controls.Add(this.toolBarMain);
            base.Name = "FKorekty";
            this.Text = "Ładowanie...";
            base.Closing += new CancelEventHandler(this.FKorekty_Closing);
            this.panelMain.ResumeLayout(false);
            this.tabMain.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// If today's date is before the picker's MinDate, a date error is reported and the form is
        /// never shown, because assigning such a value to the picker would throw. Setting
        /// numericDay and dateTimeMain raises their ValueChanged handlers only when the values
        /// change, and each handler reloads the list. The explicit PopulateKorekty call covers the
        /// case where neither value changes.
        /// </summary>
        public void LoadForm()
        {
            Cursor.Current = Cursors.WaitCursor;
            this.Text = "Korekty";
            if (DateTime.Today < dateTimeMain.MinDate)
            {
                CMessages.MessageDataError();
                Cursor.Current = Cursors.Default;
            }
            else
            {
                tabMain.SelectedIndex = 0;
                numericDay.Value = COptions.KomunikatyDays;
                dateTimeMain.Value = DateTime.Today;
                PopulateKorekty();
                base.Show();
                Cursor.Current = Cursors.Default;
            }
        }

        private void menuSP_Click(object sender, EventArgs e)
        {
            Add(DOKUMENT.SP);
        }

        private void menuWizytyDelete_Click(object sender, EventArgs e)
        {
            Delete();
        }

        private void menuWizytyEdit_Click(object sender, EventArgs e)
        {
            Edit();
        }

        private void numericDay_ValueChanged(object sender, EventArgs e)
        {
            PopulateKorekty();
        }

        public void PopulateKorekty()
        {
            Cursor.Current = Cursors.WaitCursor;
            // The window runs from the picker date minus the day count up to the picker date; for
            // example, the 10th with 7 days gives the 3rd to the 10th. Documents with dok_Elementy
            // 0 get dok_Typ 3 and dok_Medium 0, so they show a different document icon.
            SqlCeCommand command = CBase.GetCommand("SELECT dok_Id,dok_Nr,dok_DataWyst,knt_Kod,knt_Nazwa,knt_Miasto + ', ' + knt_Adres AS knt_Adres,dok_Uwagi,CASE dok_Elementy WHEN 0 THEN 3 ELSE dok_Typ END AS dok_Typ,dok_Na,CASE dok_Elementy WHEN 0 THEN 0 ELSE dok_Medium END AS dok_Medium,dok_Status FROM dok_Dokumenty LEFT JOIN knt_Kontrahenci ON dok_Knt=knt_Id WHERE dok_DataWyst " + CTools.GetSqlBetween(dateTimeMain.Value.AddDays(-(double)numericDay.Value), dateTimeMain.Value) + " ORDER BY dok_DataWyst DESC");
            this.advMain.DbConnector.Command = command;
            // Errors from Reload are caught and ignored, and the command is disposed in either
            // case.
            try
            {
                this.advMain.Reload();
            }
            catch
            {
            }
            command.Dispose();
            Cursor.Current = Cursors.Default;
        }

        private void ShowKorekty()
        {
            Cursor.Current = Cursors.WaitCursor;
            CForms.ShowKorekty();
        }

        /// <summary>
        /// Buttons are told apart by their position in toolBarMain.Buttons. Position 0 closes the
        /// form. Position 2 pops up the add menu, whose Korekta zewnętrzna item calls Add with
        /// DOKUMENT.SP.
        /// </summary>
        private void toolBarMain_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            switch (toolBarMain.Buttons.IndexOf(e.Button))
            {
                case 0:
                    Close();
                    break;

                case 1:
                    break;

                case 2:
                    if (tabMain.SelectedIndex == 0)
                    {
                        contextAdd.Show(this, new Point(22, 215));
                    }
                    break;

                case 3:
                    if (tabMain.SelectedIndex == 0)
                    {
                        contextKorekty.Show(this, new Point(75, 232));
                    }
                    break;

                case 4:
                    Cursor.Current = Cursors.WaitCursor;
                    CForms.ShowHelp();
                    break;

                default:
                    break;
            }
        }
    }
}
