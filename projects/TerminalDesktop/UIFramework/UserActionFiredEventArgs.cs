using System;

namespace Telbezo.Palplus.LocalTerminal.UIFramework
{
    /// <summary>
    /// Provides additional data for the UserActionFired event.
    /// </summary>
    public class UserActionFiredEventArgs : EventArgs
    {
        private readonly string userAction;

        /// <summary>
        /// Stores the action string as given; null is not rejected.
        /// </summary>
        public UserActionFiredEventArgs(string userAction)
        {
            this.userAction = userAction;
        }

        public string UserAction
        {
            get { return userAction; }
        }
    }
}
