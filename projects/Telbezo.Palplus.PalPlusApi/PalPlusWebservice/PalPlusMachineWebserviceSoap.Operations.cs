/*
 * Declares the request-reply operations of the machine web service as a WCF contract. Every
 * operation uses XmlSerializer, so wire types are written through their XML attributes or
 * IXmlSerializable, and each Action is the shared namespace plus the operation name, with the
 * reply not tied to a fixed action. Several operations hand out identifiers that later calls take
 * back: OpenClientSession pairs a client id with a connection id, BeginActivitySession returns the
 * session id of the execution calls, and AddDataLoggingSubscription returns an id for
 * RemoveDataLoggingSubscription. Void operations still wait for a reply.
 */
namespace Telbezo.Palplus.PalPlusApi.PalPlusWebservice
{
    /// <summary>
    /// The operations of the machine web service that the remote services of PalPlusApi.Remote call, one per
    /// service member or group of overloads (see RemotePalPlusMachineService).
    /// </summary>
    public partial interface PalPlusMachineWebserviceSoap
    {
        #region Client sessions

        /// <summary>
        /// Takes the client id and role that OpenClientSession also takes, but no connection id,
        /// and returns a ClientCheckType instead of opening a session.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/CheckClient", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        ClientCheckType CheckClient(System.Guid clientId, string role);

        /// <summary>
        /// The connection id given here is the one CloseClientSession, GetEventSequence and
        /// StartActivities take later, so the client keeps it for the life of the session;
        /// protocolInformation travels as a wrapped list of strings.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/OpenClientSession", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        ClientSessionType OpenClientSession(System.Guid clientId, System.Guid connectionId, string role, string clientLabel, string[] protocolInformation);

        /// <summary>
        /// Closes by the same client id and connection id pair that OpenClientSession was given; it
        /// has no result but still waits for the reply, unlike a one-way call.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/CloseClientSession", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void CloseClientSession(System.Guid clientId, System.Guid connectionId);

        /// <summary>
        /// The configuration comes back as raw bytes, which XmlSerializer carries as base64 text in
        /// the reply.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetConfiguration", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        byte[] GetConfiguration();

        /// <summary>
        /// Keyed by connection id rather than client id, so two connections of one client each ask
        /// for their own 64-bit sequence value.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetEventSequence", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        long GetEventSequence(System.Guid connectionId);
        #endregion

        #region Machine data

        /// <summary>
        /// Unlike GetMachineObjectById, this takes a reference and a bypassCache flag; fragment is
        /// the same int that GetMachineObjectById, GetMachineObjects and GetMachineObjectParent
        /// take.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetMachineObject", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        MachineObjectType GetMachineObject(ReferenceType reference, int fragment, bool bypassCache);

        /// <summary>
        /// Looks up by the object's Guid alone, with the same fragment int, and has no cache flag.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetMachineObjectById", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        MachineObjectType GetMachineObjectById(System.Guid objectId, int fragment);

        /// <summary>
        /// Returns full objects for one reference, with a recursive flag;
        /// GetMachineObjectsReferences takes the same reference but returns references only.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetMachineObjects", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        MachineObjectType[] GetMachineObjects(ReferenceType reference, int fragment, bool recursive);

        /// <summary>
        /// namePath has the same string-array shape that GetMachineObjectPath returns, and the
        /// result is an array, so one path can yield none or several objects.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetMachineObjectByName", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        MachineObjectType[] GetMachineObjectByName(string[] namePath);

        /// <summary>
        /// Returns references only, without object data.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetMachineObjectsReferences", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        ReferenceType[] GetMachineObjectsReferences(ReferenceType reference);

        /// <summary>
        /// Filters by one ParameterDescriptionType and returns references, so full objects are
        /// fetched separately through GetMachineObject.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetMatchingObjects", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        ReferenceType[] GetMatchingObjects(ReferenceType reference, ParameterDescriptionType parameterDescription);

        /// <summary>
        /// Yields a bool instead of an object, so presence is checked without transferring the
        /// object.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/HasMachineObject", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        bool HasMachineObject(ReferenceType reference);

        /// <summary>
        /// Returns the path as an array of strings, the shape GetMachineObjectByName takes.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetMachineObjectPath", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string[] GetMachineObjectPath(ReferenceType reference);

        /// <summary>
        /// Takes the child's reference and returns the parent with the same fragment int as
        /// GetMachineObject.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetMachineObjectParent", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        MachineObjectType GetMachineObjectParent(ReferenceType child, int fragment);

