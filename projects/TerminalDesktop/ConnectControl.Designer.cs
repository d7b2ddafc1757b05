namespace Telbezo.Palplus.LocalTerminal
{
    partial class ConnectControl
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.progressBar = new Telbezo.Palplus.LocalTerminal.CustomControls.CustomProgressBar();
            this.promptLabel = new System.Windows.Forms.Label();
            this.statusLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar.ForegroundColor = System.Drawing.Color.LightBlue;
            this.progressBar.Location = new System.Drawing.Point(19, 101);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(197, 23);
            this.progressBar.TabIndex = 0;
            this.progressBar.Visible = false;
            // 
            // promptLabel
            // 
            this.promptLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.promptLabel.Location = new System.Drawing.Point(16, 59);
            this.promptLabel.Name = "promptLabel";
            this.promptLabel.Size = new System.Drawing.Size(203, 39);
            this.promptLabel.TabIndex = 1;
            this.promptLabel.Text = "Connecting to {0}..";
            // 
            // statusLabel
            // 
            this.statusLabel.Location = new System.Drawing.Point(16, 129);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(203, 97);
            this.statusLabel.TabIndex = 2;
            this.statusLabel.Text = "Connecting..";
            // 
            // ConnectControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.statusLabel);
            this.Controls.Add(this.promptLabel);
            this.Controls.Add(this.progressBar);
            this.Name = "ConnectControl";
            this.Size = new System.Drawing.Size(237, 290);
            this.ResumeLayout(false);

        }

        #endregion

        private Telbezo.Palplus.LocalTerminal.CustomControls.CustomProgressBar progressBar;
        private System.Windows.Forms.Label promptLabel;
        private System.Windows.Forms.Label statusLabel;
    }
}
