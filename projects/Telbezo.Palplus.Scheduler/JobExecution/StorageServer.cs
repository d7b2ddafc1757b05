/*
 * Keeps scripts, methods, jobs and the job queue as text files and converts them to and from their
 * description objects. Methods are stored under the key "method.script", jobs under "job.method"
 * and the queue as one list of job keys, so most lookups split a key at its first dot and compare
 * the parts. Creating a method needs an existing script, and creating a job needs an existing
 * method. Saving a job appends its key to the queue, which CanDeleteJob then checks. GetMethod
 * keeps the last loaded method in a one-entry cache that each method write clears. Scripts can
 * also be imported from the Scripts folder of a USB disk.
 */
namespace Telbezo.Palplus.Scheduler.JobExecution
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Xml;
    using System.Xml.Linq;
    using Base;
    using Base.Exceptions;
    using Base.ParameterFramework;
    using Base.Units;
    using NLog;
    using PalPlusApi.Serialization;
    using Scheduler.Implementation;

    /// <summary>
    /// Provides script, method and job objects from the repository and persists them.
    /// </summary>
    internal class StorageServer
    {
        private static readonly Logger logger = LogManager.GetLogger(typeof(StorageServer).FullName);
        /// <summary>
        /// Guards only the lazy creation of the shared instance in Instance.
        /// </summary>
        private static readonly object syncObject = new object();
        private static StorageServer instance;

        /// <summary>
        /// Both folders are read from the configuration once, when the server is built, so later
        /// configuration changes do not move the stores.
        /// </summary>
        private readonly string methodStorageDirectory = SchedulerConfiguration.Instance.MethodStorageDirectory;
        private readonly string scriptStorageDirectory = SchedulerConfiguration.Instance.ScriptStorageDirectory;
        /// <summary>
        /// The script files of the Scripts folder on the robot's USB disk, looked up anew on each use (the disk is
        /// removable): the disk is the folder that the environment variable PAL_USB_DISK names, otherwise \USBDisk on
        /// the root of the file system (as for the machine's maintenance service).
        /// </summary>
        private IScriptStore UsbDiskStore
        {
            get
            {
                var usbDisk = Environment.GetEnvironmentVariable("PAL_USB_DISK");
                return new UsbStorageAccess(Path.Combine(string.IsNullOrEmpty(usbDisk) ? Path.Combine(AppEnvironment.RootPath, "USBDisk") : usbDisk, "Scripts"), ".xml");
            }
        }

        private readonly IScriptStore scriptStore;
        private readonly IScriptStore methodStore;
        private readonly IScriptStore jobStore;
        private readonly IScriptStore jobQueueStore;

        /// <summary>
        /// One-entry cache for GetMethod: the name it was asked for and the description it loaded.
        /// Both fields are read and written only under _lastUsedMethodSync.
        /// </summary>
        private MethodDescription _lastUsedMethodDescription;
        private string _lastUsedMethodName;
        private readonly object _lastUsedMethodSync = new object();

        /// <summary>
        /// Methods, jobs and the queue share one folder and differ only by extension, so ".pmx",
        /// ".job" and ".list" files never show up in each other's listings.
        /// </summary>
        public StorageServer()
        {
            this.scriptStore = new StorageAccess(this.scriptStorageDirectory, ".xml");
            this.methodStore = new StorageAccess(this.methodStorageDirectory, ".pmx");
            this.jobStore = new StorageAccess(this.methodStorageDirectory, ".job");
            this.jobQueueStore = new StorageAccess(this.methodStorageDirectory, ".list");
        }

        /// <summary>
        /// Created on first use under syncObject, so concurrent first callers get the same object.
        /// </summary>
        public static StorageServer Instance
        {
            get
            {
                lock (syncObject)
                {
                    if (instance == null)
                    {
                        instance = new StorageServer();
                    }
                }

                return instance;
            }
        }

        public IEnumerable<string> GetScriptNames()
        {
            return this.scriptStore.GetFileNames();
        }

        /// <summary>
        /// Returns the full stored keys, such as "Purge.Cleaning", not just the method part.
        /// </summary>
        public IEnumerable<string> GetMethodNames()
        {
            return this.GetMethodNames(true);
        }

        /// <summary>
        /// Accepts a short name or a full key and checks only the part before the first dot against
        /// the method parts of the stored keys.
        /// </summary>
        public bool HasMethod(string methodName)
        {
            if (string.IsNullOrEmpty(methodName))
            {
                throw new ArgumentException("methodName");
            }

            // "Purge.Cleaning" and "Purge" both reduce to "Purge".
            var methodSplit = methodName.Split('.');
            var justMethod = string.Empty;
            if (methodSplit.Any()) justMethod = methodSplit[0];

            // Reads the listing through the shared Instance rather than through this object.
            return StorageServer.Instance.GetMethodNames(false).Contains(justMethod);
        }

        /// <summary>
        /// With false, each stored key is cut at its first dot, so "Purge.Cleaning" gives "Purge";
        /// a stored name without any dot is left out.
        /// </summary>
        public IEnumerable<string> GetMethodNames(bool containsScriptNames)
        {
            var methodNames = new List<string>();
            if (containsScriptNames)
            {
                methodNames.AddRange(this.methodStore.GetFileNames());
            }
            else
            {
                foreach (var name in this.methodStore.GetFileNames())
                {
                    var split = name.Split('.');
                    if (split.Count() > 1) methodNames.Add(split[0]);
                }
            }

            return methodNames;
        }

        public IEnumerable<string> GetJobNames()
        {
            return this.GetJobNames(true);
        }

        /// <summary>
        /// With false, keys such as "Nightly.Purge" give "Nightly"; with true, the full keys come
        /// back.
        /// </summary>
        public IEnumerable<string> GetJobNames(bool containsMethodNames)
        {
            var jobNames = new List<string>();
            if (containsMethodNames)
            {
                jobNames.AddRange(this.jobStore.GetFileNames());
            }
            else
            {
                foreach (var name in this.jobStore.GetFileNames())
                {
                    var split = name.Split('.');
                    if (split.Count() > 1) jobNames.Add(split[0]);
                }
            }

            return jobNames;
        }

        /// <summary>
        /// Like HasMethod: only the part before the first dot is compared, case-sensitively, with
        /// the job parts of the stored keys.
        /// </summary>
        public bool HasJob(string jobName)
        {
            if (string.IsNullOrEmpty(jobName))
            {
                throw new ArgumentException("jobName");
            }

            var jobSplit = jobName.Split('.');
            var justMethod = string.Empty;
            if (jobSplit.Any()) justMethod = jobSplit[0];

            return this.GetJobNames(false).Contains(justMethod);
        }

        /// <summary>
        /// A script is in use while any method key names it after the dot. For example, the key
        /// "Purge.Cleaning" blocks deleting "cleaning", because the comparison ignores case.
        /// </summary>
        public bool CanDeleteScript(string scriptName)
        {
            if (string.IsNullOrEmpty(scriptName))
            {
                throw new ArgumentException("scriptName");
            }

            foreach (var methodName in this.methodStore.GetFileNames().ToArray())
            {
                var methodNameSplit = methodName.Split('.');
                if (methodNameSplit[1].Equals(scriptName, StringComparison.InvariantCultureIgnoreCase))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Job keys hold the short method name after the dot ("Nightly.Purge"), so pass the short
        /// name here, not the full method key.
        /// </summary>
        public bool CanDeleteMethod(string methodName)
        {
            if (string.IsNullOrEmpty(methodName))
            {
                throw new ArgumentException("methodName");
            }

            foreach (var method in this.jobStore.GetFileNames().ToArray())
            {
                var methodSplit = method.Split('.');
                if (methodSplit[1].Equals(methodName, StringComparison.InvariantCultureIgnoreCase))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Queue entries are full job keys, so jobName must be a full key to match, compared
        /// ignoring case. SaveJob adds every saved key to the queue, so a saved job reports false
        /// here until SetJobQueue or DeleteJob removes its key.
        /// </summary>
        public bool CanDeleteJob(Guid clientId, string jobName)
        {
            if (string.IsNullOrEmpty(jobName))
            {
                throw new ArgumentException("jobName");
            }

            foreach (var job in this.GetJobQueue())
            {
                if (job.Equals(jobName, StringComparison.InvariantCultureIgnoreCase))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Parses the stored text with XDocument; malformed XML surfaces as an XmlException from
        /// XDocument.Parse.
        /// </summary>
        public ScriptDescription GetScript(string scriptName)
        {
            return ScriptDescription.FromXDocument(XDocument.Parse(this.scriptStore.Load(scriptName)), scriptName);
        }

        /// <summary>
        /// Loads the method through the GetMethod cache, applies the given parameters to that
        /// description, then writes it back as XML.
        /// </summary>
        public void SaveMethod(string methodName, string scriptName, IEnumerable<IParameter> methodParameters)
        {
            if (methodParameters == null)
            {
                throw new ArgumentNullException("methodParameters");
            }

            if (string.IsNullOrEmpty(methodName))
            {
                throw new ArgumentNullException("methodName");
            }

            var method = this.GetMethod(methodName + "." + scriptName);
            using (MemoryStream xmlStream = new MemoryStream())
            {
                foreach (var modifiedParameter in methodParameters)
                {
                    // This changes the cached description object itself; the cache is cleared at
                    // the end so the next GetMethod reloads it from the store.
                    method.SetParameter(modifiedParameter);
                }

                MethodDescription.ToXml(xmlStream, method);

                xmlStream.Seek(0, SeekOrigin.Begin);
                using (StreamReader reader = new StreamReader(xmlStream))
                {
                    var xml = reader.ReadToEnd();
                    // The key is built from the script's DisplayName, the script's file name that
                    // CreateMethod and SaveMethodDescription use too.
                    this.methodStore.Save(method.Name + "." + method.ScriptDescription.DisplayName, xml);
                }
            }

            this.ClearLastUsedMethod();
        }

        /// <summary>
        /// Requires the script to exist under exactly scriptName, and requires the method name to
        /// be unused across all scripts. It then stores a fresh MethodDescription built from the
        /// script.
        /// </summary>
        public void CreateMethod(string scriptName, string methodName)
        {
            if (string.IsNullOrEmpty(scriptName))
            {
                throw new ArgumentException("scriptName");
            }

            if (string.IsNullOrEmpty(methodName))
            {
                throw new ArgumentException("methodName");
            }

            // The cache is cleared before any check runs, so a failed create still drops it.
            this.ClearLastUsedMethod();

            logger.Debug(string.Format("CreateMethod(..)"));
            if (this.scriptStore.GetFileNames().Contains(scriptName) == false)
            {
                throw new PalInvalidResourceException(string.Format("script {0} not available.", scriptName));
            }

            // Case-sensitive duplicate check on the part before the first dot: "Purge" is refused
            // if "Purge.Other" exists, but "purge" is not.
            if (this.methodStore.GetFileNames().Select(p => p.Split('.').ElementAt(0)).Contains(methodName))
            {
                throw new PalOperationFailedException(string.Format("Method {0} already exists.", methodName));
            }

            var script = this.GetScript(scriptName);

            using (MemoryStream xmlStream = new MemoryStream())
            {
                MethodDescription.ToXml(xmlStream, new MethodDescription(script, methodName));

                xmlStream.Seek(0, SeekOrigin.Begin);
                using (StreamReader reader = new StreamReader(xmlStream))
                {
                    var xml = reader.ReadToEnd();
                    // The stored key is "methodName.scriptName", for example "Purge.Cleaning".
                    this.methodStore.Save(methodName + "." + scriptName, xml);
                }
            }
        }

        /// <summary>
        /// sourceMethodName must be the full key, because the script part after the dot is needed
        /// to read the method back.
        /// </summary>
        public void CopyMethod(string sourceMethodName, string destinationMethodName)
        {
            if (string.IsNullOrEmpty(sourceMethodName))
            {
                throw new ArgumentException("sourceMethodName");
            }

            if (string.IsNullOrEmpty(destinationMethodName))
            {
                throw new ArgumentException("destinationMethodName");
            }

            this.ClearLastUsedMethod();

            logger.Debug("CopyMethod(..)");
            using (MemoryStream oldStream = new MemoryStream(Encoding.UTF8.GetBytes(this.methodStore.Load(sourceMethodName))))
            {
                oldStream.Seek(0, SeekOrigin.Begin);
                // For "Purge.Cleaning" this yields "Cleaning".
                var scriptName = sourceMethodName.Split('.').ElementAt(1);
                var sourceMethod = MethodDescription.FromXmlStream(oldStream, scriptName);

                    // change method name
                    sourceMethod.Name = destinationMethodName;

                // Saving under the new name with the script's DisplayName writes a new key and
                // leaves the source file in place.
                this.SaveMethodDescription(sourceMethod);
            }
        }

        /// <summary>
        /// Shared save path used by CopyMethod; it builds the key from the description's own name
        /// and its script's DisplayName.
        /// </summary>
        private void SaveMethodDescription(MethodDescription methodDescription)
        {
            if (methodDescription == null)
            {
                throw new ArgumentNullException("methodDescription");
            }

            this.ClearLastUsedMethod();

            using (MemoryStream xmlStream = new MemoryStream())
            {
                MethodDescription.ToXml(xmlStream, methodDescription);

                xmlStream.Seek(0, SeekOrigin.Begin);
                using (StreamReader reader = new StreamReader(xmlStream))
                {
                    var xml = reader.ReadToEnd();
                    this.methodStore.Save(methodDescription.Name + "." + methodDescription.ScriptDescription.DisplayName, xml);
                }
            }
        }

        public void DeleteMethod(string methodName)
        {
            if (string.IsNullOrEmpty(methodName))
            {
                throw new ArgumentException("methodName");
            }

            this.ClearLastUsedMethod();

            // Short names are resolved to their full key first, so "Purge" deletes
            // "Purge.Cleaning".
            this.methodStore.Delete(this.GetFullMethodName(methodName));
        }

        private void ClearLastUsedMethod()
        {
            lock (this._lastUsedMethodSync)
            {
                this._lastUsedMethodDescription = null;
                this._lastUsedMethodName = null;
            }
        }

        /// <summary>
        /// The elapsed time logged includes any wait for the lock and any load from the store, so a
        /// cache hit logs close to zero.
        /// </summary>
        public MethodDescription GetMethod(string methodName)
        {
            var sw = new Stopwatch();
            sw.Start();
            lock (this._lastUsedMethodSync)
            {
                // The cache key is the exact string passed in, so "Purge" and "Purge.Cleaning" are
                // loaded separately and replace each other; only one description is kept at a
                // time.
                if (!Equals(this._lastUsedMethodName, methodName))
                {
                    this._lastUsedMethodName = methodName;
                    this._lastUsedMethodDescription = this.GetMethodDescription(methodName);
                }

                logger.Debug("Got Method '{0}' in {1} ms from Storage.", methodName, sw.ElapsedMilliseconds);
                // Returns the cached object itself. Changes a caller makes to it are seen by later
                // callers until a write clears the cache.
                return this._lastUsedMethodDescription;
            }
        }

        /// <summary>
        /// Accepts a short or full name. It resolves the name to the stored key, loads the text as
        /// UTF-8 bytes and parses it with the script name taken from the key.
        /// </summary>
        private MethodDescription GetMethodDescription(string methodName)
        {
            if (string.IsNullOrEmpty(methodName))
            {
                throw new ArgumentException("methodName");
            }

            var fullMethodName = this.GetFullMethodName(methodName);
            using (MemoryStream xmlStream = new MemoryStream(Encoding.UTF8.GetBytes(this.methodStore.Load(fullMethodName))))
            {
                xmlStream.Seek(0, SeekOrigin.Begin);
                // Takes the part after the first dot: "Purge.Cleaning" gives "Cleaning".
                var scriptName = fullMethodName.Split('.')[1];
                return MethodDescription.FromXmlStream(xmlStream, scriptName);
            }
        }

        /// <summary>
        /// A name that already contains a dot is returned unchanged, without checking the store.
        /// </summary>
        internal string GetFullMethodName(string methodName)
        {
            var fullMethodName = methodName;
            if (methodName.Split('.').Count() == 1)
            {
                // "Purge" maps to the first listed key whose method part equals "Purge" exactly
                // (case-sensitive), for example "Purge.Cleaning". The result is null when no key
                // matches.
                fullMethodName = this.GetMethodNames().FirstOrDefault(p => p.Split('.').Count() > 1 && p.Split('.')[0].Equals(methodName));
            }

            return fullMethodName;
        }

        /// <summary>
        /// Builds a job whose parameters are default sample parameters created from the script's
        /// sample parameter descriptions, then saves it and queues it through SaveJob.
        /// </summary>
        public void CreateJob(string methodName, string jobName)
        {
            if (string.IsNullOrEmpty(jobName))
            {
                throw new ArgumentException("jobName");
            }

            if (string.IsNullOrEmpty(methodName))
            {
                throw new ArgumentException("methodName");
            }

            // methodName must be the full stored key ("Purge.Cleaning"); a short name fails this
            // exact match.
            if (this.methodStore.GetFileNames().Contains(methodName) == false)
            {
                throw new PalInvalidResourceException(string.Format("Method {0} not available.", methodName));
            }

            // The job name is compared case-sensitively with the job part of each stored key.
            if (this.jobStore.GetFileNames().Select(p => p.Split('.').ElementAt(0)).Contains(jobName))
            {
                throw new PalInvalidResourceException(string.Format("Job {0} already exists.", jobName));
            }

            var jobContainer = new JobDescriptionContainer(this.GetMethod(methodName).ScriptDescription.SampleParameterDescriptions);
            using (MemoryStream xmlStream = new MemoryStream())
            {
                List<IParameter> instances = new List<IParameter>();
                foreach (var parameterDescription in jobContainer.ParameterDescriptions)
                {
                    instances.Add(jobContainer.CreateSampleParameter(parameterDescription));
                }

                // The job keeps only the short method name, so for job "Nightly" the saved key
                // becomes "Nightly.Purge".
                var jobDescription = new JobDescription(jobName, methodName.Split('.').ElementAt(0), instances, jobContainer.ParameterDescriptions);
                this.SaveJob(jobDescription);
            }
        }

        /// <summary>
        /// jobName is the store key, such as "Nightly.Purge". The stored values are replayed onto a
        /// fresh container built from the method's script, so the parameter descriptions come from
        /// the current script.
        /// </summary>
        public JobDescription GetJob(string jobName)
        {
            logger.Debug(string.Format("GetJob(..)"));
            JobPersistance jobPersistance;
            using (MemoryStream xmlStream = new MemoryStream(Encoding.UTF8.GetBytes(this.jobStore.Load(jobName))))
            {
                var serializer = new PalPlusDataContractSerializer("PAL3Job");
                jobPersistance = serializer.ReadObject<JobPersistance>(xmlStream);
            }

            if (jobPersistance == null)
            {
                throw new PalInvalidResourceException(string.Format("Job {0} is not available.", jobName));
            }

            logger.Debug(string.Format("JobName: {0}", jobPersistance.JobName));
            logger.Debug(string.Format("used Method: {0}", jobPersistance.MethodName));

            JobContainer job = null;
            JobDescriptionContainer container = null;
            try
            {
                // The short method name stored in the job is matched, ignoring case, to the first
                // method key with that method part; "purge" finds "Purge.Cleaning".
                var fullMethodName = this.methodStore.GetFileNames().FirstOrDefault(p => p.Split('.').ElementAt(0).Equals(jobPersistance.MethodName, StringComparison.InvariantCultureIgnoreCase));
                container = new JobDescriptionContainer(this.GetMethod(fullMethodName).ScriptDescription.SampleParameterDescriptions);
                job = new JobContainer(container);
                foreach (var parameterValue in jobPersistance.JobValues)
                {
                    // Quantities are set by their SI value and Uri values become machine object
                    // references; any other value is set as stored.
                    if (parameterValue.Value is Quantity)
                    {
                        job.SetValue(parameterValue.Key, ((Quantity)parameterValue.Value).ValueSI);
                    }
                    else
                    {
                        Uri uriValue = parameterValue.Value as Uri;
                        if (uriValue != null)
                        {
                            job.SetValue(parameterValue.Key, MachineObjectReference.FromAddress(uriValue));
                        }
                        else
                        {
                            job.SetValue(parameterValue.Key, parameterValue.Value);
                        }
                    }
                }
            }
            catch (PalException exception)
            {
                // Only PalException is logged here, then rethrown unchanged; other exception types
                // pass out without this log entry.
                logger.Debug(string.Format("Error while reading method of {0} - \nException: {1} \nStack Trace: {2}", jobPersistance.JobName, exception.Message, exception.StackTrace));
                throw;
            }

            return new JobDescription(jobPersistance.JobName, jobPersistance.MethodName, job.Parameters, container.ParameterDescriptions);
        }

        /// <summary>
        /// Writes the job's parameter values by name under the key "jobName.methodName" and then
        /// makes sure that key is in the queue.
        /// </summary>
        public void SaveJob(JobDescription jobDescription)
        {
            if (jobDescription == null)
            {
                throw new ArgumentNullException("jobDescription");
            }

            var jobContainer = new JobPersistance { JobName = jobDescription.JobName, MethodName = jobDescription.MethodName };
            Dictionary<string, object> values = new Dictionary<string, object>();
            foreach (var job in jobDescription.SampleParameters)
            {
                // Dictionary.Add throws an ArgumentException if two parameters share a name, so
                // nothing is written in that case.
                values.Add(job.Name, job.Value);
            }

            jobContainer.JobValues = values;

            var jobName = jobDescription.JobName + "." + jobDescription.MethodName;

            using (MemoryStream xmlStream = new MemoryStream())
            {
                var serializer = new PalPlusDataContractSerializer("PAL3Job");
                serializer.WriteObject(xmlStream, jobContainer);

                xmlStream.Seek(0, SeekOrigin.Begin);
                using (StreamReader reader = new StreamReader(xmlStream))
                {
                    var xml = reader.ReadToEnd();
                    this.jobStore.Save(jobName, xml);
                }
            }

            // The queue only grows here: a new key goes to the end, and re-saving an existing job
            // keeps its place.
            var queue = this.GetJobQueue().ToList();
            if (!queue.Contains(jobName))
            {
                queue.Add(jobName);
                this.SetJobQueue(queue);
            }
        }

        /// <summary>
        /// jobName must be the full key, both to find the file and to match queue entries.
        /// </summary>
        public void DeleteJob(string jobName)
        {
            if (string.IsNullOrEmpty(jobName))
            {
                throw new ArgumentException("jobName");
            }

            this.jobStore.Delete(jobName);

            var jobQueue = this.GetJobQueue().ToList();
            if (jobQueue.Contains(jobName))
            {
                // Removes every copy of the key, comparing case-sensitively.
                jobQueue.RemoveAll(p => p.Equals(jobName));
            }

            // The queue is written even when nothing was removed, which creates the queue file if
            // none existed.
            this.SetJobQueue(jobQueue);
        }

        public IEnumerable<string> GetJobQueue()
        {
            // Any ".list" file in the folder counts as present, but only the entry named
            // "JobQueue" is read.
            if (!this.jobQueueStore.GetFileNames().Any())
            {
                return new List<string>();
            }

            JobQueuePersistance queuePersistance;
            using (MemoryStream xmlStream = new MemoryStream(Encoding.UTF8.GetBytes(this.jobQueueStore.Load("JobQueue"))))
            {
                var serializer = new PalPlusDataContractSerializer("PAL3JobQueue");
                queuePersistance = serializer.ReadObject<JobQueuePersistance>(xmlStream);
            }

            if (queuePersistance == null)
            {
                throw new PalInvalidResourceException(string.Format("JobQueue is not valid."));
            }

            return queuePersistance.JobQueue;
        }

        /// <summary>
        /// Replaces the whole stored list, keeping the caller's order and any duplicates.
        /// </summary>
        public void SetJobQueue(IEnumerable<string> jobQueue)
        {
            if (jobQueue == null)
            {
                throw new ArgumentNullException("jobQueue");
            }

            var queuePersistance = new JobQueuePersistance();
            queuePersistance.JobQueue = jobQueue.ToList();

            using (MemoryStream xmlStream = new MemoryStream())
            {
                var serializer = new PalPlusDataContractSerializer("PAL3JobQueue");
                serializer.WriteObject(xmlStream, queuePersistance);

                xmlStream.Seek(0, SeekOrigin.Begin);
                using (StreamReader reader = new StreamReader(xmlStream))
                {
                    var xml = reader.ReadToEnd();
                    this.jobQueueStore.Save("JobQueue", xml);
                }
            }
        }

        public void CopyJob(string sourceJobName, string destinationJobName)
        {
            if (string.IsNullOrEmpty(sourceJobName))
            {
                throw new ArgumentException("sourceJobName");
            }

            if (string.IsNullOrEmpty(destinationJobName))
            {
                throw new ArgumentException("destinationJobName");
            }

            logger.Debug("CopyJob(..)");
            var originJob = this.GetJob(sourceJobName);
            // The copy uses the same method name and parameter objects as the source. SaveJob
            // stores it as "destination.method" and appends it to the queue.
            var newJob = new JobDescription(destinationJobName, originJob.MethodName, originJob.SampleParameters, originJob.SampleParameterDescriptions);
            this.SaveJob(newJob);
        }

        /// <summary>
        /// Empty when the disk folder is missing or unreadable, because the USB store reports
        /// errors as an empty listing.
        /// </summary>
        public IEnumerable<string> GetScriptFilesOnUsbDisk()
        {
            return this.UsbDiskStore.GetFileNames();
        }

        /// <summary>
        /// Each use of UsbDiskStore creates a new store, so the parse and the copy each look up the
        /// disk path again.
        /// </summary>
        public void ImportScriptFile(string fileName)
        {
            XDocument scriptDoc = null;
            try
            {
                scriptDoc = XDocument.Parse(this.UsbDiskStore.Load(fileName));
            }
            catch (XmlException xmlException)
            {
                logger.Debug("error while loading script with filename {0}.", fileName);
                logger.ErrorException("Invalid XML. Reason", xmlException);
                // The XmlException is only logged; callers receive a PalInvalidOperationException
                // instead.
                throw new PalInvalidOperationException("error while loading xDocument from filename.");
            }

            try
            {
                // The result is discarded. The call works as validation, and a PalException for an
                // invalid script stops the import before any copy.
                ScriptDescription.FromXDocument(scriptDoc, fileName);
                // The destination uses the script store's own folder and extension, so the
                // imported file appears in GetScriptNames as fileName. The copy is refused if that
                // file already exists.
                var destinationFileName = Path.Combine(this.scriptStorageDirectory, fileName + ".xml");
                this.UsbDiskStore.Copy(fileName, destinationFileName);
            }
            catch (PalException)
            {
                logger.Debug("Cannot import script file because it is not valid.");
                throw;
            }
        }

        /// <summary>
        /// The XML is parsed only when no name is given, to take the name from the script itself;
        /// with a name given, the text is saved without parsing.
        /// </summary>
        public string ImportScriptXml(string name, string scriptXml)
        {
            if (string.IsNullOrEmpty(name))
            {
                name = ScriptDescription.FromXDocument(XDocument.Parse(scriptXml), string.Empty).Name;
            }

            this.scriptStore.Save(name, scriptXml);
            return name;
        }

        /// <summary>
        /// Removes the script file without consulting CanDeleteScript.
        /// </summary>
        public void DeleteScript(string scriptName)
        {
            if (string.IsNullOrEmpty(scriptName))
            {
                throw new ArgumentException("scriptName");
            }

            this.scriptStore.Delete(scriptName);
        }
    }
}
