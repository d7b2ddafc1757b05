/*
 * Numeric parameter view model whose value is a Quantity in the unit fixed by the parameter
 * description. The input is kept as text. CheckInputValue and GetValue both build a Quantity from
 * it and compare its ValueSI with the description's bounds, so the bounds are treated as SI
 * values. The failing check's message is kept for GetError.
 */
using System;
using System.Text.RegularExpressions;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.Integration.Controls.Base.Parameter
{
    public class QuantitySyringeParameterViewModel : ToolParameterViewModelBase
    {
        /// <summary>
        /// Set once in the constructor from the description, and used for every Quantity this class
        /// builds.
        /// </summary>
        private Unit unit;
        /// <summary>
        /// Kept as text so the user's typed string is validated as entered.
        /// </summary>
        private string paramValue;
        private string errorMessage = string.Empty;

        public QuantitySyringeParameterViewModel(IParameterDescription parameterDescription)
            : base(parameterDescription)
        {
            this.Unit = parameterDescription.Unit;
        }

        // Quantity units can be converted, we will always use parameter's unit
        public override string DisplayUnit
        {
            get { return ParameterDescription.Unit.UnitSymbol; }
        }

        public override void SetInitialValue(object value)
        {
            // Rounding avoids generating UnsetQuantity when the value is to small.
            double newValue = Math.Round(((Quantity)value).ValueUnit, 2);
            this.ParameterValue = newValue;
        }

        public string ValueUnit
        {
            get
            {
                // Joins the text and unit symbol with a space; a null value gives just the space
                // and the symbol.
                return string.Format("{0} {1}", ParameterValue, DisplayUnit);
            }
        }

        public Unit Unit
        {
            get { return this.unit; }
            private set { this.unit = value; }
        }

        public override object ParameterValue
        {
            get { return this.paramValue; }
            set
            {

                if (value != null)
                {
                    // Non-string values are turned into text, so the double from SetInitialValue
                    // is stored as its string form.
                    this.paramValue = value.ToString();
                }
                else
                {
                    this.paramValue = null;
                }

                this.OnPropertyChanged("ParameterValue");
            }
        }

        /// <summary>
        /// A null value fails in ToString inside the try and becomes InvalidCastException. The
        /// range check sits outside the try, so an out-of-range value propagates as
        /// ArgumentOutOfRangeException.
        /// </summary>
        public override object GetValue()
        {
            double doubleValue;
            Quantity qValue;

            try
            {
                doubleValue = Convert.ToDouble(this.ParameterValue.ToString());
                qValue = new Quantity(doubleValue, this.unit);
            }
            catch (Exception)
            {
                throw new InvalidCastException("Value of parameter " + this.ParameterDescription.Name + " is not a double.");
            }

            if (this.ParameterDescription.HasBounds)
            {
                double min = (double)this.ParameterDescription.MinValue;
                double max = (double)this.ParameterDescription.MaxValue;

                // The message shows the number as entered, while the comparison uses the SI value
                // of the quantity.
                if (!(min <= qValue.ValueSI && qValue.ValueSI <= max))
                {
                    throw new ArgumentOutOfRangeException("Value " + doubleValue + " of parameter " + this.ParameterDescription.Name + " is out of range.");
                }
            }

            // The result is the quantity built above.
            return qValue;
        }

        public override string GetError()
        {
            return this.errorMessage;
        }

        public override bool CheckInputValue()
        {

            if (ParameterValue == null) return false;

            // The trailing dot matches any one final character, so "12x" or "a" passes here and is
            // then rejected by the conversion below with the "not a double" message. An empty
            // string fails because at least one character is required.
            string strRegex = @"^[-+]?[0-9]*\.?[0-9]*.$";

            // Regex failure returns false without touching errorMessage, so the indexer shows an
            // earlier message or its fallback.
            if (Regex.IsMatch(ParameterValue.ToString(), strRegex) == false)
            {
                return false;
            }
            else
            {
                double doubleValue;
                Quantity qValue;
                try
                {
                    doubleValue = Convert.ToDouble(this.ParameterValue.ToString());
                    qValue = new Quantity(doubleValue, this.unit);
                }
                catch (Exception)
                {
                    this.errorMessage = "Value of parameter " + this.ParameterDescription.Name + " is not a double.";
                    return false;
                }

                if (this.ParameterDescription.HasBounds)
                {
                    double min = (double)this.ParameterDescription.MinValue;
                    double max = (double)this.ParameterDescription.MaxValue;

                    if (min <= qValue.ValueSI && qValue.ValueSI <= max)
                    {
                        return true;
                    }
                    else
                    {
                        // Bounds are SI values, so the message labels them with the SI unit symbol
                        // instead of the display unit.
                        errorMessage = "Value is out of range. Min = " + min + " " + qValue.Unit.SIUnitSymbol + ", Max = " + max + " " + qValue.Unit.SIUnitSymbol;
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
