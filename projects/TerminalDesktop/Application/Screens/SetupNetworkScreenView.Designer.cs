namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    public partial class SetupNetworkScreenView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.infoTextLabel = new System.Windows.Forms.Label();
            this.networkSettingsList = new Telbezo.Palplus.LocalTerminal.CustomControls.FormattedListView();
            this.SuspendLayout();
            // 
            // infoTextLabel
            // 
            this.infoTextLabel.Location = new System.Drawing.Point(3, 3);
            this.infoTextLabel.Name = "infoTextLabel";
            this.infoTextLabel.Size = new System.Drawing.Size(234, 41);
            this.infoTextLabel.Text = "label1";
            // 
            // networkSettingsList
            // 
            this.networkSettingsList.BackColor = System.Drawing.SystemColors.Window;
            this.networkSettingsList.DrawGrid = true;
            this.networkSettingsList.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.networkSettingsList.ItemHeight = 24;
            this.networkSettingsList.Location = new System.Drawing.Point(0, 48);
            this.networkSettingsList.Name = "networkSettingsList";
            this.networkSettingsList.SelectedColor = System.Drawing.Color.LightBlue;
            this.networkSettingsList.ShowTopSeparator = true;
            this.networkSettingsList.Size = new System.Drawing.Size(240, 146);
            this.networkSettingsList.TabIndex = 1;
            this.networkSettingsList.Text = "formattedListView1";
            this.networkSettingsList.TextMargin = 5;
            // 
            // SetupNetworkScreenView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.networkSettingsList);
            this.Controls.Add(this.infoTextLabel);
            this.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.Name = "SetupNetworkScreenView";
            this.Size = new System.Drawing.Size(240, 270);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label infoTextLabel;
        private Telbezo.Palplus.LocalTerminal.CustomControls.FormattedListView networkSettingsList;
    }
}
