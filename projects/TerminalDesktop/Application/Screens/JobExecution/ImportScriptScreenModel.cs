using System;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Task;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens.JobExecution
{
    /// <summary>
    /// Model to import a script into user's script files in the machine.
    /// </summary>
    public class ImportScriptScreenModel : ApplicationScreenModelBase
    {
        /// <summary>
        /// Message type name for "InstructionText modified" event.
        /// </summary>
        public const string InstructionInfoChanged = "InstructionText";

        /// <summary>
        /// Message type name for "ScriptInfoList modified" event.
        /// </summary>
        public const string ScriptInfoChanged = "scriptInfos";
    
        /// <summary>
        /// Logger instance.
        /// </summary>
        private static readonly NLog.Logger logger = NLog.LogManager.GetLogger(typeof(ImportScriptScreenModel).FullName);

        /// <summary>
        /// Instruction text that will be shown in instruction area.
        /// </summary>
        private string instructionText = string.Empty;

        /// <summary>
        /// The list to store the scripts information read from USB Flash disk.
        /// </summary>
        private readonly System.Collections.Generic.List<ScriptInfo> scriptInfos = new System.Collections.Generic.List<ScriptInfo>();

        /// <summary>
        /// Indicate if import is running.
        /// </summary>
        private bool isImportRunning;

        /// <summary>
        /// Gets the status text base.
        /// </summary>
        public override string StatusText
        {
            get
            {
                return TerminalResources.StatusText_ImportScript;
            }
        }

        /// <summary>
        /// Gets the default User Action for current screen.
        /// </summary>
        public override IUserAction DefaultUserAction
        {
            get { return this.ImportScriptUserAction; }
        }

        /// <summary>
        ///  Gets or sets InstructionText for the current screen.
        /// </summary>
        public string InstructionText
        {
            get
            {
                return this.instructionText;
            }

            protected set
            {
                // The null check guards the Equals call. Setting the same text again raises no
                // event.
                if (this.instructionText == null || !this.instructionText.Equals(value))
                {
                    this.instructionText = value;
                    this.OnPropertyChanged(InstructionInfoChanged);
                }
            }
        }

        /// <summary>
        /// Gets ScriptInfos to show them in the script list on constant window
        /// </summary>
        public System.Collections.Generic.IEnumerable<ScriptInfo> ScriptInfos
        {
            get
            {
                return this.scriptInfos;
            }
        }

        /// <summary>
        /// Gets a value indicating whether importing is running. True when
        /// it's running, or else false.
        /// </summary>
        public bool IsImportRunning
        {
            get
            {
                return this.isImportRunning;
            }

            protected set
            {
                // Every assignment raises ActionsChanged, even one that does not change the value,
                // so the import button and navigation are always re-evaluated.
                this.isImportRunning = value;
                this.OnActionsChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Import current script into the script file in the machine.
        /// </summary>
        public void ImportScriptAsync()
        {
            TerminalController control = this.Controller;
            if (control == null)
            {
                return;
            }

            // Find all the selected script files to import
            System.Collections.Generic.List<ScriptInfo> scriptsToImport = this.ScriptInfos.Where(scriptInfo => scriptInfo.IsSelected).ToList();
            // With nothing selected the method does nothing: no task is created and maintenance
            // mode is not entered.
            if (scriptsToImport.Count > 0)
            {
                var importFileTask =
                    new Task(
                        () =>
                        {
                            // Scripts are imported one by one in list order. The first exception
                            // stops the loop and skips the remaining scripts, while the ones
                            // already imported stay in the machine.
                            foreach (ScriptInfo script in scriptsToImport)
                            {
                                control.MachineServices.ScriptStorageService.ImportScriptFile(script.ScriptName);
                            }
                        },
                        null,
                        CancellationToken.None,
                        TaskCreationOptions.LongRunning,
                        TaskScheduler.Default);
                // The scheduler is captured here on the UI thread, so every continuation, which
                // shows dialogs and changes properties, runs on the UI thread.
                var ui = TaskScheduler.FromCurrentSynchronizationContext();
                importFileTask.ContinueWith(
                    new Continuation()
                        {
                            OnFail = t =>
                            {
                                logger.ErrorException("Import script file failed.", t.Exception);
                                if (t.Exception != null)
                                {
                                    // The task wraps the failure in an aggregate exception, so
                                    // InnerException is checked to tell an invalid script apart
                                    // from any other import error.
                                    if (t.Exception.InnerException is PalInvalidOperationException)
                                    {
                                        ScreenHelper.ShowErrorDialog(control.TerminalShell, control.DefaultDialogTitle, TerminalResources.DialogText_ImportScriptIsInvalid);
                                    }
                                    else
                                    {
                                        ScreenHelper.ShowErrorDialog(control.TerminalShell, control.DefaultDialogTitle, TerminalResources.DialogText_ImportScriptFailed);
                                    }
                                }
                                
                                // After a failure the instruction text is reset to the default
                                // import prompt.
                                this.InstructionText = TerminalResources.InfoText_ImportScript;        
                            },
                            OnRefuse = t =>
                            {
                                logger.ErrorException("Import script file failed.", t.Exception);
                                if (t.Exception != null)
                                {
                                    if (t.Exception.InnerException is PalInvalidOperationException)
                                    {
                                        ScreenHelper.ShowErrorDialog(control.TerminalShell, control.DefaultDialogTitle, TerminalResources.DialogText_ImportScriptIsInvalid);
                                    }
                                    else
                                    {
                                        ScreenHelper.ShowErrorDialog(control.TerminalShell, control.DefaultDialogTitle, TerminalResources.DialogText_ImportScriptFailed);
                                    }
                                }

                                this.InstructionText = TerminalResources.InfoText_ImportScript;
                            },
                            OnSucceed = t =>
                            {
                                // reset scriptInfos
                                ScreenHelper.ShowInfoDialog(control.TerminalShell, control.DefaultDialogTitle, TerminalResources.InfoText_ImportScriptFinished);
                                // On success every selection is cleared, so the same files are not
                                // imported twice.
                                foreach (ScriptInfo info in this.ScriptInfos)
                                {
                                    info.IsSelected = false;
                                }
                            },
                            OnTerminate = t =>
                            {
                                // OnTerminate runs after every outcome. It ends maintenance mode,
                                // then reloads the USB list so the name-exists flags reflect the
                                // newly imported scripts, then lets the view rebuild.
                                this.IsImportRunning = false;
                                this.EndMaintenanceMode();
                                this.LoadScriptFileNames();
                                this.OnPropertyChanged(ScriptInfoChanged);
                                this.OnActionsChanged(EventArgs.Empty);
                            }
                        },
                    ui);

                try
                {
                    // The import starts only after maintenance mode is entered. If it cannot be
                    // entered, the task is never started, so none of its continuations fire and
                    // IsImportRunning stays false.
                    if (this.StartMaintenanceMode())
                    {
                        this.IsImportRunning = true;
                        importFileTask.Start();
                    }
                    else
                    {
                        ScreenHelper.ShowErrorDialog(
                            control.TerminalShell,
                            control.DefaultDialogTitle,
                            ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));
                    }
                }
                catch (PalException e)
                {
                    logger.Debug("Robot ist busy. Import script is not possible. {0}", e.Message);
                    // Maintenance mode is ended here because the PalException may be thrown after
                    // it was entered, and the OnTerminate continuation does not run when the task
                    // never started.
                    this.EndMaintenanceMode();
                    ScreenHelper.ShowErrorDialog(
                        control.TerminalShell,
                        control.DefaultDialogTitle,
                        ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));
                }
            }
        }

        /// <summary>
        /// Gets user action to import script file from USB Flash disk.
        /// </summary>
        public IUserAction ImportScriptUserAction { get; private set; }

        /// <summary>
        /// Handle behavior in main area when back button is pressed.
        /// </summary>
        public override void HandleBackButtonPressed()
        {
            // Import scripts from USB flash disk is longer running process, it is not proper to block it.
            if (!this.IsImportRunning)
            {
                base.HandleBackButtonPressed();
            }
        }

        /// <summary>
        /// Handle behavior in main area when home button is pressed.
        /// </summary>
        public override void HandleHomeButtonPressed()
        {
            // Import scripts from USB flash disk is longer running process, it is not proper to block home button.
            if (!this.IsImportRunning)
            {
                base.HandleHomeButtonPressed();
            }
        }

        /// <summary>
        /// Handle behaviour in main area when both function buttons are pressed.
        /// </summary>
        public override void HandleBothFunctionButtonsPressed()
        {
        }

        /// <summary>
        /// Handle behaviour in main area when stop button is pressed.
        /// </summary>
        public override void HandleStopButtonPressed()
        {
            // Cancel is not used to import script files, user have to select import manual.
            // The live cycle is long enough to set this manual should not be cancelled.
        }

        /// <summary>
        /// Event-handler which is executed when an screen is no longer active.
        /// This is the opposite to <see cref="HandleScreenActivated"/>.
        /// </summary>
        /// <param name="sender">the object (normally screen model) which fired the event.</param>
        /// <param name="e">the event arguments + any event specific information.</param>
        protected override void HandleScreenDeactivated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Event-handler which is executed when a screen has been created and initialized.
        /// </summary>
        /// <param name="sender">the object (normally screen model) which fired the event.</param>
        /// <param name="e">the event arguments + any event specific information.</param>
        protected override void HandleScreenCreated(object sender, EventArgs e)
        {
            this.ImportScriptUserAction = new GenericUserAction
                                              {
                                                  Name = "ImportScript",
                                                  Text = TerminalResources.MenuItem_ImportScriptFile,
                                                  IsAvailableMethod = () => true,
                                                  IsExecutableMethod = () =>
                                                                           {
                                                                               // Import is allowed only when the screen can be
                                                                               // edited, the machine is idle or waiting, at least
                                                                               // one script is selected, and no import is already
                                                                               // running.
                                                                               if (this.CanBeEdited)
                                                                               {
                                                                                   if (this.IsMachineIdleOrWaiting())
                                                                                   {
                                                                                       if (this.ScriptInfos.Any(p => p.IsSelected))
                                                                                       {
                                                                                           return !this.IsImportRunning;
                                                                                       }
                                                                                   }
                                                                               }

                                                                               return false;
                                                                           },
                                                  ActionMethod = this.ImportScriptAsync
                                              };
        }

        /// <summary>
        /// Event-handler which is executed when an screen has been shown to the user.
        /// This is the opposite to <see cref="HandleScreenConcealed"/>
        /// </summary>
        /// <param name="sender">the object (normally screen model) which fired the event.</param>
        /// <param name="e">the event arguments + any event specific information.</param>
        protected override void HandleScreenShown(object sender, EventArgs e)
        {
            // On each show the list is re-read from the USB disk before the instruction text is
            // chosen, because that choice depends on whether any scripts were found.
            this.CanBeEdited = true;
            this.LoadScriptFileNames();
            this.SetInstructionInfo();
        }

        /// <summary>
        /// Event-handler which is executed when an screen has been made visible.
        /// This may happen even if the screen has not yet been fully rendered to the
        /// user, e.g. because other non modal screens are showed above. This is the opposite to
        /// <see cref="HandleScreenDeactivated"/>. You can expect that the object specified
        /// in sender implements <see cref="IScreenModel"/>.
        /// </summary>
        /// <param name="sender">the object (normally screen model) which fired the event.</param>
        /// <param name="e">the event arguments + any event specific information.</param>
        protected override void HandleScreenActivated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Set InstructionInfo based on whether there is any script files.
        /// </summary>
        private void SetInstructionInfo()
        {
            if (this.ScriptInfos.Any())
            {
                this.InstructionText = TerminalResources.InfoText_ImportScript;
            }
            else
            {
                this.InstructionText = TerminalResources.InfoText_NoScriptFiles;
            }
        }

        /// <summary>
        /// Loads script file names from USB disk and converts them to ScriptInfo objects.
        /// </summary>
        private void LoadScriptFileNames()
        {
            TerminalController control = this.Controller;
            if (control == null)
            {
                return;
            }

            try
            {
                // The list is cleared first, so if reading the disk fails the screen shows an
                // empty list and not stale entries.
                this.scriptInfos.Clear();
              
                // Gets file names from USB Flash
                var scriptFilesFromFlash = MachineServices.ScriptStorageService.GetScriptFilesOnUsbDisk().ToList();
                foreach (var scriptFileName in scriptFilesFromFlash)
                {
                    var scriptInfo = new ScriptInfo(scriptFileName);
                    // Each file name is checked against the machine's stored scripts using
                    // Guid.Empty. A name that already exists cannot be selected later.
                    scriptInfo.IsNameExisting = control.MachineServices.ScriptStorageService.HasScript(Guid.Empty, scriptFileName);
                    this.scriptInfos.Add(scriptInfo);
                }
            }
            catch (PalException e)
            {
                logger.ErrorException("Cannot get script files: ", e);
                // On a PalException the list is emptied again, dropping any partly read entries.
                this.scriptInfos.Clear();
            }

            // The change is raised on success and on failure alike, so the view always rebuilds
            // its list.
            this.OnPropertyChanged(ScriptInfoChanged);
        }

        /// <summary>
        /// Changes the selection status of the script file.
        /// </summary>
        /// <param name="scriptInfo">info of the script file to be changed selction status</param>
        public void ChangeSelection(ScriptInfo scriptInfo)
        {
            if (scriptInfo == null)
            {
                throw new ArgumentNullException("scriptInfo");
            }

            TerminalController control = this.Controller;
            if (control == null)
            {
                return;
            }

            // Both checks apply only when selecting. Deselecting is always allowed, so a selected
            // item can still be cleared.
            if (!scriptInfo.IsSelected && scriptInfo.IsNameExisting)
            {
                ScreenHelper.ShowErrorDialog(control.TerminalShell, control.DefaultDialogTitle, TerminalResources.DialogText_ImportScriptFilenameExists);
                return;
            }

            if (!scriptInfo.IsSelected && !scriptInfo.IsNameValid)
            {
                ScreenHelper.ShowErrorDialog(control.TerminalShell, control.DefaultDialogTitle, TerminalResources.DialogText_ImportScriptInvalidFilename);
                return;
            }

            scriptInfo.IsSelected = !scriptInfo.IsSelected;
            this.OnActionsChanged(EventArgs.Empty);
        }
    }
}
