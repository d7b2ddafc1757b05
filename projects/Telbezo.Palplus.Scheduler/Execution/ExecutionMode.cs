/*
 * Declares the four-valued ExecutionMode enum and the batch executor contract. The executor runs
 * batches, aborts them all, by client or by role name, stops them by client, reports per-client
 * status and raises BatchFinished.
 */
using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Scheduler.DtoImplementation;
using NLog;


namespace Telbezo.Palplus.Scheduler.Execution
{
   public enum ExecutionMode
   {
       NonScheduled,
       Scheduled,
       CalculateSchedule,
       Undefinded
   }
    
    /// <summary>
    /// This is the thread that executes batches
    /// </summary>
    public interface IBatchExecutor
    {
        event EventHandler<BatchEventArgs> BatchFinished;

        bool IsRunning { get; }

        void Run(Batch batch);
        void AbortAll();
        void AbortByClientId(string clientId);
        void AbortByRolename(string roleName);
        void StopByClientId(string clientId);
        SampleExecutionStatus GetExecutionStatus(string clientId);
        SequenceStatus GetSequenceStatus(string clientId);
   
   }
}
