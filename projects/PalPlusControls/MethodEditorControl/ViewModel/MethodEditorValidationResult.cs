namespace Telbezo.Palplus.Integration.Controls.MethodEditorControl.ViewModel
{
    /// <summary>
    /// A method parameter whose input is not valid, with the input as it is.
    /// </summary>
    public class MethodEditorValidationResult
    {
        internal MethodEditorValidationResult(IParameterViewModel parameter)
        {
            ParameterName = parameter.ParameterDescription.Name;
            var parameterViewModel = parameter as ParameterViewModelBase;
            CurrentValue = parameterViewModel != null ? parameterViewModel.Value : null;
        }

        /// <summary>
        /// Gets the (script) name of the parameter.
        /// </summary>
        public string ParameterName { get; private set; }

        /// <summary>
        /// Gets the input of the parameter.
        /// </summary>
        public object CurrentValue { get; private set; }
    }
}
