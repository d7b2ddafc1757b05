/*
 * Builds the commissioning task list shown on the installation screen of a two-arm terminal. When
 * the screen is activated it reloads the park station and every robot arm and refreshes the user's
 * access flags. CreateTasks looks at the robot arm model types and picks a CommissioningTasks
 * subclass for that combination, passing the first and last arms as left and right. That object
 * yields task items lazily in a fixed order, and each item checks the arm state and access level
 * through the shared controller, owner and arm references whenever it is evaluated.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.Application.Workflows;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
	/// <summary>
	/// Implements the MVVM model for the installation screen of the PalPlus terminal (Dual-Head).
	/// </summary>
	public partial class InstallationScreenModelDualHead : InstallationScreenModelBase
	{
		protected const string MountRefTool = "Mount/Change Tool";

		/// <summary>
		/// Holds the task set built by the latest CreateTasks call; it is reassigned on every call
		/// that succeeds.
		/// </summary>
		private CommissioningTasksBase commissioningTasks;

		#region HandleScreenActivatedInternal
		protected override void HandleScreenActivatedInternal()
		{
			// The Controller property is read once into a local, so the null check and the uses
			// below all see the same instance.
			TerminalController controller = Controller;
			if (controller != null)
			{
				// Reload
				this.ParkStationModel.Reload();
				// Reloads each arm before reading its calibration and homing flags, so the task
				// predicates evaluated later see the state the controller reports now.
				foreach (IRobotArmModel robotArm in controller.RobotArmModels)
				{
					robotArm.Reload();
					robotArm.RetrieveCalibrationAndHomingFlags();
				}

				// The role is a bit set: the result is true when the role shares any bit with the
				// Operator flag, whatever other bits it also has.
				IsAcceessLevelAboveUser = (controller.UserRole & AccessLevels.Operator) > 0;
				IsAcceessLevelServiceTechnician = (controller.UserRole & AccessLevels.Service) > 0;
			}
		}
		#endregion

		#region RobotArmModels
		protected override IEnumerable<IRobotArmModel> RobotArmModels
		{
			get
			{
				if (this.Controller != null)
					return this.Controller.RobotArmModels;
				// With no controller an empty array is returned instead of null, so callers can
				// enumerate without a null check.
				return new IRobotArmModel[0];
			}
		}
		#endregion

		#region CreateTasks
		/// <summary>
		/// The returned object is itself the enumerable, so its items are produced each time the
		/// caller enumerates it, not once here.
		/// </summary>
		protected override IEnumerable<TaskListScreenModel.TaskItem> CreateTasks()
		{
            TerminalController controller = Controller;
			if (controller != null)
			{
                #region Rtc-Rtc
                // The order of the checks decides the subclass. For arms [Rsi, Lsi], the Rtc test
                // fails, Rsi is present but not all Rsi, and Lsi is present, so
                // CommissioningTasksRsiLsi is built. For [Lsi, Rsi] the same subclass is built,
                // but the Lsi arm becomes the left arm, because left and right come only from
                // First and Last.
                if (controller.RobotArmModels.Any(item => item is RobotArmRtcModel))
                {
                    if (controller.RobotArmModels.All(item => item is RobotArmRtcModel))
                    {
                        // If there is only one arm, First and Last return the same object, so it
                        // is passed as both the left and the right arm.
                        commissioningTasks = new CommissioningTasksRtcRtc(this, controller, this.ParkStationModel, this.RobotArmModels.First(), this.RobotArmModels.Last());
                        return commissioningTasks;
                    }

                    // This is reached only when Rtc arms are present but not all arms are Rtc.
                    if (controller.RobotArmModels.Any(item => item is RobotArmRsiModel))
                    {
                        commissioningTasks = new CommissioningTasksRtcRsi(this, controller, this.ParkStationModel, this.RobotArmModels.First(), this.RobotArmModels.Last());
                        return commissioningTasks;
                    }

                    if (controller.RobotArmModels.Any(item => item is RobotArmLsiModel))
                    {
                        commissioningTasks = new CommissioningTasksRtcLsi(this, controller, this.ParkStationModel, this.RobotArmModels.First(), this.RobotArmModels.Last());
                        return commissioningTasks;
                    }
                }
                #endregion

                #region Rsi-Rsi
                // A mix of Rtc and some other type that matched none of the branches above also
                // falls through to here. It is thrown at the end unless a later branch matches.
                if (controller.RobotArmModels.Any(item => item is RobotArmRsiModel))
                {
                    if (controller.RobotArmModels.All(item => item is RobotArmRsiModel))
                    {
                        commissioningTasks = new CommissioningTasksRsiRsi(this, controller, this.ParkStationModel, this.RobotArmModels.First(), this.RobotArmModels.Last());
                        return commissioningTasks;
                    }

                    if (controller.RobotArmModels.Any(item => item is RobotArmLsiModel))
                    {
                        commissioningTasks = new CommissioningTasksRsiLsi(this, controller, this.ParkStationModel, this.RobotArmModels.First(), this.RobotArmModels.Last());
                        return commissioningTasks;
                    }
                }
                #endregion

                #region Lsi-Lsi
                if (controller.RobotArmModels.Any(item => item is RobotArmLsiModel))
                {
                    if (controller.RobotArmModels.All(item => item is RobotArmLsiModel))
                    {
                        commissioningTasks = new CommissioningTasksLsiLsi(this, controller, this.ParkStationModel, this.RobotArmModels.First(), this.RobotArmModels.Last());
                        return commissioningTasks;
                    }
                }
                #endregion
            }
            
            // Not expected
            throw new PalInvalidOperationException(string.Format(CultureInfo.InvariantCulture, 
                "{0}: Unexpected or unknown combination of robot-heads!", this.GetType().Name));
		}
		#endregion

		#region CommissioningTasksBase

		internal abstract partial class CommissioningTasksBase : IEnumerable<TaskListScreenModel.TaskItem>
		{
			protected TerminalController controller;
			protected ParkStationModel parkStationModel;
			protected IRobotArmModel leftRobotArm;
			protected IRobotArmModel rightRobotArm;
			protected InstallationScreenModelBase owner;

			protected abstract TaskListScreenModel.TaskItem SetupFOR();
			protected abstract TaskListScreenModel.TaskItem TeachPalModules();
			protected abstract TaskListScreenModel.TaskItem CheckTeachingPalModules();

			protected abstract bool CanSetupFOR { get; }
			protected abstract bool CanTeachPalModules { get; }
			protected abstract bool CanCheckTeachingPalModules { get; }
            protected abstract bool CanCalibrateDeCappers { get; }
			
			/// <summary>
			/// Rejects every null argument, so the members below can dereference these fields
			/// without checking them.
			/// </summary>
			public CommissioningTasksBase(InstallationScreenModelBase owner, TerminalController controller, ParkStationModel parkStationModel, IRobotArmModel leftRobotArm, IRobotArmModel rightRobotArm)
			{
				if (owner == null) throw new ArgumentNullException("owner");
				if (controller == null) throw new ArgumentNullException("controller");
				if (parkStationModel == null) throw new ArgumentNullException("parkStationModel");
				if (leftRobotArm == null) throw new ArgumentNullException("leftRobotArm");
				if (rightRobotArm == null) throw new ArgumentNullException("rightRobotArm");

				this.owner = owner;
				this.controller = controller;

				this.parkStationModel = parkStationModel;
				this.leftRobotArm = leftRobotArm;
				this.rightRobotArm = rightRobotArm;
			}

			/// <summary>
			/// An iterator, so every enumeration creates new TaskItem objects and checks
			/// HasParkStation, HasTeachableModules and HasDeCappers again. Tasks show up or drop
			/// out as the configuration changes. The order of the yields is the order shown on
			/// screen.
			/// </summary>
			protected virtual IEnumerable<TaskListScreenModel.TaskItem> Tasks
			{
				get
				{
					yield return SetupRegionalSettings();
					yield return SetupDateTime();
					yield return SetupPalRobotName();
					yield return SetupNetwork();

					// The passive-module task comes from the owner screen model, not from this
					// class, so it is shared with screens that do not use these task sets.
					yield return owner.CreateSetupPassiveModuleTaskItem();
					yield return CalibratePalDrivesLH();
					yield return CalibratePalDrivesRH();
					yield return SetupFOR();
					if (HasParkStation)
						yield return TeachParkStation();
					yield return CalibratePalTools();
					yield return SetupPalModules(); 
					if (HasTeachableModules)
					{
						// Teaching and checking the teaching are yielded as a pair, only when the
						// owner reports teachable modules.
						yield return TeachPalModules();
						yield return CheckTeachingPalModules();
					}
				    if (HasDeCappers)
				        yield return CalibrateDeCappers();
					yield return Backup();
				}
			}

			protected virtual TaskListScreenModel.TaskItem SetupRegionalSettings()
			{
				// Each TaskItem gets a name, a localized text, the action run when the task is
				// chosen, and two predicates. The last predicate reads CanSetupRegionalSettings
				// each time it is called, so access changes take effect without rebuilding the
				// item.
				return new TaskListScreenModel.TaskItem(
					"Set Regional Settings", TerminalResources.Task_SetRegionalSettings,
					() => controller.ActivateNextScreen(new SetRegionalSettingsScreenView(), new SetRegionalSettingsScreenModel()),
					null,
					() => true,
					() => this.CanSetupRegionalSettings);
			}

			protected virtual TaskListScreenModel.TaskItem SetupDateTime()
			{
				return new TaskListScreenModel.TaskItem(
					"Set Date Time", TerminalResources.Task_SetDateTime,
					() => controller.ActivateNextScreen(new SetDateTimeScreenView(), new SetDateTimeScreenModel()),
					null,
					() => true,
					() => this.CanSetupDateTime);
			}

			protected virtual TaskListScreenModel.TaskItem SetupPalRobotName()
			{
				return new TaskListScreenModel.TaskItem(
					"Set Machine Name", TerminalResources.Task_SetMachineName,
					() => controller.ActivateNextScreen(new SetMachineNameScreenView(), new SetMachineNameScreenModel()),
					null,
					() => true,
					() => this.CanSetupPalRobotName);
			}

			protected virtual TaskListScreenModel.TaskItem SetupNetwork()
			{
				return new TaskListScreenModel.TaskItem(
					"Setup Network", TerminalResources.Task_SetupNetwork,
					() => controller.ActivateNextScreen(new SetupNetworkScreenView(), new SetupNetworkScreenModel()),
					null,
					() => true,
					() => this.CanSetupNetwork);
			}

			protected virtual TaskListScreenModel.TaskItem CalibratePalDrivesLH()
			{
				return new TaskListScreenModel.TaskItem(
					"Calibrate Drives", TerminalResources.Task_CalibrateDrivesLH,
					() =>
					{
						// The left drive calibration passes leftRobotArm to the workflow;
						// CalibratePalDrivesRH differs only in passing rightRobotArm and using a
						// different text.
						CalibrateDrivesWorkflow workflow = new CalibrateDrivesWorkflow(controller, leftRobotArm, parkStationModel);
						controller.StartWorkflow(workflow);
					},
					null,
					() => true,
					() => this.CanCalibratePalDrives);
			}

			protected virtual TaskListScreenModel.TaskItem CalibratePalDrivesRH()
			{
				return new TaskListScreenModel.TaskItem(
					"Calibrate Drives", TerminalResources.Task_CalibrateDrivesRH,
					() =>
					{
						CalibrateDrivesWorkflow workflow = new CalibrateDrivesWorkflow(controller, rightRobotArm, parkStationModel);
						controller.StartWorkflow(workflow);
					},
					null,
					() => true,
					() => this.CanCalibratePalDrives);
			}

			protected virtual TaskListScreenModel.TaskItem SetupPalModules()
			{
				return new TaskListScreenModel.TaskItem(
					"Setup Modules", TerminalResources.Task_SetupModules,
					() =>
					{
						// The modules are fetched when the action runs, not when the item is
						// built, so modules configured after the list was created are included.
						SetupModulesWorkflow workflow = new SetupModulesWorkflow(controller, owner.GetModules(InstallationScreenModelBase.ModulesToBeConfiguredPredicate));
						controller.StartWorkflow(workflow);
					},
					null,
					() => HasModulesToBeConfigured,
					() => this.CanSetupPalModules)
				{
					// Explains a disabled item only when the access or edit check fails; otherwise
					// it returns an empty string.
					GatherNotExecutableInfo = () => (!this.CanSetupPalModules) ? ModelTranslations.FormatMessage(MessagesKeys.MessageNotImplemented) : string.Empty
				};
			}

            protected virtual TaskListScreenModel.TaskItem CalibrateDeCappers()
            {
                return new TaskListScreenModel.TaskItem(
                  "Calibrate DeCapper(s)", TerminalResources.Task_CalibrateDeCappers,
                  () =>
                      {
                          // Opens a selector offering the left and right arm references, in that
                          // order. DefaultSelection 0 preselects the left arm. The decapper
                          // workflow is given the decapper modules found at the moment the action
                          // runs.
                          controller.ActivateNextScreen(new RobotResourcesSelectorView(), new RobotResourcesSelectorViewModel(new CalibrateDeCapperWorkflow(controller, owner.GetModules(InstallationScreenModelBase.DeCapperModulesPredicate))) { SelectorItems = new MachineObjectReference[] { controller.RobotResources.LeftRobotArm, controller.RobotResources.RightRobotArm }, DefaultSelection = 0 });
                      },
                  null,
                  () => true,
                  () => this.CanCalibrateDeCappers)
                  {
                      // Reports only the first failing condition, in this order: calibration,
                      // homing, shared reference frame or reference point, tools to calibrate, and
                      // finally CanCalibrateDeCappers. For example, arms that are calibrated but
                      // not homed get the not-homed message even if the reference point is also
                      // missing.
                      GatherNotExecutableInfo = () => (!this.AreRobotArmsCalibrated) ? ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotCalibrated) : 
                                            (!this.AreRobotArmsHomed) ? ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotHomed) :
                                            (!this.AreRobotArmsUsingSameFOR || ! IsReferencePointDefined) ? ModelTranslations.FormatMessage(MessagesKeys.MessageReferencePointNotDefined) :  
                                            (!owner.GetToolsToBeCalibrated().Any()) ? ModelTranslations.FormatMessage(MessagesKeys.MessageNoToolForInstallation) :
                                            (!this.CanCalibrateDeCappers) ? ModelTranslations.FormatMessage(MessagesKeys.MessageNotImplemented) :
                                             string.Empty,
                  };
            }

		    protected virtual TaskListScreenModel.TaskItem Backup()
			{
				return new TaskListScreenModel.TaskItem(
					"Create Backup File", TerminalResources.Task_CreateConfigBackup,
					() =>
					{
						controller.ActivateNextScreen(new MakeUserBackupScreenView(), new MakeUserBackupScreenModel(TerminalResources.MakeUserBackupCommentAfterInstallation));
					},
					null,
					() => true,
					() => this.CanBackup)
				{
					GatherNotExecutableInfo = () => (!this.CanBackup) ? ModelTranslations.FormatMessage(MessagesKeys.MessageNotImplemented) : string.Empty
				};
			}

			protected bool AreRobotArmsCalibrated
			{
				get { return leftRobotArm.IsRobotArmCalibrated && rightRobotArm.IsRobotArmCalibrated; }
			}

			protected bool AreRobotArmsHomed
			{
				get { return leftRobotArm.IsRobotArmHomed && rightRobotArm.IsRobotArmHomed; }
			}

			protected bool AreRobotArmsUsingSameFOR
			{
				// The two arms count as sharing a frame when the left arm's teaching reference X
				// is above zero in SI units and the right arm reports its teaching reference as
				// set. An X of exactly zero counts as not set.
				get { return leftRobotArm.TeachingReference.QuantityX.ValueSI > 0 && rightRobotArm.IsTeachingReferenceRightArmSet; }
			}

			protected bool HasParkStation
			{
				get { return this.parkStationModel != null && parkStationModel.GetAllParkStations().Any(); }
			}

			protected bool Has2ndParkStation
			{
				// Count() enumerates the park stations each time this is read.
				get { return this.parkStationModel != null && parkStationModel.GetAllParkStations().Count() > 1; }
			}

			protected bool HasModulesToBeConfigured
			{
				get { return owner.GetModules(ModulesToBeConfiguredPredicate).Any(); }
			}

            protected bool HasTeachableModules
			{
				get { return owner.GetTeachablePalModules().Any(); }
			}

            protected bool HasDeCappers
            {
                get { return owner.GetModules(DeCapperModulesPredicate).Any(); }
            }

			/// <summary>
			/// The same bitwise access test as the one in HandleScreenActivatedInternal, but
			/// evaluated live against controller.UserRole on every read instead of being cached.
			/// </summary>
			protected bool IsAcceessLevelAboveUser
			{
				get { return (controller.UserRole & AccessLevels.Operator) > 0; }
			}

			protected bool IsAcceessLevelServiceTechnician
			{
				get { return (controller.UserRole & AccessLevels.Service) > 0; }
			}

            protected bool IsReferencePointDefined
            {
                // A reference point id of 0 means the point is undefined, and both arms must have
                // a nonzero id.
                get { return leftRobotArm.ReferencePointId != 0 && rightRobotArm.ReferencePointId != 0; }
            }

			protected virtual bool CanSetupRegionalSettings
			{
				get { return owner.CanBeEdited && IsAcceessLevelAboveUser; }
			}

			protected virtual bool CanSetupDateTime
			{
				get { return owner.CanBeEdited && IsAcceessLevelAboveUser; }
			}

			protected virtual bool CanSetupPalRobotName
			{
				get { return owner.CanBeEdited && IsAcceessLevelAboveUser; }
			}

			protected virtual bool CanSetupNetwork
			{
                // Network setup also requires the Windows CE environment, so on any other platform
                // the task stays disabled whatever the user's role.
                get { return owner.CanBeEdited && IsAcceessLevelAboveUser && AppEnvironment.IsWindowsCE; }
			}

			protected virtual bool CanSetupPalModules
			{
				get { return owner.CanBeEdited && IsAcceessLevelAboveUser; }
			}

			protected virtual bool CanBackup
			{
				get { return this.owner.CanBeEdited && IsAcceessLevelAboveUser; }
			}

			/// <summary>
			/// Both enumerators delegate to Tasks, so generic and non-generic enumeration yield the
			/// same fresh sequence.
			/// </summary>
			public IEnumerator<TaskListScreenModel.TaskItem> GetEnumerator()
			{
				return Tasks.GetEnumerator();
			}

			System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
			{
				return Tasks.GetEnumerator();
			}
		}

		#endregion

		#region CommissioningTasksRtcRtc

		internal partial class CommissioningTasksRtcRtc : CommissioningTasksBase
		{
		    public CommissioningTasksRtcRtc(InstallationScreenModelBase owner, TerminalController controller, ParkStationModel parkStationModel, IRobotArmModel leftRobotArm, IRobotArmModel rightRobotArm) : base(owner, controller, parkStationModel, leftRobotArm, rightRobotArm)
		    {
		    }

            /// <summary>
            /// Only the left-hand drive calibration gets this message chain here;
            /// CalibratePalDrivesRH keeps the base item unchanged.
            /// </summary>
            protected override TaskListScreenModel.TaskItem CalibratePalDrivesLH()
            {
                var item = base.CalibratePalDrivesLH();
                // The checks run in order: missing park station first, then no tool to calibrate,
                // then CanCalibratePalDrives. The first one that fails supplies the message, and
                // an empty string means nothing is blocking.
                item.GatherNotExecutableInfo = () => (!this.HasParkStation) ? ModelTranslations.FormatMessage(MessagesKeys.MessageParkstationNeededForCalibration) :
                                                    (!owner.GetToolsToBeCalibrated().Any()) ? ModelTranslations.FormatMessage(MessagesKeys.MessageNoToolForInstallation) :
                                                    (!this.CanCalibratePalDrives) ? ModelTranslations.FormatMessage(MessagesKeys.MessageNotImplemented) :
                                                    string.Empty;
                return item;
            }
        }

		#endregion
	}
}
