/*
 * Integer parameter view model that validates user input as a non-negative digit string within the
 * optional bounds in the description. CheckInputValue records a message that GetError returns.
 * GetValue converts the input and checks it again, throwing instead of returning false.
 */
using System;
using System.Text.RegularExpressions;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.Integration.Controls.Base.Parameter
{
    public class IntegerSyringeParameterViewModel : ToolParameterViewModelBase
    {
        /// <summary>
        /// Holds whatever the binding or SetInitialValue assigns, often a string typed by the user,
        /// and overrides the base storage.
        /// </summary>
        private object paramValue;
        /// <summary>
        /// Only the conversion-failure and range-failure paths of CheckInputValue assign this.
        /// </summary>
        private string errorMessage = string.Empty;

        public IntegerSyringeParameterViewModel(IParameterDescription parameterDescription)
            : base(parameterDescription)
        { }

        /// <summary>
        /// The range exception is thrown inside the try and caught by the catch-all. Callers
        /// therefore see InvalidCastException for both a non-integer and an out-of-range value.
        /// </summary>
        public override object GetValue()
        {
            int intValue;
            try
            {
                intValue = Convert.ToInt32(this.ParameterValue);

                if (this.ParameterDescription.HasBounds)
                {
                    int min = (int)this.ParameterDescription.MinValue;
                    int max = (int)this.ParameterDescription.MaxValue;

                    if (!(min <= intValue && intValue <= max))
                    {
                        throw new ArgumentOutOfRangeException("Value " + intValue + " of parameter " + this.ParameterDescription.Name + " is out of range.");
                    }
                }
            }
            catch (Exception)
            {
                throw new InvalidCastException("Value of parameter " + this.ParameterDescription.Name + " is not an integer.");
            }

            return intValue;
        }

        public override void SetInitialValue(object value)
        {
            this.ParameterValue = value;
        }

        public override object ParameterValue
        {
            get { return this.paramValue; }
            set
            {
                this.paramValue = value;
                this.OnPropertyChanged("ParameterValue");
            }
        }

        public override string GetError()
        {
            return this.errorMessage;
        }

        public override bool CheckInputValue()
        {

            if (ParameterValue == null) return false;

            // Digits only, so "-5", "+5" and "3.0" are rejected, while "007" passes and converts
            // to 7.
            string strRegex = @"^\d+$"; //Positive Integers

            // This path returns false without setting errorMessage, so the base indexer shows an
            // earlier message or its "Value Out of Range" fallback.
            if (Regex.IsMatch(ParameterValue.ToString(), strRegex) == false)
            {
                return false;
            }
            else
            {
                int intValue;
                try
                {
                    // A digit string too large for Int32, such as "99999999999", passes the regex
                    // but overflows here and is reported as not an integer.
                    intValue = Convert.ToInt32(this.ParameterValue);
                }
                catch (Exception)
                {
                    this.errorMessage = "Value of parameter " + this.ParameterDescription.Name + " is not an integer.";
                    return false;
                }

                if (this.ParameterDescription.HasBounds)
                {
                    int min = (int)this.ParameterDescription.MinValue;
                    int max = (int)this.ParameterDescription.MaxValue;

                    // With Min 1 and Max 10, input "12" sets "Value is out of range. Min = 1 , Max
                    // = 10" and falls through to the final return false.
                    if (min <= intValue && intValue <= max)
                    {
                        return true;
                    }
                    else
                    {
                        errorMessage = "Value is out of range. Min = " + min + " , Max = " + max;
                    }
                }
                else
                {
                    return true;
                }
            }

            return false;
        }
    }
}
