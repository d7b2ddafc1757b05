/*
 * Shows an instruction screen model's info text and title in two labels, and refreshes them when
 * the bound model reports a property change. InitializeComponent builds the controls from
 * resources, and the constructor then adjusts fonts and text rendering.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    /// <summary>
    /// Base class for Instruction Screens
    /// </summary>
    public class InstructionScreenViewBase : ApplicationScreenViewBase
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblInfoText;
        private CustomControls.TitledLabel lblTitle;

        public InstructionScreenViewBase()
        {
            // The controls must exist before their fonts can be set below.
            this.InitializeComponent();

            this.lblInfoText.Font = DefaultFontRegular;
            this.lblTitle.Font = SmallDefaultFontRegular;
            // Do not use the fonts compatible with winforms apps
            this.lblInfoText.UseCompatibleTextRendering = true;
        }

        /// <summary>
        /// This is null when the bound screen model is not an InstructionScreenModelBase.
        /// </summary>
        public InstructionScreenModelBase InstructionScreenModel
        {
            get { return this.ScreenModel as InstructionScreenModelBase; }
        }

        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only these two property names update labels; any other name is ignored.
            if (e.PropertyName.Equals("InfoText"))
            {
                this.lblInfoText.Text = this.InstructionScreenModel.InfoText;
            }
            else if (e.PropertyName.Equals("TitleText"))
            {
                // The title label takes the model's Title as its caption and TitleDescription as
                // its body text.
                this.lblTitle.Title = this.InstructionScreenModel.Title;
                this.lblTitle.Text = this.InstructionScreenModel.TitleDescription;
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it may still be null here.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InstructionScreenViewBase));
            this.lblInfoText = new System.Windows.Forms.Label();
            this.lblTitle = new CustomControls.TitledLabel();
            this.SuspendLayout();

            // lblInfoText
            resources.ApplyResources(this.lblInfoText, "lblInfoText");
            this.lblInfoText.Name = "lblInfoText";

            // lblTitle
            this.lblTitle.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.DrawLine = true;
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.TabStop = false;
            this.lblTitle.TextMargin = 3;
            this.lblTitle.Title = "Title";

            // InstructionScreenViewBase
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblInfoText);
            this.Name = "InstructionScreenViewBase";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
        }
    }
}
