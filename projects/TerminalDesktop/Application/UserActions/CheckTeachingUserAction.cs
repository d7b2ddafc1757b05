/*
 * Runs a teaching check of the machine object shown on a module screen. The constructor requires a
 * screen model whose machine object returns teach points, and IsExecutable adds the runtime
 * conditions for the menu entry. Execute resolves the robot arm first, then refreshes all arm
 * models. It stops with an error dialog when no arm exists, an arm is uncalibrated or unhomed, no
 * tool is mounted or parked, or the object is not taught. Otherwise it starts a
 * CheckModulesWorkflow for the resolved arm, or opens an arm-selector screen carrying that
 * workflow when no arm was resolved.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.Application.Workflows;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.UserActions
{
    /// <summary>
    /// Defines the user action to request a teaching check of a <see cref="ModuleScreenModel.MachineObject">machine-object</see>.
    /// </summary>
    internal class CheckTeachingUserAction : AbstractUserAction
    {
        private static readonly NLog.Logger Logger = NLog.LogManager.GetLogger(typeof(CheckTeachingUserAction).FullName);

        /// <summary>
        /// Initializes a new instance of the <see cref="CheckTeachingUserAction"/> class.
        /// </summary>
        /// <param name="screenModel">Defines the <see cref="ModuleScreenModel"/> owning this action.</param>
        /// <param name="menuPath">Defines the menu-items path of this action.</param>
        /// <exception cref="ArgumentNullException"><paramref name="screenModel"/> is <c>null</c>.</exception>
        /// <exception cref="ArgumentException"><see cref="ModuleScreenModel.MachineObject">machine-object</see> of <paramref name="screenModel"/> is <c>null</c>.</exception>
        /// <exception cref="ArgumentException">No teach-points.</exception>
        public CheckTeachingUserAction(ModuleScreenModel screenModel, IEnumerable<string> menuPath)
            : base(TerminalResources.MenuItem_CheckTeaching, menuPath)
        {
            if (screenModel == null)
            {
                throw new ArgumentNullException("screenModel");
            }

            if (screenModel.MachineObject == null)
            {
                throw new ArgumentException("MachineObject not set", "screenModel");
            }

            // Only a null teach-point collection is rejected; an empty one passes. The lookup is
            // made with RobotResources.Unknown as the arm.
            if (screenModel.MachineObject.GetTeachPoints(RobotResources.Unknown) == null)
            {
                throw new ArgumentException("No teach points", "screenModel");
            }

            this.screenModel = screenModel;
        }

        /// <summary>
        /// Gets a value indicating whether this action is currently executable.
        /// </summary>
        /// <value><c>true</c> if this instance is executable; otherwise, <c>false</c>.</value>
        public override bool IsExecutable
        {
            get
            {
                // A screen model without a controller yields false before any other property is
                // read.
                TerminalController terminalController = this.screenModel.Controller;

                // The && chain short-circuits, so RobotResources is only read once the object is
                // check-teachable and the machine is idle.
                return (terminalController != null) && (this.screenModel.IsCheckTeachable && this.screenModel.IsMachineIdle() && terminalController.RobotResources.HasLeftRobotArm && !this.screenModel.IsUtilityActivityRunning && !this.screenModel.IsInEditMode);
            }
        }

        /// <summary>
        /// Invokes the action.
        /// </summary>
        public override void Execute()
        {
            TerminalController terminalController = this.screenModel.Controller;
            if (terminalController == null)
            {
                return;
            }

            // Either arm suffices here, unlike IsExecutable, which asks for the left arm.
            if (!terminalController.RobotResources.HasLeftRobotArm && !terminalController.RobotResources.HasRightRobotArm)
            {
                ScreenHelper.ShowErrorDialog(terminalController.TerminalShell, terminalController.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageNoRobotArm));
                return;
            }

            IRobotArmModel currentRobotArm;
            // A failed resolution is only logged; when currentRobotArm comes back null, the user
            // picks the arm on the selector screen below.
            bool resolved = this.TryGetRobotArmModel(out currentRobotArm);
            if (!resolved)
            {
                Logger.Info(string.Format(CultureInfo.InvariantCulture, "Class '{0}': Couldn't resolve robot-arm!", GetType().Name));
            }

            // Every arm is refreshed before the checks, even when only one arm will run the
            // workflow.
            foreach (IRobotArmModel item in terminalController.RobotArmModels)
            {
                item.Reload();
                item.RetrieveCalibrationAndHomingFlags();
            }

            if (!terminalController.RobotArmModels.All(item => item.IsRobotArmCalibrated && item.IsRobotArmHomed))
            {
                // Any uncalibrated arm selects the not-calibrated message; the not-homed message
                // appears only when all arms are calibrated but at least one is unhomed.
                string errorMessage = terminalController.RobotArmModels.All(item => item.IsRobotArmCalibrated)
                    ? ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotHomed)
                    : ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotCalibrated);

                ScreenHelper.ShowErrorDialog(terminalController.TerminalShell, terminalController.DefaultDialogTitle, errorMessage);
                return;
            }

            ParkStationModel parkStationModel = terminalController.ParkStationModel;
            // Refused only when no arm has a tool mounted and the park station lists no tool; one
            // tool in either place is enough.
            if (!terminalController.RobotArmModels.Any(item => item.IsToolMounted) && !parkStationModel.GetTools().Any())
            {
                ScreenHelper.ShowErrorDialog(terminalController.TerminalShell, terminalController.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageNoToolAvailableForCheckTeaching));
                return;
            }

            // IsTaught is read only after the screen model is reloaded, so it reflects that
            // reload.
            this.screenModel.Reload(true);
            if (!this.screenModel.IsTaught)
            {
                string errorMessage = ModelTranslations.FormatMessage(MessagesKeys.RobotArm_ObjectNotTaught, this.screenModel.MachineObject.Name);
                // The translated message, which names the machine object, is placed with the fixed
                // code 0x441 into TerminalResources.ErrorMessage_Layout before display.
                string formattedMessage = string.Format(TerminalResources.ErrorMessage_Layout, 0x441, errorMessage);
                ScreenHelper.ShowErrorDialog(terminalController.TerminalShell, terminalController.DefaultDialogTitle, formattedMessage);
                return;
            }

            if (currentRobotArm == null)
            {
                // The workflow carries only this screen's machine object and is handed to the
                // selector view model, with left and right arms offered and index 0 (left)
                // preselected.
                var activateCheckTeachingScreen = new RobotResourcesSelectorViewModel(new CheckModulesWorkflow(terminalController, new[] { this.screenModel.MachineObject }))
                {
                    SelectorItems = new[]
                    {
                        terminalController.RobotResources.LeftRobotArm,
                        terminalController.RobotResources.RightRobotArm
                    },
                    DefaultSelection = 0
                };

                terminalController.ActivateNextScreen(new RobotResourcesSelectorView(), activateCheckTeachingScreen);
                return;
            }

            // When an arm was resolved, the selector is skipped and that arm runs the workflow
            // directly.
            var workflow = new CheckModulesWorkflow(terminalController, new[] { this.screenModel.MachineObject })
                           {
                               RobotArmModel = currentRobotArm
                           };
            terminalController.StartWorkflow(workflow);
        }
    }
}
