/*
 * Builds two commissioning task items for dual-head setups, teaching the park station and
 * calibrating tools, along with the guard properties that enable them. Each item pairs three
 * things: an action that starts a workflow or opens a selector screen, an enable predicate taken
 * from a guard property, and a lambda that turns the first unmet condition into a translated
 * message. Derived task sets override both the items and the guards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.Application.Workflows;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    partial class InstallationScreenModelDualHead : InstallationScreenModelBase
    {
        internal abstract partial class CommissioningTasksBase
        {
            /// <summary>
            /// Picks the RSI arm for the teach workflow: the left arm when it is a
            /// RobotArmRsiModel, otherwise the right arm, whose type is not checked.
            /// </summary>
            protected virtual TaskListScreenModel.TaskItem TeachParkStation()
            {
                return new TaskListScreenModel.TaskItem(
                    "Teach Parkstation",
                    TerminalResources.Task_TeachParkstation,
                    () => controller.StartWorkflow(new TeachParkstationWorkflow(controller, parkStationModel)
                    {
                        RobotArmModel = leftRobotArm is RobotArmRsiModel ? leftRobotArm : rightRobotArm,
                    }),
                    null,
                    () => true,
                    () => CanTeachParkStation)
                {
                    // Conditions are tested in order and only the first failure is reported, so
                    // with drives both uncalibrated and unhomed the user sees the calibration
                    // message. Failures not named here, such as edit rights, access level or a
                    // missing park station, fall through to MessageNotImplemented. An empty string
                    // means nothing blocks the task.
                    GatherNotExecutableInfo =
                        () => !AreRobotArmsCalibrated ? ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotCalibrated) :
                            !AreRobotArmsHomed ? ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotHomed) :
                            (!AreRobotArmsUsingSameFOR || !IsReferencePointDefined)
                            ? ModelTranslations.FormatMessage(MessagesKeys.MessageReferencePointNotDefined) :
                            !CanTeachParkStation ? ModelTranslations.FormatMessage(MessagesKeys.MessageNotImplemented) :
                            string.Empty,
                };
            }

            /// <summary>
            /// Does not start the workflow directly: it opens a selector over both arms with the
            /// left preselected at index 0. The selector gets a CalibrateToolsWorkflow built from
            /// the owner's tools to be calibrated at the moment the action runs.
            /// </summary>
            protected virtual TaskListScreenModel.TaskItem CalibratePalTools()
            {
                return new TaskListScreenModel.TaskItem(
                    "Calibrate Tools",
                    TerminalResources.Task_CalibrateTools,
                    () => controller.ActivateNextScreen(new RobotResourcesSelectorView(), new RobotResourcesSelectorViewModel(new CalibrateToolsWorkflow(controller, owner.GetToolsToBeCalibrated())
                    {
                    })
                    {
                        SelectorItems = new MachineObjectReference[] { controller.RobotResources.LeftRobotArm, controller.RobotResources.RightRobotArm },
                        DefaultSelection = 0,
                    }),
                    null,
                    () => true,
                    () => CanCalibratePalTools)
                {
                    // Same order as the park station message; an empty tool list has no message of
                    // its own and shows as MessageNotImplemented.
                    GatherNotExecutableInfo =
                        () => !AreRobotArmsCalibrated ? ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotCalibrated) :
                            !AreRobotArmsHomed ? ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotHomed) :
                            (!AreRobotArmsUsingSameFOR || !IsReferencePointDefined)
                            ? ModelTranslations.FormatMessage(MessagesKeys.MessageReferencePointNotDefined) :
                            !CanCalibratePalTools ? ModelTranslations.FormatMessage(MessagesKeys.MessageNotImplemented) :
                            string.Empty,
                };
            }

            #region Implicit Action Hooks
            // To export all conditions to the status file for testing

            protected virtual bool CanCalibratePalDrives
            {
                get
                {
                    // The only guard here that checks no calibration, homing or reference point
                    // state; edit rights, access level and a park station are enough.
                    return owner.CanBeEdited && IsAcceessLevelAboveUser && HasParkStation;
                }
            }

            protected virtual bool CanTeachParkStation
            {
                get
                {
                    // The message lambda in TeachParkStation ends with this guard, so it returns
                    // an empty string exactly when this property is true.
                    return owner.CanBeEdited && IsAcceessLevelAboveUser && HasParkStation && AreRobotArmsCalibrated &&
                           AreRobotArmsHomed && AreRobotArmsUsingSameFOR && IsReferencePointDefined;
                }
            }

            protected virtual bool CanCalibratePalTools
            {
                get
                {
                    // The owner's tool list is queried on every read; with no tools to calibrate
                    // the task is disabled whatever the arm state, and no park station is
                    // required.
                    var toolsAvailable = owner.GetToolsToBeCalibrated().Any();
                    return (owner.CanBeEdited && IsAcceessLevelAboveUser && AreRobotArmsCalibrated &&
                            AreRobotArmsHomed && AreRobotArmsUsingSameFOR && IsReferencePointDefined) && toolsAvailable ;
                }
            }

            #endregion
        }
    }
}
