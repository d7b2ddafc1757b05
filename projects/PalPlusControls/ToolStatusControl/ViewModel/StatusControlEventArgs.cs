/*
 * Carries whether a tool status item is showing the overview when it raises its event.
 */
using System;

namespace Telbezo.Palplus.Integration.Controls.ToolStatusControl.ViewModel
{
    public class StatusControlEventArgs : EventArgs
    {

        #region properties

        public bool IsShowingOverview { get; set; }

        #endregion properties

    }
}
