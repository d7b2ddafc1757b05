/*
 * Offers a menu entry that resets the selected parameter on a parameter edit screen to its default
 * value. IsAvailable decides from the screen model's state and the selected parameter's
 * description whether the entry applies, and Execute hands the reset to the screen model.
 */
using System;
using System.Collections.Generic;

using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.UserActions
{
	internal class SetDefaultValueUserAction : AbstractUserAction
	{
		private readonly ParameterEditScreenModelBase parameterEditScreen;

		public SetDefaultValueUserAction(ParameterEditScreenModelBase parameterEditScreen, IEnumerable<string> menuPath)
			: base(TerminalResources.MenuItem_SetDefaultValue, menuPath)
		{
			if (parameterEditScreen == null)
			{
				throw new ArgumentNullException("parameterEditScreen");
			}

			this.parameterEditScreen = parameterEditScreen;
		}

		#region IUserAction Members

		public override bool IsAvailable
		{
			get
			{
				// Not offered when the screen cannot be edited or an edit is already under way.
				if (parameterEditScreen.CanBeEdited == false || parameterEditScreen.IsInEditMode == true)
				{
					return false;
				}

				// The type check alone already fails on null; only parameters qualify, so any
				// other selected item yields false.
				if (parameterEditScreen.SelectedItem != null && parameterEditScreen.SelectedItem is IParameter)
				{
					var parameter = parameterEditScreen.SelectedItem as IParameter;

					// A parameter qualifies only if it declares a default, is writable and has one
					// of the listed value types; for example a read-only Int32 with a default
					// still returns false.
					if (parameter.ParameterDescription.HasDefault && !parameter.ParameterDescription.IsReadOnly)
					{
						// in general string's, double's, int32's, bool's and enum's
						if (parameter.ParameterDescription.ValueType == typeof(Double)
						||  parameter.ParameterDescription.ValueType == typeof(Int32)
						||  parameter.ParameterDescription.ValueType == typeof(Boolean)
						||  parameter.ParameterDescription.ValueType == typeof(String)
						||  parameter.ParameterDescription.ValueType.IsEnum)
						{
							return true;
						}
					}
				}

				return false;
			}
		}

		public override void Execute()
		{
			this.parameterEditScreen.SetDefaultValue();
		}

		#endregion
	}
}
