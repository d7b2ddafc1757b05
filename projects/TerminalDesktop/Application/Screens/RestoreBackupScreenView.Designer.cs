namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    partial class RestoreBackupScreenView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Telbezo.Palplus.LocalTerminal.CustomControls.FormattedListView backupArchivesList;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label instructionInfolabel;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RestoreBackupScreenView));
            this.backupArchivesList = new Telbezo.Palplus.LocalTerminal.CustomControls.FormattedListView();
            this.label1 = new System.Windows.Forms.Label();
            this.instructionInfolabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // backupArchivesList
            // 
            this.backupArchivesList.BackColor = System.Drawing.SystemColors.Window;
            this.backupArchivesList.CaptionFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.backupArchivesList.DrawGrid = true;
            resources.ApplyResources(this.backupArchivesList, "backupArchivesList");
            this.backupArchivesList.ItemHeight = 28;
            this.backupArchivesList.Name = "backupArchivesList";
            this.backupArchivesList.SelectedColor = System.Drawing.Color.LightBlue;
            this.backupArchivesList.ShowTopSeparator = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // instructionInfolabel
            // 
            resources.ApplyResources(this.instructionInfolabel, "instructionInfolabel");
            this.instructionInfolabel.Name = "instructionInfolabel";
            // 
            // RestoreBackupScreenView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.instructionInfolabel);
            this.Controls.Add(this.backupArchivesList);
            this.Name = "RestoreBackupScreenView";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);

        }

        #endregion
    }
}
