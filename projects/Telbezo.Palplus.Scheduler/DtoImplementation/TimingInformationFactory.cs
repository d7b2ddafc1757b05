namespace Telbezo.Palplus.Scheduler.DtoImplementation
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
	using Telbezo.Palplus.Base.Exceptions;
	using Telbezo.Palplus.SampleLibrary;
	using Telbezo.Palplus.SampleLibrary.Resources;
    using Telbezo.Palplus.SampleLibrary.TimingInformation;

    /// <summary>
    /// This factory class supports the creation of data transfer objects for sample level timing information
    /// and the creation of <see cref="ISampleTimingInformation">entities for sample level timing information</see>.
    /// </summary>
    public class TimingInformationFactory
    {
        /// <summary>
        /// Starts at int.MaxValue so that the first increment wraps to 0 and the first generated id
        /// is 0.
        /// </summary>
        private static uint id = int.MaxValue;

        /// <summary>
        /// Yields 0, 1, 2, ... up to int.MaxValue - 1 and then returns to 0, so the cast to int
        /// never goes negative. For example, int.MaxValue + 1 taken modulo int.MaxValue is 1. The
        /// counter is static and has no locking, so ids are unique only among calls made from a
        /// single thread.
        /// </summary>
        private static int NextActionblockId
        {
            get
            {
                id++;
                // The modulo keeps the value at or below int.MaxValue - 1, so the cast that
                // follows cannot overflow.
                id %= int.MaxValue;
                return (int)id;
            }
        }

        #region DTO / Job conversion

        /// <summary>
        /// Creates the DTO for sample level timing information from a <see cref="Job"/> object.
        /// </summary>
        /// <param name="job">The job.</param>
        /// <returns>The DTO for sample level timing information.</returns>
        public static ISampleTimingInformation CreateDtoFromJob(Job job)
        {
            if (job == null)
            {
                throw new ArgumentNullException("job");
            }

            IList<IActionBlockTimingInformation> actionblockTimingInfos = new List<IActionBlockTimingInformation>();
            // Iterates over a snapshot of the collection, so changes made to job.ActionBlocks
            // during conversion do not break the loop.
            foreach (ActionBlock actionBlock in job.ActionBlocks.ToArray())
            {
                actionblockTimingInfos.Add(CreateDtoActionBlock(actionBlock));
            }

            // Requires job.AssociatedSample to be set. Only the job argument itself is checked for
            // null.
            return new SampleTimingInformation(job.AssociatedSample.SampleId, job.StartTime, actionblockTimingInfos);
        }

        /// <summary>
        /// Creates the data transfer object for a <see cref="ISampleTimingInformation">sample-level database entity</see>.
        /// </summary>
        /// <param name="entity">The database entity to be converted.</param>
        /// <param name="sampleId">The associated sample ID.</param>
        /// <param name="sampleStartTime">The start time to be used for the returned job timing information.</param>
        /// <returns>The resulting data transfer object for a sample-level timing information.</returns>
        public static ISampleTimingInformation CreateDtoFromEntity(
            ISampleTimingInformation entity,
            string sampleId,
            int sampleStartTime)
        {
            if (entity == null)
            {
                throw new ArgumentNullException("entity");
            }

            if (sampleId == null)
            {
                throw new ArgumentNullException("sampleId");
            }

            // A start time of zero is accepted. Only negative values are rejected.
            if (sampleStartTime < 0)
            {
                throw new ArgumentException("sampleStartTime");
            }

            IList<IActionBlockTimingInformation> actionblockTimingInfos = new List<IActionBlockTimingInformation>();
            // Every element must be an ActionBlockTimingInfoEntity, or the foreach cast throws
            // InvalidCastException.
            foreach (ActionBlockTimingInfoEntity actionblockTiming in entity.ActionBlocks)
            {
                // The entity's ids are not reused. Each block gets a fresh id from the static
                // counter, and its resource index is reset to 0 and its state to Undefined.
                IActionBlockTimingInformation actionblockTimingInfo = new ActionBlockTimingInformation(
                    NextActionblockId,
                    actionblockTiming.Type,
                    actionblockTiming.AssignedResourceType,
                    actionblockTiming.AssignedResourceId,
                    0,
                    actionblockTiming.StartTime,
                    actionblockTiming.Duration,
                    ActionBlockState.Undefined);

                actionblockTimingInfos.Add(actionblockTimingInfo);
            }

            return new SampleTimingInformation(sampleId, sampleStartTime, actionblockTimingInfos);
        }

        /// <summary>
        /// Converts a <see cref="ISampleTimingInformation">timing information data transfer object</see> into
        /// deserialized entity.
        /// </summary>
        /// <param name="dto">The data transfer object.</param>
        /// <returns>Returns the converted entity.</returns>
        public static SampleTimingInfoEntity CreateEntityFromDto(ISampleTimingInformation dto)
        {
            if (dto == null)
            {
                throw new ArgumentNullException("dto");
            }

            SampleTimingInfoEntity sampleTimingInfoEntity = new SampleTimingInfoEntity();

            sampleTimingInfoEntity.Source = TimingInfoSource.ApiCallFromScript;

            // Every block must be the concrete ActionBlockTimingInformation type, or the foreach
            // cast throws InvalidCastException.
            foreach (ActionBlockTimingInformation actionBlockTiming in dto.ActionBlocks)
            {
                IActionBlockTimingInformation actionblockTimingEntity = actionBlockTiming.ToEntity();
                sampleTimingInfoEntity.ActionBlocks.Add(actionblockTimingEntity);
            }

            return sampleTimingInfoEntity;
        }

        #endregion

        #region Job / DTO conversion

        /// <summary>
        /// Creates a <see cref="Job"/> from a <see cref="ISampleTimingInformation">sample-level DTO or entity</see>.
        /// </summary>
        /// <param name="sampleTimingInformation">The sample-level timing information.</param>
        /// <param name="associatedSample">The parameter of the sample.</param>
        /// <param name="resources">The resources.</param>
        /// <returns>The parsed job.</returns>
        /// <exception cref="PalSchedulerResourceNotAvailableException">Thrown when resource is not available.</exception>
        public static Job CreateJobFromDto(
            ISampleTimingInformation sampleTimingInformation,
            ISample associatedSample,
            IEnumerable<Resource> resources)
        {
            if (sampleTimingInformation == null)
            {
                throw new ArgumentNullException("sampleTimingInformation");
            }

            if (associatedSample == null)
            {
                throw new ArgumentNullException("associatedSample");
            }

            if (resources == null)
            {
                throw new ArgumentNullException("resources");
            }

            // Materializes the sequence once, so the resource lookup done for each block does not
            // enumerate the caller's sequence again.
            resources = resources.ToArray();

            Job job = new Job
                      {
                          Id = associatedSample.SampleId,
                          AssociatedSample = associatedSample
                      };

            // Here the block id is the block's position within the DTO (0, 1, 2, ...), not a value
            // from the static counter.
            int actionBlockIndex = 0;
            foreach (IActionBlockTimingInformation actionBlock in sampleTimingInformation.ActionBlocks)
            {
                job.ActionBlocks.Add(CreateActionBlock(
                    actionBlock,
                    actionBlockIndex,
                    job,
                    resources));

                actionBlockIndex++;
            }

            return job;
        }

        /// <summary>
        /// Converts a <see cref="SampleTimingInfoEntity">sample-level timing information</see> into a job.
        /// </summary>
        /// <param name="timingInformation">The sample-level timing information entity.</param>
        /// <param name="sample">The associated sample.</param>
        /// <param name="sampleListParameters">The sample-list parameters.</param>
        /// <param name="resources">The resources.</param>
        /// <returns>The resulting job.</returns>
        /// <exception cref="PalSchedulerResourceNotAvailableException">Thrown when resource is not available.</exception>
        public static Job CreateJobFromEntity(
            ISampleTimingInformation timingInformation,
            ISample sample,
            IEnumerable<IScriptParameter> sampleListParameters,
            IEnumerable<Resource> resources)
        {
            if (timingInformation == null)
            {
                throw new ArgumentNullException("timingInformation");
            }

            if (sample == null)
            {
                throw new ArgumentNullException("sample");
            }

            if (resources == null)
            {
                throw new ArgumentNullException("resources");
            }

            resources = resources.ToArray();

            // note that a job always starts at 0
            Job job = new Job
                      {
                          Id = sample.SampleId,
                          AssociatedSample = sample,
                          StartTime = 0
                      };

            // loop over the timing entries
            foreach (ActionBlockTimingInfoEntity timingEntity in timingInformation.ActionBlocks.Cast<ActionBlockTimingInfoEntity>())
            {
                int addTimeFromParameters = 0;
                int addProlongationFromParameters = 0;
                // int.MinValue marks "no duration parameter found". CreateActionBlock only applies
                // the parameter value when it is greater than 0.
                int timeParamValue = int.MinValue;

                // When no parameter list is given, every offset stays at 0 and the block keeps the
                // timing stored in the entity.
                if (sampleListParameters != null)
                {
                    // calculate time for entered sample list parameters
                    if (timingEntity.StartTimeOffsetVariableNames != null &&
                        timingEntity.StartTimeOffsetVariableNames.Any())
                    {
                        // Start-offset parameters add up. For example, parameters of 30 s and 45 s
                        // shift the block's start by 75 s.
                        foreach (string parameterName in timingEntity.StartTimeOffsetVariableNames)
                        {
                            IScriptParameter timeParam = MachineObjectHelper.GetParameter(parameterName, sampleListParameters);
                            if (timeParam != null)
                            {
                                addTimeFromParameters += timeParam.ConvertToSeconds();
                            }
                            else
                            {
                                // A missing parameter refuses the sample but does not stop the
                                // conversion. The block is still built, without that parameter's
                                // share.
                                sample.Refuse(
                                    String.Format(
                                        CultureInfo.InvariantCulture, "Can't find sample-list parameter '{0}'!", parameterName));
                            }
                        }
                    }

                    // calculate time for entered sample list parameters
                    if (timingEntity.PrimaryProlongationVariableNames != null &&
                        timingEntity.PrimaryProlongationVariableNames.Any())
                    {
                        foreach (string parameterName in timingEntity.PrimaryProlongationVariableNames)
                        {
                            IScriptParameter timeParam = MachineObjectHelper.GetParameter(parameterName, sampleListParameters);
                            if (timeParam != null)
                            {
                                addProlongationFromParameters += timeParam.ConvertToSeconds();
                            }
                            else
                            {
                                sample.Refuse(
                                    String.Format(
                                        CultureInfo.InvariantCulture, "Can't find sample-list parameter '{0}'!", parameterName));
                            }
                        }
                    }

                    // calculate primary duration
                    string timeParameterName = timingEntity.SampleListDurationParamName;
                    if (!string.IsNullOrEmpty(timeParameterName))
                    {
                        IScriptParameter timeParameter = MachineObjectHelper.GetParameter(timeParameterName, sampleListParameters);
                        if (timeParameter != null)
                        {
                            // This writes into the stored entity itself, so PrimaryDuration on the
                            // caller's entity changes as a side effect.
                            timingEntity.PrimaryDuration = timeParamValue = timeParameter.ConvertToSeconds();
                        }
                        else
                        {
                            sample.Refuse(
                                String.Format(
                                    CultureInfo.InvariantCulture, "Can't find sample-list parameter '{0}'!", timeParameterName));
                        }
                    }

                    string timeMaxParameterName = timingEntity.SampleListMaxDurationParamName;
                    if (!string.IsNullOrEmpty(timeMaxParameterName))
                    {
                        IScriptParameter timeParameter = MachineObjectHelper.GetParameter(timeMaxParameterName, sampleListParameters);
                        if (timeParameter != null)
                        {
                            // Like PrimaryDuration above, this overwrites the entity's MaxDuration
                            // in place.
                            timingEntity.MaxDuration = timeParameter.ConvertToSeconds();
                        }
                        else
                        {
                            sample.Refuse(
                                String.Format(
                                    CultureInfo.InvariantCulture, "Can't find sample-list parameter '{0}'!", timeMaxParameterName));
                        }
                    }
                }

                // create an actionblock for the job
                var actionBlock = CreateActionBlock(
                    timingEntity,
                    NextActionblockId,
                    addTimeFromParameters,
                    timeParamValue,
                    addProlongationFromParameters,
                    job,
                    resources);
                IEnumerable<ISchedulingInstruction> instructions;
                // Instructions are looked up by the entity's position in the original list. The
                // cast assumes sample.Context implements ISchedulingInstructionContainer.
                if (((ISchedulingInstructionContainer)sample.Context).TryGet(timingInformation.ActionBlocks.IndexOf(timingEntity), out instructions))
                {
                    actionBlock.Instructions = instructions;
                }

                job.ActionBlocks.Add(actionBlock);
            }

            return job;
        }

        #endregion

        #region Common conversion logic

        /// <summary>
        /// Creates the actionblock timing info for the sample timing info DTO based on a job object.
        /// </summary>
        /// <param name="actionBlock">The action block.</param>
        /// <returns>The sample timing info</returns>
        private static IActionBlockTimingInformation CreateDtoActionBlock(ActionBlock actionBlock)
        {
            if (actionBlock == null)
            {
                throw new ArgumentNullException("actionBlock");
            }

            return new ActionBlockTimingInformation(
                actionBlock.Id,
                actionBlock.Type,
                actionBlock.AssignedResource.ResourceType,
                actionBlock.AssignedResource.Identifier,
                actionBlock.AssignedResourceIndex,
                actionBlock.StartTime,
                actionBlock.Duration,
                actionBlock.State);
        }

        /// <summary>
        /// Converts an action-block-level timing information into an action block of the given job.
        /// </summary>
        /// <param name="timingInformation">The action-block-level timing information.</param>
        /// <param name="id">The id.</param>
        /// <param name="associatedJob">The job.</param>
        /// <param name="resources">The resources.</param>
        /// <returns>The corresponding action block object for the job.</returns>
        /// <exception cref="PalSchedulerResourceNotAvailableException">Thrown when resource is not available.</exception>
        private static ActionBlock CreateActionBlock(
            IActionBlockTimingInformation timingInformation,
            int id,
            Job associatedJob,
            IEnumerable<Resource> resources)
        {
            resources = resources.ToArray();

            // A block matches a resource only when both the type and the identifier are equal.
            Resource assignedResource = resources.FirstOrDefault(resource =>
                resource.ResourceType == timingInformation.AssignedResourceType &&
                resource.Identifier == timingInformation.AssignedResourceId);

            if (assignedResource == null)
            {
                // Only manual blocks may fall back to a resource of the same type. Any other
                // unmatched block throws.
                if (timingInformation.AssignedResourceType != ResourceType.Manual)
                {
                    throw new PalSchedulerResourceNotAvailableException(
                        "Resource not found: " + timingInformation.AssignedResourceType + "." + timingInformation.AssignedResourceId);
                }

                // The fallback takes the first manual resource, or null if there is none. A null
                // resource is then assigned without any further check.
                assignedResource = resources.FirstOrDefault(resource => resource.ResourceType == timingInformation.AssignedResourceType);
            }

            ActionBlock actionBlock = timingInformation.ConvertTo();
            actionBlock.Id = id;
            actionBlock.AssignedResource = assignedResource;
            actionBlock.AssociatedJob = associatedJob;
            return actionBlock;
        }

        /// <summary>
        /// Converts a <see cref="ActionBlockTimingInfoEntity">action-block-level timing information</see>. into a job.
        /// </summary>
        /// <param name="entity">The action block entity.</param>
        /// <param name="id">The id.</param>
        /// <param name="startTimeOffset">The start time offset.</param>
        /// <param name="timeParamValue">The time param value.</param>
        /// <param name="primaryProlongationFromParamValues">The primary prolongation from param values.</param>
        /// <param name="job">The job.</param>
        /// <param name="resources">The resources.</param>
        /// <returns>The corresponding action block object for the job.</returns>
        /// <exception cref="PalSchedulerResourceNotAvailableException">Thrown when resource is not available.</exception>
        private static ActionBlock CreateActionBlock(
            ActionBlockTimingInfoEntity entity,
            int id,
            int startTimeOffset,
            int timeParamValue,
            int primaryProlongationFromParamValues,
            Job job,
            IEnumerable<Resource> resources)
        {
            resources = resources.ToArray();

            Resource assignedResource = resources.FirstOrDefault(resource =>
                resource.ResourceType == entity.AssignedResourceType && resource.Identifier == entity.AssignedResourceId);

            if (assignedResource == null)
            {
                if (entity.AssignedResourceType == ResourceType.Manual)
                {
                    assignedResource = resources.FirstOrDefault(resource => resource.ResourceType == entity.AssignedResourceType);
                }
                else
                {
                    throw new PalSchedulerResourceNotAvailableException(
                        "Resource not found: " + entity.AssignedResourceType + "." + entity.AssignedResourceId);
                }
            }

            ActionBlock actionBlock = entity.ConvertTo();
            actionBlock.Id = id;
            actionBlock.AssignedResource = assignedResource;
            // Shifts the start by the summed start-offset parameters. A wait start, if one is set,
            // is shifted by the same amount so both stay aligned.
            actionBlock.StartTime += startTimeOffset;
            if (actionBlock.WaitStartTime.HasValue)
            {
                actionBlock.WaitStartTime += startTimeOffset;
            }

            // apply sample-list parameter for time, if found
            if (timeParamValue > 0)
            {
                actionBlock.NominalWaitTime = timeParamValue;
                actionBlock.Duration = entity.PrimaryProlongation + timeParamValue + primaryProlongationFromParamValues;
            }
            else
            {
                // Without a duration parameter, only the prolongation parameters are added to the
                // converted duration.
                actionBlock.Duration += primaryProlongationFromParamValues;
            }

            actionBlock.AssociatedJob = job;
            return actionBlock;
        }

        #endregion
    }
}
