namespace Telbezo.Palplus.SampleLibrary
{
    using System;
    using System.Collections.Generic;
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.ParameterFramework;
    using Telbezo.Palplus.PalPlusApi;
    using Telbezo.Palplus.SampleLibrary.Implementation;
    
    /// <summary>
    /// Gateway from the sample library to the machine layer: object lookup and caching, activity
    /// sessions and execution, status messages and logging subscriptions.
    /// </summary>
    public interface IMachineLayerAccess
    {
        /// <summary>
        /// Returns the machine object cache.
        /// </summary>
        MachineObjectDataCache MachineObjectCache { get; }

        /// <summary>
        /// Clears the machine object cache.
        /// </summary>
        void ClearCache();

        /// <summary>
        /// Retrieves the description named with the given <code>descriptionReference</code>.
        /// </summary>
        /// <param name="machineObjectReference">the object reference.</param>
        /// <returns>the machine object-data.</returns>
        IMachineObjectData GetMachineObject(MachineObjectReference machineObjectReference);

        /// <summary>
        /// Retrieves the description named with the given <code>descriptionReference</code>.
        /// </summary>
        /// <param name="machineObjectReference">the object reference.</param>
        /// <param name="bypassCache">bypass cache.</param>
        /// <returns>the machine object-data.</returns>
        IMachineObjectData GetMachineObject(MachineObjectReference machineObjectReference, bool bypassCache);

        /// <summary>
        /// Retrieves a machine object with the given name.
        /// </summary>
        /// <param name="name">Name of the machine object.</param>
        /// <returns>Machine object data.</returns>
        IMachineObjectData GetMachineObjectByName(string name);

        /// <summary>
        /// Retrieves all machine objects named with the given <code>descriptionReference</code>.
        /// Optionally retrieves the machine objects up to the name tree of the machine.
        /// </summary>
        /// <param name="descriptionReference">the object reference.</param>
        /// <param name="parameterFragment">filter where machine objects are found, only directly affected when recurse is false.</param>
        /// <param name="recurse">specifies if filtering will be recursive or just at the current node.</param>
        /// <returns>list of machine objects.</returns>
        IEnumerable<IMachineObjectData> GetMachineObjects(MachineObjectReference descriptionReference, ParameterFragment parameterFragment, bool recurse);

        /// <summary>
        /// Get a list of names of all objects in parent machine objects above the given reference.
        /// </summary>
        /// <param name="reference">Reference object.</param>
        /// <returns>List of names.</returns>
        IEnumerable<string> GetMachineObjectPath(MachineObjectReference reference);

        /// <summary>
        /// Looks up one machine object description by its name.
        /// </summary>
        IMachineObjectDescriptionData GetMachineObjectDescription(string descriptionName);

        /// <summary>
        /// Enumerates every known machine object description.
        /// </summary>
        IEnumerable<IMachineObjectDescriptionData> GetMachineObjectDescriptions();
        
        /// <summary>
        /// Retrieves all robot arms.
        /// </summary>
        /// <returns>the list of robot arms.</returns>
        IEnumerable<IMachineObjectData> GetRobotArms();

        /// <summary>
        /// Registers an observer that is called through Update when machine objects change.
        /// </summary>
        void RegisterMachineObjectObserver(IMachineObjectObserver machineObjectObserver);

        /// <summary>
        /// Removes an observer registered with RegisterMachineObjectObserver; pass the same
        /// instance.
        /// </summary>
        void UnregisterMachineObjectObserver(IMachineObjectObserver machineObjectObserver);

        /// <summary>
        /// Retrieves the description for activity.
        /// </summary>
        /// <param name="capabilityName">The name of the capability.</param>
        /// <returns>description or null.</returns>
        ICapabilityDescriptionData GetCapabilityDescription(string capabilityName);

        /// <summary>
        /// Gets all capability descriptions.
        /// </summary>
        /// <returns>all descriptions.</returns>
        IEnumerable<ICapabilityDescriptionData> GetCapabilityDescriptions();

        /// <summary>
        /// Retrieves the description for activity.
        /// </summary>
        /// <param name="activityName">The name of the activity.</param>
        /// <returns>description or null.</returns>
        IActivityDescriptionData GetActivityDescription(string activityName);

        /// <summary>
        /// When includeUnavailable is true, the lookup also covers activities that are currently
        /// unavailable.
        /// </summary>
        IActivityDescriptionData GetActivityDescription(string activityName, bool includeUnavailable);
        
        /// <summary>
        /// Opens an activity session for one client on the given robot resources, labelled with
        /// scopeName; ExecuteActivity and ExecuteActivityAsync run inside such a session.
        /// </summary>
        IActivitySession BeginActivitySession(Guid clientId, RobotResources resource, string scopeName);

        /// <summary>
        /// Writes the given machine object data back to the machine layer.
        /// </summary>
        void SaveMachineObject(IMachineObjectData machineObjectData);

        /// <summary>
        /// Creates an activity of the requested type, which must derive from ActivityData and have
        /// a parameterless constructor.
        /// </summary>
        TActivity CreateActivity<TActivity>()
            where TActivity : ActivityData, new();

        /// <summary>
        /// Aborts the activity run for the given client.
        /// </summary>
        void AbortActivity(Guid clientId);

        /// <summary>
        /// Aborts the given client's activity as an error abort, as opposed to a plain
        /// AbortActivity.
        /// </summary>
        void AbortActivityOnError(Guid clientId);

        /// <summary>
        /// Runs the activity synchronously within the session and returns its result.
        /// </summary>
        IActivityResultData ExecuteActivity(IActivitySession activitySession, IActivityData activityData);

        /// <summary>
        /// Creates the activity of type TActivity and runs it in the session.
        /// </summary>
        IActivityResultData ExecuteActivity<TActivity>(IActivitySession activitySession)
            where TActivity : ActivityData, new();

        /// <summary>
        /// Starts the activity without blocking; completion is observed through the returned
        /// IAsyncResult.
        /// </summary>
        IAsyncResult ExecuteActivityAsync(IActivitySession activitySession, IActivityData activityData);

        // Sends a plain text status message to Activity Layer
        void EmitStatusMessage(StatusMessage message);

        /// <summary>
        /// Emits a status message identified only by its message key.
        /// </summary>
        void EmitStatusMessage(string messageKey);

        /// <summary>
        /// Emits a keyed status message for a client, with format arguments, and also hands over
        /// the execution log to use.
        /// </summary>
        void EmitStatusMessage(string messageKey, string clientId, ILogger executionLog, params object[] args);

        /// <summary>
        /// Returns an id identifying the subscription; pass it to RemoveDataLoggingSubscription to
        /// end it.
        /// </summary>
        int AddDataLoggingSubscription(Guid client, StatusSubscriptionData subscription);

        void RemoveDataLoggingSubscription(int subscriptionId);

        /// <summary>
        /// Returns information describing the connected system.
        /// </summary>
        ISystemInformation GetSystemInformation();

        /// <summary>
        /// Returns the plain bytes for the given encrypted data.
        /// </summary>
        byte[] DecryptData(EncryptedData encryptedData);
    }
}
