/*
 * Exposes the robot's machine web service as ordinary synchronous methods. Every member passes its
 * arguments, unchanged and in the same order, to the operation of the same name on the channel
 * that the base class provides, and returns that operation's result as it is. The class adds no
 * checks, caching, retries or error handling, so every argument reaches the service as given and
 * any exception the channel throws goes straight to the caller. It keeps no state of its own.
 * Identifiers that tie calls together, such as client and connection GUIDs, activity session
 * numbers and data-logging subscription ids, must be kept by the caller and passed back on each
 * related call.
 */
namespace Telbezo.Palplus.PalPlusApi.PalPlusWebservice {
    
    internal partial class PalPlusMachineWebserviceSoapClient {
        
        /// <summary>
        /// Whatever the service reports about this client and role comes back unchanged in the
        /// ClientCheckType. The caller must interpret it, because this method does nothing with it.
        /// </summary>
        public ClientCheckType CheckClient(System.Guid clientId, string role) {
            return base.Channel.CheckClient(clientId, role);
        }
        
        /// <summary>
        /// The client and connection GUIDs given here are not stored. The caller must pass the same
        /// pair to CloseClientSession, and the same connectionId to GetEventSequence,
        /// StartActivities and AddDataLoggingSubscription.
        /// </summary>
        public ClientSessionType OpenClientSession(System.Guid clientId, System.Guid connectionId, string role, string clientLabel, string[] protocolInformation) {
            return base.Channel.OpenClientSession(clientId, connectionId, role, clientLabel, protocolInformation);
        }
        
        /// <summary>
        /// Nothing in this client tracks open sessions. Whether the GUID pair matches an
        /// OpenClientSession call, or whether a close is repeated, is left entirely to the service.
        /// </summary>
        public void CloseClientSession(System.Guid clientId, System.Guid connectionId) {
            base.Channel.CloseClientSession(clientId, connectionId);
        }
        
        /// <summary>
        /// The configuration comes back as a raw byte array that this method never parses or
        /// inspects.
        /// </summary>
        public byte[] GetConfiguration() {
            return base.Channel.GetConfiguration();
        }
        
        public long GetEventSequence(System.Guid connectionId) {
            return base.Channel.GetEventSequence(connectionId);
        }
        
        /// <summary>
        /// The fragment and bypassCache values are passed straight through. How fragment selects
        /// content, and what bypassing means, is settled by the service rather than here.
        /// </summary>
        public MachineObjectType GetMachineObject(ReferenceType reference, int fragment, bool bypassCache) {
            return base.Channel.GetMachineObject(reference, fragment, bypassCache);
        }
        
        /// <summary>
        /// This does the same kind of lookup as GetMachineObject, but by object GUID instead of a
        /// ReferenceType. It has no bypassCache flag to pass on.
        /// </summary>
        public MachineObjectType GetMachineObjectById(System.Guid objectId, int fragment) {
            return base.Channel.GetMachineObjectById(objectId, fragment);
        }
        
        /// <summary>
        /// Unlike GetMachineObject, this returns an array. The recursive flag takes the place of
        /// bypassCache and is passed on unchanged.
        /// </summary>
        public MachineObjectType[] GetMachineObjects(ReferenceType reference, int fragment, bool recursive) {
            return base.Channel.GetMachineObjects(reference, fragment, recursive);
        }
        
        /// <summary>
        /// Despite its singular name, this returns an array. The whole namePath array is sent as
        /// one argument.
        /// </summary>
        public MachineObjectType[] GetMachineObjectByName(string[] namePath) {
            return base.Channel.GetMachineObjectByName(namePath);
        }
        
        public ReferenceType[] GetMachineObjectsReferences(ReferenceType reference) {
            return base.Channel.GetMachineObjectsReferences(reference);
        }
        
        public ReferenceType[] GetMatchingObjects(ReferenceType reference, ParameterDescriptionType parameterDescription) {
            return base.Channel.GetMatchingObjects(reference, parameterDescription);
        }
        
        public bool HasMachineObject(ReferenceType reference) {
            return base.Channel.HasMachineObject(reference);
        }
        
