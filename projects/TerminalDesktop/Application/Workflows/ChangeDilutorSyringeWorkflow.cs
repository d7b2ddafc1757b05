/*
 * Runs a one-page maintenance workflow around a dilutor. The constructor stores the dilutor, and
 * UpdatePages builds a single screen bound to it. StartWorkflowInternal enters maintenance mode
 * and then opens an executor session. CloseWorkflowInternal ends that session and then leaves
 * maintenance mode. No robot resources are locked here, and the executor is looked up with a null
 * argument both at start and at close.
 */
using System;
using System.Globalization;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.Workflows
{
    /// <summary>
    /// Class for the 'Change dilutor syringe' workflow.
    /// </summary>
    public class ChangeDilutorSyringeWorkflow : ApplicationWorkflowBase
    {
        /// <summary>
        /// Dilutor the single page works on; it is set once in the constructor and cannot be null
        /// afterwards.
        /// </summary>
        private readonly IDilutor dilutor;

        /// <summary>
        /// Initializes a new instance of the <see cref="ChangeDilutorSyringeWorkflow"/> class.
        /// </summary>
        public ChangeDilutorSyringeWorkflow(TerminalController controller, IDilutor dilutor)
            : base(controller)
        {
            // Rejects a null dilutor up front so that the screen model built in UpdatePages always
            // receives one.
            if (dilutor == null)
                throw new ArgumentNullException("dilutor");
            this.dilutor = dilutor;
        }

        /// <summary>
        /// Updates the pages for the workflow.
        /// </summary>
        protected override  void UpdatePages()
        {
            TerminalController t = Controller;
            // Without a controller no page is added, so the workflow has no pages at all.
            if (t != null)
            {
                // #1: Create screen showing a start position
                ChangeDilutorSyringeScreenView mountToolView = new ChangeDilutorSyringeScreenView();
                ChangeDilutorSyringeScreenModel mountToolModel = new ChangeDilutorSyringeScreenModel(this, dilutor);
                // The title is filled with 1 and 1 because this workflow only ever has one page.
                mountToolModel.Title = string.Format(
                    CultureInfo.InvariantCulture,
                    TerminalResources.Title_WorkflowPage,
                    1, 1);
                AddPage(mountToolView, mountToolModel);
            }
        }

        /// <summary>
        /// Name of the workflow.
        /// </summary>
        public override string Name
        {
            get { return "Change Dilutor Syringe Workflow"; }
        }
      
        /// <summary>
        /// Handles the start of the workflow.
        /// </summary>
        /// <returns/>
        protected override bool StartWorkflowInternal()
        {
            TerminalController controller = Controller;
            if (controller == null)
            {
                return false;
            }
            else
            {
                // If maintenance mode cannot be entered, the operator sees the robot-busy message
                // and the start fails before any session is opened.
                if (!controller.StartMaintenanceMode())
                {
                    ScreenHelper.ShowInfoDialog(controller.TerminalShell, controller.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));
                    return false;
                }

                // The session is named after Name; CloseWorkflowInternal ends it through the same
                // null-argument executor lookup.
                controller.GetAppropriateExecutor(null).StartSession(this.Name);
                return true;
            }
        }

        /// <summary>
        /// Handles the end of the workflow.
        /// </summary>
        protected override void CloseWorkflowInternal()
        {
            TerminalController controller = Controller;
            if (controller != null)
            {
                // The session is ended before maintenance mode is left, which is the start order
                // reversed.
                controller.GetAppropriateExecutor(null).EndSession();
                controller.EndMaintenanceMode();
            }
        }
    }
}
