using System;

namespace Telbezo.Palplus.LocalTerminal.UIFramework
{
    /// <summary>
    /// Provides additional data for screen events such as <see cref="IScreenModel.ScreenActivated"/>. Carries the information whether the <see cref="IScreenModel"/> is activated the first time or has been activated before, and an optional result (return values) for the screen.
    /// </summary>
    public class ScreenEventArgs : EventArgs
    {
        /// <summary>
        /// False until the model's first activation has completed, true on every later Activate,
        /// Show or Deactivate.
        /// </summary>
        private readonly bool reactivated;
        /// <summary>
        /// Null for Show, Deactivate and the parameterless Activate.
        /// </summary>
        private readonly IScreenResult result;

        public ScreenEventArgs(bool reactivated, IScreenResult result)
        {
            this.reactivated = reactivated;
            this.result = result;
        }

        /// <summary>
        /// Gets the <see cref="IScreenResult"/>.
        /// </summary>
        public IScreenResult Result
        {
            get { return result; }
        }

        /// <summary>
        /// Gets a value indicating whether the <see cref="IScreenModel"/> was activated before.
        /// </summary>
        public bool IsReactivated
        {
            get { return reactivated; }
        }
    }
}