        public string[] GetMachineObjectPath(ReferenceType reference) {
            return base.Channel.GetMachineObjectPath(reference);
        }
        
        public MachineObjectType GetMachineObjectParent(ReferenceType child, int fragment) {
            return base.Channel.GetMachineObjectParent(child, fragment);
        }
        
        public MachineObjectTreeType GetMachineObjectTree(ReferenceType reference) {
            return base.Channel.GetMachineObjectTree(reference);
        }
        
        public MachineObjectTreeType[] GetMachineObjectTrees() {
            return base.Channel.GetMachineObjectTrees();
        }
        
        public ObstacleType[] GetObstacles() {
            return base.Channel.GetObstacles();
        }
        
        public MachineObjectDescriptionData[] GetMachineObjectDescriptions() {
            return base.Channel.GetMachineObjectDescriptions();
        }
        
        public string[] GetMachineObjectDescriptionsByCapability(string capability) {
            return base.Channel.GetMachineObjectDescriptionsByCapability(capability);
        }
        
        public string[] GetSupportedMachineObjectChildren(ReferenceType reference) {
            return base.Channel.GetSupportedMachineObjectChildren(reference);
        }
        
        public ActivityDescriptionData[] GetActivityDescriptions(bool includeUnavailable) {
            return base.Channel.GetActivityDescriptions(includeUnavailable);
        }
        
        public string[] GetAvailableActivityNames() {
            return base.Channel.GetAvailableActivityNames();
        }
        
        public string[] GetUtilityActivities(ReferenceType reference) {
            return base.Channel.GetUtilityActivities(reference);
        }
        
        public CapabilityDescriptionType[] GetCapabilityDescriptions() {
            return base.Channel.GetCapabilityDescriptions();
        }
        
        /// <summary>
        /// Edits made to a MachineObjectType received from the Get methods stay on that local
        /// object. This client sends nothing back on its own, so the edited object must be passed
        /// here.
        /// </summary>
        public void SaveMachineObject(MachineObjectType machineObject) {
            base.Channel.SaveMachineObject(machineObject);
        }
        
        /// <summary>
        /// Both references are passed as given, and the newly created object comes back from the
        /// service. Creating the object here does not also save it through SaveMachineObject.
        /// </summary>
        public MachineObjectType CreateMachineObject(ReferenceType reference, ReferenceType parent) {
            return base.Channel.CreateMachineObject(reference, parent);
        }
        
        public MachineObjectType CopyMachineObject(ReferenceType source, ReferenceType target) {
            return base.Channel.CopyMachineObject(source, target);
        }
        
        public void DeleteMachineObject(ReferenceType reference) {
            base.Channel.DeleteMachineObject(reference);
        }
        
        public string GenerateObjectName(ReferenceType reference) {
            return base.Channel.GenerateObjectName(reference);
        }
        
        public void ResetMachineObjectParameters(ReferenceType reference, ParameterDescriptionType[] parameterDescriptions) {
            base.Channel.ResetMachineObjectParameters(reference, parameterDescriptions);
        }
        
        public void PersistMachineConfiguration() {
            base.Channel.PersistMachineConfiguration();
        }
        
        public void SetSignal(ReferenceType signal, bool state) {
            base.Channel.SetSignal(signal, state);
        }
        
        /// <summary>
        /// The robotArm is an int here, while several other methods take a ReferenceType for the
        /// arm. The length and order of teachPoints are not checked before sending.
        /// </summary>
        public void Teach(int robotArm, ReferenceType reference, PositionType[] teachPoints) {
            base.Channel.Teach(robotArm, reference, teachPoints);
        }
        
        public void SetTeachingReference(PositionType teachingReference) {
            base.Channel.SetTeachingReference(teachingReference);
        }
        
        public void ResetTeachPoints() {
            base.Channel.ResetTeachPoints();
        }
        
        public void ResetTeachingAndCalibration(string objectName) {
            base.Channel.ResetTeachingAndCalibration(objectName);
        }
        
        public void SetToolCalibration(int robotArm, ReferenceType tool, PositionType compensation, int referencePointId) {
            base.Channel.SetToolCalibration(robotArm, tool, compensation, referencePointId);
        }
        
