using System;
using System.Globalization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.Workflows
{
    public class ConfigureCollisionAvoidanceSystemWorkflow : TeachingWorkflowBase, IAssignRobotResource
    {
        private CollisionAvoidanceSystem collisionAvoidanceSystem;
        private IRobotArmModel robotArmModel;

        private readonly CultureInfo culture = CultureInfo.CurrentCulture;

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigureCollisionAvoidanceSystemWorkflow"/> class.
        /// </summary>
        /// <param name="controller"> The terminal controller. </param>
        /// <param name="collisionAvoidanceSystem">The collision avoidance system to configure.</param>
        /// <exception cref="System.ArgumentNullException">If <paramref name="collisionAvoidanceSystem" /> is null.</exception>
        public ConfigureCollisionAvoidanceSystemWorkflow(TerminalController controller,
            IMachineObjectData collisionAvoidanceSystem) : base(controller)
        {
            if (collisionAvoidanceSystem == null)
            {
                throw new ArgumentNullException("collisionAvoidanceSystem");
            }

            // The data object is converted once here, and the screen edits this model instance.
            this.collisionAvoidanceSystem = collisionAvoidanceSystem.ToModelObject<CollisionAvoidanceSystem>();
        }

        #endregion

        #region Overrides

        /// <summary>
        /// UpdatePages is called within StartWorkflow.
        /// Create and manage your pages here.Show later one page here.This allows the user to perform a configuration Workflow.
        /// </summary>
        protected override void UpdatePages()
        {
            const int WORKFLOW_PAGECOUNT = 1;

            // First page; configuration with wizard.
            var wizardstep1View = new ConfigureCollisionAvoidanceSystemScreenView();
            // The robot arm is passed when the pages are built, so RobotArmModel has to be
            // assigned before UpdatePages runs.
            var wizardstep1Model = new ConfigureCollisionAvoidanceSystemScreenModel(this, robotArmModel, collisionAvoidanceSystem)
            {
                Title = string.Format(culture, TerminalResources.Title_WorkflowPage, 1, WORKFLOW_PAGECOUNT),
                TitleDescription = string.Format(culture, TerminalResources.TitleDescription_ConfigSharedSpace)
            };

            AddPage(wizardstep1View, wizardstep1Model);
        }

        /// <summary>
        /// Override of NavigateNext().
        /// Since the workflow has configuration pages, NavigateNext has to navigate to the correct page or close the workflow.
        /// </summary>
        /// <returns>The Action of Navigation.</returns>
        public override NavigateAction NavigateNext()
        {
            return base.NavigateNext();
        }

        public override bool CanActivatePreviousPage
        {
            get { return base.CanActivatePreviousPage; }
        }

        public override string Name
        {
            get { return "Configure CAS Workflow"; }
        }
        protected override bool StartWorkflowInternal()
        {
            var controller = Controller;
            if (controller == null)
            {
                return false;
            }

            if (!controller.StartMaintenanceMode())
            {
                ScreenHelper.ShowInfoDialog(controller.TerminalShell, controller.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));
                return false;
            }

            // Maintenance mode is started first; if the arm cannot be locked it is ended again so
            // the terminal does not stay in maintenance.
            if (!controller.LockRoboterResources(new[] {robotArmModel}))
            {
                controller.EndMaintenanceMode();
                ScreenHelper.ShowInfoDialog(controller.TerminalShell, controller.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));
                return false;
            }

            controller.GetAppropriateExecutor(robotArmModel).StartSession(Name);
            return true;
        }

        protected override void CloseWorkflowInternal()
        {
            // Teardown runs in the reverse order of start: session, then the lock, then
            // maintenance mode.
            Controller.GetAppropriateExecutor(robotArmModel).EndSession();
            Controller.UnlockRoboterResources();
            Controller.EndMaintenanceMode();
        }

        public IRobotArmModel RobotArmModel
        {
            // Write only. This must be set before the workflow starts, because the lock, the
            // executor and the screen model all use it.
            set { robotArmModel = value; }
        }


        #endregion
    }
}
