namespace Telbezo.Palplus.LocalTerminal.Application.Screens.JobExecution
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Telbezo.Palplus.Base.ParameterFramework;
    using Telbezo.Palplus.LocalTerminal.Application.Main;
    using Telbezo.Palplus.LocalTerminal.Application.Main.JobExecution;
    using Telbezo.Palplus.LocalTerminal.UIFramework;
    using Telbezo.Palplus.Scheduler.JobExecution;
    using Telbezo.Palplus.Resources;
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.Exceptions;
    using Telbezo.Palplus.PalPlusApi.Task;
    
    /// <summary>
    /// ViewModel of the main screen for the local terminal containing
    /// basic information about the current module and access to the
    /// most important actions.
    /// </summary>
    public class JobExecutionScreenModel : ApplicationScreenModelBase, IJobObservingScreen, IModuleChangesObservingScreen, IDataLoggerObservingScreen, ITaskObservingScreen
    {
        #region Fields

        /// <summary>
        /// Name of the JobProgressInfo property. This field is constant.
        /// </summary>
        public const string JobProgressInfoChanged = "InstructionText";

        /// <summary>
        /// Name of the ModuleList property. This field is constant.
        /// </summary>
        public const string ModuleListChanged = "ModuleList";

        /// <summary>
        /// Name of the JobList property. This field is constant.
        /// </summary>
        public const string JobListChanged = "JobList";

        /// <summary>
        /// Our logger.
        /// </summary>
        private static readonly NLog.Logger logger = NLog.LogManager.GetLogger(typeof(JobExecutionScreenModel).FullName);

        /// <summary>
        /// Backing variable of the JobProgressInfo property.
        /// </summary>
        private string jobProgressInfo;

        /// <summary>
        /// Object for updating the ModuleList property.
        /// </summary>
        private ModuleUpdater moduleUpdater;

        /// <summary>
        /// List with names of the current module, lot and active job.
        /// This list contains three elements.
        /// </summary>
        private readonly IList<string> jobNameList;

        /// <summary>
        /// Mapping of parameter names to their corresponding display names.
        /// </summary>
        private readonly Dictionary<string, string> displayNames = new Dictionary<string, string>();

        /// <summary>
        /// Backing variable for the UserActions property.
        /// </summary>
        private readonly List<IUserAction> userActions = new List<IUserAction>();

        #endregion Fields

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="JobExecutionScreenModel"></see> class.
        /// </summary>
        /// <param name="jobs">List with names of the module, lot and job.</param>
        public JobExecutionScreenModel(IEnumerable<string> jobs)
        {
            // The list is copied once here, so later changes to the caller's sequence do not
            // affect which jobs are prepared.
            this.jobNameList = jobs.ToList();
        }
        #endregion Constructors and Destructors

        #region clean up call
        /// <summary>
        /// Clean up resources before items are removed from memory.
        /// </summary>
        /// <param name="disposing">True if items are being removed, false otherwise.</param>
        protected override void Dispose(bool disposing)
        {
            // The updater may already be gone because deactivation also disposes it; the null
            // check makes a second release a no-op.
            if (disposing && this.moduleUpdater != null)
            {
                this.moduleUpdater.Dispose();
                this.moduleUpdater = null;
            }

            base.Dispose(disposing);
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets the user actions for the MainScreenModel.
        /// </summary>
        public override IEnumerable<IUserAction> UserActions
        {
            get
            {
                return this.userActions;
            }
        }
        /// <summary>
        /// Gets the dispaly name of the specified parameter.
        /// </summary>
        /// <param name="name">Name of the parameter.</param>
        /// <returns>Display name of the parameter.</returns>
        public string GetDisplayNameOfParameter(string name)
        {
            // Unknown names yield "?" instead of throwing, so the view can show a placeholder.
            if (!this.displayNames.ContainsKey(name))
            {
                return "?";
            }

            return this.displayNames[name];
        }

        /// <summary>
        /// The current machine operation mode (local, remote)
        /// </summary>
        /// <param name="stateDescription">Current operation mode.</param>
        public void OnOperationModeChanged(StateDescription stateDescription)
        {
        }

        /// <summary>
        /// Subscribes to the job executor and shows the latest status when the screen is activated.
        /// </summary>
        /// <param name="sender">caller of this method.</param>
        /// <param name="e">arguments for this method.</param>
        protected override void HandleScreenActivated(object sender, EventArgs e)
        {
            TerminalController controller = this.Controller;
            if (controller == null)
            {
                return;
            }
            // Subscribed on every activation and removed on deactivation, so the handler is
            // attached at most once while the screen is active.
            controller.JobExecutor.JobExecutionFinished += HandleJobExecutionFinishedRecevied;

            // While the background preparation runs, the progress text set at creation is kept
            // instead of being overwritten by the controller's last status.
            if (this.IsInitializing)
            {
                // Dont change the status info of the task since we currently preload all templates.
            }
            else
            {
                // We initialized all templates, show the current status report of the job executor.
                this.JobProgressInfo = controller.LatestStatusMessage;
            }
        }

        /// <summary>
        /// Unsubscribes from the job executor and releases the module updater when the screen is deactivated.
        /// </summary>
        /// <param name="sender">caller of this method.</param>
        /// <param name="e">arguments for this method.</param>
        protected override void HandleScreenDeactivated(object sender, EventArgs e)
        {
            TerminalController controller = this.Controller;
            if (controller == null)
            {
                return;
            }
            // Must mirror the subscription made on activation; otherwise a hidden screen would
            // still react to the finished event and switch screens.
            controller.JobExecutor.JobExecutionFinished -= this.HandleJobExecutionFinishedRecevied;

            // The updater is released on every deactivation and rebuilt in HandleScreenShown, so
            // module updates stop while the screen is hidden.
            if (this.moduleUpdater != null)
            {
                this.moduleUpdater.Dispose();
                this.moduleUpdater = null;
            }
        }

        /// <summary>
        /// Starts the preparation and execution of the jobs when the screen is created.
        /// </summary>
        /// <param name="sender">caller of this method.</param>
        /// <param name="e">arguments for this method.</param>
        protected override void HandleScreenCreated(object sender, EventArgs e)
        {
            TerminalController controller = this.Controller;
            if (controller == null)
            {
                return;
            }

            this.InitializeMenuActions();

            // Captured here on the UI thread so the continuation callbacks below run on the UI
            // thread and may touch properties and show dialogs.
            var uiScheduler = PalPlusApi.Task.TaskScheduler.FromCurrentSynchronizationContext();
            // StartJobExecution does database access and starts the jobs, so it runs off the UI
            // thread.
            var task = new PalPlusApi.Task.Task(StartJobExecution, null, TaskCreationOptions.LongRunning);
            task.ContinueWith(new Continuation
            {
                OnRefuse = (t) =>
                {
                    // Exception was not handled
                    logger.ErrorException("Start Job Execution failed : ", t.Exception);
                    // This branch does not clear the progress text, so the preparing message stays
                    // visible behind the error dialog.
                    ScreenHelper.ShowErrorDialog(controller.TerminalShell, TerminalResources.DialogTitle_MachineServiceRTC, t.Exception.Message);
                },
                OnFail = (t) =>
                {
                    // Exception was handled
                    logger.ErrorException("Start Job Execution failed : ", t.Exception);
                    this.JobProgressInfo = string.Empty;
                    ScreenHelper.ShowErrorDialog(controller.TerminalShell, TerminalResources.DialogTitle_MachineServiceRTC, t.Exception.Message);
                },
                OnSucceed = (t) =>
                {
                    this.JobProgressInfo = string.Empty;
                    // Only after a successful start does the screen offer a way forward to the
                    // running job list.
                    this.DefaultUserAction = new GenericUserAction("Next", TerminalResources.MenuItem_NextStep, () =>
                    {
                        controller.ActivateNextScreen(new JobListExecutionScreenView(), new JobListExecutionScreenModel(false));
                    });
                },
                OnTerminate = (t) => 
                {
                    // Runs after any outcome, so the back key is unblocked whether preparation
                    // succeeded or failed.
                    this.IsInitializing = false;
                }
            }, uiScheduler);

            // The flag is set right after Start; since the continuation is queued to this UI
            // thread, OnTerminate cannot clear it before this assignment runs.
            task.Start();
            this.IsInitializing = true;
            this.JobProgressInfo = TerminalResources.InfoText_PreparingSamples;
        }

        /// <summary>
        /// Updates the controls when the page is being shown.
        /// </summary>
        /// <param name="sender">caller of this method.</param>
        /// <param name="e">arguments for this method.</param>
        protected override void HandleScreenShown(object sender, EventArgs e)
        {
            TerminalController controller = this.Controller;
            if (controller != null)
            {
                // initialize the module updater.
                if (this.moduleUpdater == null)
                {
                    // Created lazily on first show and again after each deactivation disposed it.
                    this.moduleUpdater = new ModuleUpdater(controller);

                    this.moduleUpdater.ModulesChanged += (s, args) =>
                    {
                        this.OnPropertyChanged(ModuleListChanged);
                    };
                }

                // Re-enabled on every show, including when an existing updater is reused.
                this.moduleUpdater.Enabled = true;
            }
        }

        #endregion Methods        
        #region Private Methods
        /// <summary>
        /// Initializes the menu actions.
        /// </summary>
        private void InitializeMenuActions()
        {         
        }

        /// <summary>
        /// Gets sets the user information.
        /// </summary>
        public string JobProgressInfo
        {
            get
            {
                return this.jobProgressInfo;
            }

            private set
            {
                this.jobProgressInfo = value;
                // Raised with the constant value "InstructionText", which the view compares
                // against, not with the property's own name.
                this.OnPropertyChanged(JobProgressInfoChanged);
            }
        }
        /// <summary>
        /// Starts the current job.
        /// </summary>
        private void StartJobExecution()
        {
            TerminalController controller = this.Controller;
            if (controller == null)
            {
                return;
            }
            // Jobs are collected first and handed over together, so one invalid job stops the
            // whole batch before anything runs.
            List<SampleData> dataList = new List<SampleData>();

            try
            {
                // Cache to avoid accessing the local database multiple times.
                var methodDescriptions = new Dictionary<string, MethodDescription>();

               foreach (var job in this.jobNameList)
               {
                   // Job names are dot-separated; the part before the first dot is used as the
                   // sample name in messages and in AssociatedJobName.
                   JobDescription jobDescription = controller.MachineServices.ScriptStorageService.GetJob(job);

                    // Validate the sample parameters.
                    if (controller.JobExecutor.AdjustParameters(jobDescription.SampleParameters).Any())
                    {
                        string message = string.Format(TerminalResources.DialogText_InvalidSampleParameters, job.Split('.').ElementAt(0));
                        logger.Debug(message);
                        throw new PalInvalidOperationException(message);
                    }

                    // Get the MethodDescription of the job.
                    string methodName = controller.MachineServices.ScriptStorageService.GetAllStoredMethodNames().ToList().FirstOrDefault(p => p.Split('.').ElementAt(0).EndsWith(jobDescription.MethodName));
                    if (string.IsNullOrEmpty(methodName))
                    {
                        throw new PalOperationFailedException("methodName is not vlaid.");
                    }

                    // Each method is loaded and validated only once per batch, even when several
                    // jobs share it.
                    if (!methodDescriptions.ContainsKey(methodName))
                    {
                        MethodDescription methodDescription = controller.MachineServices.ScriptStorageService.GetMethod(methodName);
                        if (controller.JobExecutor.AdjustParameters(methodDescription.Parameters).Any())
                        {
                            // Uses the second dot-separated part of the job name, so a job name
                            // without a dot throws here; that lands in the catch below.
                            string message = string.Format(TerminalResources.DialogText_InvalidMethodParameters, job.Split('.').ElementAt(1));
                            logger.Debug(message);
                            throw new PalInvalidOperationException(message);
                        }

                        // The method is read from storage a second time; the validated instance
                        // above is not the one cached.
                        methodDescriptions.Add(methodName, controller.MachineServices.ScriptStorageService.GetMethod(methodName));
                    }

                    MethodDescription method = methodDescriptions[methodName];

                    string plainTextScript = method.ScriptDescription.Script;

                    // Method parameters come before sample parameters, so a method parameter
                    // pointing at a carrier wins over a sample one.
                    string role = this.DefineConnectionRole(method.Parameters.Concat(jobDescription.SampleParameters).ToList());

                    dataList.Add(new SampleData
                    {
                        JobDescription = jobDescription,
                        MethodDescription = method,
                        AssociatedJobName = job.Split('.').ElementAt(0),
                        PlainTextScript = plainTextScript,
                        Role = role
                   });
                }
                 
                // Check if the received JobList has been terminated last time,
                // if it so, clear the jobExecutor's JobLists.
                controller.JobExecutor.CheckJobList();

                controller.JobExecutor.ExecuteJobs(dataList);
            }
            catch (Exception ex)
            {      
                // this is a thread, always throw cosumer-consumable exception.
                logger.Debug(ex.Message + "\n" + ex.StackTrace);
                // Every failure, including the validation ones, is rethrown as this type so the
                // continuation's OnFail shows the message.
                throw new PalOperationFailedException(ex.Message);
            }
        }

        /// <summary>
        /// Defines the role of a sample for the knowledge of its carrier.
        /// </summary>
        /// <param name="parameters">List of parameters to examine.</param>
        /// <returns>Role of the sample.</returns>
        private string DefineConnectionRole(IList<IParameter> parameters)
        {
            if (parameters == null)
            {
                throw new ArgumentNullException("parameters");
            }

            TerminalController controller = this.Controller;
            if (controller == null)
            {
                return string.Empty;
            }

            IParameter parameter = null;

            // Check glass cassette container...
            foreach (var gcContainer in controller.MachineServices.DataService.GetMachineObjectsReferences(MachineObjectReference.FromDescription("GCDescription")))
            {   
                parameter = parameters.FirstOrDefault(p => p.Value is MachineObjectReference && (p.Value as MachineObjectReference).ObjectId.Equals(gcContainer.ObjectId));
                if (parameter != null)
                {
                    break;
                }
            }

            // Check load container... 
            if (parameter == null)
            { 
                foreach (var loadContainer in controller.MachineServices.DataService.GetMachineObjectsReferences(MachineObjectReference.FromDescription("LCDescription")))
                {
                    parameter = parameters.FirstOrDefault(p => p.Value is MachineObjectReference && (p.Value as MachineObjectReference).ObjectId.Equals(loadContainer.ObjectId));

                    if (parameter != null)
                    {
                        break;
                    }
                }
            }

            // With no matching carrier reference, the sample is attributed to the terminal.
            if (parameter == null || !(parameter.Value is MachineObjectReference))
            {
                return "Terminal";
            }
            else
            {
                return (parameter.Value as MachineObjectReference).ObjectName;
            }
        }

        /// <summary>
        /// handles status updating when the job execution is finished.
        /// </summary>
        /// <param name="sender">caller, job executor.</param>
        /// <param name="e">arguments of the terminal job executor finished event.</param>
        private void HandleJobExecutionFinishedRecevied(object sender, EventArgs e)
        {
            // The event comes from the executor and may arrive off the UI thread, so the screen
            // switch is marshalled.
            this.Controller.TerminalShell.RunInUIThread(() =>
            {
                this.Controller.ActivateNextScreen(new JobListExecutionScreenView(), new JobListExecutionScreenModel(true));
            });
        }

        /// <summary>
        /// Gets or sets the IsInitializing flag. True if the screen is being initialized, false otherwise.
        /// </summary>
        private bool IsInitializing
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the list of modules attached to the machine.
        /// </summary>
        internal IEnumerable<ModuleUpdater.ModuleData> ModuleList
        {
            get
            {
                if (this.moduleUpdater != null)
                {
                    return this.moduleUpdater.Modules;
                }

                // An empty array rather than null, so the view can enumerate without a check while
                // no updater exists.
                return new ModuleUpdater.ModuleData[0];
            }
        }

        #endregion

        public override string StatusText
        {
            get
            {
                return TerminalResources.StatusText_LocalScript;
            }
        }

        /// <summary>
        /// Called if the user presses the Back key on his device.
        /// </summary>
        public override void HandleBackButtonPressed()
        {
            TerminalController controller = this.Controller;
            if (controller == null)
            {
                return;
            }
            // Ignore back button up until the local job is initialized completely!
            if (!controller.JobExecutor.IsRunning && !IsInitializing)
            {
                base.HandleBackButtonPressed();
            }
        }

        /// <summary>
        /// Called if the user presses the home button.
        /// </summary>
        public override void HandleHomeButtonPressed()
        {
            TerminalController controller = this.Controller;
            if (controller == null)
            {
                return;
            }
            // Unlike Back, Home is not blocked during preparation, only while the executor reports
            // running.
            if (!controller.JobExecutor.IsRunning)
            {
                base.HandleHomeButtonPressed();
            }
        }

        #region interfaces

        /// <summary>
        /// Raised when the error message has changed.
        /// </summary>
        /// <param name="errorMessage">new error message.</param>
        public void OnErrorMessageChanged(string errorMessage)
        {
            TerminalController controller = this.Controller;
            // Empty messages are ignored so no empty dialog appears.
            if (controller == null || string.IsNullOrEmpty(errorMessage))
            {
                return;
            }
            Controller.TerminalShell.RunInUIThread(() =>
            {
                ScreenHelper.ShowErrorDialog(controller.TerminalShell, controller.DefaultDialogTitle, errorMessage);
            });
        }

        /// <summary>
        /// This method gets called if the status message has changed, e.g. the executor inform the listener
        /// to refresh the job list.
        /// </summary>
        /// <param name="statusMessage">New status message.</param>
        public void OnStatusMessageChanged(string statusMessage)
        {
            this.JobProgressInfo = statusMessage;
            // A status change also makes the view refresh the job list.
            this.OnPropertyChanged(JobListChanged);
        }

        /// <summary>
        /// Notifies if the discribed machine object is in the new state.
        /// </summary>
        /// <param name="machineObject">Machine object which changed.</param>
        /// <param name="changeType">The type of the changes</param>
        public void OnMachineObjectChanged(PalPlusApi.IMachineObjectData machineObject, MachineObjectChangedType changeType)
        {
            if (moduleUpdater != null)
            {
                moduleUpdater.UpdateModule(machineObject, changeType);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the task observing screen expects UI thread synchronisation on data changed or not.
        /// </summary>
        public bool ExpectsUIThreadSynchronisation
        {
            // False: callbacks arrive on the notifying thread and the view marshals itself, as
            // CreateModuleInfoList does with Invoke.
            get { return false; }
        }

        /// <summary>
        /// notification whenever a subscription value is changed and the recall rate is reached.
        /// </summary>
        /// <param name="objectId">The object that holds the value.</param>
        /// <param name="parameterName">The name of the parameter holding the new value.</param>
        /// <param name="value">new value.</param>
        /// <param name="subscriptionTopic">The topic of the subscription that produced this data change.</param>
        public void OnDataChanged(Guid objectId, string parameterName, object value, SubscriptionTopics subscriptionTopic)
        {
            if (moduleUpdater != null)
            {
                moduleUpdater.UpdateSubscriptionValue(objectId, parameterName, value, subscriptionTopic);
            }
        }
        #endregion
    }
}
