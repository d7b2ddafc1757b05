/*
 * Builds the service workflow for a machine object reported missing. The constructor fetches the
 * objects that could replace it once and keeps them. UpdatePages shows an instruction page and,
 * only if there is at least one candidate, a second page that offers them. Starting the workflow
 * enters maintenance mode, and closing it leaves that mode.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Resources;
using NLog;

namespace Telbezo.Palplus.LocalTerminal.Application.Workflows
{
    public class MissingModuleWorkflow : ApplicationWorkflowBase
    {
        private static readonly Logger logger = LogManager.GetLogger(typeof(MissingModuleWorkflow).FullName);
        /// <summary>
        /// The current culture is captured at construction and is used only to format page titles.
        /// </summary>
        private readonly CultureInfo culture = CultureInfo.CurrentCulture;

        public MissingModuleWorkflow(TerminalController controller, MachineObjectReference missingMachineObject) :
            base(controller)
        {
            if (missingMachineObject == null)
            {
                throw new ArgumentNullException("missingMachineObject");
            }
            // Must be assigned before GetReplacementCandidates runs, because that query reads this
            // field.
            missingMachineObjectReference = missingMachineObject;
            replacementCandidates = this.GetReplacementCandidates();
            hasReplacementCandidates = replacementCandidates.Any();
        }

        private readonly MachineObjectReference missingMachineObjectReference;
        private readonly IEnumerable<MachineObjectReference> replacementCandidates;
        private readonly bool hasReplacementCandidates;

        protected override void UpdatePages()
        {
            // Two pages when candidates exist, otherwise one. This is used in each "page n of m"
            // title, where n is PageCount + 1 read before that page is added.
            int totalCount = hasReplacementCandidates ? 2 : 1;

            // Create ScreenModels for pages.
            var exchangeInstructionView = new ServiceIssueInstructionScreenView();
            var exchangeInstructionModel = new ServiceIssueInstructionScreenModel(this)
            {
                ServiceIssueModule = missingMachineObjectReference,
                HasReplacementCandidates = hasReplacementCandidates,
                Title = string.Format(culture, TerminalResources.Title_WorkflowPage, PageCount + 1, totalCount),
                InfoText =
                    string.Format(TerminalResources.InstructionText_ServiceIssueMissingModule,
                    missingMachineObjectReference.ObjectName),
                StatusTextString = TerminalResources.StatusText_MissingModule

            };
            AddPage(exchangeInstructionView, exchangeInstructionModel);

            if (hasReplacementCandidates)
            {
                var exchangeView = new ServiceIssueMissingModuleScreenView();
                var exchangeModel = new ServiceIssueMissingModuleScreenModel(this)
                {
                    MissingMachineObject = missingMachineObjectReference,
                    ReplacementCandidates = replacementCandidates,
                    Title = string.Format(culture, TerminalResources.Title_WorkflowPage, PageCount + 1, totalCount)
                };
                AddPage(exchangeView, exchangeModel);
            }
        }

        public override string Name
        {
            get { return "Missing Module(s) Workflow"; }
        }

        protected override bool StartWorkflowInternal()
        {
            TerminalController controller = Controller;
            if (controller == null)
            {
                return false;
            }

            // A busy robot keeps maintenance mode from starting; the user is told and the method
            // returns false. A null Controller returns false with no message.
            if (!controller.StartMaintenanceMode())
            {
                ScreenHelper.ShowInfoDialog(controller.TerminalShell, controller.DefaultDialogTitle,
                    ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));
                return false;
            }
            return true;
        }

        protected override void CloseWorkflowInternal()
        {
            Controller.EndMaintenanceMode();
        }

        /// <summary>
        /// Returns an empty array instead of failing when Controller is null or the service throws
        /// a PalException, which is logged. The workflow then opens with just the instruction page.
        /// </summary>
        private IEnumerable<MachineObjectReference> GetReplacementCandidates()
        {
            if (Controller != null)
            {
                try
                {
                    // ToArray materializes the result inside the try, so errors during enumeration
                    // are caught here. The Any check and the candidates page then reuse one fixed
                    // array without querying again.
                    return Controller.MachineServices.MaintenanceService.GetCandidatesForMissingDevice(
                        missingMachineObjectReference).ToArray();
                }
                catch (PalException ex)
                {
                    logger.ErrorException("Could not get candidates for missing module.", ex);
                }
            }

            return new MachineObjectReference[] {};
        }
    }
}
