/*
 * Caches machine data read through an IMachineDataService so that repeated lookups don't go back
 * to the service. Capability and machine object descriptions are read as whole lists and then
 * indexed by name. The single-name getters work only after the matching list getter has run once,
 * and throw InvalidOperationException before that. Machine objects and activity descriptions are
 * fetched per name on first request and kept, null results included, so every later call with the
 * same name gets the first answer. All state lives in this instance's dictionaries, and nothing in
 * it clears them.
 */
using System;
using System.Collections.Generic;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.SampleLibrary.ContextAnalysis
{
    internal class MachineDataServiceWrapper
    {
        public MachineDataServiceWrapper(IMachineDataService machineDataService)
        {
            this.machineDataService = machineDataService;
        }

        public IEnumerable<ICapabilityDescriptionData> GetCapabilityDescriptions()
        {
            // The null check on the stored list is the load-once guard: once it is assigned, this
            // method doesn't ask the service for capabilities again.
            if (this.capabilityDescriptions == null)
            {
                this.capabilityDescriptions = this.machineDataService.GetCapabilityDescriptions();

                foreach (var capability in this.capabilityDescriptions)
                {
                    // Dictionary.Add throws ArgumentException when two capabilities share a Name,
                    // and ArgumentNullException for a null Name.
                    this.cachedCapabilityDescriptions.Add(capability.Name, capability);
                }
                // GetCapabilityDescription checks this flag, which is set only after every
                // description has been added to the name index.
                this.allCapabilityDescriptionsRead = true;
            }

            return this.capabilityDescriptions;
        }

        public ICapabilityDescriptionData GetCapabilityDescription(string capabilityName)
        {
            if (!this.allCapabilityDescriptionsRead)
            {
                throw new InvalidOperationException("Call GetCapabilityDescriptions() first");
            }

            ICapabilityDescriptionData result;
            // An unknown name gives null rather than an exception, and the lookup uses the
            // dictionary's default ordinal, case-sensitive key comparison.
            if (this.cachedCapabilityDescriptions.TryGetValue(capabilityName, out result))
            {
                return result;
            }

            return null;
        }

        public IEnumerable<IMachineObjectDescriptionData> GetMachineObjectDescriptions()
        {
            if (this.machineObjectDescriptions == null)
            {
                this.machineObjectDescriptions = this.machineDataService.GetMachineObjectDescriptions();

                foreach (var obj in this.machineObjectDescriptions)
                {
                    // As with capabilities, a duplicate or null Name makes Add throw.
                    this.cachedMachineObjectDescriptions.Add(obj.Name, obj);
                }
                // GetMachineObjectDescription depends on this flag being set.
                this.allMachineObjectDescriptionsRead = true;
            }

            return this.machineDataService.GetMachineObjectDescriptions();
        }

        public IMachineObjectDescriptionData GetMachineObjectDescription(string descriptionName)
        {
            if (!this.allMachineObjectDescriptionsRead)
            {
                throw new InvalidOperationException("Call GetMachineObjectDescriptions() first");
            }

            IMachineObjectDescriptionData result;
            if (this.cachedMachineObjectDescriptions.TryGetValue(descriptionName, out result))
            {
                return result;
            }

            return null;
        }

        public IEnumerable<IMachineObjectData> GetMachineObjectByName(string machineObjectName)
        {
            IEnumerable<IMachineObjectData> result;
            // A stored entry may be null when the service returned null; it still counts as a hit,
            // and the service is not queried again.
            if (this.cachedMachineObjects.TryGetValue(machineObjectName, out result))
            {
                return result;
            }

            result = this.machineDataService.GetMachineObjectByName(machineObjectName);
            // Stored under the exact name passed in, so later calls with that name get this same
            // result.
            this.cachedMachineObjects.Add(
                new KeyValuePair<string, IEnumerable<IMachineObjectData>>(machineObjectName, result));
            return result;
        }

        public IActivityDescriptionData GetActivityDescriptionInclusiveUnavailable(string activityName)
        {
            return this.GetActivityDescriptionWrapper(activityName).ActvityDescription;
        }

        public IActivityDescriptionData GetActivityDescription(string activityName)
        {
            var wrapper = this.GetActivityDescriptionWrapper(activityName);
            // Example: for a name the service returns only when unavailable ones are included,
            // GetActivityDescriptionInclusiveUnavailable gives the description but this method
            // gives null.
            return wrapper.Available ? wrapper.ActvityDescription : null;
        }

        /// <summary>
        /// Returns the cached entry, fetching it first if needed: availability is taken from a
        /// second call excluding unavailable ones, and a null from the service is cached as is.
        /// </summary>
        private ActivityDescriptionDataWrapper GetActivityDescriptionWrapper(string activityName)
        {
            ActivityDescriptionDataWrapper result;
            if (!this.cachedActivityDescriptions.TryGetValue(activityName, out result))
            {
                // Both service calls happen only on the first request for a name, and both results
                // are then fixed in the cache.
                var activityDescription = this.machineDataService.GetActivityDescription(activityName, true);
                var unavailable = this.machineDataService.GetActivityDescription(activityName, false) == null;
                // The stored description always comes from the including call, while Available
                // depends only on whether the excluding call returned non-null.
                result = new ActivityDescriptionDataWrapper(!unavailable, activityDescription);
                this.cachedActivityDescriptions.Add(new KeyValuePair<string, ActivityDescriptionDataWrapper>(activityName, result));
            }

            return result;
        }

        #region private fields

        private readonly IMachineDataService machineDataService;
        private readonly IDictionary<string, ActivityDescriptionDataWrapper> cachedActivityDescriptions = new Dictionary<string, ActivityDescriptionDataWrapper>();

        private bool allCapabilityDescriptionsRead;
        private IEnumerable<ICapabilityDescriptionData> capabilityDescriptions;
        private readonly IDictionary<string, ICapabilityDescriptionData> cachedCapabilityDescriptions = new Dictionary<string, ICapabilityDescriptionData>();

        private bool allMachineObjectDescriptionsRead;
        private IEnumerable<IMachineObjectDescriptionData> machineObjectDescriptions;
        private readonly IDictionary<string, IMachineObjectDescriptionData> cachedMachineObjectDescriptions = new Dictionary<string, IMachineObjectDescriptionData>();

        //to ensure proper behavior of GetMachineObjectByName we have to hold the results in a local cache, because this operation is not deterministic.
        private readonly IDictionary<string, IEnumerable<IMachineObjectData>> cachedMachineObjects = new Dictionary<string, IEnumerable<IMachineObjectData>>();

        #endregion
    }

    /// <summary>
    /// Wrapper class so that we know whether an activity description has been tried to fetch and is not available or has been tried no try so far, no matter whether it's available or not.
    /// </summary>
    internal class ActivityDescriptionDataWrapper
    {
        /// <summary>
        /// True when the service also returned this activity with unavailable ones excluded.
        /// </summary>
        public bool Available { get; set; }
        public IActivityDescriptionData ActvityDescription { get; set; }

        public ActivityDescriptionDataWrapper(bool available, IActivityDescriptionData activityDescription)
        {
            this.Available = available;
            this.ActvityDescription = activityDescription;
        }
    }
}
