/*
 * Splash window that stays on top while the main application starts. One timer fires after the
 * minimum display time, then waits on the shared AutoResetEvent until start-up signals it, fills
 * the progress bar and closes the form. On load the picture and progress bar are scaled by the
 * whole-number ratio of screen width to 240 and centred.
 */
using System;
using System.Drawing;
using System.Threading;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;

namespace Pocket_Seller
{
    public class FSplash : System.Windows.Forms.Form
    {

        AutoResetEvent mainAppInitialized;
        int minDisplayTime;

        /// <summary>
        /// minimumDisplayTime is in seconds, e.g. 3 sets a 3000 ms timer.
        /// </summary>
        public FSplash(AutoResetEvent appInitialized, int minimumDisplayTime)
        {
            InitializeComponent();

            mainAppInitialized = appInitialized;
            minDisplayTime = minimumDisplayTime;

            timerMain = new System.Windows.Forms.Timer();
            timerMain.Interval = minimumDisplayTime * 1000;
            timerMain.Tick += new EventHandler(timerMain_Tick);
            timerMain.Enabled = true;
        }

        private void FSplash_Load(object sender, System.EventArgs e)
        {
            int w = Screen.PrimaryScreen.Bounds.Width;
            // Integer division, so widths of 240 to 479 pixels give 1 and 480 gives 2, turning the
            // 222x222 picture into 444x444.
            int s = w / 240;

            this.pictureMain.Width = this.pictureMain.Width * s;
            this.pictureMain.Height = this.pictureMain.Height * s;

            this.Bounds = new Rectangle(
                (Screen.PrimaryScreen.Bounds.Width - pictureMain.Width) / 2,
                (Screen.PrimaryScreen.Bounds.Height - pictureMain.Height) / 2,
                pictureMain.Width,
                pictureMain.Height);

            this.progressMain.Bounds = new Rectangle(
                this.progressMain.Bounds.X * s,
                this.progressMain.Bounds.Y * s,
                this.progressMain.Bounds.Width * s,
                this.progressMain.Bounds.Height * s);
        }

        private void timerMain_Tick(object sender, EventArgs e)
        {
            this.timerMain.Enabled = false;
            this.timerMain.Tick -= new System.EventHandler(this.timerMain_Tick);
            this.timerMain.Dispose();

            // Blocks the UI thread until start-up signals, so the splash cannot close earlier.
            mainAppInitialized.WaitOne();

            this.progressMain.Value = 100;
            this.timerProgress.Enabled = false;
            this.timerProgress.Dispose();

            this.Close();
        }

        private void timerProgress_Tick(object sender, EventArgs e)
        {
            // Steps by 4 and wraps to 0 after reaching 100, so a cycle from 0 takes 25 ticks, 5
            // seconds at 200 ms.
            this.progressMain.Value = 
                this.progressMain.Value < 100 ? 
                    this.progressMain.Value + 4 : 0;

            Application.DoEvents();
        }

        private void FSplash_Closing(object sender, CancelEventArgs e)
        {
            // Both timers are stopped so neither ticks while the form closes.
            this.timerMain.Enabled = false;
            this.timerProgress.Enabled = false;
        }

        #region Kod wygenerowany przez projektanta

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ProgressBar progressMain;
        private System.Windows.Forms.Timer timerMain;
        private System.Windows.Forms.PictureBox pictureMain;
        private System.Windows.Forms.Timer timerProgress;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FSplash));
            this.progressMain = new System.Windows.Forms.ProgressBar();
            this.timerMain = new System.Windows.Forms.Timer();
            this.pictureMain = new System.Windows.Forms.PictureBox();
            this.timerProgress = new System.Windows.Forms.Timer();
            this.SuspendLayout();
            // 
            // progressMain
            // 
            this.progressMain.Location = new System.Drawing.Point(4, 191);
            this.progressMain.Size = new System.Drawing.Size(214, 25);
            this.progressMain.Name = "progressMain";
            // 
            // timerMain
            // 
            this.timerMain.Interval = 200;
            this.timerMain.Tick += new System.EventHandler(this.timerMain_Tick);
            // 
            // pictureMain
            // 
            this.pictureMain.Image = ((System.Drawing.Image)(resources.GetObject("pictureMain.Image")));
            this.pictureMain.Location = new System.Drawing.Point(0, 0);
            this.pictureMain.Name = "pictureMain";
            this.pictureMain.Size = new System.Drawing.Size(222, 222);
            this.pictureMain.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // timerProgress
            // 
            this.timerProgress.Interval = 200;
            this.timerProgress.Enabled = true;
            this.timerProgress.Tick += new System.EventHandler(this.timerProgress_Tick);
            // 
            // FSplash
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.ControlBox = false;
            this.Controls.Add(this.progressMain);
            this.Controls.Add(this.pictureMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(26, 0);
            this.MinimizeBox = false;
            this.Name = "FSplash";
            this.Tag = "";
            this.Text = "Ładowanie...";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FSplash_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FSplash_Closing);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
