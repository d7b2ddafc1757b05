namespace Telbezo.Palplus.LocalTerminal.CustomControls
{
    partial class SelectableButtonControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.captionLabel = new TitledLabel();
            this.SuspendLayout();
            // 
            // captionLabel
            // 
            this.captionLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.captionLabel.DrawLine = false;
            this.captionLabel.Location = new System.Drawing.Point(0, 0);
            this.captionLabel.Name = "captionLabel";
            this.captionLabel.Size = new System.Drawing.Size(298, 21);
            this.captionLabel.TabIndex = 0;
            this.captionLabel.TabStop = false;
            this.captionLabel.Text = "Caption";
            this.captionLabel.TextMargin = 2;
            this.captionLabel.Title = "";
            // 
            // SelectableButtonControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.captionLabel);
            this.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.Name = "SelectableButtonControl";
            this.Size = new System.Drawing.Size(298, 21);
            this.ResumeLayout(false);

        }

        #endregion

        private TitledLabel captionLabel;
    }
}
