using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.CustomControls;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens {
    partial class SetupPalModulesScreenView {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetupPalModulesScreenView));
            this.infoTextLabel = new System.Windows.Forms.Label();
            this.titleLabel = new TitledLabel();
            this.parameterList = new FormattedListView();
            this.helpTextLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            resources.ApplyResources(this.infoTextLabel, "infoTextLabel");
            this.infoTextLabel.Name = "infoTextLabel";
            this.titleLabel.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.titleLabel, "titleLabel");
            this.titleLabel.DrawLine = true;
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.TabStop = false;
            this.titleLabel.TextMargin = 3;
            this.titleLabel.Title = "";
            this.parameterList.BackColor = System.Drawing.SystemColors.Window;
            this.parameterList.CaptionFont = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.parameterList.DrawGrid = true;
            resources.ApplyResources(this.parameterList, "parameterList");
            this.parameterList.ItemHeight = 24;
            this.parameterList.Name = "parameterList";
            this.parameterList.SelectedColor = System.Drawing.Color.LightBlue;
            this.parameterList.SelectedIndex = -1;
            this.parameterList.ShowBottomSeparator = false;
            this.parameterList.ShowTopSeparator = true;
            this.parameterList.TextMargin = 5;
            resources.ApplyResources(this.helpTextLabel, "helpTextLabel");
            this.helpTextLabel.Name = "helpTextLabel";
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.helpTextLabel);
            this.Controls.Add(this.titleLabel);
            this.Controls.Add(this.infoTextLabel);
            this.Controls.Add(this.parameterList);
            this.Name = "SetupPalModulesScreenView";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label infoTextLabel;
        private FormattedListView parameterList;
        private TitledLabel titleLabel;
        private System.Windows.Forms.Label helpTextLabel;

    }
}
