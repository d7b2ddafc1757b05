/*
 * Decides whether the check-teaching wizard may start and starts it. Execute reloads each robot
 * arm's calibration and homing state and checks that a tool is available. It then collects the
 * teachable modules from the machine object trees. It either starts the check-modules workflow
 * directly or first shows an arm selector on a dual-head robot. Each failed precondition ends in
 * an error dialog or a log entry, and no workflow is created.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.Extensions;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.Application.Workflows;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.Resources;
using Telbezo.Palplus.PalPlusApi;
using NLog;

namespace Telbezo.Palplus.LocalTerminal.Application.UserActions
{
    /// <summary>
    /// An activity that can activate a check teaching workflow and screen.
    /// </summary>
    internal class ActivateCheckTeachingWizardScreenUserAction : AbstractUserAction
    {
        #region Fields
        private static readonly Logger logger = LogManager.GetLogger(typeof(ActivateCheckTeachingWizardScreenUserAction).FullName);

        /// <summary>
        /// Set once in the constructor and never null afterwards; every machine, robot and screen
        /// access goes through it.
        /// </summary>
        private readonly TerminalController controller;
        #endregion

        #region Constructors
        public ActivateCheckTeachingWizardScreenUserAction(TerminalController controller, IEnumerable<string> menuPath)
            : base(TerminalResources.MenuItem_CheckTeachingModules, menuPath)
        {
            if (controller == null)
            {
                throw new ArgumentNullException("controller");
            }

            this.controller = controller;
        }
        #endregion

        #region Public Members
        /// <summary>
        /// The menu item is offered only while the machine is idle and a left arm exists. Execute
        /// itself also accepts a machine with only a right arm.
        /// </summary>
        public override bool IsExecutable
        {
            get
            {
                StateDescription stateDescription;

                try
                {
                    stateDescription = controller.MachineState;
                }
                catch (PalOperationFailedException ex)
                {
                    // A machine state that cannot be read disables the action instead of letting
                    // the exception reach the menu.
                    logger.ErrorException("Can not read state description", ex);
                    return false;
                }

                return stateDescription.IsMachineIdle && controller.RobotResources.HasLeftRobotArm;
            }
        }

        /// <summary>
        /// Checks run in this order: an arm exists, all arms are calibrated and homed, a tool is
        /// available, and teachable modules can be collected. The first check that fails shows its
        /// message and stops.
        /// </summary>
        public override void Execute()
        {
            if (controller != null)
            {
                if (controller.RobotResources.HasLeftRobotArm || controller.RobotResources.HasRightRobotArm)
                {
                    // Check whether drives are homed or not.
                    foreach (var item in controller.RobotArmModels)
                    {
                        // The flags are refreshed here so the calibration and homing test below
                        // does not rely on stale model state.
                        item.Reload();
                        item.RetrieveCalibrationAndHomingFlags();
                    }

                    var areRobotArmCalibrated = controller.RobotArmModels.All(item => item.IsRobotArmCalibrated && item.IsRobotArmHomed);

                    if (!areRobotArmCalibrated)
                    {
                        // The message names the first missing step. For example, if both arms are
                        // calibrated but one is not homed, the drives-not-homed text is shown; if
                        // any arm is uncalibrated, the not-calibrated text wins.
                        var message = controller.RobotArmModels.All(item => item.IsRobotArmCalibrated)
                                          ? ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotHomed)
                                          : ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotCalibrated);
                        ScreenHelper.ShowErrorDialog(controller.TerminalShell, controller.DefaultDialogTitle, message);
                        return;
                    }

                    var parkStationModel = controller.ParkStationModel;

                    // A tool counts as available if any arm has one mounted or the park station
                    // holds at least one.
                    if (controller.RobotArmModels.Any(item => item.IsToolMounted) || parkStationModel.GetTools().FirstOrDefault() != null)
                    {
                        IEnumerable<IMachineObjectData> checkModules;

                        try
                        {
                            checkModules = GetTeachablePalModules();
                        }
                        catch (PalException ex)
                        {
                            // The workflow is not started, and the user sees no dialog for this
                            // case; it is only logged.
                            logger.Error(CultureInfo.InvariantCulture, $"Unable to define tachable PALmodules: {ex.Message}");
                            return;
                        }

                        // The workflow is created before the robot type is known, so both branches
                        // below share the same instance and module list.
                        var checkTeachingWizard = new CheckModulesWorkflow(controller, checkModules);

                        // A dual-head robot needs an arm chosen first, so the workflow goes to a
                        // selector screen instead of being started here.
                        if (controller.RobotResources.IsDualHeadRobot)
                        {

                            var checkTeachingWizardRobotArmView = new RobotResourcesSelectorView();
                            var checkTeachingWizardRobotArmModel = new RobotResourcesSelectorViewModel(checkTeachingWizard);

                            checkTeachingWizardRobotArmModel.SelectorItems = new[]
                                {
                                    controller.RobotResources.LeftRobotArm,
                                    controller.RobotResources.RightRobotArm
                                };
                            // Index 0 preselects the left arm, the first of the two selector
                            // items.
                            checkTeachingWizardRobotArmModel.DefaultSelection = 0;

                            controller.ActivateNextScreen(checkTeachingWizardRobotArmView, checkTeachingWizardRobotArmModel);
                        }
                        else
                        {
                            // A single-arm robot has no choice to make, so the controller's
                            // default arm model is assigned before the workflow starts.
                            checkTeachingWizard.RobotArmModel = controller.DefaultRobotArmModel;
                            controller.StartWorkflow(checkTeachingWizard);
                        }
                    }
                    else
                    {
                        ScreenHelper.ShowErrorDialog(
                            controller.TerminalShell,
                            controller.DefaultDialogTitle,
                            ModelTranslations.FormatMessage(MessagesKeys.MessageNoToolAvailableForCheckTeaching));
                    }
                }
                else
                {
                    ScreenHelper.ShowErrorDialog(
                      controller.TerminalShell,
                      controller.DefaultDialogTitle,
                      ModelTranslations.FormatMessage(MessagesKeys.MessageNoRobotArm));
                }
            }
        }
        #endregion

        #region Private Members
        /// <summary>
        /// Gets a collection of machine objects that have implementations of ITeachTarget and exactly one
        /// teach point for the left or the right arm. Items that cannot be accessed by the current user are left out.
        /// </summary>
        /// <returns>Returns a collection of <see cref="IMachineObjectData"/> objects.</returns>
        private IEnumerable<IMachineObjectData> GetTeachablePalModules()
        {
            // The list is returned even when empty, so callers never receive null.
            var busyIndicatorControl = new List<IMachineObjectData>();

            if (controller == null)
            {
                return busyIndicatorControl;
            }

            try
            {
                var machineTrees = controller.MachineServices.DataService.GetMachineObjectTrees();
                foreach (var machineTree in machineTrees)
                {
                    var machineModules = FindITeachTargetCapability(machineTree);

                    if (machineModules != null)
                    {
                        // A module is kept only if it has exactly one teach point for at least one
                        // arm. Modules with zero or with two or more points for both arms are
                        // skipped.
                        foreach (var machineModule in machineModules)
                        {
                            //  Perform teachable check for PAL module
                            if (machineModule.GetTeachPoints(RobotResources.Left).Count() == 1 ||
                                machineModule.GetTeachPoints(RobotResources.Right).Count() == 1)
                            {
                                // Access is a bitwise test of the module's access level against
                                // the user's role. For example, level 0b0110 with role 0b0010
                                // gives 2 and is kept, while role 0b0001 gives 0 and is dropped.
                                if ((machineModule.MachineObjectDescription.AccessLevel & controller.UserRole) > 0)
                                {
                                    busyIndicatorControl.Add(machineModule);
                                }
                            }
                        }
                    }
                }
            }
            catch (PalException ex)
            {
                // The exception is swallowed here, so modules collected before the failure are
                // still returned as a partial list.
                logger.ErrorException("Unable to retrieve tachable PALmodules: ", ex);
            }

            return busyIndicatorControl;
        }

        /// <summary>
        /// Recursively searches for teachable modules.
        /// </summary>
        /// <param name="machineObjectTree">The tree of machine object references to search.</param>
        /// <returns>The machine objects that have the ITeachTarget capability.</returns>
        private IEnumerable<IMachineObjectData> FindITeachTargetCapability(ITree<MachineObjectReference> machineObjectTree)
        {
            var teachableModules = new List<IMachineObjectData>();

            if (controller == null)
            {
                return teachableModules;
            }

            try
            {
                // Once a node has the capability, its children are not searched, so nested teach
                // targets below it are never collected separately.
                if (controller.MachineServices.DataService.GetMachineObjectDescription(machineObjectTree.Node.DescriptionName).HasCapability("ITeachTarget"))
                {
                    teachableModules.Add(controller.MachineServices.DataService.GetMachineObject(machineObjectTree.Node));
                }
                else
                {
                    // Each child recursion catches its own failures. A broken subtree therefore
                    // drops only its own results, and its siblings are still searched.
                    foreach (var childObjectTree in machineObjectTree.Children)
                    {
                        teachableModules.AddRange(FindITeachTargetCapability(childObjectTree));
                    }
                }
            }
            catch (PalException ex)
            {
                // Returns whatever this node and its earlier children produced before the failure.
                logger.ErrorException("Couldn't get machine object", ex);
            }

            return teachableModules;
        }
        #endregion
    }
}