        /// <summary>
        /// Returns one tree for the given reference; GetMachineObjectTrees below takes no argument
        /// and returns an array of trees.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetMachineObjectTree", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        MachineObjectTreeType GetMachineObjectTree(ReferenceType reference);

        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetMachineObjectTrees", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        MachineObjectTreeType[] GetMachineObjectTrees();

        /// <summary>
        /// Each obstacle in the reply is read by ObstacleType.ReadXml, which keeps its XML and
        /// strips whitespace-only text before ToObstacle is used.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetObstacles", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        ObstacleType[] GetObstacles();

        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetMachineObjectDescriptions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        MachineObjectDescriptionData[] GetMachineObjectDescriptions();

        /// <summary>
        /// Returns plain strings for one capability, not the description objects that
        /// GetMachineObjectDescriptions gives.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetMachineObjectDescriptionsByCapability", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string[] GetMachineObjectDescriptionsByCapability(string capability);

        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetSupportedMachineObjectChildren", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string[] GetSupportedMachineObjectChildren(ReferenceType reference);

        /// <summary>
        /// includeUnavailable is passed through as given; GetAvailableActivityNames below returns
        /// strings instead of description objects.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetActivityDescriptions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        ActivityDescriptionData[] GetActivityDescriptions(bool includeUnavailable);

        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetAvailableActivityNames", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string[] GetAvailableActivityNames();

        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetUtilityActivities", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string[] GetUtilityActivities(ReferenceType reference);

        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetCapabilityDescriptions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CapabilityDescriptionType[] GetCapabilityDescriptions();

        /// <summary>
        /// Sends the whole object back; with no result, a failure can only come back as a SOAP
        /// fault on the reply.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/SaveMachineObject", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void SaveMachineObject(MachineObjectType machineObject);

        /// <summary>
        /// Takes a reference and a parent and returns the new object in full, so no second
        /// GetMachineObject call is needed to read it.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/CreateMachineObject", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        MachineObjectType CreateMachineObject(ReferenceType reference, ReferenceType parent);

        /// <summary>
        /// Source and target are both references; the copy comes back as a full object.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/CopyMachineObject", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        MachineObjectType CopyMachineObject(ReferenceType source, ReferenceType target);

        /// <summary>
        /// Deletes by reference with no result; PurgeMachineObject in the maintenance group takes
        /// the same single reference.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/DeleteMachineObject", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void DeleteMachineObject(ReferenceType reference);

        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GenerateObjectName", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string GenerateObjectName(ReferenceType reference);

        /// <summary>
        /// Takes several parameter descriptions at once, the type GetMatchingObjects takes as a
        /// single value.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/ResetMachineObjectParameters", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void ResetMachineObjectParameters(ReferenceType reference, ParameterDescriptionType[] parameterDescriptions);

        /// <summary>
        /// Takes no argument and returns nothing, so the call only triggers work on the service and
        /// reports failure as a fault.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/PersistMachineConfiguration", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void PersistMachineConfiguration();

        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/SetSignal", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void SetSignal(ReferenceType signal, bool state);

        /// <summary>
        /// robotArm is an int here, while EnableToolEepromAccess and the position calls identify
        /// the arm by ReferenceType; teachPoints is an array of PositionType.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/Teach", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void Teach(int robotArm, ReferenceType reference, PositionType[] teachPoints);

        /// <summary>
        /// Takes one PositionType, the type Teach takes as an array.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/SetTeachingReference", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void SetTeachingReference(PositionType teachingReference);

        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/ResetTeachPoints", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void ResetTeachPoints();

        /// <summary>
        /// ResetTeachPoints above takes no argument, while this call names its object by a string,
        /// not by a reference.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/ResetTeachingAndCalibration", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void ResetTeachingAndCalibration(string objectName);

        /// <summary>
        /// Identifies the arm by int and the tool by reference; compensation is a PositionType and
        /// referencePointId a plain int.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/SetToolCalibration", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void SetToolCalibration(int robotArm, ReferenceType tool, PositionType compensation, int referencePointId);

        /// <summary>
        /// action crosses the wire as a plain int, so the caller converts its own value to int
        /// before the call.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/ExecuteToolTeachingAdapterAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void ExecuteToolTeachingAdapterAction(ReferenceType tool, int action);

        /// <summary>
        /// location is sent as an int, in the same way as action in
        /// ExecuteToolTeachingAdapterAction.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/SetStackDrawerMagnetPlateLocation", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void SetStackDrawerMagnetPlateLocation(ReferenceType drawer, int location);

        /// <summary>
        /// Exports the referenced templates in one call and returns nothing; ImportTemplates reads
        /// from a path string instead of references.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/ExportTemplates", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void ExportTemplates(ReferenceType[] references);

