/*
 * Builds the service workflow shown when a machine object has incomplete device functions. The
 * constructor asks the maintenance service once for those functions and, for each one, for the
 * objects that could replace it, keeping the result in a dictionary keyed by function name.
 * UpdatePages turns that dictionary into an instruction page that lists the missing functions and,
 * only when every function has a candidate, a second page that offers the candidates. Starting the
 * workflow enters maintenance mode, and closing it leaves that mode.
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
    public class IncompleteModuleWorkflow : ApplicationWorkflowBase
    {
        private static readonly Logger logger = LogManager.GetLogger(typeof(IncompleteModuleWorkflow).FullName);
        /// <summary>
        /// Maps each incomplete device function name to its replacement candidates. It is filled
        /// once in the constructor, and the same instance is handed to the exchange page model.
        /// </summary>
        private readonly Dictionary<string, List<MachineObjectReference>> deviceFunctionReplacementCandidates = new Dictionary<string, List<MachineObjectReference>>();
        private readonly  CultureInfo culture = CultureInfo.CurrentCulture;
        /// <summary>
        /// True only when there is at least one incomplete device function and each of them has at
        /// least one candidate. This decides whether the second page exists.
        /// </summary>
        private readonly bool hasReplacementCandidates;
        private readonly MachineObjectReference incompleteMachineObjectReference;

        public IncompleteModuleWorkflow(TerminalController controller, MachineObjectReference incompleteMachineObject) :
            base(controller)
        {
            if (incompleteMachineObject == null)
            {
                throw new ArgumentNullException("incompleteMachineObject");
            }
            incompleteMachineObjectReference = incompleteMachineObject;

            // A PalException from the function query is logged and swallowed, which leaves the
            // dictionary empty, so the workflow still opens with just the instruction page.
            // Candidate lookups catch their own PalException, so they never reach this catch.
            try
            {
                var deviceFunctions =
                    new List<string>(
                        controller.MachineServices.MaintenanceService.GetIncompleteDeviceFunctions(
                            incompleteMachineObjectReference));
                deviceFunctionReplacementCandidates.Clear();
                foreach (var key in deviceFunctions)
                {
                    // Add throws ArgumentException if the service returns the same function twice.
                    // That exception is not a PalException, so it leaves the constructor.
                    deviceFunctionReplacementCandidates.Add(key,
                        new List<MachineObjectReference>(GetCandidatesForDeviceFunction(key)));
                }
            }
            catch (PalException ex)
            {
                logger.ErrorException("Couldn't get incomplete device function.", ex);
            }

            // The Count check is needed because All is true on an empty sequence. For example, {A:
            // [x], B: []} gives false and {A: [x]} gives true.
            if (deviceFunctionReplacementCandidates.Count > 0)
            {
                hasReplacementCandidates =
                    deviceFunctionReplacementCandidates.Values.All(candidates => candidates.Any());
            }
        }

        protected override void UpdatePages()
        {
            int totalCount = hasReplacementCandidates ? 2 : 1;

            // Create instruction message for internal workflow
            string infoMessage =
                string.Format(TerminalResources.InstructionText_ServiceIssueIncompleteModule,
                    incompleteMachineObjectReference.ObjectName);

            // Hyphens are stripped before the lookup in the DeviceFunction resource category. When
            // no text is found, the stripped key is shown, so "Tool-Head" falls back to
            // "ToolHead".
            var deviceFunctionTranslations = deviceFunctionReplacementCandidates.Keys.Select(key => key.Replace("-", ""))
                .Select(key =>
                    ModelTranslations.ResolveText(
                        TerminalResources.ResourceManager,
                        "DeviceFunction",
                        key,
                        "") ??
                    key).ToList();

            string missingComponentsString;

            // Zero functions give an empty suffix, so infoText ends in a space. One function uses
            // the singular text. More use the plural text with the last one passed separately, so
            // [A, B, C] becomes "A, B" and "C".
            if (deviceFunctionTranslations.Count == 0)
            {
                missingComponentsString = String.Empty;
            }
            else if (deviceFunctionTranslations.Count == 1)
            {
                missingComponentsString = string.Format(
                    TerminalResources.InstructionText_MissingDeviceFunction,
                    deviceFunctionTranslations.ElementAt(0));
            }
            else
            {
                var lastComponent = deviceFunctionTranslations.LastOrDefault();
                // Remove drops the first entry equal to the last one, so repeated translations
                // such as [X, Y, X] join as "Y, X".
                deviceFunctionTranslations.Remove(lastComponent);
                missingComponentsString = string.Format(
                    TerminalResources.InstructionText_MissingDeviceFunctions,
                    string.Join(", ", deviceFunctionTranslations.ToArray()),
                    lastComponent);
            }

            var infoText = String.Format("{0} {1}", infoMessage, missingComponentsString);

            // Create ScreenModels for pages.
            var exchangeInstructionView = new ServiceIssueInstructionScreenView();
            // PageCount is read before each AddPage, so each title is numbered by the count of
            // pages already added.
            var exchangeInstructionModel = new ServiceIssueInstructionScreenModel(this)
            {
                ServiceIssueModule = incompleteMachineObjectReference,
                HasReplacementCandidates = hasReplacementCandidates,
                Title = string.Format(culture, TerminalResources.Title_WorkflowPage, PageCount + 1, totalCount),
                InfoText = infoText,
                StatusTextString = TerminalResources.StatusText_IncompleteModule
            };
            AddPage(exchangeInstructionView, exchangeInstructionModel);

            if (hasReplacementCandidates)
            {
                var exchangeView = new ServiceIssueIncompleteModuleScreenView();
                var exchangeModel = new ServiceIssueIncompleteModuleScreenModel(this)
                {
                    IncompleteMachineObjectReference = incompleteMachineObjectReference,
                    DeviceFunctionsList = deviceFunctionReplacementCandidates,
                    Title = string.Format(culture, TerminalResources.Title_WorkflowPage, PageCount + 1, totalCount)
                };
                AddPage(exchangeView, exchangeModel);
            }
        }

        public override string Name
        {
            get { return "Incomplete Module(s) Workflow"; }
        }

        protected override bool StartWorkflowInternal()
        {
            TerminalController controller = Controller;
            if (controller != null)
            {
                // If maintenance mode cannot be entered, the user sees the robot-busy message and
                // the workflow does not start. A null controller fails without a message.
                if (!controller.StartMaintenanceMode())
                {
                    ScreenHelper.ShowInfoDialog(controller.TerminalShell, controller.DefaultDialogTitle,
                        ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));
                    return false;
                }
                return true;
            }
            return false;
        }

        protected override void CloseWorkflowInternal()
        {
            Controller.EndMaintenanceMode();
        }

        /// <summary>
        /// Called from the constructor for each function. A PalException is logged and yields an
        /// empty list, which makes hasReplacementCandidates false; a null Controller also yields an
        /// empty list.
        /// </summary>
        private IEnumerable<MachineObjectReference> GetCandidatesForDeviceFunction(String deviceFunction)
        {
            if (deviceFunction == null)
            {
                throw new ArgumentNullException("deviceFunction");
            }
            var replacementCandidates = new List<MachineObjectReference>();
            TerminalController controller = Controller;
            if (controller != null)
            {
                try
                {
                    replacementCandidates = controller.MachineServices.MaintenanceService.GetCandidatesForDeviceFunction(incompleteMachineObjectReference, deviceFunction).ToList();
                }
                catch (PalException ex)
                {
                    logger.ErrorException("Couldn't get candidates for missing device function.", ex);
                }
            }
            return replacementCandidates;
        }
    }
}
