/*
 * Wraps the WPF tray selection control in a Windows Forms UserControl by hosting it in an
 * ElementHost2 that fills the control, so WinForms callers can configure it and read or set the
 * selected vial positions. Every property and method forwards straight to the hosted control and
 * keeps no state of its own. SetConfiguration turns a UserControlDataPacket into a
 * TrayConfiguration and passes it down through the Configuration setter.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows;
using Telbezo.Palplus.Integration.Controls.Wpf;
using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Controls;
using Telbezo.Palplus.Integration.Driver.Controls.TrayConfigurations;

namespace Telbezo.Palplus.Integration.Controls.TrayControls.Forms
{
    public partial class TraySelectionControl : System.Windows.Forms.UserControl, IConfigurationDataControl
    {
        public TraySelectionControl()
        {
            // Creates the host and the hosted control, and every member below dereferences
            // control, so nothing may touch them before this call.
            InitializeComponent();
        }

        protected override void OnHandleDestroyed( EventArgs e )
        {
            base.OnHandleDestroyed( e );
            // When WinForms only recreates the handle, the instance stays alive; any other handle
            // destruction disposes it, so it cannot be shown again afterwards.
            if ( !RecreatingHandle )
            {
                Dispose();
            }
        }

        public void SetConfiguration( UserControlDataPacket configurationPackage )
        {
            // The packet is converted here and then goes through the Configuration setter, so both
            // ways of configuring reach the hosted control identically.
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

        

        /// <summary>
        /// Browsable(true) lists the flag in the designer's property grid, but the value itself
        /// lives only in the hosted control.
        /// </summary>
        [Browsable( true )]
        public bool MultiSelection
        {
            get { return control.MultiSelection; }
            set { control.MultiSelection = value; }
        }

        [Browsable( true )]
        public bool HideInjectionOrder
        {
            get { return control.HideInjectionOrder; }
            set { control.HideInjectionOrder = value; }
        }

        [Browsable( true )]
        public bool ShowConcecutiveSampleIndex
        {
            get { return control.ShowConcecutiveSampleIndex; }
            set { control.ShowConcecutiveSampleIndex = value; }
        }

        /// <summary>
        /// Sets the selected samples inside this control.
        /// </summary>
        public void SetSelectedVialPositions( IEnumerable<ISamplePosition> selectedVialPositions )
        {
            // Rejects null here, before the hosted control sees it, and names this parameter in
            // the exception.
            if( selectedVialPositions == null )
                throw new ArgumentNullException( "selectedVialPositions" );
            control.SetSelectedVialPositions( selectedVialPositions );
        }

        /// <summary>
        /// Returns the currently selected samples within this control. Note that this control is not cleared after this method call!
        /// </summary>
        public System.Collections.Generic.IEnumerable<ISamplePosition> GetSelectedVialsPositions()
        {
            return control.GetSelectedVialsPositions();
        }
        
        /// <summary>
        /// Gets or sets the current Tray Holder
        /// </summary>
        public string SelectedTrayHolder
        {
            get { return control.SelectedTrayHolder; }
            set { control.SelectedTrayHolder = value; }
        }

        /// <summary>
        /// Returns a list of all configured trays.
        /// </summary>
        public System.Collections.Generic.IEnumerable<string> TrayHolderNames
        {
            get { return control.TrayHolderNames; }
        }

        /// <summary>
        /// Call this before reading DesiredSize so that it reflects the hosted control's current
        /// content.
        /// </summary>
        public void MeasureDesiredSize()
        {
            control.MeasureDesiredSize();
        }

        /// <summary>
        /// Returns a System.Windows.Size with double width and height from the hosted control, not
        /// a System.Drawing size in pixels.
        /// </summary>
        public Size DesiredSize
        {
            get { return control.DesiredSize; }
        }
    }
}
