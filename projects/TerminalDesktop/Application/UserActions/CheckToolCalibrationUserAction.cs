/*
 * Checks the calibration of one tool, namely the machine object of a module screen. The
 * constructor only requires that object to be present, and IsExecutable enables the menu entry on
 * an idle machine with a left arm, no utility activity and no edit mode. Execute resolves the
 * robot arm and refreshes every arm model. It stops with an error dialog when no arm exists, an
 * arm is uncalibrated or unhomed, the tool is neither parked nor mounted, or an arm lacks a
 * reference point. Otherwise it starts a CheckToolCalibrationsWorkflow for that single tool,
 * directly or through the arm-selector screen, and any PalException on the way is only logged.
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
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Resources;
using NLog;

namespace Telbezo.Palplus.LocalTerminal.Application.UserActions
{
    /// <summary>
    /// Defines the user action to request a tool-calibration check of a specific PAL tool.
    /// </summary>
    internal class CheckToolCalibrationUserAction : AbstractUserAction
    {
        private static readonly Logger logger = LogManager.GetLogger(typeof(CheckToolCalibrationUserAction).FullName);

        /// <summary>
        /// Initializes a new instance of the <see cref="CheckToolCalibrationUserAction"/> class.
        /// </summary>
        /// <param name="screenModel">Defines the <see cref="ModuleScreenModel"/> owning this action.</param>
        /// <param name="menuPath">Defines the menu-items path of this action.</param>
        /// <exception cref="ArgumentNullException"><paramref name="screenModel"/> is <c>null</c>.</exception>
        /// <exception cref="ArgumentException">The <see cref="ModuleScreenModel.MachineObject">machine-object</see> referenced by <paramref name="screenModel"/> is <c>null</c>.</exception>
        public CheckToolCalibrationUserAction(ModuleScreenModel screenModel, IEnumerable<string> menuPath)
            : base(TerminalResources.MenuItem_CheckToolCalibration, menuPath)
        {
            if (screenModel == null)
            {
                throw new ArgumentNullException("screenModel");
            }

            // Only a missing machine object is rejected here; whether the tool is actually present
            // is checked in Execute.
            if (screenModel.MachineObject == null)
            {
                throw new ArgumentException(TARGET);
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
                TerminalController terminalController = this.screenModel.Controller;

                // A screen model without a controller makes the action non-executable before
                // RobotResources is touched.
                if (terminalController == null)
                {
                    return false;
                }

                // Only the left arm is required here, while Execute also proceeds with just a
                // right arm.
                return this.screenModel.IsMachineIdle() && terminalController.RobotResources.HasLeftRobotArm && !this.screenModel.IsUtilityActivityRunning && !this.screenModel.IsInEditMode;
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

            // The try covers every step, so a PalException from refreshing arms, reading the park
            // station or starting the workflow ends the action with a log entry and no dialog.
            try
            {
                if (!terminalController.RobotResources.HasLeftRobotArm && !terminalController.RobotResources.HasRightRobotArm)
                {
                    ScreenHelper.ShowErrorDialog(terminalController.TerminalShell, terminalController.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageNoRobotArm));
                    return;
                }

                IRobotArmModel currentRobotArm;
                // A failed resolution is only logged; when currentRobotArm comes back null, the
                // user chooses the arm on the selector screen below.
                bool resolved = this.TryGetRobotArmModel(out currentRobotArm);
                if (!resolved)
                {
                    logger.Info(string.Format(CultureInfo.InvariantCulture, "Class '{0}': Couldn't resolve robot-arm!", GetType().Name));
                }

                // Reload and RetrieveCalibrationAndHomingFlags run before the checks so the flags
                // are read after the refresh.
                foreach (IRobotArmModel item in terminalController.RobotArmModels)
                {
                    item.Reload();
                    item.RetrieveCalibrationAndHomingFlags();
                }

                if (!terminalController.RobotArmModels.All(item => item.IsRobotArmCalibrated && item.IsRobotArmHomed))
                {
                    // Any uncalibrated arm selects the not-calibrated message; the not-homed
                    // message appears only when all arms are calibrated and at least one is
                    // unhomed.
                    string errorMessage = terminalController.RobotArmModels.All(item => item.IsRobotArmCalibrated)
                       ? ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotHomed)
                       : ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotCalibrated);

                    ScreenHelper.ShowErrorDialog(terminalController.TerminalShell, terminalController.DefaultDialogTitle, errorMessage);
                    return;
                }

                ParkStationModel parkStationModel = terminalController.ParkStationModel;
                IEnumerable<IMachineObjectData> tools = parkStationModel.GetTools();

                // The tool counts as present when its ObjectId matches a park-station tool or the
                // tool mounted on any arm; e.g. a tool mounted on the right arm passes even if the
                // park station lists no tools. IsToolMounted is tested first, so MountedTool is
                // read only on arms that carry a tool.
                if (!tools.Any(item => item.ObjectId == this.screenModel.MachineObject.ObjectId) && !terminalController.RobotArmModels.Any(item => item.IsToolMounted && (item.MountedTool.ObjectId == this.screenModel.MachineObject.ObjectId)))
                {
                    logger.Info(CultureInfo.InvariantCulture, "Tool not found. Check tool calibration of {0} aborted: ", this.screenModel.MachineObject.Name);
                    ScreenHelper.ShowErrorDialog(terminalController.TerminalShell, terminalController.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageNoToolForCheckingToolCalibration));
                    return;
                }

                // Every arm needs a nonzero ReferencePointId. Because this test follows the tool
                // search, a missing tool is reported before a missing reference point.
                if (terminalController.RobotArmModels.All(item => item.ReferencePointId != 0))
                {
                    if (currentRobotArm == null)
                    {
                        // The workflow holds only this tool and is handed to the selector view
                        // model, with left and right arms offered and index 0 (left) preselected.
                        var activateCheckToolCalibrationScreen = new RobotResourcesSelectorViewModel(new CheckToolCalibrationsWorkflow(terminalController, new[] { this.screenModel.MachineObject }))
                        {
                            SelectorItems = new[]
                            {
                                terminalController.RobotResources.LeftRobotArm,
                                terminalController.RobotResources.RightRobotArm
                            },
                            DefaultSelection = 0
                        };

                        terminalController.ActivateNextScreen(new RobotResourcesSelectorView(), activateCheckToolCalibrationScreen);
                    }
                    else
                    {
                        // A resolved arm skips the selector and runs the workflow directly.
                        var workflow = new CheckToolCalibrationsWorkflow(terminalController, new[] { this.screenModel.MachineObject })
                                       {
                                           RobotArmModel = currentRobotArm
                                       };
                        terminalController.StartWorkflow(workflow);
                    }
                }
                else
                {
                    ScreenHelper.ShowErrorDialog(terminalController.TerminalShell, terminalController.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageReferencePointNotDefined));
                }
            }
            catch (PalException ex)
            {
                // Only the exception message is logged, and the user sees no dialog for this
                // failure.
                logger.Error(CultureInfo.InvariantCulture, "internal error: {0}", ex.Message);
            }
        }
    }
}
