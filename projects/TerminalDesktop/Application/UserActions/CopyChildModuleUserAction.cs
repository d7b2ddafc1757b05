/*
 * Menu action that copies the machine object selected in a module screen to a new object named
 * after a given child description. The menu label uses the child's display name, or its stripped
 * Name when the display name is null. IsAvailable needs manufacturing permission and a selected
 * MachineObjectReference whose description is copyable, self-naming and not a bus object.
 * IsExecutable needs an idle or waiting machine outside edit mode. Execute locks resource access
 * through the screen model and asks the data service to copy; once the lock is held, maintenance
 * ends and the screen reloads from the service whether or not the copy succeeds.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Resources;
using NLog;

namespace Telbezo.Palplus.LocalTerminal.Application.UserActions
{
	/// <summary>
	/// User action for copy of child module.
	/// </summary>
	internal class CopyChildModuleUserAction : AbstractUserAction
	{
		private static readonly NLog.Logger Logger = LogManager.GetLogger(typeof (CopyChildModuleUserAction).FullName);

		private readonly TerminalController _controller;
		private readonly IMachineObjectDescriptionData _childMachineObjectDescription;

		public CopyChildModuleUserAction(TerminalController controller, ModuleScreenModel screenModel, IMachineObjectDescriptionData childMachineObjectDescription, IEnumerable<string> menuPath)
			: base(string.Format(CultureInfo.InvariantCulture, TerminalResources.MenuItem_CopyModule, childMachineObjectDescription.GetDisplayName() ?? FormattingHelper.RemoveDescriptionString(childMachineObjectDescription.Name)), menuPath)
		{
			if (controller == null)
				throw new ArgumentNullException("controller");
			if (screenModel == null)
				throw new ArgumentNullException("screenModel");
			if (childMachineObjectDescription == null)
				throw new ArgumentNullException("childMachineObjectDescription");

			_controller = controller;
			_childMachineObjectDescription = childMachineObjectDescription;

			this.screenModel = screenModel;
		}

		public override bool IsExecutable
		{
			get
			{
				bool executable = true;
				executable &= _controller.MachineState.IsMachineIdleOrWaiting; // machine is busy
				executable &= !screenModel.IsInEditMode; // in edit mode

				return executable;
			}
		}

		public override bool HasPermission(AccessLevels role)
		{
			return (role & AccessLevels.Manufacturing) > 0;
		}

		public override bool IsAvailable
		{
			get
			{
				#region check availability

				bool availability = true;
				availability &= HasPermission(_controller.UserRole); // Permission for manufacturing and maintenance
				availability &= screenModel.Controller != null; // Controller
				availability &= screenModel.SelectedItem != null; // machine object
				availability &= screenModel.SelectedItem is MachineObjectReference; // machine object

				#endregion

				if (availability == false)
					return false;

				var machineObjectReferenceData = (MachineObjectReference)screenModel.SelectedItem;
				// The capability checks below apply to the description of the selected source
				// object, not to the child description passed to the constructor.
				IMachineObjectDescriptionData data = _controller.MachineServices.DataService.GetMachineObjectDescription(machineObjectReferenceData.DescriptionName);

				#region check data

				// An unknown description name hides the action.
				if (data == null)
					return false;

				// Capabilities are matched by string: the object must not be a bus object, and it
				// must be copyable and provide its own name.
				availability &= !data.HasCapability("IPalBusObject");
				availability &= data.HasCapability("ICopyable");
				availability &= data.HasCapability("ISelfNameProvider");

				#endregion check data

				return availability;
			}
		}

		public override void Execute()
		{
			// If the selection is no longer a MachineObjectReference, the as-cast yields null and
			// nothing happens.
			var machineObjectReferenceData = screenModel.SelectedItem as MachineObjectReference;
			if (machineObjectReferenceData == null)
				return;

			try
			{
				// The child description's Name, not its display name, becomes the target name.
				CopyMachineObject(machineObjectReferenceData, _childMachineObjectDescription.Name);
			}
			catch (PalException ex)
			{
				// A failed copy is both logged and reported to the user in a dialog.
				Logger.ErrorException("Operation failed: ", ex);
				ScreenHelper.ShowErrorDialog(_controller.TerminalShell, TerminalResources.DialogTitle_CopyModule, ModelTranslations.FormatMessage(MessagesKeys.MessageCopyModuleFailed));
			}
		}

		#region Copy Module

		private void CopyMachineObject(MachineObjectReference source, string targetName)
		{
			// If the lock is refused, the user sees a robot-busy notice and the finally block is
			// never reached, so StopMaintenance is not called.
			if (!screenModel.LockResourceToAccessMachineObjects())
			{
				ScreenHelper.ShowInfoDialog(_controller.TerminalShell, TerminalResources.DialogTitle_CopyModule, ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));
				return;
			}
			try
			{
				// The new reference keeps the source's description type and only takes the new
				// name.
				var reference = MachineObjectReference.FromObject(source.DescriptionName, targetName);
				_controller.MachineServices.DataService.CopyMachineObject(source, reference);
			}
			finally
			{
				// This runs even when the copy throws, so maintenance ends and the list reloads
				// before the exception reaches the catch in Execute.
				screenModel.StopMaintenance();
				screenModel.Reload(forceReloadFromService: true);
			}
		}

		#endregion
	}
}