        /// <summary>
        /// Takes a path string and returns the imported objects in full.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/ImportTemplates", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        MachineObjectType[] ImportTemplates(string path);

        /// <summary>
        /// Takes references, as ExportTemplates does, and returns nothing.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/RegisterTemplates", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void RegisterTemplates(ReferenceType[] templates);

        /// <summary>
        /// ExportDeviceConfig, ImportDeviceConfig and PersistDeviceConfig all take the same array
        /// of references and return nothing.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/ExportDeviceConfig", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void ExportDeviceConfig(ReferenceType[] references);

        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/ImportDeviceConfig", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void ImportDeviceConfig(ReferenceType[] references);

        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/PersistDeviceConfig", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void PersistDeviceConfig(ReferenceType[] references);

        /// <summary>
        /// Lists file names; each one is the key that GetValveDriveConfiguration,
        /// SaveValveDriveConfiguration and DeleteValveDriveConfiguration take.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetValveDriveConfigurationFileNames", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string[] GetValveDriveConfigurationFileNames();

        /// <summary>
        /// File contents travel as bytes, carried as base64 text in the reply.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetValveDriveConfiguration", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        byte[] GetValveDriveConfiguration(string fileName);

        /// <summary>
        /// Sends the name and the full bytes in one message, so the whole file goes in a single
        /// request.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/SaveValveDriveConfiguration", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void SaveValveDriveConfiguration(string fileName, byte[] data);

        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/DeleteValveDriveConfiguration", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void DeleteValveDriveConfiguration(string fileName);

        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetSystemInformation", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SystemInformationType GetSystemInformation();
        #endregion

        #region Machine control

        /// <summary>
        /// IsTerminalOperation and SetTerminalOperation read and write the same bool.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/IsTerminalOperation", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        bool IsTerminalOperation();

        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/SetTerminalOperation", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void SetTerminalOperation(bool isTerminalOperation);

        /// <summary>
        /// The three Enter...Mode calls take only the client id; the mode is chosen by which
        /// operation is called.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/EnterActivityExecutionMode", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void EnterActivityExecutionMode(System.Guid clientId);

        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/EnterOperationSetupMode", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void EnterOperationSetupMode(System.Guid clientId);

        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/EnterBackupRestoreMode", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void EnterBackupRestoreMode(System.Guid clientId);

        /// <summary>
        /// SetSharedAccess and SetExclusiveAccess differ only in the operation name; both take the
        /// client id.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/SetSharedAccess", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void SetSharedAccess(System.Guid clientId);

        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/SetExclusiveAccess", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void SetExclusiveAccess(System.Guid clientId);

        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetStateDescription", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        StateDescriptionType GetStateDescription();

        /// <summary>
        /// resources is an int in LockResource, UnlockResource, CanLockResource and
        /// BeginActivitySession, so one value can be passed to all four; the result is a bool
        /// rather than a fault.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/LockResource", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        bool LockResource(System.Guid clientId, int resources);

        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/UnlockResource", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        bool UnlockResource(System.Guid clientId, int resources);

        /// <summary>
        /// Has the same arguments as LockResource, so a client can ask with the exact value it will
        /// later lock.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/CanLockResource", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        bool CanLockResource(System.Guid clientId, int resources);

        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetSystemMessages", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SystemMessageType[] GetSystemMessages();

        /// <summary>
        /// Both messageId and action are strings, unlike the int action of
        /// ExecuteToolTeachingAdapterAction.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/ResolveAlarm", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void ResolveAlarm(string messageId, string action);

        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/CheckAccessLevels", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        int CheckAccessLevels();

        /// <summary>
        /// teachingMode travels as an int; DisableTeaching takes the same client id and reference
        /// but no mode.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/EnableTeaching", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void EnableTeaching(System.Guid clientId, int teachingMode, ReferenceType reference);

        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/DisableTeaching", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void DisableTeaching(System.Guid clientId, ReferenceType reference);

        /// <summary>
        /// EnableCollisionAvoidance and DisableCollisionAvoidance carry no client id or reference.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/EnableCollisionAvoidance", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void EnableCollisionAvoidance();

        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/DisableCollisionAvoidance", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void DisableCollisionAvoidance();

        /// <summary>
        /// Enable, Disable and IsToolEepromAccessEnabled identify the arm by reference, unlike
        /// Teach, which uses an int.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/EnableToolEepromAccess", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void EnableToolEepromAccess(ReferenceType robotArm);

        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/DisableToolEepromAccess", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void DisableToolEepromAccess(ReferenceType robotArm);

        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/IsToolEepromAccessEnabled", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        bool IsToolEepromAccessEnabled(ReferenceType robotArm);
        #endregion

