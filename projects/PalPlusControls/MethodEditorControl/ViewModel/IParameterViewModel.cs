namespace Telbezo.Palplus.Integration.Controls.MethodEditorControl.ViewModel
{
    using Telbezo.Palplus.Base.ParameterFramework;
    using System;

    /// <summary>
    /// Contract for a parameter in the method editor.
    /// </summary>
    public interface IParameterViewModel
    {
        event EventHandler RequestParameterValidation;
        /// <summary>
        /// Raised when the parameter's value changes, carrying ParameterValueChangedEventArgs.
        /// </summary>
        event EventHandler<ParameterValueChangedEventArgs> ParameterValueChanged;

        IParameterDescription ParameterDescription
        {
            get;
        }

        string DisplayName
        {
            get;
            set;
        }

        string ParameterToolTip
        {
            get;
            set;
        }

        /// <summary>
        ///     Gets a value indicating whether the parameter is read onl.
        /// </summary>
        bool IsReadOnly { get; }

        /// <summary>
        /// This settable flag sits beside the read-only IsReadOnly property; the two are separate
        /// members.
        /// </summary>
        bool ReadOnly
        {
            get;
            set;
        }

        bool IsToolTipHidden
        {
            get;
        }

        bool IsDefaultHidden
        {
            get;
        }

        bool IsBoundsHidden
        {
            get;
        }

        /// <summary>
        /// Gets or sets the method group item. This is null if the parameter instantiates the drawer.
        /// </summary>
        MethodGroupItemViewModel MethodGroupItem
        {
            get;
            set;
        }

        int ParameterGroupIndex
        {
            get;
        }

        string GroupLabel
        {
            get;
        }

        bool IsDirty
        {
            get;
        }

        /// <summary>
        /// Loads a stored value without marking the parameter as edited by the user.
        /// </summary>
        void SetInitialValue(object initialValue);

        /// <summary>
        /// Evaluates the current value; the result is defined by implementations.
        /// </summary>
        void EvaluateValue();

        void SetToDefault();

        object GetValue();

        /// <summary>
        /// Validates the current input; GetValue is meant to be used once this passes.
        /// </summary>
        bool CheckInputValue();
    }
}
