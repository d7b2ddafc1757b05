/*
 * Builds a calibration wizard with one calibration page per deCapper, followed by a completion
 * page, and runs it under maintenance mode with the robot arm locked. RobotArmModel must be
 * assigned before pages are built or the workflow starts, because every page model copies it when
 * it is created and the start step reads it directly. Starting checks for a mounted tool, then
 * enters maintenance mode, then locks the arm, then opens an executor session. Closing ends the
 * session, unlocks the arm and leaves maintenance mode.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Resources;


namespace Telbezo.Palplus.LocalTerminal.Application.Workflows
{
    using Resources = Telbezo.Palplus.Resources.TerminalResources;

    /// <summary>
    /// This class serves the calibration wizard for all deCappers.
    /// </summary>
    public class CalibrateDeCapperWorkflow : ApplicationWorkflowBase, IAssignRobotResource
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CalibrateDeCapperWorkflow" /> class.
        /// </summary>
        /// <param name="controller">The terminal controller.</param>
        /// <param name="deCappers">The DeCappers.</param>
        public CalibrateDeCapperWorkflow(TerminalController controller, IEnumerable<IMachineObjectData> deCappers)
            : base(controller)
        {
            if (controller == null)
            {
                throw new ArgumentNullException("controller");
            }

            if (deCappers == null)
            {
                throw new ArgumentNullException("deCappers");
            }

            // ToArray takes a snapshot of the sequence, so the later Count and foreach work on a
            // fixed set and do not enumerate the caller's sequence again.
            this.deCappers = deCappers.ToArray();
        }

        /// <summary>
        /// This property can only be set. Each page model receives the arm model when UpdatePages
        /// runs, so a value set later does not reach pages already built. StartWorkflowInternal
        /// reads IsToolMounted from it, so it must not be null when the workflow starts.
        /// </summary>
        public IRobotArmModel RobotArmModel
        {
            set { this.robotArmModel = value; }
        }

        protected override void UpdatePages()
        {
            var controller = Controller;
            if (controller != null)
            {
                // The extra page is the completion page. For example, three deCappers give
                // totalPageCount 4. When Controller is null, no pages are built and totalPageCount
                // keeps its previous value.
                this.totalPageCount = deCappers.Count() + 1;
                this.updatePages();
            }
        }

        void updatePages()
        {
            foreach (IMachineObjectData deCapper in deCappers)
            {
                CalibrateDeCapperScreenView calibrationScreen = new CalibrateDeCapperScreenView();
                CalibrateDeCapperScreenModel calibrationModel = new CalibrateDeCapperScreenModel(this, deCapper);
                calibrationModel.RobotArmModel = this.robotArmModel;
                // PageCount is read before AddPage, so PageCount + 1 is this page's position and
                // totalPageCount is the fixed total shown with it.
                calibrationModel.Title = string.Format(
                    this.culture,
                    Resources.Title_WorkflowPage,
                    PageCount + 1,
                    this.totalPageCount);

                AddPage(calibrationScreen, calibrationModel);
            }

            // add a completion page
            InstructionScreenViewBase screen = new InstructionScreenViewBase();
            {
                // The completion page is numbered in the same way. It is the last page, so its
                // number equals totalPageCount.
                var model = new InstructionScreenModelBase(
                    this,
                    Resources.TitleDescription_CalibrationFinished,
                    Resources.StatusText_CalibrateDeCapper);

                model.RobotArmModel = this.robotArmModel;
                model.Title = string.Format(
                    this.culture,
                    Resources.Title_WorkflowPage,
                    PageCount + 1,
                    this.totalPageCount);

                AddPage(screen, model);
            }
        }

        public override NavigateAction NavigateNext()
        {
            return base.NavigateNext();
        }

        public override string Name
        {
            get { return "Calibrate DeCapper(s) Workflow"; }
        }

        /// <summary>
        /// The checks run in a fixed order. A missing tool returns false before anything changes. A
        /// failed maintenance-mode start returns false with nothing to undo. A failed lock ends
        /// maintenance mode again before returning, so a refused start leaves no mode active.
        /// </summary>
        protected override bool StartWorkflowInternal()
        {
            TerminalController controller = Controller;
            if (controller == null)
            {
                return false;
            }

            // Check Tool is mounted.
            if (!this.robotArmModel.IsToolMounted)
            {
                ScreenHelper.ShowInfoDialog(
                    controller.TerminalShell,
                    controller.DefaultDialogTitle,
                    ModelTranslations.FormatMessage(MessagesKeys.MessageNoToolForInstallation));
                return false;
            }

            if (!controller.StartMaintenanceMode())
            {
                ScreenHelper.ShowInfoDialog(
                    controller.TerminalShell,
                    controller.DefaultDialogTitle,
                    ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));
                return false;
            }

            // Lock the resources needed, reject call and display message if lock failed.
            if (!controller.LockRoboterResources(new[] { this.robotArmModel }))
            {
                controller.EndMaintenanceMode();
                ScreenHelper.ShowInfoDialog(
                    controller.TerminalShell,
                    controller.DefaultDialogTitle,
                    ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));
                return false;
            }

            // The executor session is opened only after the lock succeeds, and it is labelled with
            // this workflow's Name.
            controller.GetAppropriateExecutor(this.robotArmModel).StartSession(Name);

            return true;
        }

        protected override void CloseWorkflowInternal()
        {
            // Shutdown runs in the reverse order of StartWorkflowInternal: first the session ends,
            // then the lock is released, and maintenance mode is left last.
            Controller.GetAppropriateExecutor(this.robotArmModel).EndSession();
            Controller.UnlockRoboterResources();

            // Calibration flag is a
            // taught flag, which indifferent from the commissioning flags. Therefore it shouldn't be cleared.
            Controller.EndMaintenanceMode();
        }

        private readonly IMachineObjectData[] deCappers;
        private IRobotArmModel robotArmModel;
        private int totalPageCount;
        private readonly CultureInfo culture = CultureInfo.CurrentCulture;
    }
}