        public void ExecuteToolTeachingAdapterAction(ReferenceType tool, int action) {
            base.Channel.ExecuteToolTeachingAdapterAction(tool, action);
        }
        
        public void SetStackDrawerMagnetPlateLocation(ReferenceType drawer, int location) {
            base.Channel.SetStackDrawerMagnetPlateLocation(drawer, location);
        }
        
        public void ExportTemplates(ReferenceType[] references) {
            base.Channel.ExportTemplates(references);
        }
        
        /// <summary>
        /// Only the path string is sent, and this method opens no file. The path therefore has
        /// meaning only on the service side.
        /// </summary>
        public MachineObjectType[] ImportTemplates(string path) {
            return base.Channel.ImportTemplates(path);
        }
        
        public void RegisterTemplates(ReferenceType[] templates) {
            base.Channel.RegisterTemplates(templates);
        }
        
        public void ExportDeviceConfig(ReferenceType[] references) {
            base.Channel.ExportDeviceConfig(references);
        }
        
        public void ImportDeviceConfig(ReferenceType[] references) {
            base.Channel.ImportDeviceConfig(references);
        }
        
        public void PersistDeviceConfig(ReferenceType[] references) {
            base.Channel.PersistDeviceConfig(references);
        }
        
        /// <summary>
        /// These names are the values that GetValveDriveConfiguration, SaveValveDriveConfiguration
        /// and DeleteValveDriveConfiguration take. Those methods never check a name against this
        /// list.
        /// </summary>
        public string[] GetValveDriveConfigurationFileNames() {
            return base.Channel.GetValveDriveConfigurationFileNames();
        }
        
        public byte[] GetValveDriveConfiguration(string fileName) {
            return base.Channel.GetValveDriveConfiguration(fileName);
        }
        
        /// <summary>
        /// The data array is sent as given under fileName. This client does not check whether the
        /// name already exists.
        /// </summary>
        public void SaveValveDriveConfiguration(string fileName, byte[] data) {
            base.Channel.SaveValveDriveConfiguration(fileName, data);
        }
        
        public void DeleteValveDriveConfiguration(string fileName) {
            base.Channel.DeleteValveDriveConfiguration(fileName);
        }
        
        public SystemInformationType GetSystemInformation() {
            return base.Channel.GetSystemInformation();
        }
        
        public bool IsTerminalOperation() {
            return base.Channel.IsTerminalOperation();
        }
        
        public void SetTerminalOperation(bool isTerminalOperation) {
            base.Channel.SetTerminalOperation(isTerminalOperation);
        }
        
        /// <summary>
        /// This and the following Enter and Set*Access methods each send only the clientId. Which
        /// mode or access level results is decided by the service.
        /// </summary>
        public void EnterActivityExecutionMode(System.Guid clientId) {
            base.Channel.EnterActivityExecutionMode(clientId);
        }
        
        public void EnterOperationSetupMode(System.Guid clientId) {
            base.Channel.EnterOperationSetupMode(clientId);
        }
        
        public void EnterBackupRestoreMode(System.Guid clientId) {
            base.Channel.EnterBackupRestoreMode(clientId);
        }
        
        public void SetSharedAccess(System.Guid clientId) {
            base.Channel.SetSharedAccess(clientId);
        }
        
        public void SetExclusiveAccess(System.Guid clientId) {
            base.Channel.SetExclusiveAccess(clientId);
        }
        
        public StateDescriptionType GetStateDescription() {
            return base.Channel.GetStateDescription();
        }
        
        /// <summary>
        /// LockResource, UnlockResource and CanLockResource take the same clientId and int
        /// resources pair. The int is passed on without being decoded, and the service's bool is
        /// returned as it is.
        /// </summary>
        public bool LockResource(System.Guid clientId, int resources) {
            return base.Channel.LockResource(clientId, resources);
        }
        
        public bool UnlockResource(System.Guid clientId, int resources) {
            return base.Channel.UnlockResource(clientId, resources);
        }
        
        public bool CanLockResource(System.Guid clientId, int resources) {
            return base.Channel.CanLockResource(clientId, resources);
        }
        
