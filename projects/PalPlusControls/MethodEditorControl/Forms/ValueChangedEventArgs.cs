using System;

namespace Telbezo.Palplus.Integration.Controls.MethodEditorControl.Forms
{
    /// <summary>
    /// A method parameter got a new value in the editor.
    /// </summary>
    public class ValueChangedEventArgs : EventArgs
    {
        public ValueChangedEventArgs(string parameterName, object oldValue, object newValue)
        {
            ParameterName = parameterName;
            OldValue = oldValue;
            NewValue = newValue;
        }

        /// <summary>Gets the (script) name of the parameter.</summary>
        public string ParameterName { get; private set; }

        /// <summary>Gets the value before the change.</summary>
        public object OldValue { get; private set; }

        /// <summary>Gets the value after the change.</summary>
        public object NewValue { get; private set; }
    }
}
