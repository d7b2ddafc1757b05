/*
 * Imports the device configuration of the module loaded on a module screen from a mounted USB
 * device, offered as a menu action for the manufacturing role. The checks match the export action:
 * availability needs a controller, the permission and a loaded module with the device-config
 * capability, and execution needs an idle or waiting machine. Execute confirms first, then checks
 * for USB, then asks the data service to import into a one-element reference list. After a
 * successful import it reports a count of one and reloads the screen. PalException failures are
 * shown and logged; other exceptions are not caught here.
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
	/// Imports the device configuration of the module from the USB device.
	/// </summary>
	internal class ImportDeviceConfigUserAction : AbstractUserAction
	{
		/// <summary>
		/// Logger named after this class, written to only when an import fails.
		/// </summary>
		private static readonly NLog.Logger logger = LogManager.GetLogger(typeof(ImportDeviceConfigUserAction).FullName);

		public ImportDeviceConfigUserAction(ModuleScreenModel screenModel, IEnumerable<string> menuPath)
			: base(TerminalResources.MenuItem_ImportDeviceConfig, menuPath)
		{
			if (screenModel == null)
				throw new ArgumentNullException("screenModel");
			this.screenModel = screenModel;
		}

		/// <summary>
		/// Fixed menu text that does not depend on which module is loaded.
		/// </summary>
		public override string Text { get { return TerminalResources.MenuItem_ImportDeviceConfig; } }

		public override bool HasPermission(AccessLevels role)
		{
			// True for any role value containing the Manufacturing flag, including combined roles,
			// because the masked result is then non-zero.
			return (role & AccessLevels.Manufacturing) > 0;
		}

		public override bool IsAvailable
		{
			get
			{
				TerminalController controller = screenModel.Controller;
				if (controller == null)
					return false;

				if (HasPermission(controller.UserRole) && screenModel.MachineObject != null && screenModel.MachineObject.MachineObjectDescription.HasCapability("IImportExportDeviceConfig"))
					return true;

				return false;
			}
		}

		public override bool IsExecutable
		{
			get
			{
				// A missing controller blocks execution regardless of machine state.
				if (screenModel.Controller == null)
					return false;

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
					TerminalResources.DialogTitle_ImportDeviceConfig,
					ModelTranslations.FormatMessage(MessagesKeys.MessageImportExportDeviceConfigConfirmation),
					true) != MessageAction.Yes)
					return;

				if (!controller.IsUsbDeviceMounted)
				{
					ScreenHelper.ShowErrorDialog(
						controller.TerminalShell,
						controller.DefaultDialogTitle,
						ModelTranslations.FormatMessage(MessagesKeys.MessageImportExportDeviceConfigNoUsbDevice));
					return;
				}
				try
				{
					// Only the loaded module is imported, so the completion message below reports
					// a count of 1.
					controller.MachineServices.DataService.ImportDeviceConfig(new List<MachineObjectReference> { screenModel.MachineObject.GetReference() });
					ScreenHelper.ShowInfoDialog(
						controller.TerminalShell,
						TerminalResources.DialogTitle_ImportDeviceConfig,
						ModelTranslations.FormatMessage(MessagesKeys.MessageImportCompleted, new object[] { 1 }));
					// Reloads only after a successful import so the screen shows the imported
					// settings; a failed import leaves the screen as it was.
					screenModel.Reload();
				}
				catch (PalException ex)
				{
					// Localized exceptions show their own message; others fall back to a generic
					// import failure message.
					string message = ex.IsLocalized() ? ModelTranslations.FormatMessage(ex.LocalizationKey, ex.LocalizationArguments) : ModelTranslations.FormatMessage(MessagesKeys.MessageImportDeviceConfigFailed);
					ScreenHelper.ShowErrorDialog(controller.TerminalShell, controller.DefaultDialogTitle, message);
					logger.ErrorException(string.Format("Import of device config for machine object '{0}' failed.", screenModel.MachineObject.Name), ex);
				}
			}
		}
	}
}
