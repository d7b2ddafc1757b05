/*
 * Free-text parameter view model that stores its value in the base property and accepts every
 * input. SetInitialValue requires a string or null, since a string cast is applied.
 */
using System;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.Integration.Controls.Base.Parameter
{
    public class StringSyringeParameterViewModel : ToolParameterViewModelBase
    {
        private string errorMessage = string.Empty;

        public StringSyringeParameterViewModel(IParameterDescription parameterDescription)
            : base(parameterDescription)
        { }

        public override void SetInitialValue(object value)
        {
            // A non-string argument makes this cast throw InvalidCastException.
            this.ParameterValue = (string)value;
        }


        public override object GetValue()
        {
            try
            {
                return (string)this.ParameterValue;
            }
            catch (Exception)
            {
                throw new InvalidCastException("Value of parameter " + this.ParameterDescription.Name + " is not an integer.");
            }
        }

        public override string GetError()
        {
            return this.errorMessage;
        }

        /// <summary>
        /// Because every input passes, the base indexer always clears Error for this parameter, and
        /// errorMessage stays empty.
        /// </summary>
        public override bool CheckInputValue()
        {
            return true;
        }
    }
}
