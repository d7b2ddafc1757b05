/*
 * Declares the script, method and job storage operations of the scheduler's SOAP service contract,
 * the interface that PalPlusSchedulerWebserviceSoapClient implements by forwarding each call
 * unchanged to base.Channel. Every operation carries the same three attributes: the Action URI
 * under the service namespace picks the remote operation, XmlSerializerFormat makes WCF use
 * XmlSerializer, and ServiceKnownType registers ParameterType. Because the interface is partial,
 * these members join the other operations the client calls, such as ExecuteSamples and
 * GetExecutionLog, into one contract. The names outline a chain, scripts to methods to jobs,
 * through CreateMethod(scriptName, methodName) and CreateJob(methodName, jobName).
 */
namespace Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice
{
    /// <summary>
    /// The operations of the scheduler web service on the script, method and job storage of the robot (the
    /// remote form of <see cref="Telbezo.Palplus.Scheduler.IScriptStorageService"/>).
    /// </summary>
    public partial interface PalPlusSchedulerWebserviceSoap
    {
        /// <summary>
        /// XmlSerializerFormat lets the XmlAttribute, XmlArrayItem and XmlInclude attributes on the
        /// wire types shape the message. ServiceKnownType(ParameterType) registers the abstract
        /// base, and its XmlInclude list brings in the typed forms such as IntParameterType and
        /// FloatParameterType. ReplyAction="*" means the reply is not matched against one fixed
        /// action URI.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/HasScript", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice.ParameterType))]
        bool HasScript(string clientId, string scriptName);

        /// <summary>
        /// Takes clientId like HasScript; the method is looked up by name, and only the returned
        /// bool comes back.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/HasMethod", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice.ParameterType))]
        bool HasMethod(string clientId, string methodName);

        /// <summary>
        /// Same pattern for jobs, the third level after scripts and methods; a name check before
        /// CreateJob or CopyJob can avoid a remote fault.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/HasJob", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice.ParameterType))]
        bool HasJob(string clientId, string jobName);

        /// <summary>
        /// The CanDelete operations pair with the Delete operations further down. These take a
        /// clientId, but the Delete calls do not.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/CanDeleteScript", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice.ParameterType))]
        bool CanDeleteScript(string clientId, string scriptName);

        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/CanDeleteMethod", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice.ParameterType))]
        bool CanDeleteMethod(string clientId, string methodName);

        /// <summary>
        /// Pairs with DeleteJob; the check and the delete are two separate remote calls, so the
        /// stored state can change between them.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/CanDeleteJob", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice.ParameterType))]
        bool CanDeleteJob(string clientId, string jobName);

        /// <summary>
        /// Takes only the script name, with no clientId, and returns the script as one string.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetScript", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice.ParameterType))]
        string GetScript(string scriptName);

        /// <summary>
        /// Returns names as a string array; the client adds no null or empty handling around the
        /// result.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetAllStoredScriptNames", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice.ParameterType))]
        string[] GetAllStoredScriptNames();

        /// <summary>
        /// containsScriptNames is passed through unchanged; its effect on the returned names is
        /// decided remotely.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetAllStoredMethodNames", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice.ParameterType))]
        string[] GetAllStoredMethodNames(bool containsScriptNames);

        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetAllStoredJobNames", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice.ParameterType))]
        string[] GetAllStoredJobNames();

        /// <summary>
        /// Takes an existing script name and a new method name, so the script must be stored before
        /// a method can be made from it.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/CreateMethod", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice.ParameterType))]
        void CreateMethod(string scriptName, string methodName);

        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/CopyMethod", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice.ParameterType))]
        void CopyMethod(string sourceMethodName, string destinationMethodName);

        /// <summary>
        /// Returns a MethodDataType that SaveMethod accepts back, so a caller can read a method,
        /// change it and send it again.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetMethod", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice.ParameterType))]
        MethodDataType GetMethod(string methodName);

        /// <summary>
        /// Sends the whole MethodDataType object, and it is serialized with XmlSerializer under the
        /// attributes on that type.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/SaveMethod", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice.ParameterType))]
        void SaveMethod(MethodDataType method);

        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/DeleteMethod", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice.ParameterType))]
        void DeleteMethod(string methodName);

        /// <summary>
        /// Takes an existing method name and a new job name, one level below CreateMethod.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/CreateJob", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice.ParameterType))]
        void CreateJob(string methodName, string jobName);

        /// <summary>
        /// Returns Telbezo.Palplus.Scheduler.JobExecution.JobDescription, a type from outside the
        /// generated wire namespace, so it must also be serializable by XmlSerializer.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetJob", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice.ParameterType))]
        Telbezo.Palplus.Scheduler.JobExecution.JobDescription GetJob(string jobName);

        /// <summary>
        /// desiredIndex is sent as a plain int. Its valid range and how it relates to the order
        /// returned by GetJobQueue are checked remotely, if at all.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/MoveJob", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice.ParameterType))]
        void MoveJob(string jobName, int desiredIndex);

        /// <summary>
        /// Takes the same JobDescription type that GetJob returns, so a job can be read, changed
        /// and saved again.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/SaveJob", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice.ParameterType))]
        void SaveJob(Telbezo.Palplus.Scheduler.JobExecution.JobDescription jobDescription);

        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/DeleteJob", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice.ParameterType))]
        void DeleteJob(string jobName);

        /// <summary>
        /// Copies by name only. Whether an existing destination is overwritten or rejected is
        /// decided remotely.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/CopyJob", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice.ParameterType))]
        void CopyJob(string sourceJobName, string destinationJobName);

        /// <summary>
        /// Returns job names as strings, and they can be passed back to GetJob, MoveJob or
        /// DeleteJob.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetJobQueue", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice.ParameterType))]
        string[] GetJobQueue();

        /// <summary>
        /// Takes no arguments; the returned names can be passed to ImportScriptFile.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetScriptFilesOnUsbDisk", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice.ParameterType))]
        string[] GetScriptFilesOnUsbDisk();

        /// <summary>
        /// Takes one of the file names from GetScriptFilesOnUsbDisk and returns nothing, so a
        /// failure reaches the caller only as a fault.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/ImportScriptFile", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice.ParameterType))]
        void ImportScriptFile(string fileName);

        /// <summary>
        /// Unlike ImportScriptFile, the script text is sent in the call itself as a string with a
        /// name and one string is returned. GetMaximumScriptSize and the maximumScriptSize setting
        /// give a limit on script size.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/ImportScriptXml", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice.ParameterType))]
        string ImportScriptXml(string name, string scriptXml);

        /// <summary>
        /// Takes no clientId. CanDeleteScript(clientId, scriptName) is the matching check a caller
        /// can make first.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/DeleteScript", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice.ParameterType))]
        void DeleteScript(string scriptName);
    }
}
