/*
 * Wraps the embedded WPF tray setup view in a Windows Forms control and forwards configuration and
 * sizing to it, storing nothing itself. SetConfiguration turns a packet into a TrayConfiguration
 * and assigns it through Configuration, and callers use MeasureDesiredSize before reading
 * DesiredSize.
 */
using System;
using System.Windows;
using Telbezo.Palplus.Integration.Controls.Wpf;
using Telbezo.Palplus.Integration.Driver.Controls;
using Telbezo.Palplus.Integration.Driver.Controls.TrayConfigurations;

namespace Telbezo.Palplus.Integration.Controls.TrayControls.Forms
{
    public partial class TraySetupControl : System.Windows.Forms.UserControl, IConfigurationDataControl
    {
        public TraySetupControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Disposes itself when its handle goes away, so the control is single-use.
        /// </summary>
        protected override void OnHandleDestroyed( EventArgs e )
        {
            base.OnHandleDestroyed( e );
            // RecreatingHandle is true while Windows Forms rebuilds the handle, so disposal only
            // happens when the handle is destroyed for good.
            if ( !RecreatingHandle )
            {
                Dispose();
            }
        }

        public void SetConfiguration( UserControlDataPacket configurationPackage )
        {
            // Builds a TrayConfiguration from the packet and hands it to the WPF setup view.
            Configuration = configurationPackage.CreateConfiguration<TrayConfiguration>();
        }

        public TrayConfiguration Configuration
        {
            get
            {
                return control.Configuration;
            }
            set
            {
                control.Configuration = value;
            }
        }

        public void MeasureDesiredSize()
        {
            control.MeasureDesiredSize();
        }

        public Size DesiredSize
        {
            // System.Windows.Size in device-independent doubles, so a Forms host needs casting
            // before using it as pixels.
            get { return control.DesiredSize; }
        }
    }
}
