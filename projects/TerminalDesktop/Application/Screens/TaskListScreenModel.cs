using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    /// <summary>
    /// Stellt Daten und Methoden bereit, um
    /// einen Screen darzustellen, auf dem Aufgaben gelistet werden, die dann aufgerufen werden 
    /// können. Eine Aufgabe wird erledigt, wenn der Service auf der Engine mit gueltigen Daten
    /// aufgerufen wurde.
    /// </summary>
    public abstract class TaskListScreenModel : ApplicationScreenModelBase
    {
        #region constants and statics
        /// <summary>
        /// The name of the TaskList property. The view should handle a PropertyChanged
        /// event that with this property name.
        /// </summary>
        public const string TaskListChanged = "TaskList";

        /// <summary>
        /// The name of the TaskStatusChanged property. The view should handle a PropertyChanged
        /// event that with this property name.
        /// </summary>
        public const string TaskStatusChanged = "TaskStatusChanged";

        #endregion

        #region member fields

        /// <summary>
        /// Stays null until HandleScreenCreated finds at least one task; DoTask does nothing while
        /// it is null.
        /// </summary>
        private TaskItem selectedTask = null;
        /// <summary>
        /// Remembered across the round trip to the task's own screen so HandleScreenActivated knows
        /// which item the returned result belongs to.
        /// </summary>
        private TaskItem executedTask = null;

        private List<TaskItem> taskList = new List<TaskItem>();

        #endregion

        #region public interface

        /// <summary>
        /// Returns the instruction text of the screen.
        /// </summary>
        public abstract string InstructionText { get; }
          
        /// <summary>
        /// Returns an enumeration of the tasks.
        /// </summary>
        protected abstract IEnumerable<TaskItem> CreateTasks();

        #endregion

        #region Overrides

        /// <summary>
        /// Unused property
        /// </summary>
        public override string StatusText
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Returns the list of available tasks.
        /// </summary>
        public IEnumerable<TaskItem> TaskList
        {
            // Filtered lazily on every read, so availability is re-evaluated each time the list is
            // enumerated; callers that need a stable snapshot must copy it, as the view does with
            // ToArray.
            get { return taskList.Where(x => x.IsAvailable); }
            protected set
            {
                if (value != null)
                {
                    // Replaces the contents in place rather than the list object; a null value is
                    // ignored and keeps the old tasks and selection.
                    taskList.Clear();
                    taskList.AddRange(value);

                    // Clearing the selection forces the view to pick none until a new one is set,
                    // since the old item may not be in the new list.
                    this.selectedTask = null;

                    OnPropertyChanged(TaskListChanged);
                }
            }
        }

        /// <summary>
        /// Returns or sets the selected task.
        /// </summary>
        public TaskItem SelectedTask
        {
            get
            {
                return this.selectedTask;
            }
            set
            {
                // Null is ignored, so once a task is selected the selection can only be moved,
                // never cleared, through this setter.
                if (value != null)
                {
                    this.selectedTask = value;
                }
            }
        }

        /// <summary>
        /// Executes the currently selected task.
        /// </summary>
        public void DoTask()
        {
            if (selectedTask != null)
            {
                // Executability is checked at the moment of execution, not when the task was
                // selected, so a precondition that changed in between is honoured.
                if (selectedTask.IsExecutable)
                {
                    // Recorded before Execute so the result delivered on reactivation can be
                    // matched to this task even if the action switches screens synchronously.
                    this.executedTask = this.selectedTask;
                    this.executedTask.Execute();
                }
                else
                {
                    UIFramework.ScreenHelper.ShowInfoDialog(Controller.TerminalShell, TerminalResources.DialogTitle_ExecuteTask, selectedTask.NotExecutableInfo);
                }
            }
        }

        /// <summary>
        /// Unused method
        /// </summary>
        protected override void HandleScreenDeactivated(object sender, EventArgs e)
        {            
        }

        /// <summary>
        /// Set the Screen Controller and create the Actions available
        /// for this screen.
        /// </summary>
        protected override void HandleScreenCreated(object sender, EventArgs e)
        {            
            TerminalController controller = this.Controller as TerminalController;
            // Without a TerminalController the task list stays empty and nothing is selected.
            if (controller != null)
            {
                // Can the screen be edited?
                this.CanBeEdited = controller.CheckMaintenanceAccess();

                // fill tasklist
                this.taskList = CreateTasks().ToList();

                // An empty task list leaves selectedTask null.
                if (taskList.Any())
                {
                    // select default
                    this.selectedTask = taskList.FirstOrDefault(x => x.IsAvailable);

                    // prefer the first executable task
                    foreach (TaskItem task in taskList)
                    {
                        // Only tasks that TaskList shows are preselected.
                        if (task.IsExecutable && task.IsAvailable)
                        {
                            this.selectedTask = task;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks if the return of the task was not canceled. If this is true, the 
        /// next executable and available task will be selected.
        /// </summary>
        protected override void HandleScreenActivated(object sender, EventArgs e)
        {
            ScreenEventArgs args = e as ScreenEventArgs;
            if (args != null)
            {
                TaskStatus taskStatus = args.Result as TaskStatus;
                // Results of other types, or reactivation without a prior DoTask, leave the state
                // untouched.
                if (taskStatus != null && this.executedTask != null)
                {
                    // A closed task stays closed: a later result reporting IsClosed false cannot
                    // reopen it.
                    if (!this.executedTask.IsClosed)
                    {
                        this.executedTask.IsClosed = taskStatus.IsClosed;
                    }

                    if (this.executedTask.IsClosed)
                    {
                        // select next task
                        for (int i = this.taskList.IndexOf(this.executedTask) + 1; i < this.taskList.Count; i++)
                        {
                            // The next task must be both executable and available.
                            if (this.taskList[i].IsExecutable && this.taskList[i].IsAvailable)
                            {
                                this.selectedTask = this.taskList[i];
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Indicates the status of the last executed step.
        /// </summary>
        public class TaskStatus : IScreenResult
        {
            /// <summary>
            /// Default constructor.
            /// </summary>
            public TaskStatus()
            {
            }

            /// <summary>
            /// True if the task was performed successful or True if any change was made by the user.
            /// </summary>
            public bool IsClosed
            {
                get;
                set;
            }
        }

        /// <summary>
        /// Updates the whole screen.
        /// </summary>
        protected override void HandleScreenShown(object sender, EventArgs e)
        {
            // Each showing rebuilds the whole list, which is how done marks set in
            // HandleScreenActivated reach the view.
            OnPropertyChanged(TaskListChanged);
        }
        #endregion

        #region Nested classes

        /// <summary>
        /// Item thats wraps a task
        /// </summary>
        public class TaskItem
        {
            private readonly string name;
            private readonly string localizedText;
            private readonly Action taskAction;
            private readonly object context;
            private readonly Func<bool> checkAvailability;
            private readonly Func<bool> checkExecutability;

            /// <summary>
            /// Not readonly, because it is assigned after construction through
            /// GatherNotExecutableInfo.
            /// </summary>
            private Func<string> gatherNotExecutableInfo;

            /// <summary>
            /// Constructs a new instance of TaskItem
            /// </summary>
            /// <param name="name"></param>
            /// <param name="localizedText"></param>
            /// <param name="taskAction"></param>
            public TaskItem(string name, string localizedText, Action taskAction)
                : this(name, localizedText, taskAction, null, () => true, () => true)
            {
            }

            /// <summary>
            /// Constructs a new instance of TaskItem
            /// </summary>
            /// <param name="name"></param>
            /// <param name="localizedText"></param>
            /// <param name="taskAction"></param>
            /// <param name="context"></param>
            public TaskItem(string name, string localizedText, Action taskAction, object context)
                : this(name, localizedText, taskAction, context, () => true, () => true)
            {
            }

            /// <summary>
            /// Constructs a new instance of TaskItem
            /// </summary>
            /// <param name="name"></param>
            /// <param name="localizedText"></param>
            /// <param name="taskAction"></param>
            /// <param name="context"></param>
            public TaskItem(string name, string localizedText, Action taskAction, object context, Func<bool>checkAvailability, Func<bool> checkExecutability)
            {
                // Context may be null; every other argument is required.
                if (name == null)
                {
                    throw new ArgumentNullException("name");
                }

                if (localizedText == null)
                {
                    throw new ArgumentNullException("localizedText");
                }

                if (taskAction == null)
                {
                    throw new ArgumentNullException("taskAction");
                }

                if (checkAvailability == null)
                {
                    throw new ArgumentNullException("checkAvailability");
                }

                if (checkExecutability == null)
                {
                    throw new ArgumentNullException("checkExecutability");
                }
                
                this.name = name;
                this.localizedText = localizedText;
                this.taskAction = taskAction;
                this.context = context;
                this.checkAvailability = checkAvailability;
                this.checkExecutability = checkExecutability;
            }

            /// <summary>
            /// The name.
            /// </summary>
            public string Name
            {
                get { return this.name; }
            }

            /// <summary>
            /// The text that is displayed on the screen.
            /// </summary>
            public string LocalizedText
            {
                get { return this.localizedText; }
            }

            /// <summary>
            /// True, when the processing was performed successful.
            /// </summary>
            public bool IsClosed
            {
                get;
                set;
            }

            /// <summary>
            /// True, when the processing should be available.
            /// </summary>
            public virtual bool IsAvailable
            {
                // Evaluated on every read; the delegate should be cheap and free of side effects,
                // as TaskList calls it on each enumeration.
                get { return this.checkAvailability.Invoke(); }
            }

            /// <summary>
            /// True, when the processing can be started (any preconditions are fulfilled)
            /// </summary>
            public bool IsExecutable
            {
                get { return this.checkExecutability.Invoke(); }
            }

            /// <summary>
            /// Info text for UI, when the user attempts to execute a not executable service.
            /// </summary>
            public string NotExecutableInfo
            {
                get
                {
                    if (this.gatherNotExecutableInfo != null)
                        return this.gatherNotExecutableInfo();

                    // Fallback text when no delegate has been set.
                    return ModelTranslations.FormatMessage(MessagesKeys.MessageNotImplemented);
                }
            }

            /// <summary>
            /// Sets a delegate to gather the info for the NotExecutableInfo property.
            /// </summary>
            public Func<string> GatherNotExecutableInfo
            {
                // Write-only; setting null restores the default message.
                set { this.gatherNotExecutableInfo = value; }
            }

            /// <summary>
            /// Executes the processing
            /// </summary>
            public void Execute()
            {
                this.taskAction();
            }
        }

        /// <summary>
        /// Hides the task if the condition returns false.
        /// </summary>
        public class ConditionalTaskItem : TaskItem
        {
            readonly Predicate<string> condition;
            
            public ConditionalTaskItem(string name, string localizedText, Action taskAction, Predicate<string> condition)
                : base(name, localizedText, taskAction)
            {                                
                // The condition is not null-checked; a null condition throws when IsAvailable is
                // read.
                this.condition = condition;
            }

            public ConditionalTaskItem(string name, string localizedText, Action taskAction, object context, Predicate<string> condition)
                : base(name, localizedText, taskAction, context)
            {
                this.condition = condition;
            }


            public ConditionalTaskItem(string name, string localizedText, Action taskAction, object context, Func<bool> checkAvailability, Func<bool> checkExecutability, Predicate<string> condition)
                : base(name, localizedText, taskAction, context, checkAvailability, checkExecutability)
            {
                this.condition = condition;
            }

            public override bool IsAvailable
            {
                // The condition receives the task name, and is only consulted when the base
                // availability check is true.
                get { return base.IsAvailable && this.condition(this.Name); }
            }
        }

        #endregion
    }
}
