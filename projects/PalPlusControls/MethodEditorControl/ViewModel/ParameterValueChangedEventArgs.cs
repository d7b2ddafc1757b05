using System;
using Telbezo.Palplus.Integration.Controls.MethodEditorControl.ViewModel;
using Telbezo.Palplus.Integration.Driver.Controls;

namespace Telbezo.Palplus.Integration.Controls.MethodEditorControl.ViewModel
{
    /// <summary>
    /// Provides data for the OnParameterValueChanged event.
    /// </summary>
    public class ParameterValueChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterValueChangedEventArgs"/> class.
        /// </summary>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <param name="oldValue">The old value.</param>
        /// <param name="newValue">The new value.</param>
        /// <exception cref="System.ArgumentException">parameterName</exception>
        public ParameterValueChangedEventArgs(string parameterName, object oldValue, object newValue)
        {
            // The nested helper counts an empty string and a null as blank too.
            if (StringExtensions.IsNullOrWhiteSpace(parameterName))
                throw new ArgumentException("parameterName");

            ParameterName = parameterName;
            OldValue = oldValue;
            NewValue = newValue;
        }

        /// <summary>
        /// Gets the name of the parameter.
        /// </summary>
        /// <value>
        /// The name of the parameter.
        /// </value>
        public string ParameterName
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the old value.
        /// </summary>
        /// <value>
        /// The old value.
        /// </value>
        public object OldValue
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the new value.
        /// </summary>
        /// <value>
        /// The new value.
        /// </value>
        public object NewValue
        {
            get;
            private set;
        }



        #region Nested type: StringExtensions

        /// <summary>
        /// Provides additional methods on strings.
        /// </summary>
        public static class StringExtensions
        {
            #region Methods

            /// <summary>
            /// Indicates whether a specified string is <c> null</c>, empty, or consists only of white-space characters.
            /// </summary>
            /// <param name="value">The value.</param>
            /// <returns></returns>
            public static bool IsNullOrWhiteSpace(string value)
            {
                // Null and zero-length strings skip the loop and return true. Example: "  "
                // returns true, " a" returns false.
                if (value != null)
                {
                    for (int i = 0; i < value.Length; i++)
                    {
                        if (!char.IsWhiteSpace(value[i]))
                        {
                            return false;
                        }
                    }
                }
                return true;
            }

            #endregion
        }

        #endregion
    }
}
