/*
 * Presents a floating-point parameter for editing. The initial value is rounded to two decimal
 * places when it is loaded. GetValue converts the edited value back to double and checks it
 * against the description's inclusive bounds before returning it.
 */
using System;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.Integration.Controls.Base.Parameter
{
    public class DoubleSyringeParameterViewModel : ToolParameterViewModelBase
    {
        private string errorMessage = string.Empty;

        public DoubleSyringeParameterViewModel(IParameterDescription parameterDescription)
            : base(parameterDescription)
        {
        }

        public override void SetInitialValue(object value)
        {
            // The value must be a boxed double for this unboxing cast. For example, 3.14159 is
            // stored as 3.14.
            var newValue = Math.Round((double)value, 2);
            ParameterValue = newValue;
        }

        public override object GetValue()
        {
            double paramValue;

            try
            {
                paramValue = Convert.ToDouble(ParameterValue);

                if (ParameterDescription.HasBounds)
                {
                    var minValue = (double)ParameterDescription.MinValue;
                    var maxValue = (double)ParameterDescription.MaxValue;

                    // Bounds are inclusive: with a minimum of 0 and a maximum of 10, the value 10
                    // passes and 10.01 fails.
                    if (!(minValue <= paramValue && paramValue <= maxValue))
                    {
                        throw new ArgumentOutOfRangeException("Value " + paramValue + " of parameter " + ParameterDescription.Name + " is out of range.");
                    }
                }
            }
            catch (Exception)
            {
                // Every failure inside the try block, whether from conversion or from the range
                // check, reaches the caller as InvalidCastException.
                throw new InvalidCastException("Value of parameter " + ParameterDescription.Name + " is not an integer.");
            }

            return paramValue;
        }

        public override string GetError()
        {
            return errorMessage;
        }

        public override bool CheckInputValue()
        {
            return true;
        }
    }
}
