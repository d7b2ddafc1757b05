/*
 * Shows a title label and an instruction label for the vial position check, and updates them when
 * the screen model raises property changes. The fonts are set after `InitializeComponent`, so they
 * override any font applied from resources.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Telbezo.Palplus.LocalTerminal.CustomControls;


// ReSharper disable LocalizableElement

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    public class CheckVialPositionsScreenView : ApplicationScreenViewBase
    {
        private IContainer components;
        private Label infoTextLabel;
        private TitledLabel titledLabel;

        public CheckVialPositionsScreenView()
        {
            InitializeComponent();
            UseScreenControlNavigation = false;
            titledLabel.Font = SmallDefaultFontRegular;
            infoTextLabel.Font = DefaultFontRegular;
            infoTextLabel.UseCompatibleTextRendering = true;
        }

        public CheckVialPositionsScreenModel CheckVialPositionsScreenModel
        {
            // Null if the bound screen model is of another type, in which case the handlers below
            // would throw.
            get { return ScreenModel as CheckVialPositionsScreenModel; }
        }

        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only "InfoText" and "TitleText" update labels; any other property name still
            // triggers the repaint below.
            if (e.PropertyName.Equals("InfoText"))
            {
                infoTextLabel.Text = CheckVialPositionsScreenModel.InfoText;
            }
            else if (e.PropertyName.Equals("TitleText"))
            {
                titledLabel.Title = CheckVialPositionsScreenModel.Title;
                titledLabel.Text = CheckVialPositionsScreenModel.TitleDescription;
            }

            // `Invalidate` followed by `Update` forces an immediate synchronous repaint instead of
            // waiting for the next paint message.
            Invalidate();
            Update();
        }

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
            var resources = new System.ComponentModel.ComponentResourceManager(typeof (CheckVialPositionsScreenView));
            this.infoTextLabel = new System.Windows.Forms.Label();
            this.titledLabel = new Telbezo.Palplus.LocalTerminal.CustomControls.TitledLabel();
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
            // CheckVialPositionsScreenView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.titledLabel);
            this.Controls.Add(this.infoTextLabel);
            this.Name = "CheckVialPositionsScreenView";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);

        }
    }
}
