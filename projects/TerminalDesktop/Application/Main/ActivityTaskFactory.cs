/*
 * Starts tasks whose action does nothing and passes the activity data as the task state, so the
 * work is done by the scheduler handed to the constructor.
 */
namespace Telbezo.Palplus.LocalTerminal.Application.Main
{
  using Telbezo.Palplus.PalPlusApi;
  using Telbezo.Palplus.PalPlusApi.Task;

  using System.Collections.Generic;
  using System.Linq;

  public class ActivityTaskFactory : TaskFactory
  {
    public ActivityTaskFactory(CancellationToken cancellationToken, TaskCreationOptions creationOptions, TaskContinuationOptions continuationOptions, TaskScheduler scheduler)
      : base(cancellationToken, creationOptions, continuationOptions, scheduler)
    {
      // Nothing to do here
    }

    public Task StartNew(IActivityData activityData)
    {
      // Wrapping the single activity in an array gives both overloads the same array-shaped state.
      return this.StartNew(() => { }, new IActivityData[] { activityData });
    }

    public Task StartNew(IEnumerable<IActivityData> activities)
    {
      return this.StartNew(() => { }, activities.ToArray());
    }
  }
}