        #region Machine execution

        /// <summary>
        /// Returns the uint session id that EndActivitySession, StartActivities, RequestAbort, the
        /// Emit calls, CreateVial and GetVolatileObject take; scopeName is a string passed through
        /// as given.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/BeginActivitySession", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        uint BeginActivitySession(System.Guid clientId, int resources, string scopeName);

        /// <summary>
        /// Ends by session id alone; the client id given to BeginActivitySession is not repeated.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/EndActivitySession", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void EndActivitySession(uint sessionId);

        /// <summary>
        /// Needs both the connection id from OpenClientSession and the session id from
        /// BeginActivitySession; executionId is a separate Guid the caller supplies.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/StartActivities", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void StartActivities(System.Guid connectionId, uint sessionId, System.Guid executionId, ActivityType[] activities);

        /// <summary>
        /// Takes only the session id and returns no result.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/RequestAbort", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void RequestAbort(uint sessionId);

        /// <summary>
        /// Has the same parameters as EmitStatusMessage in the status group.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/EmitSessionStatusMessage", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void EmitSessionStatusMessage(uint sessionId, StatusMessageType message);

        /// <summary>
        /// The time is a DateTime, which XmlSerializer writes as xs:dateTime; its Kind decides
        /// whether a zone offset, a Z or neither is written.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/EmitActivityEvent", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void EmitActivityEvent(uint sessionId, string name, System.DateTime time);

        /// <summary>
        /// Takes a session id, a source reference and an int index, and returns only a reference to
        /// the new vial.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/CreateVial", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        ReferenceType CreateVial(uint sessionId, ReferenceType source, int index);

        /// <summary>
        /// Reads the object through the session id as well as its reference.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetVolatileObject", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        MachineObjectType GetVolatileObject(uint sessionId, ReferenceType reference);

        /// <summary>
        /// axis and part are ints; the result is a QuantityValueType, the same type MoveToPosition
        /// takes as its target.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetPosition", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        QuantityValueType GetPosition(ReferenceType robotArm, int axis, int part);

        /// <summary>
        /// Takes the same arm, axis and part as GetPosition, plus a client id, a QuantityValueType
        /// and an isAbsolute flag.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/MoveToPosition", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void MoveToPosition(System.Guid clientId, ReferenceType robotArm, int axis, int part, QuantityValueType position, bool isAbsolute);

        /// <summary>
        /// Differs from MoveToPosition by a second axis, synchronizedAxis, and has no isAbsolute
        /// flag.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/MoveToPositionSynchronized", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void MoveToPositionSynchronized(System.Guid clientId, ReferenceType robotArm, int axis, int synchronizedAxis, int part, QuantityValueType position);

        /// <summary>
        /// GetHeadPosition, GetToolPosition and GetToolTipPosition share one signature: an arm
        /// reference in, a PositionType out.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetHeadPosition", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        PositionType GetHeadPosition(ReferenceType robotArm);

        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetToolPosition", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        PositionType GetToolPosition(ReferenceType robotArm);

        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetToolTipPosition", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        PositionType GetToolTipPosition(ReferenceType robotArm);

        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/ExecutePlausibilityChecks", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void ExecutePlausibilityChecks();
        #endregion

        #region Machine status

        /// <summary>
        /// The returned int is kept for RemoveDataLoggingSubscription, whose parameter is named
        /// subscriptionId rather than clientSubscriptionId; topics travels as an int.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/AddDataLoggingSubscription", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        int AddDataLoggingSubscription(System.Guid clientId, System.Guid connectionId, int clientSubscriptionId, int topics);

        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/RemoveDataLoggingSubscription", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void RemoveDataLoggingSubscription(int subscriptionId);

        /// <summary>
        /// Takes a session id and a StatusMessageType, like EmitSessionStatusMessage.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/EmitStatusMessage", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void EmitStatusMessage(uint sessionId, StatusMessageType message);
        #endregion

        #region Machine maintenance

        /// <summary>
        /// GetSystemSettings and SetSystemSettings exchange the whole SystemSettingsType, not
        /// single values.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetSystemSettings", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SystemSettingsType GetSystemSettings();

        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/SetSystemSettings", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void SetSystemSettings(SystemSettingsType settings);

        /// <summary>
        /// GetDateTime and SetDateTime carry DateTime as xs:dateTime, where the Kind of the value
        /// decides the offset that is written.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetDateTime", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.DateTime GetDateTime();

        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/SetDateTime", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void SetDateTime(System.DateTime dateTime);

        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetSupportedTimeZones", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        TimeZoneType[] GetSupportedTimeZones();

