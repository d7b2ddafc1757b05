using System;

namespace Telbezo.Palplus.LocalTerminal.UIFramework
{
    /// <summary>
    /// Carries an exception that escaped a user action or a navigation of the terminal. A handler
    /// sets <see cref="Handled"/> when it has dealt with it; otherwise it is thrown on.
    /// </summary>
    public class UnhandledTerminalExceptionArgs : EventArgs
    {
        public UnhandledTerminalExceptionArgs(Exception exception)
        {
            if (exception == null)
            {
                throw new ArgumentNullException("exception");
            }

            Exception = exception;
        }

        /// <summary>
        /// Gets the exception.
        /// </summary>
        public Exception Exception { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether a handler has dealt with the exception.
        /// </summary>
        public bool Handled { get; set; }
    }
}
