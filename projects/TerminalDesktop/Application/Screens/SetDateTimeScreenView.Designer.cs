namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    partial class SetDateTimeScreenView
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

        private void InitializeComponent()
        {
            this.infoTextLabel = new System.Windows.Forms.Label();
            this.dateTimeList = new Telbezo.Palplus.LocalTerminal.CustomControls.FormattedListView();
            this.SuspendLayout();
            // 
            // infoTextLabel
            // 
            this.infoTextLabel.Location = new System.Drawing.Point(3, 3);
            this.infoTextLabel.Name = "infoTextLabel";
            this.infoTextLabel.Size = new System.Drawing.Size(234, 41);
            this.infoTextLabel.Text = "label1";
            // 
            // dateTimeList
            // 
            this.dateTimeList.BackColor = System.Drawing.SystemColors.Window;
            this.dateTimeList.DrawGrid = true;
            this.dateTimeList.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.dateTimeList.ItemHeight = 24;
            this.dateTimeList.Location = new System.Drawing.Point(0, 48);
            this.dateTimeList.Name = "dateTimeList";
            this.dateTimeList.SelectedColor = System.Drawing.Color.LightBlue;
            this.dateTimeList.ShowTopSeparator = true;
            this.dateTimeList.Size = new System.Drawing.Size(240, 146);
            this.dateTimeList.TabIndex = 1;
            this.dateTimeList.Text = "formattedListView1";
            this.dateTimeList.TextMargin = 5;
            // 
            // SetDateTimeScreenView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.dateTimeList);
            this.Controls.Add(this.infoTextLabel);
            this.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.Name = "SetDateTimeScreenView";
            this.Size = new System.Drawing.Size(240, 270);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label infoTextLabel;
        private Telbezo.Palplus.LocalTerminal.CustomControls.FormattedListView dateTimeList;
    }
}
