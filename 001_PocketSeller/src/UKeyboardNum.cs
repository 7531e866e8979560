/*
 * Wraps a Renvaren CustomKeyboard laid out as one row of digit keys and a clear key, and passes each
 * key-up from it to whoever subscribes through OnKeyboardKeyUp.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Pocket_Seller
{
	public class UKeyboardNum : System.Windows.Forms.UserControl
	{
		public delegate void KeyboardKeyUp(object sender, Renvaren.Controls.Keyboard.KeyPressedEventArgs e);
		private Renvaren.Controls.Keyboard.CustomKeyboard keyboardMain;
		private System.ComponentModel.IContainer components;

		private event KeyboardKeyUp _keyboardKeyUp;

		/// <summary>
		/// These accessors only add to or remove from the private event, so only this class can
		/// raise it.
		/// </summary>
		public event KeyboardKeyUp OnKeyboardKeyUp
		{
			add
			{
				this._keyboardKeyUp += value;
			}
			remove
			{
				this._keyboardKeyUp -= value;
			}
		}


		public UKeyboardNum()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            Renvaren.Controls.Keyboard.Layout layout1 = new Renvaren.Controls.Keyboard.Layout();
            Renvaren.Controls.Keyboard.KeyDescriptor keyDescriptor1 = new Renvaren.Controls.Keyboard.KeyDescriptor();
            Renvaren.Controls.Keyboard.KeyDescriptor keyDescriptor2 = new Renvaren.Controls.Keyboard.KeyDescriptor();
            Renvaren.Controls.Keyboard.KeyDescriptor keyDescriptor3 = new Renvaren.Controls.Keyboard.KeyDescriptor();
            Renvaren.Controls.Keyboard.KeyDescriptor keyDescriptor4 = new Renvaren.Controls.Keyboard.KeyDescriptor();
            Renvaren.Controls.Keyboard.KeyDescriptor keyDescriptor5 = new Renvaren.Controls.Keyboard.KeyDescriptor();
            Renvaren.Controls.Keyboard.KeyDescriptor keyDescriptor6 = new Renvaren.Controls.Keyboard.KeyDescriptor();
            Renvaren.Controls.Keyboard.KeyDescriptor keyDescriptor7 = new Renvaren.Controls.Keyboard.KeyDescriptor();
            Renvaren.Controls.Keyboard.KeyDescriptor keyDescriptor8 = new Renvaren.Controls.Keyboard.KeyDescriptor();
            Renvaren.Controls.Keyboard.KeyDescriptor keyDescriptor9 = new Renvaren.Controls.Keyboard.KeyDescriptor();
            Renvaren.Controls.Keyboard.KeyDescriptor keyDescriptor10 = new Renvaren.Controls.Keyboard.KeyDescriptor();
            Renvaren.Controls.Keyboard.KeyDescriptor keyDescriptor11 = new Renvaren.Controls.Keyboard.KeyDescriptor();
            this.keyboardMain = new Renvaren.Controls.Keyboard.CustomKeyboard();
            this.SuspendLayout();
            // 
            // keyboardMain
            // 
            this.keyboardMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keyboardMain.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            layout1.EnableTextOnSkin = true;
            layout1.Height = 16;
            keyDescriptor1.Bounds = new System.Drawing.Rectangle(35, 0, 16, 16);
            keyDescriptor1.GradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.DarkGray, Renvaren.Controls.Keyboard.FillDirection.Vertical);
            keyDescriptor1.Keys = System.Windows.Forms.Keys.D1;
            keyDescriptor1.KeyText = "1";
            keyDescriptor1.KeyValueSource = Renvaren.Controls.Keyboard.KeyDescriptor.KeyDataSource.KeyText;
            keyDescriptor1.Name = "Key1";
            keyDescriptor1.Text = "1";
            keyDescriptor1.TextAlignment = Renvaren.Controls.Keyboard.Alignment.MiddleCenter;
            keyDescriptor2.Bounds = new System.Drawing.Rectangle(50, 0, 16, 16);
            keyDescriptor2.GradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.DarkGray, Renvaren.Controls.Keyboard.FillDirection.Vertical);
            keyDescriptor2.Keys = System.Windows.Forms.Keys.D2;
            keyDescriptor2.KeyText = "2";
            keyDescriptor2.KeyValueSource = Renvaren.Controls.Keyboard.KeyDescriptor.KeyDataSource.KeyText;
            keyDescriptor2.Name = "Key2";
            keyDescriptor2.Text = "2";
            keyDescriptor2.TextAlignment = Renvaren.Controls.Keyboard.Alignment.MiddleCenter;
            keyDescriptor3.Bounds = new System.Drawing.Rectangle(65, 0, 16, 16);
            keyDescriptor3.GradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.DarkGray, Renvaren.Controls.Keyboard.FillDirection.Vertical);
            keyDescriptor3.Keys = System.Windows.Forms.Keys.D3;
            keyDescriptor3.KeyText = "3";
            keyDescriptor3.KeyValueSource = Renvaren.Controls.Keyboard.KeyDescriptor.KeyDataSource.KeyText;
            keyDescriptor3.Name = "Key3";
            keyDescriptor3.Text = "3";
            keyDescriptor3.TextAlignment = Renvaren.Controls.Keyboard.Alignment.MiddleCenter;
            keyDescriptor4.Bounds = new System.Drawing.Rectangle(80, 0, 16, 16);
            keyDescriptor4.GradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.DarkGray, Renvaren.Controls.Keyboard.FillDirection.Vertical);
            keyDescriptor4.Keys = System.Windows.Forms.Keys.D4;
            keyDescriptor4.KeyText = "4";
            keyDescriptor4.KeyValueSource = Renvaren.Controls.Keyboard.KeyDescriptor.KeyDataSource.KeyText;
            keyDescriptor4.Name = "Key4";
            keyDescriptor4.Text = "4";
            keyDescriptor4.TextAlignment = Renvaren.Controls.Keyboard.Alignment.MiddleCenter;
            keyDescriptor5.Bounds = new System.Drawing.Rectangle(95, 0, 16, 16);
            keyDescriptor5.GradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.DarkGray, Renvaren.Controls.Keyboard.FillDirection.Vertical);
            keyDescriptor5.Keys = System.Windows.Forms.Keys.D5;
            keyDescriptor5.KeyText = "5";
            keyDescriptor5.KeyValueSource = Renvaren.Controls.Keyboard.KeyDescriptor.KeyDataSource.KeyText;
            keyDescriptor5.Name = "Key5";
            keyDescriptor5.Text = "5";
            keyDescriptor5.TextAlignment = Renvaren.Controls.Keyboard.Alignment.MiddleCenter;
            keyDescriptor6.Bounds = new System.Drawing.Rectangle(110, 0, 16, 16);
            keyDescriptor6.GradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.DarkGray, Renvaren.Controls.Keyboard.FillDirection.Vertical);
            keyDescriptor6.Keys = System.Windows.Forms.Keys.D6;
            keyDescriptor6.KeyText = "6";
            keyDescriptor6.KeyValueSource = Renvaren.Controls.Keyboard.KeyDescriptor.KeyDataSource.KeyText;
            keyDescriptor6.Name = "Key6";
            keyDescriptor6.Text = "6";
            keyDescriptor6.TextAlignment = Renvaren.Controls.Keyboard.Alignment.MiddleCenter;
            keyDescriptor7.Bounds = new System.Drawing.Rectangle(125, 0, 16, 16);
            keyDescriptor7.GradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.DarkGray, Renvaren.Controls.Keyboard.FillDirection.Vertical);
            keyDescriptor7.Keys = System.Windows.Forms.Keys.D7;
            keyDescriptor7.KeyText = "7";
            keyDescriptor7.KeyValueSource = Renvaren.Controls.Keyboard.KeyDescriptor.KeyDataSource.KeyText;
            keyDescriptor7.Name = "Key7";
            keyDescriptor7.Text = "7";
            keyDescriptor7.TextAlignment = Renvaren.Controls.Keyboard.Alignment.MiddleCenter;
            keyDescriptor8.Bounds = new System.Drawing.Rectangle(140, 0, 16, 16);
            keyDescriptor8.GradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.DarkGray, Renvaren.Controls.Keyboard.FillDirection.Vertical);
            keyDescriptor8.Keys = System.Windows.Forms.Keys.D8;
            keyDescriptor8.KeyText = "8";
            keyDescriptor8.KeyValueSource = Renvaren.Controls.Keyboard.KeyDescriptor.KeyDataSource.KeyText;
            keyDescriptor8.Name = "Key8";
            keyDescriptor8.Text = "8";
            keyDescriptor8.TextAlignment = Renvaren.Controls.Keyboard.Alignment.MiddleCenter;
            keyDescriptor9.Bounds = new System.Drawing.Rectangle(155, 0, 16, 16);
            keyDescriptor9.GradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.DarkGray, Renvaren.Controls.Keyboard.FillDirection.Vertical);
            keyDescriptor9.Keys = System.Windows.Forms.Keys.D9;
            keyDescriptor9.KeyText = "9";
            keyDescriptor9.KeyValueSource = Renvaren.Controls.Keyboard.KeyDescriptor.KeyDataSource.KeyText;
            keyDescriptor9.Name = "Key9";
            keyDescriptor9.Text = "9";
            keyDescriptor9.TextAlignment = Renvaren.Controls.Keyboard.Alignment.MiddleCenter;
            keyDescriptor10.Bounds = new System.Drawing.Rectangle(170, 0, 16, 16);
            keyDescriptor10.GradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.DarkGray, Renvaren.Controls.Keyboard.FillDirection.Vertical);
            keyDescriptor10.Keys = System.Windows.Forms.Keys.D0;
            keyDescriptor10.KeyText = "0";
            keyDescriptor10.KeyValueSource = Renvaren.Controls.Keyboard.KeyDescriptor.KeyDataSource.KeyText;
            keyDescriptor10.Name = "Key0";
            keyDescriptor10.Text = "0";
            keyDescriptor10.TextAlignment = Renvaren.Controls.Keyboard.Alignment.MiddleCenter;
            keyDescriptor11.Bounds = new System.Drawing.Rectangle(185, 0, 20, 16);
            keyDescriptor11.GradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightSalmon, System.Drawing.Color.DarkSalmon, Renvaren.Controls.Keyboard.FillDirection.Vertical);
            keyDescriptor11.Keys = System.Windows.Forms.Keys.C;
            keyDescriptor11.KeyText = "C";
            keyDescriptor11.KeyValueSource = Renvaren.Controls.Keyboard.KeyDescriptor.KeyDataSource.KeyText;
            keyDescriptor11.Name = "KeyC";
            keyDescriptor11.SelectedForeColor = System.Drawing.Color.Crimson;
            keyDescriptor11.Text = "C";
            keyDescriptor11.TextAlignment = Renvaren.Controls.Keyboard.Alignment.MiddleCenter;
            layout1.KeyDescriptors.Add(keyDescriptor1);
            layout1.KeyDescriptors.Add(keyDescriptor2);
            layout1.KeyDescriptors.Add(keyDescriptor3);
            layout1.KeyDescriptors.Add(keyDescriptor4);
            layout1.KeyDescriptors.Add(keyDescriptor5);
            layout1.KeyDescriptors.Add(keyDescriptor6);
            layout1.KeyDescriptors.Add(keyDescriptor7);
            layout1.KeyDescriptors.Add(keyDescriptor8);
            layout1.KeyDescriptors.Add(keyDescriptor9);
            layout1.KeyDescriptors.Add(keyDescriptor10);
            layout1.KeyDescriptors.Add(keyDescriptor11);
            layout1.Name = "Layout1";
            layout1.UseSkin = Renvaren.Controls.Keyboard.SkinType.Png;
            this.keyboardMain.KeyboardLayouts.Add(layout1);
            this.keyboardMain.Location = new System.Drawing.Point(0, 0);
            this.keyboardMain.Name = "keyboardMain";
            this.keyboardMain.Size = new System.Drawing.Size(240, 16);
            this.keyboardMain.TabIndex = 11;
            this.keyboardMain.KeyboardKeyUp += new Renvaren.Controls.Keyboard.KeyPressedEventHandler(this.keyboardMain_KeyboardKeyUp);
            // 
            // UKeyboardNum
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.keyboardMain);
            this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.Name = "UKeyboardNum";
            this.Size = new System.Drawing.Size(240, 16);
            this.ResumeLayout(false);

        }
		#endregion

		/// <summary>
		/// Passes on the inner keyboard as sender, not this control, along with the library's event
		/// args unchanged.
		/// </summary>
		private void keyboardMain_KeyboardKeyUp(object sender, Renvaren.Controls.Keyboard.KeyPressedEventArgs e)
		{
			// Null when nothing is subscribed, and then the key-up is dropped.
			if (_keyboardKeyUp != null)
				_keyboardKeyUp(sender, e);
		}
	}
}
