/*
 * Drives the terminal's main screen: on creation it builds every menu action and the status-bar
 * text, and on each show it starts a ModuleUpdater and runs a delayed plausibility check. While
 * the screen is active it passes machine-object and data-logger callbacks to the ModuleUpdater and
 * raises property-change notifications for the module list and the progress text. Menu lambdas are
 * evaluated when they are called and read the current user role, machine state and settings
 * through Controller. Shutdown, reset, firmware-download and plausibility work run as PalPlusApi
 * tasks whose continuations run on the GUI scheduler and may show dialogs. A cancellation token is
 * cancelled on deactivation and replaced on the next activation, which stops the work a background
 * check would do on completion.
 */
using System.Collections.Generic;
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Text.RegularExpressions;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.UserActions;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects.Activities;
using Telbezo.Palplus.PalPlusApi.Task;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using System.ServiceModel;
using Telbezo.Palplus.LocalTerminal.Application.Extensions;
using Telbezo.Palplus.Resources;
using NLog;
using Telbezo.Palplus.LocalTerminal.Application.Workflows;
using Telbezo.Palplus.Base.Messaging;
using Telbezo.Palplus.LocalTerminal.Application.Screens.JobExecution;
using TaskScheduler = Telbezo.Palplus.PalPlusApi.Task.TaskScheduler;
using CancellationToken = Telbezo.Palplus.PalPlusApi.Task.CancellationToken;
using CancellationTokenSource = Telbezo.Palplus.PalPlusApi.Task.CancellationTokenSource;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
	/// <summary>
	/// Model of the MainScreen.
	/// </summary>
	public class MainScreenModel : ApplicationScreenModelBase, ITaskObservingScreen, IModuleChangesObservingScreen, IDataLoggerObservingScreen
	{
		/// <summary>
		/// Task progress info property name. 
		/// </summary>
		/// <br>A property change notification may be raised using this name.</br>
		public const string TaskProgressInfoChanged = "InstructionText";
		/// <summary>
		/// Module list property name. 
		/// </summary>
		/// <br>A property change notification may be raised using this name.</br>
		public const string ModuleListChanged = "ModuleList";

		/// <summary>
		/// One shared logger for all instances, named after the full type name.
		/// </summary>
		private static readonly Logger logger = LogManager.GetLogger(typeof(MainScreenModel).FullName);
		/// <summary>
		/// Holds the singleton settings; only MainScreen.MenuChangeSyringeAvailable is read through
		/// it, once, while the menu is built.
		/// </summary>
		private readonly TerminalSettings settings = TerminalSettings.Instance;
		/// <summary>
		/// Lookup table read by GetDisplayNameOfParameter.
		/// </summary>
		private readonly Dictionary<string, string> displayNames = new Dictionary<string, string>();
		/// <summary>
		/// Filled once in HandleScreenCreated and returned as-is by UserActions, so its order is
		/// the order callers see.
		/// </summary>
		private readonly List<IUserAction> userActions = new List<IUserAction>();
		/// <summary>
		/// Set once the user confirms shutdown, so ShowDetails stops opening module screens;
		/// cleared again only when the left-arm shutdown task is refused.
		/// </summary>
		private volatile bool shuttingDown = false;
		/// <summary>
		/// Guard against overlapping plausibility runs: set inside the background task and cleared
		/// in its OnTerminate continuation.
		/// </summary>
		private volatile bool isUpdatePendingMessagesRunning = false;
		/// <summary>
		/// Created lazily on the first HandleScreenShown and kept across later shows; it is only
		/// disabled on deactivation and only disposed in Dispose.
		/// </summary>
		private ModuleUpdater moduleUpdater = null;

		private string statusText;

		private string taskProgressInfo = string.Empty;
		/// <summary>
		/// Replaced by HandleScreenActivated once cancelled, so each activation period gets its own
		/// token.
		/// </summary>
		private CancellationToken cancellationToken;

		/// <summary>
		/// Initializes a new instance of the <see cref="MainScreenModel"/> class.
		/// </summary>
		public MainScreenModel()
		{
			// Starts with a fresh linked source whose Token is kept; HandleScreenDeactivated
			// cancels it through Token.Source, and the background plausibility task does the same
			// on a communication error.
			cancellationToken = CancellationTokenSource.CreateLinkedTokenSource(new CancellationToken[1]).Token;
		}

		/// <inheritdoc />
		protected override void Dispose(bool disposing)
		{
			// The updater is released only on the explicit-dispose path; on the finalizer path
			// only the base class runs.
			if (disposing)
			{
				if (moduleUpdater != null)
				{
					moduleUpdater.Dispose();
					// Clearing the field turns the forwarding in OnMachineObjectChanged and
					// OnDataChanged into no-ops after disposal.
					moduleUpdater = null;
				}
			}

			// The base class is disposed last, after this class has released what it owns.
			base.Dispose(disposing);
		}

		/// <inheritdoc />
		public override CancellationToken CancellationToken
		{
			// Returns the current field, so callers that cache the token keep an old one after
			// HandleScreenActivated replaces it.
			get { return cancellationToken; }
		}

		/// <inheritdoc />
		public override IEnumerable<IUserAction> UserActions
		{
			// Returns the live list, not a copy; it stays empty until HandleScreenCreated has run
			// with a controller.
			get { return userActions; }
		}

		/// <summary>
		/// Gets the actual task progress info.
		/// </summary>
		public string TaskProgressInfo
		{
			get
			{
				return taskProgressInfo;
			}

			// Notification is raised under the TaskProgressInfoChanged constant's value, not the
			// property's own name, so listeners must subscribe to that name.
			protected set
			{
				// Notifies only on a real change; when the field is null any assignment notifies.
				// Setting the same text twice raises a single notification.
				if (taskProgressInfo == null || !taskProgressInfo.Equals(value))
				{
					taskProgressInfo = value;
					this.OnPropertyChanged(TaskProgressInfoChanged);
				}
			}
		}

		/// <summary>
		/// Selects the specified module and shows the details.
		/// </summary>
		/// <param name="data">Module to select.</param>
		public void ShowDetails(IMachineObjectData data)
		{
			// After a confirmed shutdown, module clicks are ignored so no new screen is pushed
			// while the machine is going down.
			if (shuttingDown)
			{
				return;
			}

			var terminalController = Controller;
			if (terminalController != null)
			{
				// Opens the module screen for the given data with an empty menu path; with no
				// controller the call does nothing.
				terminalController.ExecuteUserAction(
					new ActivateModuleScreenUserAction(terminalController, new string[0], data));
			}
		}

		/// <summary>
		/// Gets the display name for the given name.
		/// </summary>
		/// <param name="name">The name to map installed module names to display names
		/// that are the effective representations in the GUI.</param>
		/// <returns>The display name for the given name.</returns> 
		public string GetDisplayNameOfParameter(string name)
		{
			// Unknown names yield "?" instead of throwing; a null name throws, as Dictionary
			// lookups do.
			if (!displayNames.ContainsKey(name))
			{
				return "?";
			}

			return displayNames[name];
		}

		/// <inheritdoc />
		void ITaskObservingScreen.OnErrorMessageChanged(string message)
		{
			// Error and status messages both go to the same progress text, so the most recent one
			// of either kind is shown.
			SetTaskProgessInfo(message);
		}

		/// <inheritdoc />
		void ITaskObservingScreen.OnStatusMessageChanged(string message)
		{
			SetTaskProgessInfo(message);
		}

		/// <inheritdoc/>
		public void OnMachineObjectChanged(IMachineObjectData machineObject, MachineObjectChangedType changeType)
		{
            // Changes that arrive before the first HandleScreenShown, or after Dispose, are
            // dropped because no updater exists then.
            if (moduleUpdater != null)
            {
                moduleUpdater.UpdateModule(machineObject, changeType);
            }
        }

		/// <inheritdoc/>
		public bool ExpectsUIThreadSynchronisation
		{
			// Declares that these observer callbacks need no marshalling to the UI thread; the
			// methods only forward to the ModuleUpdater.
			get { return false; }
		}

		/// <inheritdoc/>
		public void OnDataChanged(System.Guid objectId, string parameterName, object value, Telbezo.Palplus.Base.SubscriptionTopics subscriptionTopic)
		{
            // Forwards logged values to the updater, which matches them by object id and parameter
            // name; nothing is buffered while it is null.
            if (moduleUpdater != null)
            {
                moduleUpdater.UpdateSubscriptionValue(objectId, parameterName, value, subscriptionTopic);
            }
        }

		/// <inheritdoc/>
		public void OnOperationModeChanged(StateDescription stateDescription)
		{
			// Refreshing of menu commands is done in the TerminalController by refreshing after any activity
		}

		/// <inheritdoc/>
		protected override void HandleScreenActivated(object sender, EventArgs e)
		{
			// A new token is made only when the old one was cancelled (by deactivation or a failed
			// check) and a controller exists, so background continuations from earlier see their
			// own cancelled token.
			if ((Controller != null) && cancellationToken.IsCancellationRequested)
			{
				cancellationToken = CancellationTokenSource.CreateLinkedTokenSource(new CancellationToken[1]).Token;
			}
		}

		/// <inheritdoc/>
		protected override void HandleScreenDeactivated(object sender, EventArgs e)
		{
			// Cancelling first makes a pending plausibility continuation skip its service-issue
			// refresh; disabling the updater then stops module updates while hidden.
			CancellationToken.Source.Cancel();
			moduleUpdater.Enabled = false;
		}

		/// <inheritdoc/>
		protected override void HandleScreenCreated(object sender, EventArgs e)
		{
			// All menu construction, status text and the action list depend on the controller;
			// without one the screen has no actions and no status text.
			var terminalController = Controller;
			if (terminalController != null)
			{
				// Must run before the AddRange below, because that list reads the properties this
				// call assigns.
				InitializeMenuActions();

				// some call commands
				var showServiceIssuesCommand =
					new ActivateServiceIssuesScreenUserAction(this, new string[0])
					{
						Group = (int)UserActionGroups.ShowHide
					};
				// The two ShowHide commands are created locally rather than through properties and
				// end up first in the action list.
				var showPendingMessageCommand =
					new ActivatePendingMessagesScreenUserAction(terminalController, new string[0])
					{
						Group = (int)UserActionGroups.ShowHide
					};

				// Maintenance menu
				MaintenanceCheckTeachingMenuAction = new ActivateCheckTeachingWizardScreenUserAction(
					terminalController, new[] { TerminalResources.MenuItem_Maintenance });
				// Maintenance and service wizard actions are built here, not in
				// InitializeMenuActions, and carry only a menu path.
				MaintenanceCheckToolCalibrationsMenuAction = new ActivateCheckToolCalibrationWizardScreenUserAction(
					terminalController, new[] { TerminalResources.MenuItem_Maintenance });
				MaintenanceCheckVialPositionsMenuAction = new ActivateCheckVialPositionsWizardScreenUserAction(
					terminalController, new[] { TerminalResources.MenuItem_Maintenance });
				// Unlike the other wizard actions this one receives the screen model itself, not
				// the controller.
				MaintenanceReplaceUnavailToolsMenuAction = new Application.UserActions.ReplaceUnavailToolsScreenUserAction(
					this, new[] { TerminalResources.MenuItem_Maintenance });

				// Service menu
				ServiceInstallationMenuAction = new ActivateInstallationWizardScreenUserAction(
					terminalController, new[] { TerminalResources.MenuItem_Service });
				// Created here and added to the action list below without any availability or role
				// lambda set in this class.
				ServiceSetSerialNumberMenuAction = new SetSerialNumberUserAction(
					terminalController, new[] { TerminalResources.MenuItem_Service });

				// prepare status text
				if (terminalController.RobotArmModels.Count() == 2)
				{
					// Dual Head Robot
					var leftRobotArm = terminalController.RobotArmModels.First();
					// Exactly two arm models counts as dual head: the first is treated as left and
					// the last as right. Any other count, including three, takes the single-head
					// branch.
					var rightRobotArm = terminalController.RobotArmModels.Last();
					// Each arm type maps to its label, and any type other than Lsi, Dsi or Rsi
					// falls back to the RTC label. Example: Lsi left and Rsi right give the
					// dual-head format filled with the LSI and RSI labels.
					var leftRobotArmText = leftRobotArm is RobotArmLsiModel ? TerminalResources.StatusText_MainScreenLSI :
						leftRobotArm is RobotArmDsiModel ? TerminalResources.StatusText_MainScreenDSI :
						leftRobotArm is RobotArmRsiModel ? TerminalResources.StatusText_MainScreenRSI :
						TerminalResources.StatusText_MainScreenRTC;
					var rightRobotArmText = rightRobotArm is RobotArmLsiModel ? TerminalResources.StatusText_MainScreenLSI :
						rightRobotArm is RobotArmDsiModel ? TerminalResources.StatusText_MainScreenDSI :
						rightRobotArm is RobotArmRsiModel ? TerminalResources.StatusText_MainScreenRSI :
						TerminalResources.StatusText_MainScreenRTC;
					// Invariant culture keeps the composition independent of the current UI
					// locale; the labels themselves come from the localized resources.
					statusText = string.Format(CultureInfo.InvariantCulture, TerminalResources.StatusText_MainScreenDualHead, leftRobotArmText, rightRobotArmText);
				}
				else
				{
					// Single head uses only DefaultRobotArmModel, with the same type order and RTC
					// fallback as the dual-head branch.
					if (terminalController.DefaultRobotArmModel is RobotArmLsiModel)
					{
						statusText = string.Format(CultureInfo.InvariantCulture, TerminalResources.StatusText_MainScreenSingleHead,
							TerminalResources.StatusText_MainScreenLSI);
					}
					else if (terminalController.DefaultRobotArmModel is RobotArmDsiModel)
					{
						statusText = string.Format(CultureInfo.InvariantCulture, TerminalResources.StatusText_MainScreenSingleHead,
							TerminalResources.StatusText_MainScreenDSI);
					}
					else if (terminalController.DefaultRobotArmModel is RobotArmRsiModel)
					{
						statusText = string.Format(CultureInfo.InvariantCulture, TerminalResources.StatusText_MainScreenSingleHead,
							TerminalResources.StatusText_MainScreenRSI);
					}
					else
					{
						statusText = string.Format(CultureInfo.InvariantCulture, TerminalResources.StatusText_MainScreenSingleHead,
							TerminalResources.StatusText_MainScreenRTC);
					}
				}

				try
				{
					// The version query is optional: if the machine service fails, the status text
					// keeps just the head description.
					var machineservice = terminalController.MachineServices.DataService;
					ISystemInformation systemInfo = machineservice.GetSystemInformation();

					// no real version number -> not used by the RTC
					if (Regex.IsMatch(systemInfo.ProductVersion, "[^0-9\\.]"))
					{
						// The version is appended only when it holds a character other than a
						// digit or a dot; for example "2.1.0" is not shown, while "2.1.0-beta"
						// gives " - 2.1.0-beta".
						statusText = statusText + " - " + systemInfo.ProductVersion;
					}
				}
				catch (PalOperationFailedException ex)
				{
					// Only PalOperationFailedException is caught here; other exceptions from the
					// data service propagate out of screen creation.
					logger.Error(CultureInfo.InvariantCulture, "Can not access machine resources: " + ex.Message);
				}

				// Order matters because this list backs UserActions. ChangeSyringe, Exit,
				// ChangeLocale, the local-scripts parent and the multicore action are not part of
				// it.
				userActions.AddRange(new[]
					{
						showServiceIssuesCommand,
						showPendingMessageCommand,
						SetupModulesMenuAction,
						SetupDateTimeMenuAction,
						SetupMachineNameMenuAction,
						SetupNetworkMenuAction,
						SetupScriptMenuAction,
						SetupMethodMenuAction,
						SetupJobExecutionMenuAction,
						MaintenanceCheckToolCalibrationsMenuAction,
						MaintenanceCheckTeachingMenuAction,
						MaintenanceCheckVialPositionsMenuAction,
						MaintenanceReplaceUnavailToolsMenuAction,
						MaintenanceCheckConfigurationMenuAction,
						MaintenanceResetConfigurationMenuAction,
						MaintenanceCreateStatusSnapshotMenuAction,
						MaintenanceMakeUserBackupMenuAction,
						MaintenanceCopyBackupMenuAction,
						MaintenanceRestoreMenuAction,
						MaintenanceImportTemplatesMenuAction,
						MaintenanceResetPALMenuAction,
						ServiceInstallationMenuAction,
						ServiceTraySystemMenuAction,
						ServiceResetConfigurationMenuAction,
						SetupAllowFwDownloadMenuAction,
						ServiceDowngradeToSeries1MenuAction,
						ServiceSetSerialNumberMenuAction,
						HelpMenuAction,
						AboutMenuAction,
						ShutDownMenuAction,
					});

				// Actions from registered main-menu extensions are appended after the built-in
				// ones, one per extension, in registry order.
				foreach (ITerminalMainMenuExtension ext in terminalController.ExtensionRegistry.GetExtensions<ITerminalMainMenuExtension>())
				{
					userActions.Add(ext.GetUserAction(terminalController));
				}
			}
		}

		/// <inheritdoc/>
		protected override void HandleScreenShown(object sender, EventArgs eventArgs)
		{
			// Only PalOperationFailedException is handled; the catch replaces the progress text
			// with the unknown-status message.
			try
			{
				var terminalController = Controller;

				// Shows the controller's current status message at once instead of waiting for the
				// next OnStatusMessageChanged.
				StatusMessage message = terminalController.CurrentStatusMessage;
				if (message != null)
				{
					SetTaskProgessInfo(message.GetLocalizedMessage());
				}

				// The updater and its single event subscription are set up only once, so repeated
				// shows do not add duplicate handlers.
				if(moduleUpdater == null)
				{
					moduleUpdater = new ModuleUpdater(terminalController);
					moduleUpdater.ModulesChanged += (s, args) =>
					{
						// Turns every module change into a ModuleList notification so the view
						// re-reads ModuleList.
						this.OnPropertyChanged(ModuleListChanged);
					};
				}

				// Re-enabled on every show because HandleScreenDeactivated disables it.
				moduleUpdater.Enabled = true;

				// Waits one second before the checks, then refreshes the service-issue count; when
				// the machine is busy it only refreshes the count.
				ExecutePlausibilityChecksAsync(1000);
			}
			catch (PalOperationFailedException ex)
			{
				logger.Error(CultureInfo.InvariantCulture, "Can not read state description; showing unknown status info: " + ex.Message);
				TaskProgressInfo = ModelTranslations.FormatMessage(MessagesKeys.MessageUnknownRobotStatus);
			}
		}

		/// <inheritdoc/>
		private void InitializeMenuActions()
		{
			// Called from HandleScreenCreated; without a controller no action properties are set,
			// so they stay null.
			var controller = Controller;
			if (controller == null)
			{
				return;
			}
			// Local that nothing changes, so the lambdas that capture it keep returning false and
			// the two Testing actions are never available.
			bool showTestingActions = false;

			#region Setup menu

			// Each IsAvailableMethod and IsExecutableMethod is a lambda run when it is called, so
			// it reflects the role, settings and machine state at that moment, not when the menu
			// was built.
			SetupShowLocalScriptMenuAction = new GenericActivateScreenUserAction(controller, typeof(LocalScriptMenuScreenView), typeof(LocalScriptMenuScreenModel))
			{
				Name = "Scripts",
				Text = TerminalResources.MenuItem_LocalScripts,
				IsAvailableMethod = () => { return !controller.RobotResources.IsDualHeadRobot; },
				IsExecutableMethod = () => { return true; },
				MenuPath = new string[0]
			};

			// The three entries below sit under the local-scripts menu and need both a single-head
			// robot and EnableLocalScripts, read from the settings singleton on every evaluation.
			SetupScriptMenuAction = new GenericActivateScreenUserAction(controller, typeof(ScriptListScreenView), typeof(ScriptListScreenModel))
			{
				Name = "Scripts",
				Text = TerminalResources.MenuItem_Scripts,
				IsAvailableMethod = () => { return (!controller.RobotResources.IsDualHeadRobot) && TerminalSettings.Instance.MainScreen.EnableLocalScripts; },
				IsExecutableMethod = () => { return true; },
				MenuPath = new string[] { TerminalResources.MenuItem_LocalScripts }
			};

			SetupMethodMenuAction = new GenericActivateScreenUserAction(controller, typeof(MethodListScreenView), typeof(MethodListScreenModel))
			{
				Name = "Method",
				Text = TerminalResources.MenuItem_Methods,
				IsAvailableMethod = () => { return (!controller.RobotResources.IsDualHeadRobot) && TerminalSettings.Instance.MainScreen.EnableLocalScripts; },
				IsExecutableMethod = () => { return true; },
				MenuPath = new string[] { TerminalResources.MenuItem_LocalScripts }
			};

			SetupJobExecutionMenuAction = new GenericActivateScreenUserAction(controller, typeof(JobListScreenView), typeof(JobListScreenModel))
			{
				Name = "JobQueue",
				Text = TerminalResources.MenuItem_JobQueue,
				IsAvailableMethod = () => { return (!controller.RobotResources.IsDualHeadRobot) && TerminalSettings.Instance.MainScreen.EnableLocalScripts; },
				IsExecutableMethod = () => { return true; },
				MenuPath = new string[] { TerminalResources.MenuItem_LocalScripts }
			};

			SetupModulesMenuAction = new GenericActivateScreenUserAction(controller, typeof(ModuleCategoryListScreenView), typeof(ModuleCategoryListScreenModel))
			{
				Name = "Modules",
				Text = TerminalResources.MenuItem_Modules,
				IsAvailableMethod = () => { return true; },
				IsExecutableMethod = () => { return true; },
				MenuPath = new string[] { TerminalResources.MenuItem_Setup }
			};

			// Date/time and machine name need a SERVICE_LOCAL role bit and can run only while the
			// machine is idle.
			SetupDateTimeMenuAction = new GenericActivateScreenUserAction(controller, typeof(SetDateTimeScreenView), typeof(SetDateTimeScreenModel))
			{
				Name = "SetDateTime",
				Text = TerminalResources.MenuItem_SetDateTime,
				IsAvailableMethod = () => { return HasRequiredAccessLevel(AccessLevels.PALPLUS_USERLEVEL_SERVICE_LOCAL); },
				IsExecutableMethod = () => { return IsMachineIdle(); },
				MenuPath = new string[] { TerminalResources.MenuItem_Setup }
			};

			SetupMachineNameMenuAction = new GenericActivateScreenUserAction(controller, typeof(SetMachineNameScreenView), typeof(SetMachineNameScreenModel))
			{
				Name = "SetMachineName",
				Text = TerminalResources.MenuItem_SetMachineName,
				IsAvailableMethod = () => { return HasRequiredAccessLevel(AccessLevels.PALPLUS_USERLEVEL_SERVICE_LOCAL); },
				IsExecutableMethod = () => { return IsMachineIdle(); },
				MenuPath = new string[] { TerminalResources.MenuItem_Setup }
			};

			// Visible to advanced service roles, but IsExecutableMethod is false on any platform
			// other than Windows CE.
			SetupNetworkMenuAction = new GenericActivateScreenUserAction(controller, typeof(SetupNetworkScreenView), typeof(SetupNetworkScreenModel))
			{
				Name = "Setup_Network",
				Text = TerminalResources.MenuItem_SetupNetwork,
				IsAvailableMethod = () => { return HasRequiredAccessLevel(AccessLevels.PALPLUS_USERLEVEL_SERVICE_ADVANCED); },
				// not supported on desktop
				IsExecutableMethod = () => { return AppEnvironment.IsWindowsCE && IsMachineIdle(); },
				MenuPath = new string[] { TerminalResources.MenuItem_Setup }
			};
			#endregion

			#region Maintenance menu

			// Runs the checks directly in the handler instead of opening a screen; see
			// ExecuteCheckConfiguration.
			MaintenanceCheckConfigurationMenuAction = new GenericUserAction
			{
				Name = "CheckConfiguration",
				Text = TerminalResources.MenuItem_CheckConfiguration,
				IsAvailableMethod = () => { return HasRequiredAccessLevel(AccessLevels.PALPLUS_USERLEVEL_SERVICE_ADVANCED); },
				IsExecutableMethod = () => { return IsMachineIdle(); },
				ActionMethod = () => { ExecuteCheckConfiguration(); },
				MenuPath = new string[] { TerminalResources.MenuItem_Maintenance }
			};

			// Reset configuration and restore can run only when CanChangeConfiguration allows it,
			// which is a stricter gate than plain idle.
			MaintenanceResetConfigurationMenuAction = new GenericActivateScreenUserAction(controller, typeof(ResetConfigurationScreenView), typeof(ResetConfigurationScreenModel))
			{
				Name = "ResetConfiguration",
				Text = TerminalResources.MenuItem_ResetConfiguration,
				IsAvailableMethod = () => { return HasRequiredAccessLevel(AccessLevels.PALPLUS_USERLEVEL_SERVICE_LOCAL); },
				IsExecutableMethod = () => { return CanChangeConfiguration(); },
				MenuPath = new string[] { TerminalResources.MenuItem_Maintenance }
			};

			MaintenanceImportTemplatesMenuAction = new GenericActivateScreenUserAction(controller, typeof(ImportTemplatesScreenView), typeof(ImportTemplatesScreenModel))
			{
				Name = "ImportTemplates",
				Text = TerminalResources.MenuItem_ImportModuleTypes,
				IsAvailableMethod = () => { return HasRequiredAccessLevel(AccessLevels.PALPLUS_USERLEVEL_SERVICE_LOCAL); },
				IsExecutableMethod = () => { return IsMachineIdle(); },
				MenuPath = new string[] { TerminalResources.MenuItem_Maintenance }
			};

			MaintenanceCreateStatusSnapshotMenuAction = new GenericActivateScreenUserAction(controller, typeof(CreateStatusSnapshotScreenView), typeof(CreateStatusSnapshotScreenModel))
			{
				Name = "CreateStatusSnapshot",
				Text = TerminalResources.MenuItem_CreateStatusSnapshot,
				IsAvailableMethod = () => { return HasRequiredAccessLevel(AccessLevels.PALPLUS_USERLEVEL_SERVICE_REMOTE); },
				IsExecutableMethod = () => { return AppEnvironment.IsWindowsCE && IsMachineIdle(); },
				MenuPath = new string[] { TerminalResources.MenuItem_Maintenance }
			};

			// Backups are offered to every role; copying a backup is always executable, while
			// making one needs an idle machine.
			MaintenanceMakeUserBackupMenuAction = new GenericActivateScreenUserAction(controller, typeof(MakeUserBackupScreenView), typeof(MakeUserBackupScreenModel))
			{
				Name = "MakeBackup",
				Text = TerminalResources.MenuItem_BackupConfig,
				IsAvailableMethod = () => { return true; },
				IsExecutableMethod = () => { return IsMachineIdle(); },
				MenuPath = new string[] { TerminalResources.MenuItem_Maintenance }
			};

			MaintenanceCopyBackupMenuAction = new GenericActivateScreenUserAction(controller, typeof(CopyBackupScreenView), typeof(CopyBackupScreenModel))
			{
				Name = "CopyBackup",
				Text = TerminalResources.MenuItem_CopyBackup,
				IsAvailableMethod = () => { return true; },
				IsExecutableMethod = () => { return true; },
				MenuPath = new string[] { TerminalResources.MenuItem_Maintenance }
			};

			MaintenanceRestoreMenuAction = new GenericActivateScreenUserAction(controller, typeof(RestoreBackupScreenView), typeof(RestoreBackupScreenModel))
			{
				Name = "Restore",
				Text = TerminalResources.MenuItem_RestoreBackup,
				IsAvailableMethod = () => { return HasRequiredAccessLevel(AccessLevels.PALPLUS_USERLEVEL_SERVICE_LOCAL); },
				IsExecutableMethod = () => { return CanChangeConfiguration(); },
				MenuPath = new string[] { TerminalResources.MenuItem_Maintenance }
			};

			// Reset is allowed while idle or waiting, but not while a utility activity is running.
			MaintenanceResetPALMenuAction = new GenericUserAction()
			{
				Name = "ResetPAL",
				Text = TerminalResources.MenuItem_ResetPAL,
				ActionMethod = () => { ExecuteResetPALAction(); },
				IsAvailableMethod = () => { return true; },
				IsExecutableMethod = () => { return IsMachineIdleOrWaiting() && !IsUtilityActivityRunning; },
				MenuPath = new string[] { TerminalResources.MenuItem_Maintenance }
			};

			#endregion

			#region Service menu
			ServiceResetConfigurationMenuAction = new GenericActivateScreenUserAction(controller, typeof(ResetConfigurationScreenView), typeof(ResetConfigurationScreenModel))
			{
				Name = "ResetConfiguration",
				Text = TerminalResources.MenuItem_ResetConfiguration,
				IsAvailableMethod = () => { return HasRequiredAccessLevel(AccessLevels.PALPLUS_USERLEVEL_SERVICE_LOCAL); },
				IsExecutableMethod = () => { return CanChangeConfiguration(); },
				MenuPath = new string[] { TerminalResources.MenuItem_Service }
			};

			ServiceTraySystemMenuAction = new GenericActivateScreenUserAction(controller, typeof(TraysystemWizardScreenView), typeof(TraysystemWizardScreenModel))
			{
				Name = "CreateTraySystemWizard",
				Text = TerminalResources.MenuItem_SetupTraysystem,
				IsAvailableMethod = () => { return HasRequiredAccessLevel(AccessLevels.PALPLUS_USERLEVEL_SERVICE_LOCAL); },
				IsExecutableMethod = () => { return CanChangeConfiguration(); },
				MenuPath = new string[] { TerminalResources.MenuItem_Service }
			};

			// Unlike the others, idle is also part of availability here, so the entry is hidden
			// rather than disabled while the machine is busy.
			ServiceDowngradeToSeries1MenuAction = new GenericActivateScreenUserAction(controller, typeof(PrepareForDowngradeToSeries1ScreenView), typeof(PrepareForDowngradeToSeries1ScreenModel))
			{
				Name = "DowngradeToSeries1",
				Text = TerminalResources.MenuItem_PrepareForDowngradeToSeries1,
				IsAvailableMethod = () => { return IsMachineIdle() && HasRequiredAccessLevel(AccessLevels.PALPLUS_USERLEVEL_SERVICE_REMOTE); },
				IsExecutableMethod = () => { return IsMachineIdle(); },
				MenuPath = new string[] { TerminalResources.MenuItem_Service }
			};

			// IsFwDownloadAvailable runs first and short-circuits, so the one-time probe happens
			// on the first evaluation whatever the user's role.
			SetupAllowFwDownloadMenuAction = new GenericUserAction
			{
				Name = "Allow_FW_Download",
				Text = TerminalResources.MenuItem_AllowFwDownload,
				IsAvailableMethod = () => { return IsFwDownloadAvailable && HasRequiredAccessLevel(AccessLevels.PALPLUS_USERLEVEL_SERVICE_LOCAL); },
				IsExecutableMethod = () => { return IsMachineIdle(); },
				ActionMethod = () => { ExecuteAllowFwDownload(); },
				MenuPath = new string[] { TerminalResources.MenuItem_Service }
			};
			#endregion

			#region Context menu commands (activate screens)
			HelpMenuAction = new GenericActivateScreenUserAction(controller, typeof(HelpScreenView), typeof(HelpScreenModel))
			{
				Name = "Help",
				Text = TerminalResources.MenuItem_TerminalKeys,
				IsAvailableMethod = () => { return true; },
				IsExecutableMethod = () => { return true; },
				MenuPath = new string[0]
			};

			AboutMenuAction = new GenericActivateScreenUserAction(controller, typeof(AboutScreenView), typeof(AboutScreenModel))
			{
				Name = "About",
				Text = TerminalResources.MenuItem_About,
				IsAvailableMethod = () => { return true; },
				IsExecutableMethod = () => { return true; },
				MenuPath = new string[0]
			};

			#endregion

			#region Shutdown, terminate

			// Shutdown uses the same gate as reset: idle or waiting, and no utility activity
			// running.
			ShutDownMenuAction = new GenericUserAction
			{
				Name = "ShutDown",
				Text = TerminalResources.MenuItem_Shutdown,
				MenuPath = new string[0],
				ActionMethod = () => { ExecuteShutdownAction(); },
				IsAvailableMethod = () => { return true; },
				IsExecutableMethod = () => { return IsMachineIdleOrWaiting() && !IsUtilityActivityRunning; },
			};

			ExitAction = new GenericUserAction()
			{
				Name = "TerminateApplicationAction",
				Text = TerminalResources.MenuItem_TerminateApp,
				MenuPath = new string[] { "Testing" },
				ActionMethod = () => { ExecuteExitAction(); },
				IsAvailableMethod = () => { return showTestingActions; },
				IsExecutableMethod = () => { return true; },
			};

			ChangeLocaleAction = new GenericUserAction()
			{
				Name = "ChangeLocaleAction",
				Text = "Change locale",
				MenuPath = new string[] { "Testing" },
				ActionMethod = () => { ExecuteChangeLocaleAction(); },
				IsAvailableMethod = () => { return showTestingActions; },
				IsExecutableMethod = () => { return true; },
			};

			#endregion

			// The change-syringe action exists only when the settings enable it; otherwise the
			// property stays null and no default action is set here.
			if (settings.MainScreen.MenuChangeSyringeAvailable)
			{
				ChangeSyringeMenuAction = new GenericUserAction()
				{
					Name = "ChangeSyringe",
					Text = TerminalResources.MenuItem_ChangeSyringe,
					ActionMethod = () => { ExecuteChangeSyringeAction(); },
					IsAvailableMethod = () => { return ToolWithSyringeMounted(); },
					IsExecutableMethod = () => { return IsMachineIdleOrWaiting() && !IsUtilityActivityRunning; }
				};
				// The change-syringe action becomes the screen's default user action.
				DefaultUserAction = ChangeSyringeMenuAction;
			}
		}

		/// <summary>
		/// Gets the ChangeSyringe Menu action.
		/// </summary>
		public IUserAction ChangeSyringeMenuAction { get; private set; }
		/// <summary>
		/// Gets the Scripts Menu action.
		/// </summary>
		public IUserAction SetupScriptMenuAction { get; private set; }
		/// <summary>
		/// Gets the Method Menu action.
		/// </summary>
		public IUserAction SetupMethodMenuAction { get; private set; }
		/// <summary>
		/// Gets the Jobs Menu action.
		/// </summary>
		public IUserAction SetupJobExecutionMenuAction { get; private set; }
		/// <summary>
		/// Gets the Modules Menu action.
		/// </summary>
		public IUserAction SetupModulesMenuAction { get; private set; }
		/// <summary>
		/// Gets the DateTime Menu action.
		/// </summary>
		public IUserAction SetupDateTimeMenuAction { get; private set; }
		/// <summary>
		/// Gets the Machine name Menu action.
		/// </summary>
		public IUserAction SetupMachineNameMenuAction { get; private set; }
		/// <summary>
		/// Gets the Network Menu action.
		/// </summary>
		public IUserAction SetupNetworkMenuAction { get; private set; }
		/// <summary>
		/// Gets the allow FW download menu action.
		/// </summary>
		public IUserAction SetupAllowFwDownloadMenuAction { get; private set; }
		/// <summary>
		/// Gets the Maintenance Check calibrations Menu action.
		/// </summary>
		public IUserAction MaintenanceCheckToolCalibrationsMenuAction { get; private set; }
		/// <summary>
		/// Gets the Maintenance replace tools Menu action.
		/// </summary>
		public IUserAction MaintenanceReplaceUnavailToolsMenuAction { get; private set; }
		/// <summary>
		/// Gets the Maintenance Check Teaching Menu action.
		/// </summary>
		public IUserAction MaintenanceCheckTeachingMenuAction { get; private set; }
		/// <summary>
		/// Gets the Maintenance Check vial position action.
		/// </summary>
		public IUserAction MaintenanceCheckVialPositionsMenuAction { get; private set; }
		/// <summary>
		/// Gets the Maintenance create status snapshot menu action.
		/// </summary>
		public IUserAction MaintenanceCreateStatusSnapshotMenuAction { get; private set; }
		/// <summary>
		/// Gets the Maintenance make user backup menu action.
		/// </summary>
		public IUserAction MaintenanceMakeUserBackupMenuAction { get; private set; }
		/// <summary>
		/// Gets the import templates menu action.
		/// </summary>
		public IUserAction MaintenanceImportTemplatesMenuAction { get; private set; }
		/// <summary>
		/// Gets the reset PAL menu action.
		/// </summary>
		public IUserAction MaintenanceResetPALMenuAction { get; private set; }
		/// <summary>
		/// Gets the copy backup menu action.
		/// </summary>
		public IUserAction MaintenanceCopyBackupMenuAction { get; private set; }
		/// <summary>
		/// Gets the check configuration menu action.
		/// </summary>
		public IUserAction MaintenanceCheckConfigurationMenuAction { get; private set; }
		/// <summary>
		/// Gets the reset configuration menu action.
		/// </summary>
		public IUserAction MaintenanceResetConfigurationMenuAction { get; private set; }
		/// <summary>
		/// Gets the set serial number service menu action.
		/// </summary>
		public IUserAction ServiceSetSerialNumberMenuAction { get; private set; }
		/// <summary>
		/// Gets the service reset configuration menu action.
		/// </summary>
		public IUserAction ServiceResetConfigurationMenuAction { get; private set; }
		/// <summary>
		/// Gets the service downgrade to series 1 menu action.
		/// </summary>
		public IUserAction ServiceDowngradeToSeries1MenuAction { get; private set; }
		/// <summary>
		/// Gets the maintenance restore settings menu action.
		/// </summary>
		public IUserAction MaintenanceRestoreMenuAction { get; private set; }
		/// <summary>
		/// Gets the Exit Menu action.
		/// </summary>
		public IUserAction ExitAction { get; private set; }

		/// <summary>
		/// Gets the Change locale menu action.
		/// </summary>
		public IUserAction ChangeLocaleAction { get; private set; }

		/// <summary>
		/// Gets the About Menu action.
		/// </summary>
		public IUserAction AboutMenuAction { get; private set; }
		/// <summary>
		/// Gets the Help Menu action.
		/// </summary>
		public IUserAction HelpMenuAction { get; private set; }
		/// <summary>
		/// Gets the Shutdown Menu action.
		/// </summary>
		public IUserAction ShutDownMenuAction { get; private set; }
		/// <summary>
		/// Gets the service installation menu action.
		/// </summary>
		public IUserAction ServiceInstallationMenuAction { get; private set; }
		/// <summary>
		/// Gets the service creation of traysystem menu action.
		/// </summary>
		public IUserAction ServiceTraySystemMenuAction { get; private set; }
		/// <summary>
		/// Gets the setup local scriptrunner menu action.
		/// </summary>
		public IUserAction SetupShowLocalScriptMenuAction { get; private set; }
		/// <summary>
		/// Gets the enable and disable the multicore menu action
		/// </summary>
		public IUserAction EnableDisableMulticoreAction { get; private set; }

		/// <summary>
		/// Shuts the robot arms down and then the application. The right arm goes home and shuts
		/// down in its own task, and the left arm's shutdown task finishes by calling
		/// ShutdownApplication unless that task is refused.
		/// </summary>
		private void ExecuteShutdownAction()
		{
			var terminalController = Controller;
			if (terminalController != null)
			{
				// Answering No leaves everything unchanged; any other answer goes ahead with
				// shutdown.
				if (ScreenHelper.ShowConfirmationDialog(terminalController.TerminalShell, TerminalResources.DialogTitle_Schutdown,
						ModelTranslations.FormatMessage(MessagesKeys.MessageShutdownQuestion),
						false).Equals(MessageAction.No))
				{
					return;
				}

				// Set before any task starts, so module clicks are blocked from now on.
				shuttingDown = true;

				var leftRobotArmModel = terminalController.DefaultRobotArmModel;
				// The right arm is any model flagged IsRightArm; on a single-head robot it is null
				// and only the left-arm path runs.
				var rightRobotArmModel = terminalController.RobotArmModels.FirstOrDefault(model => model.IsRightArm);

				// Continuations registered by ExecShutdownTaskAsync run on the UI synchronization
				// context captured here.
				TaskScheduler rootScheduler = TaskScheduler.FromCurrentSynchronizationContext();
				try
				{
					Task<IActivityResultData[]> shutdownTask = null;
					Task<IActivityResultData[]> rightArmTasks = null;

					if (rightRobotArmModel != null)
					{
						//prepare tasks for shutting down right robot arm
						MoveToHomeUtility moveToHome = ActivityFactory.Create<MoveToHomeUtility>();
						// The move-home activity is aimed at the right arm by setting its
						// machine-object reference.
						moveToHome.MachineObject.Value = rightRobotArmModel.GetRobotArm().GetReference();

						ShutdownRobotUtility shutdownRightRobotArm = ActivityFactory.Create<ShutdownRobotUtility>();

						//synchronous execution of both activities
						rightArmTasks = ActivityTaskScheduler.CreateActivityTask(new IActivityData[] { moveToHome, shutdownRightRobotArm});
						// If the right arm cannot be acquired, its task never starts, so it is
						// cleared here and the left-arm continuation does not wait on it.
						if (!ExecShutdownTaskAsync(rightRobotArmModel, rightArmTasks, rootScheduler))
						{
							rightArmTasks = null;
						}
					}

					//prepare tasks for shutting down left robot arm
					ShutdownRobotUtility shutdownLeftRobotArm = ActivityFactory.Create<ShutdownRobotUtility>();
					shutdownTask = ActivityTaskScheduler.CreateActivityTask(new IActivityData[] { shutdownLeftRobotArm });
					// Shared between the OnRefuse and OnTerminate lambdas: a refusal keeps the
					// application running.
					bool shutdownRefused = false;

					//define continue action for shutdown left robot arm and start it after the right robot arm is shutdown
					//this ensures that right robot arm (tool) shutdown procedure is executed before the left robot arm is shutdown
					//and the control unit is switched off.
					shutdownTask.ContinueWith(new Continuation<IActivityResultData[]>()
					{
						OnRefuse = (task) =>
						{
							shutdownRefused = true;
							shuttingDown = false;
							//shutdown not procedure executed
							//keep application running
							return;
						},
						OnSucceed = (task) =>
						{
							//wait for the task of right robot arm being finished
							if (rightArmTasks != null)
							{
								// Blocks until the right arm has finished before OnTerminate goes
								// on to shut the whole system down.
								rightArmTasks.Wait();
							}
							//shutdown procedure executed
							return;
						},
						OnFail = (task) =>
						{
							//wait for the task of right robot arm being finished
							if (rightArmTasks != null)
							{
								rightArmTasks.Wait();
							}
							return;
						},
						OnTerminate = (task) =>
						{
							if (!shutdownRefused)
							{
								// Runs after success or failure alike; only a refusal keeps the
								// application alive.
								ShutdownApplication();
							}
							return;
						}
					}, TaskScheduler.FromCurrentSynchronizationContext());

					if (leftRobotArmModel == null)
					{
						// A missing left arm makes the catch below shut the application down
						// directly, without any robot shutdown.
						throw new PalInvalidOperationException("Left robot-arm is missing!");
					}
					// Its return value is ignored: if the left arm is busy the user sees the
					// robot-busy dialog from inside the call.
					ExecShutdownTaskAsync(leftRobotArmModel, shutdownTask, rootScheduler);
				}
				catch (Exception ex)
				{
					// Any unexpected error still ends in an application shutdown, so a confirmed
					// shutdown always proceeds.
					logger.WarnException(string.Format("Unexpected exception during shutdown: {0}", ex.Message), ex);
					ShutdownApplication();
				}
			}
		}

		/// <summary>
		/// Takes the client id and maintenance service before deactivating the controller, then
		/// asks the machine to shut down with that id.
		/// </summary>
		private void ShutdownApplication()
		{
			var id = ClientId;
			var maintenance = Controller.MachineServices.MaintenanceService;
			Controller.Deactivate();
			maintenance.ShutdownSystem(id);

			// On the desktop the application services are stopped too; on Windows CE only the
			// machine shutdown is requested.
			if (!AppEnvironment.IsWindowsCE)
			{
				AppEnvironment.Services.StopAll();
			}
		}

		/// <summary>
		/// Prepares the shutdown of attached physically robot arm
		/// </summary>
		/// <param name="robotArmModel">Physically attached robot arm</param>
		/// <param name="task">Task which is executed before the switch off of the control unit</param>
		/// <param name="scheduler">Task scheduler</param>
		/// <returns>True if the task was started</returns>
		private bool ExecShutdownTaskAsync(IRobotArmModel robotArmModel, Task<IActivityResultData[]> task, TaskScheduler scheduler)
		{
			TerminalController terminalController = Controller;
			if (terminalController != null)
			{
				// This executor is the one whose session the termination continuation ends.
				ActivityTaskScheduler specifiedScheduler = GetAppropriateExecutor(robotArmModel);

				// Registered before the task starts, so whatever the outcome the arm's resources
				// are unlocked and the session is ended when the task terminates.
				task.ContinueWith(new Continuation<IActivityResultData[]>()
				{
					OnRefuse = (t) =>
					{
						return;
					},
					OnFail = (t) =>
					{
						return;
					},
					OnSucceed = (t) =>
					{
						return;
					},
					OnTerminate = (t) =>
					{
						terminalController.UnlockRoboterResources(new IRobotArmModel[] { robotArmModel });
						specifiedScheduler.EndSession();
						return;
					}
				}, scheduler);

				// The task starts only after the arm is acquired, inside a session labelled LH or
				// RH from IsLeftArm.
				if (AcquireResource(robotArmModel))
				{
					ActivityTaskScheduler appropriateScheduler = GetAppropriateExecutor(robotArmModel);
					appropriateScheduler.StartSession(string.Format("Shutting down {0}", robotArmModel.IsLeftArm ? "LH" : "RH"));
					task.Start(appropriateScheduler);
					return true;
				}
				else
				{
					// When the arm is busy the user is told and the method returns false without
					// starting the task.
					ScreenHelper.ShowInfoDialog(terminalController.TerminalShell, TerminalResources.DialogTitle_Warning,
					ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));
				}
			}
			return false;
		}

		/// <summary>
		/// Starts the change-syringe workflow. It reloads every arm, requires all arms to be
		/// calibrated and homed, and picks either a selector screen or a direct workflow depending
		/// on how many arms carry a syringe-type tool.
		/// </summary>
		private void ExecuteChangeSyringeAction()
		{
			TerminalController controller = Controller;
			if (controller != null)
			{
				if (controller.RobotResources.HasLeftRobotArm || controller.RobotResources.HasRightRobotArm)
				{
					// A deferred LINQ query: it is evaluated at Count() and First() below, after
					// the arms are reloaded, so it sees the refreshed tool state.
					IEnumerable<IRobotArmModel> activeRobotArms = controller.RobotArmModels.Where(robotArmModel =>
					{
						return ((robotArmModel != null) &&
								(robotArmModel.IsToolMounted) &&
								(robotArmModel.MountedTool.MachineObjectDescription.HasCapability("IToolFluid") ||
								 robotArmModel.MountedTool.MachineObjectDescription.HasCapability("IToolGas") ||
								 robotArmModel.MountedTool.MachineObjectDescription.HasCapability("IToolFiber")));
					});

					foreach (IRobotArmModel ram in controller.RobotArmModels)
					{
						// Reload and flag retrieval come before the calibrated and homed test so
						// the check does not use stale flags.
						ram.Reload();
						ram.RetrieveCalibrationAndHomingFlags();
					}

					if (controller.RobotArmModels.All(item => item.IsRobotArmCalibrated &&
														 item.IsRobotArmHomed))
					{
						try
						{
							// More than one arm with a fluid, gas or fiber tool lets the user
							// choose an arm, with the left arm selected by default. Otherwise the
							// workflow is bound to the single matching arm.
							if (activeRobotArms.Count() > 1)
							{
								// DualHead
								controller.ActivateNextScreen(new RobotResourcesSelectorView(),
									new RobotResourcesSelectorViewModel(new ChangeSyringeWorkflow(controller))
									{
										SelectorItems = new[] { controller.RobotResources.LeftRobotArm, controller.RobotResources.RightRobotArm },
										DefaultSelection = 0
									});
							}
							else
							{
								// SingleHead
								var ChangeSyringeWorkflow = new ChangeSyringeWorkflow(controller)
								{
									RobotArmModel = activeRobotArms.First()
								};

								controller.StartWorkflow(ChangeSyringeWorkflow);
							}
						}
						catch (PalException ex)
						{
							// PAL exceptions from starting the workflow are only logged; the user
							// sees no dialog.
							logger.ErrorException("Operation failed: ", ex);
						}
					}
					else
					{
						// Calibration is reported before homing: if any arm is uncalibrated the
						// calibration message is shown. Example: both arms calibrated but one not
						// homed gives the not-homed message.
						string dialogText = controller.RobotArmModels.All(item => item.IsRobotArmCalibrated) ?
							ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotHomed) :
							ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotCalibrated);
						ScreenHelper.ShowErrorDialog(controller.TerminalShell, controller.DefaultDialogTitle,
							dialogText);
						return;
					}
				}
				else
				{
					// Shown when the robot resources report neither a left nor a right arm.
					ScreenHelper.ShowErrorDialog(controller.TerminalShell, controller.DefaultDialogTitle,
							ModelTranslations.FormatMessage(MessagesKeys.MessageNoRobotArm));
				}
			}
		}

		/// <summary>
		/// Runs the machine plausibility checks in a task after waiting delay milliseconds, then
		/// refreshes the service-issue count on the GUI scheduler, but only if the screen's token
		/// was not cancelled in the meantime.
		/// </summary>
		private void ExecutePlausibilityChecksAsync(int delay)
		{
			TerminalController terminalController = Controller;
			if (terminalController != null)
			{
				// Skipped while the machine is busy, while the controller is initializing, or
				// while an earlier run is still in progress; in that case only the count is
				// refreshed.
				if (terminalController.MachineState.IsMachineIdleOrWaiting && !terminalController.IsInitializing && !isUpdatePendingMessagesRunning)
				{
					TaskScheduler guiThreadScheduler = TaskScheduler.FromCurrentSynchronizationContext();
					Task task = new Task(() =>
					{
						logger.Debug("ExecutePlausibilityChecks() called.");

						try
						{
							isUpdatePendingMessagesRunning = true;
							// Sleeping inside the task keeps the delay off the caller's thread.
							Thread.Sleep(delay);
							terminalController.MachineServices.ExecutionService.ExecutePlausibilityChecks();
						}
						catch (CommunicationException ex)
						{
							// A communication error is caught and turned into cancellation, so the
							// task still succeeds but OnSucceed skips the refresh.
							CancellationToken.Source.Cancel ();
							logger.ErrorException("Error while executing plausibility checks.", ex);
						}
					});

					task.ContinueWith(new Continuation()
					{
						OnFail = (Task t) =>
						{
							logger.ErrorException("ExecutePlausibilityChecks() failed during activation of main screen ", t.Exception);
						},
						OnSucceed = (Task t) =>
						{
							// Deactivation or a communication error cancels the token, and then
							// the service-issue count is not refreshed.
							if (!CancellationToken.IsCancellationRequested)
							{
								logger.Debug("Update of Pending Messages and Service Issues.");
								terminalController.UpdateNumberOfServiceIssues();
							}
							else
							{
								logger.Debug("Cancellation was requested");
							}

						},
						OnTerminate = (Task t) =>
						{
							// The guard is cleared after every outcome, so a failed run does not
							// block later ones.
							isUpdatePendingMessagesRunning = false;
						}
					}, guiThreadScheduler); // Task should run in the GUI thread because of possible DialogManager activities inside
					task.Start();
				}
				else
				{
					logger.Debug("Update of Pending Messages is still running or maschine was not idle.");
					terminalController.UpdateNumberOfServiceIssues();
				}
			}
		}

		/// <summary>
		/// Asks the execution service to reset everything for this client on the default scheduler,
		/// off the GUI thread; a refusal or failure shows the reset-failed message through
		/// GUI-scheduled continuations.
		/// </summary>
		private void ExecuteResetPALAction()
		{
			TerminalController controller = Controller;
			if (controller != null)
			{
				TaskScheduler guiThreadScheduler = TaskScheduler.FromCurrentSynchronizationContext();
				Task Resettask = new Task(() =>
				{
					controller.MachineServices.ExecutionService.ResetAll(ClientId);
				});
				Resettask.ContinueWith(new Continuation()
				{
					OnRefuse = (t) =>
					{
						ScreenHelper.ShowInfoDialog(controller.TerminalShell, TerminalResources.DialogTitle_Error, ModelTranslations.FormatMessage(MessagesKeys.MessageResetFailed));
					},
					OnFail = (t) =>
					{
						ScreenHelper.ShowErrorDialog(controller.TerminalShell, TerminalResources.DialogTitle_Error, ModelTranslations.FormatMessage(MessagesKeys.MessageResetFailed));
					},
					OnSucceed = (t) =>
					{
					},
					OnTerminate = (t) =>
					{
					}
				}, guiThreadScheduler);
				Resettask.Start(TaskScheduler.Default);
			}
		}

		private void ExecuteExitAction()
		{
			TerminalController controller = Controller;
			if (controller != null)
			{
				const string caption = "Exit PALplus";
				const string text = "Exit the PAL3 application process?";

				// Compares the Action member of the results, not the results themselves.
				if (ScreenHelper.ShowConfirmationDialog(controller.TerminalShell, caption, text, false).Action == MessageAction.Yes.Action)
				{
					logger.Info("User requested application process to be terminated");
					try
					{
						// The finally block makes the termination request and service stop happen
						// even if deactivating the updater throws.
						this.moduleUpdater.Deactivate();
					}
					finally
					{
						AppEnvironment.RequestedTermination = TerminateState.SoftTermination; //need to unregister datalogger BEFORE stoping!
						AppEnvironment.Services.StopAll();
					}
				}
			}
		}

		private void ExecuteChangeLocaleAction()
		{
			TerminalController controller = Controller;
			if (controller != null)
			{
				controller.ActivateNextScreen(new SetRegionalSettingsScreenView(), new SetRegionalSettingsScreenModel());
			}
		}

		/// <summary>
		/// Runs synchronously on the calling thread, unlike the delayed check done when the screen
		/// is shown, and ignores the idle and cancellation guards there.
		/// </summary>
		private void ExecuteCheckConfiguration()
		{
			TerminalController controller = Controller;
			if (controller != null)
			{
				controller.MachineServices.ExecutionService.ExecutePlausibilityChecks();
				controller.UpdateNumberOfServiceIssues();
			}
		}

		private void ExecuteAllowFwDownload()
		{
			TerminalController controller = Controller;
			if (controller != null)
			{
				IMachineMaintenanceService maintenance = controller.MachineServices.MaintenanceService;
				// System settings are read on the calling thread before the task starts; the task
				// only captures the result.
				SystemSettings systemSettings = maintenance.GetSystemSettings();
				string dialogText = string.Empty;

				TaskScheduler guiThreadScheduler = TaskScheduler.FromCurrentSynchronizationContext();
				Task task = new Task(() =>
				{
					int numOfUnitsAllowedForDownload;
					// The out value is the number of units cleared for download and goes into the
					// dialog text.
					maintenance.AllowFwWebDownload(out numOfUnitsAllowedForDownload);

					// Missing settings give a placeholder; otherwise the four IPv4 address bytes
					// are formatted into a web URL for the dialog.
					byte[] ipAddressBytes = systemSettings == null ?
						null : systemSettings.Network.IPAddress.GetAddressBytes();
					string ipAddress = ipAddressBytes == null ? "-.-.-.-" :
						string.Format("http://{0}.{1}.{2}.{3}", ipAddressBytes[0], ipAddressBytes[1], ipAddressBytes[2], ipAddressBytes[3]);

					// Written by the task and read by the GUI continuation through the captured
					// dialogText variable, which is why it is declared outside the lambda.
					dialogText = string.Format(TerminalResources.DialogText_ReadyToDownloadFW, numOfUnitsAllowedForDownload, ipAddress);
				});

				// Only success is handled; on failure or refusal no dialog is shown.
				task.ContinueWith(new Continuation()
				{
					OnSucceed = (t) =>
					{
						ScreenHelper.ShowInfoDialog(controller.TerminalShell, TerminalResources.DialogTitle_AllowFwDownload, dialogText);
					}
				}, guiThreadScheduler);

				task.Start();
			}
		}

		private void SetTaskProgessInfo(string statusMessage)
		{
			TaskProgressInfo = statusMessage;
		}

		/// <summary>
		/// Exposes the updater's module data; the view reads it after a ModuleList notification.
		/// </summary>
		internal IEnumerable<ModuleUpdater.ModuleData> ModuleList
		{
			get
			{
				return this.moduleUpdater.Modules;
			}
		}

		/// <inheritdoc />
		public override string StatusText
		{
			get { return statusText; }
		}

		/// <inheritdoc />
		public override void HandleBackButtonPressed()
		{
			// no action; back button is no solution for the main screen
		}

		/// <inheritdoc />
		public override void HandleHomeButtonPressed()
		{
			// no action; back button is no solution for the main screen
		}

		private bool HasRequiredAccessLevel(AccessLevels requiredRole)
		{
			var controller = Controller;
			// Roles are bit flags: access is granted when the user's role shares at least one bit
			// with the required level.
			return (controller != null) && ((controller.UserRole & requiredRole) > 0);
		}

		private bool ToolWithSyringeMounted()
		{
			TerminalController terminalController = Controller;
			if (terminalController != null)
			{
				// True when any arm has a mounted tool with the IToolFluid, IToolGas or IToolFiber
				// capability, the same test ExecuteChangeSyringeAction uses to choose arms.
				return terminalController.RobotArmModels.Where(robotArmModel =>
				{
					return ((robotArmModel != null) &&
							(robotArmModel.IsToolMounted) &&
							(robotArmModel.MountedTool.MachineObjectDescription.HasCapability("IToolFluid") ||
							 robotArmModel.MountedTool.MachineObjectDescription.HasCapability("IToolGas") ||
							 robotArmModel.MountedTool.MachineObjectDescription.HasCapability("IToolFiber")));
				}).Any();
			}

			return false;
		}

		/// <summary>
		/// Static, so the result of the probe is shared by every instance for the life of the
		/// process.
		/// </summary>
		private static bool? isFwDownloadAvailable;
		private bool IsFwDownloadAvailable
		{
			get
			{
				try
				{
					// only the first check likely succeeds, so this is just done once
					if (isFwDownloadAvailable.HasValue)
					{
						return isFwDownloadAvailable.Value;
					}

					var terminalController = Controller;
					if (terminalController != null)
					{
						// Availability is probed by calling DisallowFwWebDownload: if it returns
						// normally the function is taken as available, and any exception marks it
						// unavailable.
						terminalController.MachineServices.MaintenanceService.DisallowFwWebDownload();
						isFwDownloadAvailable = true;
					}
				}
				catch (Exception ex)
				{
					isFwDownloadAvailable = false;
					logger.Info(ex.Message); // EngProxy throws an exception if the function is not offered; just catch it
				}

				if (isFwDownloadAvailable.HasValue)
				{
					return isFwDownloadAvailable.Value;
				}

				// Reached only when there was no controller, so nothing is cached and the probe is
				// tried again on the next read.
				return false;
			}
		}
	}
}
