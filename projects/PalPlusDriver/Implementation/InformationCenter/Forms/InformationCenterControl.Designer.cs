using System.Windows.Controls;
using Telbezo.Palplus.Integration.Controls.Base;
using Telbezo.Palplus.Integration.Driver.Implementation.InformationCenter.WPF;

namespace Telbezo.Palplus.Integration.Driver.Implementation.InformationCenter.Forms {
    partial class InformationCenterControl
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
            this.elementHost1 = new ElementHost2();
            _wpfInformationCenterControl = new InformationCenterWpfControl();
            this.SuspendLayout();
            // 
            // elementHost1
            // 
            this.elementHost1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementHost1.Location = new System.Drawing.Point(0, 0);
            this.elementHost1.Name = "elementHost1";
            this.elementHost1.Size = new System.Drawing.Size(779, 762);
            this.elementHost1.TabIndex = 0;
            this.elementHost1.Text = "elementHost1";
            this.elementHost1.Child = _wpfInformationCenterControl;
            // 
            // InformationCenterControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.elementHost1);
            this.Name = "InformationCenterControl";
            this.Size = new System.Drawing.Size(779, 762);
            this.ResumeLayout(false);
        }

        #endregion

        private ElementHost2 elementHost1;
        private InformationCenterWpfControl _wpfInformationCenterControl;
    }
}