        public SystemMessageType[] GetSystemMessages() {
            return base.Channel.GetSystemMessages();
        }
        
        public void ResolveAlarm(string messageId, string action) {
            base.Channel.ResolveAlarm(messageId, action);
        }
        
        public int CheckAccessLevels() {
            return base.Channel.CheckAccessLevels();
        }
        
        public void EnableTeaching(System.Guid clientId, int teachingMode, ReferenceType reference) {
            base.Channel.EnableTeaching(clientId, teachingMode, reference);
        }
        
        public void DisableTeaching(System.Guid clientId, ReferenceType reference) {
            base.Channel.DisableTeaching(clientId, reference);
        }
        
        public void EnableCollisionAvoidance() {
            base.Channel.EnableCollisionAvoidance();
        }
        
        public void DisableCollisionAvoidance() {
            base.Channel.DisableCollisionAvoidance();
        }
        
        public void EnableToolEepromAccess(ReferenceType robotArm) {
            base.Channel.EnableToolEepromAccess(robotArm);
        }
        
        public void DisableToolEepromAccess(ReferenceType robotArm) {
            base.Channel.DisableToolEepromAccess(robotArm);
        }
        
        public bool IsToolEepromAccessEnabled(ReferenceType robotArm) {
            return base.Channel.IsToolEepromAccessEnabled(robotArm);
        }
        
        /// <summary>
        /// Despite its Begin prefix, this is a synchronous call that returns a value. It is not
        /// part of the asynchronous Begin/End pattern in the SOAP contract. The uint it returns is
        /// the kind of value that EndActivitySession, StartActivities, RequestAbort, the Emit
        /// methods, CreateVial and GetVolatileObject take. The client does not keep it, so the
        /// caller must hold it until EndActivitySession.
        /// </summary>
        public uint BeginActivitySession(System.Guid clientId, int resources, string scopeName) {
            return base.Channel.BeginActivitySession(clientId, resources, scopeName);
        }
        
        public void EndActivitySession(uint sessionId) {
            base.Channel.EndActivitySession(sessionId);
        }
        
        /// <summary>
        /// Two identifiers are needed here: connectionId from OpenClientSession and sessionId from
        /// BeginActivitySession. The executionId is supplied by the caller. The method returns
        /// nothing, so any outcome must be read through other calls.
        /// </summary>
        public void StartActivities(System.Guid connectionId, uint sessionId, System.Guid executionId, ActivityType[] activities) {
            base.Channel.StartActivities(connectionId, sessionId, executionId, activities);
        }
        
        public void RequestAbort(uint sessionId) {
            base.Channel.RequestAbort(sessionId);
        }
        
        public void EmitSessionStatusMessage(uint sessionId, StatusMessageType message) {
            base.Channel.EmitSessionStatusMessage(sessionId, message);
        }
        
        public void EmitActivityEvent(uint sessionId, string name, System.DateTime time) {
            base.Channel.EmitActivityEvent(sessionId, name, time);
        }
        
        /// <summary>
        /// The index is passed on without a bounds check. The returned ReferenceType can then be
        /// given, with the same sessionId, to GetVolatileObject.
        /// </summary>
        public ReferenceType CreateVial(uint sessionId, ReferenceType source, int index) {
            return base.Channel.CreateVial(sessionId, source, index);
        }
        
        public MachineObjectType GetVolatileObject(uint sessionId, ReferenceType reference) {
            return base.Channel.GetVolatileObject(sessionId, reference);
        }
        
        /// <summary>
        /// The QuantityValueType read here is the same type that MoveToPosition takes for the same
        /// robotArm, axis and part triple. A value read here can therefore be passed back without
        /// conversion.
        /// </summary>
        public QuantityValueType GetPosition(ReferenceType robotArm, int axis, int part) {
            return base.Channel.GetPosition(robotArm, axis, part);
        }
        
        public void MoveToPosition(System.Guid clientId, ReferenceType robotArm, int axis, int part, QuantityValueType position, bool isAbsolute) {
            base.Channel.MoveToPosition(clientId, robotArm, axis, part, position, isAbsolute);
        }
        
