/*
 * Adds or edits one client row in the knt_Kontrahenci table of a SQL Server CE database, using a
 * DetailView whose items act as both the input and the output of every method. The caller picks
 * the mode by calling LoadForm() or LoadForm(string). Each overload sets isNew and kntId, fills
 * the items through Clear or Populate, and shows the form. The first toolbar button runs Save,
 * which checks the required fields and then calls AddKnt or UpdateKnt. On success it calls
 * CForms.PopulateKlienci and closes the form. Items are always found by their Name string, and
 * toolbar buttons by their position.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Renvaren.Controls.DetailView;

namespace Pocket_Seller
{
	public class FKlienciAdd : System.Windows.Forms.Form
	{
		/// <summary>
		/// Set by the LoadForm overloads; Save reads it to choose between the INSERT in AddKnt and
		/// the UPDATE in UpdateKnt.
		/// </summary>
		private bool isNew;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList imageToolbar;
		private System.Windows.Forms.ToolBar toolBarMain;
		private System.Windows.Forms.ToolBarButton toolCancel;
		private Renvaren.Controls.DetailView.DetailView detailMain;
		private System.Windows.Forms.Label labelInfo;
		private System.Windows.Forms.ToolBarButton toolSep1;
		private System.Windows.Forms.ToolBarButton toolRoz;
		private System.Windows.Forms.ToolBarButton toolKom;
		private Renvaren.Controls.DetailView.ItemTextBox knt_Kod;
		private Renvaren.Controls.DetailView.ItemTextBox knt_Nazwa;
		private Renvaren.Controls.DetailView.ItemTextBox knt_Adres;
		private Renvaren.Controls.DetailView.ItemTextBox knt_Poczta;
		private Renvaren.Controls.DetailView.ItemTextBox knt_Miasto;
		private Renvaren.Controls.DetailView.ItemTextBox knt_Nip;
		private Renvaren.Controls.DetailView.ItemTextBox knt_Tel1;
		private Renvaren.Controls.DetailView.ItemTextBox knt_Tel2;
		private Renvaren.Controls.DetailView.ItemTextBox knt_Email;
		private Renvaren.Controls.DetailView.ItemTextBox knt_Www;
		private Renvaren.Controls.DetailView.ItemTextBox knt_Uwagi;
		private Renvaren.Controls.DetailView.ItemPageBreak itemPageBreak1;
		private Renvaren.Controls.DetailView.ItemComboBox knt_TypPlat;
		private Renvaren.Controls.DetailView.ItemNumeric knt_TermPlat;
		private Renvaren.Controls.DetailView.ItemNumeric knt_Saldo;
		private Renvaren.Controls.DetailView.ItemPageBreak itemPageBreak2;
		private System.Windows.Forms.ImageList imageToolbar32;
		private System.Windows.Forms.ToolBarButton toolOk;
		/// <summary>
		/// Key of the record being edited, used in the UPDATE's WHERE clause and passed to the
		/// Rozliczenia and Komentarze buttons; in new-record mode it is the empty string, so those
		/// buttons receive an empty key.
		/// </summary>
		private string kntId = "";

		public FKlienciAdd()
		{
			InitializeComponent();
		}

		/// <summary>
		/// New-record mode: sets the caption, resets every item through Clear and goes back to the
		/// first page before showing.
		/// </summary>
		public void LoadForm()
		{
			Cursor.Current = Cursors.WaitCursor;
			SetResolution();
			this.isNew = true;
			this.kntId = "";
			this.Text = "Nowy klient";
			Clear();
			this.detailMain.CurrentPageIndex = 0;
			this.Show();
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Edit mode: the caption and current page are not touched here, and if no row matches knt,
		/// the items keep whatever values they already held.
		/// </summary>
		public void LoadForm(string knt)
		{
			Cursor.Current = Cursors.WaitCursor;
			SetResolution();
			this.isNew = false;
			this.kntId = knt;
			Populate(knt);
			this.Show();
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Only switches to the 32-pixel image list when AppScale is above 1; it never switches
		/// back, and both lists hold four icons in the same order, so button ImageIndex values stay
		/// valid.
		/// </summary>
		private void SetResolution()
		{
			if (COptions.AppScale > 1)
				this.toolBarMain.ImageList = this.imageToolbar32;
		}

		private void Clear()
		{
			// New records get a temporary negative key one below the smallest existing one; ids 5
			// and -3 give min -3 and so -4, while a table with only non-negative ids gives -1.
			int id = CBase.ExecuteInteger("SELECT MIN(CONVERT(INT, knt_Id)) FROM knt_Kontrahenci");
			id = id < 0 ? id - 1 : -1;
			// This value later becomes both knt_Id and knt_Kod in AddKnt; the code item is
			// disabled, so the user cannot change it.
			this.detailMain.Items["knt_Kod"].Value = id.ToString();
			this.detailMain.Items["knt_Nazwa"].Text = "";
			this.detailMain.Items["knt_Adres"].Text = "";
			this.detailMain.Items["knt_Poczta"].Text = "";
			this.detailMain.Items["knt_Miasto"].Text = "";
			this.detailMain.Items["knt_Nip"].Text = "";
			this.detailMain.Items["knt_Tel1"].Text = "";
			this.detailMain.Items["knt_Tel2"].Text = "";
			this.detailMain.Items["knt_Email"].Text = "";
			this.detailMain.Items["knt_Uwagi"].Text = "";
			this.detailMain.Items["knt_TermPlat"].Value = 0;
			this.detailMain.Items["knt_Saldo"].Value = 0;
			// Index 0 is the first StringData entry of the payment combo, Gotówka.
			CRenvaren.SetSelectedIndex(this.detailMain.Items["knt_TypPlat"], 0);

		}

		/// <summary>
		/// The key is passed through CTools.GetSqlString before String.Format embeds it inside the
		/// quoted literal. Only the first row returned is read.
		/// </summary>
		private void Populate(string knt)
		{
			System.Data.SqlServerCe.SqlCeDataReader dr =
				CBase.GetReader(String.Format("SELECT * FROM knt_Kontrahenci WHERE knt_Id='{0}'", CTools.GetSqlString(knt)));

			if (dr.Read())
			{
				this.detailMain.Items["knt_Kod"].Text = dr["knt_Kod"].ToString();
				this.detailMain.Items["knt_Nazwa"].Text = dr["knt_Nazwa"].ToString();
				this.detailMain.Items["knt_Adres"].Text = dr["knt_Adres"].ToString();
				this.detailMain.Items["knt_Poczta"].Text = dr["knt_Poczta"].ToString();
				this.detailMain.Items["knt_Miasto"].Text = dr["knt_Miasto"].ToString();
				this.detailMain.Items["knt_Nip"].Text = dr["knt_Nip"].ToString();
				this.detailMain.Items["knt_Tel1"].Text = dr["knt_Tel1"].ToString();
				this.detailMain.Items["knt_Tel2"].Text = dr["knt_Tel2"].ToString();
				this.detailMain.Items["knt_Email"].Text = dr["knt_Email"].ToString();
				this.detailMain.Items["knt_Uwagi"].Text = dr["knt_Uwagi"].ToString();
				// These are direct casts, so a DBNull or a differently typed value in knt_TermPlat
				// or knt_Saldo throws instead of defaulting.
				this.detailMain.Items["knt_TermPlat"].Value = (int)dr["knt_TermPlat"];
				this.detailMain.Items["knt_Saldo"].Value = (decimal)dr["knt_Saldo"];

				ItemComboBox comboBoxPlatnosc = ((ItemComboBox)this.detailMain.Items["knt_TypPlat"]);
				// A stored payment type that fails the int cast or is rejected by the combo falls
				// back to index 0.
				try
				{
					comboBoxPlatnosc.SelectedIndex = (int)dr["knt_TypPlat"];
				}
				catch
				{
					comboBoxPlatnosc.SelectedIndex = 0;
				}

			}
			dr.Close();
		}

		/// <summary>
		/// Returns the row count from ExecuteNonQuery, 1 when the insert succeeds. On any exception
		/// it shows the error through CError and returns -1. Columns not on the form get the
		/// literal defaults '' or 0 written into the SQL text.
		/// </summary>
		private int AddKnt()
		{
			System.Data.SqlServerCe.SqlCeCommand cmd = null;
			try
			{
				string strSql = "INSERT INTO knt_Kontrahenci(knt_Id,knt_Kod,knt_Nazwa,knt_Adres,knt_Poczta,knt_Miasto,knt_Nip,knt_Tel1,knt_Tel2,knt_Uwagi,knt_TermPlat,knt_Saldo,knt_TypPlat,knt_Regon,knt_Kredyt,knt_RabId,knt_CnyId,knt_Cena,knt_MaxPlat,knt_Email,knt_Winien,knt_Typ) VALUES(@knt_Id,@knt_Kod,@knt_Nazwa,@knt_Adres,@knt_Poczta,@knt_Miasto,@knt_Nip,@knt_Tel1,@knt_Tel2,@knt_Uwagi,@knt_TermPlat,@knt_Saldo,@knt_TypPlat,'',0,'','',0,0,@knt_Email,0,0)";
				cmd = new System.Data.SqlServerCe.SqlCeCommand(strSql, CBase.cnn);

				cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@knt_Id", System.Data.SqlDbType.NVarChar, 40));
				cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@knt_Kod", System.Data.SqlDbType.NVarChar, 40));
				cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@knt_Nazwa", System.Data.SqlDbType.NVarChar, 250));
				cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@knt_Adres", System.Data.SqlDbType.NVarChar, 128));
				cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@knt_Poczta", System.Data.SqlDbType.NVarChar, 20));
				cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@knt_Miasto", System.Data.SqlDbType.NVarChar, 64));
				cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@knt_Nip", System.Data.SqlDbType.NVarChar, 20));
				cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@knt_Tel1", System.Data.SqlDbType.NVarChar, 35));
				cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@knt_Tel2", System.Data.SqlDbType.NVarChar, 35));
				cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@knt_Email", System.Data.SqlDbType.NVarChar, 64));
				cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@knt_Uwagi", System.Data.SqlDbType.NVarChar, 255));
				cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@knt_TermPlat", System.Data.SqlDbType.Int));
				cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@knt_Saldo", System.Data.SqlDbType.Decimal));
				cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@knt_TypPlat", System.Data.SqlDbType.Int));
				// Prepare runs after every parameter has its type and size, but before any value
				// is set; the values are bound below.
				cmd.Prepare();

				// knt_Id and knt_Kod both take the code item's text, the negative number made by
				// Clear.
				cmd.Parameters["@knt_Id"].Value = this.detailMain.Items["knt_Kod"].Text;
				cmd.Parameters["@knt_Kod"].Value = this.detailMain.Items["knt_Kod"].Text;
				cmd.Parameters["@knt_Nazwa"].Value = this.detailMain.Items["knt_Nazwa"].Text;
				cmd.Parameters["@knt_Adres"].Value = this.detailMain.Items["knt_Adres"].Text;
				cmd.Parameters["@knt_Poczta"].Value = this.detailMain.Items["knt_Poczta"].Text;
				cmd.Parameters["@knt_Miasto"].Value = this.detailMain.Items["knt_Miasto"].Text;
				cmd.Parameters["@knt_Nip"].Value = this.detailMain.Items["knt_Nip"].Text;
				cmd.Parameters["@knt_Tel1"].Value = this.detailMain.Items["knt_Tel1"].Text;
				cmd.Parameters["@knt_Tel2"].Value = this.detailMain.Items["knt_Tel2"].Text;
				cmd.Parameters["@knt_Email"].Value = this.detailMain.Items["knt_Email"].Text;
				cmd.Parameters["@knt_Uwagi"].Value = this.detailMain.Items["knt_Uwagi"].Text;
				cmd.Parameters["@knt_TermPlat"].Value = Convert.ToInt32(this.detailMain.Items["knt_TermPlat"].Value);
				cmd.Parameters["@knt_Saldo"].Value = Convert.ToDecimal(this.detailMain.Items["knt_Saldo"].Value);
				// The payment type is stored as the combo index, 0 for Gotówka and 1 for Przelew.
				cmd.Parameters["@knt_TypPlat"].Value = CRenvaren.GetSelectedIndex(this.detailMain.Items["knt_TypPlat"]);

				return cmd.ExecuteNonQuery();
			}
			catch (System.Data.SqlServerCe.SqlCeException se)
			{
				CError.ShowSqlError(se);
			}
			catch (Exception ex)
			{
				CError.ShowStdError(ex);
			}
			finally
			{
				// Runs on success and failure alike, resetting the cursor and disposing the
				// command.
				Cursor.Current = Cursors.Default;
				if (cmd != null)
					cmd.Dispose();
			}
			// Reached only after one of the catch blocks has shown its message.
			return -1;
		}

		/// <summary>
		/// Writes the same form fields as AddKnt, but locates the row by kntId rather than by the
		/// code item. It returns 0 when no row has that key, which Save treats as a failure, and -1
		/// after any exception.
		/// </summary>
		private int UpdateKnt()
		{
			System.Data.SqlServerCe.SqlCeCommand cmd = null;
			try
			{
				string strSql = "UPDATE knt_Kontrahenci SET knt_Kod=@knt_Kod,knt_Nazwa=@knt_Nazwa,knt_Adres=@knt_Adres,knt_Poczta=@knt_Poczta,knt_Miasto=@knt_Miasto,knt_Nip=@knt_Nip,knt_Tel1=@knt_Tel1,knt_Tel2=@knt_Tel2,knt_Email=@knt_Email,knt_Uwagi=@knt_Uwagi,knt_TermPlat=@knt_TermPlat,knt_Saldo=@knt_Saldo,knt_TypPlat=@knt_TypPlat WHERE knt_Id=@knt_Id";
				cmd = new System.Data.SqlServerCe.SqlCeCommand(strSql, CBase.cnn);

				cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@knt_Kod", System.Data.SqlDbType.NVarChar, 40));
				cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@knt_Nazwa", System.Data.SqlDbType.NVarChar, 250));
				cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@knt_Adres", System.Data.SqlDbType.NVarChar, 128));
				cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@knt_Poczta", System.Data.SqlDbType.NVarChar, 20));
				cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@knt_Miasto", System.Data.SqlDbType.NVarChar, 64));
				cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@knt_Nip", System.Data.SqlDbType.NVarChar, 20));
				cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@knt_Tel1", System.Data.SqlDbType.NVarChar, 35));
				cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@knt_Tel2", System.Data.SqlDbType.NVarChar, 35));
				cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@knt_Email", System.Data.SqlDbType.NVarChar, 64));
				cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@knt_Uwagi", System.Data.SqlDbType.NVarChar, 255));
				cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@knt_TermPlat", System.Data.SqlDbType.Int));
				cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@knt_Saldo", System.Data.SqlDbType.Decimal));
				cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@knt_TypPlat", System.Data.SqlDbType.Int));
				cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@knt_Id", System.Data.SqlDbType.NVarChar, 40));

				cmd.Parameters["@knt_Kod"].Value = this.detailMain.Items["knt_Kod"].Text;
				cmd.Parameters["@knt_Nazwa"].Value = this.detailMain.Items["knt_Nazwa"].Text;
				cmd.Parameters["@knt_Adres"].Value = this.detailMain.Items["knt_Adres"].Text;
				cmd.Parameters["@knt_Poczta"].Value = this.detailMain.Items["knt_Poczta"].Text;
				cmd.Parameters["@knt_Miasto"].Value = this.detailMain.Items["knt_Miasto"].Text;
				cmd.Parameters["@knt_Nip"].Value = this.detailMain.Items["knt_Nip"].Text;
				cmd.Parameters["@knt_Tel1"].Value = this.detailMain.Items["knt_Tel1"].Text;
				cmd.Parameters["@knt_Tel2"].Value = this.detailMain.Items["knt_Tel2"].Text;
				cmd.Parameters["@knt_Email"].Value = this.detailMain.Items["knt_Email"].Text;
				cmd.Parameters["@knt_Uwagi"].Value = this.detailMain.Items["knt_Uwagi"].Text;
				cmd.Parameters["@knt_TermPlat"].Value = Convert.ToInt32(this.detailMain.Items["knt_TermPlat"].Value);
				cmd.Parameters["@knt_Saldo"].Value = Convert.ToDecimal(this.detailMain.Items["knt_Saldo"].Value);
				cmd.Parameters["@knt_TypPlat"].Value = CRenvaren.GetSelectedIndex(this.detailMain.Items["knt_TypPlat"]);
				// The key comes from the value stored by LoadForm(string), not from the form.
				cmd.Parameters["@knt_Id"].Value = this.kntId;

				return cmd.ExecuteNonQuery();
			}
			catch (System.Data.SqlServerCe.SqlCeException se)
			{
				CError.ShowSqlError(se);
			}
			catch (Exception ex)
			{
				CError.ShowStdError(ex);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
				if (cmd != null)
					cmd.Dispose();
			}
			return -1;
		}

		/// <summary>
		/// Returns true only when all five required fields are non-empty and the write affects at
		/// least one row.
		/// </summary>
		private bool Save()
		{
			bool saveOK = true;
			// The same message is attached to every empty required field.
			string error = "Wypełnij pole!";

			// The checks are not short-circuited, so each empty field gets its own error mark in
			// one pass. An empty name and NIP mark both items, skip the database entirely and
			// return false.
			if (this.detailMain.Items["knt_Nazwa"].Text.Length == 0)
			{
				saveOK = false;
				this.detailMain.Items["knt_Nazwa"].ErrorMessage = error;
			}

			if (this.detailMain.Items["knt_Adres"].Text.Length == 0)
			{
				saveOK = false;
				this.detailMain.Items["knt_Adres"].ErrorMessage = error;
			}

			if (this.detailMain.Items["knt_Poczta"].Text.Length == 0)
			{
				saveOK = false;
				this.detailMain.Items["knt_Poczta"].ErrorMessage = error;
			}

			if (this.detailMain.Items["knt_Miasto"].Text.Length == 0)
			{
				saveOK = false;
				this.detailMain.Items["knt_Miasto"].ErrorMessage = error;
			}

			if (this.detailMain.Items["knt_Nip"].Text.Length == 0)
			{
				saveOK = false;
				this.detailMain.Items["knt_Nip"].ErrorMessage = error;
			}

			if (saveOK)
			{
				// AddKnt and UpdateKnt return -1 on error, so "> 0" treats both errors and zero
				// affected rows as failure.
				if (this.isNew)
					saveOK = AddKnt() > 0;
				else
					saveOK = UpdateKnt() > 0;
			}

			return saveOK;
		}

		/// <summary>
		/// The case numbers are positions in toolBarMain.Buttons as added in InitializeComponent: 0
		/// toolOk, 1 toolCancel, 2 the separator with no case, 3 toolRoz and 4 toolKom. Reordering
		/// the buttons changes which action each one runs.
		/// </summary>
		private void toolBarMain_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			ToolBar tbar = (ToolBar)sender;
			int index = tbar.Buttons.IndexOf(e.Button);
			switch (index)
			{
				case 0:		// Zapisz
					if (Save())
					{
						CForms.PopulateKlienci(false);
						this.Close();
					}
					else
					{
						// Also shown after a database error, when AddKnt or UpdateKnt has already
						// displayed its own message.
						CMessages.MessageError("Wypełnij wszystkie wymaganie pola!");
					}
					break;

				case 1:		// Wyjdź
					this.Close();
					break;

				case 3:		// Rozliczenia
					// The wait cursor is set here and not reset by this method.
					Cursor.Current = Cursors.WaitCursor;
					CForms.ShowRozliczenia(this.kntId);
					break;

				case 4:		// Komentarze
					Cursor.Current = Cursors.WaitCursor;
					CForms.ShowKlienciKom(this.kntId);
					break;
			}
		}

		private void FKlienciAdd_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// detailMain is disposed when the form closes, so the instance cannot be loaded and
			// shown again afterwards.
			this.detailMain.Dispose();
		}


		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}


		/// <summary>
		/// Builds the layout. The Name of each item must match the strings used with
		/// detailMain.Items, and the button order fixes the indices in toolBarMain_ButtonClick. The
		/// Saldo minimum passes the sign bit in the decimal flags word, giving -999999999 to mirror
		/// the maximum.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Pocket_Seller.FKlienciAdd));
			this.knt_Kod = new Renvaren.Controls.DetailView.ItemTextBox();
			this.knt_Nazwa = new Renvaren.Controls.DetailView.ItemTextBox();
			this.knt_Adres = new Renvaren.Controls.DetailView.ItemTextBox();
			this.knt_Poczta = new Renvaren.Controls.DetailView.ItemTextBox();
			this.knt_Miasto = new Renvaren.Controls.DetailView.ItemTextBox();
			this.knt_Nip = new Renvaren.Controls.DetailView.ItemTextBox();
			this.knt_Tel1 = new Renvaren.Controls.DetailView.ItemTextBox();
			this.knt_Tel2 = new Renvaren.Controls.DetailView.ItemTextBox();
			this.knt_Email = new Renvaren.Controls.DetailView.ItemTextBox();
			this.knt_Www = new Renvaren.Controls.DetailView.ItemTextBox();
			this.knt_Uwagi = new Renvaren.Controls.DetailView.ItemTextBox();
			this.itemPageBreak1 = new Renvaren.Controls.DetailView.ItemPageBreak();
			this.knt_TypPlat = new Renvaren.Controls.DetailView.ItemComboBox();
			this.knt_TermPlat = new Renvaren.Controls.DetailView.ItemNumeric();
			this.knt_Saldo = new Renvaren.Controls.DetailView.ItemNumeric();
			this.itemPageBreak2 = new Renvaren.Controls.DetailView.ItemPageBreak();
			this.imageToolbar = new System.Windows.Forms.ImageList();
			this.toolBarMain = new System.Windows.Forms.ToolBar();
			this.toolOk = new System.Windows.Forms.ToolBarButton();
			this.toolCancel = new System.Windows.Forms.ToolBarButton();
			this.toolSep1 = new System.Windows.Forms.ToolBarButton();
			this.toolRoz = new System.Windows.Forms.ToolBarButton();
			this.toolKom = new System.Windows.Forms.ToolBarButton();
			this.detailMain = new Renvaren.Controls.DetailView.DetailView();
			this.labelInfo = new System.Windows.Forms.Label();
			this.imageToolbar32 = new System.Windows.Forms.ImageList();
			this.SuspendLayout();
			// 
			// knt_Kod
			// 
			this.knt_Kod.Enabled = false;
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
			// knt_Tel1
			// 
			this.knt_Tel1.Label = "Telefon 1:";
			this.knt_Tel1.MaxLength = 35;
			this.knt_Tel1.Name = "knt_Tel1";
			// 
			// knt_Tel2
			// 
			this.knt_Tel2.Label = "Telefon 2:";
			this.knt_Tel2.MaxLength = 35;
			this.knt_Tel2.Name = "knt_Tel2";
			// 
			// knt_Email
			// 
			this.knt_Email.Label = "E-mail:";
			this.knt_Email.MaxLength = 64;
			this.knt_Email.Name = "knt_Email";
			// 
			// knt_Www
			// 
			this.knt_Www.Label = "Strona www:";
			this.knt_Www.MaxLength = 64;
			this.knt_Www.Name = "knt_Www";
			// 
			// knt_Uwagi
			// 
			this.knt_Uwagi.Height = 48;
			this.knt_Uwagi.Label = "Uwagi:";
			this.knt_Uwagi.MaxLength = 255;
			this.knt_Uwagi.MultiLine = true;
			this.knt_Uwagi.Name = "knt_Uwagi";
			this.knt_Uwagi.WordWrap = true;
			// 
			// itemPageBreak1
			// 
			this.itemPageBreak1.LabelBackColor = System.Drawing.Color.Beige;
			this.itemPageBreak1.Name = "itemPageBreak1";
			this.itemPageBreak1.Text = "Podstawowe informacje";
			// 
			// knt_TypPlat
			// 
			this.knt_TypPlat.DropDownStyle = Renvaren.Controls.DetailView.RenvarenComboBoxStyle.DropDownList;
			this.knt_TypPlat.Label = "Płatność:";
			this.knt_TypPlat.Name = "knt_TypPlat";
			this.knt_TypPlat.SelectedIndex = 0;
			this.knt_TypPlat.StringData = new string[] {
				"Gotówka",
				"Przelew"};
			this.knt_TypPlat.Text = "Gotówka";
			// 
			// knt_TermPlat
			// 
			this.knt_TermPlat.Label = "Termin płatn.:";
			this.knt_TermPlat.Maximum = new decimal(new int[] {
				999,
				0,
				0,
				0});
			this.knt_TermPlat.Name = "knt_TermPlat";
			// 
			// knt_Saldo
			// 
			this.knt_Saldo.DecimalPlaces = 2;
			this.knt_Saldo.DisplayFormat = "{0:0.00} zł";
			this.knt_Saldo.Label = "Saldo:";
			this.knt_Saldo.Maximum = new decimal(new int[] {
				999999999,
				0,
				0,
				0});
			this.knt_Saldo.Minimum = new decimal(new int[] {
				999999999,
				0,
				0,
				-2147483648});
			this.knt_Saldo.Name = "knt_Saldo";
			// 
			// itemPageBreak2
			// 
			this.itemPageBreak2.LabelBackColor = System.Drawing.Color.Beige;
			this.itemPageBreak2.Name = "itemPageBreak2";
			this.itemPageBreak2.Text = "Dodatkowe informacje";
			// 
			// imageToolbar
			// 
			this.imageToolbar.Images.Clear();
			this.imageToolbar.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource"))));
			this.imageToolbar.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource1"))));
			this.imageToolbar.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource2"))));
			this.imageToolbar.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource3"))));
			// 
			// toolBarMain
			// 
			this.toolBarMain.Buttons.Add(this.toolOk);
			this.toolBarMain.Buttons.Add(this.toolCancel);
			this.toolBarMain.Buttons.Add(this.toolSep1);
			this.toolBarMain.Buttons.Add(this.toolRoz);
			this.toolBarMain.Buttons.Add(this.toolKom);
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
			this.toolCancel.ToolTipText = "Zamyka okno";
			// 
			// toolSep1
			// 
			this.toolSep1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolRoz
			// 
			this.toolRoz.ImageIndex = 2;
			this.toolRoz.ToolTipText = "Pokaż rozliczenia klienta";
			// 
			// toolKom
			// 
			this.toolKom.ImageIndex = 3;
			this.toolKom.ToolTipText = "Pokaż komentarze klienta";
			// 
			// detailMain
			// 
			this.detailMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.detailMain.Items.Add(this.knt_Kod);
			this.detailMain.Items.Add(this.knt_Nazwa);
			this.detailMain.Items.Add(this.knt_Adres);
			this.detailMain.Items.Add(this.knt_Poczta);
			this.detailMain.Items.Add(this.knt_Miasto);
			this.detailMain.Items.Add(this.knt_Nip);
			this.detailMain.Items.Add(this.knt_Tel1);
			this.detailMain.Items.Add(this.knt_Tel2);
			this.detailMain.Items.Add(this.knt_Email);
			this.detailMain.Items.Add(this.knt_Www);
			this.detailMain.Items.Add(this.knt_Uwagi);
			this.detailMain.Items.Add(this.itemPageBreak1);
			this.detailMain.Items.Add(this.knt_TypPlat);
			this.detailMain.Items.Add(this.knt_TermPlat);
			this.detailMain.Items.Add(this.knt_Saldo);
			this.detailMain.Items.Add(this.itemPageBreak2);
			this.detailMain.LabelWidth = 75;
			this.detailMain.Location = new System.Drawing.Point(0, 16);
			this.detailMain.Name = "detailMain";
			this.detailMain.Size = new System.Drawing.Size(240, 252);
			this.detailMain.TabIndex = 1;
			// 
			// labelInfo
			// 
			this.labelInfo.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelInfo.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelInfo.Location = new System.Drawing.Point(0, 0);
			this.labelInfo.Name = "labelInfo";
			this.labelInfo.Size = new System.Drawing.Size(240, 16);
			this.labelInfo.Text = "Klient";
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
			// FKlienciAdd
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.detailMain);
			this.Controls.Add(this.labelInfo);
			this.Controls.Add(this.toolBarMain);
			this.Name = "FKlienciAdd";
			this.Text = "Ładowanie...";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FKlienciAdd_Closing);
			this.ResumeLayout(false);

		}
	}
}
