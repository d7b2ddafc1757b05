/*
 * Carries the name of a changed integer property with its values before and after the change, set
 * once in the constructor and read-only afterwards.
 */
namespace Telbezo.Palplus.SampleLibrary.TimingInformation
{
    using System;

    /// <summary>
    /// Event data of a change of an integer property.
    /// </summary>
    public class IntegerPropertyChangedEventArgs : EventArgs
    {
        public IntegerPropertyChangedEventArgs(string propertyName, int oldValue, int newValue)
        {
            this.PropertyName = propertyName;
            this.OldValue = oldValue;
            this.NewValue = newValue;
        }

        public string PropertyName { get; private set; }

        public int OldValue { get; private set; }

        public int NewValue { get; private set; }
    }
}
