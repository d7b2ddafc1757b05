using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.PalPlusObjects.Activities;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;
using Telbezo.Palplus.SampleLibrary.TimingInformation;

namespace Telbezo.Palplus.SampleLibrary.Resources
{
    /// <summary>
    /// Abstract chromatograph resource. Common code for all chromatographs.
    /// </summary>
    /// <typeparam name="T">Must be of type MachineObjectData</typeparam>
    public abstract class Chromatograph<T> : Resource, IChromatograph
    {
        /// <summary>
        /// Every chromatograph is an Analyzer resource with a position count of 1, so it serves a
        /// single sample at a time.
        /// </summary>
        protected Chromatograph(string name, T machineObject, IMachineLayerAccess machineLayerAccess) : base(name,ResourceType.Analyzer, 1)
        {
            Name = name;
            MachineObject = machineObject;
            MachineAccess = machineLayerAccess;
        }

        /// <summary>
        /// Gets the name of the resource.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Gets the indication if the chromatograph is ready.
        /// </summary>
        public bool IsReady
        {
            get
            {
                if (Ready == null)
                {
                    // An unconfigured Ready reference is a configuration fault, so this throws
                    // instead of reporting the chromatograph as not ready.
                    throw new PalInvalidResourceException(string.Format("{0}.Ready not set", Name));
                }

                // GetMachineObject is called here with the second argument true, whereas
                // CheckConfiguration calls it without that argument.
                IMachineObjectData readyMachineObject = MachineAccess.GetMachineObject(Ready, true);
                if (readyMachineObject == null)
                {
                    throw new PalInvalidResourceException(string.Format("{0}.Ready signal machine object not found.", Name));
                }

                if (readyMachineObject.HasError)
                {
                    // A faulted signal object raises a different exception type from a missing
                    // one, so callers can tell a runtime failure from a configuration failure.
                    throw new PalOperationFailedException(string.Format("{0}.Ready signal machine object has an error", Name));
                }

                InputSignal readySignal = MachineObjectFactory.Create<InputSignal>(readyMachineObject);

                // SignalOn is read through .Value; the result is what the signal currently
                // reports.
                return readySignal.SignalOn.Value;
            }
        }

        /// <summary>
        /// Gets the reference of signal indicating if the chromatograph is ready.
        /// </summary>
        public abstract MachineObjectReference Ready { get; }

        /// <summary>
        /// Gets the reference of signal indicating if the chromoatograph is ready for the auxiliary.
        /// </summary>
        public abstract MachineObjectReference AuxReady { get; }

        /// <summary>
        /// MachineObject is the typed machine object; subclasses read all of their signal
        /// references from it.
        /// </summary>
        protected T MachineObject { get; set; }

        protected IMachineLayerAccess MachineAccess { get; set; }

        /// <summary>
        /// Overriden in subclasses to return the injected signals.
        /// </summary>
        /// <param name="objectId"></param>
        /// <returns>The injected signal.</returns>
        public abstract MachineObjectReference GetInjectedSignal(Guid objectId);

        /// <summary>
        /// Overriden in subclasses to perform fake injections
        /// </summary>
        /// <param name="sampleContext"></param>
        /// <returns>True if a fake injection was performed; otherwise, false.</returns>
        public abstract bool DoFakeInjection(ISampleContext sampleContext);

        /// <summary>
        /// Checks whether the configuration of the chromatograph resource is executable to work with the configured resource.
        /// </summary>
        /// <param name="configurationError">If false, information about the specific failure. Will be null if true.</param>
        /// <returns>True if the configuration is executable, false if it is not executable.</returns>
        public abstract bool CheckConfiguration(out string configurationError);
    }
}
