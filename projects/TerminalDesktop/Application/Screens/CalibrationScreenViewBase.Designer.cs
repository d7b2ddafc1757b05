namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    partial class CalibrationScreenViewBase
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalibrationScreenViewBase));
            this.lblInfoText = new System.Windows.Forms.Label();
            this.lblTitle = new Telbezo.Palplus.LocalTerminal.CustomControls.TitledLabel();
            this.SuspendLayout();
            // 
            // lblInfoText
            // 
            resources.ApplyResources(this.lblInfoText, "lblInfoText");
            this.lblInfoText.Name = "lblInfoText";
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.DrawLine = true;
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.TabStop = false;
            this.lblTitle.TextMargin = 3;
            this.lblTitle.Title = "";
            // 
            // CalibrationScreenViewBase
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblInfoText);
            this.Name = "CalibrationScreenViewBase";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblInfoText;
        private LocalTerminal.CustomControls.TitledLabel lblTitle;

    }
}
