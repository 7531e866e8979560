/*
 * Lets the user create or edit one visit row in ple_PlnElementy for a plan week and weekday.
 * LoadForm(week, day) clears the fields and inserts a placeholder row right away, keeping its
 * identity in pleId; LoadForm(idx) reads an existing row and its customer back into the detail
 * view. OK validates the time and customer, then updates the row keyed by pleId and the current
 * user. Cancel on a new plan deletes the placeholder, and PopulateKlient is public so a customer
 * can be loaded into kntId from outside.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using System.Globalization;
using System.Text;
using System.ComponentModel;

namespace Pocket_Seller
{
	public class FPlanyAdd : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList imageToolbar;
		private System.Windows.Forms.ToolBar toolBarMain;
		private System.Windows.Forms.ToolBarButton toolCancel;
		private System.Windows.Forms.Label labelInfo;
		private Renvaren.Controls.DetailView.DetailView detailMain;
		private System.Windows.Forms.ToolBarButton toolOk;
		private System.Windows.Forms.ToolBarButton toolSep1;
		private System.Windows.Forms.ToolBarButton toolKnt;
		private Renvaren.Controls.DetailView.ItemTextBox ple_Dzien;
		private Renvaren.Controls.DetailView.ItemDateTime ple_Godzina;
		private Renvaren.Controls.DetailView.ItemTextBox knt_Kod;
		private Renvaren.Controls.DetailView.ItemTextBox knt_Nazwa;
		private Renvaren.Controls.DetailView.ItemTextBox knt_Adres;
		private Renvaren.Controls.DetailView.ItemTextBox knt_Poczta;
		private Renvaren.Controls.DetailView.ItemTextBox knt_Miasto;
		private Renvaren.Controls.DetailView.ItemTextBox ple_Uwagi;
		private System.Windows.Forms.ImageList imageToolbar32;

		private int pleId;
		/// <summary>
		/// Zero-based week; SetDayWeek shows it as plnWeek+1.
		/// </summary>
		private int plnWeek;
		/// <summary>
		/// Weekday where 0 is Sunday and 6 is Saturday, as mapped in SetDayWeek.
		/// </summary>
		private int plnDay;
		/// <summary>
		/// Decides Cancel: true deletes the placeholder row after confirmation, false only closes.
		/// </summary>
		private bool plnNew = true;
		/// <summary>
		/// Customer id written to ple_KntId on save; empty until PopulateKlient runs.
		/// </summary>
		private string kntId = "";

        //###############################3
        // Konstruktor  ##################
        //#################################
        public FPlanyAdd()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FPlanyAdd));
			this.ple_Dzien = new Renvaren.Controls.DetailView.ItemTextBox();
			this.ple_Godzina = new Renvaren.Controls.DetailView.ItemDateTime();
			this.knt_Kod = new Renvaren.Controls.DetailView.ItemTextBox();
			this.knt_Nazwa = new Renvaren.Controls.DetailView.ItemTextBox();
			this.knt_Adres = new Renvaren.Controls.DetailView.ItemTextBox();
			this.knt_Poczta = new Renvaren.Controls.DetailView.ItemTextBox();
			this.knt_Miasto = new Renvaren.Controls.DetailView.ItemTextBox();
			this.ple_Uwagi = new Renvaren.Controls.DetailView.ItemTextBox();
			this.imageToolbar = new System.Windows.Forms.ImageList();
			this.toolBarMain = new System.Windows.Forms.ToolBar();
			this.toolOk = new System.Windows.Forms.ToolBarButton();
			this.toolCancel = new System.Windows.Forms.ToolBarButton();
			this.toolSep1 = new System.Windows.Forms.ToolBarButton();
			this.toolKnt = new System.Windows.Forms.ToolBarButton();
			this.labelInfo = new System.Windows.Forms.Label();
			this.detailMain = new Renvaren.Controls.DetailView.DetailView();
			this.imageToolbar32 = new System.Windows.Forms.ImageList();
			this.SuspendLayout();
			// 
			// ple_Dzien
			// 
			this.ple_Dzien.Enabled = false;
			this.ple_Dzien.Label = "Dzień:";
			this.ple_Dzien.Name = "ple_Dzien";
			this.ple_Dzien.TextBackColor = System.Drawing.Color.FromArgb(192, 192, 255);
			this.ple_Dzien.TextFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			// 
			// ple_Godzina
			// 
			this.ple_Godzina.DateTimeStyle = Renvaren.Controls.DetailView.RenvarenDateTimePickerStyle.Time;
			this.ple_Godzina.Label = "Godzina:";
			this.ple_Godzina.Name = "ple_Godzina";
			this.ple_Godzina.NoneText = "Wybierz godzinę";
			// 
			// knt_Kod
			// 
			this.knt_Kod.Enabled = false;
			this.knt_Kod.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.None;
			this.knt_Kod.Label = "Kod klienta:";
			this.knt_Kod.Name = "knt_Kod";
			this.knt_Kod.TextBackColor = System.Drawing.Color.PaleGoldenrod;
			// 
			// knt_Nazwa
			// 
			this.knt_Nazwa.Enabled = false;
			this.knt_Nazwa.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.None;
			this.knt_Nazwa.Label = "Nazwa:";
			this.knt_Nazwa.Name = "knt_Nazwa";
			this.knt_Nazwa.TextBackColor = System.Drawing.Color.PaleGoldenrod;
			// 
			// knt_Adres
			// 
			this.knt_Adres.Enabled = false;
			this.knt_Adres.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.None;
			this.knt_Adres.Label = "Adres:";
			this.knt_Adres.Name = "knt_Adres";
			this.knt_Adres.TextBackColor = System.Drawing.Color.PaleGoldenrod;
			// 
			// knt_Poczta
			// 
			this.knt_Poczta.Enabled = false;
			this.knt_Poczta.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.None;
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
			// ple_Uwagi
			// 
			this.ple_Uwagi.Border = true;
			this.ple_Uwagi.Height = 48;
			this.ple_Uwagi.Label = "Uwagi:";
			this.ple_Uwagi.MultiLine = true;
			this.ple_Uwagi.Name = "ple_Uwagi";
			this.ple_Uwagi.WordWrap = true;
			// 
			// imageToolbar
			// 
			this.imageToolbar.Images.Clear();
			this.imageToolbar.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource"))));
			this.imageToolbar.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource1"))));
			this.imageToolbar.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource2"))));
			// 
			// toolBarMain
			// 
			this.toolBarMain.Buttons.Add(this.toolOk);
			this.toolBarMain.Buttons.Add(this.toolCancel);
			this.toolBarMain.Buttons.Add(this.toolSep1);
			this.toolBarMain.Buttons.Add(this.toolKnt);
			this.toolBarMain.ImageList = this.imageToolbar;
			this.toolBarMain.Name = "toolBarMain";
			this.toolBarMain.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarMain_ButtonClick);
			// 
			// toolOk
			// 
			this.toolOk.ImageIndex = 0;
			this.toolOk.ToolTipText = "Zamyka i zapisuje plan wizyty";
			// 
			// toolCancel
			// 
			this.toolCancel.ImageIndex = 1;
			this.toolCancel.ToolTipText = "Zamyka okno bez zapisywania";
			// 
			// toolSep1
			// 
			this.toolSep1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolKnt
			// 
			this.toolKnt.ImageIndex = 2;
			this.toolKnt.ToolTipText = "Otwiera okno z listą klientów";
			// 
			// labelInfo
			// 
			this.labelInfo.BackColor = System.Drawing.SystemColors.Control;
			this.labelInfo.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelInfo.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelInfo.Location = new System.Drawing.Point(0, 0);
			this.labelInfo.Name = "labelInfo";
			this.labelInfo.Size = new System.Drawing.Size(240, 16);
			this.labelInfo.Text = "Plan wizyty";
			// 
			// detailMain
			// 
			this.detailMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.detailMain.Items.Add(this.ple_Dzien);
			this.detailMain.Items.Add(this.ple_Godzina);
			this.detailMain.Items.Add(this.knt_Kod);
			this.detailMain.Items.Add(this.knt_Nazwa);
			this.detailMain.Items.Add(this.knt_Adres);
			this.detailMain.Items.Add(this.knt_Poczta);
			this.detailMain.Items.Add(this.knt_Miasto);
			this.detailMain.Items.Add(this.ple_Uwagi);
			this.detailMain.LabelWidth = 75;
			this.detailMain.Location = new System.Drawing.Point(0, 16);
			this.detailMain.Name = "detailMain";
			this.detailMain.Size = new System.Drawing.Size(240, 252);
			this.detailMain.TabIndex = 7;
			// 
			// imageToolbar32
			// 
			this.imageToolbar32.ImageSize = new System.Drawing.Size(32, 32);
			this.imageToolbar32.Images.Clear();
			this.imageToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource3"))));
			this.imageToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource4"))));
			this.imageToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource5"))));
			// 
			// FPlanyAdd
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.detailMain);
			this.Controls.Add(this.labelInfo);
			this.Controls.Add(this.toolBarMain);
			this.Name = "FPlanyAdd";
			this.Text = "Ładowanie...";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FPlanyAdd_Closing);
			this.ResumeLayout(false);
		}

        //**********************************************
        public void LoadForm(int week, int day)
		{
			Cursor.Current = Cursors.WaitCursor;
			SetResolution();

			this.Text = "Nowy plan wizyty";
			plnNew = true;
			plnWeek = week;
			plnDay = day;

			// Clearing first, then SetDayWeek, puts the day label into the emptied view;
			// DocumentNew runs before Show so pleId already names a real row when any button is
			// pressed.
			DocumentClear();
			SetDayWeek();
			DocumentNew();
			Show();
			
			Cursor.Current = Cursors.Default;
		}

        //*****************************************
        public void LoadForm(int idx)
		{
			Cursor.Current = Cursors.WaitCursor;
			SetResolution();

			this.Text = "Plan wizyty";
			plnNew = false;
			pleId = idx;
		
			Populate(idx);
			SetDayWeek();
			Show();

			Cursor.Current = Cursors.Default;
		}

        //***************************************
        private void SetResolution()
		{
			// Both image lists hold three icons in the same order, so the buttons' ImageIndex
			// values stay valid after the swap.
			if (COptions.AppScale > 1)
			{
				this.toolBarMain.ImageList = this.imageToolbar32;
			}
		}

        //*************************************
        private void Populate(int idx)
		{
			SqlCeDataReader rsc = CBase.GetReader("SELECT * FROM ple_PlnElementy WHERE ple_Id="+idx.ToString()+"");
			if (rsc.Read())
			{
				// Only the time part is used; for example ple_Godzina 9 and ple_Minuta 30 give
				// 09:30 on the fixed base date.
				DateTime time = DateTime.ParseExact("01-01-2000 00:00:00", "MM-dd-yyyy HH:mm:ss", CultureInfo.InvariantCulture);
				int hour = (int)rsc["ple_Godzina"];
				int min = (int)rsc["ple_Minuta"];
				// The label shows the row's own day and week.
				plnDay = (int)rsc["ple_Dzien"];
				using (SqlCeCommand cmd = CBase.GetCommand("SELECT pln_Tydzien FROM pln_Plany WHERE pln_Id=?"))
				{
					cmd.Parameters.Add(new SqlCeParameter("pln_Id", System.Data.SqlDbType.Int)).Value = rsc["ple_PlnId"];
					plnWeek = Convert.ToInt32(cmd.ExecuteScalar());
				}
				time = time.AddHours(hour);
				time = time.AddMinutes(min);

				this.detailMain.Items["ple_Godzina"].Value = time;
				this.detailMain.Items["ple_Uwagi"].Text = rsc["ple_Uwagi"].ToString();

				// PopulateKlient copies this id into the kntId field, so a later save keeps the
				// same customer.
				string kntId = rsc["ple_KntId"].ToString();
				PopulateKlient(kntId);
			}
			rsc.Close();
		}

		// **********************************************
		public void PopulateKlient(string knt)
		{
			kntId = knt;
			// Quotes are doubled and null becomes an empty id; if no customer row matches, the
			// fields keep their previous text.
			SqlCeDataReader rsc = CBase.GetReader("SELECT * FROM knt_Kontrahenci WHERE knt_Id='"+(knt ?? "").Replace("'", "''")+"'");
			if (rsc.Read())
			{
				this.detailMain.Items["knt_Kod"].Text = rsc["knt_Kod"].ToString();
				this.detailMain.Items["knt_Nazwa"].Text = rsc["knt_Nazwa"].ToString();
				this.detailMain.Items["knt_Adres"].Text = rsc["knt_Adres"].ToString();
				this.detailMain.Items["knt_Poczta"].Text = rsc["knt_Poczta"].ToString();
				this.detailMain.Items["knt_Miasto"].Text = rsc["knt_Miasto"].ToString();
			}
			rsc.Close();
		}

        //*****************************************
        private int GetPlanId()
		{
			return CBase.ExecuteInteger("SELECT pln_Id FROM pln_Plany WHERE pln_Tydzien="+plnWeek.ToString()+"");
		}

        //*****************************************
        private void SetDayWeek()
		{
			// Example: plnWeek 0 and plnDay 3 give "Środa, Tydzień: 1"; a plnDay outside 0–6
			// leaves the day name empty.
			int w = plnWeek+1;
			string sDay = "";
			switch (plnDay)
			{
				case 0: sDay = "Niedziela";
					break;
				case 1: sDay = "Poniedziałek";
					break;
				case 2: sDay = "Wtorek";
					break;
				case 3: sDay = "Środa";
					break;
				case 4: sDay = "Czwartek";
					break;
				case 5: sDay = "Piątek";
					break;
				case 6: sDay = "Sobota";
					break;
			}
			this.detailMain.Items["ple_Dzien"].Text = sDay+", Tydzień: "+w;
		}


        //*****************************************
        private void DocumentClear()
		{
			this.detailMain.ClearContents();
		}

        //*****************************************
        private void DocumentNew()
		{
			try
			{
				int planId = GetPlanId();

				// The row starts with hour and minute 0 and no customer; DocumentSave only
				// updates, so this row must exist first.
				StringBuilder sql = new StringBuilder("INSERT INTO ple_PlnElementy(ple_PlnId,ple_PlnKto,ple_Dzien,ple_Godzina,ple_Minuta) VALUES (");
				sql.Append(planId+",");
				sql.Append(COptions.UsrId+",");
				sql.Append(plnDay.ToString()+",0,0)");
				
				CBase.ExecuteSql(sql.ToString());
		        
				// Read right after the insert so it returns the new ple_Id.
				pleId = CBase.ExecuteInteger("SELECT @@IDENTITY");
			}
			catch (SqlCeException e)
			{ CError.ShowSqlError(e); }
			catch (Exception e)
			{ CError.ShowStdError(e); }
			finally
			{ Cursor.Current = Cursors.Default;	}
		}

        //*************************************
        private bool DocumentSave()
		{
			try
			{
				int hour = 0;
				int min = 0;
				// The cast needs a non-null time; DocumentCheck rejects a missing time before this
				// runs.
				DateTime time = (DateTime)this.detailMain.Items["ple_Godzina"].Value;
				hour = time.Hour;
				min = time.Minute;

				// Arguments fill {0} to {5} in order; the user filter means only a row belonging
				// to COptions.UsrId is changed.
				CBase.ExecuteSql(String.Format("UPDATE ple_PlnElementy SET ple_KntId='{2}',ple_Godzina={3},ple_Minuta={4},ple_Uwagi='{5}' WHERE ple_Id={0} AND ple_PlnKto={1}",
					pleId,COptions.UsrId,(kntId ?? "").Replace("'", "''"),hour,min,CTools.GetSqlString(this.detailMain.Items["ple_Uwagi"].Text)));
				return true;
			}
			catch (SqlCeException e)
			{ CError.ShowSqlError(e); }
			catch (Exception e)
			{ CError.ShowStdError(e); }
			finally
			{ Cursor.Current = Cursors.Default;	}
			return false;
		}

		//**************************************
		private void DocumentDelete()
		{
			// Matches on both id and user, like the update in DocumentSave.
			CBase.ExecuteSql("DELETE ple_PlnElementy WHERE ple_Id="+pleId+" AND ple_PlnKto="+COptions.UsrId+"");
		}

        //****************************************
        private bool DocumentCheck()
		{
			bool ok = true;
			
			// Checks run in order and only the first failure is reported; the customer is judged
			// by the shown name, not by kntId.
			if (this.detailMain.Items["ple_Godzina"].Value==null)
			{
				CMessages.MessageOk("Nie można zapisać! Wybierz godzinę.");
				ok = false;
			}
			else if (this.detailMain.Items["knt_Nazwa"].Text.Length==0)
			{
				CMessages.MessageOk("Nie można zapisać! Brak klienta.");
				ok = false;
			}

			return ok;
		}
    	
		// *************************************
		private void toolBarMain_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// Positions follow the order the buttons were added: 0 OK, 1 Cancel, 2 separator, 3
			// customer list.
			int index = this.toolBarMain.Buttons.IndexOf(e.Button);
			switch (index)
			{
				case 0:		if (DocumentCheck() && DocumentSave())
							{
								// The plan list is refreshed before closing so it shows the saved
								// visit; a failed save keeps the form open.
								CForms.PopulatePlany();
								this.Close();
							}
							break;
				case 1:		if (plnNew) 
							{
								DialogResult res = CMessages.MessageYesNo("Anulować plan i wyjść bez zapisywania?");
								if (res==DialogResult.Yes)
								{ 
									DocumentDelete();
									// Refreshed after the delete so the removed placeholder no
									// longer appears.
									CForms.PopulatePlany();
									this.Close(); 
								}
							}
							else this.Close();
							break;
				// The form stays open while the customer list is shown.
				case 3:		Cursor.Current = Cursors.WaitCursor;
							CForms.ShowKlienci(KLIENT.Plan);
							break;
			}
		}

		private void FPlanyAdd_Closing(object sender, CancelEventArgs e)
		{
			// The detail view is disposed each time the form closes.
			this.detailMain.Dispose();
		}

	}
}
