/*
 * Exports the device configuration of the module loaded on a module screen to a mounted USB
 * device, offered as a menu action for the manufacturing role. IsAvailable decides whether the
 * item is offered, and IsExecutable decides whether it can run right now. Execute asks for
 * confirmation, checks for a USB device, passes a one-element reference list to the data service
 * and reports a count of one. PalException failures are shown to the user and logged; other
 * exceptions are not caught here. The screen model is kept in the inherited screenModel field and
 * is read again on every call, so results follow the screen's current module.
 */
using System;
using System.Collections.Generic;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.UIFramework;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.Messaging;
using Telbezo.Palplus.Resources;
using NLog;

namespace Telbezo.Palplus.LocalTerminal.Application.UserActions
{
	/// <summary>
	/// Exports the device configuration of the module to the USB device.
	/// </summary>
	internal class ExportDeviceConfigUserAction : AbstractUserAction
	{
		/// <summary>
		/// One logger per type, named after this class, used only for export failures.
		/// </summary>
		private static readonly NLog.Logger logger = LogManager.GetLogger(typeof(ExportDeviceConfigUserAction).FullName);

		public ExportDeviceConfigUserAction(ModuleScreenModel screenModel, IEnumerable<string> menuPath)
			: base(TerminalResources.MenuItem_ExportDeviceConfig, menuPath)
		{
			if (screenModel == null)
				throw new ArgumentNullException("screenModel");
			this.screenModel = screenModel;
		}

		/// <summary>
		/// Fixed text; the base text is the same resource.
		/// </summary>
		public override string Text { get { return TerminalResources.MenuItem_ExportDeviceConfig; } }

		public override bool HasPermission(AccessLevels role)
		{
			// Bitwise test: any role value that contains the Manufacturing flag passes, including
			// combined roles, since the masked result is then non-zero.
			return (role & AccessLevels.Manufacturing) > 0;
		}

		public override bool IsAvailable
		{
			get
			{
				TerminalController controller = screenModel.Controller;
				if (controller == null)
					return false;

				// Needs a loaded module whose description declares device-config import and
				// export.
				if (HasPermission(controller.UserRole) && screenModel.MachineObject != null && screenModel.MachineObject.MachineObjectDescription.HasCapability("IImportExportDeviceConfig"))
					return true;

				return false;
			}
		}

		public override bool IsExecutable
		{
			get
			{
			    // Without a controller the action is never executable, even when a module is
			    // loaded.
			    if (screenModel.Controller == null)
			        return false;
                
                // Waiting is accepted as well as idle, so export can run while the machine waits.
                return screenModel.IsMachineIdleOrWaiting() && screenModel.MachineObject != null;
			}
		}

		public override void Execute()
		{
			TerminalController controller = screenModel.Controller;
			if (controller == null)
				return;

			if (screenModel.MachineObject != null)
			{
				// Confirmation comes before the USB check, so a cancelled dialog never reports a
				// missing device.
				if (ScreenHelper.ShowConfirmationDialog(
					controller.TerminalShell,
					TerminalResources.DialogTitle_ExportDeviceConfig,
					ModelTranslations.FormatMessage(MessagesKeys.MessageImportExportDeviceConfigConfirmation),
					true) != MessageAction.Yes)
					return;

				if (!controller.IsUsbDeviceMounted)
				{
					ScreenHelper.ShowErrorDialog(
						controller.TerminalShell,
						controller.DefaultDialogTitle,
						ModelTranslations.FormatMessage(MessagesKeys.MessageImportExportDeviceConfigNoUsbDevice)
						);
					return;
				}
				try
				{
					// The list holds only the loaded module, which is why the completion message
					// reports exactly 1.
					controller.MachineServices.DataService.ExportDeviceConfig(new List<MachineObjectReference> { screenModel.MachineObject.GetReference() });
					ScreenHelper.ShowInfoDialog(
						controller.TerminalShell,
						TerminalResources.DialogTitle_ExportDeviceConfig,
						ModelTranslations.FormatMessage(MessagesKeys.MessageExportCompleted, new object[] { 1 })
						);
				}
				catch (PalException ex)
				{
					// Localized exceptions show their own message; others fall back to a generic
					// export failure message.
					string message = ex.IsLocalized() ? ModelTranslations.FormatMessage(ex.LocalizationKey, ex.LocalizationArguments) : ModelTranslations.FormatMessage(MessagesKeys.MessageExportDeviceConfigFailed);
					ScreenHelper.ShowErrorDialog(controller.TerminalShell, controller.DefaultDialogTitle, message);
					logger.ErrorException(string.Format("Export of device config for machine object '{0}' failed.", screenModel.MachineObject.Name), ex);
				}
			}
		}
	}
}
