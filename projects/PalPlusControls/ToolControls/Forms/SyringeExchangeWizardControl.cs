/*
 * Hosts a WPF syringe exchange wizard inside a Windows Forms user control and exposes its state to
 * Forms code. The constructor builds the ElementHost2 with the WPF control as its child, then
 * hooks the wizard's finish callback. From then on, every property and method forwards to that
 * inner control. SetConfiguration turns a data packet into a SyringeExchangeConfiguration and
 * hands it on through the Configuration setter. When the wizard reports that it has finished,
 * FinishedOnLastPage is raised on the control's own thread.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Integration.Controls.ToolControls.ViewModel;
using Telbezo.Palplus.Integration.Controls.Wpf;
using Telbezo.Palplus.Integration.Driver.Controls;
using Telbezo.Palplus.Integration.Driver.Controls.ToolConfigurations;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.Integration.Controls.ToolControls.Forms
{
    public class SyringeExchangeWizardControl : UserControl
    {
        private System.ComponentModel.IContainer components;
        private Telbezo.Palplus.Integration.Controls.Base.ElementHost2 elementHost1;
        private Telbezo.Palplus.Integration.Controls.Wizards.WPF.SyringeExchangeWizardControl control;

        public event EventHandler FinishedOnLastPage;

        public SyringeExchangeWizardControl()
        {
            InitializeComponent();
            // The callback is wired here so that finishing is reported even before any
            // configuration is set; the Configuration setter wires it again.
            control.OnFinished = OnFinished;
        }

        /// <summary>
        /// Disposes the control once its window handle goes away for good. A handle that WinForms
        /// is only recreating (RecreatingHandle true) leaves the control alive.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);
            if (!this.RecreatingHandle)
            {
                this.Dispose();
            }
        }

        /// <summary>
        /// The wizard's bool argument is ignored, so subscribers only learn that it finished. Off
        /// the UI thread, BeginInvoke queues the event without waiting, so the calling thread is
        /// not blocked.
        /// </summary>
        private void OnFinished(bool value)
        {
            if(FinishedOnLastPage != null)
            {
                if (InvokeRequired)
                {
                    BeginInvoke((Action)(() => FinishedOnLastPage(this, new EventArgs())));
                }
                else
                {
                    FinishedOnLastPage(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// This override is empty and does not call the base, so the Leave event is never raised by
        /// this control.
        /// </summary>
        protected override void OnLeave(EventArgs e)
        {
        }

        public void SetConfiguration(UserControlDataPacket configurationPackage)
        {
            Configuration = configurationPackage.CreateConfiguration<SyringeExchangeConfiguration>();
        }


        public SyringeExchangeConfiguration Configuration
        {
            get
            {
                return control.Configuration;
            }
            set
            {
                // The callback is attached again before the configuration is assigned, so the
                // wizard can report completion for the new configuration.
                control.OnFinished = this.OnFinished;
                control.Configuration = value;
            }
        }

        public new bool HasFinished
        {
            get
            {
                return control.HasFinished;
            }
        }

        public bool CanSave
        {
            get
            {
                return control.CanSave;
            }
        }

        public void MeasureDesiredSize()
        {
            control.MeasureDesiredSize();
        }



        public System.Windows.Size DesiredSize
        {
            get
            {
                return control.DesiredSize;
            }
        }



        public new bool IsClosing
        {
            get
            {
                return control.IsClosing;
            }
        }

        public new bool IsBusy
        {
            get
            {
                return control.IsBusy;
            }
        }

        public bool ShowUserDescriptions
        {
            get
            {
                return control.ShowUserDescriptions;
            }
            set
            {
                control.ShowUserDescriptions = value;
            }
        }
        public bool HideSamplesLeft
        {
            get
            {
                return control.HideSamplesLeft;
            }
            set
            {
                control.HideSamplesLeft = value;
            }
        }

        public void BeginClose()
        {
            control.BeginClose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Docks the host to fill the control so the WPF wizard resizes with it.
        /// </summary>
        private void InitializeComponent()
        {
            this.elementHost1 = new Telbezo.Palplus.Integration.Controls.Base.ElementHost2();
            this.control = new Telbezo.Palplus.Integration.Controls.Wizards.WPF.SyringeExchangeWizardControl();
            this.SuspendLayout();
            // 
            // elementHost1
            // 
            this.elementHost1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementHost1.Location = new System.Drawing.Point(0, 0);
            this.elementHost1.Name = "elementHost1";
            this.elementHost1.Size = new System.Drawing.Size(640, 420);
            this.elementHost1.TabIndex = 0;
            this.elementHost1.Text = "elementHost1";
            this.elementHost1.Child = this.control;
            // 
            // SyringeExchangeWizardControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.elementHost1);
            this.Name = "SyringeExchangeWizardControl";
            this.Size = new System.Drawing.Size(640, 420);
            this.ResumeLayout(false);
        }
    }
}
