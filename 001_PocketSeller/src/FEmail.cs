/*
 * Shows a window whose only working control is a toolbar with one close button. LoadForm sets a
 * wait cursor and the caption, binds the 32x32 icon list when COptions.AppScale is above 1, runs
 * Populate, which adds nothing, and then shows the window modelessly. The close button calls
 * Close, and the Closing handler does nothing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using OpenNETCF.Net.NetworkInformation;
using Microsoft.Win32;

namespace Pocket_Seller {
    #region Form: FEmail
    public class FEmail:System.Windows.Forms.Form {
        private System.Windows.Forms.ToolBar toolBarMain;
        private System.Windows.Forms.ToolBarButton toolCancel;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList imageToolbar;
        private System.Windows.Forms.ImageList imageToolbar32;

        /// <summary>
        /// components is disposed only when disposing is true, but base.Dispose runs in both cases,
        /// so the form still releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if( disposing ) {
                if(components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// LoadForm replaces the caption placeholder set here. Only imageToolbar32 gets a 32x32
        /// ImageSize, while imageToolbar keeps the ImageList default.
        /// </summary>
        private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Pocket_Seller.FEmail));
			this.toolBarMain = new System.Windows.Forms.ToolBar();
			this.toolCancel = new System.Windows.Forms.ToolBarButton();
			this.imageToolbar = new System.Windows.Forms.ImageList();
			this.imageToolbar32 = new System.Windows.Forms.ImageList();
			this.SuspendLayout();
			// 
			// toolBarMain
			// 
			this.toolBarMain.Buttons.Add(this.toolCancel);
			this.toolBarMain.ImageList = this.imageToolbar;
			this.toolBarMain.Name = "toolBarMain";
			this.toolBarMain.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarMain_ButtonClick);
			// 
			// toolCancel
			// 
			this.toolCancel.ImageIndex = 0;
			// 
			// imageToolbar
			// 
			this.imageToolbar.Images.Clear();
			this.imageToolbar.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource"))));
			// 
			// imageToolbar32
			// 
			this.imageToolbar32.ImageSize = new System.Drawing.Size(32, 32);
			this.imageToolbar32.Images.Clear();
			this.imageToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource1"))));
			// 
			// FEmail
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.toolBarMain);
			this.Name = "FEmail";
			this.Text = "Ładowanie...";
			this.Closing += new CancelEventHandler(this.FEmail_Closing);
			this.ResumeLayout(false);

		}
		#endregion
        #region Methods: Public
        public FEmail() {
            InitializeComponent();
        }
        /// <summary>
        /// Unlike FHelp, Show returns at once, so resetting the cursor after it does not leave the
        /// wait cursor showing while the window is open.
        /// </summary>
        public void LoadForm() {
            Cursor.Current=Cursors.WaitCursor;
            this.Text="Poczta elektroniczna";

            SetResolution();

            Populate();
            this.Show();
            Cursor.Current=Cursors.Default;
        }
        #endregion
        #region Methods: Private
        /// <summary>
        /// Same rule as FHelp: the 32x32 list is used only when AppScale exceeds 1, and both lists
        /// keep the close icon at index 0.
        /// </summary>
        private void SetResolution() {
            if (COptions.AppScale>1) {                
                this.toolBarMain.ImageList=imageToolbar32;
            }
        }
        /// <summary>
        /// Adds no controls or rows, so the window shows only the toolbar.
        /// </summary>
        private void Populate(){
        }
        #endregion
        #region Event Handlers
		/// <summary>
		/// Index 0 is toolCancel, the only button; closing fires FEmail_Closing.
		/// </summary>
		private void toolBarMain_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e) {
			switch(toolBarMain.Buttons.IndexOf(e.Button)) {
				case 0: this.Close(); break;
			}
		}
		/// <summary>
		/// Leaves e.Cancel unset, so closing always proceeds.
		/// </summary>
		private void FEmail_Closing(object sender, CancelEventArgs e) {
		}
		#endregion
    }
    #endregion
}
