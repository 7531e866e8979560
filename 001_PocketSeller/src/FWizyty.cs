/*
 * Windows Forms screen with two tabs: documents issued within a date window, and a weekly route
 * plan of customer visits for a chosen week and weekday. Both lists are AdvancedList controls
 * filled by SQL Server Compact queries built through CBase, and any change to the date, day count,
 * week or day pickers re-runs the matching query. LoadForm must be called to fill and show the
 * form; closing only hides it, so one instance is reused. Row actions come from toolbar buttons,
 * context menus, double clicks and action cells drawn in each list's selected-row template.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using Renvaren.Controls.AdvancedList;
using Renvaren.Controls.OutlookControls;

namespace Pocket_Seller
{
	public class FWizyty : System.Windows.Forms.Form
	{
		#region Components
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolBar toolBarMain;
		private System.Windows.Forms.ToolBarButton toolCancel;
		private System.Windows.Forms.ToolBarButton toolSep1;
		private System.Windows.Forms.ToolBarButton toolAdd;
		private System.Windows.Forms.ImageList imageToolbar;
		private System.Windows.Forms.Panel panelMain;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.DateTimePicker dateTimeMain;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.NumericUpDown numericDay;
		private System.Windows.Forms.TabControl tabMain;
		private System.Windows.Forms.TabPage tabPage1;
		/// <summary>
		/// Document list; its rows come from the query set in PopulateWizyty, and its selected row
		/// uses the second template, which carries the edit, delete and status action cells.
		/// </summary>
		private Renvaren.Controls.AdvancedList.AdvancedList advWizyty;
		private System.Windows.Forms.TabPage tabPage2;
		/// <summary>
		/// Route plan list for the chosen week and day; its rows come from the query set in
		/// PopulatePlany.
		/// </summary>
		private Renvaren.Controls.AdvancedList.AdvancedList advPlany;
		private System.Windows.Forms.ImageList imageStatus;
		private System.Windows.Forms.Panel panelPlany;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox comboWeek;
		private System.Windows.Forms.ComboBox comboDay;
		private System.Windows.Forms.ImageList imageButtons;
		private System.Windows.Forms.ToolBarButton toolSep2;
		private System.Windows.Forms.ToolBarButton toolHelp;
		private System.Windows.Forms.ImageList imageDocuments;
		private System.Windows.Forms.ContextMenu contextWizyty;
		private System.Windows.Forms.MenuItem menuWizytyEdit;
		private System.Windows.Forms.MenuItem menuWizytyDelete;
		private System.Windows.Forms.ContextMenu contextPlany;
		private System.Windows.Forms.MenuItem menuPlanyEdit;
		private System.Windows.Forms.MenuItem menuPlanyDelete;
		private System.Windows.Forms.MenuItem menuPlanySelect;
		private System.Windows.Forms.ContextMenu contextAdd;
		private System.Windows.Forms.MenuItem menuFV;
		private System.Windows.Forms.MenuItem menuSP;
		private System.Windows.Forms.MenuItem menuZK;
		private System.Windows.Forms.ToolBarButton toolKorekty;
		private System.Windows.Forms.ContextMenu contextKorekty;
		private System.Windows.Forms.MenuItem menuKorektaWEW;
		private System.Windows.Forms.MenuItem menuKorektaZEW;
		private Renvaren.Controls.OutlookControls.ImageButton buttonWeekAdd;
		private Renvaren.Controls.OutlookControls.ImageButton buttonWeekDelete;
		/// <summary>
		/// 32-pixel toolbar icons, swapped in by SetResolution when the application scale is above
		/// 1.
		/// </summary>
		private System.Windows.Forms.ImageList imageToolbar32;
		private System.Windows.Forms.MenuItem menuWZ;
		private System.Windows.Forms.MenuItem menuPlanyRozlicz;
		private RowTemplate rowTemplate1;
		private TextCell textCell1;
		private Renvaren.Controls.AdvancedList.ImageCell imageCell1;
		private ImageCell imageCell2;
		private TextCell textCell2;
		private TextCell textCell3;
		private TextCell textCell4;
		private TextCell textCell5;
		private RowTemplate rowTemplate2;
		private TextCell textCell6;
		private ImageCell imageCell3;
		private ImageCell imageCell4;
		private TextCell textCell7;
		private TextCell textCell8;
		private TextCell textCell9;
		private TextCell textCell10;
		private TextCell textCell11;
		private ImageCell imageCell5;
		private ImageCell imageCell6;
		private ImageCell imageCell7;
		private RowTemplate rowTemplate3;
		private TextCell textCell12;
		private ImageCell imageCell8;
		private TextCell textCell13;
		private TextCell textCell14;
		private TextCell textCell15;
		private TextCell textCell16;
		private RowTemplate rowTemplate4;
		private TextCell textCell17;
		private ImageCell imageCell9;
		private TextCell textCell18;
		private TextCell textCell19;
		private TextCell textCell20;
		private TextCell textCell21;
		private TextCell textCell22;
		private ImageCell imageCell10;
		private ImageCell imageCell11;
		private ImageCell imageCell12;
		private ImageCell imageCell13;
		#endregion

		#region FWizyty()
		/// <summary>
		/// Only builds the controls; nothing is loaded until LoadForm runs.
		/// </summary>
		public FWizyty()
		{
			InitializeComponent();
		}
		#endregion

		#region LoadForm()
		/// <summary>
		/// Prepares and shows the form each time it is opened, resetting both tabs to today.
		/// </summary>
		public void LoadForm() {
            Cursor.Current = Cursors.WaitCursor;
			SetResolution();

			this.Text = "Wizyty";

			// Assigning a DateTimePicker value below its MinDate throws, so a device clock set
			// before that date stops here with an error message and the form is not shown.
			if (DateTime.Today < dateTimeMain.MinDate) {
				CMessages.MessageDataError();
                Cursor.Current = Cursors.Default;
				return;
			}

			tabMain.SelectedIndex = 0;
			// These two assignments can raise ValueChanged, which already calls PopulateWizyty;
			// the explicit call below still covers the case where neither value changed.
			numericDay.Value = 0;
			dateTimeMain.Value = DateTime.Today;
			// Days are filled before weeks so that comboDay has items when PopulateWeek selects
			// the first week and PopulatePlany runs; SetDay then selects today's weekday, which
			// reloads the plan again.
			PopulateDay();
			PopulateWeek();
			SetDay();
			PopulateWizyty();
			Show();
            Cursor.Current = Cursors.Default;
        }
		#endregion

        #region SetResolution()
        private void SetResolution() {
            // Above scale 1 the toolbar switches to the 32-pixel image list; both lists hold three
            // icons, so button image indexes stay valid.
            if(COptions.AppScale > 1) {
                toolBarMain.ImageList = imageToolbar32;
            }
        }
        #endregion

        #region PopulateWizyty()
        /// <summary>
        /// Reloads the document list for the window ending at the picker date and reaching back
        /// numericDay days. Example: date the 10th with 3 days back gives the 7th through the 10th,
        /// with the exact bounds set by CTools.GetSqlBetween. Rows whose dok_Elementy is 0 get
        /// dok_Typ 4, which the type image cell uses as an index into imageDocuments.
        /// </summary>
        public void PopulateWizyty() {
            Cursor.Current = Cursors.WaitCursor;

			advWizyty.DbConnector.Command = CBase.GetCommand(String.Concat(
                "SELECT dok_Id,dok_Numer,dok_DataWyst,knt_Kod,knt_Nazwa,knt_Miasto + ', ' + knt_Adres AS knt_Adres,dok_Uwagi,CASE dok_Elementy WHEN 0 THEN 4 ELSE dok_Typ END AS dok_Typ,dok_Na,dok_Status FROM dok_Dokumenty LEFT JOIN knt_Kontrahenci ON dok_KntId=knt_Id ", 
                "WHERE dok_DataWyst ",CTools.GetSqlBetween(dateTimeMain.Value.AddDays(-(double)numericDay.Value),dateTimeMain.Value)," ORDER BY dok_DataWyst"));
			
			// SQL errors and other errors get separate dialogs; either way the list keeps whatever
			// Reload left and the cursor is restored.
			try
			{
				advWizyty.Reload();
			}
			catch (SqlCeException ex) {
                CError.ShowSqlError(ex);
			}
            catch (Exception ex) {
                CError.ShowStdError(ex);
			}
			finally
			{
                Cursor.Current = Cursors.Default;
			}

            Cursor.Current = Cursors.Default;
        }
        #endregion

        #region PopulatePlany()
        /// <summary>
        /// Reloads the plan entries for the selected week and weekday, ordered by time. img_Status
        /// becomes 3 or 2 depending on whether the LEFT JOIN found a document for the entry's
        /// customer in the range from CTools.GetSqlBetween(); DISTINCT keeps several such documents
        /// from repeating an entry.
        /// </summary>
        public void PopulatePlany() {
            Cursor.Current = Cursors.WaitCursor;

            if(comboWeek.Items.Count > 0 && comboDay.Items.Count > 0) {
                // The week's position in comboWeek is used directly as pln_Tydzien, which matches
                // only while stored weeks run 0, 1, 2 and so on without gaps, as PopulateWeek
                // lists them in order.
                int week = comboWeek.SelectedIndex;
                // Converts the combo position (Monday first) to DayOfWeek numbering: positions 0
                // to 5 become 1 to 6, and Sunday at 6 becomes 0. With no day selected, -1 becomes
                // 0.
                int day = (comboDay.SelectedIndex == 6) ? 0 : comboDay.SelectedIndex + 1;
                int plnId = CBase.ExecuteInteger(String.Format("SELECT pln_Id FROM pln_Plany WHERE pln_Tydzien={0}",week));
                
                advPlany.DbConnector.Command = CBase.GetCommand(String.Format(String.Concat(
                    "SELECT DISTINCT ple_Id,ple_Godzina,ple_Minuta,knt_Kod,knt_Nazwa,knt_Miasto + ', ' + knt_Adres AS knt_Adres,ple_Uwagi,CASE ISNULL(dok_KntId) WHEN 0 THEN 3 ELSE 2 END AS img_Status ",
                    "FROM ple_PlnElementy LEFT JOIN knt_Kontrahenci ON ple_KntId=knt_Id ",
                    "LEFT JOIN dok_Dokumenty ON (ple_KntId=dok_KntId AND dok_DataWyst " , CTools.GetSqlBetween(), ") ",
                    "WHERE ple_Dzien={0} AND ple_PlnId={1} ORDER BY ple_Godzina,ple_Minuta"),
                    day,plnId));
                // Any failure while loading is reported as inconsistent data that needs
                // synchronisation; the exception itself is not shown.
                try {
                    advPlany.Reload();
                }
                catch {
                    CMessages.MessageError("Brak spójności danych, wykonaj synchronizację danych!");
                }
            }
            Cursor.Current = Cursors.Default;
        }
        #endregion

        #region PopulateWeek()
        /// <summary>
        /// Lists stored weeks shown one higher than their pln_Tydzien value, so week 0 appears as
        /// 1. Selecting the first item raises SelectedIndexChanged and so loads its plan.
        /// </summary>
        private void PopulateWeek() {
            int week = 0;
            SqlCeDataReader reader = CBase.GetReader("SELECT pln_Tydzien FROM pln_Plany ORDER BY pln_Tydzien");

			comboWeek.BeginUpdate();
			comboWeek.Items.Clear();
            while(reader.Read()) {
                week = (int)reader[0] + 1;
                comboWeek.Items.Add(week);
            }
            reader.Close();
			comboWeek.EndUpdate();

			if(comboWeek.Items.Count > 0) {
				comboWeek.SelectedIndex = 0;
			}
		}
        #endregion

        #region PopulateDay()
        /// <summary>
        /// The order, Monday through Sunday, is what SetDay, GetDay and PopulatePlany rely on when
        /// converting positions to DayOfWeek numbers.
        /// </summary>
        private void PopulateDay() {
			comboDay.BeginUpdate();
			comboDay.Items.Clear();
			comboDay.Items.Add("Poniedziałek");
			comboDay.Items.Add("Wtorek");
			comboDay.Items.Add("Środa");
			comboDay.Items.Add("Czwartek");
			comboDay.Items.Add("Piątek");
			comboDay.Items.Add("Sobota");
			comboDay.Items.Add("Niedziela");
			comboDay.EndUpdate();
		}
        #endregion

        #region SetDay()
        /// <summary>
        /// Inverse of the mapping in GetDay: Sunday (0) goes to position 6, any other day to day -
        /// 1, so Wednesday (3) selects position 2.
        /// </summary>
        private void SetDay() {
			int day = (int)DateTime.Today.DayOfWeek;

			if(day == 0) {
				comboDay.SelectedIndex = 6;
			} else {
				comboDay.SelectedIndex = day - 1;
			}
        }
        #endregion

        #region GetDay()
        /// <summary>
        /// Same position-to-DayOfWeek mapping as in PopulatePlany: position 6 gives 0, position 2
        /// gives 3.
        /// </summary>
        private int GetDay() {
            int day = 0;

            if(comboDay.SelectedIndex != 6) {
                day = comboDay.SelectedIndex + 1;
            }

            return day;
        }
        #endregion

        #region Add()
        /// <summary>
        /// On the documents tab a blank document of the given type is opened; on the plan tab the
        /// selected entry's customer id is looked up and the document form opens for that customer.
        /// With no plan row selected nothing opens.
        /// </summary>
        private void Add(DOKUMENT typDokumentu) {
            Cursor.Current = Cursors.WaitCursor;

			if(tabMain.SelectedIndex == 0) {
                CForms.ShowWizytyAdd(typDokumentu);
			} else {
				Row r = advPlany.SelectedRow;

				if(r != null) {
                    int id = Convert.ToInt32(r["ple_Id"]);
                    string sKntId = CBase.ExecuteString(String.Format("SELECT ple_KntId FROM ple_PlnElementy WHERE ple_Id={0}",id));

                    CForms.LoadFormKnt(sKntId,typDokumentu);
				}
			}
        }
        #endregion

        #region ShowKorekty()
        private void ShowKorekty() {
            Cursor.Current = Cursors.WaitCursor;
            CForms.ShowKorekty();
        }
        #endregion

        #region Edit()
        private void Edit() {
			Row r = advWizyty.SelectedRow;

			if(r != null) {
                Cursor.Current = Cursors.WaitCursor;

                int id = Convert.ToInt32(r["dok_Id"]);
                CForms.ShowWizytyAdd(id);
			}
        }
        #endregion

        #region Delete()
        /// <summary>
        /// Only unsent documents (dok_Status 0) that are also the latest of their type may be
        /// deleted. The latest is found by reading dok_Nr from the query sorted by issue date,
        /// newest first, and comparing it with this document's dok_Nr.
        /// </summary>
        private void Delete() {
			Row r = advWizyty.SelectedRow;

			if(r != null) {
                if(Int32.Parse(r["dok_Status"].ToString() ) == 0) {
                    if(CMessages.MessageDel() == DialogResult.Yes) {
                        Cursor.Current = Cursors.WaitCursor;

                        int id = Convert.ToInt32(r["dok_Id"]);
                        int nrNowy = CBase.ExecuteInteger(String.Format("SELECT dok_Nr FROM dok_Dokumenty WHERE dok_Id={0}",id));
                        int typDok = CBase.ExecuteInteger(String.Format("SELECT dok_Typ FROM dok_Dokumenty WHERE dok_Id={0}",id));
                        int nrMax = CBase.ExecuteInteger(String.Format("SELECT dok_Nr FROM dok_Dokumenty WHERE dok_Typ={0} ORDER BY dok_DataWyst DESC",typDok));

                        if(nrMax == nrNowy) {
                            // Each line's quantity is added back to the stock of its product and
                            // warehouse; this must run before doe_DokElementy rows are deleted
                            // below, since they are the source of the quantities.
                            SqlCeDataReader reader = CBase.GetReader(String.Format("SELECT doe_Ilosc,doe_TwrId,doe_MagId FROM doe_DokElementy WHERE doe_DokId={0}",id));
                            while(reader.Read()) {
                                CBase.ExecuteSql(String.Format("UPDATE stn_Stany SET stn_Stan=stn_Stan+{0} WHERE stn_TwrId='{1}' AND stn_MagId='{2}'"
                                    ,CTools.GetDecimalSql(reader[0].ToString()),reader[1].ToString(),reader[2].ToString()));
                            }
                            reader.Close();

                            // Removes the header, its lines and its signatures; both lists are
                            // then reloaded because the plan's status icons depend on which
                            // documents exist.
                            CBase.ExecuteSql(String.Format("DELETE dok_Dokumenty WHERE dok_Id={0}",id));
                            CBase.ExecuteSql(String.Format("DELETE doe_DokElementy WHERE doe_DokId={0}",id));
                            CBase.ExecuteSql(String.Format("DELETE dop_DokPodpisy WHERE dop_DokId={0}",id));

                            PopulateWizyty();
                            PopulatePlany();

                            Cursor.Current = Cursors.Default;
                        } else {
                            Cursor.Current = Cursors.Default;
                            CMessages.MessageOk("Można usunąć tylko ostatni dokument!");
                        }
                    }
                } else {
                    CMessages.MessageOk("Nie można usunąć wysłanego dokumentu!");
                }
			}
        }
        #endregion

        #region OkPlany()
        /// <summary>
        /// Opens the document-type menu at a point scaled by AppScale, e.g. (44, 390) at scale 2; a
        /// choice there goes through Add, which on this tab uses the plan entry's customer.
        /// </summary>
        private void OkPlany() {
            contextAdd.Show(this, new Point(22*COptions.AppScale, 195*COptions.AppScale));
        }
        #endregion

        #region EditPlany()
        private void EditPlany() {
			Row r = advPlany.SelectedRow;

			if(r != null) {
                Cursor.Current = Cursors.WaitCursor;

                int id = Convert.ToInt32(r["ple_Id"]);
                CForms.ShowPlanyAdd(id);
			}
		}
        #endregion

        #region DeletePlany()
        /// <summary>
        /// Deletes only the plan entry row, after confirmation, and reloads the plan.
        /// </summary>
        private void DeletePlany() {
			Row r = advPlany.SelectedRow;

			if(r != null) {
                if(CMessages.MessageDel() == DialogResult.Yes) {
                    Cursor.Current = Cursors.WaitCursor;

                    int id = Convert.ToInt32(r["ple_Id"]);
                    CBase.ExecuteSql(String.Format("DELETE ple_PlnElementy WHERE ple_Id={0}",id));
	            
                    PopulatePlany();

                    Cursor.Current = Cursors.Default;
                }
			}
        }
        #endregion

        #region AddPlan()
        private void AddPlan(int week,int day) {
            Cursor.Current = Cursors.WaitCursor;
            CForms.ShowPlanyAdd(week,day);
        }
        #endregion

        #region toolBarMain_ButtonClick()
		/// <summary>
		/// Cases follow the order of toolBarMain.Buttons: 0 close, 2 add, 3 corrections, 5 help; 1
		/// and 4 are separators. On the plan tab, adding needs a selected week and passes its
		/// position and the DayOfWeek number from GetDay.
		/// </summary>
		private void toolBarMain_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e) {
			switch(toolBarMain.Buttons.IndexOf(e.Button)) {
				case 0: //close
					Hide();
					break;
				case 2: 
					if(tabMain.SelectedIndex == 0) {
                        contextAdd.Show(this, new Point(22*COptions.AppScale, 195*COptions.AppScale));
					} else {
						if(comboWeek.SelectedIndex >= 0) {
                            AddPlan(comboWeek.SelectedIndex, this.GetDay());
						} else {
							CMessages.MessageOk("Brak tygodnia!");
						}
					}
					break;
				case 3: // korekty
					if(tabMain.SelectedIndex == 0) {
						contextKorekty.Show(this, new Point(75*COptions.AppScale, 232*COptions.AppScale));
					}
					break;
				case 5: // help
                    Cursor.Current = Cursors.WaitCursor;
					CForms.ShowHelp();
					break;
			}
		}
        #endregion

        #region advWizyty_CellClick()
        /// <summary>
        /// Action cells exist only in the selected-row template (Templates[1]). cellPos 8 is the
        /// position of cell_Edit among that template's cells, with delete at 9 and status at 10, so
        /// reordering the CellTemplates.Add calls shifts these offsets. The border is made flat,
        /// painted through DoEvents and held 30 ms as a press effect, then cleared after the
        /// action.
        /// </summary>
        private void advWizyty_CellClick(object sender, Renvaren.Controls.AdvancedList.CellEventArgs e) {
            int cellPos = 8;
            Row r = advWizyty.SelectedRow;
            int id = (int)r[0];
            
            switch(e.Cell.Name)    {
                case "cell_Edit":
                    advWizyty.Templates[1].CellTemplates[cellPos].Border = BorderType.Flat;
                    Application.DoEvents();
                    Thread.Sleep(30);
                    Edit();
                    advWizyty.Templates[1].CellTemplates[cellPos].Border = BorderType.None;
                    break;
                case "cell_Delete":
                    advWizyty.Templates[1].CellTemplates[cellPos+1].Border = BorderType.Flat;
                    Application.DoEvents();
                    Thread.Sleep(30);
                    Delete();
                    advWizyty.Templates[1].CellTemplates[cellPos+1].Border = BorderType.None;
                    break;
                case "cell_Status":
                    advWizyty.Templates[1].CellTemplates[cellPos+2].Border = BorderType.Flat;
                    Application.DoEvents();
                    Thread.Sleep(30);
                    ChangeStatus();
                    advWizyty.Templates[1].CellTemplates[cellPos+2].Border = BorderType.None;
                    break;
            }
        }
        #endregion

        #region advPlany_CellClick()
        /// <summary>
        /// Same press effect for the plan list: in its selected-row template, cell_Ok is at
        /// position 7, followed by edit at 8, delete at 9 and settlements at 10.
        /// </summary>
        private void advPlany_CellClick(object sender, Renvaren.Controls.AdvancedList.CellEventArgs e) {
            int cellPos = 7;
            Row r = advPlany.SelectedRow;
            int id = (int)r[0];
            
            switch(e.Cell.Name) {
                case "cell_Ok":
                    advPlany.Templates[1].CellTemplates[cellPos].Border = BorderType.Flat;
                    Application.DoEvents();
                    Thread.Sleep(30);
                    OkPlany();
                    advPlany.Templates[1].CellTemplates[cellPos].Border = BorderType.None;
                    break;
                case "cell_Edit":
                    advPlany.Templates[1].CellTemplates[cellPos+1].Border = BorderType.Flat;
                    Application.DoEvents();
                    Thread.Sleep(30);
                    EditPlany();
                    advPlany.Templates[1].CellTemplates[cellPos+1].Border = BorderType.None;
                    break;
                case "cell_Delete":
                    advPlany.Templates[1].CellTemplates[cellPos+2].Border = BorderType.Flat;
                    Application.DoEvents();
                    Thread.Sleep(30);
                    DeletePlany();
                    advPlany.Templates[1].CellTemplates[cellPos+2].Border = BorderType.None;
                    break;
                case "cell_Roz":
                    advPlany.Templates[1].CellTemplates[cellPos+3].Border = BorderType.Flat;
                    Application.DoEvents();
                    ShowRozliczenia();
                    Thread.Sleep(30);
                    advPlany.Templates[1].CellTemplates[cellPos+3].Border = BorderType.None;
                    break;
            }
        }
        #endregion

        #region ChangeStatus()
        /// <summary>
        /// XOR with 1 flips the send status between 0 and 1, e.g. 1 becomes 0. The new value is
        /// written to the database and to the row, so the icon updates without a reload.
        /// </summary>
        private void ChangeStatus() {
            if(CMessages.MessageYesNo("Zmienić status wysyłki?") == DialogResult.Yes) {
                Row r = advWizyty.SelectedRow;
                
                if(r != null) {
                    Cursor.Current = Cursors.WaitCursor;
                    int id = Convert.ToInt32(r["dok_Id"]);
                    int status = Convert.ToInt32(r["dok_Status"]) ^ 1;
                    CBase.ExecuteSql(String.Format("UPDATE dok_Dokumenty SET dok_Status={0} WHERE dok_Id={1}",status,id));
                    r["dok_Status"] = status;
                }
            }
        }
        #endregion

        #region ShowRozliczenia()
        /// <summary>
        /// Looks up the plan entry's customer id and opens that customer's settlements.
        /// </summary>
        private void ShowRozliczenia() {
            Row r = advPlany.SelectedRow;

            if(r != null) {
                Cursor.Current = Cursors.WaitCursor;
                string kntId = CBase.ExecuteString(String.Format("SELECT ple_KntId FROM ple_PlnElementy WHERE ple_Id={0}",Convert.ToInt32(r["ple_Id"])));

                Cursor.Current = Cursors.WaitCursor;
                CForms.ShowRozliczenia(kntId);

            }
        }
        #endregion

        #region Events
        private void dateTimeMain_ValueChanged(object sender,EventArgs e) {
            this.PopulateWizyty();
        }
        
        private void numericDay_ValueChanged(object sender,EventArgs e) {
            this.PopulateWizyty();
        }

        /// <summary>
        /// The new week takes pln_Tydzien equal to the current week count. With weeks 0, 1 and 2
        /// stored, it inserts 3, which appears as 4 after PopulateWeek.
        /// </summary>
        private void buttonWeekAdd_Click(object sender,EventArgs e) {
            if(CMessages.MessageYesNo("Dodać tydzień?") == DialogResult.Yes) {
                CBase.ExecuteSql(String.Format("INSERT INTO pln_Plany (pln_Kto,pln_Tydzien) VALUES (0,{0})",comboWeek.Items.Count));
                PopulateWeek();
                CMessages.MessageOk("Tydzień dodany.");
            }
        }

        private void buttonWeekDelete_Click(object sender,EventArgs e) {
            if(comboWeek.Items.Count > 0) {
                // The last combo item holds the shown number, so 1 is subtracted to get the stored
                // pln_Tydzien; a shown 4 deletes week 3.
                int tyd = (int)comboWeek.Items[comboWeek.Items.Count - 1] - 1;
                if(CMessages.MessageYesNo("Usunąć ostatni tydzień?") == DialogResult.Yes) {
                    CBase.ExecuteSql(String.Format("DELETE pln_Plany WHERE pln_Tydzien={0}",tyd));
                    PopulateWeek();
                    CMessages.MessageOk("Tydzień usunięty.");
                }
            } else {
                CMessages.MessageOk("Brak tygodnia do usunięcia!");
            }

        }

        /// <summary>
        /// Cancels the close and hides instead, so the same instance is reused when LoadForm is
        /// called again.
        /// </summary>
        private void FWizyty_Closing(object sender,System.ComponentModel.CancelEventArgs e) {
            e.Cancel = true;
            Hide();
        }

        private void comboWeek_SelectedIndexChanged(object sender,EventArgs e) {
            this.PopulatePlany();
        }

        private void comboDay_SelectedIndexChanged(object sender,EventArgs e) {
            this.PopulatePlany();
        }

        private void advWizyty_DoubleClick(object sender,EventArgs e) {
            this.Edit();
        }

        private void menuWizytyEdit_Click(object sender,EventArgs e) {
            this.Edit();
        }

        private void menuWizytyDelete_Click(object sender,EventArgs e) {
            this.Delete();
        }

        private void advPlany_DoubleClick(object sender,EventArgs e) {
            this.EditPlany();
        }

        private void menuPlanyEdit_Click(object sender,EventArgs e) {
            this.EditPlany();
        }

        private void menuPlanyDelete_Click(object sender,EventArgs e) {
            this.DeletePlany();
        }

        private void menuPlanySelect_Click(object sender,EventArgs e) {
            this.OkPlany();
        }

        private void menuPlanyRozlicz_Click(object sender,EventArgs e) {
            ShowRozliczenia();
        }

        private void menuFV_Click(object sender,EventArgs e) {
            this.Add(DOKUMENT.FV);
        }

        private void menuSP_Click(object sender,EventArgs e) {
            this.Add(DOKUMENT.SP);
        }

        private void menuWZ_Click(object sender,EventArgs e) {
            this.Add(DOKUMENT.WZ);
        }

        private void menuZK_Click(object sender,EventArgs e) {
            this.Add(DOKUMENT.ZK);
        }

        private void menuKorektaWEW_Click(object sender,EventArgs e) {
            ShowKorekty();
        }
        #endregion

        #region Disposed
		/// <summary>
		/// Disposes the designer container's components when called with disposing set, then lets
		/// the base form release the rest.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
        }
        #endregion
        #region InitializeComponent()
		/// <summary>
		/// Builds the controls. Each list has two row templates: index 0 for ordinary rows and
		/// index 1, the SelectedTemplateIndex, for the selected row with notes and action cells.
		/// Cells bound to dok_Status, dok_Typ or img_Status show the image whose index equals the
		/// column value; action cells show fixed imageButtons indexes.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FWizyty));
			this.rowTemplate1 = new Renvaren.Controls.AdvancedList.RowTemplate();
			this.textCell1 = new Renvaren.Controls.AdvancedList.TextCell();
			this.imageCell1 = new Renvaren.Controls.AdvancedList.ImageCell();
			this.imageStatus = new System.Windows.Forms.ImageList();
			this.imageCell2 = new Renvaren.Controls.AdvancedList.ImageCell();
			this.imageDocuments = new System.Windows.Forms.ImageList();
			this.textCell2 = new Renvaren.Controls.AdvancedList.TextCell();
			this.textCell3 = new Renvaren.Controls.AdvancedList.TextCell();
			this.textCell4 = new Renvaren.Controls.AdvancedList.TextCell();
			this.textCell5 = new Renvaren.Controls.AdvancedList.TextCell();
			this.rowTemplate2 = new Renvaren.Controls.AdvancedList.RowTemplate();
			this.textCell6 = new Renvaren.Controls.AdvancedList.TextCell();
			this.imageCell3 = new Renvaren.Controls.AdvancedList.ImageCell();
			this.imageCell4 = new Renvaren.Controls.AdvancedList.ImageCell();
			this.textCell7 = new Renvaren.Controls.AdvancedList.TextCell();
			this.textCell8 = new Renvaren.Controls.AdvancedList.TextCell();
			this.textCell9 = new Renvaren.Controls.AdvancedList.TextCell();
			this.textCell10 = new Renvaren.Controls.AdvancedList.TextCell();
			this.textCell11 = new Renvaren.Controls.AdvancedList.TextCell();
			this.imageCell5 = new Renvaren.Controls.AdvancedList.ImageCell();
			this.imageButtons = new System.Windows.Forms.ImageList();
			this.imageCell6 = new Renvaren.Controls.AdvancedList.ImageCell();
			this.imageCell7 = new Renvaren.Controls.AdvancedList.ImageCell();
			this.rowTemplate3 = new Renvaren.Controls.AdvancedList.RowTemplate();
			this.textCell12 = new Renvaren.Controls.AdvancedList.TextCell();
			this.imageCell8 = new Renvaren.Controls.AdvancedList.ImageCell();
			this.textCell13 = new Renvaren.Controls.AdvancedList.TextCell();
			this.textCell14 = new Renvaren.Controls.AdvancedList.TextCell();
			this.textCell15 = new Renvaren.Controls.AdvancedList.TextCell();
			this.textCell16 = new Renvaren.Controls.AdvancedList.TextCell();
			this.rowTemplate4 = new Renvaren.Controls.AdvancedList.RowTemplate();
			this.textCell17 = new Renvaren.Controls.AdvancedList.TextCell();
			this.imageCell9 = new Renvaren.Controls.AdvancedList.ImageCell();
			this.textCell18 = new Renvaren.Controls.AdvancedList.TextCell();
			this.textCell19 = new Renvaren.Controls.AdvancedList.TextCell();
			this.textCell20 = new Renvaren.Controls.AdvancedList.TextCell();
			this.textCell21 = new Renvaren.Controls.AdvancedList.TextCell();
			this.textCell22 = new Renvaren.Controls.AdvancedList.TextCell();
			this.imageCell10 = new Renvaren.Controls.AdvancedList.ImageCell();
			this.imageCell11 = new Renvaren.Controls.AdvancedList.ImageCell();
			this.imageCell12 = new Renvaren.Controls.AdvancedList.ImageCell();
			this.imageCell13 = new Renvaren.Controls.AdvancedList.ImageCell();
			this.imageToolbar = new System.Windows.Forms.ImageList();
			this.toolBarMain = new System.Windows.Forms.ToolBar();
			this.toolCancel = new System.Windows.Forms.ToolBarButton();
			this.toolSep1 = new System.Windows.Forms.ToolBarButton();
			this.toolAdd = new System.Windows.Forms.ToolBarButton();
			this.toolKorekty = new System.Windows.Forms.ToolBarButton();
			this.toolSep2 = new System.Windows.Forms.ToolBarButton();
			this.toolHelp = new System.Windows.Forms.ToolBarButton();
			this.panelMain = new System.Windows.Forms.Panel();
			this.label2 = new System.Windows.Forms.Label();
			this.dateTimeMain = new System.Windows.Forms.DateTimePicker();
			this.label1 = new System.Windows.Forms.Label();
			this.numericDay = new System.Windows.Forms.NumericUpDown();
			this.tabMain = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.advWizyty = new Renvaren.Controls.AdvancedList.AdvancedList();
			this.contextWizyty = new System.Windows.Forms.ContextMenu();
			this.menuWizytyEdit = new System.Windows.Forms.MenuItem();
			this.menuWizytyDelete = new System.Windows.Forms.MenuItem();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.advPlany = new Renvaren.Controls.AdvancedList.AdvancedList();
			this.contextPlany = new System.Windows.Forms.ContextMenu();
			this.menuPlanySelect = new System.Windows.Forms.MenuItem();
			this.menuPlanyEdit = new System.Windows.Forms.MenuItem();
			this.menuPlanyDelete = new System.Windows.Forms.MenuItem();
			this.menuPlanyRozlicz = new System.Windows.Forms.MenuItem();
			this.panelPlany = new System.Windows.Forms.Panel();
			this.buttonWeekDelete = new Renvaren.Controls.OutlookControls.ImageButton();
			this.comboDay = new System.Windows.Forms.ComboBox();
			this.buttonWeekAdd = new Renvaren.Controls.OutlookControls.ImageButton();
			this.comboWeek = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.contextAdd = new System.Windows.Forms.ContextMenu();
			this.menuZK = new System.Windows.Forms.MenuItem();
			this.menuFV = new System.Windows.Forms.MenuItem();
			this.menuSP = new System.Windows.Forms.MenuItem();
			this.menuWZ = new System.Windows.Forms.MenuItem();
			this.contextKorekty = new System.Windows.Forms.ContextMenu();
			this.menuKorektaWEW = new System.Windows.Forms.MenuItem();
			this.menuKorektaZEW = new System.Windows.Forms.MenuItem();
			this.imageToolbar32 = new System.Windows.Forms.ImageList();
			this.panelMain.SuspendLayout();
			this.tabMain.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.panelPlany.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.buttonWeekDelete)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonWeekAdd)).BeginInit();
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
			this.rowTemplate1.Height = 32;
			this.rowTemplate1.Name = "rowTemplate1";
			// 
			// textCell1
			// 
			this.textCell1.CellSource.ColumnName = "dok_Id";
			this.textCell1.Location = new System.Drawing.Point(0, 0);
			this.textCell1.Name = "dok_Id";
			this.textCell1.Size = new System.Drawing.Size(0, 0);
			// 
			// imageCell1
			// 
			this.imageCell1.AutoResize = true;
			this.imageCell1.AutoTransparent = true;
			this.imageCell1.CellSource.ColumnName = "dok_Status";
			this.imageCell1.ImageList = this.imageStatus;
			this.imageCell1.Location = new System.Drawing.Point(0, 0);
			this.imageCell1.Name = "dok_Status";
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
			this.imageCell2.CellSource.ColumnName = "dok_Typ";
			this.imageCell2.ImageList = this.imageDocuments;
			this.imageCell2.Location = new System.Drawing.Point(14, 0);
			this.imageCell2.Name = "dok_Typ";
			this.imageCell2.Size = new System.Drawing.Size(16, 16);
			// 
			// imageDocuments
			// 
			this.imageDocuments.Images.Clear();
			this.imageDocuments.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource4"))));
			this.imageDocuments.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource5"))));
			this.imageDocuments.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource6"))));
			this.imageDocuments.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource7"))));
			this.imageDocuments.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource8"))));
			// 
			// textCell2
			// 
			this.textCell2.CellSource.ColumnName = "dok_DataWyst";
			this.textCell2.FormatString = "{0:dd-MM-yyyy HH:mm}";
			this.textCell2.Location = new System.Drawing.Point(28, 0);
			this.textCell2.Name = "dok_DataWyst";
			this.textCell2.Size = new System.Drawing.Size(94, 16);
			// 
			// textCell3
			// 
			this.textCell3.CellSource.ColumnName = "dok_Numer";
			this.textCell3.Location = new System.Drawing.Point(120, 0);
			this.textCell3.Name = "dok_Numer";
			this.textCell3.Size = new System.Drawing.Size(-1, 16);
			// 
			// textCell4
			// 
			this.textCell4.CellSource.ColumnName = "knt_Nazwa";
			this.textCell4.Location = new System.Drawing.Point(0, 16);
			this.textCell4.Name = "knt_Nazwa";
			this.textCell4.Size = new System.Drawing.Size(80, 16);
			// 
			// textCell5
			// 
			this.textCell5.CellSource.ColumnName = "knt_Adres";
			this.textCell5.Location = new System.Drawing.Point(80, 16);
			this.textCell5.Name = "knt_Adres";
			this.textCell5.Size = new System.Drawing.Size(-1, 16);
			// 
			// rowTemplate2
			// 
			this.rowTemplate2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(255)));
			this.rowTemplate2.CellTemplates.Add(this.textCell6);
			this.rowTemplate2.CellTemplates.Add(this.imageCell3);
			this.rowTemplate2.CellTemplates.Add(this.imageCell4);
			this.rowTemplate2.CellTemplates.Add(this.textCell7);
			this.rowTemplate2.CellTemplates.Add(this.textCell8);
			this.rowTemplate2.CellTemplates.Add(this.textCell9);
			this.rowTemplate2.CellTemplates.Add(this.textCell10);
			this.rowTemplate2.CellTemplates.Add(this.textCell11);
			this.rowTemplate2.CellTemplates.Add(this.imageCell5);
			this.rowTemplate2.CellTemplates.Add(this.imageCell6);
			this.rowTemplate2.CellTemplates.Add(this.imageCell7);
			this.rowTemplate2.Height = 50;
			this.rowTemplate2.Name = "rowTemplate2";
			// 
			// textCell6
			// 
			this.textCell6.CellSource.ColumnName = "dok_Id";
			this.textCell6.Location = new System.Drawing.Point(0, 0);
			this.textCell6.Name = "dok_Id";
			this.textCell6.Size = new System.Drawing.Size(0, 0);
			// 
			// imageCell3
			// 
			this.imageCell3.AutoResize = true;
			this.imageCell3.AutoTransparent = true;
			this.imageCell3.CellSource.ColumnName = "dok_Status";
			this.imageCell3.ImageList = this.imageStatus;
			this.imageCell3.Location = new System.Drawing.Point(0, 0);
			this.imageCell3.Name = "dok_Status";
			this.imageCell3.Size = new System.Drawing.Size(16, 16);
			// 
			// imageCell4
			// 
			this.imageCell4.AutoResize = true;
			this.imageCell4.AutoTransparent = true;
			this.imageCell4.CellSource.ColumnName = "dok_Typ";
			this.imageCell4.ImageList = this.imageDocuments;
			this.imageCell4.Location = new System.Drawing.Point(14, 0);
			this.imageCell4.Name = "dok_Typ";
			this.imageCell4.Size = new System.Drawing.Size(16, 16);
			// 
			// textCell7
			// 
			this.textCell7.CellSource.ColumnName = "dok_DataWyst";
			this.textCell7.FormatString = "{0:dd-MM-yyyy HH:mm}";
			this.textCell7.Location = new System.Drawing.Point(28, 0);
			this.textCell7.Name = "dok_DataWyst";
			this.textCell7.Size = new System.Drawing.Size(94, 16);
			// 
			// textCell8
			// 
			this.textCell8.CellSource.ColumnName = "dok_Numer";
			this.textCell8.Location = new System.Drawing.Point(120, 0);
			this.textCell8.Name = "dok_Numer";
			this.textCell8.Size = new System.Drawing.Size(-1, 16);
			// 
			// textCell9
			// 
			this.textCell9.CellSource.ColumnName = "knt_Nazwa";
			this.textCell9.Location = new System.Drawing.Point(0, 16);
			this.textCell9.Name = "knt_Nazwa";
			this.textCell9.Size = new System.Drawing.Size(80, 16);
			// 
			// textCell10
			// 
			this.textCell10.CellSource.ColumnName = "knt_Adres";
			this.textCell10.Location = new System.Drawing.Point(80, 16);
			this.textCell10.Name = "knt_Adres";
			this.textCell10.Size = new System.Drawing.Size(-1, 16);
			// 
			// textCell11
			// 
			this.textCell11.CellSource.ColumnName = "dok_Uwagi";
			this.textCell11.Location = new System.Drawing.Point(54, 32);
			this.textCell11.Name = "dok_Uwagi";
			this.textCell11.Size = new System.Drawing.Size(-1, 16);
			// 
			// imageCell5
			// 
			this.imageCell5.AutoResize = true;
			this.imageCell5.AutoTransparent = true;
			this.imageCell5.CellSource.ConstantData = "1";
		    this.imageCell5.ImageIndex = 1;
			this.imageCell5.ImageList = this.imageButtons;
			this.imageCell5.Location = new System.Drawing.Point(2, 32);
			this.imageCell5.Name = "cell_Edit";
			this.imageCell5.Size = new System.Drawing.Size(16, 16);
			// 
			// imageButtons
			// 
			this.imageButtons.Images.Clear();
			this.imageButtons.Images.Add(((System.Drawing.Image)(resources.GetObject("resource9"))));
			this.imageButtons.Images.Add(((System.Drawing.Image)(resources.GetObject("resource10"))));
			this.imageButtons.Images.Add(((System.Drawing.Image)(resources.GetObject("resource11"))));
			this.imageButtons.Images.Add(((System.Drawing.Image)(resources.GetObject("resource12"))));
			this.imageButtons.Images.Add(((System.Drawing.Image)(resources.GetObject("resource13"))));
			this.imageButtons.Images.Add(((System.Drawing.Image)(resources.GetObject("resource14"))));
			// 
			// imageCell6
			// 
			this.imageCell6.AutoResize = true;
			this.imageCell6.AutoTransparent = true;
			this.imageCell6.CellSource.ConstantData = "2";
		    this.imageCell6.ImageIndex = 2;
			this.imageCell6.ImageList = this.imageButtons;
			this.imageCell6.Location = new System.Drawing.Point(20, 32);
			this.imageCell6.Name = "cell_Delete";
			this.imageCell6.Size = new System.Drawing.Size(16, 16);
			// 
			// imageCell7
			// 
			this.imageCell7.AutoResize = true;
			this.imageCell7.AutoTransparent = true;
			this.imageCell7.CellSource.ConstantData = "4";
		    this.imageCell7.ImageIndex = 4;
			this.imageCell7.ImageList = this.imageButtons;
			this.imageCell7.Location = new System.Drawing.Point(38, 32);
			this.imageCell7.Name = "cell_Status";
			this.imageCell7.Size = new System.Drawing.Size(16, 16);
			// 
			// rowTemplate3
			// 
			this.rowTemplate3.CellTemplates.Add(this.textCell12);
			this.rowTemplate3.CellTemplates.Add(this.imageCell8);
			this.rowTemplate3.CellTemplates.Add(this.textCell13);
			this.rowTemplate3.CellTemplates.Add(this.textCell14);
			this.rowTemplate3.CellTemplates.Add(this.textCell15);
			this.rowTemplate3.CellTemplates.Add(this.textCell16);
			this.rowTemplate3.Height = 32;
			this.rowTemplate3.Name = "rowTemplate3";
			// 
			// textCell12
			// 
			this.textCell12.CellSource.ColumnName = "ple_Id";
			this.textCell12.Location = new System.Drawing.Point(0, 0);
			this.textCell12.Name = "ple_Id";
			this.textCell12.Size = new System.Drawing.Size(0, 0);
			// 
			// imageCell8
			// 
			this.imageCell8.AutoResize = true;
			this.imageCell8.AutoTransparent = true;
			this.imageCell8.CellSource.ColumnName = "img_Status";
			this.imageCell8.ImageList = this.imageStatus;
			this.imageCell8.Location = new System.Drawing.Point(0, 0);
			this.imageCell8.Name = "img_Status";
			this.imageCell8.Size = new System.Drawing.Size(16, 16);
			// 
			// textCell13
			// 
			this.textCell13.Alignment = Renvaren.Controls.AdvancedList.Alignment.MiddleLeft;
			this.textCell13.CellSource.ColumnName = "ple_Godzina";
			this.textCell13.FormatString = "{0:00}:";
			this.textCell13.Location = new System.Drawing.Point(16, 0);
			this.textCell13.Name = "ple_Godzina";
			this.textCell13.Size = new System.Drawing.Size(20, 16);
			this.textCell13.TextFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			// 
			// textCell14
			// 
			this.textCell14.CellSource.ColumnName = "ple_Minuta";
			this.textCell14.FormatString = "{0:00}";
			this.textCell14.Location = new System.Drawing.Point(34, 0);
			this.textCell14.Name = "ple_Minuta";
			this.textCell14.Size = new System.Drawing.Size(20, 16);
			this.textCell14.TextFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			// 
			// textCell15
			// 
			this.textCell15.CellSource.ColumnName = "knt_Nazwa";
			this.textCell15.Location = new System.Drawing.Point(54, 0);
			this.textCell15.Name = "knt_Nazwa";
			this.textCell15.Size = new System.Drawing.Size(-1, 16);
			// 
			// textCell16
			// 
			this.textCell16.CellSource.ColumnName = "knt_Adres";
			this.textCell16.Location = new System.Drawing.Point(0, 16);
			this.textCell16.Name = "knt_Adres";
			this.textCell16.Size = new System.Drawing.Size(-1, 16);
			// 
			// rowTemplate4
			// 
			this.rowTemplate4.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(255)));
			this.rowTemplate4.CellTemplates.Add(this.textCell17);
			this.rowTemplate4.CellTemplates.Add(this.imageCell9);
			this.rowTemplate4.CellTemplates.Add(this.textCell18);
			this.rowTemplate4.CellTemplates.Add(this.textCell19);
			this.rowTemplate4.CellTemplates.Add(this.textCell20);
			this.rowTemplate4.CellTemplates.Add(this.textCell21);
			this.rowTemplate4.CellTemplates.Add(this.textCell22);
			this.rowTemplate4.CellTemplates.Add(this.imageCell10);
			this.rowTemplate4.CellTemplates.Add(this.imageCell11);
			this.rowTemplate4.CellTemplates.Add(this.imageCell12);
			this.rowTemplate4.CellTemplates.Add(this.imageCell13);
			this.rowTemplate4.Height = 48;
			this.rowTemplate4.Name = "rowTemplate4";
			// 
			// textCell17
			// 
			this.textCell17.CellSource.ColumnName = "ple_Id";
			this.textCell17.Location = new System.Drawing.Point(0, 0);
			this.textCell17.Name = "ple_Id";
			this.textCell17.Size = new System.Drawing.Size(0, 0);
			// 
			// imageCell9
			// 
			this.imageCell9.AutoResize = true;
			this.imageCell9.AutoTransparent = true;
			this.imageCell9.CellSource.ColumnName = "img_Status";
			this.imageCell9.ImageList = this.imageStatus;
			this.imageCell9.Location = new System.Drawing.Point(0, 0);
			this.imageCell9.Name = "img_Status";
			this.imageCell9.Size = new System.Drawing.Size(16, 16);
			// 
			// textCell18
			// 
			this.textCell18.Alignment = Renvaren.Controls.AdvancedList.Alignment.MiddleLeft;
			this.textCell18.CellSource.ColumnName = "ple_Godzina";
			this.textCell18.FormatString = "{0:00}:";
			this.textCell18.Location = new System.Drawing.Point(16, 0);
			this.textCell18.Name = "ple_Godzina";
			this.textCell18.Size = new System.Drawing.Size(20, 16);
			this.textCell18.TextFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			// 
			// textCell19
			// 
			this.textCell19.CellSource.ColumnName = "ple_Minuta";
			this.textCell19.FormatString = "{0:00}";
			this.textCell19.Location = new System.Drawing.Point(34, 0);
			this.textCell19.Name = "ple_Minuta";
			this.textCell19.Size = new System.Drawing.Size(20, 16);
			this.textCell19.TextFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			// 
			// textCell20
			// 
			this.textCell20.CellSource.ColumnName = "knt_Nazwa";
			this.textCell20.Location = new System.Drawing.Point(54, 0);
			this.textCell20.Name = "knt_Nazwa";
			this.textCell20.Size = new System.Drawing.Size(-1, 16);
			// 
			// textCell21
			// 
			this.textCell21.CellSource.ColumnName = "knt_Adres";
			this.textCell21.Location = new System.Drawing.Point(0, 16);
			this.textCell21.Name = "knt_Adres";
			this.textCell21.Size = new System.Drawing.Size(-1, 16);
			// 
			// textCell22
			// 
			this.textCell22.CellSource.ColumnName = "ple_Uwagi";
			this.textCell22.Location = new System.Drawing.Point(0, 74);
			this.textCell22.Name = "ple_Uwagi";
			this.textCell22.Size = new System.Drawing.Size(-1, 16);
			// 
			// imageCell10
			// 
			this.imageCell10.AutoResize = true;
			this.imageCell10.CellSource.ConstantData = "0";
			this.imageCell10.ImageIndex = 0;
			this.imageCell10.ImageList = this.imageButtons;
			this.imageCell10.Location = new System.Drawing.Point(2, 32);
			this.imageCell10.Name = "cell_Ok";
			this.imageCell10.Size = new System.Drawing.Size(16, 16);
			// 
			// imageCell11
			// 
			this.imageCell11.AutoResize = true;
			this.imageCell11.CellSource.ConstantData = "1";
			this.imageCell11.ImageIndex = 1;
			this.imageCell11.ImageList = this.imageButtons;
			this.imageCell11.Location = new System.Drawing.Point(20, 32);
			this.imageCell11.Name = "cell_Edit";
			this.imageCell11.Size = new System.Drawing.Size(16, 16);
			// 
			// imageCell12
			// 
			this.imageCell12.AutoResize = true;
			this.imageCell12.CellSource.ConstantData = "2";
			this.imageCell12.ImageIndex = 2;
			this.imageCell12.ImageList = this.imageButtons;
			this.imageCell12.Location = new System.Drawing.Point(38, 32);
			this.imageCell12.Name = "cell_Delete";
			this.imageCell12.Size = new System.Drawing.Size(16, 16);
			// 
			// imageCell13
			// 
			this.imageCell13.AutoResize = true;
			this.imageCell13.CellSource.ConstantData = "3";
			this.imageCell13.ImageIndex = 3;
			this.imageCell13.ImageList = this.imageButtons;
			this.imageCell13.Location = new System.Drawing.Point(56, 32);
			this.imageCell13.Name = "cell_Roz";
			this.imageCell13.Size = new System.Drawing.Size(16, 16);
			// 
			// imageToolbar
			// 
			this.imageToolbar.Images.Clear();
			this.imageToolbar.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource15"))));
			this.imageToolbar.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource16"))));
			this.imageToolbar.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource17"))));
			// 
			// toolBarMain
			// 
			this.toolBarMain.Buttons.Add(this.toolCancel);
			this.toolBarMain.Buttons.Add(this.toolSep1);
			this.toolBarMain.Buttons.Add(this.toolAdd);
			this.toolBarMain.Buttons.Add(this.toolKorekty);
			this.toolBarMain.Buttons.Add(this.toolSep2);
			this.toolBarMain.Buttons.Add(this.toolHelp);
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
			// toolAdd
			// 
			this.toolAdd.ImageIndex = 1;
			this.toolAdd.ToolTipText = "Nowy dokument";
			// 
			// toolKorekty
			// 
			this.toolKorekty.ImageIndex = 1;
			this.toolKorekty.ToolTipText = "Korekty";
			this.toolKorekty.Visible = false;
			// 
			// toolSep2
			// 
			this.toolSep2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolHelp
			// 
			this.toolHelp.ImageIndex = 2;
			this.toolHelp.ToolTipText = "Otwiera okno z pomocą";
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
			this.label2.Location = new System.Drawing.Point(2, 4);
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
			this.dateTimeMain.Location = new System.Drawing.Point(35, 2);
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
			this.label1.Location = new System.Drawing.Point(113, 4);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(62, 16);
			this.label1.Text = "Dni wstecz:";
			// 
			// numericDay
			// 
			this.numericDay.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.numericDay.Location = new System.Drawing.Point(177, 2);
			this.numericDay.Name = "numericDay";
			this.numericDay.Size = new System.Drawing.Size(57, 20);
			this.numericDay.TabIndex = 0;
			this.numericDay.ValueChanged += new System.EventHandler(this.numericDay_ValueChanged);
			// 
			// tabMain
			// 
			this.tabMain.Controls.Add(this.tabPage1);
			this.tabMain.Controls.Add(this.tabPage2);
			this.tabMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabMain.Location = new System.Drawing.Point(0, 0);
			this.tabMain.Name = "tabMain";
			this.tabMain.SelectedIndex = 0;
			this.tabMain.Size = new System.Drawing.Size(240, 268);
			this.tabMain.TabIndex = 4;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.advWizyty);
			this.tabPage1.Controls.Add(this.panelMain);
			this.tabPage1.Location = new System.Drawing.Point(0, 0);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(240, 245);
			this.tabPage1.Text = "Wizyty";
			// 
			// advWizyty
			// 
			this.advWizyty.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.advWizyty.ContextMenu = this.contextWizyty;
			this.advWizyty.DataRows.Clear();
			this.advWizyty.Dock = System.Windows.Forms.DockStyle.Fill;
			this.advWizyty.Location = new System.Drawing.Point(0, 24);
			this.advWizyty.Name = "advWizyty";
			this.advWizyty.SelectedTemplateIndex = 1;
			this.advWizyty.Size = new System.Drawing.Size(240, 221);
			this.advWizyty.TabIndex = 0;
			this.advWizyty.Templates.Add(this.rowTemplate1);
			this.advWizyty.Templates.Add(this.rowTemplate2);
			this.advWizyty.TouchScrolling = true;
			this.advWizyty.DoubleClick += new System.EventHandler(this.advWizyty_DoubleClick);
			this.advWizyty.CellClick += new CellEventHandler(this.advWizyty_CellClick);
			// 
			// contextWizyty
			// 
			this.contextWizyty.MenuItems.Add(this.menuWizytyEdit);
			this.contextWizyty.MenuItems.Add(this.menuWizytyDelete);
			// 
			// menuWizytyEdit
			// 
			this.menuWizytyEdit.Text = "Edytuj";
			this.menuWizytyEdit.Click += new System.EventHandler(this.menuWizytyEdit_Click);
			// 
			// menuWizytyDelete
			// 
			this.menuWizytyDelete.Text = "Usuń";
			this.menuWizytyDelete.Click += new System.EventHandler(this.menuWizytyDelete_Click);
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.advPlany);
			this.tabPage2.Controls.Add(this.panelPlany);
			this.tabPage2.Location = new System.Drawing.Point(0, 0);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(240, 245);
			this.tabPage2.Text = "Plan trasy";
			// 
			// advPlany
			// 
			this.advPlany.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.advPlany.ContextMenu = this.contextPlany;
			this.advPlany.DataRows.Clear();
			this.advPlany.Dock = System.Windows.Forms.DockStyle.Fill;
			this.advPlany.Location = new System.Drawing.Point(0, 26);
			this.advPlany.Name = "advPlany";
			this.advPlany.SelectedTemplateIndex = 1;
			this.advPlany.Size = new System.Drawing.Size(240, 219);
			this.advPlany.TabIndex = 1;
			this.advPlany.Templates.Add(this.rowTemplate3);
			this.advPlany.Templates.Add(this.rowTemplate4);
			this.advPlany.TouchScrolling = true;
			this.advPlany.DoubleClick += new System.EventHandler(this.advPlany_DoubleClick);
			this.advPlany.CellClick += new CellEventHandler(this.advPlany_CellClick);
			// 
			// contextPlany
			// 
			this.contextPlany.MenuItems.Add(this.menuPlanySelect);
			this.contextPlany.MenuItems.Add(this.menuPlanyEdit);
			this.contextPlany.MenuItems.Add(this.menuPlanyDelete);
			this.contextPlany.MenuItems.Add(this.menuPlanyRozlicz);
			// 
			// menuPlanySelect
			// 
			this.menuPlanySelect.Text = "Wybierz";
			this.menuPlanySelect.Click += new System.EventHandler(this.menuPlanySelect_Click);
			// 
			// menuPlanyEdit
			// 
			this.menuPlanyEdit.Text = "Edytuj";
			this.menuPlanyEdit.Click += new System.EventHandler(this.menuPlanyEdit_Click);
			// 
			// menuPlanyDelete
			// 
			this.menuPlanyDelete.Text = "Usuń";
			this.menuPlanyDelete.Click += new System.EventHandler(this.menuPlanyDelete_Click);
			// 
			// menuPlanyRozlicz
			// 
			this.menuPlanyRozlicz.Text = "Rozliczenia";
			this.menuPlanyRozlicz.Click += new System.EventHandler(this.menuPlanyRozlicz_Click);
			// 
			// panelPlany
			// 
			this.panelPlany.Controls.Add(this.buttonWeekDelete);
			this.panelPlany.Controls.Add(this.comboDay);
			this.panelPlany.Controls.Add(this.buttonWeekAdd);
			this.panelPlany.Controls.Add(this.comboWeek);
			this.panelPlany.Controls.Add(this.label3);
			this.panelPlany.Controls.Add(this.label4);
			this.panelPlany.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelPlany.Location = new System.Drawing.Point(0, 0);
			this.panelPlany.Name = "panelPlany";
			this.panelPlany.Size = new System.Drawing.Size(240, 26);
			// 
			// buttonWeekDelete
			// 
			this.buttonWeekDelete.BorderEnabled = true;
			this.buttonWeekDelete.ButtonStyle = Renvaren.Controls.OutlookControls.ImageButton.ButtonType.RoundRectangle;
			this.buttonWeekDelete.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.buttonWeekDelete.Location = new System.Drawing.Point(216, 2);
			this.buttonWeekDelete.Name = "buttonWeekDelete";
			this.buttonWeekDelete.Size = new System.Drawing.Size(20, 20);
			this.buttonWeekDelete.TabIndex = 22;
			this.buttonWeekDelete.TextDefault = "-";
			this.buttonWeekDelete.VistaButtonInflate = new System.Drawing.Size(-1, -1);
			this.buttonWeekDelete.Click += new System.EventHandler(this.buttonWeekDelete_Click);
			// 
			// comboDay
			// 
			this.comboDay.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.comboDay.Location = new System.Drawing.Point(35, 2);
			this.comboDay.Name = "comboDay";
			this.comboDay.Size = new System.Drawing.Size(76, 20);
			this.comboDay.TabIndex = 25;
			this.comboDay.SelectedIndexChanged += new System.EventHandler(this.comboDay_SelectedIndexChanged);
			// 
			// buttonWeekAdd
			// 
			this.buttonWeekAdd.BorderEnabled = true;
			this.buttonWeekAdd.ButtonStyle = Renvaren.Controls.OutlookControls.ImageButton.ButtonType.RoundRectangle;
			this.buttonWeekAdd.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.buttonWeekAdd.Location = new System.Drawing.Point(195, 2);
			this.buttonWeekAdd.Name = "buttonWeekAdd";
			this.buttonWeekAdd.Size = new System.Drawing.Size(20, 20);
			this.buttonWeekAdd.TabIndex = 21;
			this.buttonWeekAdd.TextDefault = "+";
			this.buttonWeekAdd.VistaButtonInflate = new System.Drawing.Size(-1, -1);
			this.buttonWeekAdd.Click += new System.EventHandler(this.buttonWeekAdd_Click);
			// 
			// comboWeek
			// 
			this.comboWeek.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.comboWeek.Location = new System.Drawing.Point(157, 2);
			this.comboWeek.Name = "comboWeek";
			this.comboWeek.Size = new System.Drawing.Size(36, 20);
			this.comboWeek.TabIndex = 4;
			this.comboWeek.SelectedIndexChanged += new System.EventHandler(this.comboWeek_SelectedIndexChanged);
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label3.Location = new System.Drawing.Point(1, 4);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(34, 16);
			this.label3.Text = "Dzień:";
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label4.Location = new System.Drawing.Point(113, 4);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(46, 16);
			this.label4.Text = "Tydzień:";
			// 
			// contextAdd
			// 
			this.contextAdd.MenuItems.Add(this.menuZK);
			this.contextAdd.MenuItems.Add(this.menuFV);
			this.contextAdd.MenuItems.Add(this.menuSP);
			this.contextAdd.MenuItems.Add(this.menuWZ);
			// 
			// menuZK
			// 
			this.menuZK.Text = "Zamówienie Klienta";
			this.menuZK.Click += new System.EventHandler(this.menuZK_Click);
			// 
			// menuFV
			// 
			this.menuFV.Text = "Faktura VAT";
			this.menuFV.Click += new System.EventHandler(this.menuFV_Click);
			// 
			// menuSP
			// 
			this.menuSP.Text = "Sprzedaż Paragonowa";
			this.menuSP.Click += new System.EventHandler(this.menuSP_Click);
			// 
			// menuWZ
			// 
			this.menuWZ.Text = "Wydanie Zewnętrzne";
			this.menuWZ.Click += new System.EventHandler(this.menuWZ_Click);
			// 
			// contextKorekty
			// 
			this.contextKorekty.MenuItems.Add(this.menuKorektaWEW);
			this.contextKorekty.MenuItems.Add(this.menuKorektaZEW);
			// 
			// menuKorektaWEW
			// 
			this.menuKorektaWEW.Text = "Korekta";
			this.menuKorektaWEW.Click += new System.EventHandler(this.menuKorektaWEW_Click);
			// 
			// menuKorektaZEW
			// 
			this.menuKorektaZEW.Text = "Korekta zewnętrzna";
			// 
			// imageToolbar32
			// 
			this.imageToolbar32.ImageSize = new System.Drawing.Size(32, 32);
			this.imageToolbar32.Images.Clear();
			this.imageToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource18"))));
			this.imageToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource19"))));
			this.imageToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource20"))));
			// 
			// FWizyty
			// 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.tabMain);
			this.Controls.Add(this.toolBarMain);
			this.Name = "FWizyty";
			this.Text = "Ładowanie...";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FWizyty_Closing);
			this.panelMain.ResumeLayout(false);
			this.tabMain.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.panelPlany.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.buttonWeekDelete)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonWeekAdd)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion        
    }
}
