using System;

namespace Telbezo.Palplus.Integration.Driver
{
    /// <summary>
    /// Class containing connection progress state information.
    /// </summary>
    public class ConnectionProgressArgs : EventArgs 
    {

        #region Member Variables

        readonly string statusText;
        readonly int completed;
        readonly int totalTasks;

        #endregion

        #region Construction and Destruction

        /// <summary>
        /// Create an object...
        /// </summary>
        /// <param name="statusText">
        /// Set the status text, e.g. "Loading Trays" or "Creating Deck" etc.
        /// </param>
        /// <param name="completed">
        /// The completed tasks.
        /// </param>
        /// <param name="totalTasks">
        /// Total tasks including completed.
        /// </param>
        public ConnectionProgressArgs(string statusText, int completed, int totalTasks)
        {
            // Only completed greater than totalTasks is rejected; negative counts are accepted as
            // they are.
            if (completed > totalTasks)
            {
                throw new ArgumentException("completed tasks is greater than the total number of tasks");
            }
            // A null status text is stored as empty, so StatusText never returns null.
            this.statusText = statusText ?? String.Empty;
            this.completed = completed;
            this.totalTasks = totalTasks;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets the the status text, e.g. "Loading Trays" or "Creating Deck" etc.
        /// </summary>
        public string StatusText { get { return statusText; } }

        /// <summary>
        /// Gets percentage of the tasks completed.
        /// </summary>
        public int PercentCompleted
        {
            get 
            {
                // A total of zero reports 0% rather than dividing by zero.
                if (totalTasks == 0)
                {
                    return 0;
                }
                // Integer division rounds down, e.g. 2 of 3 tasks gives 200 / 3 = 66. A very large
                // completed count can overflow when multiplied by 100.
                return (completed * 100) / totalTasks; 
            }
        }
        #endregion
    }

    /// <summary>
    /// Signal changed information
    /// </summary>
    public class ValueChanged
    {
        /// <summary>
        /// Create an object...
        /// </summary>
        /// <param name="parameterName">
        /// The changed parameter name.
        /// </param>
        /// <param name="oldValue">
        /// The old value.
        /// </param>
        /// <param name="newValue">
        /// The new value.
        /// </param>
        public ValueChanged(string parameterName, object oldValue, object newValue)
        {
            // The parameter name must hold at least one non-white-space character; the old and new
            // values may be null.
            if(StringExtensions.IsNullOrWhiteSpace(parameterName))
            {
                throw new ArgumentException("parameterName");
            }

            ParameterName = parameterName;
            OldValue = oldValue;
            NewValue = newValue;
        }

        /// <summary>
        /// The changed parameter name.
        /// </summary>
        public string ParameterName { get; private set; }

        /// <summary>
        /// The old value.
        /// </summary>
        public object OldValue { get; private set; }

        /// <summary>
        /// The new value.
        /// </summary>
        public object NewValue { get; private set; }
    }

    /// <summary>
    /// String helper methods.
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// Determine if an input string is null, empty, or contains only white space...
        /// </summary>
        /// <param name="value">
        /// The string to test.
        /// </param>
        /// <returns>
        /// Returns true if value is null, empty, or contains only white space...
        /// </returns>
        public static bool IsNullOrWhiteSpace(string value)
        {
            // A null string counts as blank, and so does an empty one, because the loop then never
            // runs.
            if (value != null)
            {
                for (int i = 0; i < value.Length; i++)
                {
                    if (!char.IsWhiteSpace(value[i]))
                        return false;
                }
            }
            return true;
        }
    }

}
