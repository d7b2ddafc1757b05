using System.Windows.Forms;
using Telbezo.Palplus.LocalTerminal.CustomControls;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens.JobExecution
{
    partial class MethodListScreenView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        public MethodListScreenView()
        {
            InitializeComponent();

            base.UseScreenControlNavigation = false;

            this.methodListContainer.Font = DefaultFontRegular;            
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MethodListScreenView));
            this.methodListContainer = new Telbezo.Palplus.LocalTerminal.CustomControls.FormattedListView();
            this.SuspendLayout();
            // 
            // methodListContainer
            // 
            this.methodListContainer.BackColor = System.Drawing.SystemColors.Window;
            this.methodListContainer.DrawGrid = true;
            resources.ApplyResources(this.methodListContainer, "methodListContainer");
            this.methodListContainer.ItemHeight = 24;
            this.methodListContainer.Name = "methodListContainer";
            this.methodListContainer.SelectedColor = System.Drawing.Color.LightBlue;            
            // 
            // MethodListScreenView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.methodListContainer);
            this.Name = "MethodListScreenView";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
        }

        #endregion

        #endregion

        private CustomControls.FormattedListView methodListContainer;
    }
}
