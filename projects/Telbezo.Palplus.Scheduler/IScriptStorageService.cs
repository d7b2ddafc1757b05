using System.Collections.Generic;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Scheduler.Implementation;
using Telbezo.Palplus.Scheduler.JobExecution;
using NLog;

namespace Telbezo.Palplus.Scheduler
{
    /// <summary>
    /// Stores scripts, methods and jobs. Existence checks are keyed by a Guid client id, while
    /// delete checks take a string client id.
    /// </summary>
    public interface IScriptStorageService: IService
    {
        /// <summary>
        /// Tells whether a script of that name is stored.
        /// </summary>
        bool HasScript(System.Guid clientId, string scriptName);

        /// <summary>
        /// Determines whether method is exists.
        /// </summary>
        /// <param name="clientId">The client id.</param>
        /// <param name="methodName">Name of the method.</param>
        /// <returns>true if exists</returns>
        bool HasMethod(System.Guid clientId, string methodName);

        /// <summary>
        /// Determines whether job is exists.
        /// </summary>
        /// <param name="clientId">The client id.</param>
        /// <param name="jobName">The name of the job.</param>
        /// <returns>true if exists</returns>
        bool HasJob(System.Guid clientId, string jobName);

        /// <summary>
        /// Asks before deleting, so a caller can refuse the delete without an exception.
        /// </summary>
        bool CanDeleteScript(string clientId, string scriptName);

        /// <summary>
        /// Asks whether the method can be deleted before deleting it.
        /// </summary>
        bool CanDeleteMethod(string clientId, string methodName);

        /// <summary>
        /// Asks whether the job can be deleted before deleting it.
        /// </summary>
        bool CanDeleteJob(string clientId, string jobName);

        /// <summary>
        /// Returns the stored description of a script by name.
        /// </summary>
        ScriptDescription GetScript(string scriptName);
        /// <summary>
        /// Returns the stored description of a method by name.
        /// </summary>
        MethodDescription GetMethod(string methodName);

        /// <summary>
        /// Lists the names of all stored scripts.
        /// </summary>
        IEnumerable<string> GetAllStoredScriptNames();

        /// <summary>
        /// Lists the names of all stored methods.
        /// </summary>
        IEnumerable<string> GetAllStoredMethodNames();

        /// <summary>
        /// The flag chooses whether script names are included in the listing.
        /// </summary>
        IEnumerable<string> GetAllStoredMethodNames(bool containsScriptNames);

        /// <summary>
        /// Lists the names of all stored jobs.
        /// </summary>
        IEnumerable<string> GetAllStoredJobNames();

        /// <summary>
        /// A method is created from an existing script.
        /// </summary>
        void CreateMethod(string scriptName, string methodName);

        /// <summary>
        /// Copies a method under a new name.
        /// </summary>
        void CopyMethod(string sourceMethodName, string destinationMethodName);

        /// <summary>
        /// Saves a method description.
        /// </summary>
        void SaveMethod(MethodDescription methodDescription);
        /// <summary>
        /// Deletes a method by name.
        /// </summary>
        void DeleteMethod(string methodName);

        /// <summary>
        /// A job is created from an existing method.
        /// </summary>
        void CreateJob(string methodName, string jobName);

        /// <summary>
        /// Returns a stored job by name.
        /// </summary>
        JobDescription GetJob(string jobName);

        /// <summary>
        /// Changes the job's position in the job queue order.
        /// </summary>
        void MoveJob(string jobName, int desiredIndex);

        /// <summary>
        /// Saves a job description.
        /// </summary>
        void SaveJob(JobDescription jobDescription);

        /// <summary>
        /// Deletes a job by name.
        /// </summary>
        void DeleteJob(string jobName);

        /// <summary>
        /// Copies a job under a new name.
        /// </summary>
        void CopyJob(string sourceJobName, string destinationJobName);

        /// <summary>
        /// Gets Job queues according to ScheduleDesigner.
        /// </summary>
        /// <returns>queue</returns>
        IEnumerable<string> GetJobQueue();

        /// <summary>
        /// Lists the script file names found on the removable disk.
        /// </summary>
        IEnumerable<string> GetScriptFilesOnUsbDisk();

        /// <summary>
        /// Opens script file at the uusb stick, parses the file and and stores it to persistent storeage.
        /// The method looks for the corresponding xml file which has to be available in the folder Scripts/XML, if
        /// not the method will get the "xmlName", containing the name of the corresponding xml file from the json stream  
        /// 
        /// The content from the json-file is converted into an own data structure which will be used in the schedule 
        /// designer, i.e. in the C#-part of the Cds-Application
        /// 
        /// The content of the xml-file is converted into a string and placed in field "scriptXml" in own data structure
        /// mentioned above. (see later in ND: This functionality seems to be unused).
        /// 
        /// Hint:
        /// The filename is not necessary for identifying a certain script as this is done via the guid, which is a 
        /// property of script. In the past the file name of the script was used in the 
        /// dropdownbox "Robot-Form/Script" (dropdownbox at left bottom), but only in the very beginning as this parameter
        /// was later exchanged with the one containing the method name.
        /// </summary>
        /// <param name="fileName">The file name.</param>
        void ImportScriptFile(string fileName);
        /// <summary>
        /// Stores a script given as an XML string and returns a string.
        /// </summary>
        string ImportScriptXml(string name, string scriptXml);
        /// <summary>
        /// Deletes a script by name.
        /// </summary>
        void DeleteScript(string scriptName);
    }
}
