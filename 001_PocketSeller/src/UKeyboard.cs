/*
 * Wraps a two-row key grid in a user control and re-raises every key release through
 * OnKeyboardKeyUp, passing on the inner keyboard's sender and arguments unchanged.
 */
using System.Windows.Forms;
using Renvaren.Controls.Keyboard;
using System.ComponentModel;

namespace Pocket_Seller
{
    public class UKeyboard : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private Renvaren.Controls.Keyboard.CustomKeyboard keyboardMain;

        public delegate void KeyboardKeyUp(object sender, KeyPressedEventArgs e);
        public event KeyboardKeyUp OnKeyboardKeyUp;
        public UKeyboard()
        {
                       InitializeComponent();
       }

        private void keyboardMain_KeyboardKeyUp(object sender, KeyPressedEventArgs e)
        {
            // With no subscriber the release is dropped, since invoking a null delegate would
            // throw.
            if (OnKeyboardKeyUp != null)
            {
                OnKeyboardKeyUp(sender, e);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Keys start 15 px apart but are 16 px wide, so neighbours overlap by one pixel, and the C
        /// key is 32 px tall, spanning both rows.
        /// </summary>
        private void InitializeComponent()
        {
            this.keyboardMain = new Renvaren.Controls.Keyboard.CustomKeyboard();
			this.SuspendLayout();
			// 
			// keyboardMain
			// 
			this.keyboardMain.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.keyboardMain.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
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
			Renvaren.Controls.Keyboard.KeyDescriptor keyDescriptor12 = new Renvaren.Controls.Keyboard.KeyDescriptor();
			Renvaren.Controls.Keyboard.KeyDescriptor keyDescriptor13 = new Renvaren.Controls.Keyboard.KeyDescriptor();
			Renvaren.Controls.Keyboard.KeyDescriptor keyDescriptor14 = new Renvaren.Controls.Keyboard.KeyDescriptor();
			Renvaren.Controls.Keyboard.KeyDescriptor keyDescriptor15 = new Renvaren.Controls.Keyboard.KeyDescriptor();
			Renvaren.Controls.Keyboard.KeyDescriptor keyDescriptor16 = new Renvaren.Controls.Keyboard.KeyDescriptor();
			Renvaren.Controls.Keyboard.KeyDescriptor keyDescriptor17 = new Renvaren.Controls.Keyboard.KeyDescriptor();
			Renvaren.Controls.Keyboard.KeyDescriptor keyDescriptor18 = new Renvaren.Controls.Keyboard.KeyDescriptor();
			Renvaren.Controls.Keyboard.KeyDescriptor keyDescriptor19 = new Renvaren.Controls.Keyboard.KeyDescriptor();
			Renvaren.Controls.Keyboard.KeyDescriptor keyDescriptor20 = new Renvaren.Controls.Keyboard.KeyDescriptor();
			Renvaren.Controls.Keyboard.KeyDescriptor keyDescriptor21 = new Renvaren.Controls.Keyboard.KeyDescriptor();
			Renvaren.Controls.Keyboard.KeyDescriptor keyDescriptor22 = new Renvaren.Controls.Keyboard.KeyDescriptor();
			Renvaren.Controls.Keyboard.KeyDescriptor keyDescriptor23 = new Renvaren.Controls.Keyboard.KeyDescriptor();
			Renvaren.Controls.Keyboard.KeyDescriptor keyDescriptor24 = new Renvaren.Controls.Keyboard.KeyDescriptor();
			Renvaren.Controls.Keyboard.KeyDescriptor keyDescriptor25 = new Renvaren.Controls.Keyboard.KeyDescriptor();
			Renvaren.Controls.Keyboard.KeyDescriptor keyDescriptor26 = new Renvaren.Controls.Keyboard.KeyDescriptor();
			Renvaren.Controls.Keyboard.KeyDescriptor keyDescriptor27 = new Renvaren.Controls.Keyboard.KeyDescriptor();
			Renvaren.Controls.Keyboard.KeyDescriptor keyDescriptor28 = new Renvaren.Controls.Keyboard.KeyDescriptor();
			Renvaren.Controls.Keyboard.KeyDescriptor keyDescriptor29 = new Renvaren.Controls.Keyboard.KeyDescriptor();
			layout1.EnableTextOnSkin = true;
			layout1.Height = 32;
			// 
			// first row
			// 
			keyDescriptor1.Bounds = new System.Drawing.Rectangle(0, 0, 16, 16);
			keyDescriptor1.GradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.DarkGray, Renvaren.Controls.Keyboard.FillDirection.Vertical);
			keyDescriptor1.Keys = System.Windows.Forms.Keys.A;
			keyDescriptor1.KeyText = "A";
			keyDescriptor1.KeyValueSource = Renvaren.Controls.Keyboard.KeyDescriptor.KeyDataSource.KeyText;
			keyDescriptor1.Name = "KeyA";
			keyDescriptor1.Text = "A";
			keyDescriptor1.TextAlignment = Renvaren.Controls.Keyboard.Alignment.MiddleCenter;
			keyDescriptor2.Bounds = new System.Drawing.Rectangle(15, 0, 16, 16);
			keyDescriptor2.GradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.DarkGray, Renvaren.Controls.Keyboard.FillDirection.Vertical);
			keyDescriptor2.Keys = System.Windows.Forms.Keys.B;
			keyDescriptor2.KeyText = "B";
			keyDescriptor2.KeyValueSource = Renvaren.Controls.Keyboard.KeyDescriptor.KeyDataSource.KeyText;
			keyDescriptor2.Name = "KeyB";
			keyDescriptor2.Text = "B";
			keyDescriptor2.TextAlignment = Renvaren.Controls.Keyboard.Alignment.MiddleCenter;
			keyDescriptor3.Bounds = new System.Drawing.Rectangle(30, 0, 16, 16);
			keyDescriptor3.GradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.DarkGray, Renvaren.Controls.Keyboard.FillDirection.Vertical);
			keyDescriptor3.Keys = System.Windows.Forms.Keys.C;
			keyDescriptor3.KeyText = "C";
			keyDescriptor3.KeyValueSource = Renvaren.Controls.Keyboard.KeyDescriptor.KeyDataSource.KeyText;
			keyDescriptor3.Name = "KeyC";
			keyDescriptor3.Text = "C";
			keyDescriptor3.TextAlignment = Renvaren.Controls.Keyboard.Alignment.MiddleCenter;
			keyDescriptor4.Bounds = new System.Drawing.Rectangle(45, 0, 16, 16);
			keyDescriptor4.GradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.DarkGray, Renvaren.Controls.Keyboard.FillDirection.Vertical);
			keyDescriptor4.Keys = System.Windows.Forms.Keys.D;
			keyDescriptor4.KeyText = "D";
			keyDescriptor4.KeyValueSource = Renvaren.Controls.Keyboard.KeyDescriptor.KeyDataSource.KeyText;
			keyDescriptor4.Name = "KeyD";
			keyDescriptor4.Text = "D";
			keyDescriptor4.TextAlignment = Renvaren.Controls.Keyboard.Alignment.MiddleCenter;
			keyDescriptor5.Bounds = new System.Drawing.Rectangle(60, 0, 16, 16);
			keyDescriptor5.GradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.DarkGray, Renvaren.Controls.Keyboard.FillDirection.Vertical);
			keyDescriptor5.Keys = System.Windows.Forms.Keys.E;
			keyDescriptor5.KeyText = "E";
			keyDescriptor5.KeyValueSource = Renvaren.Controls.Keyboard.KeyDescriptor.KeyDataSource.KeyText;
			keyDescriptor5.Name = "KeyE";
			keyDescriptor5.Text = "E";
			keyDescriptor5.TextAlignment = Renvaren.Controls.Keyboard.Alignment.MiddleCenter;
			keyDescriptor6.Bounds = new System.Drawing.Rectangle(75, 0, 16, 16);
			keyDescriptor6.GradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.DarkGray, Renvaren.Controls.Keyboard.FillDirection.Vertical);
			keyDescriptor6.Keys = System.Windows.Forms.Keys.F;
			keyDescriptor6.KeyText = "F";
			keyDescriptor6.KeyValueSource = Renvaren.Controls.Keyboard.KeyDescriptor.KeyDataSource.KeyText;
			keyDescriptor6.Name = "KeyF";
			keyDescriptor6.Text = "F";
			keyDescriptor6.TextAlignment = Renvaren.Controls.Keyboard.Alignment.MiddleCenter;
			keyDescriptor7.Bounds = new System.Drawing.Rectangle(90, 0, 16, 16);
			keyDescriptor7.GradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.DarkGray, Renvaren.Controls.Keyboard.FillDirection.Vertical);
			keyDescriptor7.Keys = System.Windows.Forms.Keys.G;
			keyDescriptor7.KeyText = "G";
			keyDescriptor7.KeyValueSource = Renvaren.Controls.Keyboard.KeyDescriptor.KeyDataSource.KeyText;
			keyDescriptor7.Name = "KeyG";
			keyDescriptor7.Text = "G";
			keyDescriptor7.TextAlignment = Renvaren.Controls.Keyboard.Alignment.MiddleCenter;
			keyDescriptor8.Bounds = new System.Drawing.Rectangle(105, 0, 16, 16);
			keyDescriptor8.GradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.DarkGray, Renvaren.Controls.Keyboard.FillDirection.Vertical);
			keyDescriptor8.Keys = System.Windows.Forms.Keys.H;
			keyDescriptor8.KeyText = "H";
			keyDescriptor8.KeyValueSource = Renvaren.Controls.Keyboard.KeyDescriptor.KeyDataSource.KeyText;
			keyDescriptor8.Name = "KeyH";
			keyDescriptor8.Text = "H";
			keyDescriptor8.TextAlignment = Renvaren.Controls.Keyboard.Alignment.MiddleCenter;
			keyDescriptor9.Bounds = new System.Drawing.Rectangle(120, 0, 16, 16);
			keyDescriptor9.GradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.DarkGray, Renvaren.Controls.Keyboard.FillDirection.Vertical);
			keyDescriptor9.Keys = System.Windows.Forms.Keys.I;
			keyDescriptor9.KeyText = "I";
			keyDescriptor9.KeyValueSource = Renvaren.Controls.Keyboard.KeyDescriptor.KeyDataSource.KeyText;
			keyDescriptor9.Name = "KeyI";
			keyDescriptor9.Text = "I";
			keyDescriptor9.TextAlignment = Renvaren.Controls.Keyboard.Alignment.MiddleCenter;
			keyDescriptor10.Bounds = new System.Drawing.Rectangle(135, 0, 16, 16);
			keyDescriptor10.GradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.DarkGray, Renvaren.Controls.Keyboard.FillDirection.Vertical);
			keyDescriptor10.Keys = System.Windows.Forms.Keys.J;
			keyDescriptor10.KeyText = "J";
			keyDescriptor10.KeyValueSource = Renvaren.Controls.Keyboard.KeyDescriptor.KeyDataSource.KeyText;
			keyDescriptor10.Name = "KeyJ";
			keyDescriptor10.Text = "J";
			keyDescriptor10.TextAlignment = Renvaren.Controls.Keyboard.Alignment.MiddleCenter;
			keyDescriptor11.Bounds = new System.Drawing.Rectangle(150, 0, 16, 16);
			keyDescriptor11.GradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.DarkGray, Renvaren.Controls.Keyboard.FillDirection.Vertical);
			keyDescriptor11.Keys = System.Windows.Forms.Keys.K;
			keyDescriptor11.KeyText = "K";
			keyDescriptor11.KeyValueSource = Renvaren.Controls.Keyboard.KeyDescriptor.KeyDataSource.KeyText;
			keyDescriptor11.Name = "KeyK";
			keyDescriptor11.Text = "K";
			keyDescriptor11.TextAlignment = Renvaren.Controls.Keyboard.Alignment.MiddleCenter;
			keyDescriptor12.Bounds = new System.Drawing.Rectangle(165, 0, 16, 16);
			keyDescriptor12.GradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.DarkGray, Renvaren.Controls.Keyboard.FillDirection.Vertical);
			keyDescriptor12.Keys = System.Windows.Forms.Keys.L;
			keyDescriptor12.KeyText = "L";
			keyDescriptor12.KeyValueSource = Renvaren.Controls.Keyboard.KeyDescriptor.KeyDataSource.KeyText;
			keyDescriptor12.Name = "KeyL";
			keyDescriptor12.Text = "L";
			keyDescriptor12.TextAlignment = Renvaren.Controls.Keyboard.Alignment.MiddleCenter;
			keyDescriptor13.Bounds = new System.Drawing.Rectangle(180, 0, 16, 16);
			keyDescriptor13.GradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.DarkGray, Renvaren.Controls.Keyboard.FillDirection.Vertical);
			keyDescriptor13.Keys = System.Windows.Forms.Keys.M;
			keyDescriptor13.KeyText = "M";
			keyDescriptor13.KeyValueSource = Renvaren.Controls.Keyboard.KeyDescriptor.KeyDataSource.KeyText;
			keyDescriptor13.Name = "KeyM";
			keyDescriptor13.Text = "M";
			keyDescriptor13.TextAlignment = Renvaren.Controls.Keyboard.Alignment.MiddleCenter;
			keyDescriptor14.Bounds = new System.Drawing.Rectangle(195, 0, 16, 16);
			keyDescriptor14.GradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.DarkGray, Renvaren.Controls.Keyboard.FillDirection.Vertical);
			keyDescriptor14.Keys = System.Windows.Forms.Keys.N;
			keyDescriptor14.KeyText = "N";
			keyDescriptor14.KeyValueSource = Renvaren.Controls.Keyboard.KeyDescriptor.KeyDataSource.KeyText;
			keyDescriptor14.Name = "KeyN";
			keyDescriptor14.Text = "N";
			keyDescriptor14.TextAlignment = Renvaren.Controls.Keyboard.Alignment.MiddleCenter;
			keyDescriptor15.Bounds = new System.Drawing.Rectangle(212, 0, 28, 32);
			keyDescriptor15.GradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightSalmon, System.Drawing.Color.Salmon, Renvaren.Controls.Keyboard.FillDirection.Vertical);
			keyDescriptor15.KeyText = "None";
			keyDescriptor15.KeyValueSource = Renvaren.Controls.Keyboard.KeyDescriptor.KeyDataSource.KeyText;
			keyDescriptor15.Name = "KeyNum";
			keyDescriptor15.Text = "C";
			keyDescriptor15.TextAlignment = Renvaren.Controls.Keyboard.Alignment.MiddleCenter;
			// 
			// second row
			// 
			keyDescriptor16.Bounds = new System.Drawing.Rectangle(0, 16, 16, 16);
			keyDescriptor16.GradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.DarkGray, Renvaren.Controls.Keyboard.FillDirection.Vertical);
			keyDescriptor16.Keys = System.Windows.Forms.Keys.O;
			keyDescriptor16.KeyText = "O";
			keyDescriptor16.KeyValueSource = Renvaren.Controls.Keyboard.KeyDescriptor.KeyDataSource.KeyText;
			keyDescriptor16.Name = "KeyO";
			keyDescriptor16.Text = "O";
			keyDescriptor16.TextAlignment = Renvaren.Controls.Keyboard.Alignment.MiddleCenter;
			keyDescriptor17.Bounds = new System.Drawing.Rectangle(15, 16, 16, 16);
			keyDescriptor17.GradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.DarkGray, Renvaren.Controls.Keyboard.FillDirection.Vertical);
			keyDescriptor17.Keys = System.Windows.Forms.Keys.P;
			keyDescriptor17.KeyText = "P";
			keyDescriptor17.KeyValueSource = Renvaren.Controls.Keyboard.KeyDescriptor.KeyDataSource.KeyText;
			keyDescriptor17.Name = "KeyP";
			keyDescriptor17.Text = "P";
			keyDescriptor17.TextAlignment = Renvaren.Controls.Keyboard.Alignment.MiddleCenter;
			keyDescriptor18.Bounds = new System.Drawing.Rectangle(30, 16, 16, 16);
			keyDescriptor18.GradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.DarkGray, Renvaren.Controls.Keyboard.FillDirection.Vertical);
			keyDescriptor18.Keys = System.Windows.Forms.Keys.R;
			keyDescriptor18.KeyText = "R";
			keyDescriptor18.KeyValueSource = Renvaren.Controls.Keyboard.KeyDescriptor.KeyDataSource.KeyText;
			keyDescriptor18.Name = "KeyR";
			keyDescriptor18.Text = "R";
			keyDescriptor18.TextAlignment = Renvaren.Controls.Keyboard.Alignment.MiddleCenter;
			keyDescriptor19.Bounds = new System.Drawing.Rectangle(45, 16, 16, 16);
			keyDescriptor19.GradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.DarkGray, Renvaren.Controls.Keyboard.FillDirection.Vertical);
			keyDescriptor19.Keys = System.Windows.Forms.Keys.S;
			keyDescriptor19.KeyText = "S";
			keyDescriptor19.KeyValueSource = Renvaren.Controls.Keyboard.KeyDescriptor.KeyDataSource.KeyText;
			keyDescriptor19.Name = "KeyS";
			keyDescriptor19.Text = "S";
			keyDescriptor19.TextAlignment = Renvaren.Controls.Keyboard.Alignment.MiddleCenter;
			keyDescriptor20.Bounds = new System.Drawing.Rectangle(60, 16, 16, 16);
			keyDescriptor20.GradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.DarkGray, Renvaren.Controls.Keyboard.FillDirection.Vertical);
			keyDescriptor20.Keys = System.Windows.Forms.Keys.T;
			keyDescriptor20.KeyText = "T";
			keyDescriptor20.KeyValueSource = Renvaren.Controls.Keyboard.KeyDescriptor.KeyDataSource.KeyText;
			keyDescriptor20.Name = "KeyT";
			keyDescriptor20.Text = "T";
			keyDescriptor20.TextAlignment = Renvaren.Controls.Keyboard.Alignment.MiddleCenter;
			keyDescriptor21.Bounds = new System.Drawing.Rectangle(75, 16, 16, 16);
			keyDescriptor21.GradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.DarkGray, Renvaren.Controls.Keyboard.FillDirection.Vertical);
			keyDescriptor21.Keys = System.Windows.Forms.Keys.U;
			keyDescriptor21.KeyText = "U";
			keyDescriptor21.KeyValueSource = Renvaren.Controls.Keyboard.KeyDescriptor.KeyDataSource.KeyText;
			keyDescriptor21.Name = "KeyU";
			keyDescriptor21.Text = "U";
			keyDescriptor21.TextAlignment = Renvaren.Controls.Keyboard.Alignment.MiddleCenter;
			keyDescriptor22.Bounds = new System.Drawing.Rectangle(90, 16, 16, 16);
			keyDescriptor22.GradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.DarkGray, Renvaren.Controls.Keyboard.FillDirection.Vertical);
			keyDescriptor22.Keys = System.Windows.Forms.Keys.V;
			keyDescriptor22.KeyText = "V";
			keyDescriptor22.KeyValueSource = Renvaren.Controls.Keyboard.KeyDescriptor.KeyDataSource.KeyText;
			keyDescriptor22.Name = "KeyV";
			keyDescriptor22.Text = "V";
			keyDescriptor22.TextAlignment = Renvaren.Controls.Keyboard.Alignment.MiddleCenter;
			keyDescriptor23.Bounds = new System.Drawing.Rectangle(105, 16, 16, 16);
			keyDescriptor23.GradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.DarkGray, Renvaren.Controls.Keyboard.FillDirection.Vertical);
			keyDescriptor23.Keys = System.Windows.Forms.Keys.W;
			keyDescriptor23.KeyText = "W";
			keyDescriptor23.KeyValueSource = Renvaren.Controls.Keyboard.KeyDescriptor.KeyDataSource.KeyText;
			keyDescriptor23.Name = "KeyW";
			keyDescriptor23.Text = "W";
			keyDescriptor23.TextAlignment = Renvaren.Controls.Keyboard.Alignment.MiddleCenter;
			keyDescriptor24.Bounds = new System.Drawing.Rectangle(120, 16, 16, 16);
			keyDescriptor24.GradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.DarkGray, Renvaren.Controls.Keyboard.FillDirection.Vertical);
			keyDescriptor24.Keys = System.Windows.Forms.Keys.Z;
			keyDescriptor24.KeyText = "Z";
			keyDescriptor24.KeyValueSource = Renvaren.Controls.Keyboard.KeyDescriptor.KeyDataSource.KeyText;
			keyDescriptor24.Name = "KeyZ";
			keyDescriptor24.Text = "Z";
			keyDescriptor24.TextAlignment = Renvaren.Controls.Keyboard.Alignment.MiddleCenter;
			keyDescriptor25.Bounds = new System.Drawing.Rectangle(135, 16, 16, 16);
			keyDescriptor25.GradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.DarkGray, Renvaren.Controls.Keyboard.FillDirection.Vertical);
			keyDescriptor25.KeyText = "Ć";
			keyDescriptor25.KeyValueSource = Renvaren.Controls.Keyboard.KeyDescriptor.KeyDataSource.KeyText;
			keyDescriptor25.Name = "KeyC2";
			keyDescriptor25.Text = "Ć";
			keyDescriptor25.TextAlignment = Renvaren.Controls.Keyboard.Alignment.MiddleCenter;
			keyDescriptor26.Bounds = new System.Drawing.Rectangle(150, 16, 16, 16);
			keyDescriptor26.GradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.DarkGray, Renvaren.Controls.Keyboard.FillDirection.Vertical);
			keyDescriptor26.KeyText = "Ś";
			keyDescriptor26.KeyValueSource = Renvaren.Controls.Keyboard.KeyDescriptor.KeyDataSource.KeyText;
			keyDescriptor26.Name = "KeyS2";
			keyDescriptor26.Text = "Ś";
			keyDescriptor26.TextAlignment = Renvaren.Controls.Keyboard.Alignment.MiddleCenter;
			keyDescriptor27.Bounds = new System.Drawing.Rectangle(165, 16, 16, 16);
			keyDescriptor27.GradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.DarkGray, Renvaren.Controls.Keyboard.FillDirection.Vertical);
			keyDescriptor27.KeyText = "Ł";
			keyDescriptor27.KeyValueSource = Renvaren.Controls.Keyboard.KeyDescriptor.KeyDataSource.KeyText;
			keyDescriptor27.Name = "KeyL2";
			keyDescriptor27.Text = "Ł";
			keyDescriptor27.TextAlignment = Renvaren.Controls.Keyboard.Alignment.MiddleCenter;
			keyDescriptor28.Bounds = new System.Drawing.Rectangle(180, 16, 16, 16);
			keyDescriptor28.GradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.DarkGray, Renvaren.Controls.Keyboard.FillDirection.Vertical);
			keyDescriptor28.KeyText = "Ź";
			keyDescriptor28.KeyValueSource = Renvaren.Controls.Keyboard.KeyDescriptor.KeyDataSource.KeyText;
			keyDescriptor28.Name = "KeyZ2";
			keyDescriptor28.Text = "Ź";
			keyDescriptor28.TextAlignment = Renvaren.Controls.Keyboard.Alignment.MiddleCenter;
			keyDescriptor29.Bounds = new System.Drawing.Rectangle(195, 16, 16, 16);
			keyDescriptor29.GradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.DarkGray, Renvaren.Controls.Keyboard.FillDirection.Vertical);
			keyDescriptor29.KeyText = "Ż";
			keyDescriptor29.KeyValueSource = Renvaren.Controls.Keyboard.KeyDescriptor.KeyDataSource.KeyText;
			keyDescriptor29.Name = "KeyZ3";
			keyDescriptor29.Text = "Ż";
			keyDescriptor29.TextAlignment = Renvaren.Controls.Keyboard.Alignment.MiddleCenter;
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
			layout1.KeyDescriptors.Add(keyDescriptor12);
			layout1.KeyDescriptors.Add(keyDescriptor13);
			layout1.KeyDescriptors.Add(keyDescriptor14);
			layout1.KeyDescriptors.Add(keyDescriptor15);
			layout1.KeyDescriptors.Add(keyDescriptor16);
			layout1.KeyDescriptors.Add(keyDescriptor17);
			layout1.KeyDescriptors.Add(keyDescriptor18);
			layout1.KeyDescriptors.Add(keyDescriptor19);
			layout1.KeyDescriptors.Add(keyDescriptor20);
			layout1.KeyDescriptors.Add(keyDescriptor21);
			layout1.KeyDescriptors.Add(keyDescriptor22);
			layout1.KeyDescriptors.Add(keyDescriptor23);
			layout1.KeyDescriptors.Add(keyDescriptor24);
			layout1.KeyDescriptors.Add(keyDescriptor25);
			layout1.KeyDescriptors.Add(keyDescriptor26);
			layout1.KeyDescriptors.Add(keyDescriptor27);
			layout1.KeyDescriptors.Add(keyDescriptor28);
			layout1.KeyDescriptors.Add(keyDescriptor29);
			layout1.Name = "Layout1";
			layout1.UseSkin = Renvaren.Controls.Keyboard.SkinType.Text;
			this.keyboardMain.KeyboardLayouts.Add(layout1);

			this.keyboardMain.Location = new System.Drawing.Point(0, 0);
			this.keyboardMain.Name = "keyboardMain";
			this.keyboardMain.Size = new System.Drawing.Size(240, 32);
			this.keyboardMain.TabIndex = 11;
			this.keyboardMain.KeyboardKeyUp += new Renvaren.Controls.Keyboard.KeyPressedEventHandler(this.keyboardMain_KeyboardKeyUp);
			// 
			// UKeyboard
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.keyboardMain);
			this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.Name = "UKeyboard";
			this.Size = new System.Drawing.Size(240, 32);
			this.ResumeLayout(false);

        }
    }
}
