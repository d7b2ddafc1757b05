/*
 * Menu action on the module list that exports the selected template-based module to a mounted USB
 * device. Its menu text includes the selected module's name. It is available for users with
 * manufacturing permission when the selected module has the template capability, and executable
 * when the machine is idle or waiting. Execute converts the selection to a template object, asks
 * before overwriting an existing default export file, exports that single reference and reports a
 * count of 1.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.Messaging;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;
using Telbezo.Palplus.Resources;
using NLog;

namespace Telbezo.Palplus.LocalTerminal.Application.UserActions
{
	/// <summary>
	/// Export template to the USB device.
	/// </summary>
	internal class ExportTemplateUserAction : AbstractUserAction
	{
		private readonly ModuleListScreenModel moduleListScreenModel;

		private static readonly NLog.Logger logger = LogManager.GetLogger(typeof (ExportTemplateUserAction).FullName);

		public ExportTemplateUserAction(ModuleListScreenModel moduleListScreenModel, IEnumerable<string> menuPath)
			: base(TerminalResources.MenuItem_ExportModuleType, menuPath)
		{
			if (moduleListScreenModel == null)
				throw new ArgumentNullException("moduleListScreenModel");
			this.moduleListScreenModel = moduleListScreenModel;
		}

		public override string Text
		{
			get
			{
				IMachineObjectData selectedModule = moduleListScreenModel.SelectedModule;

				// Without a selection, the resource string is used unformatted as the label.
				return selectedModule == null
					       ? TerminalResources.MenuItem_ExportModuleType
					       : string.Format(CultureInfo.InvariantCulture, TerminalResources.MenuItem_ExportModuleType, selectedModule.Name);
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
				TerminalController controller = moduleListScreenModel.Controller;
				if (controller == null)
					return false;

				// The null check comes before reading MachineObjectDescription, so the selected
				// module is never dereferenced when it is null.
				if (HasPermission(controller.UserRole) && moduleListScreenModel.SelectedModule != null && moduleListScreenModel.SelectedModule.MachineObjectDescription.HasCapability("ITemplateBasedMachineObject"))
					return true;

				return false;
			}
		}

		public override bool IsExecutable
		{
			// Unlike the export-all action, a waiting machine is also accepted here.
			get { return moduleListScreenModel.IsMachineIdleOrWaiting() && moduleListScreenModel.SelectedModule != null; }
		}

		public override void Execute()
		{
			TerminalController controller = moduleListScreenModel.Controller;
			if (controller == null)
				return;

			if (moduleListScreenModel.SelectedModule != null)
			{
				if (!controller.IsUsbDeviceMounted)
				{
					ScreenHelper.ShowErrorDialog(controller.TerminalShell, controller.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageExportTemplateNoUsbDevice));
					return;
				}

				try
				{
					var templateBasedMachineObject = moduleListScreenModel.SelectedModule.ToModelObject<ITemplateBasedMachineObject>();

					// If the selection does not convert to a template object, nothing is exported
					// and no dialog is shown.
					if (templateBasedMachineObject != null)
					{
						string destinationTemplateFilePath = templateBasedMachineObject.GetDefaultExportFilePath();
						if (File.Exists(destinationTemplateFilePath))
						{
							// Only an answer of No cancels; any other result proceeds and
							// overwrites the file.
							if (ScreenHelper.ShowConfirmationDialog(controller.TerminalShell, TerminalResources.DialogTitle_ExportTemplates, ModelTranslations.FormatMessage(MessagesKeys.MessageExportTemplateOverwrite, moduleListScreenModel.SelectedModule.Name), false) == MessageAction.No)
								return;
						}
						// The export receives a one-element list holding only the selected module.
						controller.MachineServices.DataService.ExportTemplates(new List<MachineObjectReference> { moduleListScreenModel.SelectedModule.GetReference() });
						// The completed count is always 1 because only the selected module is
						// exported.
						ScreenHelper.ShowInfoDialog(controller.TerminalShell, TerminalResources.DialogTitle_ExportTemplates, ModelTranslations.FormatMessage(MessagesKeys.MessageExportCompleted, new object[] { 1 }));
					}
				}
				catch (PalException ex)
				{
					ScreenHelper.ShowErrorDialog(controller.TerminalShell, controller.DefaultDialogTitle, "Could not export template.");
					// SelectedModule is read again here, so the log names whatever module is
					// selected when the exception is handled.
					logger.ErrorException(string.Format("Export of machine object '{0}' failed.", moduleListScreenModel.SelectedModule.Name), ex);
				}
			}
		}
	}
}
