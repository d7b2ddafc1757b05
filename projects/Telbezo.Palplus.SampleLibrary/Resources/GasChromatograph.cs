/*
 * Wraps a GC machine object so that the scheduler can treat it as a chromatograph. Every property
 * reads its reference or value from the machine object on each access, so a changed parameter
 * takes effect at once. GetInjectedSignal matches an object id against the single Injected signal.
 * DoFakeInjection can first run a Wait activity for FakeInjectionDelay, then runs a SetSignal
 * activity on Injected and marks the sample context. CheckConfiguration follows two chains in
 * order: Ready to its Source, and Injected to its Destination. It then checks that a simulated
 * ready source is triggered by that same Destination.
 */
using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.PalPlusObjects.Activities;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.SampleLibrary.Resources
{
    /// <summary>
    /// Represents a gas chromatograph.
    /// </summary>

    public class GasChromatograph : Chromatograph<PalPlusObjects.MachineObjects.GC>
    {
        #region Constructors

            /// <summary>
            /// Holds no state of its own: the name, GC object and machine layer access are all
            /// passed to the base class.
            /// </summary>
            public GasChromatograph(string name, PalPlusObjects.MachineObjects.GC gc, IMachineLayerAccess machineLayerAccess) : base(name, gc, machineLayerAccess)
            {
            }

        #endregion Constructors

        #region Public interface of the GC (gas chromatograph)
            /// <summary>
            /// Gets the reference of the injected signal.
            /// </summary>
            public MachineObjectReference Injected
            {
                get
                {
                    // Both the lookup and the fake injection below treat a null value here as "not
                    // configured".
                    return this.MachineObject.Injected.Value;
                }
            }

            override public MachineObjectReference Ready
            {
                get
                {
                    // The inherited IsReady property and CheckConfiguration both resolve this
                    // reference through the machine layer to read or validate the ready signal.
                    return this.MachineObject.Ready.Value;
                }
            }

            override public MachineObjectReference AuxReady
            {
                get
                {
                    return this.MachineObject.AuxReady.Value;
                }
            }

            public MachineObjectReference Prepare
            {
                get
                {
                    return this.MachineObject.Prepare.Value;
                }
            }

            public double FakeInjectionDelay
            {
                get
                {
                    // DoFakeInjection passes this value unchanged as the Wait activity's Time. It
                    // runs no Wait at all when the value is zero or negative.
                    return this.MachineObject.FakeInjectionDelay.Value;
                }
            }
        #endregion Public interface of the GC (gas chromatograph)

        /// <summary>
        /// Gets the injected signal for the specified id, if it exists.
        /// </summary>
        /// <param name="objectId"></param>
        /// <returns>The injected signal or null.</returns>
        override public MachineObjectReference GetInjectedSignal(Guid objectId)
        {
            // Injected is read twice, and each read goes to the machine object. An id that belongs
            // to any other signal, or any id when Injected is null, gives null.
            if (Injected != null && Injected.ObjectId.Equals(objectId))
            {
                return Injected;
            }

            return null;
        }

        /// <summary>
        /// Performs a fake injection.
        /// </summary>
        /// <param name="sampleContext">The sample context.</param>
        /// <returns> boolean</returns>
        override public bool DoFakeInjection(ISampleContext sampleContext)
        {
            // The delay is waited out only when it is above zero, so a delay of zero or less skips
            // the Wait activity altogether.
            double injectionDelayMinutes = FakeInjectionDelay;
            if (injectionDelayMinutes > 0.0)
            {
                // The status message is emitted before the Wait is created, so the wait is
                // reported before it starts.
                sampleContext.MachineLayerAccess.EmitStatusMessage(MessagesKeys.Scheduler_FakeInjection_WaitFakeInjectionDelay, sampleContext.ClientId, sampleContext.ExecutionLogger, injectionDelayMinutes);

                var activity = sampleContext.MachineLayerAccess.CreateActivity<PalPlusObjects.Activities.Wait>();
                // The Wait is created and executed in the sample's activity session before the
                // SetSignal activity below is created.
                activity.Time.Value = injectionDelayMinutes;
                sampleContext.MachineLayerAccess.ExecuteActivity(sampleContext.Environment.ActivitySession, activity);
            }
            // With no Injected signal, the method returns false and sets no flags, even if it has
            // already waited out the delay above.
            if (Injected != null)
            {
                sampleContext.MachineLayerAccess.EmitStatusMessage(MessagesKeys.Scheduler_DoFakeInjection, sampleContext.ClientId, sampleContext.ExecutionLogger, Injected.ObjectName);

                var activity = sampleContext.MachineLayerAccess.CreateActivity<SetSignal>();
                activity.Signal.Value = Injected;
                sampleContext.MachineLayerAccess.ExecuteActivity(sampleContext.Environment.ActivitySession, activity);

                logger.Info(String.Format("Fake injection performed on '{0}'", Injected.ObjectName));

                // The context flag and the execution logger report are set only after
                // ExecuteActivity returns. If it throws, the sample is not marked as
                // fake-injected.
                sampleContext.FakeInjectionPerformed = true;
                sampleContext.ExecutionLogger.ReportFakeInjection();

                return true;
            }
            return false;
        }

        override public bool CheckConfiguration(out string configurationError)
        {
            // Each check below overwrites this message and returns at once, so only the first
            // broken link in the chain is reported.
            configurationError = string.Empty;

            try
            {
                if (Ready == null)
                {
                    configurationError = string.Format("{0}.Ready is not configured.", Name);
                    return false;
                }

                IMachineObjectData readyMachineObjectData = this.MachineAccess.GetMachineObject(Ready);

                if (readyMachineObjectData == null)
                {
                    configurationError = string.Format("Could not retrieve the configured {0}.Ready signal.", Name);
                    return false;
                }

                InputSignal readyInputSignal = MachineObjectFactory.Create<InputSignal>(readyMachineObjectData);

                if (readyInputSignal == null)
                {
                    configurationError = string.Format("Could not create the configured {0}.Ready InputSignal machineobject", Name);
                    return false;
                }
                
                // The Source is needed again below to look up the simulated input event behind the
                // ready signal.
                if (readyInputSignal.Source == null || readyInputSignal.Source.Value == null)
                {
                    configurationError = string.Format("{0}.Source is not configured.", readyInputSignal.Name);
                    return false;
                }

                // Injected is only checked after the whole Ready chain has passed. A GC with both
                // broken reports only the Ready problem.
                if (Injected == null)
                {
                    configurationError = string.Format("{0}.Injected is not configured.", Name);
                    return false;
                }
                
                IMachineObjectData injectedMachineObjectData = this.MachineAccess.GetMachineObject(Injected);

                if (injectedMachineObjectData == null)
                {
                    configurationError = string.Format("Could not retrieve the configured {0}.Injected signal.", Name);
                    return false;
                }

                OutputSignal injectedOutputSignal = MachineObjectFactory.Create<OutputSignal>(injectedMachineObjectData);

                if (injectedOutputSignal == null)
                {
                    configurationError = string.Format("Could not create the configured {0}.Injected OutputSignal machineobject", Name);
                    return false;
                }
                
                if (injectedOutputSignal.Destination == null || injectedOutputSignal.Destination.Value == null)
                {
                    configurationError = string.Format("{0}.Destination is not configured.", injectedOutputSignal.Name);
                    return false;
                }

                //check if injected output signal and the LC ready simulated input event are connected with the same machine object (simulated input event)
                SimulatedInputEvent simulatedInput = MachineObjectFactory.Create<SimulatedInputEvent>(MachineAccess.GetMachineObject(readyInputSignal.Source.Value));

                // The matching check runs only when the ready source yields a SimulatedInputEvent.
                // For any other source this step is skipped and the method can still return true.
                if (simulatedInput != null)
                {
                    // The two are matched by ObjectId. A null TriggerEvent counts as a mismatch.
                    if (simulatedInput.TriggerEvent.Value == null ||
                        !simulatedInput.TriggerEvent.Value.ObjectId.Equals(injectedOutputSignal.Destination.Value.ObjectId))
                    {
                        configurationError = string.Format("{0}.TriggerEvent does not match with {1}.Destination", simulatedInput.Name, injectedOutputSignal.Name);
                        return false;
                    }
                }
                
            }
            catch (PalException exception)
            {
                // Only PalException is caught here. The message stays whatever the last step set,
                // possibly still empty. Other exception types propagate to the caller.
                logger.ErrorException("An exception occured while checking the signal configuration.", exception);
                return false;
            }
            
            // Reached only when every check above has passed. configurationError is then still an
            // empty string.
            return true;
        }
    }
}
