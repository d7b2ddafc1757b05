/*
 * Builds the commissioning task list for a dual-head machine whose two arms are both RSI. The
 * Tasks iterator yields the shared setup items, then the tasks specific to this variant, then the
 * optional hardware tasks, and ends with backup. Drive calibration reuses the base items but swaps
 * in a single reason delegate. The exchange-position and reference-tool tasks do not start a
 * workflow directly. They open a selector screen that lists both arm references and hands them to
 * the workflow's view model.
 */
using System.Collections.Generic;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.Application.Workflows;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    public partial class InstallationScreenModelDualHead
    {
        /// <summary>
        /// Defines the DualHead tasks for a system with LH-RSI and RH-RSI.
        /// </summary>
        internal partial class CommissioningTasksRsiRsi : CommissioningTasksBase
        {
            /// <summary>
            /// Both arms are RSI. The base class stores them.
            /// </summary>
            public CommissioningTasksRsiRsi(InstallationScreenModelBase owner, TerminalController controller,
                ParkStationModel parkStationModel, IRobotArmModel leftRobotArm,
                IRobotArmModel rightRobotArm) : base(owner, controller, parkStationModel, leftRobotArm, rightRobotArm)
            {
            }

            /// <summary>
            /// Unlike the base order, the exchange position and the reference tool mount come
            /// first. Drive calibration comes after tool calibration here.
            /// </summary>
            protected override IEnumerable<TaskListScreenModel.TaskItem> Tasks
            {
                // Because this getter is an iterator, every enumeration builds new TaskItem
                // objects and reads HasParkStation, HasTeachableModules and HasDeCappers again at
                // that moment.
                get
                {
                    yield return SetupRegionalSettings();

                    yield return SetupDateTime();

                    yield return SetupPalRobotName();

                    yield return SetupNetwork();

                    // The passive-module item is created by the owner, not by this class, and sits
                    // between the network setup and the exchange position.
                    yield return owner.CreateSetupPassiveModuleTaskItem();

                    yield return TeachEjectPosition();

                    yield return MountReferenceTool();

                    yield return SetupFOR();

                    // Without a park station the teach task is left out entirely, so it is not
                    // shown as a disabled task.
                    if(HasParkStation)
                    {
                        yield return TeachParkStation();
                    }

                    yield return CalibratePalTools();

                    yield return CalibratePalDrivesLH();

                    yield return CalibratePalDrivesRH();

                    yield return SetupPalModules();

                    // Teaching is listed only when teachable modules exist, but the check-teaching
                    // task below is listed either way.
                    if(HasTeachableModules)
                    {
                        yield return TeachPalModules();
                    }

                    yield return CheckTeachingPalModules();

                    if(HasDeCappers)
                    {
                        yield return CalibrateDeCappers();
                    }

                    yield return Backup();
                }
            }

            /// <summary>
            /// The base reasons are replaced with a single not-implemented message. Drive
            /// calibration is not gated on calibrated or homed arms, so those reasons would be
            /// misleading.
            /// </summary>
            protected override TaskListScreenModel.TaskItem CalibratePalDrivesLH()
            {
                // The base item is kept so that its title, action and gates stay the same. Only
                // the reason delegate is replaced.
                var task = base.CalibratePalDrivesLH();
                // An empty string means there is nothing to report. Under the base gate, having no
                // park station, no edit rights or only user access all give this same message.
                task.GatherNotExecutableInfo =
                    () => !CanCalibratePalDrives ? ModelTranslations.FormatMessage(MessagesKeys.MessageNotImplemented) : string.Empty;
                return task;
            }
            protected override TaskListScreenModel.TaskItem CalibratePalDrivesRH()
            {
                // This mirrors the left-arm override, so the reasons for both drive tasks stay the
                // same.
                var task = base.CalibratePalDrivesRH();
                task.GatherNotExecutableInfo =
                    () => !CanCalibratePalDrives ? ModelTranslations.FormatMessage(MessagesKeys.MessageNotImplemented) : string.Empty;
                return task;
            }


            /// <summary>
            /// Both arms are the same kind, so the user picks which arm teaches the exchange
            /// position. The left arm is preselected.
            /// </summary>
            protected TaskListScreenModel.TaskItem TeachEjectPosition()
            {
                // The workflow is created without an arm. The arm comes from the selector screen,
                // which receives both arm references through its view model.
                return new TaskListScreenModel.TaskItem(
                    "Teach Exchange Position",
                    TerminalResources.Task_TeachExchangePosition,
                    () => controller.ActivateNextScreen(new RobotResourcesSelectorView(), new RobotResourcesSelectorViewModel(new TeachEjectPositionWorkflow(controller)
                    {
                        IsCommissioningTask = true,
                    })
                    {
                        // DefaultSelection is an index into this array. Swapping the entries would
                        // change which arm is preselected.
                        SelectorItems = new MachineObjectReference[] { controller.RobotResources.LeftRobotArm, controller.RobotResources.RightRobotArm },
                        DefaultSelection = 0,
                    }),
                    null,
                    () => true,
                    () => CanTeachEjectPosition)
                {
                    // The reasons are checked in order, calibration before homing, and the first
                    // one that fails is reported. Any other failed gate falls back to
                    // not-implemented. There is no frame-of-reference reason here, unlike the park
                    // station and tool tasks.
                    GatherNotExecutableInfo =
                        () => !AreRobotArmsCalibrated ? ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotCalibrated) :
                            !AreRobotArmsHomed ? ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotHomed) :
                            !CanTeachEjectPosition ? ModelTranslations.FormatMessage(MessagesKeys.MessageNotImplemented) :
                            string.Empty,
                };
            }

            /// <summary>
            /// CanMountReferenceTool and the MountRefTool title come from the base class. The tool
            /// is changed by hand on the arm the user selects.
            /// </summary>
            protected TaskListScreenModel.TaskItem MountReferenceTool()
            {
                // The title is taken from the inherited MountRefTool value rather than from a
                // literal string like the other tasks.
                return new TaskListScreenModel.TaskItem(
                    MountRefTool,
                    TerminalResources.Task_MountRefTool,
                    () => controller.ActivateNextScreen(new RobotResourcesSelectorView(), new RobotResourcesSelectorViewModel(new ChangeToolManuallyWorkflow(controller)
                    {
                        IsCommissioningTask = true,
                    })
                    {
                        // These are the same two arm references in the same order as for the
                        // exchange position, so the left arm is preselected here too.
                        SelectorItems = new MachineObjectReference[] { controller.RobotResources.LeftRobotArm, controller.RobotResources.RightRobotArm },
                        DefaultSelection = 0,
                    }),
                    null,
                    () => true,
                    () => CanMountReferenceTool)
                {
                    // The reasons are the same as for the exchange position. There is no no-tool
                    // or reference-point message, so any other failed gate shows the
                    // not-implemented text.
                    GatherNotExecutableInfo =
                        () => !AreRobotArmsCalibrated ? ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotCalibrated) :
                            !AreRobotArmsHomed ? ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotHomed) :
                            !CanMountReferenceTool ? ModelTranslations.FormatMessage(MessagesKeys.MessageNotImplemented) :
                            string.Empty,
                };
            }
        }
    }
}
