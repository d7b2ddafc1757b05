/*
 * Shows the WPF vial picker in a resizable tool window, with a header panel above it and OK and
 * Cancel buttons below; callers read the chosen positions through GetSelectedVialsPositions.
 * Setting the configuration, tray holder, slot or selection forwards the value to the hosted
 * picker and then rebuilds the window title from the picker's state. On load the window sizes
 * itself from the picker's measured size, and WndProc remaps non-client hit tests so that the user
 * can only resize vertically. The Obsolete attribute has its error flag set, so any code that
 * references the type fails to compile.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Telbezo.Palplus.Integration.Controls.Wpf;
using System.Windows;
using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Controls.TrayConfigurations;
using Telbezo.Palplus.Integration.Driver.Controls;

namespace Telbezo.Palplus.Integration.Controls.TrayControls.Forms
{
    [Obsolete( "Not used anymore! Use the TrayVialPickerControl", true )]
    public partial class TrayVialPickerDialog : Form, IConfigurationDataControl
    {
        /// <summary>
        /// Win32 hit-test codes as they appear in the result of WM_NCHITTEST; WndProc compares only
        /// the edge and corner values.
        /// </summary>
        enum HitTest
        {
            Caption = 2,
            Transparent = -1,
            Nowhere = 0,
            Client = 1,
            Left = 10,
            Right = 11,
            Top = 12,
            TopLeft = 13,
            TopRight = 14,
            Bottom = 15,
            BottomLeft = 16,
            BottomRight = 17,
            Border = 18
        }

        public TrayVialPickerDialog()
        {
            InitializeComponent();
            // Runs after InitializeComponent because the setter writes to the hosted control that
            // is created there.
            MultiSelection = false;
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);
            if (!RecreatingHandle)
            {
                // Disposes only when the handle is destroyed for good, not when WinForms merely
                // recreates it.
                Dispose();
            }
        }

        public void SetConfiguration(UserControlDataPacket configurationPackage)
        {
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
                // The title is refreshed after the hosted control has applied the new
                // configuration, so it shows the holder and slot that result from it.
                UpdateTitle();
            }
        }

        [Browsable(true)]
        public bool MultiSelection
        {
            get { return control.MultiSelection; }
            set { control.MultiSelection = value; }
        }

        public void ApplyDesiredSize()
        {
            control.MeasureDesiredSize();
            var dSize = control.DesiredSize;
            // Truncates the measured size and adds fixed margins for the window chrome and button
            // area; a desired size of 400.7 by 300.2 gives a Width of 432 and a Height of 396.
            Width = (int)dSize.Width + 32;
            Height = (int)dSize.Height + 96;
        }

        /// <summary>
        /// Returns the currently selected samples within this control. This control is not cleared after this method call!
        /// </summary>
        public IEnumerable<ISamplePosition> GetSelectedVialsPositions()
        {
            return control.GetSelectedVialsPositions();
        }

        /// <summary>
        /// Sets the selected samples inside this control.
        /// </summary>
        public void SetSelectedVialsPositions(IEnumerable<ISamplePosition> vials)
        {
            control.SetSelectedVialsPositions( vials );
            UpdateTitle();
        }

        internal void UpdateTitle()
        {
            // Formats holder and slot, for example "Tray1:Slot:3"; a null holder name formats as
            // an empty string, giving ":Slot:3".
            Text = string.Format("{0}:Slot:{1}", SelectedTrayHolder, SelectedSlot);
        }

        public int SelectedSlot
        {
            get
            {
                return control.SelectedSlot;
            }
            set
            {
                control.SelectedSlot = value;
                UpdateTitle();
            }
        }

        public string SelectedTrayHolder
        {
            get
            {
                return control.SelectedTrayHolder;
            }
            set
            {
                control.SelectedTrayHolder = value;
                UpdateTitle();
            }
        }

        /// <summary>
        /// Returns a list of all configured trays.
        /// </summary>
        public IEnumerable<string> TrayHolderNames
        {
            get { return control.TrayHolderNames; }
        }

        public void MeasureDesiredSize()
        {
            control.MeasureDesiredSize();
        }

        public Size DesiredSize
        {
            get { return control.DesiredSize; }
        }

        private void TrayVialPickerDialog_Load( object sender, EventArgs e )
        {
            control.MeasureDesiredSize();
            var dSize = control.DesiredSize;
            // Rounds half away from zero rather than truncating, then adds 24 to the width and the
            // header panel plus 40 to the height. A measured 400.5 by 300.5 with the designer's
            // 25-pixel header gives 425 by 366.
            Width = (int)Math.Round( dSize.Width, 0, MidpointRounding.AwayFromZero ) + 24;
            Height = (int)Math.Round( dSize.Height, 0, MidpointRounding.AwayFromZero ) + panel1.Size.Height + 40;
        }

        protected override void WndProc( ref Message m )
        {
            // The base handler runs first, so m.Result already holds the default hit code; the
            // switch only remaps it and passes every other message through unchanged.
            base.WndProc( ref m );
            switch( m.Msg )
            {
                case 0x0084: //WM_NCHITTEST
                    var hitresult = (HitTest)m.Result.ToInt32();
                    // Example: the cursor on the left edge yields 10, which becomes 2, so dragging
                    // there moves the window instead of widening it. The corners still resize, but
                    // vertically only.
                    if( ( hitresult == HitTest.Left ) || ( hitresult == HitTest.Right ) ) //disable left,right resize
                        m.Result = new IntPtr( 2 ); //caption
                    if( ( hitresult == HitTest.TopLeft ) || ( hitresult == HitTest.TopRight ) ) //disable top-left, top-right resize
                        m.Result = new IntPtr( 0xC ); //top
                    if( ( hitresult == HitTest.BottomLeft ) || ( hitresult == HitTest.BottomRight ) ) //disable bottom-left, bottom-right resize
                        m.Result = new IntPtr( 0xF ); //bottom
                    break;
            }
        }
    }
}