        /// <summary>
        /// GetSupportedCultures and GetSupportedUICultures both return plain strings.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetSupportedCultures", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string[] GetSupportedCultures();

        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetSupportedUICultures", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string[] GetSupportedUICultures();

        /// <summary>
        /// Each BackupArchiveType in this list is the value CopyBackup, RestoreBackup,
        /// GetNumberOfChunksForBackup and GetBackup take to name a backup.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetBackupArchives", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        BackupArchiveType[] GetBackupArchives();

        /// <summary>
        /// Takes a client id and a free-text comment and returns nothing.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/CreateUserBackup", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void CreateUserBackup(System.Guid clientId, string comment);

        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/CopyBackup", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void CopyBackup(System.Guid clientId, BackupArchiveType backup);

        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/RestoreBackup", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void RestoreBackup(System.Guid clientId, BackupArchiveType backup);

        /// <summary>
        /// Gives the chunk count of a backup; GetBackup then fetches one chunk per call by
        /// chunkIndex, so a download loops over that count with the same client id and backup.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetNumberOfChunksForBackup", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        int GetNumberOfChunksForBackup(System.Guid clientId, BackupArchiveType backup);

        /// <summary>
        /// Returns the bytes of one chunk, carried as base64 in the reply.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetBackup", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        byte[] GetBackup(System.Guid clientId, BackupArchiveType backup, int chunkIndex);

        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/CreateDiagnosticsBackup", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void CreateDiagnosticsBackup(System.Guid clientId);

        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetStorageDeviceState", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        bool GetStorageDeviceState();

        /// <summary>
        /// Returns configurations as strings; ResetConfiguration takes one string of the same kind.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetConfigurations", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string[] GetConfigurations();

        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/ResetConfiguration", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void ResetConfiguration(string configuration);

        /// <summary>
        /// RestartSystem and ShutdownSystem are request-reply like the rest, so the call returns
        /// only when the reply arrives or the channel fails.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/RestartSystem", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void RestartSystem(System.Guid clientId);

        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/ShutdownSystem", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void ShutdownSystem(System.Guid clientId);

        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/PrepareSystemForDowngradeToSeries1", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void PrepareSystemForDowngradeToSeries1();

        /// <summary>
        /// Each device in the reply is a PalBusDeviceType, whose ToDevice turns empty version text
        /// back into a null version.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetPalBusDevices", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        PalBusDeviceType[] GetPalBusDevices();

        /// <summary>
        /// GetMissingDevices and GetIncompleteComposites return references only.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetMissingDevices", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        ReferenceType[] GetMissingDevices();

        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetIncompleteComposites", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        ReferenceType[] GetIncompleteComposites();

        /// <summary>
        /// Device functions come back as strings; each can be passed as deviceFunction to
        /// GetCandidatesForDeviceFunction with the same composite.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetIncompleteDeviceFunctions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string[] GetIncompleteDeviceFunctions(ReferenceType composite);

        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetCandidatesForDeviceFunction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        ReferenceType[] GetCandidatesForDeviceFunction(ReferenceType composite, string deviceFunction);

        /// <summary>
        /// Returns candidates for one missing device; ReplaceMissingDevice takes that missing
        /// device and a replacement reference.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetCandidatesForMissingDevice", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        ReferenceType[] GetCandidatesForMissingDevice(ReferenceType missingDevice);

        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/ReplaceMissingDevice", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void ReplaceMissingDevice(ReferenceType missingDevice, ReferenceType replacement);

        /// <summary>
        /// AddToComposite needs the composite, while RemoveFromComposite below takes only the
        /// device.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/AddToComposite", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void AddToComposite(ReferenceType composite, ReferenceType device);

        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/RemoveFromComposite", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void RemoveFromComposite(ReferenceType device);

        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/PurgeMachineObject", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void PurgeMachineObject(ReferenceType reference);

        /// <summary>
        /// ChangeRobotArmType and RebrandModuleIdentification both take the arm as an int.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/ChangeRobotArmType", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void ChangeRobotArmType(int robotArm);

        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/RebrandModuleIdentification", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void RebrandModuleIdentification(int robotArm);

        /// <summary>
        /// CanRename and RenameMachineObject both return bool, so a refused rename can come back as
        /// false instead of a fault.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/CanRename", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        bool CanRename(ReferenceType reference);

        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/RenameMachineObject", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        bool RenameMachineObject(ReferenceType reference, string newName);
        #endregion
    }
}
