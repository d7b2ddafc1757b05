/*
 * Shows a mount/unmount tool screen with an info text, a titled header and a teaching picture.
 * Each one is refreshed when the bound MountUnmountToolScreenModel raises a matching
 * property-change name. The controls come from InitializeComponent and resources, the constructor
 * then sets fonts, and Dispose releases the container when one exists.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    /// <summary>
    /// Form for selecting the type of the tool to mount/unmount
    /// </summary>
    public class MountUnmountToolScreenView : ApplicationScreenViewBase
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label infoTextLabel;
        private System.Windows.Forms.PictureBox pictureBox1;
        private CustomControls.TitledLabel titledLabel1;

        public MountUnmountToolScreenView()
        {
            this.InitializeComponent();

            // These are set after InitializeComponent so they replace any fonts applied from
            // resources.
            this.infoTextLabel.Font = DefaultFontRegular;
            this.titledLabel1.Font = SmallDefaultFontRegular;
            // Do not use the fonts compatible with winforms apps
            this.infoTextLabel.UseCompatibleTextRendering = true;
        }

        public MountUnmountToolScreenModel MountUnmountToolScreen
        {
            // This is null when the bound screen model is of another type.
            get { return this.ScreenModel as MountUnmountToolScreenModel; }
        }

        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Property names are compared exactly and case-sensitively, and unmatched names do
            // nothing.
            if (e.PropertyName.Equals("InfoText"))
            {
                this.infoTextLabel.Text = this.MountUnmountToolScreen.InfoText;
            }
            else if (e.PropertyName.Equals("TitleText"))
            {
                this.titledLabel1.Title = this.MountUnmountToolScreen.Title;
                this.titledLabel1.Text = this.MountUnmountToolScreen.TitleDescription;
            }
            else if (e.PropertyName.Equals("TeachPicture"))
            {
                System.Drawing.Image image = this.MountUnmountToolScreen.TeachingImage;

                // A null image leaves the picture already shown in place instead of clearing it.
                if (image != null)
                {
                    this.pictureBox1.Image = image;
                }
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so only a non-null container is
            // disposed.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls of the screen.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MountUnmountToolScreenView));
            this.infoTextLabel = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.titledLabel1 = new CustomControls.TitledLabel();
            this.SuspendLayout();

            // infoTextLabel
            resources.ApplyResources(this.infoTextLabel, "infoTextLabel");
            this.infoTextLabel.Name = "infoTextLabel";

            // pictureBox1
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";

            // titledLabel1
            this.titledLabel1.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.titledLabel1, "titledLabel1");
            this.titledLabel1.DrawLine = true;
            this.titledLabel1.Name = "titledLabel1";
            this.titledLabel1.TabStop = false;
            this.titledLabel1.TextMargin = 3;
            this.titledLabel1.Title = "";

            // MountUnmountToolScreenView
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.titledLabel1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.infoTextLabel);
            this.Name = "MountUnmountToolScreenView";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
        }
    }
}
