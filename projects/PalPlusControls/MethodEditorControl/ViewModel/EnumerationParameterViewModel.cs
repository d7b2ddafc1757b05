/*
 * Presents an enumeration parameter as the option name of its current value, and translates
 * between values and names through the description's EnumValues. The constructor starts from the
 * default's name, or from the first name when there is no default. SetInitialValue maps a raw
 * value to its name and makes that name the IsDirty baseline. GetValue maps the current name back
 * to its value. The set-value command and CheckInputValue accept only names present in the
 * enumeration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NLog;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.Integration.Controls.MethodEditorControl.ViewModel
{
    /// <summary>
    /// View model of an enumeration parameter.
    /// </summary>
    class EnumerationParameterViewModel : ParameterViewModelBase
    {
        private static readonly Logger logger = LogManager.GetLogger(typeof(EnumerationParameterViewModel).FullName);

        /// <summary>
        /// Current value of the parameter.
        /// </summary>
        private object paramValue = null;

        /// <summary>
        /// Default value of the parameter.
        /// </summary>
        private readonly string defaultValue = string.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="EnumerationParameterViewModel"/> class.
        /// </summary>
        /// <param name="parameterDescription">The parameter description.</param>
        internal EnumerationParameterViewModel(IParameterDescription parameterDescription) : base(parameterDescription)
        {
            if (parameterDescription.HasDefault)
            {
                // IndexOf finds the default's position, and GetEnumOptionName turns that position
                // into the name shown in the editor.
                defaultValue =
                    this.parameterDescription.EnumValues.GetEnumOptionName(
                        this.parameterDescription.EnumValues.IndexOf(this.parameterDescription.DefaultValue));
                paramValue = defaultValue;
            }
            else
            {
                // Without a default, defaultValue stays empty and the value starts at the first
                // name, or at null if EnumNames is empty.
                paramValue = this.parameterDescription.EnumValues.EnumNames.ToList().FirstOrDefault();
            }
        }

        /// <summary>
        /// Enumeration values of this parameter.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<string> EnumValues
        {
            // Sorted alphabetically with the default string comparer, so the display order can
            // differ from the enumeration's own order.
            get { return parameterDescription.EnumValues.EnumNames.OrderBy(p => p); }
        }

        public override object Value
        {

            get { return paramValue; }
            set
            {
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
            get { return !(this.initialValue == paramValue); }
        }

        public override void SetInitialValue(object value)
        {
            if (value != null)
            {
                int iValue;
                try
                {
                    // An unknown value makes IndexOf throw ArgumentException, and the method then
                    // returns with both Value and initialValue unchanged.
                    iValue = this.parameterDescription.EnumValues.IndexOf(value);
                }
                catch (ArgumentException)
                {
                    return;
                }
                this.Value = this.parameterDescription.EnumValues.GetEnumOptionName(iValue);
            }
            else
            {
                this.Value = null;
            }
            // The baseline is recorded after the change events, so handlers still see the previous
            // baseline and IsDirty becomes false afterwards.
            this.initialValue = this.Value;
        }

        public override void SetToDefault()
        {
            if ((this.parameterDescription.HasDefault))
            {
                this.SetInitialValue(this.parameterDescription.DefaultValue);
            }
        }

        public override object GetValue()
        {
            if (paramValue == null)
                throw new InvalidOperationException("invalid enumeration value");

            if (this.HasUnit)
                return
                    new Telbezo.Palplus.Base.Units.Quantity(
                        (double)this.parameterDescription.EnumValues.GetValueByOptionName((string)paramValue),
                                        this.parameterDescription.Unit);
            // Reverses the mapping done in SetInitialValue: the stored option name is looked up to
            // give back the enumeration value.
            return this.parameterDescription.EnumValues.GetValueByOptionName((string)paramValue);
        }

        public override bool CheckInputValue()
        {
            if (this.Value == null)
                return false;
            // An exact name match is required, and the check is made against the unsorted
            // EnumNames.
            if (this.parameterDescription.EnumValues.EnumNames.Contains(this.Value.ToString()))
                return true;
            return false;
        }

        protected override void OnSetValue(DelegateCommand<object> arg1, object setValue)
        {
            // A value that is not one of the option names, including one that is not a string, is
            // ignored without raising any event.
            if (this.EnumValues.Contains(setValue as string))
            {
                this.Value = setValue;
            }
        }
    }


}
