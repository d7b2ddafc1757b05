/*
 * Forwards each SOAP operation to one of five scheduler services, fetched once in the constructor
 * and shared by every call, and converts the arguments and results between the wire types and the
 * scheduler's own types. The constructor also subscribes to the execution and creation events and
 * passes each one to publishEvent under its event name; ScheduleUpdated and SequenceAborted are
 * passed with a null payload. An incoming script must carry either a plain-text or an encrypted
 * source, otherwise the call throws PalInvalidOperationException. Parameters of any kind not
 * handled in ToParameters are silently dropped. Outgoing timing information lists each action
 * block only once, keyed by its id, and each sample refers to those blocks through
 * ActionBlockRefs, which pair a running index with the block's id. HasScript, HasMethod and HasJob
 * parse the client id as a Guid, so an id that is not a Guid makes them throw, while the CanDelete
 * calls pass it on as a string.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Text;
using System.Xml.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Serialization;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.SampleLibrary.Implementation;
using Telbezo.Palplus.Scheduler;
using Telbezo.Palplus.Scheduler.DtoImplementation;
using Telbezo.Palplus.Scheduler.Implementation;
using Telbezo.Palplus.Scheduler.JobExecution;
using Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice;
using SchedulerAccessMode = Telbezo.Palplus.SampleLibrary.SchedulerAccessMode;
using WireAccessMode = Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice.SchedulerAccessMode;

namespace PalMachine
{
	/// <summary>
	/// The scheduler web service of the robot stand-in: each operation maps onto the robot's local scheduler
	/// services (<c>LocalSchedulerServiceFactory</c>), converting the wire types; the events of the
	/// scheduler go to the connected clients as named events.
	/// </summary>
	[ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
	internal sealed class SchedulerWebservice : PalPlusSchedulerWebserviceSoap
	{
		private readonly ISampleExecutionService execution;
		private readonly ISampleCreationService creation;
		private readonly ISchedulerTestingService testing;
		private readonly ISchedulerAdministrationService administration;
		private readonly IScriptStorageService storage;

		/// <param name="scheduler">The local scheduler services.</param>
		/// <param name="publishEvent">Sends a named event with its arguments to the clients.</param>
		internal SchedulerWebservice(IServiceFactory scheduler, Action<string, object> publishEvent)
		{
			execution = scheduler.GetService<ISampleExecutionService>();
			creation = scheduler.GetService<ISampleCreationService>();
			testing = scheduler.GetService<ISchedulerTestingService>();
			administration = scheduler.GetService<ISchedulerAdministrationService>();
			storage = scheduler.GetService<IScriptStorageService>();

			execution.SampleStateChanged += (sender, e) => publishEvent("SampleStateChanged", new SampleStateChangedEventArgsType
			{
				clientId = e.ClientId,
				sampleId = e.SampleId,
				newState = e.NewState.ToString(),
				invalidReason = e.InvalidReason,
				timestamp = e.Timestamp,
			});
			execution.ScheduleUpdated += (sender, e) => publishEvent("ScheduleUpdated", null);
			execution.ScheduleExecutionEvent += (sender, e) => publishEvent("ScheduleExecutionEvent", new ScheduleEventArgsType
			{
				eventType = e.Event.ToString(),
				actionblockId = e.ActionBlockId,
				timestamp = e.TimeStamp,
			});
			execution.SequenceStarted += (sender, e) => publishEvent("SequenceStarted", new SequenceEventArgsType { sequenceId = e.SequenceId });
			execution.SequenceFinished += (sender, e) => publishEvent("SequenceFinished", new SequenceEventArgsType { sequenceId = e.SequenceId });
			execution.SequenceAborted += (sender, e) => publishEvent("SequenceAborted", null);
			creation.StoppedAtNextActivity += (sender, e) => publishEvent("StoppedAtNextActivity", new StoppedAtNextActivityEventArgsType
			{
				clientId = e.ClientId,
				sampleId = e.SampleId,
				NextActivity = DataObjectFactory.CreateActivityDataType(e.NextActivity),
				NextActivityBounds = e.NextActivityBounds == null ? null : new SourceBoundsType
				{
					startLine = e.NextActivityBounds.StartLine,
					startColumn = e.NextActivityBounds.StartColumn,
					endLine = e.NextActivityBounds.EndLine,
					endColumn = e.NextActivityBounds.EndColumn,
				},
			});
		}

		#region Conversions

		private static ISample ToSample(ScriptType script)
		{
			if (script == null)
			{
				throw new PalInvalidOperationException("The sample is missing.");
			}
			IScriptSource source;
			var plain = script.ScriptSource as PlainTextSourceCodeType;
			var encrypted = script.ScriptSource as EncryptedSourceCodeType;
			if (plain != null)
			{
				source = new PlainTextScriptSource(plain.Data ?? string.Empty, plain.entryPoint);
			}
			else if (encrypted != null)
			{
				source = new EncryptedScriptSource(encrypted.keyId, encrypted.encryptionKeyType, encrypted.encryptionKeyVersion, encrypted.signatureKeyVersion,
					encrypted.Data, encrypted.DataSignature, encrypted.Hash, encrypted.HashSignature, encrypted.SessionKey, encrypted.SessionKeySignature, encrypted.entryPoint);
			}
			else
			{
				throw new PalInvalidOperationException(string.Format("The sample {0} has no script source.", script.scriptName));
			}
			var returnValueType = string.IsNullOrEmpty(script.returnValueTypeName) ? ScriptReturnValueType.None : ScriptReturnValueType.Create(script.returnValueTypeName);
#pragma warning disable 618
			return ScriptFactory.CreateSample(script.scriptName, script.displayName, script.methodName, script.methodHash,
				ToParameters(script.MethodParameters == null ? null : script.MethodParameters.Items),
				ToParameters(script.SampleParameters == null ? null : script.SampleParameters.Items),
				returnValueType, false, false, script.hasToWaitForChromatographBeforeStart, script.hasToWaitForCdsBeforeStart, source);
#pragma warning restore 618
		}

		private static IList<ISample> ToSamples(ScriptType[] scripts)
		{
			return (scripts ?? new ScriptType[0]).Select(ToSample).ToList();
		}

		private static List<IScriptParameter> ToParameters(ParameterType[] parameters)
		{
			var result = new List<IScriptParameter>();
			foreach (var parameter in parameters ?? new ParameterType[0])
			{
				var intParameter = parameter as IntParameterType;
				var floatParameter = parameter as FloatParameterType;
				var doubleParameter = parameter as DoubleParameterType;
				var doubleUnitParameter = parameter as DoubleUnitParameterType;
				var booleanParameter = parameter as BooleanParameterType;
				var stringParameter = parameter as StringParameterType;
				var pathParameter = parameter as MachineObjectPathParameterType;
				var referenceParameter = parameter as ReferenceParameterType;
				if (intParameter != null)
				{
					result.Add(new ScriptParameter<int>(parameter.name, intParameter.value));
				}
				else if (floatParameter != null)
				{
					result.Add(new ScriptParameter<float>(parameter.name, floatParameter.value));
				}
				else if (doubleParameter != null)
				{
					result.Add(new ScriptParameter<double>(parameter.name, doubleParameter.value));
				}
				else if (doubleUnitParameter != null)
				{
					result.Add(new ScriptParameter<double>(parameter.name, doubleUnitParameter.value, doubleUnitParameter.unit));
				}
				else if (booleanParameter != null)
				{
					result.Add(new ScriptParameter<bool>(parameter.name, booleanParameter.value));
				}
				else if (stringParameter != null)
				{
					result.Add(new ScriptParameter<string>(parameter.name, stringParameter.value));
				}
				else if (pathParameter != null)
				{
					// An empty path is the path of no object (an unset optional object parameter).
					result.Add(new ScriptParameter<MachineObjectPath>(parameter.name, string.IsNullOrEmpty(pathParameter.value) ? MachineObjectPath.None : MachineObjectPath.FromPath(pathParameter.value)));
				}
				else if (referenceParameter != null)
				{
					var reference = referenceParameter.Reference;
					result.Add(new ScriptParameter<MachineObjectReference>(parameter.name, reference == null ? null
						: MachineObjectReference.FromObject(reference.descriptionName, reference.name, new Guid(reference.objectId))));
				}
			}
			return result;
		}

		private static SchedulerSettingsType ToWire(ISchedulerSettings settings)
		{
			return new SchedulerSettingsType
			{
				bufferTime = settings.BufferTime,
				accessMode = settings.AccessMode.ToString(),
				resetRobotWhenGoingIdle = settings.ResetRobotWhenGoingIdle,
				automaticResetOnAbort = settings.AutomaticResetOnAbort,
				automaticResetOnError = settings.AutomaticResetOnError,
				errorReactionMode = settings.ErrorReactionMode.ToString(),
				scriptSyntaxVersion = settings.ScriptSyntaxVersion,
				maximumScriptSize = settings.MaximumScriptSize,
				enableDebugInExecutionLog = settings.EnableDebugInExecutionLog,
				enableDebugInExecutionLogSpecified = true,
				disableTerminalStopDuringRun = settings.DisableTerminalStopDuringRun,
				disableTerminalStopDuringRunSpecified = true,
			};
		}

		private static ActionBlockTimingInformationDataType ToWire(IActionBlockTimingInformation actionBlock)
		{
			return new ActionBlockTimingInformationDataType
			{
				id = actionBlock.Id,
				type = actionBlock.Type.ToString(),
				assignedResourceType = ToWire(actionBlock.AssignedResourceType),
				assignedResourceName = actionBlock.AssignedResourceId,
				assignedResourceIndex = actionBlock.AssignedResourceIndex,
				startTime = actionBlock.StartTime,
				duration = actionBlock.Duration,
				state = (int)actionBlock.State,
			};
		}

		/// <summary>
		/// The name of a resource type on the wire: the client and the robot of this protocol version do not both
		/// support the protocol features SchedulerArbiter and ColumnResourceName, so the client reads the names of
		/// the older resource types (Robot, Incubator, GC, Unknown; with the same values).
		/// </summary>
		private static string ToWire(Telbezo.Palplus.SampleLibrary.TimingInformation.ResourceType resourceType)
		{
			switch (resourceType)
			{
				case Telbezo.Palplus.SampleLibrary.TimingInformation.ResourceType.Robot:
					return "Robot";
				case Telbezo.Palplus.SampleLibrary.TimingInformation.ResourceType.OverlappingResource:
					return "Incubator";
				case Telbezo.Palplus.SampleLibrary.TimingInformation.ResourceType.Analyzer:
					return "GC";
				default:
					return "Unknown";
			}
		}

		private static TimingInformationDataType ToWire(ITimingInformation timingInformation)
		{
			if (timingInformation == null)
			{
				return null;
			}
			var sampleTimings = timingInformation.SampleTimings.ToList();
			var actionBlocks = new List<ActionBlockTimingInformationDataType>();
			foreach (var actionBlock in sampleTimings.SelectMany(timing => timing.ActionBlocks))
			{
				if (!actionBlocks.Any(ab => ab.id == actionBlock.Id))
				{
					actionBlocks.Add(ToWire(actionBlock));
				}
			}
			return new TimingInformationDataType
			{
				AllocatedResources = timingInformation.AllocatedResources == null ? null : timingInformation.AllocatedResources
					.Select(resource => new ResourceDataType { id = resource.ResourceId, type = ToWire(resource.ResourceType), positionCount = resource.PositionCount })
					.ToArray(),
				SampleTimings = new TimingInformationDataTypeSampleTimings
				{
					ActionBlocks = actionBlocks.ToArray(),
					SampleTimingInformation = sampleTimings.Select(timing => new SampleTimingInformationDataType
					{
						sampleId = timing.SampleId,
						startTime = timing.StartTime,
						ActionBlockRefs = timing.ActionBlocks.Select((actionBlock, index) => new ActionBlockReferenceDataType { id = index, referenceId = actionBlock.Id }).ToArray(),
					}).ToArray(),
				},
			};
		}

		private static SampleStateDataType ToWire(SampleStateInfo state)
		{
			if (state == null)
			{
				return null;
			}
			return new SampleStateDataType
			{
				clientId = state.ClientId,
				sampleId = state.SampleId,
				state = state.State.ToString(),
				startTime = state.StartTime,
				endTime = state.EndTime,
			};
		}

		private static MethodTimingInformationDataType ToMethodTiming(ISampleTimingInformation timingInformation)
		{
			if (timingInformation == null)
			{
				return null;
			}
			return new MethodTimingInformationDataType
			{
				sampleId = timingInformation.SampleId,
				startTime = timingInformation.StartTime,
				ActionBlocks = timingInformation.ActionBlocks.Select(ToWire).ToArray(),
			};
		}

		private static SchedulerAccessMode ToAccessMode(WireAccessMode mode)
		{
			return mode == WireAccessMode.Exclusive ? SchedulerAccessMode.Exclusive : SchedulerAccessMode.Shared;
		}

		#endregion

		#region Administration

		public string[] GetConnectedCds()
		{
			return administration.GetConnectedCds().ToArray();
		}

		public SchedulerSettingsType ReadSchedulerSettings()
		{
			return ToWire(administration.ReadSchedulerSettings());
		}

		public SchedulerSettingsType WriteSchedulerSettings(string clientId, SchedulerSettingsType newSettings)
		{
			return ToWire(administration.WriteSchedulerSettings(clientId, new SchedulerSettingsData(newSettings)));
		}

		public bool Lock(string clientId, string cdsDescription)
		{
			return administration.Lock(clientId, cdsDescription);
		}

		public void Unlock(string clientId)
		{
			administration.Unlock(clientId);
		}

		public bool CanLock(string clientId)
		{
			return administration.CanLock(clientId);
		}

		public string GetSystemConfigurationInformation()
		{
			return administration.GetSystemConfigurationInformation();
		}

		public void SetAccessMode(string clientId, WireAccessMode newMode)
		{
			administration.SetAccessMode(clientId, ToAccessMode(newMode));
		}

		public WireAccessMode GetAccessMode()
		{
			return administration.GetAccessMode() == SchedulerAccessMode.Exclusive ? WireAccessMode.Exclusive : WireAccessMode.Shared;
		}

		public long GetMaximumScriptSize()
		{
			return administration.ReadSchedulerSettings().MaximumScriptSize;
		}

		#endregion

		#region Testing

		public MethodTimingInformationDataType ReadTimingInformationData(string methodName, string methodHash)
		{
			return ToMethodTiming(testing.ReadTimingInformationData(methodName, methodHash));
		}

		public void WriteTimingInformationData(string methodName, string methodHash, MethodTimingInformationDataType sampleTimingInformationData)
		{
			if (sampleTimingInformationData == null)
			{
				throw new PalInvalidOperationException("The timing information is missing.");
			}
			var actionBlocks = (sampleTimingInformationData.ActionBlocks ?? new ActionBlockTimingInformationDataType[0])
				.Select(ab => (IActionBlockTimingInformation)new ActionBlockTimingInformation(ab.id,
					(Telbezo.Palplus.SampleLibrary.TimingInformation.ActionBlockType)Enum.Parse(typeof(Telbezo.Palplus.SampleLibrary.TimingInformation.ActionBlockType), ab.type),
					string.IsNullOrEmpty(ab.assignedResourceType)
						? Telbezo.Palplus.SampleLibrary.TimingInformation.ResourceType.Robot
						: (Telbezo.Palplus.SampleLibrary.TimingInformation.ResourceType)Enum.Parse(typeof(Telbezo.Palplus.SampleLibrary.TimingInformation.ResourceType), ab.assignedResourceType),
					ab.assignedResourceName, ab.assignedResourceIndex, ab.startTime, ab.duration,
					(Telbezo.Palplus.SampleLibrary.TimingInformation.ActionBlockState)ab.state))
				.ToList();
			testing.WriteTimingInformationData(methodName, methodHash, new SampleTimingInformation(sampleTimingInformationData.sampleId, sampleTimingInformationData.startTime, actionBlocks));
		}

		public void DeleteTimingInformationData(string methodName, string methodHash)
		{
			testing.DeleteTimingInformationData(methodName, methodHash);
		}

		public void DeleteAllTimingInformationData()
		{
			testing.DeleteAllTimingInformationData();
		}

		public int GetNumberOfStoredTimingInfos()
		{
			return testing.GetNumberOfStoredTimingInfos();
		}

		public void DisableExecutor()
		{
			testing.DisableExecutor();
		}

		public void EnableExecutor()
		{
			testing.EnableExecutor();
		}

		public int GetTotalNumberOfQueuedSamples()
		{
			return testing.GetTotalNumberOfQueuedSamples();
		}

		public int GetNumberOfQueuedSamples(string clientId)
		{
			return testing.GetNumberOfQueuedSamples(clientId);
		}

		public int GetTotalNumberOfRunningSamples()
		{
			return testing.GetTotalNumberOfRunningSamples();
		}

		#endregion

		#region Execution

		public void DeleteSchedule()
		{
			execution.DeleteSchedule();
		}

		public void CalculateSchedule(string clientId, ScriptType[] samplesToCalculate)
		{
			execution.CalculateSchedule(clientId, ToSamples(samplesToCalculate));
		}

		public TimingInformationDataType ReadSchedule(string[] sampleIds, bool includeResources)
		{
			return ToWire(execution.ReadSchedule(sampleIds, includeResources));
		}

		public TimingInformationDataType ReadEntireSchedule()
		{
			return ToWire(execution.ReadEntireSchedule());
		}

		public SampleExecutionStatusDataType GetSampleExecutionStatus(string clientId)
		{
			var status = execution.GetSampleExecutionStatus(clientId);
			if (status == null)
			{
				return null;
			}
			return new SampleExecutionStatusDataType
			{
				isRunning = status.IsRunning,
				executionStartTime = status.ExecutionStartTime,
				JitteringActionBlocks = status.JitteringActionBlocks == null ? new int[0] : status.JitteringActionBlocks.ToArray(),
				SampleStates = status.SampleStates == null ? new SampleStateDataType[0] : status.SampleStates.Select(ToWire).ToArray(),
			};
		}

		public SequenceStatusDataType GetSequenceStatus(string clientId)
		{
			var status = execution.GetSequenceStatus(clientId) ?? SequenceStatus.Empty;
			return new SequenceStatusDataType
			{
				startTime = status.StartTime,
				endTime = status.EndTime,
				CurrentSample = ToWire(status.CurrentSample ?? SampleStateInfo.Empty),
				NextSample = ToWire(status.NextSample ?? SampleStateInfo.Empty),
			};
		}

		public bool CanExecuteSample(string clientId)
		{
			return execution.CanExecuteSample(clientId);
		}

		public void ExecuteSample(string clientId, ScriptType sampleScriptData)
		{
			execution.ExecuteSample(clientId, ToSample(sampleScriptData));
		}

		public void ExecuteSamples(string clientId, ScriptType[] samplesToExecute, bool useOverlappingScheduler)
		{
			execution.ExecuteSamples(clientId, ToSamples(samplesToExecute), useOverlappingScheduler);
		}

		public ExecuteSamplesStepwise1 ExecuteSamplesForTesting(ExecuteSamplesStepwise request)
		{
			creation.ExecuteSampleForTesting(request.clientId, ToSample(request.sampleScriptData), request.executeStepwise, request.suppressAnyCleanupAndReset);
			return new ExecuteSamplesStepwise1();
		}

		public uint ExecuteSampleBatch(string clientId, ScriptType[] samplesData, bool executeWithSchedule)
		{
			return execution.ExecuteSampleBatch(clientId, ToSamples(samplesData), executeWithSchedule);
		}

		public GetExecutionLogResponse GetExecutionLog(GetExecutionLogRequest request)
		{
			using (var log = execution.GetExecutionLog(request.clientId, request.sampleId))
			using (var copy = new MemoryStream())
			{
				log.CopyTo(copy);
				return new GetExecutionLogResponse(copy.ToArray());
			}
		}

		public void StopMySamples(string clientId)
		{
			execution.StopMySamples(clientId);
		}

		public void AbortMySamples(string clientId)
		{
			execution.AbortMySamples(clientId);
		}

		public void AbortTheirSamples(string roleName)
		{
			execution.AbortTheirSamples(roleName);
		}

		public void AbortAllSamples()
		{
			execution.AbortAllSamples();
		}

		public bool IsCdsReady(string clientId)
		{
			return execution.IsCdsReady(clientId);
		}

		public void SetCdsReady(string clientId, bool state)
		{
			execution.SetCdsReady(clientId, state);
		}

		public void DisableStepwiseExecution()
		{
			creation.DisableStepwiseExecution();
		}

		public void StepToNextActivity()
		{
			creation.StepToNextActivity();
		}

		public SampleExecutionInformationType CurrentlyRunningSample(string clientId)
		{
#pragma warning disable 612
			var information = creation.CurrentlyRunningSample(clientId);
#pragma warning restore 612
			return new SampleExecutionInformationType { clientId = information.ClientId, sampleId = information.SampleId, Value = information.DeltaExecutionLog };
		}

		#endregion

		#region Storage

		public bool HasScript(string clientId, string scriptName)
		{
			return storage.HasScript(new Guid(clientId), scriptName);
		}

		public bool HasMethod(string clientId, string methodName)
		{
			return storage.HasMethod(new Guid(clientId), methodName);
		}

		public bool HasJob(string clientId, string jobName)
		{
			return storage.HasJob(new Guid(clientId), jobName);
		}

		public bool CanDeleteScript(string clientId, string scriptName)
		{
			return storage.CanDeleteScript(clientId, scriptName);
		}

		public bool CanDeleteMethod(string clientId, string methodName)
		{
			return storage.CanDeleteMethod(clientId, methodName);
		}

		public bool CanDeleteJob(string clientId, string jobName)
		{
			return storage.CanDeleteJob(clientId, jobName);
		}

		public string GetScript(string scriptName)
		{
			return storage.GetScript(scriptName).Document.ToString();
		}

		public string[] GetAllStoredScriptNames()
		{
			return storage.GetAllStoredScriptNames().ToArray();
		}

		public string[] GetAllStoredMethodNames(bool containsScriptNames)
		{
			return storage.GetAllStoredMethodNames(containsScriptNames).ToArray();
		}

		public string[] GetAllStoredJobNames()
		{
			return storage.GetAllStoredJobNames().ToArray();
		}

		public void CreateMethod(string scriptName, string methodName)
		{
			storage.CreateMethod(scriptName, methodName);
		}

		public void CopyMethod(string sourceMethodName, string destinationMethodName)
		{
			storage.CopyMethod(sourceMethodName, destinationMethodName);
		}

		public MethodDataType GetMethod(string methodName)
		{
			return MethodDataType.FromMethodDescription(storage.GetMethod(methodName));
		}

		public void SaveMethod(MethodDataType method)
		{
			if (method == null)
			{
				throw new PalInvalidOperationException("The method is missing.");
			}
			using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(method.Method ?? string.Empty)))
			{
				storage.SaveMethod(MethodDescription.FromXmlStream(stream, method.scriptName));
			}
		}

		public void DeleteMethod(string methodName)
		{
			storage.DeleteMethod(methodName);
		}

		public void CreateJob(string methodName, string jobName)
		{
			storage.CreateJob(methodName, jobName);
		}

		public JobDescription GetJob(string jobName)
		{
			return storage.GetJob(jobName);
		}

		public void MoveJob(string jobName, int desiredIndex)
		{
			storage.MoveJob(jobName, desiredIndex);
		}

		public void SaveJob(JobDescription jobDescription)
		{
			storage.SaveJob(jobDescription);
		}

		public void DeleteJob(string jobName)
		{
			storage.DeleteJob(jobName);
		}

		public void CopyJob(string sourceJobName, string destinationJobName)
		{
			storage.CopyJob(sourceJobName, destinationJobName);
		}

		public string[] GetJobQueue()
		{
			return storage.GetJobQueue().ToArray();
		}

		public string[] GetScriptFilesOnUsbDisk()
		{
			return storage.GetScriptFilesOnUsbDisk().ToArray();
		}

		public void ImportScriptFile(string fileName)
		{
			storage.ImportScriptFile(fileName);
		}

		public string ImportScriptXml(string name, string scriptXml)
		{
			return storage.ImportScriptXml(name, scriptXml);
		}

		public void DeleteScript(string scriptName)
		{
			storage.DeleteScript(scriptName);
		}

		#endregion
	}
}