        /// <summary>
        /// This takes an extra synchronizedAxis but no isAbsolute flag, unlike MoveToPosition. All
        /// values are passed on unchanged.
        /// </summary>
        public void MoveToPositionSynchronized(System.Guid clientId, ReferenceType robotArm, int axis, int synchronizedAxis, int part, QuantityValueType position) {
            base.Channel.MoveToPositionSynchronized(clientId, robotArm, axis, synchronizedAxis, part, position);
        }
        
        public PositionType GetHeadPosition(ReferenceType robotArm) {
            return base.Channel.GetHeadPosition(robotArm);
        }
        
        public PositionType GetToolPosition(ReferenceType robotArm) {
            return base.Channel.GetToolPosition(robotArm);
        }
        
        public PositionType GetToolTipPosition(ReferenceType robotArm) {
            return base.Channel.GetToolTipPosition(robotArm);
        }
        
        public void ExecutePlausibilityChecks() {
            base.Channel.ExecutePlausibilityChecks();
        }
        
        /// <summary>
        /// RemoveDataLoggingSubscription takes a single int subscriptionId, which matches the type
        /// returned here. This client stores neither that value nor the clientSubscriptionId passed
        /// in.
        /// </summary>
        public int AddDataLoggingSubscription(System.Guid clientId, System.Guid connectionId, int clientSubscriptionId, int topics) {
            return base.Channel.AddDataLoggingSubscription(clientId, connectionId, clientSubscriptionId, topics);
        }
        
        public void RemoveDataLoggingSubscription(int subscriptionId) {
            base.Channel.RemoveDataLoggingSubscription(subscriptionId);
        }
        
        /// <summary>
        /// This has the same signature as EmitSessionStatusMessage. The two still call different
        /// service operations, so swapping them changes which operation runs.
        /// </summary>
        public void EmitStatusMessage(uint sessionId, StatusMessageType message) {
            base.Channel.EmitStatusMessage(sessionId, message);
        }
        
        public SystemSettingsType GetSystemSettings() {
            return base.Channel.GetSystemSettings();
        }
        
        public void SetSystemSettings(SystemSettingsType settings) {
            base.Channel.SetSystemSettings(settings);
        }
        
        /// <summary>
        /// The DateTime is returned exactly as the channel gives it. This client does no time-zone
        /// or Kind conversion.
        /// </summary>
        public System.DateTime GetDateTime() {
            return base.Channel.GetDateTime();
        }
        
        /// <summary>
        /// The given DateTime, including its Kind, is passed on without any conversion on this
        /// side.
        /// </summary>
        public void SetDateTime(System.DateTime dateTime) {
            base.Channel.SetDateTime(dateTime);
        }
        
        public TimeZoneType[] GetSupportedTimeZones() {
            return base.Channel.GetSupportedTimeZones();
        }
        
        public string[] GetSupportedCultures() {
            return base.Channel.GetSupportedCultures();
        }
        
        public string[] GetSupportedUICultures() {
            return base.Channel.GetSupportedUICultures();
        }
        
        public BackupArchiveType[] GetBackupArchives() {
            return base.Channel.GetBackupArchives();
        }
        
        public void CreateUserBackup(System.Guid clientId, string comment) {
            base.Channel.CreateUserBackup(clientId, comment);
        }
        
        public void CopyBackup(System.Guid clientId, BackupArchiveType backup) {
            base.Channel.CopyBackup(clientId, backup);
        }
        
        public void RestoreBackup(System.Guid clientId, BackupArchiveType backup) {
            base.Channel.RestoreBackup(clientId, backup);
        }
        
        /// <summary>
        /// The chunk count is only returned here, not remembered. GetBackup does not check its
        /// chunkIndex against this count, so staying in range is up to the caller.
        /// </summary>
        public int GetNumberOfChunksForBackup(System.Guid clientId, BackupArchiveType backup) {
            return base.Channel.GetNumberOfChunksForBackup(clientId, backup);
        }
        
