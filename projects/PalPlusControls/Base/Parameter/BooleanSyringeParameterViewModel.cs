/*
 * Holds a boolean parameter value for editing: the start value is stored as a bool and is returned
 * unchanged by GetValue. Input checks always pass, and the error text stays empty.
 */
using System.Collections.Generic;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.Integration.Controls.Base.Parameter
{
    /// <summary>
    /// View model for boolean syringe parameters.
    /// </summary>
    public class BooleanSyringeParameterViewModel : ToolParameterViewModelBase
    {
        private string errorMessage = string.Empty;

        public BooleanSyringeParameterViewModel(IParameterDescription parameterDescription)
            : base(parameterDescription)
        {
        }

        public override void SetInitialValue(object value)
        {
            // Unboxing requires a boxed bool, so a null or non-bool value throws here.
            ParameterValue = (bool)value;
        }

        public IEnumerable<string> EnumValues { get; set; }

        public override object GetValue()
        {
            // An unset value yields null rather than false.
            if (ParameterValue != null)
            {
                return (bool)ParameterValue;
            }

            return null;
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
