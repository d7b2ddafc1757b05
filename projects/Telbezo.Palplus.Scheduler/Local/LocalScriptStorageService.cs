/*
 * Exposes stored scripts, methods, jobs and the job queue through IScriptStorageService by
 * forwarding each call to the StorageServer singleton. Most methods only reject null or empty
 * arguments and then delegate. The class holds no storage state of its own, so every instance
 * works on the same data through StorageServer.Instance. Client IDs are accepted for the
 * interface, but only CanDeleteJob passes one on, parsed as a Guid. Reordering the job queue reads
 * the whole queue, changes a local copy and writes the whole list back.
 */
using Telbezo.Palplus.Scheduler.JobExecution;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Telbezo.Palplus.Scheduler.Local
{
    /// <summary>
    /// Also implements PalPlusApi.IService, alongside the storage interface it is registered under
    /// in LocalSchedulerServiceFactory.
    /// </summary>
    public sealed class LocalScriptStorageService : IScriptStorageService, PalPlusApi.IService
    {
        public LocalScriptStorageService()
        {
            // Reads StorageServer.Instance at construction, so whatever its first access does
            // happens here rather than on the first storage call.
            var storageServer = StorageServer.Instance;
        }

        #region Public Members (IScriptStorageService)

        /// <inheritDoc/>
        public IEnumerable<string> AllStoredScriptNames
        {
            get { return StorageServer.Instance.GetScriptNames(); }
        }

        /// <inheritDoc/>
        public bool HasScript(Guid clientId, string scriptName)
        {
            // The clientId is not used; Enumerable.Contains compares names with the default string
            // equality, so the match is case-sensitive.
            return StorageServer.Instance.GetScriptNames().Contains(scriptName);
        }

        /// <inheritDoc/>
        public bool HasMethod(Guid clientId, string methodName)
        {
            if (string.IsNullOrEmpty(methodName))
            {
                throw new ArgumentException("methodName");
            }

            // Only the part before the first dot is compared. For example, "Calib.v2" reduces to
            // "Calib" and matches a stored "Calib.old" or "Calib". Split always yields at least
            // one element, so this is never null here.
            methodName = methodName.Split('.').FirstOrDefault();

            foreach (string storedName in StorageServer.Instance.GetMethodNames())
            {
                string hasMethodName = storedName.Split('.').FirstOrDefault();
                // Stored names that start with a dot reduce to an empty string and are skipped;
                // the comparison is case-sensitive.
                if ((!string.IsNullOrEmpty(hasMethodName)) && (hasMethodName.Equals(methodName)))
                {
                    return true;
                }
            }

            return false;
        }

        /// <inheritDoc/>
        public bool HasJob(Guid clientId, string jobName)
        {
            if (string.IsNullOrEmpty(jobName))
            {
                throw new ArgumentException("jobName");
            }

            // The job name must match exactly, including case.
            return StorageServer.Instance.GetJobNames().Contains(jobName);
        }

        public bool CanDeleteScript(string clientId, string scriptName)
        {
            // The clientId is only checked for null; an empty string passes, and the id is not
            // forwarded.
            if (clientId == null)
            {
                throw new ArgumentNullException("clientId");
            }

            if (string.IsNullOrEmpty(scriptName))
            {
                throw new ArgumentException("scriptName");
            }

            return StorageServer.Instance.CanDeleteScript(scriptName);
        }

        public bool CanDeleteMethod(string clientId, string methodName)
        {
            if (clientId == null)
            {
                throw new ArgumentNullException("clientId");
            }

            if (string.IsNullOrEmpty(methodName))
            {
                throw new ArgumentException("methodName");
            }

            return StorageServer.Instance.CanDeleteMethod(methodName);
        }

        public bool CanDeleteJob(string clientId, string jobName)
        {
            if (clientId == null)
            {
                throw new ArgumentNullException("clientId");
            }

            if (string.IsNullOrEmpty(jobName))
            {
                throw new ArgumentException("jobName");
            }

            // The clientId must be a Guid string here; otherwise the Guid constructor throws
            // FormatException before storage is asked.
            return StorageServer.Instance.CanDeleteJob(new Guid(clientId), jobName);
        }

        public Implementation.ScriptDescription GetScript(string scriptName)
        {
            if (string.IsNullOrEmpty(scriptName))
            {
                throw new ArgumentException("scriptName");
            }

            return StorageServer.Instance.GetScript(scriptName);
        }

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

            StorageServer.Instance.CreateMethod(scriptName, methodName);
        }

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

            StorageServer.Instance.CopyMethod(sourceMethodName, destinationMethodName);
        }

        public MethodDescription GetMethod(string methodName)
        {
            if (string.IsNullOrEmpty(methodName))
            {
                throw new ArgumentException("methodName");
            }

            return StorageServer.Instance.GetMethod(methodName);
        }

        public void SaveMethod(MethodDescription methodDescription)
        {
            if (methodDescription == null)
            {
                throw new ArgumentNullException("methodDescription");
            }

            // Only the method name, the display name of its script and the parameters are handed
            // to storage.
            StorageServer.Instance.SaveMethod(
                methodDescription.Name,
                methodDescription.ScriptDescription.DisplayName,
               methodDescription.Parameters);
        }

        public void CreateJob(string methodName, string jobName)
        {
            if (string.IsNullOrEmpty(methodName))
            {
                throw new ArgumentException("methodName");
            }

            if (string.IsNullOrEmpty(jobName))
            {
                throw new ArgumentException("jobName");
            }

            StorageServer.Instance.CreateJob(methodName, jobName);
        }

        public JobDescription GetJob(string jobName)
        {
            if (string.IsNullOrEmpty(jobName))
            {
                throw new ArgumentException("jobName");
            }

            return StorageServer.Instance.GetJob(jobName);
        }

        public void MoveJob(string jobName, int desiredIndex)
        {
            // Works on a copy of the queue. A jobName that is not queued, including null, leaves
            // storage untouched.
            var storedJobQueue = GetJobQueue().ToList();
            if (storedJobQueue.Contains(jobName))
            {
                storedJobQueue.Remove(jobName);
                // The index counts positions after removal and must lie between 0 and the
                // shortened count, or Insert throws ArgumentOutOfRangeException. For example,
                // [A,B,C] with MoveJob("A", 2) becomes [B,C] and then [B,C,A].
                storedJobQueue.Insert(desiredIndex, jobName);
                // The whole reordered queue replaces the stored one.
                StorageServer.Instance.SetJobQueue(storedJobQueue);
            }
        }

        public void SaveJob(JobDescription jobDescription)
        {
            if (jobDescription == null)
            {
                throw new ArgumentNullException("jobDescription");
            }

            StorageServer.Instance.SaveJob(jobDescription);
        }

        public void DeleteJob(string jobName)
        {
            if (string.IsNullOrEmpty(jobName))
            {
                throw new ArgumentException("jobName");
            }

            StorageServer.Instance.DeleteJob(jobName);
        }

        public void DeleteMethod(string methodName)
        {
            if (string.IsNullOrEmpty(methodName))
            {
                throw new ArgumentException("methodName");
            }

            StorageServer.Instance.DeleteMethod(methodName);
        }

        public IEnumerable<string> GetAllStoredScriptNames()
        {
            // Same result as the AllStoredScriptNames property.
            return AllStoredScriptNames;
        }

        public IEnumerable<string> GetAllStoredMethodNames()
        {
            return StorageServer.Instance.GetMethodNames();
        }

        public IEnumerable<string> GetAllStoredMethodNames(bool containsScriptNames)
        {
            // The flag is forwarded unchanged, so its meaning is decided by StorageServer.
            return StorageServer.Instance.GetMethodNames(containsScriptNames);
        }

        public IEnumerable<string> GetAllStoredJobNames()
        {
            return StorageServer.Instance.GetJobNames();
        }

        public IEnumerable<string> GetJobQueue()
        {
            return StorageServer.Instance.GetJobQueue();
        }

        public IEnumerable<string> GetScriptFilesOnUsbDisk()
        {
            return StorageServer.Instance.GetScriptFilesOnUsbDisk();
        }

        public void ImportScriptFile(string fileName)
        {
            // Unlike most members, these import and delete calls forward their arguments without
            // any null or empty check.
            StorageServer.Instance.ImportScriptFile(fileName);
        }

        public string ImportScriptXml(string name, string scriptXml)
        {
            return StorageServer.Instance.ImportScriptXml(name, scriptXml);
        }

        public void DeleteScript(string scriptName)
        {
            StorageServer.Instance.DeleteScript(scriptName);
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

            StorageServer.Instance.CopyJob(sourceJobName, destinationJobName);
        }

        private void SetJobQueue(IEnumerable<string> jobQueue)
        {

            if (jobQueue == null)
            {
                throw new ArgumentNullException("jobQueue");
            }

            StorageServer.Instance.SetJobQueue(jobQueue);
        }

        #endregion Public Members
        
        private static readonly Logger logger = LogManager.GetLogger(typeof(LocalScriptStorageService).FullName);
    }
}
