/*
 * Shows, captures and stores a handwritten signature for one document, kept as JPG bytes in the
 * dop_DokPodpisy table under the document id. LoadForm sets that id, hides the OK button for
 * documents already sent, and loads any saved signature into the ink box. The OK button saves and
 * then closes the form, and Cancel closes it after the user confirms. The cleared flag, set by the
 * clear button, lets Save remove a stored row when the user wiped the box.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using OpenNETCF.Net;

namespace Pocket_Seller
{
	public class FPodpis : System.Windows.Forms.Form
	{
		private int dokId;
		/// <summary>
		/// Lets Save tell a box the user wiped apart from one that was simply never signed.
		/// </summary>
		private bool cleared;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolBar toolBarMain;
		private System.Windows.Forms.ToolBarButton toolCancel;
		private System.Windows.Forms.ImageList imageToolbar;
		private System.Windows.Forms.ToolBarButton toolOk;
		private System.Windows.Forms.Label labelInfo;
		private System.Windows.Forms.Panel panelMain;
		private System.Windows.Forms.Label label1;
		private Renvaren.Controls.OutlookControls.InkBox inkBoxMain;
		private Renvaren.Controls.OutlookControls.ImageButton btnClearPodpis;
		private System.Windows.Forms.ImageList imageToolbar32;

		public FPodpis()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		#region public methods

		public void LoadForm(int dokId, bool dokSend)
		{
			Cursor.Current=Cursors.WaitCursor;
			
			SetResolution();
			
			// When dokSend is true, OK is hidden and only Cancel remains, so nothing can be saved.
			toolOk.Visible=(dokSend!=true);
			this.dokId=dokId;
			this.Text="Podpis";
			Populate();
			this.Show();

			Cursor.Current=Cursors.Default;
		}

		#endregion

		#region private methods


		private void SetResolution()
		{
			// The 32-pixel list holds its icons in the same order, so the buttons' ImageIndex
			// values stay valid.
			if(COptions.AppScale>1)
			{
				this.toolBarMain.ImageList=this.imageToolbar32;
			}
		}


		private void Populate()
		{
			// Clearing first leaves the box blank when no row exists and the query returns null.
			inkBoxMain.Clear();
			byte[] podpis=CBase.ExecuteStream(string.Format("SELECT dop_Podpis FROM dop_DokPodpisy WHERE dop_DokId={0}",dokId));
			if(podpis!=null)
			{
				MemoryStream mem=new MemoryStream(podpis);
				inkBoxMain.Load(mem,Renvaren.Controls.OutlookControls.InkBox.BitmapType.JPG,false);
			}
		}

		private void Save()
		{
			// The count picks the statement: 0 inserts a new row with the current user id, and
			// anything else updates the existing row.
			int ilosc=CBase.ExecuteInteger(string.Format("SELECT COUNT(dop_Id) FROM dop_DokPodpisy WHERE dop_DokId={0}",dokId));
			MemoryStream stream=new MemoryStream();
			inkBoxMain.Save(stream,Renvaren.Controls.OutlookControls.InkBox.BitmapType.JPG, false);
			
			string str="";
			// With ink present, the '?' is bound to the JPG bytes. An empty, cleared box with a
			// row deletes it. An empty box that was never cleared writes nothing.
			if(ilosc==0)
			{
				str=string.Format("INSERT INTO dop_DokPodpisy (dop_DokKto,dop_DokId,dop_Podpis) VALUES ({0},{1},?)",COptions.UsrId,dokId);
			}
			else
			{			
				str=string.Format("UPDATE dop_DokPodpisy SET dop_Podpis=? WHERE dop_DokId={0}",dokId);
			}	
			//save ink	
			if(inkBoxMain.IsEmpty==false)
				CBase.ExecuteStream(str,"dop_Podpis",stream.ToArray());
			else if(cleared && ilosc>0)
				using(SqlCeCommand cmd=CBase.GetCommand("DELETE FROM dop_DokPodpisy WHERE dop_DokId=?"))
				{
					cmd.Parameters.Add(new SqlCeParameter("dop_DokId",System.Data.SqlDbType.Int)).Value=dokId;
					cmd.ExecuteNonQuery();
				}
		}

		#endregion

		#region events

		private void toolBarMain_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// Indices follow the order the buttons were added: 0 is OK, 1 is Cancel.
			int index=this.toolBarMain.Buttons.IndexOf(e.Button);
			switch(index)
			{
				case 0://ok
					// Save runs before Close because the Closing handler disposes the ink box.
					Save();
					this.Close();
					break;
				case 1://cancel
					if(CMessages.MessageYesNo("Wyjść bez zapisywania?")==DialogResult.Yes)
					{
						this.Close();
					}
				break;
			}	
		}

		private void btnClearPodpis_Click(object sender, System.EventArgs e)
		{
			if(CMessages.MessageYesNo("Wyczyścić?")==DialogResult.Yes)
			{
				inkBoxMain.Clear();
				cleared=true;
			}
		}

		private void FPodpis_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			this.inkBoxMain.Dispose();
		}

		#endregion

		#region generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FPodpis));
			this.toolBarMain = new System.Windows.Forms.ToolBar();
			this.toolOk = new System.Windows.Forms.ToolBarButton();
			this.toolCancel = new System.Windows.Forms.ToolBarButton();
			this.imageToolbar = new System.Windows.Forms.ImageList();
			this.labelInfo = new System.Windows.Forms.Label();
			this.panelMain = new System.Windows.Forms.Panel();
			this.btnClearPodpis = new Renvaren.Controls.OutlookControls.ImageButton();
			this.label1 = new System.Windows.Forms.Label();
			this.inkBoxMain = new Renvaren.Controls.OutlookControls.InkBox();
			this.imageToolbar32 = new System.Windows.Forms.ImageList();
			this.panelMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolBarMain
			// 
			this.toolBarMain.Buttons.Add(this.toolOk);
			this.toolBarMain.Buttons.Add(this.toolCancel);
			this.toolBarMain.ImageList = this.imageToolbar;
			this.toolBarMain.Name = "toolBarMain";
			this.toolBarMain.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarMain_ButtonClick);
			// 
			// toolOk
			// 
			this.toolOk.ImageIndex = 1;
			// 
			// toolCancel
			// 
			this.toolCancel.ImageIndex = 0;
			// 
			// imageToolbar
			// 
			this.imageToolbar.Images.Clear();
			this.imageToolbar.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource"))));
			this.imageToolbar.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource1"))));
			// 
			// labelInfo
			// 
			this.labelInfo.BackColor = System.Drawing.SystemColors.Control;
			this.labelInfo.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelInfo.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelInfo.Location = new System.Drawing.Point(0, 0);
			this.labelInfo.Name = "labelInfo";
			this.labelInfo.Size = new System.Drawing.Size(240, 16);
			this.labelInfo.Text = "Podpis";
			// 
			// panelMain
			// 
			this.panelMain.Controls.Add(this.btnClearPodpis);
			this.panelMain.Controls.Add(this.label1);
			this.panelMain.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelMain.Location = new System.Drawing.Point(0, 16);
			this.panelMain.Name = "panelMain";
			this.panelMain.Size = new System.Drawing.Size(240, 33);
			// 
			// btnClearPodpis
			// 
			this.btnClearPodpis.BackColor = System.Drawing.Color.Transparent;
			this.btnClearPodpis.BorderColor = System.Drawing.Color.DarkGray;
			this.btnClearPodpis.BorderEnabled = true;
			this.btnClearPodpis.ButtonStyle = Renvaren.Controls.OutlookControls.ImageButton.ButtonType.ToolButton;
			this.btnClearPodpis.Checked = false;
			this.btnClearPodpis.FocusedColor = System.Drawing.Color.Black;
			this.btnClearPodpis.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.btnClearPodpis.GradientColors = new Renvaren.Controls.OutlookControls.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.Black, Renvaren.Controls.OutlookControls.FillDirection.Vertical);
			this.btnClearPodpis.GradientColorsPressed = new Renvaren.Controls.OutlookControls.GradientColor(System.Drawing.Color.Black, System.Drawing.Color.LightGray, Renvaren.Controls.OutlookControls.FillDirection.Vertical);
			this.btnClearPodpis.ImageLocation = new System.Drawing.Point(-1, -1);
			this.btnClearPodpis.Location = new System.Drawing.Point(180, 7);
			this.btnClearPodpis.MaxStretchImageSize = new System.Drawing.Size(-1, -1);
			this.btnClearPodpis.Name = "btnClearPodpis";
			this.btnClearPodpis.PressedBackColor = System.Drawing.Color.PowderBlue;
			this.btnClearPodpis.PressedBorderColor = System.Drawing.Color.SteelBlue;
			this.btnClearPodpis.Size = new System.Drawing.Size(50, 20);
			this.btnClearPodpis.TabIndex = 21;
			this.btnClearPodpis.TextDefault = "Wyczyść";
			this.btnClearPodpis.TextLocation = new System.Drawing.Point(-1, -1);
			this.btnClearPodpis.VistaButtonInflate = new System.Drawing.Size(-1, -1);
			this.btnClearPodpis.Click += new System.EventHandler(this.btnClearPodpis_Click);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label1.Location = new System.Drawing.Point(7, 10);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(123, 20);
			this.label1.Text = "Podpisz dokument";
			// 
			// inkBoxMain
			// 
			this.inkBoxMain.BackColor = System.Drawing.Color.White;
			this.inkBoxMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.inkBoxMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.inkBoxMain.ForeColor = System.Drawing.Color.Black;
			this.inkBoxMain.Location = new System.Drawing.Point(0, 49);
			this.inkBoxMain.Name = "inkBoxMain";
			this.inkBoxMain.Size = new System.Drawing.Size(240, 219);
			this.inkBoxMain.TabIndex = 4;
			// 
			// imageToolbar32
			// 
			this.imageToolbar32.ImageSize = new System.Drawing.Size(32, 32);
			this.imageToolbar32.Images.Clear();
			this.imageToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource2"))));
			this.imageToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource3"))));
			// 
			// FPodpis
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.inkBoxMain);
			this.Controls.Add(this.panelMain);
			this.Controls.Add(this.labelInfo);
			this.Controls.Add(this.toolBarMain);
			this.Name = "FPodpis";
			this.Text = "Ładowanie...";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FPodpis_Closing);
			this.panelMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
		#endregion
	}
}
