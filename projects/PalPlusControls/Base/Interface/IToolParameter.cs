/*
 * Contract for one editable tool parameter. It carries its description, its visibility and
 * read-only flags for the general and details views with an index for each view, and a raw value.
 * Through IDataErrorInfo, WPF bindings can ask it for validation messages.
 */
using System;
using Telbezo.Palplus.Base.ParameterFramework;
using System.ComponentModel;

namespace Telbezo.Palplus.Integration.Controls.Base.Interface
{
    public interface IToolParameter : IDataErrorInfo
    {
        IParameterDescription ParameterDescription { get; }
        bool IsVisible { get; set; }

        bool IsVisibleOnGeneral { get; set; }
        bool IsReadOnly { get; set; }
        bool IsReadOnlyOnGeneral { get; set; }
        string DisplayName { get; set; }
        string ToolTip { get; set; }
        ToolParameterGroupEnumeration Group { get; set; }
        int GeneralIndex { get; set; }

        int DetailsIndex { get; set; }

        object ParameterValue { get; set; }

        bool IsTemperatureParameter { get; set; }

        object GetValue();

        void SetInitialValue(object initialValue);

        /// <summary>
        /// Implementations raise this from the IDataErrorInfo indexer.
        /// </summary>
        event EventHandler RequestParameterValidation;

        bool CheckInputValue();
    }
}
