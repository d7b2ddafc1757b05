/*
 * Menu action for service users that removes the selected child reference from a module after
 * confirmation. IsAvailable accepts only a selected MachineObjectReference whose description,
 * fetched from the data service, has the IPalBusObject capability. Execute asks for a yes/no
 * confirmation naming the child and the parent, and only on Yes calls the screen model to unassign
 * the child.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Messaging;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Resources;

using NLog;

namespace Telbezo.Palplus.LocalTerminal.Application.UserActions
{
	internal class UnassignActiveChildModuleUserAction : AbstractUserAction
	{
		private static readonly Logger logger = LogManager.GetLogger(typeof(UnassignActiveChildModuleUserAction).FullName);

		public UnassignActiveChildModuleUserAction(ModuleScreenModel screenModel, IEnumerable<string> menuPath)
			: base("Unassign Child", menuPath)
		{
			if (screenModel == null)
			{
				throw new ArgumentNullException("screenModel");
			}
			this.screenModel = screenModel;
		}

		public override string Text
		{
			get
			{
				// With a reference selected, the resource text is formatted with its object name;
				// otherwise the unformatted resource text is returned.
				var mor = this.screenModel.SelectedItem as MachineObjectReference;
				if (mor == null)
				{
					return TerminalResources.MenuItem_UnassignActiveChild;
				}

				return string.Format(CultureInfo.InvariantCulture, TerminalResources.MenuItem_UnassignActiveChild, mor.ObjectName);
			}
		}

		public override bool HasPermission(AccessLevels role)
		{
			// Only a role containing the ServiceLevel flag qualifies.
			return (role & AccessLevels.ServiceLevel) > 0;
		}

		/// <summary>
		/// The user action's availability.
		/// </summary>
		public override bool IsAvailable
		{
			get
			{
				var controller = this.screenModel.Controller;
				if (controller == null)
				{
					return false;
				}

				if (this.HasPermission(controller.UserRole) && this.screenModel.SelectedItem != null)
				{
					var mor = this.screenModel.SelectedItem as MachineObjectReference;
					if (mor != null)
					{
						// A description lookup that throws PalException is logged, and the action
						// is treated as unavailable.
						try
						{
							IMachineObjectDescriptionData moc = controller.MachineServices.DataService.GetMachineObjectDescription(mor.DescriptionName);
							if (moc != null && moc.HasCapability("IPalBusObject"))
							{
								return true;
							}
						}
						catch (Base.Exceptions.PalException e)
						{
							logger.ErrorException("Can not get machine object description: ", e);
						}
					}
				}

				return false;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the user action can be executed.
		/// </summary>
		public override bool IsExecutable
		{
			get
			{
				// Unlike the teach actions, a waiting machine is also accepted.
				return this.screenModel.IsMachineIdleOrWaiting() && !this.screenModel.IsInEditMode;
			}
		}

		/// <summary>
		/// The user action's execution.
		/// </summary>
		public override void Execute()
		{
			// The selection is read again here, and if it is not a reference, nothing happens.
			var mor = this.screenModel.SelectedItem as MachineObjectReference;
			if (mor == null)
			{
				return;
			}

			var messageBoxCaption = TerminalResources.DialogTitle_UnassignActiveChild;
			string text = string.Format(
				CultureInfo.InvariantCulture,
				ModelTranslations.FormatMessage(MessagesKeys.MessageUnassignActiveChild),
				mor.ObjectName,
				this.screenModel.MachineObject.Name);

			// The unassign runs only when the dialog returns the Yes action; any other answer
			// leaves the module unchanged.
			if (ScreenHelper.ShowConfirmationDialog(this.screenModel.Controller.TerminalShell, messageBoxCaption, text, false).Action == MessageAction.Yes.Action)
			{
				this.screenModel.UnassignActiveChildMachineObject(mor);
			}
		}
	}
}
