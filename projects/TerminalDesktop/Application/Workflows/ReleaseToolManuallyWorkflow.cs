using System;
using System.Globalization;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.Resources;
using Telbezo.Palplus.LocalTerminal.UIFramework;

namespace Telbezo.Palplus.LocalTerminal.Application.Workflows
{
    /// <summary>
    /// Scenario that manages the unmounting of a tool manually by an operator.
    /// Unmounting the tool releases it and allows to access the tools underneath the mount plate.
    /// </summary>
    public class ReleaseToolManuallyWorkflow : ApplicationWorkflowBase
    {
        #region ------------- public methods -------------

        /// <summary>
        /// Creates a ReleaseToolManuallyWorkflow object.
        /// </summary>
        /// <param name="controller">The <see cref="TerminalController"/> which uses this object.</param>
        /// <param name="robotArmModel">indicating the <see cref="IRobotArmModel"/> the tool shall be unmounted of</param>
        /// <param name="parkStationModel">a <see cref="ParkStationModel"/> instance (needed for unmounting / mounting)</param>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="robotArmModel"/> or <paramref name="parkStationModel"/> is null
        /// </exception>
        public ReleaseToolManuallyWorkflow(TerminalController controller, IRobotArmModel robotArmModel, ParkStationModel parkStationModel) : base(controller)
        {
            if (robotArmModel == null)
            {
                throw new ArgumentNullException("robotArmModel");
            }
            if (parkStationModel == null)
            {
                throw new ArgumentNullException("parkStationModel");
            }

            _parkStationModel = parkStationModel;
            _robotArmModel = robotArmModel;
        }

        #endregion ------------- public methods -------------

        #region ------------ Operational Restrictions ------------

        /// <summary>
        /// Returns if workflow is commissioning workflow
        /// </summary>
        public bool IsCommissioningTask
        {
            get { return true; }
        }

        #endregion ------------ Operational Restrictions ------------

        #region -------------- ApplicationWorkflowBase --------------

        /// <summary>
        /// Creates all the pages for this workflow and adds them.
        /// </summary>
        protected override void UpdatePages()
        {
            // Only RTC arms get pages. Any other arm leaves the wizard empty.
            if (_robotArmModel is IRobotArmRtcModel)
            {
                // With no tool on the arm there is nothing to release, so a warning is shown and
                // no pages are added.
                if (!_robotArmModel.IsToolAnyhowMounted)
                {
                    ScreenHelper.ShowWarningDialog(Controller.TerminalShell, Controller.DefaultDialogTitle,
                        TerminalResources.DialogText_NoToolDetected);
                    return;
                }

                // Two pages: unmount, then finish. This must be set before
                // CreatePagesRobotArmRtcWithTool, since the page titles read it.
                _totalPageCount = 2;
                CreatePagesRobotArmRtcWithTool();
            }
        }

        /// <summary>
        /// Gets a boolean indicating if it is possible to activate the previous page in this wizard.
        /// </summary>
        public override Boolean CanActivatePreviousPage
        {
            // Back navigation is always off. The unmount page cannot be revisited once it has run.
            get { return false; }
        }

        #endregion -------------- ApplicationWorkflowBase --------------

        #region ------------- Workflow -------------
        /// <summary>
        /// Gets the name of the workflow.
        /// </summary>
        /// <returns>A String instance.</returns>
        public override String Name
        {
            get { return "Release Tool Manually Workflow"; }
        }

        /// <summary>
        /// Starts this workflow.
        /// </summary>
        protected override bool StartWorkflowInternal()
        {
            if (!Controller.StartMaintenanceMode())
            {
                ScreenHelper.ShowInfoDialog(Controller.TerminalShell, Controller.DefaultDialogTitle,
                    ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));
                return false;
            }

            if (!Controller.LockRoboterResources(new[] { _robotArmModel }))
            {
                // Maintenance mode was already taken, so it must be released when the lock fails.
                Controller.EndMaintenanceMode();
                ScreenHelper.ShowInfoDialog(Controller.TerminalShell, Controller.DefaultDialogTitle,
                    ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));
                return false;
            }

            // important: allows the robot (e.g. RTC) to move from park position
            Controller.CollisionAvoidanceOverruled = true;
            // overrule robot limitations, mounting a tool may exceed these limits
            if (_robotArmModel.IsRightArm)
            {
                // The original setting is saved so CloseWorkflowInternal can restore it. Only the
                // right arm's X-axis check is changed.
                _checkXAxisLimitsRightHead = _robotArmModel.CheckXAxisLimits;
                _robotArmModel.CheckXAxisLimits = false;
            }

            // The session starts last, after the overrides are in place, and is ended first in
            // CloseWorkflowInternal.
            Controller.GetAppropriateExecutor(_robotArmModel).StartSession(Name);

            return true;
        }

        /// <summary>
        /// Shuts this workflow down.
        /// </summary>
        protected override void CloseWorkflowInternal()
        {
            // The finally block restores the X-axis check and collision avoidance even if ending
            // the session, unlocking or ending maintenance throws.
            try
            {
                Controller.GetAppropriateExecutor(_robotArmModel).EndSession();
                Controller.UnlockRoboterResources();
                Controller.EndMaintenanceMode();
            }
            finally
            {
                if (_robotArmModel.IsRightArm)
                {
                    // The saved value defaults to true, so if StartWorkflowInternal never captured
                    // it, the check is switched on here.
                    _robotArmModel.CheckXAxisLimits = _checkXAxisLimitsRightHead;
                }
                // Collision avoidance is switched back on for all arms, not just this one.
                Controller.CollisionAvoidanceOverruled = false;
            }
        }
        #endregion ------------- Workflow -------------

        #region ------------- utils -------------
        
        /// <summary>
        /// Creates all the pages for unmounting a tool on an RTC.
        /// </summary>
        private void CreatePagesRobotArmRtcWithTool()
        {
            var view = new MountUnmountToolScreenView();
            var model = new MountUnmountToolScreenModel(this, TerminalResources.TitleText_ReleaseToolManually,
                TerminalResources.TitleDescription_UnmountTool)
            {
                Title = String.Format(_culture, TerminalResources.Title_WorkflowPage, PageCount + 1, _totalPageCount),
                RobotArmModel = _robotArmModel,
                ParkstationModel = _parkStationModel
            };

            AddPage(view, model);

            var view1 = new InstructionScreenViewBase();
            var screenModel1 = new InstructionScreenModelBase(this,
                TerminalResources.TitleDescription_ReleaseToolManuallyFinished,
                TerminalResources.TitleText_ReleaseToolManually)
            {
                Title = String.Format(_culture, TerminalResources.Title_WorkflowPage, PageCount + 1, _totalPageCount),
                RobotArmModel = _robotArmModel
            };
            AddPage(view1, screenModel1);
        }
        #endregion ------------- utils -------------

        #region ------------- fields --------------
        /// <summary>
        /// Park station.
        /// </summary>
        private readonly ParkStationModel _parkStationModel;

        /// <summary>
        /// Transport robot head.
        /// </summary>
        private readonly IRobotArmModel _robotArmModel;

        /// <summary>
        /// The amount of pages within the scenario.
        /// </summary>
        private int _totalPageCount;

        /// <summary><see cref="CultureInfo"/></summary>
        private readonly CultureInfo _culture = CultureInfo.CurrentCulture;

        /// <summary>
        /// The value of the CheckXAxisLimits of the robot.
        /// </summary>
        private bool _checkXAxisLimitsRightHead = true;
        #endregion ------------- fields --------------
    }
}
