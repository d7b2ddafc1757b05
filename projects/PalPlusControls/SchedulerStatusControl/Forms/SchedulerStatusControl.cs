using System;
using System.Windows.Forms;
using Telbezo.Palplus.Integration.Driver.Controls;
using Telbezo.Palplus.Integration.Driver.Controls.Collectors;

namespace Telbezo.Palplus.Integration.Controls.SchedulerStatusControl.Forms
{
    /// <summary>
    /// Windows Forms wrapper that hosts the WPF scheduler status control.
    /// </summary>
    public class SchedulerStatusControl : UserControl, IDataCollectorControl
    {
        private System.ComponentModel.IContainer components;
        private Telbezo.Palplus.Integration.Controls.Base.ElementHost2 elementHost1;
        private Telbezo.Palplus.Integration.Controls.Wpf.SchedulerStatusControl _wpfControl;

        public SchedulerStatusControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Applies a package of the scheduler status collector.
        /// </summary>
        public void Update(ControlCollectorDataPackage collectorDataPackage)
        {
            _wpfControl.Update(collectorDataPackage);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _wpfControl.ViewModel.Dispose();
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.elementHost1 = new Telbezo.Palplus.Integration.Controls.Base.ElementHost2();
            this._wpfControl = new Telbezo.Palplus.Integration.Controls.Wpf.SchedulerStatusControl();
            this.SuspendLayout();
            // 
            // elementHost1
            // 
            this.elementHost1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementHost1.Location = new System.Drawing.Point(0, 0);
            this.elementHost1.Name = "elementHost1";
            this.elementHost1.Size = new System.Drawing.Size(800, 400);
            this.elementHost1.TabIndex = 0;
            this.elementHost1.Text = "elementHost1";
            this.elementHost1.Child = this._wpfControl;
            // 
            // SchedulerStatusControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.elementHost1);
            this.Name = "SchedulerStatusControl";
            this.Size = new System.Drawing.Size(800, 400);
            this.ResumeLayout(false);
        }
    }
}
