using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Forms;
using Telbezo.Palplus.Integration.Controls.Base;
using Telbezo.Palplus.Integration.Controls.ToolStatusControl.WPF;
using Telbezo.Palplus.Integration.Driver.Controls;
using Telbezo.Palplus.Integration.Driver.Controls.Collectors;
using Telbezo.Palplus.Integration.Driver.Controls.ToolConfigurations;

namespace Telbezo.Palplus.Integration.Controls.ToolStatusControl.Forms
{
    /// <summary>
    /// The ToolStatusControl Windows Forms Control.
    /// </summary>
    public class ToolStatusControl : UserControl
    {
        /// <summary>
        /// The components container.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// The host of the WPF control.
        /// </summary>
        private ElementHost2 elementHost2;

        /// <summary>
        /// The hosted WPF control.
        /// </summary>
        private ToolStatusView _wpfControl;

        /// <summary>
        /// Initializes a new instance of the <see cref="ToolStatusControl"/> class.
        /// </summary>
        public ToolStatusControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Control.HandleDestroyed"/> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs"/> that contains the event data.</param>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            // The control disposes itself once its window handle is gone for good (not while
            // the handle is being recreated), so it can't be shown again after that.
            base.OnHandleDestroyed(e);
            if (!this.RecreatingHandle)
            {
                this.Dispose();
            }
        }

        /// <summary>
        /// Sets the configuration.
        /// </summary>
        /// <param name="configurationPackage">The configuration package.</param>
        public void SetConfiguration(UserControlDataPacket configurationPackage)
        {
            // Every member below only forwards to the hosted WPF view, which is created in
            // InitializeComponent. None of them may be called before the constructor has run.
            this._wpfControl.SetConfiguration(configurationPackage);
        }

        /// <summary>
        /// Gets or sets the configuration.
        /// </summary>
        /// <value>
        /// The configuration.
        /// </value>
        public ToolsUpdateConfiguration Configuration
        {
            get
            {
                return this._wpfControl.Configuration;
            }

            set
            {
                this._wpfControl.Configuration = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [show user descriptions].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [show user descriptions]; otherwise, <c>false</c>.
        /// </value>
        public bool ShowUserDescriptions
        {
            get
            {
                return this._wpfControl.ShowUserDescriptions;
            }

            set
            {
                this._wpfControl.ShowUserDescriptions = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [hide samples left].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [hide samples left]; otherwise, <c>false</c>.
        /// </value>
        public bool HideSamplesLeft
        {
            get
            {
                return this._wpfControl.HideSamplesLeft;
            }

            set
            {
                this._wpfControl.HideSamplesLeft = value;
            }
        }

        /// <summary>
        /// Make the control control measure its contents
        /// </summary>
        public void MeasureDesiredSize()
        {
            // Call this before reading DesiredSize. Until it runs, the value may reflect no
            // measure pass at all.
            this._wpfControl.MeasureDesiredSize();
        }

        /// <summary>
        /// Sets the type of the tool status.
        /// </summary>
        /// <param name="toolStatusType">Type of the tool status.</param>
        public void SetToolStatusType(ToolStatusType toolStatusType)
        {
            this._wpfControl.SetToolStatusType(toolStatusType);
        }

        /// <summary>
        /// Gets the desired size.
        /// </summary>
        /// <value>
        /// The desired size.
        /// </value>
        public Size DesiredSize
        {
            get
            {
                // This is a WPF Size in device-independent units, not Windows Forms pixels.
                return this._wpfControl.DesiredSize;
            }
        }

        /// <summary>
        /// Updates the specified client package.
        /// </summary>
        /// <param name="clientPackage">The client package.</param>
        public void Update(ControlCollectorDataPackage clientPackage)
        {
            // This overload takes a data package and forwards it to the view. The parameterless
            // Control.Update, which repaints, is unaffected.
            this._wpfControl.Update(clientPackage);
        }

        /// <summary>
        /// Releases the resources used by the control.
        /// </summary>
        /// <param name="disposing">If set to <c>true</c> [disposing].</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            // The base call also disposes child controls, including the element host.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the child controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.elementHost2 = new ElementHost2();
            this._wpfControl = new ToolStatusView();
            this.SuspendLayout();

            this.elementHost2.Dock = DockStyle.Fill;
            this.elementHost2.Location = new System.Drawing.Point(0, 0);
            this.elementHost2.Name = "elementHost2";
            this.elementHost2.Size = new System.Drawing.Size(779, 762);
            this.elementHost2.TabIndex = 0;
            this.elementHost2.Text = "elementHost1";
            this.elementHost2.Child = this._wpfControl;

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.elementHost2);
            this.Name = "ToolStatusControl";
            this.Size = new System.Drawing.Size(779, 762);
            this.ResumeLayout(false);
        }
    }
}
