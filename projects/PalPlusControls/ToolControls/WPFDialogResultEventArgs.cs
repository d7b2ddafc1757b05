using System;

namespace Telbezo.Palplus.Integration.Controls.ToolControls
{
    /// <summary>
    /// Carries a dialog outcome. The constructor always stores true or false, but the nullable
    /// property can later be set to null.
    /// </summary>
    public class WPFDialogResultEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WPFDialogResultEventArgs"/> class.
        /// </summary>
        /// <param name="result">if set to <c>true</c> [result].</param>
        public WPFDialogResultEventArgs(bool result)
        {
            this.result = result;
        }

        private bool? result;
        /// <summary>
        /// Gets or sets the result.
        /// </summary>
        public bool? Result
        {
            get
            {
                return result;
            }
            set
            {
                result = value;
            }
        }
    }
}
