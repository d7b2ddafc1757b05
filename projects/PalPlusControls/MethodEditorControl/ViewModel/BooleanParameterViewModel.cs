/*
 * Presents a boolean parameter to the editor as one of the two strings bool.FalseString and
 * bool.TrueString, and converts it to a real bool only in GetValue. SetInitialValue turns a bool
 * into the matching string and records it as the baseline that IsDirty compares against. The Value
 * setter raises ParameterValueChanged and then PropertyChanged. CheckInputValue accepts only those
 * two strings.
 */
using System;
using System.Collections.Generic;
using NLog;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.Integration.Controls.MethodEditorControl.ViewModel
{
    /// <summary>
    /// View model of a boolean parameter.
    /// </summary>
    class BooleanParameterViewModel : ParameterViewModelBase
    {
        private static readonly Logger logger = LogManager.GetLogger(typeof(BooleanParameterViewModel).FullName);

        /// <summary>
        /// Current value of the parameter.
        /// </summary>
        private object paramValue = null;

        /// <summary>
        /// Default value of the parameter.
        /// </summary>
        private string defaultValue = string.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="BooleanParameterViewModel"/> class.
        /// </summary>
        /// <param name="parameterDescription">The parameter description.</param>
        public BooleanParameterViewModel(IParameterDescription parameterDescription)
            : base(parameterDescription)
        {
            // DefaultValue must not be null. ToString of a boxed true gives "True", which matches
            // bool.TrueString, so the default is already in display form.
            defaultValue = parameterDescription.DefaultValue.ToString();
            paramValue = defaultValue;
        }

        /// <summary>
        /// Enumeration values of this parameter.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<string> EnumValues
        {
            // Lists the same static strings that SetInitialValue stores, so a choice picked from
            // this list and the initial value are the same string instances.
            get { return
                new List<string>{bool.FalseString, bool.TrueString}; }
        }

        public override object Value
        {

            get { return paramValue; }
            set
            {
                // The event carries the old value, so it is raised before paramValue is
                // overwritten. ParameterValueChangedEventArgs throws ArgumentException if
                // DisplayName is null or whitespace.
                this.OnParameterValueChanged(new ParameterValueChangedEventArgs(DisplayName, paramValue, value));
                paramValue = value;
                OnPropertyChanged("Value");
            }
        }

        public override bool HasUnit
        {
            get { return false; }
        }

        public override string DefaultValue
        {
            get { return defaultValue; }
        }

        public override bool IsDirty
        {
            // Object == compares references, so the value counts as clean only when it is the very
            // instance that SetInitialValue stored.
            get { return !(this.initialValue == paramValue); }
        }

        public override void SetInitialValue(object value)
        {
            if (value != null)
            {
                // The cast throws InvalidCastException for any non-null value that is not a bool.
                if ((bool)value)
                    this.Value = bool.TrueString;
                else
                    this.Value = bool.FalseString;
            }
            else
            {
                this.Value = null;
            }
            // The baseline is recorded after Value is set, so handlers of the change events still
            // see the previous baseline.
            this.initialValue = this.Value;
        }

        public override object GetValue()
        {
            if (paramValue == null)
                throw new InvalidOperationException("invalid enumeration value");

            if ((string)this.Value == bool.TrueString)
                return true;
            return false;
        }
        public override void SetToDefault()
        {
            if ((this.parameterDescription.HasDefault))
            {
                this.SetInitialValue(this.parameterDescription.DefaultValue);
            }
        }

        public override bool CheckInputValue()
        {
            if (this.Value == null)
                return false;
            if ((this.Value.ToString().Equals(bool.TrueString)) || (this.Value.ToString().Equals(bool.FalseString)))
                return (true);
            return (false);
        }
    }
}
