namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    using global::Telbezo.Palplus.LocalTerminal.CustomControls;
    using global::Telbezo.Palplus.LocalTerminal.UIFramework;
    using global::System.ComponentModel;
    using global::System.Drawing;
    using global::System.Windows.Forms;

    public partial class MissingModuleScreenView : ApplicationScreenViewBase
    {
        private IContainer components = null;
        private Label infoTextLabel;
        private FormattedListView deviceFunctionsList;
        private Label label1;


        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Vom Komponenten-Designer generierter Code

        private void InitializeComponent()
        {
            this.infoTextLabel = new System.Windows.Forms.Label();
            this.deviceFunctionsList = new Telbezo.Palplus.LocalTerminal.CustomControls.FormattedListView();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // infoTextLabel
            // 
            this.infoTextLabel.Location = new System.Drawing.Point(3, 3);
            this.infoTextLabel.Name = "infoTextLabel";
            this.infoTextLabel.Size = new System.Drawing.Size(234, 41);
            this.infoTextLabel.Text = "label1";
            // 
            // deviceFunctionsList
            // 
            this.deviceFunctionsList.BackColor = System.Drawing.SystemColors.Window;
            this.deviceFunctionsList.DrawGrid = true;
            this.deviceFunctionsList.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.deviceFunctionsList.ItemHeight = 24;
            this.deviceFunctionsList.Location = new System.Drawing.Point(0, 48);
            this.deviceFunctionsList.Name = "deviceFunctionsList";
            this.deviceFunctionsList.SelectedColor = System.Drawing.Color.LightBlue;
            this.deviceFunctionsList.ShowTopSeparator = true;
            this.deviceFunctionsList.Size = new System.Drawing.Size(240, 28);
            this.deviceFunctionsList.TabIndex = 1;
            this.deviceFunctionsList.Text = "formattedListView1";
            this.deviceFunctionsList.TextMargin = 5;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 135);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(234, 90);
            this.label1.Text = "helpText";
            // 
            // MissingModuleScreenView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.deviceFunctionsList);
            this.Controls.Add(this.infoTextLabel);
            this.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.Name = "MissingModuleScreenView";
            this.Size = new System.Drawing.Size(240, 270);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
