namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    using System.Windows.Forms;

    partial class SetHomingStrategyScreenView
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetHomingStrategyScreenView));
            this.infoTextLabel = new System.Windows.Forms.Label();
            this.formattedListView = new Telbezo.Palplus.LocalTerminal.CustomControls.FormattedListView();
            this.helpTextLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // infoTextLabel
            // 
            resources.ApplyResources(this.infoTextLabel, "infoTextLabel");
            this.infoTextLabel.Name = "infoTextLabel";
            // 
            // formattedListView
            // 
            this.formattedListView.BackColor = System.Drawing.SystemColors.Window;
            this.formattedListView.DrawGrid = true;
            resources.ApplyResources(this.formattedListView, "formattedListView");
            this.formattedListView.ItemHeight = 24;
            this.formattedListView.Name = "formattedListView";
            this.formattedListView.SelectedColor = System.Drawing.Color.LightBlue;
            this.formattedListView.ShowTopSeparator = true;
            this.formattedListView.TextMargin = 5;
            // 
            // helpTextLabel
            // 
            resources.ApplyResources(this.helpTextLabel, "helpTextLabel");
            this.helpTextLabel.Name = "helpTextLabel";
            // 
            // SetHomingStrategyScreenView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.infoTextLabel);
            this.Controls.Add(this.formattedListView);
            this.Controls.Add(this.helpTextLabel);
            this.Name = "SetHomingStrategyScreenView";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label infoTextLabel;
        private Telbezo.Palplus.LocalTerminal.CustomControls.FormattedListView formattedListView;
        private System.Windows.Forms.Label helpTextLabel;
    }
}
