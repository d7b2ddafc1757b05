/*
 * Offers a menu action that resets the parameter selected on a parameter edit screen to its
 * default value. The reset itself is delegated to the screen's SetDefaultValue with the stored
 * machine object reference. Whether the action is offered is recomputed on every read from the
 * screen's state and from the selected parameter's description.
 */
using System;
using System.Collections.Generic;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.UserActions
{
    internal class SetParameterDefaultValueUserAction : AbstractUserAction
    {
   
        private readonly ParameterEditScreenModelBase parameterEditScreen;
        private readonly MachineObjectReference machineObjectReference;

   
        /// <summary>
        /// The menu text comes from resources. Both the reference and the screen are required,
        /// while menuPath is passed to the base unchecked.
        /// </summary>
        public SetParameterDefaultValueUserAction(MachineObjectReference reference, ParameterEditScreenModelBase parameterEditScreen, IEnumerable<string> menuPath)
            : base(TerminalResources.MenuItem_SetDefaultValue, menuPath)
        {
            if (reference == null)
            {
                throw new ArgumentNullException("reference");
            }
            if (parameterEditScreen == null)
            {
                throw new ArgumentNullException("parameterEditScreen");
            }
            this.parameterEditScreen = parameterEditScreen;
            this.machineObjectReference = reference;
        }

   
        public override bool IsAvailable
        {
            get
            {
                // Screen-level state is checked first: a screen that cannot be edited, or one
                // already in edit mode, never offers the reset, whatever is selected.
                if (!this.parameterEditScreen.CanBeEdited || this.parameterEditScreen.IsInEditMode)
                {
                    return false;
                }
                // Only a selection that is an IParameter qualifies; no selection, or any other
                // item, falls through to false.
                if (this.parameterEditScreen.SelectedItem != null
                    && this.parameterEditScreen.SelectedItem is IParameter)
                {
                    if (this.parameterEditScreen.IsImmutable)
                    {
                        return false;
                    }
                    IParameter parameter = this.parameterEditScreen.SelectedItem as IParameter;
                    // The parameter must declare a default and be writable; a read-only parameter
                    // with a default is still refused.
                    if (parameter.ParameterDescription.HasDefault && !parameter.ParameterDescription.IsReadOnly)
                    {
                        // Only these value types and any enum are accepted. For example, a
                        // writable parameter with a default whose ValueType is DateTime returns
                        // false.
                        if (parameter.ParameterDescription.ValueType == typeof(double) || 
                            parameter.ParameterDescription.ValueType == typeof(int) ||
                            parameter.ParameterDescription.ValueType == typeof(bool) ||
                            parameter.ParameterDescription.ValueType == typeof(string) ||
                            parameter.ParameterDescription.ValueType == typeof(Vector) ||
                            parameter.ParameterDescription.ValueType.IsEnum) { return true;} 
                    }
                }
                return false;
            }
        }

   
        public override void Execute()
        {
            // Does not check IsAvailable again, so it relies on the caller having checked it.
            this.parameterEditScreen.SetDefaultValue(this.machineObjectReference);
        }
    }
}
