/*
 * Declares the reasons edit mode can change, and a contract for selectable, editable controls that
 * raise edit-mode and selection events and report editing, read-only and selected state.
 */
using System;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using System.Windows.Forms;

namespace Telbezo.Palplus.LocalTerminal.CustomControls
{
    public enum EditModeChangeReason { StartEdit, EndEdit, CancelEdit, Toggle }

    public interface ISelectableEditControl
    {
        /// <summary>
        /// This event is fired when the isEditing property changes.
        /// </summary>
        event EventHandler<EditModeEventArgs> EditModeChanged;

        event EventHandler SelectionChanged;
        bool IsEditing { get; }
        /// <summary>
        /// IsReadOnly is the only state here that callers can set.
        /// </summary>
        bool IsReadOnly { get; set; }
        bool IsSelected { get; }
    }
}
