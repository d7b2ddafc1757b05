/*
 * WinForms view for the de-capper calibration screen. It shows the info text, a titled label and a
 * teaching picture, and refreshes each of them from the model's property-change notifications.
 */
using System;
using System.Windows.Forms;
using Telbezo.Palplus.LocalTerminal.CustomControls;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    public class CalibrateDeCapperScreenView : ApplicationScreenViewBase
    {
        public CalibrateDeCapperScreenView()
        {
            InitializeComponent();

            // Screen-control navigation is turned off, and the title label's font and the info
            // label's rendering mode are set after the designer setup.
            UseScreenControlNavigation = false;

            this.titledLabel1.Font = SmallDefaultFontRegular;

            this.infoTextLabel.UseCompatibleTextRendering = true;
        }

        public new CalibrateDeCapperScreenModel ScreenModel
        {
            get
            {
                // Returns null if the bound model is not a CalibrateDeCapperScreenModel.
                return base.ScreenModel as CalibrateDeCapperScreenModel;
            }
        }

        #region IScreenView Overrides

        protected override void HandlePropertyChanged(Object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Property names are compared as plain strings, so "InfoText" and "TitleText" must
            // match exactly the names the model raises.
            if (e.PropertyName.Equals("InfoText"))
            {
                this.infoTextLabel.Text = ScreenModel.InfoText;
            }
            else if (e.PropertyName.Equals("TitleText"))
            {
                this.titledLabel1.Title = ScreenModel.Title;
                this.titledLabel1.Text = ScreenModel.TitleDescription;
            }
            else if (e.PropertyName.Equals(CalibrateDeCapperScreenModel.TeachingImageChanged))
            {
                System.Drawing.Image image = this.ScreenModel.TeachingImage;
                // A null image leaves the previous picture in place.
                if (image != null)
                {
                    this.pictureBox1.Image = image;
                }
            }
           
        }
        #endregion

        private static readonly NLog.Logger logger = NLog.LogManager.GetLogger(typeof(CalibrateDeCapperScreenView).FullName);

        #region Component Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label infoTextLabel;
        private TitledLabel titledLabel1;
        private PictureBox pictureBox1;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChangeDilutorSyringeScreenView));
            this.infoTextLabel = new System.Windows.Forms.Label();
            this.titledLabel1 = new Telbezo.Palplus.LocalTerminal.CustomControls.TitledLabel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // infoTextLabel
            // 
            resources.ApplyResources(this.infoTextLabel, "infoTextLabel");
            this.infoTextLabel.Name = "infoTextLabel";
            // 
            // titledLabel1
            // 
            this.titledLabel1.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.titledLabel1, "titledLabel1");
            this.titledLabel1.DrawLine = true;
            this.titledLabel1.Name = "titledLabel1";
            this.titledLabel1.TabStop = false;
            this.titledLabel1.TextMargin = 3;
            this.titledLabel1.Title = "";
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            // 
            // CalibrateDeCapperScreenView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.titledLabel1);
            this.Controls.Add(this.infoTextLabel);
            this.Name = "ChangeDilutorSyringeScreenView";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);

        }
        #endregion

    }
}
