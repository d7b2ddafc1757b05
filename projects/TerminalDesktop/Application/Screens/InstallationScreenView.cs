/*
 * Windows Forms view for the installation screen that adds no controls to the task list view;
 * construction only applies scaling and designer resources.
 */
using System.Windows.Forms;
using System.Drawing;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Resources;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.LocalTerminal.Application.Main;


namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    /// <summary>
    /// View of the installation screen.
    /// </summary>
    public class InstallationScreenView : TaskListScreenView
    {
        private System.ComponentModel.IContainer components;

        public InstallationScreenView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Disposes the designer container only when disposing and present, then defers to the base
        /// view.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(InstallationScreenView));
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Name = "InstallationScreenView";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
        }
    }
}
