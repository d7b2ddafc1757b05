#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Telbezo.Palplus.LocalTerminal.CustomControls;

#endregion

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    /// <summary>
    /// Screen that shows some instructions with an image.
    /// </summary>
    public class IllustratedInstructionScreenView : ApplicationScreenViewBase
    {
        #region Controls

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label infoTextLabel;
        private Telbezo.Palplus.LocalTerminal.CustomControls.TitledLabel titledLabel;
        private System.Windows.Forms.PictureBox pictureBox;

        #endregion Controls

        #region Construction

        /// <summary>
        /// Default constructor
        /// </summary>
        public IllustratedInstructionScreenView()
        {
            InitializeComponent();
            UseScreenControlNavigation = false;
            titledLabel.Font = SmallDefaultFontRegular;
            infoTextLabel.UseCompatibleTextRendering = true;
        }

        #endregion Construction
        
        #region Properties
        /// <summary>
        /// Gets the screen model of this view.
        /// </summary>
        public IllustratedInstructionScreenModel IllustratedInstructionScreenModel
        {
            get
            {
                return ScreenModel as IllustratedInstructionScreenModel;
            }
        }

        #endregion Properties

        #region Members of ApplicationScreenViewBase

        /// <summary>
        /// Gets the property update
        /// </summary>
        /// <param name="sender">Source, generally the view data</param>
        /// <param name="e">Event arguments.</param>
        protected override void HandlePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("InfoText"))
            {
                infoTextLabel.Text = IllustratedInstructionScreenModel.InfoText;
            }            
            else if (e.PropertyName.Equals("TitleText"))
            {
                titledLabel.Title = IllustratedInstructionScreenModel.Title;
                titledLabel.Text = IllustratedInstructionScreenModel.TitleDescription;
            }
            else if (e.PropertyName.Equals("Illustration"))
            {
                Image image = IllustratedInstructionScreenModel.Illustration;
                if (image != null)
                {
                    pictureBox.Image = image;
                }
            }
        }

        #endregion Members of ApplicationScreenViewBase

        #region Resources Designer Code
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Telbezo.Palplus.LocalTerminal.Application.Screens.MountUnmountToolRsiScreenView));
            this.infoTextLabel = new System.Windows.Forms.Label();
            this.titledLabel = new Telbezo.Palplus.LocalTerminal.CustomControls.TitledLabel();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // infoTextLabel
            // 
            resources.ApplyResources(this.infoTextLabel, "infoTextLabel");
            this.infoTextLabel.Name = "infoTextLabel";
            // 
            // titledLabel
            // 
            this.titledLabel.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.titledLabel, "titledLabel");
            this.titledLabel.DrawLine = true;
            this.titledLabel.Name = "titledLabel";
            this.titledLabel.TabStop = false;
            this.titledLabel.TextMargin = 3;
            this.titledLabel.Title = "";
            // 
            // pictureBox
            // 
            resources.ApplyResources(this.pictureBox, "pictureBox");
            this.pictureBox.Name = "pictureBox";
            // 
            // MountUnmountToolRsiScreenView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.pictureBox);
            this.Controls.Add(this.titledLabel);
            this.Controls.Add(this.infoTextLabel);
            this.Name = "MountUnmountToolRsiScreenView";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);

        }

        #endregion Resources Designer Code
    }
}
