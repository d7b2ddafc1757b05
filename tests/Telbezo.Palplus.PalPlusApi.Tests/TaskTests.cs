/*
 * Tests the library's own Task, scheduler and cancellation types, which the aliases select over
 * the System.Threading ones. Outcome attaches a Continuation that records which of succeed, fail
 * or refuse fired, then waits for terminate. Each check therefore reads one final outcome. A task
 * succeeds with its result and fails with the exception it threw. It is refused when its linked
 * token was cancelled before start, or when its scheduler refuses it.
 */
using System;
using System.Threading;
using Telbezo.Palplus.PalPlusApi.Task;
using Xunit;

namespace Telbezo.Palplus.PalPlusApi.Tests
{
    using Task = Telbezo.Palplus.PalPlusApi.Task.Task;
    using TaskScheduler = Telbezo.Palplus.PalPlusApi.Task.TaskScheduler;
    using CancellationTokenSource = Telbezo.Palplus.PalPlusApi.Task.CancellationTokenSource;
    using TaskCreationOptions = Telbezo.Palplus.PalPlusApi.Task.TaskCreationOptions;

    public class TaskTests
    {
        /// <summary>
        /// outcome is set by one of the three handlers and read only after OnTerminate has set
        /// done. The wait fails the test after 10 seconds.
        /// </summary>
        private static string Outcome(Task task, Action<Continuation> attach)
        {
            string outcome = null;
            var done = new ManualResetEvent(false);
            attach(new Continuation
            {
                OnSucceed = t => outcome = "succeeded",
                OnFail = t => outcome = "failed",
                OnRefuse = t => outcome = "refused",
                OnTerminate = t => done.Set()
            });
            Assert.True(done.WaitOne(TimeSpan.FromSeconds(10)));
            return outcome;
        }

        [Fact]
        public void ATaskSucceedsFailsOrIsRefused()
        {
            var succeeding = new Task<int>(() => 42, null);
            succeeding.Start();
            Assert.Equal("succeeded", Outcome(succeeding, c => succeeding.ContinueWith(c)));
            Assert.Equal(42, succeeding.Result);

            var error = new InvalidOperationException("broken");
            var failing = new Task(() => { throw error; });
            failing.Start();
            Assert.Equal("failed", Outcome(failing, c => failing.ContinueWith(c)));
            Assert.Same(error, failing.Exception);

            var source = new CancellationTokenSource();
            // The linked token follows source, so cancelling source before Start makes the task
            // refused without running its body.
            var linked = CancellationTokenSource.CreateLinkedTokenSource(source.Token);
            bool ran = false;
            var cancelled = new Task(() => ran = true, null, linked.Token, TaskCreationOptions.None, null);
            source.Cancel();
            cancelled.Start();
            Assert.Equal("refused", Outcome(cancelled, c => cancelled.ContinueWith(c)));
            Assert.False(ran);
        }

        private sealed class RefusingScheduler : TaskScheduler
        {
            /// <summary>
            /// Every task handed to OnProcessTask is completed as refused with the text robot busy.
            /// </summary>
            public RefusingScheduler() : base(new ThreadPoolSynchronizationContext()) { Enabled = true; }

            protected override void OnProcessTask(Task task)
            {
                CompleteWithRefuse(task, null, "robot busy");
            }
        }

        [Fact]
        public void AScheduledTaskRefusedByItsSchedulerCarriesTheReason()
        {
            var task = new Task(() => { });
            task.Start(new RefusingScheduler());
            Assert.Equal("refused", Outcome(task, c => task.ContinueWith(c)));
            // The refusal reason given to CompleteWithRefuse shows up in the task's Exception
            // message.
            Assert.Contains("robot busy", task.Exception.Message);
        }
    }
}
