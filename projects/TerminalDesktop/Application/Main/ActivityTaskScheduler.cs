namespace Telbezo.Palplus.LocalTerminal.Application.Main
{
  using System;
  using System.Linq;

  using System.Collections.Generic;
  using System.Threading;

  using Telbezo.Palplus.Base.Exceptions;
  using Telbezo.Palplus.Base;

  using Telbezo.Palplus.PalPlusApi;
  using Telbezo.Palplus.PalPlusApi.Task;
  using CancellationToken = Telbezo.Palplus.PalPlusApi.Task.CancellationToken;

  /// <summary>
  /// Represents an <see cref="TaskScheduler"/> -object to process <see cref="Task{IActivityResultData}"/> -objects.
  /// <para>Under this task scheduler the tasks are executed in queued order using a ThreadPool.</para>
  /// <para>This task scheduler could process all tasks which shares a session tokenId.</para>
  /// </summary>
  public class ActivityTaskScheduler : TaskScheduler
  {
    /// <summary>
    /// The logger of this class.
    /// </summary>
    private static readonly NLog.Logger logger = NLog.LogManager.GetLogger(typeof(ActivityTaskScheduler).FullName);

    /// <summary>
    /// The <see cref="IActivitySession"/> -object to execute the tasks with.
    /// </summary>
    private IActivitySession activitySession;

    /// <summary>
    /// A reference to the Machine Services.
    /// </summary>
    private readonly PalMachineServices machineServices;

    /// <summary>
    /// The Robot resources in which the command is executed.
    /// </summary>
    private readonly Telbezo.Palplus.Base.RobotResources resource;

    /// <summary>
    /// Defines the default name of the session opened by the scheduler.
    /// </summary>
    private string scopeName;

    /// <summary>
    /// Gets a new <see cref="Task{IActivityResultData}"> -object to execute the given <see cref="IActivityData"/>.
    /// </summary>
    /// <param name="activity">The <see cref="IActivityData"/> to execute.</param>
    /// <returns>The new <see cref="Task{IActivityResultData}"> -object.</returns>
    /// <exception cref="T:System.ArgumentNullException">The specified activity is a null reference.</exception>
    public static Task<IActivityResultData> CreateActivityTask(IActivityData activity)
    {
      // The task body returns null; the scheduler reads the activity from AsyncState and sets the
      // result itself.
      return new Task<IActivityResultData>(() => null, activity);
    }

    /// <summary>
    /// Gets a new <see cref="Task{IActivityResultData}"> -object to execute the given <see cref="IActivityData"/>.
    /// </summary>
    /// <param name="activity">The <see cref="IActivityData"/> to execute.</param>
    /// <param name="cancellationToken">The new Task.Task<IActivityResultData> -object's CancellationToken.TachTP.CancellationToken</param>
    /// <param name="creationOptions">TaskCreationOptions TaskCreationOptions.PalTP.CreationOptions that control the behavior of the created Task.Task<IActivityResultData> -object.</param>
    /// <returns>The new <see cref="Task{IActivityResultData}"> -object.</returns>
    /// <exception cref="T:System.ArgumentNullException">The activity argument is a null reference.</exception>
    /// <exception cref="T:System.ArgumentOutOfRangeException">
    /// The creationOptions argument specifies an invalid value for TaskCreationOptions.TachIA.CreationOptions.
    /// </exception>
    public static Task<IActivityResultData> CreateActivityTask(IActivityData activity, CancellationToken cancellationToken, TaskCreationOptions creationOptions)
    {
      return new Task<IActivityResultData>(() => null, activity, cancellationToken, creationOptions);
    }

    /// <summary>
    /// Gets a new <see cref="Task{IActivityResultData}"> -object to execute the specified <see cref="IActivityData"/> -objects in queued order.
    /// </summary>
    /// <param name="activities">The <see cref="IEnumerable{IActivityData}"/> with the activities to execute.</param>
    /// <returns>The new <see cref="Task{IActivityResultData}[]"> -object.</returns>
    /// <exception cref="T:System.ArgumentNullException">The specified activities is a null reference.</exception>
    public static Task<IActivityResultData[]> CreateActivityTask(IEnumerable<IActivityData> activities)
    {
      // The enumerable is copied to an array because OnProcessTask only accepts an IActivityData[]
      // or a single IActivityData as state.
      return new Task<IActivityResultData[]>(() => null, activities.ToArray());
    }

    /// <summary>
    /// Gets a new <see cref="Task{IActivityResultData}[]"> -object to execute the given <see cref="IActivityData"/> -objects.
    /// </summary>
    /// <param name="activities">The <see cref="IEnumerable{IActivityData}"/> with the activities to execute.</param>
    /// <param name="cancellationToken">The new Task.Task<IActivityResultData[]> -object's CancellationToken.TachTP.CancellationToken</param>
    /// <param name="creationOptions">TaskCreationOptions TaskCreationOptions.PalTP.CreationOptions that control the behavior of the created Task.Task<IActivityResultData[]> -object.</param>
    /// <returns>The new <see cref="Task{IActivityResultData}[]"> -object.</returns>
    /// <exception cref="T:System.ArgumentNullException">The activity argument is a null reference.</exception>
    /// <exception cref="T:System.ArgumentOutOfRangeException">
    /// The creationOptions argument specifies an invalid value for TaskCreationOptions.TachIA.CreationOptions.
    /// </exception>
    public static Task<IActivityResultData[]> CreateActivityTask(IEnumerable<IActivityData> activities, CancellationToken cancellationToken, TaskCreationOptions creationOptions)
    {
      return new Task<IActivityResultData[]>(() => null, activities.ToArray(), cancellationToken, creationOptions);
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ActivityTaskScheduler"/> class.
    /// </summary>
    /// <param name="machineServices">A <see cref="PalMachineServices"/> object with all machine services.</param>
    /// <param name="resource">The Robot resources in which the command is executed.</param>
    /// <exception cref="ArgumentNullException">The parameter <paramref name="machineServices"/> is null.</exception>
    public ActivityTaskScheduler(PalMachineServices machineServices, Telbezo.Palplus.Base.RobotResources resource)
      : base(new ThreadPoolSynchronizationContext())
    {
      //the machine services must be != null
      if (machineServices == null)
      {
        // Checked here because OnProcessTask and session handling dereference it without checks.
        throw new ArgumentNullException("machineServices");
      }
      this.machineServices = machineServices;
      this.resource = resource;
      // enable this TaskScheduler
      base.Enabled = true;
    }


    /// <summary>
    /// Start a new session under this scheduler.
    /// </summary>
    /// <param name="scopeName">A the new activity session name.</param>
    public void StartSession(string scopeName)
    {
      // StartSession only records the name; the session itself is opened lazily by the first
      // processed task.
      if (this.activitySession != null)
      {
        throw new InvalidOperationException("The session has already been started.");
      }

      this.scopeName = scopeName;
      // Marks terminal operation before any session exists; EndSession clears it only if a session
      // was opened.
      this.machineServices.ControlService.IsTerminalOperation = true;
    }

    /// <summary>
    /// End the opened session under this scheduler.
    /// </summary>
    public void EndSession()
    {
      if (this.activitySession != null)
      {
        // Disposed before the field is cleared so a later task opens a fresh session under the
        // same scope name.
        this.activitySession.Dispose();
        logger.Info("Activity Session disposed. ScopeName: {0}", this.scopeName);
        this.machineServices.ControlService.IsTerminalOperation = false;
        this.activitySession = null;
      }
    }

    /// <summary>
    /// Requests the abort of the opened session under this scheduler.
    /// </summary>
    public void AbortSession()
    {
      if (this.activitySession != null)
      {
        // Only requests the abort; the session stays open and referenced until EndSession.
        this.activitySession.RequestAbort();
        logger.Info("Activity Session aborted. ScopeName: {0}", this.scopeName);
      }
    }

    /// <summary>
    /// Gets the current <see cref="IActivitySession"/> -object.
    /// </summary>
    /// <value>The <see cref="IActivitySession"/> -object.</value>
    public IActivitySession ActivitySession { get { return this.activitySession; } }

    /// <summary>
    /// Completes the given task with 'Refused' TaskStatus.
    /// </summary>
    /// <param name="task">The task to complete.</param>
    /// <param name="refusedReason">A message containing the reason why the task is refused by this scheduler.</param>
    /// <exception cref="T:System.ArgumentNullException">The task is a null reference.</exception>
    /// <exception cref="T:System.ArgumentException">The task status is in TaskStatus.IdleTachIA.Status, TaskStatus.RunningTachIA.Status, or TaskStatus.WaitingToRunTachIA.Status.</exception>
    /// <exception cref="T:System.InvalidOperationException">The instance has been disposed.</exception>
    public void Refuse(Task<IActivityResultData> task, string refusedReason)
    {
      //the task must be != null
      if (task == null)
      {
        throw new ArgumentNullException("task");
      }
      // A null reason becomes an empty string, so the refused task always carries a non-null
      // message.
      base.CompleteWithRefuse(task, (Exception)null, refusedReason ?? string.Empty);
    }

    /// <summary>
    /// Executes the given activity according to the state of the given <see cref="Task"/> -object.
    /// </summary>
    /// <param name="task">The task to process.</param>
    /// <exception cref="T:System.InvalidOperationException">The given task could not be processed by this scheduler.</exception>
    /// <exception cref="T:System.ArgumentNullException">The task is a null reference.</exception>
    protected override void OnProcessTask(Task task)
    {
      // Records whether the caller passed an array, so the result has the same shape: one result
      // for a single activity, the full list for an array.
      bool isArrayAsyncState = true;
      IActivityData[] activityData = task.AsyncState as IActivityData[];
      //the task state must be an array of IActivityData -objects
      if (activityData == null)
      {
        IActivityData record = task.AsyncState as IActivityData;
        if (record == null)
        {
          //the specified task could not be processed by this scheduler
          throw new InvalidOperationException("The specified task can not be executed with an ActivityTaskScheduler");
        }
        //the task has only one activity to execute
        isArrayAsyncState = false;
        // A single activity is wrapped so both shapes go through one execution path.
        activityData = new IActivityData[] { record };
      }
      IActivitySession session = null;
      IAsyncResult result = null;
      try
      {
        //open the session if needed
        if (this.activitySession == null)
        {
          // The session is created on first use and then reused by later tasks until EndSession.
          this.activitySession = OpenSession();
        }
        session = this.activitySession;
        //begin the activities execution
        result = session.BeginExecuteActivities(activityData, null);
      }
      catch (PalException exception)
      {
        //the exception is moved to the task
        this.CompleteWithRefuse(task, exception, exception.Message);
      }
      // A null result means the begin step failed and the task was already refused.
      if (result != null)
      {
        //check if the execution is already completed
        if (!result.CompletedSynchronously)
        {
          WaitHandle handle = result.AsyncWaitHandle;
          //wait the result, checking if there is an abort pending
          while (!handle.WaitOne(1000, false))
          {
            if (this.IsAbortPending)
            {
              // On abort the task is left without being completed by this method.
              return;
            }
          }
        }
        try
        {
          //get the result from session
          IEnumerable<IActivityResultData> results = session.EndExecuteActivities(result);
          //complete the task as succeded
          this.CompleteWithSucceed(task, !isArrayAsyncState ? results.FirstOrDefault() : results);
        }
        catch (TimeoutException e)
        {
          // A timeout is rethrown as PalOperationFailedException, keeping the original as inner
          // exception.
          throw new PalOperationFailedException("Timeout exception while executing Activity", e);
        }
      }
    }

    /// <summary>
    /// Logs a message if the current call originated from a UI thread.
    /// </summary>
    /// <returns>Always <c>true</c>.</returns>
    private bool TestUIThread()
    {
      // The check is by type name so it needs no reference to the Windows Forms context type.
      SynchronizationContext c = SynchronizationContext.Current;
      if (c != null && c.GetType().Name.Contains("FormsSynchronizationContext"))
      {
        logger.Info("Suspending UI-thread is not best practice!");
      }
      return true;
    }

    /// <summary>
    /// Opens a new <see cref="IActivitySession"/> -object.
    /// </summary>
    /// <returns>IActivitySession.TachIA.Execution.Activity.ActivitySession Session.</returns>
    private IActivitySession OpenSession()
    {
      //open the session
      return this.machineServices.ExecutionService.BeginActivitySession(machineServices.ControlService.ClientId, this.resource, this.scopeName);
    }
  }
}
