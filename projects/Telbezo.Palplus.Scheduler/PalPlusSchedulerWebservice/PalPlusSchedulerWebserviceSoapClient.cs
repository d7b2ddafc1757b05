namespace Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice
{
    /// <summary>
    /// The client of the scheduler web service of a robot.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class PalPlusSchedulerWebserviceSoapClient : System.ServiceModel.ClientBase<PalPlusSchedulerWebserviceSoap>, PalPlusSchedulerWebserviceSoap
    {
        public PalPlusSchedulerWebserviceSoapClient(string endpointConfigurationName, string remoteAddress) :
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public PalPlusSchedulerWebserviceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress)
        {
        }

        public string[] GetConnectedCds()
        {
            return base.Channel.GetConnectedCds();
        }

        public SchedulerSettingsType ReadSchedulerSettings()
        {
            return base.Channel.ReadSchedulerSettings();
        }

        public SchedulerSettingsType WriteSchedulerSettings(string clientId, SchedulerSettingsType newSettings)
        {
            return base.Channel.WriteSchedulerSettings(clientId, newSettings);
        }

        public bool Lock(string clientId, string cdsDescription)
        {
            return base.Channel.Lock(clientId, cdsDescription);
        }

        public void Unlock(string clientId)
        {
            base.Channel.Unlock(clientId);
        }

        public bool CanLock(string clientId)
        {
            return base.Channel.CanLock(clientId);
        }

        public string GetSystemConfigurationInformation()
        {
            return base.Channel.GetSystemConfigurationInformation();
        }

        public void SetAccessMode(string clientId, Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice.SchedulerAccessMode newMode)
        {
            base.Channel.SetAccessMode(clientId, newMode);
        }

        public Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice.SchedulerAccessMode GetAccessMode()
        {
            return base.Channel.GetAccessMode();
        }

        public MethodTimingInformationDataType ReadTimingInformationData(string methodName, string methodHash)
        {
            return base.Channel.ReadTimingInformationData(methodName, methodHash);
        }

        public void WriteTimingInformationData(string methodName, string methodHash, MethodTimingInformationDataType sampleTimingInformationData)
        {
            base.Channel.WriteTimingInformationData(methodName, methodHash, sampleTimingInformationData);
        }

        public void DeleteTimingInformationData(string methodName, string methodHash)
        {
            base.Channel.DeleteTimingInformationData(methodName, methodHash);
        }

        public void DeleteAllTimingInformationData()
        {
            base.Channel.DeleteAllTimingInformationData();
        }

        public int GetNumberOfStoredTimingInfos()
        {
            return base.Channel.GetNumberOfStoredTimingInfos();
        }

        public void DeleteSchedule()
        {
            base.Channel.DeleteSchedule();
        }

        public void CalculateSchedule(string clientId, ScriptType[] samplesToCalculate)
        {
            base.Channel.CalculateSchedule(clientId, samplesToCalculate);
        }

        public TimingInformationDataType ReadSchedule(string[] sampleIds, bool includeResources)
        {
            return base.Channel.ReadSchedule(sampleIds, includeResources);
        }

        public TimingInformationDataType ReadEntireSchedule()
        {
            return base.Channel.ReadEntireSchedule();
        }

        public SampleExecutionStatusDataType GetSampleExecutionStatus(string clientId)
        {
            return base.Channel.GetSampleExecutionStatus(clientId);
        }

        public SequenceStatusDataType GetSequenceStatus(string clientId)
        {
            return base.Channel.GetSequenceStatus(clientId);
        }

        public bool CanExecuteSample(string clientId)
        {
            return base.Channel.CanExecuteSample(clientId);
        }

        public void ExecuteSample(string clientId, ScriptType sampleScriptData)
        {
            base.Channel.ExecuteSample(clientId, sampleScriptData);
        }

        public void ExecuteSamples(string clientId, ScriptType[] samplesToExecute, bool useOverlappingScheduler)
        {
            base.Channel.ExecuteSamples(clientId, samplesToExecute, useOverlappingScheduler);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ExecuteSamplesStepwise1 PalPlusSchedulerWebserviceSoap.ExecuteSamplesForTesting(ExecuteSamplesStepwise request)
        {
            return base.Channel.ExecuteSamplesForTesting(request);
        }

        public void ExecuteSamplesForTesting(string clientId, ScriptType sampleScriptData, bool executeStepwise, bool suppressAnyCleanupAndReset)
        {
            ExecuteSamplesStepwise inValue = new ExecuteSamplesStepwise(clientId, sampleScriptData, executeStepwise, suppressAnyCleanupAndReset);
            ((PalPlusSchedulerWebserviceSoap)(this)).ExecuteSamplesForTesting(inValue);
        }

        public uint ExecuteSampleBatch(string clientId, ScriptType[] samplesData, bool executeWithSchedule)
        {
            return base.Channel.ExecuteSampleBatch(clientId, samplesData, executeWithSchedule);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetExecutionLogResponse PalPlusSchedulerWebserviceSoap.GetExecutionLog(GetExecutionLogRequest request)
        {
            return base.Channel.GetExecutionLog(request);
        }

        public byte[] GetExecutionLog(string clientId, string sampleId)
        {
            GetExecutionLogRequest inValue = new GetExecutionLogRequest(clientId, sampleId);
            GetExecutionLogResponse retVal = ((PalPlusSchedulerWebserviceSoap)(this)).GetExecutionLog(inValue);
            return retVal.GetExecutionLogResult;
        }

        public void StopMySamples(string clientId)
        {
            base.Channel.StopMySamples(clientId);
        }

        public void AbortMySamples(string clientId)
        {
            base.Channel.AbortMySamples(clientId);
        }

        public void AbortTheirSamples(string roleName)
        {
            base.Channel.AbortTheirSamples(roleName);
        }

        public void AbortAllSamples()
        {
            base.Channel.AbortAllSamples();
        }

        public bool IsCdsReady(string clientId)
        {
            return base.Channel.IsCdsReady(clientId);
        }

        public void SetCdsReady(string clientId, bool state)
        {
            base.Channel.SetCdsReady(clientId, state);
        }

        public void DisableStepwiseExecution()
        {
            base.Channel.DisableStepwiseExecution();
        }

        public void StepToNextActivity()
        {
            base.Channel.StepToNextActivity();
        }

        public void DisableExecutor()
        {
            base.Channel.DisableExecutor();
        }

        public void EnableExecutor()
        {
            base.Channel.EnableExecutor();
        }

        public int GetTotalNumberOfQueuedSamples()
        {
            return base.Channel.GetTotalNumberOfQueuedSamples();
        }

        public int GetNumberOfQueuedSamples(string clientId)
        {
            return base.Channel.GetNumberOfQueuedSamples(clientId);
        }

        public int GetTotalNumberOfRunningSamples()
        {
            return base.Channel.GetTotalNumberOfRunningSamples();
        }

        public SampleExecutionInformationType CurrentlyRunningSample(string clientId)
        {
            return base.Channel.CurrentlyRunningSample(clientId);
        }

        public long GetMaximumScriptSize()
        {
            return base.Channel.GetMaximumScriptSize();
        }

        public bool HasScript(string clientId, string scriptName)
        {
            return base.Channel.HasScript(clientId, scriptName);
        }

        public bool HasMethod(string clientId, string methodName)
        {
            return base.Channel.HasMethod(clientId, methodName);
        }

        public bool HasJob(string clientId, string jobName)
        {
            return base.Channel.HasJob(clientId, jobName);
        }

        public bool CanDeleteScript(string clientId, string scriptName)
        {
            return base.Channel.CanDeleteScript(clientId, scriptName);
        }

        public bool CanDeleteMethod(string clientId, string methodName)
        {
            return base.Channel.CanDeleteMethod(clientId, methodName);
        }

        public bool CanDeleteJob(string clientId, string jobName)
        {
            return base.Channel.CanDeleteJob(clientId, jobName);
        }

        public string GetScript(string scriptName)
        {
            return base.Channel.GetScript(scriptName);
        }

        public string[] GetAllStoredScriptNames()
        {
            return base.Channel.GetAllStoredScriptNames();
        }

        public string[] GetAllStoredMethodNames(bool containsScriptNames)
        {
            return base.Channel.GetAllStoredMethodNames(containsScriptNames);
        }

        public string[] GetAllStoredJobNames()
        {
            return base.Channel.GetAllStoredJobNames();
        }

        public void CreateMethod(string scriptName, string methodName)
        {
            base.Channel.CreateMethod(scriptName, methodName);
        }

        public void CopyMethod(string sourceMethodName, string destinationMethodName)
        {
            base.Channel.CopyMethod(sourceMethodName, destinationMethodName);
        }

        public MethodDataType GetMethod(string methodName)
        {
            return base.Channel.GetMethod(methodName);
        }

        public void SaveMethod(MethodDataType method)
        {
            base.Channel.SaveMethod(method);
        }

        public void DeleteMethod(string methodName)
        {
            base.Channel.DeleteMethod(methodName);
        }

        public void CreateJob(string methodName, string jobName)
        {
            base.Channel.CreateJob(methodName, jobName);
        }

        public Telbezo.Palplus.Scheduler.JobExecution.JobDescription GetJob(string jobName)
        {
            return base.Channel.GetJob(jobName);
        }

        public void MoveJob(string jobName, int desiredIndex)
        {
            base.Channel.MoveJob(jobName, desiredIndex);
        }

        public void SaveJob(Telbezo.Palplus.Scheduler.JobExecution.JobDescription jobDescription)
        {
            base.Channel.SaveJob(jobDescription);
        }

        public void DeleteJob(string jobName)
        {
            base.Channel.DeleteJob(jobName);
        }

        public void CopyJob(string sourceJobName, string destinationJobName)
        {
            base.Channel.CopyJob(sourceJobName, destinationJobName);
        }

        public string[] GetJobQueue()
        {
            return base.Channel.GetJobQueue();
        }

        public string[] GetScriptFilesOnUsbDisk()
        {
            return base.Channel.GetScriptFilesOnUsbDisk();
        }

        public void ImportScriptFile(string fileName)
        {
            base.Channel.ImportScriptFile(fileName);
        }

        public string ImportScriptXml(string name, string scriptXml)
        {
            return base.Channel.ImportScriptXml(name, scriptXml);
        }

        public void DeleteScript(string scriptName)
        {
            base.Channel.DeleteScript(scriptName);
        }
    }
}
