using System.Windows.Forms;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    partial class ConfigureSpmeToolScreenView
    {
        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung. Der Inhalt der Methode darf
        /// nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent ()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigureSpmeToolScreenView));
            this.infoTextLabel = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.titledLabel1 = new Telbezo.Palplus.LocalTerminal.CustomControls.TitledLabel();
            this.parameterList = new Telbezo.Palplus.LocalTerminal.CustomControls.FormattedListView();
            this.SuspendLayout();
            // 
            // infoTextLabel
            // 
            resources.ApplyResources(this.infoTextLabel, "infoTextLabel");
            this.infoTextLabel.Name = "infoTextLabel";
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            // 
            // titledLabel1
            // 
            this.titledLabel1.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.titledLabel1, "titledLabel1");
            this.titledLabel1.DrawLine = true;
            this.titledLabel1.Name = "titledLabel1";
            this.titledLabel1.TabStop = false;
            this.titledLabel1.TextMargin = 3;
            this.titledLabel1.Title = "";
            // 
            // parameterList
            // 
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
            // 
            // ConfigureSpmeToolScreenView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.titledLabel1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.infoTextLabel);
            this.Controls.Add(this.parameterList);
            this.Name = "ConfigureSpmeToolScreenView";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label infoTextLabel;
        private CustomControls.FormattedListView parameterList;
        private PictureBox pictureBox1;
        private CustomControls.TitledLabel titledLabel1;
    }
}
