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
            // Stores a boxed bool; GetValue casts ParameterValue to string, so that cast fails
            // while this value is held.
            ParameterValue = (bool)value;
        }

        public IEnumerable<string> EnumValues { get; set; }

        public override object GetValue()
        {
            if (ParameterValue != null)
            {
                return ParameterDescription.EnumValues.GetValueByOptionName((string)ParameterValue);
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
