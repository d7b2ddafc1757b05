using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    /// <summary>
    /// The service issues screen shows missing devices or data.
    /// </summary>
    public class ServiceIssuesScreenView : TaskListScreenView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Screen navigation buttons are turned off so that the screen can only be left through the
        /// hardware buttons, which run the restart check.
        /// </summary>
        public ServiceIssuesScreenView()
        {
            this.InitializeComponent();

            // do not allow to leave the screen with software buttons
            this.UseScreenControlNavigation = false;
        }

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
            this.SuspendLayout();
            // 
            // ServiceIssuesScreenView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Name = "ServiceIssuesScreenView";
            this.Size = new System.Drawing.Size(240, 270);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
