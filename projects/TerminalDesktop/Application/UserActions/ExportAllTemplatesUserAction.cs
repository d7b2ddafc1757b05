/*
 * Menu action on the module list that exports every template-based module to a mounted USB device.
 * It is available when the user has manufacturing permission and at least one listed module has
 * the template capability, and it is executable when the machine is idle and a module is selected.
 * Execute exports modules one at a time through the data service and asks at most once about
 * overwriting existing files. Answering No ends the export without a summary, and answering yes
 * overwrites all later files too. A final dialog reports how many modules were exported.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.UIFramework;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.Messaging;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;
using Telbezo.Palplus.Resources;
using NLog;

namespace Telbezo.Palplus.LocalTerminal.Application.UserActions
{
    /// <summary>
    /// Export template to the USB device.
    /// </summary>
    public class ExportAllTemplatesUserAction : AbstractUserAction
    {
        private readonly ModuleListScreenModel moduleListScreenModel;

        /// <summary>
        /// Log entries go to the logger named for ExportTemplateUserAction, which is shared with
        /// that class.
        /// </summary>
        private static readonly NLog.Logger logger = LogManager.GetLogger(typeof(ExportTemplateUserAction).FullName);

        public ExportAllTemplatesUserAction(ModuleListScreenModel moduleListScreenModel)
            : base(TerminalResources.MenuItem_ExportAllModuleTypes, Enumerable.Empty<string>())
        {
            if (moduleListScreenModel == null)
                throw new ArgumentNullException("moduleListScreenModel");
            this.moduleListScreenModel = moduleListScreenModel;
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

                if (HasPermission(controller.UserRole))
                {
                    // The action is available as soon as at least one module in the list has the
                    // template capability.
                    if (moduleListScreenModel.ModuleList.Count(module => module.MachineObjectDescription.HasCapability("ITemplateBasedMachineObject")) > 0)
                        return true;
                }
                return false;
            }
        }

        public override bool IsExecutable
        {
            get
            {
                // A selected module is required, although Execute exports the whole list
                // regardless of the selection.
                return moduleListScreenModel.IsMachineIdle() && moduleListScreenModel.SelectedModule != null;
            }
        }

        public override void Execute()
        {
            TerminalController controller = moduleListScreenModel.Controller;
            if (controller == null)
                return;

            if (!controller.IsUsbDeviceMounted)
            {
                ScreenHelper.ShowErrorDialog(controller.TerminalShell, controller.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageExportTemplateNoUsbDevice));
                return;
            }

            // Stays "Unknown" in the log message if the failure happens before the first export
            // call.
            string machineObjectPath = "Unknown";
            try
            {
                int exportedTemplateCount = 0;
                // Once the user confirms an overwrite, later existing files are overwritten
                // without asking.
                bool overwriteAll = false;

                foreach (var machineObject in moduleListScreenModel.ModuleList)
                {
                    if (machineObject.MachineObjectDescription.HasCapability("ITemplateBasedMachineObject"))
                    {
                        // Modules that do not convert to a template object are skipped and not
                        // counted.
                        var templateBasedMachineObject = machineObject.ToModelObject<ITemplateBasedMachineObject>();
                        if (templateBasedMachineObject != null)
                        {
                            string destinationTemplateFilePath = templateBasedMachineObject.GetDefaultExportFilePath();
                            // Example: for modules A with no file, B with an existing file and C
                            // with an existing file, A is exported and the user is then asked
                            // about B. Yes exports B and C for a count of 3. No returns after A
                            // alone, and no completion dialog appears.
                            if (!overwriteAll && File.Exists(destinationTemplateFilePath))
                            {
                                if (ScreenHelper.ShowConfirmationDialog(controller.TerminalShell, TerminalResources.DialogTitle_ExportTemplates, ModelTranslations.FormatMessage(MessagesKeys.MessageExportTemplateOverwriteAll, machineObject.Name), false) == MessageAction.No)
                                    return;
                                overwriteAll = true;
                            }
                            // Set before the export call so that the log names the module whose
                            // export threw.
                            machineObjectPath = machineObject.Name;
                            // A one-element list per module means each template is exported in a
                            // separate call.
                            controller.MachineServices.DataService.ExportTemplates(new List<MachineObjectReference> { machineObject.GetReference() });
                            ++exportedTemplateCount;
                        }
                    }
                }
                ScreenHelper.ShowInfoDialog(controller.TerminalShell, TerminalResources.DialogTitle_ExportTemplates, ModelTranslations.FormatMessage(MessagesKeys.MessageExportCompleted, new object[] { exportedTemplateCount }));
            }
            catch (PalException ex)
            {
                // The message is a fixed English string, and modules exported before the exception
                // stay exported.
                ScreenHelper.ShowErrorDialog(controller.TerminalShell, controller.DefaultDialogTitle, "Could not export template.");
                logger.ErrorException(string.Format("Export of machine object '{0}' failed.", machineObjectPath), ex);
            }
        }
    }
}
