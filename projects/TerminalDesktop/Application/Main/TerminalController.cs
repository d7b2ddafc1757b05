/*
 * Connects a local terminal UI to a set of machine services. Assigning MachineServices subscribes
 * to control, status, sample-execution and data-service events, then builds the client id, the
 * Locking helper, the robot-arm models and the per-arm activity executors. Incoming events are
 * usually passed to the UI thread through TerminalShell.RunInUIThread and forwarded to whichever
 * CurrentScreen implements the matching observer interface. The access level follows a USB storage
 * device and a user-inactivity timeout, and immediate system messages are shown one at a time as
 * dialogs. MachineServices must be assigned before Show, Activate, the locking methods or the run
 * methods, because they use fields that binding creates.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.Messaging;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.Scheduler.Implementation;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Remote;
using Telbezo.Palplus.PalPlusApi.Task;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.LocalTerminal.UIFramework.ExtensionFramework;
using Telbezo.Palplus.LocalTerminal.Application.Main.JobExecution;
using NLog;
using Telbezo.Palplus.Resources;
using ModelTranslations = Telbezo.Palplus.Base.ModelTranslations;
using CancellationToken = Telbezo.Palplus.PalPlusApi.Task.CancellationToken;
using CancellationTokenSource = Telbezo.Palplus.PalPlusApi.Task.CancellationTokenSource;


namespace Telbezo.Palplus.LocalTerminal.Application.Main
{
    /// <summary>
    /// Handles the user input, and it's the observer of 'MachineServices'
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "docs.")]
    public sealed class TerminalController : ControllerBase
    {
        #region Fields

        private static readonly Logger logger = LogManager.GetLogger(typeof(TerminalController).FullName);
        /// <summary>
        /// Used only as an identity key for ShowMessageDialog and CloseDialog, so UpdateAccessLevel
        /// can close the remove-USB dialog that ResetAccessLevel opened.
        /// </summary>
        private static readonly object usbRemoveMessageDialog = new object();
        /// <summary>
        /// Identity key of the system-message dialog; HandleSystemAlarmChanged passes it to
        /// CloseDialog when the shown message no longer needs it or is outranked.
        /// </summary>
        private static readonly object systemMessageDialog = new object();

        private readonly LocalTerminalExtensionRegistry extensionRegistry = new LocalTerminalExtensionRegistry();
        /// <summary>
        /// Holds the ids returned by AddDataLoggingSubscription, but only those of 0 or more;
        /// RemoveDataLoggingSubscriptions empties the list.
        /// </summary>
        private readonly List<int> subscriptions = new List<int>();
        /// <summary>
        /// Guards only machineState; the MachineState property takes this lock both to read and to
        /// write.
        /// </summary>
        private readonly object syncObject = new object();
        private readonly SystemMessages systemMessages;

        /// <summary>
        /// Written only through the CurrentIndicatorState setter, which also picks the status icon
        /// and its on-time.
        /// </summary>
        private volatile IndicatorState currentIndicatorState;
        /// <summary>
        /// Set by Activate and cleared by Deactivate, so a second Deactivate with no Activate in
        /// between does nothing.
        /// </summary>
        private volatile bool active;

        private PalMachineServices machineServices;
        /// <summary>
        /// Set only while the loop in HandleSystemAlarmChanged is showing a dialog for it, and
        /// cleared in that loop's finally block.
        /// </summary>
        private ISystemMessage pendingSystemMessage;

        private IScreenModel homeScreenModel;
        private IScreenView homeScreenView;

        /// <summary>
        /// True once a USB device has raised the access level; removing the device in
        /// UpdateAccessLevel clears it, and so does the timeout in ResetAccessLevel.
        /// </summary>
        private bool isAccessLevelSetByUsbDevice;
        private bool collisionAvoidanceOverruled;
        /// <summary>
        /// Starts true. When set false, HandleSystemAlarmChanged stops refreshing messages and
        /// opening dialogs but still forwards the event to the current screen.
        /// </summary>
        private bool isProcessingSystemAlarms = true;
        private StatusMessage currentStatusMessage;
        private StatusMessage currentErrorMessage;
        /// <summary>
        /// Copied from ControlService.ClientId on each binding and used for locking, access-mode
        /// changes and data-logging subscriptions.
        /// </summary>
        private Guid clientId;

        private readonly ImageLocator imageLocator;

        /// <summary>
        /// Created in UpdateMachineServiceBinding and used by every lock and unlock method and by
        /// the nested executor, so it is null until MachineServices has been set.
        /// </summary>
        private Locking locking;
        private bool disposed;
        private bool storageDevicePresent;
        
        private readonly CancellationTokenSource cancellationTokenSource;
        /// <summary>
        /// Set by ShowErrorMessage and reset by ClearErrorMessage; while it is true, the
        /// clean-message timer leaves the screen's status text alone.
        /// </summary>
        private bool isErrorMessageActive;
        private readonly IHardwareAccessService hardwareAccessService;
        /// <summary>
        /// Activate creates it idle, ShowStatusMessage arms it as a one-shot, and Deactivate
        /// disposes it and sets it to null.
        /// </summary>
        private System.Threading.Timer cleanMessageTimer;
        private readonly UserActivityTimer userActivityTimer;
        private readonly TimerCallback cleanMessageTimerCallback;

        /// <summary>
        /// Holds two slots on a dual-head robot (0 left, 1 right) and one slot otherwise; a slot
        /// stays null when that arm is absent.
        /// </summary>
        private IRobotArmModel[] robotArms;
        private ParkStationModel parkStationModel;
        /// <summary>
        /// Rebuilt on each binding and keyed by the arm's MachineObjectReference; RunUserActivity
        /// and RunActivities look executors up here.
        /// </summary>
        private IDictionary<MachineObjectReference, TerminalActivityExecutor> terminalActivityExecutors;
        /// <summary>
        /// Created lazily by GetAppropriateExecutor for work with no robot arm; it uses
        /// RobotResources.None.
        /// </summary>
        private ActivityTaskScheduler headlessExecutor;
        /// <summary>
        /// Per-arm schedulers created on demand by GetAppropriateExecutor, separate from the
        /// schedulers held inside the terminal executors.
        /// </summary>
        private IDictionary<MachineObjectReference, ActivityTaskScheduler> activityExecutors;
        private StateDescription machineState;
        #endregion Fields

        #region Ctor
        /// <summary>
        /// Initializes a new instance of the <see cref="TerminalController"/> class.
        /// </summary>
        /// <param name="terminalShell">The shell.</param>
        /// <param name="splashScreen">The splash screen.</param>
        public TerminalController(ITerminalShell terminalShell, ISplashScreen splashScreen)
            : base(terminalShell, splashScreen)
        {
            // UserTimeout and ResetAccessLevel are handed to the timer, and ResetAccessLevel has
            // the handler shape the timer calls back with. The shell, TerminalHelper and this
            // controller all share this one timer instance.
            userActivityTimer = new UserActivityTimer(UserTimeout, ResetAccessLevel);
            TerminalShell.ActivityTimer = userActivityTimer;
            TerminalHelper.UserActivityTimer = userActivityTimer;

            // Must come before the icon lookups below, which read the ImageLocator property that
            // returns this field.
            imageLocator = new ImageLocator(this);

            systemMessages = new SystemMessages(this);
            cancellationTokenSource = new CancellationTokenSource();

            // Kept in a field because Activate builds each new clean-message timer from this
            // delegate.
            cleanMessageTimerCallback += OnCleanStatusMessge;
            YellowStatusIcon = ImageLocator.GetImageByName("StatusIconYellow");
            GreenStatusIcon = ImageLocator.GetImageByName("StatusIconGreen");
            BlueStatusIcon = ImageLocator.GetImageByName("StatusIconBlue");
            IsDebugVersion = TerminalSettings.Instance.ScreenConfiguration.EnableDebuging;

            // Created last, after every other field this constructor sets.
            JobExecutor = new Main.JobExecution.JobExecutor(this);
        }
        #endregion Ctor

        #region Public methods

        /// <summary>
        /// Both names must be non-empty; the ArgumentException carries only the parameter name as
        /// its message. The call then goes straight to MachineServices.ScriptStorageService, so a
        /// service must already be bound.
        /// </summary>
        internal void CreateNewMethod(String scriptName, String methodName)
        {
            if (string.IsNullOrEmpty(scriptName))
            {
                throw new System.ArgumentException("scriptName");
            }

            if (string.IsNullOrEmpty(methodName))
            {
                throw new System.ArgumentException("methodName");
            }

            MachineServices.ScriptStorageService.CreateMethod(scriptName, methodName);
        }

        internal void CreateNewJob(String methodName, String jobName)
        {

        }

        #endregion Public methods

        #region IDisposable Members

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The finally block calls base.Dispose even if releasing one of the resources below
            // throws.
            if (!this.disposed)
            {
                try
                {
                    if (disposing)
                    {
                        #region Dispose Managed Resources

                        // Detaches the controller from the current screen before the home screen
                        // model, the events and the timers are released.
                        if (CurrentScreen != null)
                        {
                            CurrentScreen.Controller = null;
                        }

                        if (homeScreenModel != null)
                        {
                            homeScreenModel.Dispose();
                        }

                        // Guarded because machineServices stays null when no service was ever
                        // assigned.
                        if (machineServices != null && machineServices.ControlService != null)
                        {
                            machineServices.ControlService.OperationModeChanged -= HandleOperationModeChanged;
                            machineServices.ControlService.SystemAlarmsChanged -= HandleSystemAlarmChanged;
                        }

                        if (extensionRegistry != null)
                        {
                            extensionRegistry.Dispose();
                        }

                        if (cleanMessageTimer != null)
                        {
                            cleanMessageTimer.Dispose();
                        }
                        
                        if (this.userActivityTimer != null)
                        {
                            this.userActivityTimer.Dispose();
                        }
                        
                        // Indicate that this object has already been disposed.
                        this.disposed = true;
                    }

                    #endregion Dispose Managed Resources
                }
                finally
                {
                    // Call base class implementation.
                    base.Dispose(disposing);
                }
            }
        }
        #endregion IDisposable Members

        #region Public properties

        internal JobExecutor JobExecutor { get; private set; }
        /// <summary>
        /// Gets a value indicating whether this terminal is bound.
        /// </summary>
        /// <value>
        ///     <c>true</c> if this instance is bound; otherwise, <c>false</c>.
        /// </value>
        public bool IsBound { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether the collision avoidance is overruled.
        /// </summary>
        /// <value><c>true</c> if overruled, otherwise <c>false</c>.</value>
        public bool CollisionAvoidanceOverruled
        {
            get
            {
                return collisionAvoidanceOverruled;
            }

            set
            {
                // Assigning the current value again does nothing.
                if (value != collisionAvoidanceOverruled)
                {
                    // Only a dual-head robot calls the control service; on a single-arm robot just
                    // the flag changes.
                    if (RobotResources.IsDualHeadRobot)
                    {
                        // A busy per-arm scheduler from GetAppropriateExecutor blocks the change
                        // with PalInvalidOperationException, and the flag keeps its old value.
                        if (activityExecutors.Values.Any(item => item.IsBusy))
                        {
                            throw new PalInvalidOperationException("Overruling collision avoidance is not allowed while an activity is running!");
                        }

                        // True disables collision avoidance and false enables it. Both calls log
                        // and swallow PalException, so the flag below is stored even when the
                        // service call failed.
                        if (value)
                        {
                            DisableCollisionAvoidance();
                        }
                        else
                        {
                            EnableCollisionAvoidance();
                        }
                    }

                    collisionAvoidanceOverruled = value;
                }
            }
        }

        /// <summary>
        /// Gets the latest status message received from Machine Services.
        /// </summary>
        /// <value>The latest status, which may be <c>null</c>.</value>
        public StatusMessage CurrentStatusMessage
        {
            get
            {
                return currentStatusMessage;
            }
        }

        /// <summary>
        /// Gets the latest error message received from Machine Services.
        /// </summary>
        /// <value>The latest error, which may be <c>null</c>.</value>
        public StatusMessage CurrentErrorMessage
        {
            get
            {
                return currentErrorMessage;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the storage device is present.
        /// </summary>
        /// <value><c>true</c> if on device is present; otherwise, <c>false</c>.</value>
        public bool StorageDevicePresent
        {
            get
            {
                return storageDevicePresent;
            }
        }

        /// <summary>
        /// Gets the <see cref="IRobotArmModel"/> by type.
        /// </summary>
        /// <value>The robot model.</value>
        public IRobotArmModel DefaultRobotArmModel
        {
            get
            {
                // Returns slot 0, which stays null on a dual-head robot with no left arm;
                // DefaultDialogTitle then returns an empty string. Before the first binding
                // robotArms is null and FirstOrDefault throws ArgumentNullException.
                return robotArms.FirstOrDefault();
            }
        }

        /// <summary>
        /// Gets the IRobotArmModel of each robot arm available in the system.
        /// </summary>
        public IEnumerable<IRobotArmModel> RobotArmModels
        {
            get
            {
                // Returns the array itself, including any null slot for an absent arm.
                return robotArms;
            }
        }

        /// <summary>
        /// Gets the <see cref="ParkStationModel"/> of the system
        /// </summary>
        public ParkStationModel ParkStationModel
        {
            get
            {
                // Created on first use against the current DataService.
                // UpdateMachineServiceBinding resets the field, so the next read after a rebinding
                // uses the new service.
                if (parkStationModel == null)
                {
                    parkStationModel = new ParkStationModel(MachineServices.DataService);
                }

                return parkStationModel;
            }
        }

        /// <summary>
        /// Retrieves the <see cref="ActivityTaskScheduler"/>.
        /// </summary>
        /// <param name="robotArmModel"></param>
        /// <returns></returns>
        public ActivityTaskScheduler GetAppropriateExecutor(IRobotArmModel robotArmModel)
        {
            // Returns null when the controller is not bound.
            if (IsBound == true)
            {
                // Every call with a null arm shares the one headless scheduler.
                if (robotArmModel == null)
                {
                    if (headlessExecutor == null)
                    {
                        headlessExecutor = new ActivityTaskScheduler(machineServices, Telbezo.Palplus.Base.RobotResources.None);
                    }

                    return headlessExecutor;
                }

                // Schedulers are cached by the arm's reference, so repeated calls for one arm
                // return the same instance; the arm side comes from IsLeftArm.
                if (activityExecutors.ContainsKey(robotArmModel.GetRobotArm().GetReference()) == false)
                {
                    var targetRobotArm = robotArmModel.IsLeftArm ? Telbezo.Palplus.Base.RobotResources.Left : Telbezo.Palplus.Base.RobotResources.Right;
                    activityExecutors.Add(robotArmModel.GetRobotArm().GetReference(), new ActivityTaskScheduler(machineServices, targetRobotArm));
                }

                return activityExecutors[robotArmModel.GetRobotArm().GetReference()];
            }

            return null;
        }

        /// <summary>
        /// Gets the state description.
        /// </summary>
        public StateDescription MachineState
        {
            get
            {
                lock (this.syncObject)
                {
                    return this.machineState;
                }
            }

            private set
            {
                bool lStateChanged;
                
                lock (this.syncObject)
                {
                    logger.Debug(
                        this.machineState == null
                            ? string.Format("Initializing machine-state to {0}", value)
                            : string.Format("Machine-state changed from {0} to {1}.", this.machineState, value));
                    
                    // The comparison uses the != operator under the lock; the UI refresh below
                    // runs only when the state differs.
                    lStateChanged = this.machineState != value;
                    
                    this.machineState = value;
                }
                
                // Runs outside the lock, so the UI dispatch happens after syncObject is released.
                if (lStateChanged)
                {
                    this.UpdateUserInterface(value);
                }
            }
        }

        /// <summary>
        /// Gets the cancellation token.
        /// </summary>
        /// <value>The cancellation token.</value>
        public CancellationToken CancellationToken
        {
            get
            {
                return cancellationTokenSource.Token;
            }
        }

        /// <summary>
        /// Gets the name of the Instrument.
        /// </summary>
        /// <value>The name of the Instrument.</value>
        public override string SystemName
        {
            get
            {
                // This placeholder is returned whenever the data service throws a PalException.
                var systemName = "???";

                try
                {
                    systemName = this.MachineServices.DataService.GetSystemInformation().Name;
                }
                catch (PalException ex)
                {
                    logger.ErrorException("Error while getting system name: ", ex);
                }

                return systemName;
            }
        }

        #endregion Public properties


        #region Global control methods

        /// <summary>
        /// Sets the home screen.
        /// </summary>
        /// <param name="screenView">The screen view.</param>
        /// <param name="screenModel">The screen model.</param>
        public void SetHomeScreen(IScreenView screenView, IScreenModel screenModel)
        {
            if (screenView == null)
            {
                throw new ArgumentNullException("screenView");
            }

            if (screenModel == null)
            {
                throw new ArgumentNullException("screenModel");
            }

            homeScreenView = screenView;
            homeScreenModel = screenModel;
            // HandleUserRoleChanged is attached on every call, so calling this twice attaches it
            // twice.
            UserRoleChanged += HandleUserRoleChanged;
        }

        /// <summary>
        /// Activates this home screen model.
        /// </summary>
        public void ActivateHomeScreen()
        {
            // Does nothing until SetHomeScreen has supplied both the view and the model.
            if (homeScreenView != null && homeScreenModel != null)
            {
                // A running workflow is aborted before the home screen replaces it.
                if (CurrentWorkflow != null)
                {
                    AbortWorkflow();
                }

                ActivateScreen(homeScreenView, homeScreenModel, null);
            }
        }

        /// <summary>
        /// Activates a screen according to the state description.
        /// </summary>
        /// <param name="navigation"> Navigate Screen</param>
        /// <param name="result">The operation result.</param>
        public void ActivateScreen(NavigateScreen navigation, IScreenResult result)
        {
            // Only HomeScreen and PreviousScreen navigate; any other value is ignored.
            switch (navigation)
            {
                case NavigateScreen.HomeScreen:
                    ActivateHomeScreen();
                    break;
                
                case NavigateScreen.PreviousScreen:
                    // A null result selects the overload that takes no result.
                    if(result == null)
                        ActivatePreviousScreen();
                    else
                        ActivatePreviousScreen(result);
                    break;

                default:
                    break;
            }

        }

        /// <summary>
        /// Shows this instance.
        /// </summary>
        public void Show()
        {
            // Refreshes the access level and USB state before the machine state and the home
            // screen.
            this.UpdateAccessLevel();

            try
            {
                logger.Trace("GetStateDescription() in TerminalController.");
                // Assigning MachineState triggers the indicator, screen and menu updates. If the
                // control service throws PalException, the previous state stays and only an info
                // line is logged.
                this.MachineState = this.machineServices.ControlService.GetStateDescription();
            }
            catch (PalException ex)
            {
                logger.Info("Couldn't get StateDescription in TerminalController.Show. Exception: " + ex.Message);
            }

            ActivateHomeScreen();        


            // Cleared only after the home screen has been activated.
            IsInitializing = false;
        }

        /// <summary>
        /// Activates this instance.
        /// </summary>
        public override void Activate()
        {
            if (cleanMessageTimer == null)
            {
                // An infinite due time and period leave the timer idle until ShowStatusMessage
                // arms it.
                cleanMessageTimer = new System.Threading.Timer(cleanMessageTimerCallback, null, Timeout.Infinite, Timeout.Infinite);
            }

            // Needs a bound service, because terminalActivityExecutors is created by
            // UpdateMachineServiceBinding.
            foreach (var terminalActivityExecutor in terminalActivityExecutors.Values)
            {
                terminalActivityExecutor.Enabled = true;
            }

            active = true;
        }

        /// <summary>
        /// Deactivates this terminal.
        /// </summary>
        public override void Deactivate()
        {
            if (active)
            {
                active = false;

                foreach (var terminalActivityExecutor in terminalActivityExecutors.Values)
                {
                    // Running tasks are aborted and the executors are disabled; Activate
                    // re-enables them.
                    terminalActivityExecutor.AbortTasks();
                    terminalActivityExecutor.Enabled = false;
                }

                // Tasks started by the current screen are aborted too, when that screen is an
                // ApplicationScreenModelBase.
                var screenModel = CurrentScreen as ApplicationScreenModelBase;
                if (screenModel != null)
                {
                    screenModel.AbortTasks();
                }

                if (userActivityTimer != null)
                {
                    userActivityTimer.Stop();
                }

                if (cleanMessageTimer != null)
                {
                    // The timer is disposed and set to null. Activate creates a new one; status
                    // messages arriving before that are shown without a scheduled clear.
                    cleanMessageTimer.Dispose();
                    cleanMessageTimer = null;
                }

                // Data-logging subscriptions are removed before base.Deactivate runs.
                this.RemoveDataLoggingSubscriptions();

                base.Deactivate();
            }
        }

        /// <summary>
        /// Aborts the executors for this terminal.
        /// </summary>
        public void AbortExecutors()
        {
            // Aborts only the per-arm schedulers from GetAppropriateExecutor; the headless
            // scheduler and the terminal executors are not touched.
            foreach (var worker in activityExecutors.Values)
            {
                worker.Abort();
            }
        }

        /// <summary>
        /// Gets the client ID.
        /// </summary>
        public Guid ClientId
        {
            get
            {
                return clientId;
            }
        }

        /// <summary>
        /// Gets or sets the machine service reference.
        /// </summary>
        public PalMachineServices MachineServices
        {
            get
            {
                return machineServices;
            }

            set
            {
                // Assigning the same instance again does nothing.
                if (machineServices != value)
                {
                    // BindMachineService unhooks the old instance and assigns the field, so the
                    // binding below already sees the new service.
                    this.BindMachineService(machineServices, value);

                    // Update bindings if already initialized (i.e., Menu is displayed)
                    if (machineServices != null)
                    {
                        UpdateMachineServiceBinding();
                    }

                    // Runs after every change, including a change to null, so the messages and the
                    // tray icon are refreshed either way.
                    systemMessages.Update();
                    UpdateMessageIcon();
                }
            }
        }

        /// <summary>
        /// Shows an error message.
        /// </summary>
        /// <param name="errorCode">The error code.</param>
        /// <param name="message">The error message.</param>
        public void ShowErrorMessage(int errorCode, StatusMessage message)
        {
            // The message is stored even when it is null or no task-observing screen is shown;
            // only the display and the active flag depend on the screen.
            currentErrorMessage = message;

            if (message != null)
            {
                var screen = this.CurrentScreen as ITaskObservingScreen;

                if (screen != null)
                {
                    // Formatted from TerminalResources.ErrorMessage_Layout with the code and the
                    // localized text; HandleConnectionFailed, for example, passes code 9000.
                    var errorMessage = string.Format(
                        TerminalResources.ErrorMessage_Layout,
                        errorCode,
                        message.GetLocalizedMessage());

                    // Passed to the UI thread because callers include handlers of service events.
                    TerminalShell.RunInUIThread(() => screen.OnErrorMessageChanged(errorMessage));

                    isErrorMessageActive = true;
                }
            }
        }

        /// <summary>
        /// Clears the error message.
        /// </summary>
        public override void ClearErrorMessage()
        {
            var screen = this.CurrentScreen as ITaskObservingScreen;

            if (screen != null)
            {
                // Pushes an empty text only when this controller set an error; the flag is reset
                // in every case.
                if (isErrorMessageActive)
                {
                    TerminalShell.RunInUIThread(() => screen.OnErrorMessageChanged(String.Empty));
                }
            }

            isErrorMessageActive = false;
        }

        /// <summary>
        /// Runs a single <see cref="IActivityData" /> for a single Robot Arm.
        /// </summary>
        /// <param name="robotArmReference">The reference of the <see cref="MachineObjectReference"/> that will perform the activity.</param>
        /// <param name="activity">The <see cref="IActivityData"/> that specifies the job.</param>
        /// <param name="errorBehaviour">Indicates which error behaviour is to be used while running the activity.</param>
        /// <returns><c>true</c> if the execution started, otherwise (<i>for example</i>) if the RobotArm was marked busy <c>false</c>.</returns>
        internal bool RunUserActivity(MachineObjectReference robotArmReference, IActivityData activity, RuntimeErrorBehaviour errorBehaviour)
        {
            // Returns false when the controller is unbound or the arm has no terminal executor.
            if (IsBound)
            {
                if (robotArmReference == null)
                {
                    // A null arm runs on a new executor with RobotResources.None, created just for
                    // this call.
                    return new TerminalActivityExecutor(this, null).Run(new[] { activity }, errorBehaviour);
                }
                else if (terminalActivityExecutors.ContainsKey(robotArmReference))
                {
                    // Fills the parameter only when the activity declares it and it is still
                    // unset, so an arm chosen explicitly is kept.
                    if (activity.DescriptionContainer.HasParameter("robotArm") && activity.IsSet("robotArm") == false)
                    {
                        // Dynamically set the RobotArmReference
                        activity.SetValue("robotArm", robotArmReference);
                    }

                    // Returns false when the arm's lock cannot be taken. Otherwise the activity
                    // starts asynchronously and true means it started, not that it finished.
                    return terminalActivityExecutors[robotArmReference].Run(new[] { activity }, errorBehaviour);
                }
            }
            return false;
        }

        /// <summary>
        /// Runs the specified activities one after another. Throws an exception if one activity fails and does not execute the subsequent.
        /// </summary>
        /// <param name="robotArmReference">The reference of the <see cref="MachineObjectReference"/> that will perform the activity.</param>
        /// <param name="errorBehaviour">Indicates which error behaviour is to be used while running the activity.</param>
        /// <param name="activities">The activities.</param>
        /// <returns><c>true</c> if execution was successful. Otherwise (for example) <c>false</c> if the Robot Arm was busy.</returns>
        [Obsolete("At least in the context of the platform-project; used by desktop-project.")]
        public bool RunActivities(MachineObjectReference robotArmReference, RuntimeErrorBehaviour errorBehaviour, params IActivityData[] activities)
        {
            // Short-circuits, so an unbound controller or an unknown arm gives false without
            // touching any executor. A null reference makes ContainsKey throw
            // ArgumentNullException.
            return IsBound && terminalActivityExecutors.ContainsKey(robotArmReference) && terminalActivityExecutors[robotArmReference].Run(activities, errorBehaviour);
        }
        #endregion Global control methods

        #region UserInterface methods + properties

        /// <summary>
        /// Gets the image locator.
        /// </summary>
        /// <value>The image locator.</value>
        public ITerminalImageLocator ImageLocator
        {
            get
            {
                return imageLocator;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Instrument Controller is initializing.
        /// </summary>
        /// <value><c>true</c> if the Instrument Controller is initializing; otherwise, <c>false</c>.</value>
        public bool IsInitializing { get; set; }
        
        #endregion UserInterface methods

        #region Locking methods

        /// <summary>
        /// Locks the complete maintenance.
        /// </summary>
        /// <returns><c>true</c> if everything succeeded; otherwise, <c>false</c>.</returns>
        public bool LockMaintenanceResource()
        {
            // This method and the next two delegate to locking, which stays null until
            // MachineServices has been bound.
            return locking.LockMaintenanceResource();
        }

        /// <summary>
        /// Checks if maintenance is allowed to use.
        /// </summary>
        /// <returns><c>true</c> if everything succeeded; otherwise, <c>false</c>.</returns>
        public bool CheckMaintenanceAccess()
        {
            return locking.CheckMaintenanceAccess();
        }

        /// <summary>
        /// Unlocks the complete maintenance.
        /// </summary>
        /// <returns><c>true</c> if everything succeeded; otherwise, <c>false</c>.</returns>
        public bool UnlockMaintenanceResource()
        {
            return locking.UnlockMaintenanceResource();
        }

        /// <summary>
        /// Tries to aquire maintenance mode.
        /// </summary>
        /// <returns><c>true</c> if it is possible to activate maintenance mode otherwise <c>false</c></returns>
        public bool TryAcquireMaintenanceMode()
        {
            // We need robot resources to be really able to enter maintenance mode!
            return locking.LockRoboterResource(Telbezo.Palplus.Base.RobotResources.Hardware);
        }

        /// <summary>
        /// Starts the maintenance mode.
        /// This method should be called in all maintenance screens.
        /// </summary>
        /// <returns><c>true</c> if everything succeeded; otherwise, <c>false</c>.</returns>
        public bool StartMaintenanceMode()
        {
            try
            {
                // Exclusive access and activity-execution mode are requested only after the
                // maintenance lock is taken. Any PalException along the way is logged and false is
                // returned.
                if (this.locking.LockMaintenanceResource())
                {
                    this.MachineServices.ControlService.SetExclusiveAccess(this.ClientId);

                    this.MachineServices.ControlService.EnterActivityExecutionMode(this.ClientId);

                    return true;
                }
            }
            catch (PalException ex)
            {
                logger.Error(CultureInfo.InvariantCulture, "Could not start Maintenance Mode. Reason: " + ex.Message);
            }

            return false;
        }

        /// <summary>
        /// Ends the maintenance mode.
        /// This method can be called in all maintenance screens.
        /// </summary>
        public void EndMaintenanceMode()
        {
            try
            {
                // Undoes StartMaintenanceMode in reverse: activity mode, then shared access, then
                // unlocking. The first PalException skips the remaining steps and is only logged.
                this.MachineServices.ControlService.EnterActivityExecutionMode(this.ClientId);

                this.MachineServices.ControlService.SetSharedAccess(this.ClientId);

                this.locking.UnlockMaintenanceResource();
            }
            catch (PalException ex)
            {
                logger.Error(CultureInfo.InvariantCulture, "Couldn't end Maintenance Mode. Reason: " + ex.Message);
            }
        }

        /// <summary>
        /// Enables the collision avoidance system.
        /// </summary>
        public void EnableCollisionAvoidance()
        {
            try
            {
                // PalException is logged and not rethrown, so this method returns normally whether
                // or not the service call succeeded.
                this.MachineServices.ControlService.EnableCollisionAvoidance();
            }
            catch (PalException ex)
            {
                logger.Error(CultureInfo.InvariantCulture, "Couldn't enable collision avoidance system: " + ex.Message);
            }
        }

        /// <summary>
        /// Disables the collision avoidance system.
        /// </summary>
        public void DisableCollisionAvoidance()
        {
            try
            {
                this.MachineServices.ControlService.DisableCollisionAvoidance();
            }
            catch (PalException ex)
            {
                logger.Error(CultureInfo.InvariantCulture, "Couldn't disable collision avoidance system: " + ex.Message);
            }
        }

        /// <summary>
        /// Locks the given Roboter resource(s).
        /// </summary>
        /// <param name="robotResources">The list robot resource to lock.</param>
        /// <returns><c>true</c> if everything succeeded; otherwise, <c>false</c>.</returns>
        public bool LockRoboterResources(IRobotArmModel[] robotResources)
        {
            // The array must hold at least one model, and only the first two are read. For [left]
            // the mask is Left, for [left, right] it is Left | Right, and two right arms give just
            // Right.
            var robotResourcesToAcquire = robotResources[0].IsLeftArm ? Telbezo.Palplus.Base.RobotResources.Left : Telbezo.Palplus.Base.RobotResources.Right;

            // GetUpperBound(0) > 0 holds when the array has two or more elements.
            if (robotResources.GetUpperBound(0) > 0)
            {
                robotResourcesToAcquire |= robotResources[1].IsLeftArm ? Telbezo.Palplus.Base.RobotResources.Left : Telbezo.Palplus.Base.RobotResources.Right;
            }

            return locking.LockRoboterResource(robotResourcesToAcquire);
        }

        /// <summary>
        /// Unlocks the given roboter resource(s).
        /// </summary>
        /// <param name="robotResources">The list robot resource to unlock.</param>
        public void UnlockRoboterResources(IRobotArmModel[] robotResources)
        {
            // Builds the mask the same way as LockRoboterResources.
            var releasedRobotResources = robotResources[0].IsLeftArm ? Telbezo.Palplus.Base.RobotResources.Left : Telbezo.Palplus.Base.RobotResources.Right;

            if (robotResources.GetUpperBound(0) > 0)
            {
                releasedRobotResources |= robotResources[1].IsLeftArm ? Telbezo.Palplus.Base.RobotResources.Left : Telbezo.Palplus.Base.RobotResources.Right;
            }

            try
            {
                // Only the three Pal exception types below are logged and swallowed; any other
                // exception propagates to the caller.
                locking.UnlockRoboterResource(releasedRobotResources);
            }
            catch (PalAccessDeniedException pae)
            {
                logger.Error(CultureInfo.InvariantCulture, "Access denied: " + pae.Message);
            }
            catch (PalOperationFailedException pofe)
            {
                logger.Error(CultureInfo.InvariantCulture, "Operation failed: " + pofe.Message);
            }
            catch (PalInvalidOperationException pioe)
            {
                logger.Error(CultureInfo.InvariantCulture, "Invalid operation: " + pioe.Message);
            }
        }

        /// <summary>
        /// Unlocks the roboter resource(s).
        /// </summary>
        public void UnlockRoboterResources()
        {
            // Releases both arms at once, whichever of them were locked.
            RobotResources robotResources = Telbezo.Palplus.Base.RobotResources.Left | Telbezo.Palplus.Base.RobotResources.Right;
            try
            {
                locking.UnlockRoboterResource(robotResources);
            }
            catch (PalAccessDeniedException pae)
            {
                logger.Error(CultureInfo.InvariantCulture, "Access denied: " + pae.Message);
            }
            catch (PalOperationFailedException pofe)
            {
                logger.Error(CultureInfo.InvariantCulture, "Operation failed: " + pofe.Message);
            }
            catch (PalInvalidOperationException pioe)
            {
                logger.Error(CultureInfo.InvariantCulture, "Invalid operation: " + pioe.Message);
            }
        }
        #endregion Locking methods

        #region User methods and properties

        /// <summary>
        /// Gets or sets a value indicating whether debug version is running.
        /// </summary>
        public bool IsDebugVersion { get; set; }

        /// <summary>
        /// Gets the default dialog title depending on the kind of robot arm(s).
        /// </summary>
        /// <value>The dialog title.</value>
        public string DefaultDialogTitle
        {
            get
            {
                // Picks the title from the concrete model type in slot 0; no matching type, or a
                // null slot, gives an empty string.
                if (DefaultRobotArmModel is RobotArmRtcModel)
                {
                    return TerminalResources.DialogTitle_MachineServiceRTC;
                }
                else if (DefaultRobotArmModel is RobotArmRsiModel)
                {
                    return TerminalResources.DialogTitle_MachineServiceRSI;
                }
                else if (DefaultRobotArmModel is RobotArmLsiModel)
                {
                    return TerminalResources.DialogTitle_MachineServiceLSI;
                }
                else if (DefaultRobotArmModel is RobotArmDsiModel)
                {
                    return TerminalResources.DialogTitle_MachineServiceDSI;
                }
                
                return string.Empty;
            }
        }

        public bool IsMessageDialogActive
        {
            get { return TerminalShell.IsShowingMessage; }
        }
        
        /// <summary>
        /// Gets the number of service issues.
        /// </summary>
        /// <value>The number of service issues.</value>
        public int NumberOfServiceIssues { get; private set; }

        /// <summary>
        /// Updates the number of service issues.
        /// </summary>
        public void UpdateNumberOfServiceIssues()
        {
            try
            {
                // The count is the sum of incomplete composites and missing devices, e.g. 2 + 1 =
                // 3. On PalException the count falls back to 0, and the finally block refreshes
                // the tray icon in every case.
                NumberOfServiceIssues = MachineServices.MaintenanceService.GetIncompleteComposites().Count() +
                                        MachineServices.MaintenanceService.GetMissingDevices().Count();
            }
            catch (PalException ex)
            {
                logger.ErrorException("Could not get service issues.", ex);
                NumberOfServiceIssues = 0;
            }
            finally
            {
                UpdateMessageIcon();
            }
        }

        /// <summary>
        /// Generate a proposal method name based on a given method name taking existing methods and their dates into account.
        /// </summary>
        /// <param name="methodName">The name of the method.</param>
        /// <param name="methodNames">The list of avaliable methods with timestamps.</param>
        /// <returns>The generated method name or an empty string if number of method variations is greater than 9.</returns>
        public string GenerateMethodName(string methodName, IEnumerable<string> methodNames)
        {
            // methodName must not be null either, because its Length is read below.
            if (methodNames == null)
            {
                throw new ArgumentNullException("methodNames");
            }

            var newMethodName = methodName;

            // Method name can only have a maximum of 13 characters.
            // We need 2 characters of this for the extension.
            if (methodName.Length > 13)
            {
                // For example "SampleExtraction" (16 characters) becomes "SampleExtract".
                newMethodName = newMethodName.Substring(0, 13);
            }

            // Query all method names
            var split = methodNames.ToList().Select(p => p.Split('.').ElementAt(0));

            // Existing names are compared only up to their first '.', ignoring case, so
            // "extraction 1.abc" blocks "Extraction 1". With "Extraction 1" and "Extraction 2"
            // present, j = 3 gives "Extraction 3".
            for (var j = 1; j <= 9; j++)
            {
                // New name should be in range Method 1 - Method 9.
                var desiredName = newMethodName + " " + j;

                // If there is no method yet...
                var matchingName = split.FirstOrDefault(p => p.Equals(desiredName, StringComparison.InvariantCultureIgnoreCase));
                if (matchingName == null)
                {
                    return desiredName;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Updates the tray icon to indicate the presence of messages or service issues.
        /// </summary>
        public void UpdateMessageIcon()
        {
            // The icon stays on while there is either an unresolved system message or at least one
            // service issue.
            TerminalShell.MessageIcon = systemMessages.HasMessages || NumberOfServiceIssues > 0;
        }

        /// <summary>
        /// Gets a value indicating whether access level is set by usb device.
        /// </summary>
        public bool IsAccessLevelSetByUsbDevice
        {
            get
            {
                return isAccessLevelSetByUsbDevice;
            }
        }

        /// <summary>
        /// Gets a value indicating whether a usb device is mounted.
        /// </summary>
        public bool IsUsbDeviceMounted { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether the instrument has system an unresolved alarms.
        /// </summary>
        public bool IsProcessingSystemAlarms
        {
            get { return isProcessingSystemAlarms; }
            set { isProcessingSystemAlarms = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Instrument is currently preparing for a restart. 
        /// </summary>
        public bool IsRestartNeeded { get; set; }

        /// <summary>
        /// Gets a value indicating whether a activities (Jobs/ManualOperations...) are running.
        /// </summary>
        public bool IsRunningActivities
        {
            get
            {
                // True when the controller is bound and any terminal executor, any per-arm
                // scheduler or the headless scheduler is busy; always false when unbound.
                if (IsBound)
                {
                    if (!terminalActivityExecutors.Values.Any(item => item.IsRunningActivities))
                    {
                        if (!activityExecutors.Values.Any(item => item.IsBusy))
                        {
                            if (headlessExecutor != null && headlessExecutor.IsBusy == true)
                            {
                                return true;
                            }

                            return false;
                        }
                    }

                    return true;
                }

                return false;
            }
        }
        #endregion User methods and properties

        #region internal properties

        internal LocalTerminalExtensionRegistry ExtensionRegistry
        {
            get
            {
                return extensionRegistry;
            }
        }
        /// <summary>
        /// Gets the robot resource(s).
        /// </summary>
        internal MachineResources RobotResources { get; private set; }

        internal SystemMessages SystemMessages
        {
            get
            {
                return systemMessages;
            }
        }

        #endregion internal properties

        internal void RebootSystem()
        {
            // The client id and the maintenance service are read before Deactivate runs.
            var clientId = this.ClientId;
            var maintenanceService = MachineServices.MaintenanceService;

            Deactivate();

            // The restart request goes out before the application marks its termination as a
            // restart and stops all services.
            maintenanceService.RestartSystem(clientId);

            AppEnvironment.RequestedTermination = TerminateState.Restart;
            AppEnvironment.Services.StopAll();
        }

        #region BulkyProxies
        /// <summary>
        /// Gets all bulkyProxies.
        /// </summary>
        private IEnumerable<BulkyProxy> BulkyProxies
        {
            get
            {
                // Reads the field, so a park station model that was never requested is not created
                // here.
                if (this.parkStationModel != null)
                {
                    yield return this.parkStationModel;
                }

                if (this.robotArms != null)
                {
                    foreach (var proxy in this.robotArms)
                    {
                        // Null slots and models that are not BulkyProxy are skipped.
                        if (proxy is BulkyProxy)
                        {
                            yield return proxy as BulkyProxy;
                        }
                    }
                }
            }
        }
        #endregion BulkyProxies

        #region Private methods + properties

        private IndicatorState CurrentIndicatorState
        {
            set
            {
                // Write-only. Success and unknown states use the green icon with an on-time of
                // 1000, Warning uses yellow with 250 and Special uses blue with 250; each Solid
                // variant uses the same colour with 0.
                this.currentIndicatorState = value;
                logger.Debug("Indicator-state set to {0}.", this.currentIndicatorState);

                switch (currentIndicatorState)
                {
                    case IndicatorState.Success:
                        TerminalShell.StatusIcon = GreenStatusIcon;
                        TerminalShell.StatusIconOnTime = 1000;
                        break;
                    case IndicatorState.SuccessSolid:
                        TerminalShell.StatusIcon = GreenStatusIcon;
                        TerminalShell.StatusIconOnTime = 0;
                        break;
                    case IndicatorState.Warning:
                        TerminalShell.StatusIcon = YellowStatusIcon;
                        TerminalShell.StatusIconOnTime = 250;
                        break;
                    case IndicatorState.WarningSolid:
                        TerminalShell.StatusIcon = YellowStatusIcon;
                        TerminalShell.StatusIconOnTime = 0;
                        break;
                    case IndicatorState.Special:
                        TerminalShell.StatusIcon = BlueStatusIcon;
                        TerminalShell.StatusIconOnTime = 250;
                        break;
                    case IndicatorState.SpecialSolid:
                        TerminalShell.StatusIcon = BlueStatusIcon;
                        TerminalShell.StatusIconOnTime = 0;
                        break;
                    default:
                        TerminalShell.StatusIcon = GreenStatusIcon;
                        TerminalShell.StatusIconOnTime = 1000;
                        break;
                }
            }
        }

        /// <summary>
        /// Gets or sets the yellow status icon.
        /// </summary>
        private Image YellowStatusIcon { get; set; }

        /// <summary>
        /// Gets or sets the green status icon.
        /// </summary>
        private Image GreenStatusIcon { get; set; }

        /// <summary>
        /// Gets or sets the blue status icon.
        /// </summary>
        private Image BlueStatusIcon { get; set; }

        private void HandleActivityCompleted(object sender, ActivitiesFinishedEventArgs args)
        {
            // Completion events reach only a current screen that implements
            // IScreenModelRunningActivity; otherwise they are dropped.
            var screen = CurrentScreen as IScreenModelRunningActivity;

            if (screen != null)
            {
                screen.HandleActivityCompleted(sender, args);
            }
        }

        private void HandleUserRoleChanged(object sender, EventArgs args)
        {
            // A role that shares a bit with DefaultUserRole stops the inactivity timer. Any other
            // role starts it, so ResetAccessLevel returns to the default role after the timeout.
            if ((UserRole & DefaultUserRole) > 0)
            {
                userActivityTimer.Stop();
                logger.Info(String.Format(CultureInfo.InvariantCulture, "User activity timer reset. Access level has been changed to {0}.", UserRole));
            }
            else
            {
                userActivityTimer.Start();
                logger.Info(String.Format(CultureInfo.InvariantCulture, "User activity timer reset. Access level has been changed to {0}.", UserRole));
            }
        }

        private void UpdateMachineServiceBinding()
        {
            // Rebuilds everything tied to the bound service: the client id, Locking,
            // MachineResources and fresh executor dictionaries. The park station model is cleared
            // so it is recreated lazily.
            clientId = machineServices.ControlService.ClientId;

            locking = new Locking(
                clientId,
                machineServices.ControlService);

            RobotResources = new MachineResources(this);

            terminalActivityExecutors = new Dictionary<MachineObjectReference, TerminalActivityExecutor>();
            activityExecutors = new Dictionary<MachineObjectReference, ActivityTaskScheduler>();
            parkStationModel = null;

            // On a dual-head robot slot 0 holds the left arm and slot 1 the right, and either may
            // stay null. A single-head robot has one slot, filled only from the left arm.
            if (RobotResources.IsDualHeadRobot)
            {
                robotArms = new IRobotArmModel[2];

                if (RobotResources.HasLeftRobotArm)
                {
                    robotArms[0] = this.AppropriateRobotArmModel(RobotResources.LeftRobotArm);

                    // Each present arm gets a terminal executor whose completion goes to
                    // HandleActivityCompleted. If AppropriateRobotArmModel returned null, the
                    // executor runs with RobotResources.None.
                    TerminalActivityExecutor leftTerminalActivityExecutor = new TerminalActivityExecutor(this, robotArms[0]);
                    leftTerminalActivityExecutor.ActivityCompleted += this.HandleActivityCompleted;
                    terminalActivityExecutors.Add(RobotResources.LeftRobotArm, leftTerminalActivityExecutor);
                }
                if (RobotResources.HasRightRobotArm)
                {
                    robotArms[1] = this.AppropriateRobotArmModel(RobotResources.RightRobotArm);

                    TerminalActivityExecutor rightTerminalActivityExecutor = new TerminalActivityExecutor(this, robotArms[1]);
                    rightTerminalActivityExecutor.ActivityCompleted += this.HandleActivityCompleted;
                    terminalActivityExecutors.Add(RobotResources.RightRobotArm, rightTerminalActivityExecutor);
                }
            }
            else
            {
                robotArms = new IRobotArmModel[1];

                if (RobotResources.HasLeftRobotArm)
                {
                    robotArms[0] = this.AppropriateRobotArmModel(RobotResources.LeftRobotArm);

                    TerminalActivityExecutor terminalActivityExecutor = new TerminalActivityExecutor(this, robotArms[0]);
                    terminalActivityExecutor.ActivityCompleted += this.HandleActivityCompleted;
                    terminalActivityExecutors.Add(RobotResources.LeftRobotArm, terminalActivityExecutor);
                }
            }
        }

        private IRobotArmModel AppropriateRobotArmModel(MachineObjectReference reference)
        {
            // Checks the reference against four machine-object descriptions in a fixed order, with
            // one DataService query each. The first match picks the model type, and no match
            // returns null.
            if (MachineServices.DataService.GetMachineObjects(MachineObjectReference.FromDescription("RobotArmDescription")).Any(item => item.GetReference().Equals(reference)))
            {
                return new RobotArmRtcModel(MachineServices.DataService, reference);
            }
            else if (MachineServices.DataService.GetMachineObjects(MachineObjectReference.FromDescription("RobotArmRsiDescription")).Any(item => item.GetReference().Equals(reference)))
            {
                return new RobotArmRsiModel(MachineServices.DataService, reference);
            }
            else if (MachineServices.DataService.GetMachineObjects(MachineObjectReference.FromDescription("RobotArmLsiDescription")).Any(item => item.GetReference().Equals(reference)))
            {
                return new RobotArmLsiModel(MachineServices.DataService, reference);
            }
            else if (MachineServices.DataService.GetMachineObjects(MachineObjectReference.FromDescription("RobotArmDsiGantryDescription")).Any(item => item.GetReference().Equals(reference)))
            {
                return new RobotArmDsiModel(MachineServices.DataService, reference);
            }
            else
            {
                return null;
            }
        }

        #region Subscription handling

        /// <summary>
        /// Binds the machine service to this instance.
        /// </summary>
        /// <param name="oldService">The old service.</param>
        /// <param name="newService">The new service.</param>
        private void BindMachineService(PalMachineServices oldService, PalMachineServices newService)
        {
            // Handlers are removed from machineServices, which still holds the old service here
            // because the field is assigned only afterwards.
            if (oldService != null)
            {
                RemoveDataLoggingSubscriptions();
                machineServices.ControlService.OperationModeChanged -= HandleOperationModeChanged;
                machineServices.ControlService.SystemAlarmsChanged -= HandleSystemAlarmChanged;
                machineServices.StatusService.StatusMessageChanged -= HandleStatusMessageChanged;
                machineServices.StatusService.NotificationReceived -= HandleNotificationReceived;
                machineServices.SampleExecutionService.SampleStateChanged -= HandleSampleStateChangedReceived;
            }
            else
            {
                // With no previous service, the registry's data service is cleared before the new
                // one is set.
                extensionRegistry.DataService = null;
            }

            machineServices = newService;

            if (newService != null)
            {
                extensionRegistry.DataService = newService.DataService;
                machineServices.ControlService.OperationModeChanged += HandleOperationModeChanged;
                machineServices.ControlService.SystemAlarmsChanged += HandleSystemAlarmChanged;
                machineServices.StatusService.StatusMessageChanged += HandleStatusMessageChanged;
                machineServices.StatusService.NotificationReceived += HandleNotificationReceived;
                machineServices.SampleExecutionService.SampleStateChanged += HandleSampleStateChangedReceived;
                machineServices.DataService.MachineObjectChanged += HandleMachineObjectChangedReceived;
                // Added only after the field holds the new service, because
                // AddNewStatusSubscription reads machineServices and clientId.
                this.AddDataLoggingSubscriptions();

                // Only a data service that implements IMachineRemoteService reports connection
                // changes.
                IMachineRemoteService remoteService = machineServices.DataService as IMachineRemoteService;

                if (remoteService != null)
                {
                    remoteService.ConnectionStateChanged += HandleConnectionFailed;
                }

                // IsBound becomes true only here; HandleConnectionFailed can set it back to false.
                IsBound = true;
            }
        }

        private void AddDataLoggingSubscriptions()
        {
            // Subscribe for temperatures
            AddNewStatusSubscription(HandleTemperaturesChanged, SubscriptionTopics.Temperatures);

            // Subscribe for states
            AddNewStatusSubscription(HandleStatesChanged, SubscriptionTopics.States);

            // Subscribe for signals
            AddNewStatusSubscription(HandleSignalsChanged, SubscriptionTopics.Signals);

            // Subscribe for counters
            AddNewStatusSubscription(HandleCountersChanged, SubscriptionTopics.Counters);
        }

        private void AddNewStatusSubscription(Action<object> changeHandler, SubscriptionTopics topic
        )
        {
            // Wraps the handler in a local data-logger endpoint for a single topic.
            StatusSubscriptionData subscriptionData = new StatusSubscriptionData(
                DataLoggerEndpoint.CreateLocal(
                    changeHandler,
                    true),
                topic);

            var subscriptionID = machineServices.StatusService.AddDataLoggingSubscription(clientId, subscriptionData);

            // A negative id counts as a failed subscription and is not stored.
            if (subscriptionID >= 0)
            {
                subscriptions.Add(subscriptionID);
            }
        }

        private void RemoveDataLoggingSubscriptions()
        {
            // Without a remote data service, the connection counts as available.
            Boolean remoteNotLost = true;
            var remoteService = machineServices.DataService as IMachineRemoteService;

            if (remoteService != null)
            {
                remoteNotLost = remoteService.ConnectionState == ConnectionState.Available;
            }

            if (MachineServices != null && MachineServices.StatusService != null)
            {
                // Subscriptions are removed from the service only while the connection is
                // available, and the first exception ends the loop.
                if (remoteNotLost)
                {
                    foreach (var subscriptionId in subscriptions)
                    {
                        try
                        {
                            MachineServices.StatusService.RemoveDataLoggingSubscription(subscriptionId);
                        }
                        catch (Exception)
                        {
                            break;
                        }
                    }
                }

                // The list is emptied even when nothing could be removed, so those ids are not
                // tried again.
                subscriptions.Clear();
            }
        }

        #endregion Subscription handling

        #region Callbacks

        private void HandleConnectionFailed(object sender, ConnectionStateEventArgs args)
        {
            // Any state other than Available marks the controller unbound, which makes the run
            // methods return false.
            IsBound = args.State == ConnectionState.Available;

            if (args.State == ConnectionState.ConnectionLost)
            {
                // Shows error 9000, blocks the event thread for 5000 ms, and then ends the whole
                // process with exit code 0.
                ShowErrorMessage(9000, new StatusMessage(null, "Connection Lost! - Remote terminal will be terminated."));
                Thread.Sleep(5000);
                Environment.Exit(0);
            }
        }

        private void HandleNotificationReceived(object sender, NotificationEventArgs e)
        {
            // I/O control changes recheck the USB-based access level. Robot task notifications
            // restart the inactivity countdown, but only while the timer is running.
            if (e.NotificationEvent == Notification.IoControlChanged)
            {
                UpdateAccessLevel();
            }
            else if (e.NotificationEvent == Notification.RobotTask)
            {
                if (userActivityTimer != null && userActivityTimer.IsStarted)
                {
                    userActivityTimer.Reset();
                }
            }
        }

        private void HandleSampleStateChangedReceived(object sender, SampleStateChangedEventArgs e)
        {
            // Events for other clients are ignored; only samples run under JobExecutor's client id
            // are handled.
            if (e.ClientId.Equals(JobExecutor.ClientId) == false)
            {
                return;
            }
            // Handle an outstanding error message
            if (e.NewState == SampleState.FaultStop || e.NewState == SampleState.EmergencyStop)
            {
                // An emergency stop always uses the refusal text. A fault stop uses the first
                // logged error instead, when that error has text.
                string errorMessage = TerminalResources.DialogText_JobRefused;
                if (e.NewState == SampleState.FaultStop)
                {
                    var error = MachineServices.SampleExecutionService.GetExecutionLogAsDto(e.ClientId, e.SampleId).Errors.FirstOrDefault();
                    if (error != null && !string.IsNullOrEmpty(error.Message))
                        errorMessage = error.Message;
                }
                // In both branches the job status is updated before any screen is told.
                this.JobExecutor.UpdateStatus(e);

                var screen = CurrentScreen as IJobObservingScreen;
                // The error goes to the screen only when it observes jobs and no message dialog is
                // open.
                if (screen != null && TerminalShell.IsShowingMessage == false)
                {
                    TerminalShell.RunInUIThread(() => screen.OnErrorMessageChanged(errorMessage));
                }
            }
            else
            {
                this.JobExecutor.UpdateStatus(e);
            }
        }

        private void HandleStatusMessageChanged(object sender, StatusEventArgs e)
        {
            ShowStatusMessage(e.StatusMessage);
        }

        /// <summary>
        /// Gets the latest status message.
        /// </summary>
        public String LatestStatusMessage { get; private set; }

        private void ShowStatusMessage(StatusMessage message)
        {
            // Stored even when null; the display and the timer below need a task-observing screen.
            currentStatusMessage = message;

            if (message != null)
            {
                var screen = this.CurrentScreen as ITaskObservingScreen;

                if (screen != null)
                {
                    this.LatestStatusMessage = message.GetLocalizedMessage();

                    TerminalShell.RunInUIThread(() => screen.OnStatusMessageChanged(this.LatestStatusMessage));

                    // Read once into a local, because Deactivate can dispose the timer and set the
                    // field to null.
                    var timer = cleanMessageTimer;
                    if (timer != null)
                    {
                        // Stops any earlier countdown, so each new message restarts the display
                        // time.
                        timer.Change(Timeout.Infinite, Timeout.Infinite);

                        // Start a new one
                        if (message.Message != null)
                        {
                            // Arms a one-shot: with a DisplayDurationMs of 3000,
                            // OnCleanStatusMessge runs about three seconds later unless another
                            // message comes first. A message whose Message is null leaves the
                            // timer stopped.
                            timer.Change(message.DisplayDurationMs, Timeout.Infinite);
                        }
                    }
                }
            }
        }

        private void OnCleanStatusMessge(object sender)
        {
            // Stops the timer again so it fires only once per message.
            cleanMessageTimer.Change(Timeout.Infinite, Timeout.Infinite);

            // Clear the message if not showing a error message
            var screen = this.CurrentScreen as ITaskObservingScreen;
            if (screen != null)
            {
                // The status text stays on screen while an error message is flagged.
                if (isErrorMessageActive == false)
                {
                    TerminalShell.RunInUIThread(() => screen.OnStatusMessageChanged(String.Empty));
                }
            }
        }

        private void HandleSystemAlarmChanged(object sender, EventArgs e)
        {
            logger.Debug(CultureInfo.InvariantCulture, "System alarm changed received {0}.", e);
            // Everything below runs on the UI thread, so pendingSystemMessage and the dialog are
            // handled only there.
            TerminalShell.RunInUIThread(() =>
            {
                if (MachineServices != null)
                {
                    if (IsProcessingSystemAlarms)
                    {
                        systemMessages.Update();

                        UpdateMessageIcon();

                        // A non-null value here means the loop below is still showing a dialog, so
                        // this call arrived during that dialog. It only decides whether to close
                        // the dialog and then returns without notifying the screen.
                        if (pendingSystemMessage != null)
                        {
                            // if the current message no longer needs acknowledgement...
                            if (systemMessages.IsPending(pendingSystemMessage) == false)
                            {
                                // dispatch the dialog
                                TerminalShell.CloseDialog(systemMessageDialog);
                            }

                            // The dialog is also closed when the first immediate message has a
                            // different severity from the one shown.
                            var message = systemMessages.ImmediateMessages.FirstOrDefault();

                            if (message != null)
                            {
                                // if the pending message no longer has the same priority than the latest one...
                                if (pendingSystemMessage.MessageSeverity != message.MessageSeverity)
                                {
                                    // dispatch the dialog
                                    TerminalShell.CloseDialog(systemMessageDialog);
                                }
                            }

                            return;
                        }
                        else if (pendingSystemMessage == null)
                        {
                            // Shows immediate messages one at a time until GetImmediateMessage
                            // returns null; each dialog's result is handled before the next
                            // message is fetched.
                            while ((pendingSystemMessage = systemMessages.GetImmediateMessage()) != null)
                            {
                                string title;
                                MessageBoxIcon icon;

                                // The title is always DefaultDialogTitle. Severity picks the icon:
                                // Hand for Fatal, Exclamation for Warning, Asterisk for Error and
                                // Information, and None, after a logged error, for unknown values.
                                switch (pendingSystemMessage.MessageSeverity)
                                {
                                    case SystemMessageSeverity.Fatal:
                                        title = DefaultDialogTitle;
                                        icon = MessageBoxIcon.Hand;
                                        break;
                                    case SystemMessageSeverity.Error:
                                        title = DefaultDialogTitle;
                                        icon = MessageBoxIcon.Asterisk;
                                        break;
                                    case SystemMessageSeverity.Warning:
                                        title = DefaultDialogTitle;
                                        icon = MessageBoxIcon.Exclamation;
                                        break;
                                    case SystemMessageSeverity.Information:
                                        title = DefaultDialogTitle;
                                        icon = MessageBoxIcon.Asterisk;
                                        break;
                                    default:
                                        logger.Error(CultureInfo.InvariantCulture, "Unknown message servity: {0}.", pendingSystemMessage.MessageSeverity);
                                        title = DefaultDialogTitle;
                                        icon = MessageBoxIcon.None;
                                        break;
                                }

                                List<MessageAction> actions;
                                int defaultActionIndex;
                                // The default index is the position of DefaultAction in the list,
                                // or -1 if it is not there; with no actions the index is 0.
                                if (pendingSystemMessage.AvailableActions != null)
                                {
                                    actions = new List<MessageAction>(pendingSystemMessage.AvailableActions);
                                    defaultActionIndex = actions.IndexOf(pendingSystemMessage.DefaultAction);
                                }
                                else
                                {
                                    actions = new List<MessageAction>();
                                    defaultActionIndex = 0;
                                }

                                try
                                {
                                    var action = TerminalShell.ShowMessageDialog(
                                        systemMessageDialog,
                                        pendingSystemMessage.GetLocalizedMessage(),
                                        title,
                                        actions,
                                        icon,
                                        defaultActionIndex);

                                    // A null result leaves the message unresolved.
                                    if (action != null)
                                    {
                                        systemMessages.Resolve(pendingSystemMessage, action);
                                    }
                                }
                                catch (PalOperationFailedException poae)
                                {
                                    logger.ErrorException("Could not resolve system messages. ", poae);
                                }
                                finally
                                {
                                    // Cleared in finally, so an exception during resolving still
                                    // resets pendingSystemMessage before the next message is
                                    // fetched.
                                    pendingSystemMessage = null;
                                }
                            }
                        }
                    }

                    // Reached whenever no dialog was open on entry, including when alarm
                    // processing is switched off.
                    if (CurrentScreen != null)
                    {
                        CurrentScreen.HandleSystemAlarmChanged(sender, e);
                    }
                }
            });
        }

        /// <summary>
        /// Captures the current screen and saves it to the stored device.
        /// </summary>
        protected override void CaptureScreen()
        {
            // check if the device is availabel
            if (storageDevicePresent && hardwareAccessService != null)
            {
                // Needs a present storage device, a hardware access service and a USB path. The
                // shell captures into a fixed subfolder under that path, with SystemName passed
                // along.
                var usbPath = hardwareAccessService.UsbDiskPath;

                if (usbPath != null)
                {
                    var resultPath = Path.Combine(usbPath, "PALPlusScreenshots");

                    TerminalShell.CaptureScreen(this.SystemName, resultPath);
                }
            }
        }

        #endregion Callbacks

        private void UpdateAccessLevel()
        {
            AccessLevels levels;
            try
            {
                // Both queries must succeed; on PalException the method returns without any UI
                // change.
                levels = this.machineServices.ControlService.CheckAccessLevels();
                storageDevicePresent = this.machineServices.MaintenanceService.GetStorageDeviceState();
            }
            catch (PalException ex)
            {
                logger.ErrorException("Unable to update access level.", ex);
                return;
            }

            TerminalShell.RunInUIThread(() =>
            {
                if (storageDevicePresent)
                {
                    // ApplicationDeveloper takes priority over CustomerService. The role changes
                    // only when it lacks that bit: levels of CustomerService with the default role
                    // switch the role to CustomerService. The USB flag is set even when no change
                    // was needed.
                    if ((levels & AccessLevels.ApplicationDeveloper) == AccessLevels.ApplicationDeveloper)
                    {
                        if ((UserRole & AccessLevels.ApplicationDeveloper) <= 0)
                        {
                            ChangeAccessLevel(AccessLevels.ApplicationDeveloper);
                            logger.Info(String.Format(CultureInfo.InvariantCulture, "USB device attached. Access level has been changed to {0}.", UserRole));
                        }
                        isAccessLevelSetByUsbDevice = true;
                    }
                    else if ((levels & AccessLevels.CustomerService) == AccessLevels.CustomerService)
                    {
                        if ((UserRole & AccessLevels.CustomerService) <= 0)
                        {
                            ChangeAccessLevel(AccessLevels.CustomerService);
                            logger.Info(String.Format(CultureInfo.InvariantCulture, "USB device attached. Access level has been changed to {0}.", UserRole));
                        }
                        isAccessLevelSetByUsbDevice = true;
                    }

                    TerminalShell.UsbIcon = true;
                    this.IsUsbDeviceMounted = true;
                }
                else
                {
                    // On removal, the role returns to DefaultUserRole only if the USB device
                    // raised it and the role shares no bit with the default. The remove-USB dialog
                    // is closed as well.
                    if (IsAccessLevelSetByUsbDevice)
                    {
                        if ((UserRole & DefaultUserRole) <= 0)
                        {
                            ChangeAccessLevel(DefaultUserRole);
                            logger.Info(String.Format(CultureInfo.InvariantCulture, "USB device detached. Role has been changed to {0}.", UserRole));
                        }
                        isAccessLevelSetByUsbDevice = false;
                    }

                    TerminalShell.UsbIcon = false;
                    this.IsUsbDeviceMounted = false;
                    TerminalShell.CloseDialog(usbRemoveMessageDialog);
                }

                // Need to update current screen, since softkey menu not redrawn automatically.
                if (CurrentScreen != null)
                {
                    CurrentScreen.UpdateStorageDeviceState(storageDevicePresent);
                }
            });
        }

        private void ResetAccessLevel(object sender, EventArgs e)
        {
            // Acts only when the role shares no bit with DefaultUserRole. Open dialogs and edits
            // are cancelled before the role is reset.
            if ((UserRole & DefaultUserRole) <= 0)
            {
                // close any dialogs on the shell
                TerminalShell.CloseActions();

                // If a screen is restricting acess level change (active editor), call it.
                if (CurrentScreen != null)
                {
                    ExecuteUserAction(CurrentScreen.CancelEditingUserAction);
                }

                // reset the access level
                UserRole = DefaultUserRole;

                var screen = CurrentScreen;

                // Workflow screens and job-observing screens stay; any other screen goes back to
                // the home screen.
                if (screen != null && (screen is IScreenModelRunningWorkflow == false) && (screen is IJobObservingScreen == false))
                {
                    ActivateHomeScreen();
                }
                
                logger.Info(String.Format(CultureInfo.InvariantCulture, "Configured timeout has reached with no user activity. Access level has been reset to {0}.", UserRole));
            }

            // Clears a USB-raised level and asks the user to remove the device, even when the role
            // was already the default.
            if (IsAccessLevelSetByUsbDevice)
            {
                isAccessLevelSetByUsbDevice = false;
                TerminalShell.ShowMessageDialog(
                    usbRemoveMessageDialog,
                    ModelTranslations.FormatMessage(MessagesKeys.MessageRemoveUsbDevice),
                    TerminalResources.DialogTitle_AutomaticAccessLevelReset,
                    new List<MessageAction> { MessageAction.Ok },
                    MessageBoxIcon.Exclamation,
                    0);
            }
        }

        private void ChangeAccessLevel(AccessLevels newUserRole)
        {
            // close any dialogs on the shell
            TerminalShell.CloseActions();

            // If a screen is restricting acess level change (an active editor), call it.
            if (CurrentScreen != null)
            {
                ExecuteUserAction(CurrentScreen.CancelEditingUserAction);
            }

            UserRole = newUserRole;

            var screen = CurrentScreen;
            // The screen is deactivated, activated again with no argument and shown, so it redraws
            // for the new role; workflow screens are left as they are.
            if (screen != null && (screen is IScreenModelRunningWorkflow == false))
            {
                screen.Deactivate();
                screen.Activate(null);
                screen.Show();
            }
        }

        private void HandleOperationModeChanged(object sender, StateDescriptionEventArgs args)
        {
            // Each operation-mode event goes through the MachineState setter, which refreshes the
            // UI only when the state changed.
            MachineState = args.StateDescription;
        }

        private void HandleMachineObjectChangedReceived(object sender, MachineObjectEventArgs e)
        {
            logger.Debug("Event received: MachineObjectChanged(machineObject={0}, changeType={1})", e.ModifiedMachineObject.Name, e.ChangedType);
            
            var observer = CurrentScreen as IModuleChangesObservingScreen;

            if (observer != null)
            {
                // The screen decides whether the call goes to the UI thread or runs on the event's
                // own thread.
                if (observer.ExpectsUIThreadSynchronisation)
                {
                    TerminalShell.RunInUIThread(() => observer.OnMachineObjectChanged(e.ModifiedMachineObject, e.ChangedType));
                }
                else
                {
                    observer.OnMachineObjectChanged(e.ModifiedMachineObject, e.ChangedType);
                }
            }
        }

        /// <summary>
        /// Updates the user interface.
        /// </summary>
        private void UpdateUserInterface(StateDescription newMachineState)
        {
            Action action = () =>
            {
                // Uses the captured newMachineState, so the UI-thread action shows the state that
                // triggered it.
                CurrentIndicatorState = newMachineState.IndicatorState;
        
                var screen = CurrentScreen as ITaskObservingScreen;
                if (screen != null)
                {
                    screen.OnOperationModeChanged(newMachineState);
                }

                UpdateMenuState();
            };

            TerminalShell.RunInUIThread(action);
        }
        #endregion Private methods + properties

        private void NotifyDataLoggerObserver(DataLoggingPacket packet, SubscriptionTopics subscriptionTopic)
        {
            var observer = CurrentScreen as IDataLoggerObservingScreen;

            if (observer != null)
            {
                // Same choice as for machine-object changes: the observing screen decides whether
                // to marshal to the UI thread.
                if (observer.ExpectsUIThreadSynchronisation)
                {
                    TerminalShell.RunInUIThread(() => observer.OnDataChanged(packet.ObjectId, packet.ParameterName, packet.Data, subscriptionTopic));
                }
                else
                {
                    observer.OnDataChanged(packet.ObjectId, packet.ParameterName, packet.Data, subscriptionTopic);
                }
            }
        }

        private void NotifyBulkyProxies(DataLoggingPacket packet)
        {
            var bulky = BulkyProxies.ToList();

            // If any proxy is concerned with the packet's object, every proxy is marked dirty, not
            // only the concerned one.
            if (bulky.Any(proxy => proxy.IsConcerned(packet.ObjectId)))
            {
                bulky.ForEach(proxy => proxy.IsDirty = true);
            }
        }
        #region DataLogging callbacks

        private void HandleTemperaturesChanged(object data)
        {
            // The payload is cast to DataLoggingPacket; any other type throws
            // InvalidCastException.
            DataLoggingPacket packet = (DataLoggingPacket)data;
            NotifyDataLoggerObserver(packet, SubscriptionTopics.Temperatures);
        }

        private void HandleCountersChanged(object data)
        {
            DataLoggingPacket packet = (DataLoggingPacket)data;
            NotifyDataLoggerObserver(packet, SubscriptionTopics.Counters);
        }

        private void HandleStatesChanged(object data)
        {
            DataLoggingPacket packet = (DataLoggingPacket)data;

            // State packets also mark the bulky proxies dirty before the screen is notified.
            NotifyBulkyProxies(packet);
            NotifyDataLoggerObserver(packet, SubscriptionTopics.States);
        }

        private void HandleSignalsChanged(object data)
        {
            DataLoggingPacket packet = (DataLoggingPacket)data;
            NotifyDataLoggerObserver(packet, SubscriptionTopics.Signals);
        }

        private void HandleAxisPositionsChanged(object data)
        {
            DataLoggingPacket packet = (DataLoggingPacket)data;
            NotifyDataLoggerObserver(packet, SubscriptionTopics.AxisPositions);
        }
        #endregion DataLogging callbacks

        /// <summary>
        /// Runs batches of activities on one ActivityTaskScheduler bound to one robot resource. It
        /// takes that resource's lock through the controller's Locking before a batch and releases
        /// it when the batch ends.
        /// </summary>
        internal class TerminalActivityExecutor
        {
            internal event EventHandler<ActivitiesFinishedEventArgs> ActivityCompleted;

            private static readonly Logger logger = LogManager.GetLogger(typeof(TerminalActivityExecutor).FullName);
            private readonly ActivityTaskScheduler worker;
            private readonly TerminalController controller;
            private readonly CancellationTokenSource cancellationSource = new CancellationTokenSource();
            private readonly RobotResources robotResource;

            internal TerminalActivityExecutor(TerminalController controller, IRobotArmModel robotArmModel)
            {
                if (controller == null)
                {
                    throw new ArgumentNullException("controller");
                }

                // A null model maps to RobotResources.None; otherwise the side comes from
                // IsLeftArm.
                robotResource = robotArmModel == null ? Telbezo.Palplus.Base.RobotResources.None : robotArmModel.IsLeftArm ? Telbezo.Palplus.Base.RobotResources.Left : Telbezo.Palplus.Base.RobotResources.Right;
                this.controller = controller;
                // Reads controller.MachineServices, so the controller must already be bound.
                worker = new ActivityTaskScheduler(this.controller.MachineServices, robotResource);
            }

            internal void AbortTasks()
            {
                worker.Abort();
            }

            /// <summary>
            /// Gets or sets a value indicating whether the workflow worker should be started.
            /// </summary>
            internal Boolean Enabled
            {
                get
                {
                    return this.worker.Enabled;
                }

                set
                {
                    this.worker.Enabled = value;
                }
            }

            internal Boolean IsRunningActivities
            {
                get
                {
                    return worker.IsBusy;
                }
            }

            /// <summary>
            /// Both Run overloads reject null and then share RunInternal.
            /// </summary>
            internal bool Run(IEnumerable<IActivityData> activities, RuntimeErrorBehaviour errorBehaviour)
            {
                if (activities == null)
                {
                    throw new ArgumentNullException("activities");
                }

                return RunInternal(activities, errorBehaviour);
            }

            internal bool Run(IActivityData activity, RuntimeErrorBehaviour errorBehaviour)
            {
                if (activity == null)
                {
                    throw new ArgumentNullException("activity");
                }

                return RunInternal(new[] { activity }, errorBehaviour);
            }

            private bool RunInternal(IEnumerable<IActivityData> activities, RuntimeErrorBehaviour errorBehaviour)
            {
                var activityArray = activities.ToArray();

                // An empty batch reports success without locking or starting a session.
                if (activityArray.Length == 0)
                {
                    return true;
                }


                // If the lock is refused, nothing runs and false is returned; otherwise the lock
                // is held until CompleteBatch.
                if (controller.locking.LockRoboterResource(robotResource))
                {
                    worker.StartSession("Terminal Utility Task");
                    // RunAll only starts the task, so true means the batch started, not that it
                    // finished.
                    RunAll(activityArray, errorBehaviour);
                    return true;
                }

                return false;
            }

            private void RunAll(IEnumerable<IActivityData> activities, RuntimeErrorBehaviour errorBehaviour)
            {
                /* Set up cancellation of the running activities, 
                 * either when a single activity fails or when the user stops the set.
                 */
                var batchCancellation = new CancellationTokenSource();
                CancellationTokenSource.CreateLinkedTokenSource(this.cancellationSource.Token, batchCancellation.Token);

                // On success the continuation raises ActivityCompleted and ends the batch. On
                // failure it cancels the batch token, reports the error with the task's AsyncState
                // as the activities, and ends the batch. Both paths release the lock through
                // CompleteBatch.
                var continuation = new Continuation
                {
                    OnSucceed = (task) =>
                    {
                        this.OnActivitiesCompleted(activities);
                        this.CompleteBatch();
                    },

                    OnFail = (task) =>
                    {
                        batchCancellation.Cancel();
                        this.HandleError(errorBehaviour, ((IEnumerable<IActivityData>)task.AsyncState), task.Exception);
                        this.CompleteBatch();
                    }
                };

                // The continuation is scheduled on the synchronization context that is current
                // when RunAll runs, so a call from the UI thread gets its completion handling
                // there.
                var scheduler = Telbezo.Palplus.PalPlusApi.Task.TaskScheduler.FromCurrentSynchronizationContext();

                var initialTask = ActivityTaskScheduler.CreateActivityTask(activities);

                // Let the user interface wait for us
                initialTask.ContinueWith(continuation, scheduler);

                // Runs on this executor's own worker, the scheduler tied to its robot resource.
                initialTask.Start(worker);
            }

            private void CompleteBatch()
            {
                try
                {
                    // EndSession runs first; the finally releases the robot resource even if
                    // EndSession throws.
                    this.worker.EndSession();
                }
                finally
                {
                    this.controller.locking.UnlockRoboterResource(this.robotResource);
                }
            }

            private void OnActivitiesCompleted(IEnumerable<IActivityData> activitiesData)
            {
                if (ActivityCompleted != null)
                {
                    this.ActivityCompleted(this, new ActivitiesFinishedEventArgs(activitiesData));
                }
            }

            private void HandleError(RuntimeErrorBehaviour errorBehaviour, IEnumerable<IActivityData> activities, Exception exception)
            {
                logger.Error(
                    CultureInfo.InvariantCulture,
                    "Error while running Activities {0}: {1}",
                    String.Join(", ", activities.Select(a => a.ToString()).ToArray()),
                    exception.Message);

                var palException = exception as PalException;

                // Every failure is logged, but only a PalException goes on to the message shown to
                // the user.
                if (palException == null)
                {
                    return;
                }

                // When both flags are set, the status message wins and no message box is shown.
                if ((errorBehaviour & RuntimeErrorBehaviour.OnErrorShowStatusMessage) == RuntimeErrorBehaviour.OnErrorShowStatusMessage)
                {
                    if (palException.IsLocalized())
                    {
                        // Localized errors keep their code, key and arguments; any other
                        // PalException shows code 0 with a general text.
                        controller.ShowErrorMessage(palException.ErrorCodeId, new StatusMessage(palException.LocalizationKey, palException.Message, palException.LocalizationArguments.ToArray()));
                    }
                    else
                    {
                        controller.ShowErrorMessage(0, new StatusMessage("ActivityExecution_General", "Internal error while running Activity."));
                    }
                }
                else if ((errorBehaviour & RuntimeErrorBehaviour.OnErrorShowMessageBox) == RuntimeErrorBehaviour.OnErrorShowMessageBox)
                {
                    string errorMessage;
                    if (palException.IsLocalized())
                    {
                        // The message box uses the formatted localization key when there is one,
                        // and otherwise the general activity-execution text.
                        errorMessage = ModelTranslations.FormatMessage(palException.LocalizationKey, palException.LocalizationArguments);
                    }
                    else
                    {
                        errorMessage = ModelTranslations.FormatMessage(MessagesKeys.ActivityExecution_General);
                    }

                    ScreenHelper.ShowErrorDialog(
                        controller.TerminalShell,
                        controller.DefaultDialogTitle,
                        errorMessage);
                }
            }
        }
    }
}
