/*
 * Builds the list of resources the scheduler can allocate on the robot on first request, keeps it
 * for later calls, and keeps one data system per client id. CreateResources puts the robot arm
 * first. Then come the chromatograph resources for the objects found by the GCDescription and
 * LCDescription, then a single-position analyzer for each injector not already listed under its
 * name, then the overlapping targets. GetChromatograph and GetOverlappingTargets filter that
 * cached list by type. A machine-layer error while reading one kind of object leaves that kind out
 * instead of failing the whole list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.SampleLibrary.Resources;
using NLog;

namespace Telbezo.Palplus.Scheduler.Implementation
{
    /// <summary>
    /// The resources of a robot that the schedules allocate, read from its machine objects once: its arm, an
    /// analyzer for each chromatograph and injector, and the overlapping targets (objects that hold several
    /// samples at a time); and the data systems of the clients.
    /// </summary>
    internal sealed class MachineResources : IResourceAccess
    {
        private static readonly Logger logger = LogManager.GetLogger(typeof(MachineResources).FullName);

        /// <summary>
        /// The name of the robot arm resource that the timing calculation assigns the robot blocks to.
        /// </summary>
        private const string RobotArmResourceName = "RobotArmLeft";

        /// <summary>
        /// Guards only the lazy creation of the resource list; the data systems are locked on their
        /// own dictionary instead.
        /// </summary>
        private readonly object syncRoot = new object();
        private readonly IMachineLayerAccess machineLayerAccess;
        private readonly Dictionary<string, DataSystem> dataSystems = new Dictionary<string, DataSystem>();
        /// <summary>
        /// Null until the first GetAvailableResources call; after that the same list is returned
        /// every time, so the machine objects are read once per instance.
        /// </summary>
        private List<Resource> resources;

        public MachineResources(IMachineLayerAccess machineLayerAccess)
        {
            if (machineLayerAccess == null)
            {
                throw new ArgumentNullException("machineLayerAccess");
            }

            this.machineLayerAccess = machineLayerAccess;
        }

        /// <summary>
        /// Returns the one data system for the client id and creates it on first use, so repeated
        /// calls with the same id return the same instance. A null id would throw from the
        /// dictionary, which is why GetDataSystem maps null to the empty string.
        /// </summary>
        public DataSystem AddDataSystem(string clientId)
        {
            lock (dataSystems)
            {
                DataSystem dataSystem;
                if (!dataSystems.TryGetValue(clientId, out dataSystem))
                {
                    dataSystem = new DataSystem(clientId);
                    dataSystems.Add(clientId, dataSystem);
                }

                return dataSystem;
            }
        }

        public DataSystem GetDataSystem(string clientId)
        {
            return AddDataSystem(clientId ?? string.Empty);
        }

        public IEnumerable<Resource> GetAvailableResources()
        {
            lock (syncRoot)
            {
                // Checked and set under the lock so that concurrent first callers build the list
                // only once.
                if (resources == null)
                {
                    resources = CreateResources();
                }

                return resources;
            }
        }

        [Obsolete("See GetOverlappingTargets()")]
        public IEnumerable<Resource> GetAvailableIncubators()
        {
            return GetOverlappingTargets();
        }

        public IChromatograph GetChromatograph(string name)
        {
            return GetAvailableResources().OfType<IChromatograph>().FirstOrDefault(chromatograph => chromatograph.Name == name);
        }

        public IEnumerable<Resource> GetOverlappingTargets()
        {
            // ToList makes a separate list, so callers of this method get a snapshot rather than
            // the cached list itself.
            return GetAvailableResources().OfType<OverlappingResource>().Cast<Resource>().ToList();
        }

        private List<Resource> CreateResources()
        {
            var result = new List<Resource> { new SampleLibrary.Resources.RobotArm(RobotArmResourceName, RobotResources.Robot1) };
            foreach (var gc in GetObjects(MachineObjectReference.FromDescription("GCDescription")))
            {
                result.Add(new GasChromatograph(gc.Name, MachineObjectFactory.Create<PalPlusObjects.MachineObjects.GC>(gc), machineLayerAccess));
            }

            foreach (var lc in GetObjects(MachineObjectReference.FromDescription("LCDescription")))
            {
                result.Add(new LiquidChromatograph(lc.Name, MachineObjectFactory.Create<LC>(lc), machineLayerAccess));
            }

            // The chromatographs above use the object name as their identifier, so an injector
            // with the same name as one of them is not added a second time; any other injector
            // becomes an analyzer with one position.
            foreach (var injector in GetObjects(MachineObjectReference.FromCapability("IInjector")))
            {
                if (!result.Any(resource => resource.Identifier == injector.Name))
                {
                    result.Add(new Resource(injector.Name, Telbezo.Palplus.SampleLibrary.TimingInformation.ResourceType.Analyzer, 1));
                }
            }

            foreach (var target in GetObjects(MachineObjectReference.FromCapability("IOverlappingTarget")))
            {
                result.Add(new OverlappingResource(target));
            }

            logger.Info("Resources of the scheduler: {0}", string.Join(", ", result.Select(resource => resource.Identifier + " (" + resource.ResourceType + ")")));
            return result;
        }

        private IEnumerable<IMachineObjectData> GetObjects(MachineObjectReference reference)
        {
            try
            {
                // A null answer becomes an empty list, and ToList enumerates the result inside the
                // try, so an error raised while enumerating is caught as well.
                return (machineLayerAccess.GetMachineObjects(reference, ParameterFragment.All, true) ?? new IMachineObjectData[0]).ToList();
            }
            catch (PalException ex)
            {
                // A robot without such objects answers with an error; it has no such resources then.
                logger.Debug("No machine objects for {0}: {1}", reference, ex.Message);
                return new IMachineObjectData[0];
            }
        }
    }
}
