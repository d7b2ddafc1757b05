/*
 * Holds the per-sample state the scheduler works with: the sample, its loggers and machine access,
 * the injection and fake-injection flags, and two containers of scheduling data. Scheduling
 * instructions are kept locally in a dictionary keyed by an integer. Scheduler declarations are
 * read from and written to the visitor environment, so Environment must be set before either
 * declaration member is used. The error-reaction strategy is built from the scheduler settings on
 * the first request and reused after that. Disposing the context disposes both loggers and clears
 * the instructions.
 */
namespace Telbezo.Palplus.SampleLibrary.Implementation
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using TimingInformation;
    using ErrorReactionStrategies;
    using Visitors;
    using Base;
    using Resources;
    using Telbezo.Palplus.Resources;

    /// <summary>
    /// Class that represents a container for all infomation about a sample.
    /// </summary>
    internal sealed class SampleContext : ISampleContext, IDisposable
    {
        /// <summary>
        /// Each key maps to a whole instruction sequence, and AddOrUpdate replaces that sequence as
        /// a unit instead of merging into it.
        /// </summary>
        private readonly IDictionary<int, IEnumerable<ISchedulingInstruction>> schedulingIinstructions = new Dictionary<int, IEnumerable<ISchedulingInstruction>>();
        /// <summary>
        /// Created on the first GetErrorReactionStrategy call and kept for the lifetime of the
        /// context.
        /// </summary>
        private ErrorReactionMode errorReactionMode;
        private bool disposed;

        public SampleContext(ISample sample)
        {
            this.Sample = sample;
        }

        public string ClientId { get; set; }

        public string ClientRoleName { get; set; }

        public ISample Sample { get; private set; }

        public ErrorLogger ErrorLogger { get; internal set; }

        public IMachineLayerAccess MachineLayerAccess { get; set; }
        
        public ILogger ExecutionLogger { get; set; }

        public VisitorEnvironment Environment { get; set; }

        public ISchedulerController SchedulerController { get; set; }

        public ISchedulerSettings SchedulerSettings { get; set; }

        public IScriptCache ScriptCache { get; set; }

        public ErrorReactionMode GetErrorReactionStrategy()
        {
            // SchedulerSettings and SchedulerController must be set before the first call, because
            // both are dereferenced on this creation path.
            if (errorReactionMode == null)
            {
                errorReactionMode = ErrorReactionModeFactory.GetErrorReactionMode(SchedulerSettings.ErrorReactionMode);
                errorReactionMode.SampleContext = this;
                errorReactionMode.FakeInjectionController = SchedulerController.FakeInjection;
                errorReactionMode.ExecutionLogger = ExecutionLogger;
                // The sample counts as a command sample only when neither
                // HasToWaitForCdsBeforeStart nor HasToWaitForChromatographBeforeStart is set. The
                // value is captured once, so changing either flag after the first call does not
                // affect the cached strategy.
                errorReactionMode.IsCommandSample = !(HasToWaitForCdsBeforeStart || HasToWaitForChromatographBeforeStart);
            }

            // Covers a strategy that was built while ExecutionLogger was still null: the logger is
            // filled in on a later call, once it has been assigned.
            if (errorReactionMode.ExecutionLogger == null)
            {
                errorReactionMode.ExecutionLogger = ExecutionLogger;
            }

            return errorReactionMode;
        }

        public DateTime ExecutionStartTime { get; set; }

        public DateTime ExecutionEndTime { get; set; }

        /// <summary>
        /// Derived only from InjectedSignal, so assigning the signal is what marks the sample as
        /// injected.
        /// </summary>
        public bool IsInjected { get { return InjectedSignal != null; } }
        public SignalEvent InjectedSignal { get; set; }

        public SignalEvent ReadySignal { get; set; }

        public bool FakeInjectionPerformed { get; set; }

        public void SkipFakeInjection()
        {
            IsMarkedForFakeInjection = false;
        }

        public bool IsMarkedForFakeInjection { get; private set; }

        public void MarkForFakeInjection()
        {
            IsMarkedForFakeInjection = true;
            // MachineLayerAccess must be set before marking, because a status message announcing
            // the fake injection is emitted at once.
            MachineLayerAccess.EmitStatusMessage(MessagesKeys.Scheduler_FakeInjection_AnnounceFakeInjection, ClientId, ExecutionLogger);
        }

        public bool SkippedSample { get; set; }

        public bool SequenceAborted { get; set; }

        public bool ResetAfterSampleDone { get; set; }

        public bool CleaningUp { get; set; }

        public bool HasToWaitForChromatographBeforeStart { get; set; }

        public bool HasToWaitForCdsBeforeStart { get; set; }

        #region implementation of ISchedulingInstructionContainer

        public IEnumerable<ISchedulingInstruction> Instructions
        {
            get
            {
                // Flattens every key's sequence into one enumeration. It is lazy, so it reflects
                // later AddOrUpdate calls. The keys come in the dictionary's enumeration order,
                // which is not guaranteed.
                return schedulingIinstructions.Values.SelectMany(collection => collection);
            }
        }

        public void AddOrUpdate(int key, IEnumerable<ISchedulingInstruction> instructions)
        {
            // Removing the key before adding it makes an existing key's sequence get replaced,
            // where Add alone would throw on the duplicate key.
            if (this.schedulingIinstructions.ContainsKey(key))
            {
                this.schedulingIinstructions.Remove(key);
            }
            this.schedulingIinstructions.Add(key, instructions);
        }

        public bool TryGet(int key, out IEnumerable<ISchedulingInstruction> instructions)
        {
            instructions = null;
            if (!this.schedulingIinstructions.ContainsKey(key))
            {
                return false;
            }
            instructions = this.schedulingIinstructions[key];
            return true;
        }

        public IEnumerable<ISchedulingInstruction> FindByName(string name)
        {
            throw new NotImplementedException();
        }

        #endregion

        #region implementation of ISchedulerDeclarationContainer

        public IEnumerable<ISchedulerDeclaration> SchedulerDeclarations
        {
            get { return Environment.SchedulerDeclarations; }
        }

        public void AddOrUpdate(ISchedulerDeclaration schedulerDeclaration)
        {
            if (schedulerDeclaration == null)
            {
                throw new ArgumentNullException("schedulerDeclaration");
            }

            // Delegates by name and value to the environment's container. An existing declaration
            // of that name has its value updated, and an unsupported name is rejected by
            // SchedulerDeclarations.Create.
            this.Environment.SchedulerDeclarations.AddOrUpdate(schedulerDeclaration.Name, schedulerDeclaration.Value);
        }

        #endregion

        public void DuplicateTo(ISampleMetaData other)
        {
            if (this.SchedulerDeclarations != null)
            {
                // Declarations are handed over as they are; whether the target copies them depends
                // on its own AddOrUpdate.
                foreach (var item in this.SchedulerDeclarations)
                {
                    other.AddOrUpdate(item);
                }
            }

            if (this.Instructions != null)
            {
                // Iterates the dictionary rather than Instructions so that each key is kept. Every
                // instruction is cloned into a fresh list, so the target can change its
                // instructions without affecting this context.
                foreach (var pair in this.schedulingIinstructions)
                {
                    var instructions = new List<ISchedulingInstruction>();
                    foreach (var instruction in pair.Value)
                    {
                        instructions.Add(instruction.Clone());
                    }
                    other.AddOrUpdate(pair.Key, instructions);
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        private void Dispose(bool disposing)
        {
            if (disposed)
            {
                return;
            }

            // The context owns both loggers: they are disposed here even if other objects still
            // hold references to them.
            if (disposing)
            {
                if (this.ErrorLogger != null)
                {
                    this.ErrorLogger.Dispose();
                }
                if (this.ExecutionLogger != null)
                {
                    this.ExecutionLogger.Dispose();
                }
                if (schedulingIinstructions != null)
                {
                    schedulingIinstructions.Clear();
                }
            }
            // Once this is set, a second Dispose call returns at once without disposing the
            // loggers again.
            disposed = true;
        }
    }
}
