namespace Pocket_Seller
{
    partial class FMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.timerInvalidate = new System.Windows.Forms.Timer();
            this.notificationMain = new Microsoft.WindowsCE.Forms.Notification();
            this.SuspendLayout();
            // 
            // timerInvalidate
            // 
            this.timerInvalidate.Interval = 60000;
            this.timerInvalidate.Tick += new System.EventHandler(this.timerInvalidate_Tick);
            // 
            // notificationMain
            // 
            this.notificationMain.Caption = "";
            this.notificationMain.InitialDuration = 30;
            this.notificationMain.Text = "";
            this.notificationMain.BalloonChanged += new Microsoft.WindowsCE.Forms.BalloonChangedEventHandler(this.notificationMain_BalloonChanged);
            this.notificationMain.ResponseSubmitted += new Microsoft.WindowsCE.Forms.ResponseSubmittedEventHandler(this.notificationMain_ResponseSubmitted);
            // 
            // FMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Name = "FMain";
            this.Text = "Ładowanie...";
            this.Load += new System.EventHandler(this.FMain_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.FMain_Paint);
            this.LostFocus += new System.EventHandler(this.FMain_LostFocus);
            this.Activated += new System.EventHandler(this.FMain_Activated);
            // Mono without a window manager raises no Activated: the first showing arms the balloon too.
            this.Shown += new System.EventHandler(this.FMain_Activated);
            this.GotFocus += new System.EventHandler(this.FMain_GotFocus);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FMain_Closing);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Timer timerInvalidate;
        private Microsoft.WindowsCE.Forms.Notification notificationMain;
    }
}