        /// <summary>
        /// Each call returns one chunk as a byte array. Joining the chunks in index order is left
        /// to the caller.
        /// </summary>
        public byte[] GetBackup(System.Guid clientId, BackupArchiveType backup, int chunkIndex) {
            return base.Channel.GetBackup(clientId, backup, chunkIndex);
        }
        
        public void CreateDiagnosticsBackup(System.Guid clientId) {
            base.Channel.CreateDiagnosticsBackup(clientId);
        }
        
        public bool GetStorageDeviceState() {
            return base.Channel.GetStorageDeviceState();
        }
        
        public string[] GetConfigurations() {
            return base.Channel.GetConfigurations();
        }
        
        public void ResetConfiguration(string configuration) {
            base.Channel.ResetConfiguration(configuration);
        }
        
        public void RestartSystem(System.Guid clientId) {
            base.Channel.RestartSystem(clientId);
        }
        
        public void ShutdownSystem(System.Guid clientId) {
            base.Channel.ShutdownSystem(clientId);
        }
        
        /// <summary>
        /// This takes no arguments, not even a clientId, unlike RestartSystem and ShutdownSystem.
        /// </summary>
        public void PrepareSystemForDowngradeToSeries1() {
            base.Channel.PrepareSystemForDowngradeToSeries1();
        }
        
        public PalBusDeviceType[] GetPalBusDevices() {
            return base.Channel.GetPalBusDevices();
        }
        
        /// <summary>
        /// The references returned here are the kind of value GetCandidatesForMissingDevice takes.
        /// One of its results can then be passed to ReplaceMissingDevice together with the original
        /// reference.
        /// </summary>
        public ReferenceType[] GetMissingDevices() {
            return base.Channel.GetMissingDevices();
        }
        
        /// <summary>
        /// The composites returned here feed GetIncompleteDeviceFunctions. Its function names,
        /// together with the same composite, feed GetCandidatesForDeviceFunction.
        /// </summary>
        public ReferenceType[] GetIncompleteComposites() {
            return base.Channel.GetIncompleteComposites();
        }
        
        public string[] GetIncompleteDeviceFunctions(ReferenceType composite) {
            return base.Channel.GetIncompleteDeviceFunctions(composite);
        }
        
        public ReferenceType[] GetCandidatesForDeviceFunction(ReferenceType composite, string deviceFunction) {
            return base.Channel.GetCandidatesForDeviceFunction(composite, deviceFunction);
        }
        
        public ReferenceType[] GetCandidatesForMissingDevice(ReferenceType missingDevice) {
            return base.Channel.GetCandidatesForMissingDevice(missingDevice);
        }
        
        public void ReplaceMissingDevice(ReferenceType missingDevice, ReferenceType replacement) {
            base.Channel.ReplaceMissingDevice(missingDevice, replacement);
        }
        
        /// <summary>
        /// Each argument is passed as given. Nothing here checks that the device was a candidate
        /// returned for this composite.
        /// </summary>
        public void AddToComposite(ReferenceType composite, ReferenceType device) {
            base.Channel.AddToComposite(composite, device);
        }
        
        /// <summary>
        /// Only the device is sent, so the service has to determine which composite it leaves.
        /// </summary>
        public void RemoveFromComposite(ReferenceType device) {
            base.Channel.RemoveFromComposite(device);
        }
        
        public void PurgeMachineObject(ReferenceType reference) {
            base.Channel.PurgeMachineObject(reference);
        }
        
        public void ChangeRobotArmType(int robotArm) {
            base.Channel.ChangeRobotArmType(robotArm);
        }
        
        public void RebrandModuleIdentification(int robotArm) {
            base.Channel.RebrandModuleIdentification(robotArm);
        }
        
        /// <summary>
        /// CanRename and RenameMachineObject are separate round trips. Nothing here links them, so
        /// a true result from CanRename is not checked again before the rename.
        /// </summary>
        public bool CanRename(ReferenceType reference) {
            return base.Channel.CanRename(reference);
        }
        
        /// <summary>
        /// The service's bool reply is returned unchanged. The new name is sent without any
        /// trimming or validation.
        /// </summary>
        public bool RenameMachineObject(ReferenceType reference, string newName) {
            return base.Channel.RenameMachineObject(reference, newName);
        }
    }
}
