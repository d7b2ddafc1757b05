using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.Application.Workflows;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
	public partial class InstallationScreenModelDualHead : InstallationScreenModelBase
	{
		#region Initializer
		#region CommissioningTasksRTCRSI
		/// <summary>
		/// Task list for a robot with an RTC left arm and an RSI right arm. Drive calibration is
		/// always blocked here because CanCalibratePalDrives is false, so both drive steps show a
		/// reason instead of starting.
		/// </summary>
		internal partial class CommissioningTasksRtcRsi : CommissioningTasksBase
		{
			public CommissioningTasksRtcRsi(InstallationScreenModelBase owner, TerminalController controller, ParkStationModel parkStationModel, IRobotArmModel leftRobotArm, IRobotArmModel rightRobotArm) : base(owner, controller, parkStationModel, leftRobotArm, rightRobotArm)
			{ }

			protected override TaskListScreenModel.TaskItem CalibratePalDrivesLH()
			{
				var task = base.CalibratePalDrivesLH();
				// The checks are ordered, so only the first failing condition is reported: a
				// missing park station hides a missing tool, and both hide the not-implemented
				// text. An empty string means the step is executable.
				task.GatherNotExecutableInfo = () =>
					!this.HasParkStation ? MessagesKeys.MessageParkstationNeededForCalibration.FormatMessage() :
					!this.owner.GetToolsToBeCalibrated().Any() ? MessagesKeys.MessageNoToolForInstallation.FormatMessage() : 
						!this.CanCalibratePalDrives ? MessagesKeys.MessageNotImplemented.FormatMessage() :
						string.Empty;
				return task;
			}

			protected override TaskListScreenModel.TaskItem CalibratePalDrivesRH()
			{
				var task = base.CalibratePalDrivesRH();
				task.GatherNotExecutableInfo = () =>
					!this.HasParkStation ? MessagesKeys.MessageParkstationNeededForCalibration.FormatMessage() :
					!this.owner.GetToolsToBeCalibrated().Any() ? MessagesKeys.MessageNoToolForInstallation.FormatMessage() : 
						!this.CanCalibratePalDrives ? MessagesKeys.MessageNotImplemented.FormatMessage() :
						string.Empty;
				return task;
			}

		}
		#endregion
		#region CommissioningTasksRTCRTC
		internal partial class CommissioningTasksRtcRtc : CommissioningTasksBase
		{
			protected override IEnumerable<TaskListScreenModel.TaskItem> Tasks
			{
				get
				{
					yield return SetupRegionalSettings();
					yield return SetupDateTime();
					yield return SetupPalRobotName();
					yield return SetupNetwork();
					yield return owner.CreateSetupPassiveModuleTaskItem();
					yield return CalibratePalDrivesLH();
					yield return CalibratePalDrivesRH();
					yield return SetupFOR();
					if (Has2ndParkStation)
					{
						yield return TeachParkStation1();
						yield return TeachParkStation2();
					}
					else if (HasParkStation)
					{
						yield return TeachParkStation();
					}
					yield return CalibratePalTools();
					yield return SetupPalModules();
					if (HasTeachableModules)
					{
						yield return TeachPalModules();
						yield return CheckTeachingPalModules();
					}
					if (HasDeCappers)
					{
						yield return CalibrateDeCappers();
					}
					yield return Backup();
				}
			}

			protected override TaskListScreenModel.TaskItem CalibratePalDrivesRH()
			{
				var task = base.CalibratePalDrivesRH();
				task.GatherNotExecutableInfo = () =>
					!this.HasParkStation ? MessagesKeys.MessageParkstationNeededForCalibration.FormatMessage() :
					!this.owner.GetToolsToBeCalibrated().Any() ? MessagesKeys.MessageNoToolForInstallation.FormatMessage() : 
						!this.CanCalibratePalDrives ? MessagesKeys.MessageNotImplemented.FormatMessage() :
						string.Empty;
				return task;
			}

			protected override TaskListScreenModel.TaskItem SetupFOR()
			{
				return new TaskListScreenModel.TaskItem(
					"Set Reference Position",
					TerminalResources.Task_ReferenceToolDualHead,
					() =>
					{
						var referenceToolLH = leftRobotArm.MountedTool;
						var referenceToolRH = this.owner.GetToolsToBeCalibrated(RobotResources.Left).FirstOrDefault();
						// The left arm references with the tool it already carries; if it has
						// none, the first tool to calibrate for the left resource is used. If both
						// are null the workflow gets null.
						var referenceToolWorkflowLH = new ReferenceToolWorkflow(controller, leftRobotArm, parkStationModel, referenceToolLH ?? referenceToolRH);
						// The right arm is passed no reference tool, so it relies on the left
						// arm's workflow having run first.
						var referenceToolWorkflowRH = new ReferenceToolWorkflow(controller, rightRobotArm, parkStationModel, null);
						// The right-arm workflow is only started if the left one was accepted; a
						// refused start leaves both arms unreferenced rather than only one.
						if (controller.StartWorkflow(referenceToolWorkflowLH))
							controller.StartWorkflow(referenceToolWorkflowRH);
					},
					null,
					() => true,
					() => CanSetupFOR)
				{
					// The messages follow the order of the CanSetupFOR conditions, so the first
					// missing precondition is shown. Access level and edit mode have no message of
					// their own and fall through to the not-implemented text.
					GatherNotExecutableInfo = () =>
						!AreRobotArmsCalibrated ? MessagesKeys.MessageDrivesNotCalibrated.FormatMessage() :
						!AreRobotArmsHomed ? MessagesKeys.MessageDrivesNotHomed.FormatMessage() :
						!owner.GetToolsToBeCalibrated().Any() ? MessagesKeys.MessageNoToolForInstallation.FormatMessage() :
						!CanSetupFOR ? MessagesKeys.MessageNotImplemented.FormatMessage() :
						string.Empty
				};
			}

			protected override TaskListScreenModel.TaskItem TeachParkStation()
			{
				return new TaskListScreenModel.TaskItem(
					"Teach Parkstation",
					TerminalResources.Task_TeachParkstation,
					() =>
					{
						// Only the left workflow sets the last-page instruction text.
						var workflowLH = new TeachParkstationWorkflow(controller, parkStationModel)
						{
							RobotArmModel = leftRobotArm,
							InfoText_LastPage = TerminalResources.InstructionText_FinishWorkflow
						};
						var workflowRH = new TeachParkstationWorkflow(controller, parkStationModel)
						{
							RobotArmModel = rightRobotArm
						};
						// As with the reference position, the right arm is taught only after the
						// left workflow was started successfully.
						if (controller.StartWorkflow(workflowLH))
							controller.StartWorkflow(workflowRH);
					},
					null,
					() => true,
					() => CanTeachParkStation)
				{
					GatherNotExecutableInfo = () =>
						!AreRobotArmsCalibrated ? MessagesKeys.MessageDrivesNotCalibrated.FormatMessage() :
						!AreRobotArmsHomed ? MessagesKeys.MessageDrivesNotHomed.FormatMessage() :
						!AreRobotArmsUsingSameFOR || !IsReferencePointDefined ? MessagesKeys.MessageReferencePointNotDefined.FormatMessage() :
						!owner.GetToolsToBeCalibrated().Any() ? MessagesKeys.MessageNoToolForInstallation.FormatMessage() :
						!CanTeachParkStation ? MessagesKeys.MessageNotImplemented.FormatMessage() :
						string.Empty
				};
			}

			/// <summary>
			/// Teaches the first of two park stations. The operator picks the arm, preselected to
			/// the left one at index 0. If no park station exists, FirstOrDefault passes null to
			/// the workflow.
			/// </summary>
			protected TaskListScreenModel.TaskItem TeachParkStation1()
			{
				return new TaskListScreenModel.TaskItem(
					"Teach Parkstation",
					TerminalResources.Task_TeachParkstation + TerminalResources.Suffix_ToolStation1,
					() =>
					{
						controller.ActivateNextScreen(
							new RobotResourcesSelectorView(),
							new RobotResourcesSelectorViewModel(new TeachParkstationWorkflow(controller, this.parkStationModel.GetAllParkStations().FirstOrDefault()))
							{
								SelectorItems = new[] { controller.RobotResources.LeftRobotArm, controller.RobotResources.RightRobotArm },
								DefaultSelection = 0
							});
					},
					null,
					() => true,
					() => CanTeachParkStation)
				{
					GatherNotExecutableInfo = () =>
						!AreRobotArmsCalibrated ? MessagesKeys.MessageDrivesNotCalibrated.FormatMessage() :
						!AreRobotArmsHomed ? MessagesKeys.MessageDrivesNotHomed.FormatMessage() :
						!AreRobotArmsUsingSameFOR || !IsReferencePointDefined ? MessagesKeys.MessageReferencePointNotDefined.FormatMessage() :
						!owner.GetToolsToBeCalibrated().Any() ? MessagesKeys.MessageNoToolForInstallation.FormatMessage() :
						!CanTeachParkStation ? MessagesKeys.MessageNotImplemented.FormatMessage() :
						string.Empty
				};
			}

			/// <summary>
			/// Same as TeachParkStation1 but for the last park station. With only one station, both
			/// tasks would address the same one; the task list uses them only when
			/// Has2ndParkStation is true.
			/// </summary>
			protected TaskListScreenModel.TaskItem TeachParkStation2()
			{
				return new TaskListScreenModel.TaskItem(
					"Teach Parkstation",
					TerminalResources.Task_TeachParkstation + TerminalResources.Suffix_ToolStation2,
					() =>
					{
						controller.ActivateNextScreen(
							new RobotResourcesSelectorView(),
							new RobotResourcesSelectorViewModel(new TeachParkstationWorkflow(controller, this.parkStationModel.GetAllParkStations().LastOrDefault()))
							{
								SelectorItems = new[] { controller.RobotResources.LeftRobotArm, controller.RobotResources.RightRobotArm },
								DefaultSelection = 0
							});
					},
					null,
					() => true,
					() => CanTeachParkStation)
				{
					GatherNotExecutableInfo = () =>
						!AreRobotArmsCalibrated ? MessagesKeys.MessageDrivesNotCalibrated.FormatMessage() :
						!AreRobotArmsHomed ? MessagesKeys.MessageDrivesNotHomed.FormatMessage() :
						!AreRobotArmsUsingSameFOR || !IsReferencePointDefined ? MessagesKeys.MessageReferencePointNotDefined.FormatMessage() :
						!owner.GetToolsToBeCalibrated().Any() ? MessagesKeys.MessageNoToolForInstallation.FormatMessage() :
						!CanTeachParkStation ? MessagesKeys.MessageNotImplemented.FormatMessage() :
						string.Empty
				};
			}

			protected override TaskListScreenModel.TaskItem CalibratePalTools()
			{
				return new TaskListScreenModel.TaskItem(
					"Calibrate Tools",
					TerminalResources.Task_CalibrateTools,
					() =>
					{
						// With a free change slot, each arm gets every tool that needs
						// calibration. Without one, each arm is limited to the tools of its own
						// resource, since tools cannot be swapped between arms.
						var workflowLH = new CalibrateToolsWorkflow(controller, this.parkStationModel.GetFreeChangeSlot() != null ? owner.GetToolsToBeCalibrated() : owner.GetToolsToBeCalibrated(RobotResources.Left))
						{
							RobotArmModel = leftRobotArm
						};
						var workflowRH = new CalibrateToolsWorkflow(controller, this.parkStationModel.GetFreeChangeSlot() != null ? owner.GetToolsToBeCalibrated() : owner.GetToolsToBeCalibrated(RobotResources.Right))
						{
							RobotArmModel = rightRobotArm
						};
						// The right-arm calibration depends on the left start succeeding, so a
						// refused left start skips both arms.
						if (controller.StartWorkflow(workflowLH))
							controller.StartWorkflow(workflowRH);
					},
					null,
					() => true,
					() => CanCalibratePalTools)
				{
					// Unlike CanCalibratePalTools, this message has no line for an untaught park
					// station. In that case it falls through to the not-implemented text.
					GatherNotExecutableInfo = () =>
						!AreRobotArmsCalibrated ? MessagesKeys.MessageDrivesNotCalibrated.FormatMessage() :
						!AreRobotArmsHomed ? MessagesKeys.MessageDrivesNotHomed.FormatMessage() :
						!AreRobotArmsUsingSameFOR || !IsReferencePointDefined ? MessagesKeys.MessageReferencePointNotDefined.FormatMessage() :
						!owner.GetToolsToBeCalibrated().Any() ? MessagesKeys.MessageNoToolForInstallation.FormatMessage() :
						!CanCalibratePalTools ? MessagesKeys.MessageNotImplemented.FormatMessage() :
						string.Empty
				};
			}

			protected override TaskListScreenModel.TaskItem TeachPalModules()
			{
				return new TaskListScreenModel.TaskItem(
					"Teach Modules",
					TerminalResources.Task_TeachModules,
					() =>
					{
						// Both arms get the same list of teachable modules; each workflow teaches
						// them for its own arm.
						var workflowLH = new TeachModulesWorkflow(controller, owner.GetTeachablePalModules())
						{
							RobotArmModel = leftRobotArm
						};
						var workflowRH = new TeachModulesWorkflow(controller, owner.GetTeachablePalModules())
						{
							RobotArmModel = rightRobotArm
						};
						if (controller.StartWorkflow(workflowLH))
							controller.StartWorkflow(workflowRH);
					},
					null,
					() => true,
					() => CanTeachPalModules)
				{
					GatherNotExecutableInfo = () =>
						!AreRobotArmsCalibrated ? MessagesKeys.MessageDrivesNotCalibrated.FormatMessage() :
						!AreRobotArmsHomed ? MessagesKeys.MessageDrivesNotHomed.FormatMessage() :
						!AreRobotArmsUsingSameFOR || !IsReferencePointDefined ? MessagesKeys.MessageReferencePointNotDefined.FormatMessage() :
						!owner.GetToolsToBeCalibrated().Any() ? MessagesKeys.MessageNoToolForInstallation.FormatMessage() :
						!CanTeachPalModules ? MessagesKeys.MessageNotImplemented.FormatMessage() :
						string.Empty
				};
			}

			protected override TaskListScreenModel.TaskItem CheckTeachingPalModules()
			{
				return new TaskListScreenModel.TaskItem(
					"Check Teaching",
					TerminalResources.Task_CheckTeachingModules,
					() =>
					{
						// Checking is run for one arm at a time, chosen by the operator,
						// preselected to the left arm.
						controller.ActivateNextScreen(
							new RobotResourcesSelectorView(),
							new RobotResourcesSelectorViewModel(new CheckModulesWorkflow(controller, owner.GetTeachablePalModules()))
							{
								SelectorItems = new[] { controller.RobotResources.LeftRobotArm, controller.RobotResources.RightRobotArm },
								DefaultSelection = 0
							});
					},
					null,
					() => true,
					() => CanCheckTeachingPalModules)
				{
					GatherNotExecutableInfo = () =>
						!AreRobotArmsCalibrated ? MessagesKeys.MessageDrivesNotCalibrated.FormatMessage() :
						!AreRobotArmsHomed ? MessagesKeys.MessageDrivesNotHomed.FormatMessage() :
						!AreRobotArmsUsingSameFOR || !IsReferencePointDefined ? MessagesKeys.MessageReferencePointNotDefined.FormatMessage() :
						!owner.GetToolsToBeCalibrated().Any() ? MessagesKeys.MessageNoToolForInstallation.FormatMessage() :
						!CanCheckTeachingPalModules ? MessagesKeys.MessageNotImplemented.FormatMessage() :
						string.Empty
				};
			}

			/// <summary>
			/// Overrides the base rule for this arm pair: drives can be calibrated only in edit
			/// mode, above user access, with a park station present.
			/// </summary>
			protected override bool CanCalibratePalDrives => owner.CanBeEdited && IsAcceessLevelAboveUser && HasParkStation;

			protected override bool CanSetupFOR
			{
				get
				{
					// Each Can* property queries the tools afresh on every read, so the result
					// follows tools being mounted or removed.
					var hasTool = owner.GetToolsToBeCalibrated().Any();
					return owner.CanBeEdited && IsAcceessLevelAboveUser && AreRobotArmsCalibrated && AreRobotArmsHomed && hasTool;
				}
			}

			protected override bool CanTeachParkStation
			{
				get
				{
					var hasTool = owner.GetToolsToBeCalibrated().Any();
					// Teaching the park station needs the full chain: calibrated and homed drives,
					// one shared reference frame with a defined point, and a tool.
					return owner.CanBeEdited && IsAcceessLevelAboveUser && HasParkStation && AreRobotArmsCalibrated && AreRobotArmsHomed && AreRobotArmsUsingSameFOR && IsReferencePointDefined && hasTool;
				}
			}

			protected override bool CanCalibratePalTools
			{
				get
				{
					var hasTool = owner.GetToolsToBeCalibrated().Any();
					// Tool calibration and module teaching also require a taught park station,
					// because tools are picked up from and returned to it.
					return owner.CanBeEdited && IsAcceessLevelAboveUser && AreRobotArmsCalibrated && AreRobotArmsHomed && AreRobotArmsUsingSameFOR && IsReferencePointDefined && parkStationModel.IsTaught && hasTool;
				}
			}

			protected override bool CanTeachPalModules
			{
				get
				{
					var hasTool = owner.GetToolsToBeCalibrated().Any();
					return owner.CanBeEdited && IsAcceessLevelAboveUser && AreRobotArmsCalibrated && AreRobotArmsHomed && AreRobotArmsUsingSameFOR && IsReferencePointDefined && parkStationModel.IsTaught && hasTool;
				}
			}

			protected override bool CanCheckTeachingPalModules
			{
				get
				{
					var hasTool = owner.GetToolsToBeCalibrated().Any();
					// Checking teaching and de-capper calibration do not require a taught park
					// station, unlike tool calibration and module teaching.
					return owner.CanBeEdited && IsAcceessLevelAboveUser && AreRobotArmsCalibrated && AreRobotArmsHomed && AreRobotArmsUsingSameFOR && IsReferencePointDefined && hasTool;
				}
			}

			protected override bool CanCalibrateDeCappers
			{
				get
				{
					var hasTool = owner.GetToolsToBeCalibrated().Any();
					return owner.CanBeEdited && IsAcceessLevelAboveUser && AreRobotArmsCalibrated && AreRobotArmsHomed && AreRobotArmsUsingSameFOR && IsReferencePointDefined && hasTool;
				}
			}
		}
		#endregion

		#endregion
	}
}
