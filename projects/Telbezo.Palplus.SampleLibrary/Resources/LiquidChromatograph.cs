/*
 * Wraps an LC machine object that has up to four injected signal slots and a separate signal used
 * for fake injections. Every property reads its reference or value from the machine object on each
 * access. GetInjectedSignal searches slots 1 to 4 in order for an object id. DoFakeInjection sets
 * FakeInjectionSignal through DoFakeInjectionInternal. That helper runs a SetSignal activity in
 * the sample's activity session, then flags the context and reports the injection.
 * CheckConfiguration validates the Ready chain to its Source. It then needs at least one injected
 * slot, resolves the distinct slots to output signals and needs at least one of them to have a
 * Destination.
 */
using System;
using System.Collections.Generic;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.PalPlusObjects.Activities;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.SampleLibrary.Resources
{
    /// <summary>
    /// Represents a liquid chromatograph.
    /// </summary>

    public class LiquidChromatograph : Chromatograph<LC>
    {
        #region Constructors

            /// <summary>
            /// Holds no state of its own: the name, LC object and machine layer access are all
            /// passed to the base class.
            /// </summary>
            public LiquidChromatograph(string name, LC lc, IMachineLayerAccess machineLayerAccess) : base(name, lc, machineLayerAccess)
            {
            }
        #endregion Constructors

        #region Public interface of the liquid chromatograph

            /// <summary>
            /// Gets the reference of the first injected signal.
            /// </summary>
            public MachineObjectReference Injected1
            {
                get
                {
                    // A null slot counts as unconfigured in both GetInjectedSignal and
                    // CheckConfiguration. Any of the four slots may be empty.
                    return this.MachineObject.Injected1.Value;
                }
            }

            /// <summary>
            /// Gets the reference of the second injected signal.
            /// </summary>
            public MachineObjectReference Injected2
            {
                get
                {
                    return this.MachineObject.Injected2.Value;
                }
            }

            /// <summary>
            /// Gets the reference of the third injected signal.
            /// </summary>
            public MachineObjectReference Injected3
            {
                get
                {
                    return this.MachineObject.Injected3.Value;
                }
            }

            /// <summary>
            /// Gets the reference of the fourth injected signal.
            /// </summary>
            public MachineObjectReference Injected4
            {
                get
                {
                    return this.MachineObject.Injected4.Value;
                }
            }

            /// <summary>
            /// Gets the reference of the signal to set in order to perform a fake injection.
            /// </summary>
            public MachineObjectReference FakeInjectionSignal
            {
                get
                {
                    // This is the only signal DoFakeInjection sets. The four Injected slots are
                    // used for lookup and validation only.
                    return this.MachineObject.FakeInjectionSignal.Value;
                }
            }

            public double FakeInjectionDelay
            {
                get
                {
                    return this.MachineObject.FakeInjectionDelay.Value;
                }
            }

            /// <summary>
            /// Gets the reference of the signal indicating if the chromatograph is ready.
            /// </summary>
            override public MachineObjectReference Ready
            {
                get
                {
                    // The inherited IsReady property and CheckConfiguration both resolve this
                    // reference through the machine layer.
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
        #endregion Public interface of the liquid chromatograph

        /// <summary>
        /// Gets the injected signal for the specified id, if it exists.
        /// </summary>
        /// <param name="objectId"></param>
        /// <returns>The injected signal or null.</returns>
        override public MachineObjectReference GetInjectedSignal(Guid objectId)
        {
            // Slots are tried from 1 to 4 and the first match wins. For example, with slots 1 and
            // 2 null and slot 3 holding the id, this returns Injected3. A null result means no
            // slot holds that id.
            if (Injected1 != null && Injected1.ObjectId.Equals(objectId))
            {
                return Injected1;
            }

            if (Injected2 != null && Injected2.ObjectId.Equals(objectId))
            {
                return Injected2;
            }

            if (Injected3 != null && Injected3.ObjectId.Equals(objectId))
            {
                return Injected3;
            }

            if (Injected4 != null && Injected4.ObjectId.Equals(objectId))
            {
                return Injected4;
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
            bool fakeInjectionPerformed = false;

            // With no FakeInjectionSignal configured, the method returns false and nothing is
            // emitted, executed or flagged.
            if (FakeInjectionSignal != null )
            {
                    // Any exception from the activity passes through to the caller before the flag
                    // below is set.
                    DoFakeInjectionInternal(sampleContext, FakeInjectionSignal);

                    fakeInjectionPerformed = true;
            }

            return fakeInjectionPerformed;
        }

        override public bool CheckConfiguration(out string configurationError)
        {
            // Each check below overwrites this message and returns at once, so only the first
            // failure is reported.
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
                
                // A Ready signal without a Source fails here, before any injected slot is looked
                // at.
                if (readyInputSignal.Source == null || readyInputSignal.Source.Value == null)
                {
                    configurationError = string.Format("{0}.Source is not configured.", readyInputSignal.Name);
                    return false;
                } 

                //Check that is at least one configured CHROM_INITIATE_INJ_SEN_OUT signal.
                if (Injected1 == null && Injected2 == null && Injected3 == null && Injected4 == null )
                {
                    // This fails only when all four slots are empty. A single configured slot is
                    // enough to go on.
                    configurationError = string.Format("All {0}.Injected parameters are not configured.", Name);
                    return false;
                }

                // Signals are collected by ObjectId, so one signal placed in several slots is
                // resolved only once. For example, if Injected1 and Injected3 refer to the same
                // id, the list holds two entries at most, not three.
                List<OutputSignal> listOfInjectedMachineObject = new List<OutputSignal>();

                if (Injected1 != null)
                {
                    if (!listOfInjectedMachineObject.Exists((inputSignal) => inputSignal.ObjectId == Injected1.ObjectId))
                    {
                        // GetOutputSignal's result is added as it is. A null entry would make the
                        // ObjectId lambda on the next slot throw, and the catch below turns that
                        // into a false result.
                        listOfInjectedMachineObject.Add(GetOutputSignal(Injected1));
                    }
                }

                if (Injected2 != null)
                {
                    if (!listOfInjectedMachineObject.Exists((inputSignal) => inputSignal.ObjectId == Injected2.ObjectId))
                    {
                        listOfInjectedMachineObject.Add(GetOutputSignal(Injected2));
                    }
                }

                if (Injected3 != null)
                {
                    if (!listOfInjectedMachineObject.Exists((inputSignal) => inputSignal.ObjectId == Injected3.ObjectId))
                    {
                        listOfInjectedMachineObject.Add(GetOutputSignal(Injected3));
                    }
                }

                if (Injected4 != null)
                {
                    if (!listOfInjectedMachineObject.Exists((inputSignal) => inputSignal.ObjectId == Injected4.ObjectId))
                    {
                        listOfInjectedMachineObject.Add(GetOutputSignal(Injected4));
                    }
                }

                //check if at least one configured destination
                if (listOfInjectedMachineObject.TrueForAll((outputSignal) => outputSignal.Destination == null || outputSignal.Destination.Value == null))
                {
                    // TrueForAll is true only when every collected signal lacks a Destination. The
                    // list holds at least one entry at this point, so an empty list cannot pass
                    // this check.
                    configurationError = string.Format("At least one {0}.Injected.Destination parameter must be configured.", Name);
                    return false;
                }
            }
            catch (Exception exception)
            {
                // Any exception is caught here, not just PalException. It is logged and false is
                // returned, and the message is left as the last step set it.
                logger.ErrorException("An exception occured while checking the signal configuration.", exception);
                return false;
            }

            // Reached only when every check above has passed. configurationError is then still an
            // empty string.
            return true;
        }


        /// <summary>
        /// Do the fake injection internally. Execute the <see cref="SetSignal"/> activity.
        /// </summary>
        /// <param name="sampleContext"></param>
        /// <param name="injectedSignal"></param>
        private void DoFakeInjectionInternal(ISampleContext sampleContext, MachineObjectReference injectedSignal)
        {
            // The status message names the signal before the activity runs. SetSignal then runs in
            // the sample's activity session.
            sampleContext.MachineLayerAccess.EmitStatusMessage(MessagesKeys.Scheduler_DoFakeInjection, sampleContext.ClientId, sampleContext.ExecutionLogger, injectedSignal.ObjectName);
            var activity = sampleContext.MachineLayerAccess.CreateActivity<SetSignal>();
            activity.Signal.Value = injectedSignal;
            sampleContext.MachineLayerAccess.ExecuteActivity(sampleContext.Environment.ActivitySession, activity);

            // The context flag, the logger report and the log line follow ExecuteActivity. They
            // happen only if it returns without throwing.
            sampleContext.FakeInjectionPerformed = true;

            sampleContext.ExecutionLogger.ReportFakeInjection();

            logger.Info(String.Format("Fake injection performed on '{0}'", injectedSignal.ObjectName));
        }

        private OutputSignal GetOutputSignal(MachineObjectReference injected)
        {
            // A null reference gives null. Otherwise the machine object found for the reference is
            // passed straight to the factory.
            return injected != null
                       ? MachineObjectFactory.Create<OutputSignal>(MachineAccess.GetMachineObject(injected))
                       : null;
        }
    }
}
