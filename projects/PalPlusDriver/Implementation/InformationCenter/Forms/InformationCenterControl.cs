/*
 * A Windows Forms user control that hosts a WPF information center control and passes the
 * RobotInformationCenter and the size measurement through to it. On disposal it drops the WPF
 * control and disposes the element host. After that, reading InformationCenter returns null and
 * setting it throws ObjectDisposedException.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Windows;
using System.Windows.Forms;
using Telbezo.Palplus.Integration.Controls.Base;
using Telbezo.Palplus.Integration.Driver.Implementation.InformationCenter.WPF;

namespace Telbezo.Palplus.Integration.Driver.Implementation.InformationCenter.Forms
{
    public partial class InformationCenterControl : UserControl
    {
        public InformationCenterControl()
        {
            InitializeComponent();
            // Subscribes to its own Disposed event so the hosted parts are released when the
            // control is disposed.
            Disposed += InformationCenterControl_Disposed;
        }

        private void InformationCenterControl_Disposed(object sender, EventArgs e)
        {
            _wpfInformationCenterControl = null;
            Disposed -= InformationCenterControl_Disposed;
            if (elementHost1 != null)
            {
                elementHost1.Dispose();
                elementHost1 = null;
            }
            // Detaches the disposed control from its container.
            Parent = null;
        }

        internal RobotInformationCenter InformationCenter
        {
            get { return _wpfInformationCenterControl == null ? null : _wpfInformationCenterControl.InformationCenter; }
            set
            {
                if (_wpfInformationCenterControl == null)
                {
                    throw new ObjectDisposedException("The Information Center has been Disposed!");     
                }
                _wpfInformationCenterControl.InformationCenter = value;
            }
        }

        /// <summary>
        ///     Measures the <see cref="DesiredSize" />.
        ///     Must be called to get the <see cref="DesiredSize" /> after the Control as been added to
        ///     its <see cref="Form" /> Parent and the handles has been created.
        /// </summary>
        public void MeasureDesiredSize()
        {
            // Like DesiredSize, this expects the control not to be disposed yet, because the WPF
            // field is null afterwards.
            _wpfInformationCenterControl.MeasureDesiredSize(); 
        }

        public Size DesiredSize
        {
            get { return _wpfInformationCenterControl.DesiredSize; }
        }

    }
}
