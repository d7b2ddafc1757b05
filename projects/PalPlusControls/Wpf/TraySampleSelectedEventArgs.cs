/*
 * Carries the sample position chosen on a tray; only this assembly can set it.
 */
namespace Telbezo.Palplus.Integration.Controls.Wpf
{
    using System;
    using Telbezo.Palplus.Integration.Driver;

    public class TraySampleSelectedEventArgs : EventArgs
    {
        #region Props

        public ISamplePosition Sample
        {
            get;
            internal set;
        }
        #endregion
    }
}
