/*
 * Shows a searchable list of customers from the knt_Kontrahenci table and sends the picked
 * customer on to other screens. The form is reused rather than recreated: closing only hides it,
 * and each LoadForm call sets the mode in eSave and rebuilds the list. A search runs through
 * Populate, which joins GetSqlWhere and GetSqlOrder into one query and reloads the list from it.
 * The row actions (in-row image cells, context menu, double-click, toolbar) all read the selected
 * row's first column, knt_Id, and hand it to CForms. Only the toggle state is saved, through
 * COptions, when the form is deactivated.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using System.Text;

using Renvaren.Controls.AdvancedList;

namespace Pocket_Seller
{
	public class FKlienci : Form
	{
		/// <summary>
		/// Mode for this visit of the form: it chooses what SelectKlient and a double-click do, and
		/// Kasa also limits the list to rows with knt_Winien=1.
		/// </summary>
		private KLIENT eSave;
		/// <summary>
		/// Set only by the two-argument LoadForm, so the one-argument overload keeps whatever an
		/// earlier call left here.
		/// </summary>
		private int typDokumentu;

		private IContainer components;
		private Renvaren.Controls.AdvancedList.AdvancedList advMain;
		private System.Windows.Forms.ToolBar toolBarMain;
		private System.Windows.Forms.ToolBarButton toolClose;
		private System.Windows.Forms.ImageList imageToolbar;
		private System.Windows.Forms.ToolBarButton toolSep1;
		private System.Windows.Forms.ToolBarButton toolHelp;
		private System.Windows.Forms.TextBox textSearch;
		private System.Windows.Forms.ComboBox comboSearch;
		private System.Windows.Forms.ImageList imageBlokada;
		private System.Windows.Forms.Panel panelSearch;
		private System.Windows.Forms.ImageList imageWinien;
		private System.Windows.Forms.ToolBarButton toolSep2;
		private System.Windows.Forms.ToolBarButton toolInside;
		private System.Windows.Forms.ImageList imageButtons;
		private System.Windows.Forms.ContextMenu contextMain;
		private System.Windows.Forms.MenuItem menuSelect;
		private System.Windows.Forms.MenuItem menuShow;
		private System.Windows.Forms.MenuItem menuRozliczenia;
		private System.Windows.Forms.MenuItem menuKomentarze;
		private UKeyboard keyboardAlpha;
		private Renvaren.Controls.OutlookControls.ImageButton buttonSearch;
		private System.Windows.Forms.ImageList imageToolbar32;
		private Renvaren.Controls.AdvancedList.RowTemplate rowTemplate1;
		private Renvaren.Controls.AdvancedList.TextCell textCell1;
		private Renvaren.Controls.AdvancedList.TextCell textCell2;
		private Renvaren.Controls.AdvancedList.ImageCell imageCell1;
		private Renvaren.Controls.AdvancedList.ImageCell imageCell2;
		private Renvaren.Controls.AdvancedList.TextCell textCell3;
		private Renvaren.Controls.AdvancedList.TextCell textCell4;
		private Renvaren.Controls.AdvancedList.RowTemplate rowTemplate2;
		private Renvaren.Controls.AdvancedList.TextCell textCell5;
		private Renvaren.Controls.AdvancedList.TextCell textCell6;
		private Renvaren.Controls.AdvancedList.ImageCell imageCell3;
		private Renvaren.Controls.AdvancedList.ImageCell imageCell4;
		private Renvaren.Controls.AdvancedList.TextCell textCell7;
		private Renvaren.Controls.AdvancedList.TextCell textCell8;
		private Renvaren.Controls.AdvancedList.ImageCell imageCell5;
		private Renvaren.Controls.AdvancedList.ImageCell imageCell6;
		private Renvaren.Controls.AdvancedList.ImageCell imageCell7;
		private Renvaren.Controls.AdvancedList.ImageCell imageCell8;
		private System.Windows.Forms.ToolBarButton toolAdd;
		private Renvaren.Controls.AdvancedList.ImageCell cell_Del;

		#region Initialization
		public FKlienci()
		{
			InitializeComponent();

			// The combo needs a valid index before the first search; LoadForm replaces it with the
			// saved COptions.KntSearch.
			comboSearch.SelectedIndex = 0;

			// Restores the toggle that FKlienci_Deactivate saved, which makes the search match
			// from the start of the text.
			toolInside.Pushed = COptions.KntInside == 1;
		}

		public void LoadForm(KLIENT eSave)
		{
			Cursor.Current = Cursors.WaitCursor;

			SetResolution();

			this.eSave = eSave;
			Text = "Klienci";
			comboSearch.SelectedIndex = COptions.KntSearch;

			// With the KntCzyscListe option set to 1, the form opens with an empty list, and the
			// user must search to see any rows.
			Populate(COptions.KntCzyscListe == 1);

			this.Show();

			Cursor.Current = Cursors.Default;
		}

		public void LoadForm(KLIENT eSave, int typDokumentu)
		{
			Cursor.Current = Cursors.WaitCursor;

			SetResolution();

			this.eSave = eSave;
			this.typDokumentu = typDokumentu;
			Text = "Klienci";
			comboSearch.SelectedIndex = COptions.KntSearch;

			Populate(COptions.KntCzyscListe == 1);

			this.Show();

			Cursor.Current = Cursors.Default;
		}

		private void SetResolution()
		{
			// Switches to the 32-pixel toolbar images on scaled screens; nothing switches them
			// back.
			if (COptions.AppScale > 1)
			{
				toolBarMain.ImageList = imageToolbar32;
			}
		}
		#endregion

		#region Lista
		public void Populate(bool clear)
		{
			Cursor.Current = Cursors.WaitCursor;

			// " WHERE 0=1" matches no row, so clearing reuses the same query to empty the list.
			// Otherwise, for example in Kasa mode with the search text Kow and the toggle off: "
			// WHERE 1=1 AND knt_Winien=1 AND <column> LIKE '%Kow%' ORDER BY <column>".
			string sqlWhere = clear ? " WHERE 0=1" : GetSqlWhere() + GetSqlOrder();

			// knt_Kto and knt_Blokada are selected as constant 0, so the knt_Blokada image cell
			// always shows image 0 of imageBlokada. knt_Winien picks the imageWinien image for
			// each row.
			advMain.DbConnector.Command = CBase.GetCommand(
				"SELECT knt_Id,0 AS knt_Kto,knt_Kod,knt_Nazwa," +
				"knt_Miasto + ', ' + knt_Adres AS knt_Adres,0 AS knt_Blokada,knt_Saldo,knt_Winien " +
				"FROM knt_Kontrahenci" + sqlWhere);

			advMain.Reload();

			Cursor.Current = Cursors.Default;
		}

		private string GetSqlWhere()
		{
			// "1=1" lets every later filter be added with " AND" whatever the mode.
			StringBuilder sqlWhere = new StringBuilder(" WHERE 1=1");
			
			if (eSave == KLIENT.Kasa)
			{
				sqlWhere.Append(" AND knt_Winien=1");
			}

			string knc_column = CCommon.GetKntColumn(comboSearch.SelectedIndex);

			// An empty search box or an empty column name adds no text filter, and the mode filter
			// still applies.
			if (textSearch.Text.Length > 0 && knc_column.Length > 0)
			{
				sqlWhere.Append(" AND " + knc_column);
				sqlWhere.Append(" LIKE '");
				// Button 4 is toolInside. When it is pushed, the leading wildcard is left out, so
				// the pattern becomes a prefix match such as 'Kow%'.
				if (!toolBarMain.Buttons[4].Pushed)
				{
					sqlWhere.Append("%");
				}
				sqlWhere.Append(CTools.GetSqlString(textSearch.Text));
				sqlWhere.Append("%'");
			}

			return sqlWhere.ToString();
		}

		private string GetSqlOrder()
		{
			string sqlOrder = "";

			string knc_column = CCommon.GetKntColumn(comboSearch.SelectedIndex);

			// With no column for the selected index, the result has no ORDER BY clause.
			if (knc_column.Length > 0)
			{
				sqlOrder = String.Format(" ORDER BY {0}", knc_column);
			}
			
			return sqlOrder;
		}
		#endregion

		#region Przyciski
		private void buttonSearch_Click(object sender, EventArgs e)
		{
			Populate(false);
		}

		private void toolBarMain_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
		{
			ToolBar tbr = (ToolBar) sender;

			// Only buttons 0 (close), 2 (add) and 5 (help) act. Separators and the toolInside
			// toggle fall through, and the toggle only matters at the next search.
			switch (tbr.Buttons.IndexOf(e.Button))
			{
				case 0:
					this.Hide();
					break;
				case 2:
						Cursor.Current = Cursors.WaitCursor;
						CForms.ShowKlienciAdd();
					break;
				case 5:
					Cursor.Current = Cursors.WaitCursor;
					CForms.ShowHelp();
					break;
			}
		}
		#endregion

		#region Akcje
		private void SelectKlient()
		{
			// Does nothing when no row is selected. rowCurrent[0] is the knt_Id column of the
			// query.
			Row rowCurrent = advMain.SelectedRow;

			if (rowCurrent != null)
			{
				// The Brak mode matches no case here, so selecting does nothing in that mode.
				switch (eSave)
				{
					case KLIENT.Wizyta:
						CForms.PopulateWizytyKlient(rowCurrent[0].ToString());
						break;
					case KLIENT.Plan:
						CForms.PopulatePlanyKlient(rowCurrent[0].ToString());
						break;
					case KLIENT.Kasa:
						ShowRozliczenia();
						break;
				}
			}
		}
		
		private void ShowKlient()
		{
			Row rowCurrent = advMain.SelectedRow;

			if (rowCurrent != null)
			{
				Cursor.Current = Cursors.WaitCursor;
				CForms.ShowKlienciAdd(rowCurrent[0].ToString());
			}
		}
		
		private void ShowRozliczenia()
		{
			Row rowCurrent = advMain.SelectedRow;

			if (rowCurrent != null)
			{
				Cursor.Current = Cursors.WaitCursor;
				CForms.ShowRozliczenia(rowCurrent[0].ToString());
			}
		}
		
		private void ShowKomentarze()
		{
			Row rowCurrent = advMain.SelectedRow;

			if (rowCurrent != null)
			{
				Cursor.Current = Cursors.WaitCursor;
				CForms.ShowKlienciKom(rowCurrent[0].ToString());
			}
		}
		
		private void DeleteKlient()
		{
			Row rowCurrent = advMain.SelectedRow;

			// The delete runs only after the user answers Yes. The list is then reloaded with the
			// current filter, so the deleted row disappears.
			if (rowCurrent != null && CMessages.MessageDel() == DialogResult.Yes)
			{
				CBase.ExecuteSql(String.Format("DELETE FROM knt_Kontrahenci WHERE knt_Id='{0}'",
					CTools.GetSqlString(rowCurrent[0].ToString())));

				Populate(false);
			}
		}
		#endregion

		#region Zdarzenia
		private void advMain_CellClick(object sender, Renvaren.Controls.AdvancedList.CellEventArgs e)
		{
			// Index of cell_Ok in rowTemplate2: five data cells at 0 to 5, then Ok 6, Info 7, Roz
			// 8, Kom 9 and Del 10, matching the offsets below.
			int btnOkIndex = 6;

			switch(e.Cell.Name)
			{
				case "cell_Ok":
					// Templates[1] is the selected-row template. Sinking its border, pumping
					// messages and sleeping 30 ms draws a visible press before the action runs,
					// and the border is reset afterwards.
					advMain.Templates[1].CellTemplates[btnOkIndex].Border = Renvaren.Controls.AdvancedList.BorderType.Sunken;
					Application.DoEvents();
					Thread.Sleep(30);
					SelectKlient();
					advMain.Templates[1].CellTemplates[btnOkIndex].Border = Renvaren.Controls.AdvancedList.BorderType.None;
					// Only the Ok cell hides the form after acting.
					this.Hide();
					break;
				case "cell_Info":
					advMain.Templates[1].CellTemplates[btnOkIndex + 1].Border = Renvaren.Controls.AdvancedList.BorderType.Sunken;
					Application.DoEvents();
					Thread.Sleep(30);
					ShowKlient();
					advMain.Templates[1].CellTemplates[btnOkIndex + 1].Border = Renvaren.Controls.AdvancedList.BorderType.None;
					break;
				case "cell_Roz":
					advMain.Templates[1].CellTemplates[btnOkIndex + 2].Border = Renvaren.Controls.AdvancedList.BorderType.Sunken;
					Application.DoEvents();
					ShowRozliczenia();
					Thread.Sleep(30);
					advMain.Templates[1].CellTemplates[btnOkIndex + 2].Border = Renvaren.Controls.AdvancedList.BorderType.None;
					break;
				case "cell_Kom":
					advMain.Templates[1].CellTemplates[btnOkIndex + 3].Border = Renvaren.Controls.AdvancedList.BorderType.Sunken;
					Application.DoEvents();
					ShowKomentarze();
					Thread.Sleep(30);
					advMain.Templates[1].CellTemplates[btnOkIndex + 3].Border = Renvaren.Controls.AdvancedList.BorderType.None;
					break;
				case "cell_Del":
					advMain.Templates[1].CellTemplates[btnOkIndex + 4].Border = Renvaren.Controls.AdvancedList.BorderType.Sunken;
					Application.DoEvents();
					DeleteKlient();
					Thread.Sleep(30);
					advMain.Templates[1].CellTemplates[btnOkIndex + 4].Border = Renvaren.Controls.AdvancedList.BorderType.None;
					break;
				default:
					break;
			}
		}

		private void FKlienci_KeyDown(object sender, KeyEventArgs e)
		{
			// KeyPreview lets the form see arrow keys first. The checks keep the active row
			// between 0 and the last row, and an empty list (count 0) allows no move down.
			if (e.KeyCode == Keys.Up && advMain.ActiveRowIndex > 0)
			{
				advMain.ActiveRowIndex--;
			}
			if (e.KeyCode == Keys.Down && advMain.ActiveRowIndex < advMain.DataRows.Count - 1)
			{
				advMain.ActiveRowIndex++;
			}
		}

		private void FKlienci_Closing(object sender, CancelEventArgs e)
		{
			// Cancelling the close and hiding keeps this instance for the next LoadForm call.
			e.Cancel = true;
			this.Hide();
		}

		private void textSearch_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				Populate(false);
			}
		}

		private void advMain_DoubleClick(object sender, EventArgs e)
		{
			// In Brak mode a double-click opens the customer details; in every other mode it makes
			// the mode's selection.
			if (eSave == KLIENT.Brak)
			{
				ShowKlient();
			}
			else
			{
				SelectKlient();
			}
		}

		private void menuSelect_Click(object sender, EventArgs e)
		{
			SelectKlient();
		}

		private void menuShow_Click(object sender, EventArgs e)
		{
			ShowKlient();
		}

		private void menuRozliczenia_Click(object sender, EventArgs e)
		{
			ShowRozliczenia();
		}

		private void menuKomentarze_Click(object sender, EventArgs e)
		{
			ShowKomentarze();
		}

		private void FKlienci_Deactivate(object sender, EventArgs e)
		{
			// Saves the toggle whenever the form loses focus; the constructor reads it back.
			COptions.KntInside = (toolInside.Pushed ? 1 : 0);
		}

		private void keyboardAlpha_OnKeyboardKeyUp(object sender, Renvaren.Controls.Keyboard.KeyPressedEventArgs e)
		{
			// Replaces the whole search text with the key's text rather than appending to it.
			textSearch.Text = e.Key.Text;
		}
		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components holds the designer-created components, and disposing it releases them
			// along with the form.
			if(disposing && components != null) components.Dispose();
			base.Dispose( disposing );
		}

		// Required method for Designer support - do not modify
		// the contents of this method with the code editor.
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FKlienci));
			this.rowTemplate1 = new Renvaren.Controls.AdvancedList.RowTemplate();
			this.textCell1 = new Renvaren.Controls.AdvancedList.TextCell();
			this.textCell2 = new Renvaren.Controls.AdvancedList.TextCell();
			this.imageCell1 = new Renvaren.Controls.AdvancedList.ImageCell();
			this.imageBlokada = new System.Windows.Forms.ImageList();
			this.imageCell2 = new Renvaren.Controls.AdvancedList.ImageCell();
			this.imageWinien = new System.Windows.Forms.ImageList();
			this.textCell3 = new Renvaren.Controls.AdvancedList.TextCell();
			this.textCell4 = new Renvaren.Controls.AdvancedList.TextCell();
			this.rowTemplate2 = new Renvaren.Controls.AdvancedList.RowTemplate();
			this.textCell5 = new Renvaren.Controls.AdvancedList.TextCell();
			this.textCell6 = new Renvaren.Controls.AdvancedList.TextCell();
			this.imageCell3 = new Renvaren.Controls.AdvancedList.ImageCell();
			this.imageCell4 = new Renvaren.Controls.AdvancedList.ImageCell();
			this.textCell7 = new Renvaren.Controls.AdvancedList.TextCell();
			this.textCell8 = new Renvaren.Controls.AdvancedList.TextCell();
			this.imageCell5 = new Renvaren.Controls.AdvancedList.ImageCell();
			this.imageButtons = new System.Windows.Forms.ImageList();
			this.imageCell6 = new Renvaren.Controls.AdvancedList.ImageCell();
			this.imageCell7 = new Renvaren.Controls.AdvancedList.ImageCell();
			this.imageCell8 = new Renvaren.Controls.AdvancedList.ImageCell();
			this.imageToolbar = new System.Windows.Forms.ImageList();
			this.advMain = new Renvaren.Controls.AdvancedList.AdvancedList();
			this.contextMain = new System.Windows.Forms.ContextMenu();
			this.menuSelect = new System.Windows.Forms.MenuItem();
			this.menuShow = new System.Windows.Forms.MenuItem();
			this.menuRozliczenia = new System.Windows.Forms.MenuItem();
			this.menuKomentarze = new System.Windows.Forms.MenuItem();
			this.toolBarMain = new System.Windows.Forms.ToolBar();
			this.toolClose = new System.Windows.Forms.ToolBarButton();
			this.toolSep1 = new System.Windows.Forms.ToolBarButton();
			this.toolAdd = new System.Windows.Forms.ToolBarButton();
			this.toolSep2 = new System.Windows.Forms.ToolBarButton();
			this.toolInside = new System.Windows.Forms.ToolBarButton();
			this.toolHelp = new System.Windows.Forms.ToolBarButton();
			this.textSearch = new System.Windows.Forms.TextBox();
			this.comboSearch = new System.Windows.Forms.ComboBox();
			this.panelSearch = new System.Windows.Forms.Panel();
			this.buttonSearch = new Renvaren.Controls.OutlookControls.ImageButton();
			this.imageToolbar32 = new System.Windows.Forms.ImageList();
			this.cell_Del = new Renvaren.Controls.AdvancedList.ImageCell();
			this.keyboardAlpha = new Pocket_Seller.UKeyboard();
			this.panelSearch.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.buttonSearch)).BeginInit();
			this.SuspendLayout();
			// 
			// rowTemplate1
			// 
			this.rowTemplate1.BackColor = System.Drawing.Color.White;
			this.rowTemplate1.CellTemplates.Add(this.textCell1);
			this.rowTemplate1.CellTemplates.Add(this.textCell2);
			this.rowTemplate1.CellTemplates.Add(this.imageCell1);
			this.rowTemplate1.CellTemplates.Add(this.imageCell2);
			this.rowTemplate1.CellTemplates.Add(this.textCell3);
			this.rowTemplate1.CellTemplates.Add(this.textCell4);
			this.rowTemplate1.ForeColor = System.Drawing.Color.DimGray;
			this.rowTemplate1.Height = 32;
			this.rowTemplate1.Name = "rowTemplate1";
			// 
			// textCell1
			// 
			this.textCell1.CellSource.ColumnName = "knt_Id";
			this.textCell1.DesignName = "textCell1";
			this.textCell1.Location = new System.Drawing.Point(0, 0);
			this.textCell1.Name = "knt_Id";
			this.textCell1.Size = new System.Drawing.Size(0, 0);
			// 
			// textCell2
			// 
			this.textCell2.CellSource.ColumnName = "knt_Kto";
			this.textCell2.DesignName = "textCell2";
			this.textCell2.Location = new System.Drawing.Point(0, 0);
			this.textCell2.Name = "knt_Kto";
			this.textCell2.Size = new System.Drawing.Size(0, 0);
			// 
			// imageCell1
			// 
			this.imageCell1.AutoResize = true;
			this.imageCell1.CellSource.ColumnName = "knt_Blokada";
			this.imageCell1.DesignName = "imageCell1";
			this.imageCell1.ImageList = this.imageBlokada;
			this.imageCell1.Location = new System.Drawing.Point(0, 0);
			this.imageCell1.Name = "knt_Blokada";
			this.imageCell1.Size = new System.Drawing.Size(8, 16);
			this.imageCell1.TransparentColor = System.Drawing.Color.Fuchsia;
			// 
			// imageBlokada
			// 
			this.imageBlokada.ImageSize = new System.Drawing.Size(8, 16);
			this.imageBlokada.Images.Clear();
			this.imageBlokada.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
			this.imageBlokada.Images.Add(((System.Drawing.Image)(resources.GetObject("resource1"))));
			// 
			// imageCell2
			// 
			this.imageCell2.AutoResize = true;
			this.imageCell2.CellSource.ColumnName = "knt_Winien";
			this.imageCell2.DesignName = "imageCell2";
			this.imageCell2.ImageList = this.imageWinien;
			this.imageCell2.Location = new System.Drawing.Point(8, 0);
			this.imageCell2.Name = "knt_Winien";
			this.imageCell2.Size = new System.Drawing.Size(8, 16);
			this.imageCell2.TransparentColor = System.Drawing.Color.Fuchsia;
			// 
			// imageWinien
			// 
			this.imageWinien.ImageSize = new System.Drawing.Size(8, 16);
			this.imageWinien.Images.Clear();
			this.imageWinien.Images.Add(((System.Drawing.Image)(resources.GetObject("resource2"))));
			this.imageWinien.Images.Add(((System.Drawing.Image)(resources.GetObject("resource3"))));
			// 
			// textCell3
			// 
			this.textCell3.CellSource.ColumnName = "knt_Nazwa";
			this.textCell3.DesignName = "textCell3";
			this.textCell3.Location = new System.Drawing.Point(16, 0);
			this.textCell3.Name = "knt_Nazwa";
			this.textCell3.Size = new System.Drawing.Size(-1, 16);
			this.textCell3.TextFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			// 
			// textCell4
			// 
			this.textCell4.CellSource.ColumnName = "knt_Adres";
			this.textCell4.DesignName = "textCell4";
			this.textCell4.Location = new System.Drawing.Point(0, 16);
			this.textCell4.Name = "knt_Adres";
			this.textCell4.Size = new System.Drawing.Size(-1, 16);
			// 
			// rowTemplate2
			// 
			this.rowTemplate2.BackColor = System.Drawing.Color.FromArgb(((byte)(192)), ((byte)(192)), ((byte)(255)));
			this.rowTemplate2.CellTemplates.Add(this.textCell5);
			this.rowTemplate2.CellTemplates.Add(this.textCell6);
			this.rowTemplate2.CellTemplates.Add(this.imageCell3);
			this.rowTemplate2.CellTemplates.Add(this.imageCell4);
			this.rowTemplate2.CellTemplates.Add(this.textCell7);
			this.rowTemplate2.CellTemplates.Add(this.textCell8);
			this.rowTemplate2.CellTemplates.Add(this.imageCell5);
			this.rowTemplate2.CellTemplates.Add(this.imageCell6);
			this.rowTemplate2.CellTemplates.Add(this.imageCell7);
			this.rowTemplate2.CellTemplates.Add(this.imageCell8);
			this.rowTemplate2.CellTemplates.Add(this.cell_Del);
			this.rowTemplate2.ForeColor = System.Drawing.Color.White;
			this.rowTemplate2.Height = 50;
			this.rowTemplate2.Name = "rowTemplate2";
			// 
			// textCell5
			// 
			this.textCell5.CellSource.ColumnName = "knt_Id";
			this.textCell5.DesignName = "textCell5";
			this.textCell5.Location = new System.Drawing.Point(0, 0);
			this.textCell5.Name = "knt_Id";
			this.textCell5.Size = new System.Drawing.Size(0, 0);
			// 
			// textCell6
			// 
			this.textCell6.CellSource.ColumnName = "knt_Kto";
			this.textCell6.DesignName = "textCell6";
			this.textCell6.Location = new System.Drawing.Point(0, 0);
			this.textCell6.Name = "knt_Kto";
			this.textCell6.Size = new System.Drawing.Size(0, 0);
			// 
			// imageCell3
			// 
			this.imageCell3.AutoResize = true;
			this.imageCell3.CellSource.ColumnName = "knt_Blokada";
			this.imageCell3.DesignName = "imageCell3";
			this.imageCell3.ImageList = this.imageBlokada;
			this.imageCell3.Location = new System.Drawing.Point(0, 0);
			this.imageCell3.Name = "knt_Blokada";
			this.imageCell3.Size = new System.Drawing.Size(8, 16);
			this.imageCell3.TransparentColor = System.Drawing.Color.Fuchsia;
			// 
			// imageCell4
			// 
			this.imageCell4.AutoResize = true;
			this.imageCell4.CellSource.ColumnName = "knt_Winien";
			this.imageCell4.DesignName = "imageCell4";
			this.imageCell4.ImageList = this.imageWinien;
			this.imageCell4.Location = new System.Drawing.Point(8, 0);
			this.imageCell4.Name = "knt_Winien";
			this.imageCell4.Size = new System.Drawing.Size(8, 16);
			this.imageCell4.TransparentColor = System.Drawing.Color.Fuchsia;
			// 
			// textCell7
			// 
			this.textCell7.CellSource.ColumnName = "knt_Nazwa";
			this.textCell7.DesignName = "textCell7";
			this.textCell7.Location = new System.Drawing.Point(16, 0);
			this.textCell7.Name = "knt_Nazwa";
			this.textCell7.Size = new System.Drawing.Size(-1, 16);
			this.textCell7.TextFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			// 
			// textCell8
			// 
			this.textCell8.CellSource.ColumnName = "knt_Adres";
			this.textCell8.DesignName = "textCell8";
			this.textCell8.Location = new System.Drawing.Point(0, 16);
			this.textCell8.Name = "knt_Adres";
			this.textCell8.Size = new System.Drawing.Size(-1, 16);
			// 
			// imageCell5
			// 
			this.imageCell5.AutoResize = true;
			this.imageCell5.CellSource.ConstantData = "0";
			this.imageCell5.DesignName = "imageCell5";
			this.imageCell5.ImageIndex = 0;
			this.imageCell5.ImageList = this.imageButtons;
			this.imageCell5.Location = new System.Drawing.Point(2, 32);
			this.imageCell5.Name = "cell_Ok";
			this.imageCell5.Size = new System.Drawing.Size(16, 16);
			this.imageCell5.TransparentColor = System.Drawing.Color.Fuchsia;
			// 
			// imageButtons
			// 
			this.imageButtons.Images.Clear();
			this.imageButtons.Images.Add(((System.Drawing.Image)(resources.GetObject("resource4"))));
			this.imageButtons.Images.Add(((System.Drawing.Image)(resources.GetObject("resource5"))));
			this.imageButtons.Images.Add(((System.Drawing.Image)(resources.GetObject("resource6"))));
			this.imageButtons.Images.Add(((System.Drawing.Image)(resources.GetObject("resource7"))));
			this.imageButtons.Images.Add(((System.Drawing.Image)(resources.GetObject("resource8"))));
			// 
			// imageCell6
			// 
			this.imageCell6.AutoResize = true;
			this.imageCell6.CellSource.ConstantData = "1";
			this.imageCell6.DesignName = "imageCell6";
			this.imageCell6.ImageIndex = 1;
			this.imageCell6.ImageList = this.imageButtons;
			this.imageCell6.Location = new System.Drawing.Point(20, 32);
			this.imageCell6.Name = "cell_Info";
			this.imageCell6.Size = new System.Drawing.Size(16, 16);
			this.imageCell6.TransparentColor = System.Drawing.Color.Fuchsia;
			// 
			// imageCell7
			// 
			this.imageCell7.AutoResize = true;
			this.imageCell7.CellSource.ConstantData = "2";
			this.imageCell7.DesignName = "imageCell7";
			this.imageCell7.ImageIndex = 2;
			this.imageCell7.ImageList = this.imageButtons;
			this.imageCell7.Location = new System.Drawing.Point(38, 32);
			this.imageCell7.Name = "cell_Roz";
			this.imageCell7.Size = new System.Drawing.Size(16, 16);
			this.imageCell7.TransparentColor = System.Drawing.Color.Fuchsia;
			// 
			// imageCell8
			// 
			this.imageCell8.AutoResize = true;
			this.imageCell8.CellSource.ConstantData = "3";
			this.imageCell8.DesignName = "imageCell8";
			this.imageCell8.ImageIndex = 3;
			this.imageCell8.ImageList = this.imageButtons;
			this.imageCell8.Location = new System.Drawing.Point(56, 32);
			this.imageCell8.Name = "cell_Kom";
			this.imageCell8.Size = new System.Drawing.Size(16, 16);
			this.imageCell8.TransparentColor = System.Drawing.Color.Magenta;
			// 
			// imageToolbar
			// 
			this.imageToolbar.Images.Clear();
			this.imageToolbar.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource9"))));
			this.imageToolbar.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource10"))));
			this.imageToolbar.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource11"))));
			this.imageToolbar.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource12"))));
			// 
			// advMain
			// 
			this.advMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.advMain.ContextMenu = this.contextMain;
			this.advMain.DataRows.Clear();
			this.advMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.advMain.Location = new System.Drawing.Point(0, 56);
			this.advMain.Name = "advMain";
			this.advMain.SelectedTemplateIndex = 1;
			this.advMain.Size = new System.Drawing.Size(240, 212);
			this.advMain.TabIndex = 3;
			this.advMain.Templates.Add(this.rowTemplate1);
			this.advMain.Templates.Add(this.rowTemplate2);
			this.advMain.ToolTipAllCell = false;
			this.advMain.TouchScrolling = true;
			this.advMain.DoubleClick += new System.EventHandler(this.advMain_DoubleClick);
			this.advMain.CellClick += new Renvaren.Controls.AdvancedList.CellEventHandler(this.advMain_CellClick);
			// 
			// contextMain
			// 
			this.contextMain.MenuItems.Add(this.menuSelect);
			this.contextMain.MenuItems.Add(this.menuShow);
			this.contextMain.MenuItems.Add(this.menuRozliczenia);
			this.contextMain.MenuItems.Add(this.menuKomentarze);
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
			// menuRozliczenia
			// 
			this.menuRozliczenia.Text = "Rozliczenia";
			this.menuRozliczenia.Click += new System.EventHandler(this.menuRozliczenia_Click);
			// 
			// menuKomentarze
			// 
			this.menuKomentarze.Text = "Komentarze";
			this.menuKomentarze.Click += new System.EventHandler(this.menuKomentarze_Click);
			// 
			// toolBarMain
			// 
			this.toolBarMain.Buttons.Add(this.toolClose);
			this.toolBarMain.Buttons.Add(this.toolSep1);
			this.toolBarMain.Buttons.Add(this.toolAdd);
			this.toolBarMain.Buttons.Add(this.toolSep2);
			this.toolBarMain.Buttons.Add(this.toolInside);
			this.toolBarMain.Buttons.Add(this.toolHelp);
			this.toolBarMain.ImageList = this.imageToolbar;
			this.toolBarMain.Name = "toolBarMain";
			this.toolBarMain.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarMain_ButtonClick);
			// 
			// toolClose
			// 
			this.toolClose.ImageIndex = 0;
			this.toolClose.ToolTipText = "Anuluj";
			// 
			// toolSep1
			// 
			this.toolSep1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolAdd
			// 
			this.toolAdd.ImageIndex = 1;
			// 
			// toolSep2
			// 
			this.toolSep2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolInside
			// 
			this.toolInside.ImageIndex = 2;
			this.toolInside.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			// 
			// toolHelp
			// 
			this.toolHelp.ImageIndex = 3;
			this.toolHelp.ToolTipText = "Pomoc";
			// 
			// textSearch
			// 
			this.textSearch.Font = new System.Drawing.Font("Tahoma", 8.5F);
			this.textSearch.Location = new System.Drawing.Point(2, 2);
			this.textSearch.Name = "textSearch";
			this.textSearch.Size = new System.Drawing.Size(92, 20);
			this.textSearch.TabIndex = 0;
			this.textSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textSearch_KeyDown);
			// 
			// comboSearch
			// 
			this.comboSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.comboSearch.Font = new System.Drawing.Font("Tahoma", 8F);
			this.comboSearch.Items.Add("Kod");
			this.comboSearch.Items.Add("Nazwa");
			this.comboSearch.Items.Add("Miejscowość");
			this.comboSearch.Items.Add("Adres");
			this.comboSearch.Items.Add("Nip");
			this.comboSearch.Location = new System.Drawing.Point(148, 2);
			this.comboSearch.Name = "comboSearch";
			this.comboSearch.Size = new System.Drawing.Size(90, 20);
			this.comboSearch.TabIndex = 2;
			// 
			// panelSearch
			// 
			this.panelSearch.Controls.Add(this.buttonSearch);
            this.panelSearch.Controls.Add(this.textSearch);
            this.panelSearch.Controls.Add(this.comboSearch);
			this.panelSearch.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelSearch.Location = new System.Drawing.Point(0, 0);
			this.panelSearch.Name = "panelSearch";
			this.panelSearch.Size = new System.Drawing.Size(240, 24);
			// 
			// buttonSearch
			// 
			this.buttonSearch.BorderEnabled = true;
			this.buttonSearch.ButtonStyle = Renvaren.Controls.OutlookControls.ImageButton.ButtonType.SharpButton;
			this.buttonSearch.Font = new System.Drawing.Font("Tahoma", 8F);
			this.buttonSearch.Location = new System.Drawing.Point(96, 2);
			this.buttonSearch.Name = "buttonSearch";
			this.buttonSearch.Size = new System.Drawing.Size(50, 20);
			this.buttonSearch.TabIndex = 37;
			this.buttonSearch.TextDefault = "Szukaj";
			this.buttonSearch.VistaButtonInflate = new System.Drawing.Size(-1, -1);
			this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
			// 
			// imageToolbar32
			// 
			this.imageToolbar32.ImageSize = new System.Drawing.Size(32, 32);
			this.imageToolbar32.Images.Clear();
			this.imageToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource13"))));
			this.imageToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource14"))));
			this.imageToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource15"))));
			// the help button's icon: the small list's, scaled up
			this.imageToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource12"))));
			// 
			// cell_Del
			// 
			this.cell_Del.AutoResize = true;
			this.cell_Del.CellSource.ConstantData = "4";
			this.cell_Del.DesignName = "cell_Del";
			this.cell_Del.ImageIndex = 4;
			this.cell_Del.ImageList = this.imageButtons;
			this.cell_Del.Location = new System.Drawing.Point(74, 32);
			this.cell_Del.Name = "cell_Del";
			this.cell_Del.Size = new System.Drawing.Size(16, 16);
			this.cell_Del.TransparentColor = System.Drawing.Color.Magenta;
			// 
			// keyboardAlpha
			// 
			this.keyboardAlpha.Dock = System.Windows.Forms.DockStyle.Top;
			this.keyboardAlpha.Location = new System.Drawing.Point(0, 24);
			this.keyboardAlpha.Name = "keyboardAlpha";
			this.keyboardAlpha.Size = new System.Drawing.Size(240, 32);
			this.keyboardAlpha.TabIndex = 7;
			this.keyboardAlpha.Visible = false;
			this.keyboardAlpha.OnKeyboardKeyUp += new Pocket_Seller.UKeyboard.KeyboardKeyUp(this.keyboardAlpha_OnKeyboardKeyUp);
			// 
			// FKlienci
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.advMain);
            this.Controls.Add(this.keyboardAlpha);
			this.Controls.Add(this.panelSearch);
			this.Controls.Add(this.toolBarMain);
			this.KeyPreview = true;
			this.Name = "FKlienci";
			this.Text = "Ładowanie...";
			this.Deactivate += new System.EventHandler(this.FKlienci_Deactivate);
			// Mono without a window manager raises no Deactivate: hiding the list saves the toggles too.
			this.VisibleChanged += new System.EventHandler(this.FKlienci_Deactivate);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FKlienci_Closing);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FKlienci_KeyDown);
			this.panelSearch.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.buttonSearch)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
