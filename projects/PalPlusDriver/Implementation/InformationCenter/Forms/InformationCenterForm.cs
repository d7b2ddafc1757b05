/*
 * A tool window that shows a RobotInformationCenter through the hosted control and keeps its
 * caption in step with the center's Title. When the user closes it, it is hidden rather than
 * closed, so it can be shown again; other close reasons close it normally. Disposal unsubscribes
 * from the center and disposes the hosted control.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Telbezo.Palplus.Integration.Driver.Implementation.InformationCenter.Forms
{
    public partial class InformationCenterForm: Form
    {
        private RobotInformationCenter _center;
        #region Construction/Destruction
        internal InformationCenterForm(RobotInformationCenter center)
        {
            InitializeComponent();
            _center = center;
            informationCenterControl.InformationCenter = center;
            // This subscription lasts until disposal, when the handler is removed before _center
            // is set to null.
            _center.PropertyChanged += center_PropertyChanged;
            
            Disposed += InformationCenterForm_Disposed;
        }

        private void InformationCenterForm_Disposed(object sender, EventArgs e)
        {
            Disposed -= InformationCenterForm_Disposed;
            if (_center != null)
            {
                _center.PropertyChanged -= center_PropertyChanged;
                _center = null;
            }
            if (informationCenterControl != null)
            {
                informationCenterControl.Dispose();
                informationCenterControl = null;
            }
        }

        private void center_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only Title changes matter; all other property notifications are ignored.
            if (e.PropertyName != "Title") return;

            Action textChanged = () => { Text = _center.Title; };
            // The caption must be set on the UI thread, so a call from another thread goes through
            // Invoke, which waits until the UI thread has run it.
            if (InvokeRequired)
            {
                Invoke(textChanged);
            }
            else
            {
                textChanged();
            }
        }

        #endregion
        protected override void OnClosing(CancelEventArgs e)
        {
            var closingArgs = e as FormClosingEventArgs;
            // Only a user close, or a plain CancelEventArgs, becomes a hide; for example,
            // CloseReason.WindowsShutDown returns early and the form really closes.
            if (closingArgs != null && closingArgs.CloseReason != CloseReason.UserClosing) return;
            Hide();
            e.Cancel = true;
        }

        private void Finish_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
