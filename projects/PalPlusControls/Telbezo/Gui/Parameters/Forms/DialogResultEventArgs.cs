using System;
using System.Windows.Forms;

namespace Telbezo.Gui.Parameters.Forms
{
    /// <summary>
    /// Carries how a dialog-like control was finished (OK or Cancel).
    /// </summary>
    public class DialogResultEventArgs : EventArgs
    {
        public DialogResultEventArgs(DialogResult dialogResult)
        {
            DialogResult = dialogResult;
        }

        /// <summary>
        /// How the control was finished.
        /// </summary>
        public DialogResult DialogResult { get; private set; }
    }
}
