/*
 * Wraps a WPF tool configuration editor in a Windows Forms user control and implements
 * IConfigurationDataControl on top of it. The constructor creates the hosted
 * ToolConfigurationWpfControl and relays its UpdateCanSaveEventHandler as this control's own
 * event. SetConfiguration turns a data packet into a ToolUpdateConfiguration. Setting that
 * configuration also wires the editor's finish callback, which surfaces as InputFinished carrying
 * OK or Cancel. Display flags and read-only state go through the editor's view model, and
 * OnClosing releases that view model's subscriptions.
 */
using System;
using System.ComponentModel;

using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Integration.Controls.MethodEditorControl.Forms;
using Telbezo.Palplus.PalPlusApi;

using Telbezo.Palplus.Integration.Driver.Controls;
using Telbezo.Palplus.Integration.Driver.Controls.ToolConfigurations;
using Telbezo.Palplus.Integration.Controls.Wpf;

using Telbezo.Gui.Parameters.Forms;
using System.Windows.Forms;

namespace Telbezo.Palplus.Integration.Controls.ToolControls.Forms
{

    public class ToolConfigurationControl  : UserControl , IConfigurationDataControl 
    {
        public event EventHandler<DialogResultEventArgs> InputFinished;
        /// <summary>
        /// These are public delegate fields rather than events, so outside code can assign or
        /// invoke them directly as well as subscribe.
        /// </summary>
        public EventHandler UpdateCanSaveEventHandler;
        public EventHandler SaveErrorEventHandler;

        private System.ComponentModel.IContainer components;
        private Telbezo.Palplus.Integration.Controls.Base.ElementHost2 elementHost1;
        private ToolConfigurationWpfControl _wpfControl;

        public ToolConfigurationControl()
        {
            InitializeComponent();

            _wpfControl.UpdateCanSaveEventHandler += ToolConfigurationControl_UpdateCanSaveEventHandler;
        }

        /// <summary>
        /// Forwards the inner editor's notification with the same event args, but with this control
        /// as the sender.
        /// </summary>
        private void ToolConfigurationControl_UpdateCanSaveEventHandler(object sender, EventArgs e)
        {
            OnUpdateCanSaveEventHandler(e);
        }

        /// <summary>
        /// Disposes the control once its handle is destroyed for good; a handle that is only being
        /// recreated leaves it alive.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);
            if (!this.RecreatingHandle)
            {
                this.Dispose();
            }
        }

        public void SetConfiguration(UserControlDataPacket configurationPackage)
        {
            Configuration =configurationPackage.CreateConfiguration<ToolUpdateConfiguration>();        
        }

        public ToolUpdateConfiguration Configuration
        {
            get
            {
                return _wpfControl.Configuration;
            }
            set
            {
                _wpfControl.Configuration = value;
                // The finish callback is attached only for a non-null configuration, so assigning
                // null leaves any earlier callback in place.
                if(value != null)
                {
                    _wpfControl.OnFinishInput = OnFinished;
                }
            }
        }

        public bool IsReadOnly { get { return _wpfControl.ViewModel.IsReadOnly; } }

        public bool ShowUserDescriptions
        {
            get
            {
                return _wpfControl.ViewModel.ShowUserDescriptions;
            }
            set
            {
                _wpfControl.ViewModel.ShowUserDescriptions = value;
            }
        }
        public bool HideSamplesLeft
        {
            get
            {
                return _wpfControl.ViewModel.HideSamplesLeft;
            }
            set
            {
                _wpfControl.ViewModel.HideSamplesLeft = value;
            }
        }

        public void MeasureDesiredSize()
        {
            _wpfControl.MeasureDesiredSize();
        }

        public System.Windows.Size DesiredSize
        {
            get
            {
                return _wpfControl.DesiredSize;
            }
        }
        public bool CanSave
        {
            get
            {
                return _wpfControl.CanSave;
            }
        }

        public void OnClosing()
        {
            // After a configuration without a tool there is no view model to unsubscribe.
            if (_wpfControl.ViewModel == null)
            {
                return;
            }

            _wpfControl.ViewModel.Unsubscribe();
        }

        /// <summary>
        /// Maps the editor's result to a dialog result: true gives OK and false gives Cancel. Off
        /// the UI thread the event is posted with BeginInvoke, so handlers run on the control's
        /// thread.
        /// </summary>
        private void OnFinished(bool isFinished)
        {
            if(InputFinished != null)
            {
                if (InvokeRequired)
                {
                    BeginInvoke((Action) (() => InputFinished(this,
                                                              new DialogResultEventArgs(isFinished
                                                                                            ? DialogResult.OK
                                                                                            : DialogResult.Cancel))));
                }
                else
                {
                    InputFinished(this,
                                  new DialogResultEventArgs(isFinished ? DialogResult.OK : DialogResult.Cancel));
                }
            }
        }

        protected virtual void OnUpdateCanSaveEventHandler(EventArgs e)
        {
            // The delegate is copied to a local first, so a handler removed on another thread
            // between the check and the call cannot cause a null reference.
            EventHandler handler = UpdateCanSaveEventHandler;
            if (handler != null) handler(this, e);
        }

        protected virtual void OnSaveErrorEventHandler(EventArgs e)
        {
            EventHandler handler = SaveErrorEventHandler;
            if (handler != null) handler(this, e);
        }     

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
            this.elementHost1 = new Telbezo.Palplus.Integration.Controls.Base.ElementHost2();
            this._wpfControl = new ToolConfigurationWpfControl();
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
            this.elementHost1.Child = this._wpfControl;
            // 
            // ToolConfigurationControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.elementHost1);
            this.Name = "TraySelectionControl";
            this.Size = new System.Drawing.Size(779, 762);
            this.ResumeLayout(false);
        }
    }
}
