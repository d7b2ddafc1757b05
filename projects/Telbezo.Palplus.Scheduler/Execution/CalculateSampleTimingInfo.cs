namespace Telbezo.Palplus.Scheduler.Execution
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.Exceptions;
    using Telbezo.Palplus.Scheduler.DtoImplementation;
    using Telbezo.Palplus.Scheduler.Implementation;
    using Telbezo.Palplus.SampleLibrary;
    using Telbezo.Palplus.SampleLibrary.Resources;
    using Telbezo.Palplus.SampleLibrary.TimingInformation;

    /// <summary>
    /// SampleProcessor for calculating the timing information of a sample
    /// </summary>
    internal class CalculateSampleTimingInfo : SampleProcessor
    {
        private readonly IEnumerable<Resource> resources;
        private ISample sample;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="CalculateSampleTimingInfo" /> class.
        /// </summary>
        /// <param name="resources">The resources.</param>
        public CalculateSampleTimingInfo(IEnumerable<Resource> resources)
        {
            this.resources = resources;
        }

        /// <summary>
        /// Processes the specified sample.
        /// </summary>
        /// <param name="sample">The sample.</param>
        /// <returns>
        /// true, if processing was successful, otherwise false
        /// </returns>
        protected override bool DoProcess(ISample sample)
        {
            this.sample = sample;

            // read timing information from store
            TimingInformationStore.Instance.ReadTimingInformation(sample.Script.MethodName, sample.Script.MethodHash, out var timingInformation, out var metaData);

            // if timing-info hash or version was changed => recalculation necessary
            if (timingInformation == null || !IsTimingInfoCompliantWithSample(sample, timingInformation))
            {
                // The error count is compared after a failed calculation so an internal error is
                // added only when the calculation itself logged nothing.
                var errorCountBefore = sample.Context.ErrorLogger.ErrorCount;
                if (!sample.Script.CalculateTimingInformation(sample.Context, out timingInformation))
                {
                    sample.Refuse(string.Format(CultureInfo.InvariantCulture, "Calculation of timing-information for sample {0} failed with message: {1}", sample.SampleId, sample.Context.ErrorLogger.LastErrorReason));
                    if (errorCountBefore == sample.Context.ErrorLogger.ErrorCount)
                    {
                        sample.Context.ErrorLogger.AddInternalError(string.Format("Calculation of timing-information for sample {0} failed: {1}", sample.SampleId, sample.Context.ErrorLogger.LastErrorReason));
                    }

                    return false;
                }

                // write timing-info hash.
                timingInformation.SampleTimingParamsHash = HashValueCalculation.ComputeHash(ExtractSampleTimingParams(sample, timingInformation));

                // update timing-information in store
                TimingInformationStore.Instance.WriteTimingInformation(sample.Script.MethodName, sample.Script.MethodHash, timingInformation, sample.Context);
            }
            else
            {
                if (metaData != null)
                {
                    // Reused timing still copies its stored metadata into the context, matching
                    // what a recalculation would have produced.
                    metaData.DuplicateTo(sample.Context);
                }
            }

            try
            {
                // calculate job from timing-information
                Job job = null;
                SetBusyActionBlock setBusyBlock;

                if (timingInformation.Source == TimingInfoSource.LogAnalyzer)
                {
                    job = TimingInformationFactory.CreateJobFromEntity(timingInformation, sample, sample.Script.SampleListParameters, this.resources);
                }
                else
                {
                    job = TimingInformationFactory.CreateJobFromEntity(timingInformation, sample, sample.Script.SampleListParameters, this.resources);

                    // IR:01768609 cancel wait overlap action blocks if nominal-wait-time is greater than real wait-time
                    foreach (var waitOverlapActionBlock in job.ActionBlocks.OfType<WaitOverlapActionBlock>())
                    {
                        var waitTime = waitOverlapActionBlock.NominalWaitTime ?? 0;
                        ActionBlock antecedentRobotAction = job.GetAntecedentRobotAction(waitOverlapActionBlock);
                        ActionBlock followingRobotAction = job.GetFollowingRobotAction(waitOverlapActionBlock);

                        if (antecedentRobotAction != null && followingRobotAction != null)
                        {
                            // The delta is the planned end of the wait minus the actual following
                            // start, e.g. start 10, duration 5, wait 20, follower at 30 gives 5.
                            int cancelWaitTime = antecedentRobotAction.StartTime + antecedentRobotAction.Duration + waitTime - followingRobotAction.StartTime;

                            if (cancelWaitTime > 0)
                            {
                                // add time delta to all follower-blocks
                                // because changing the wait time b (e.g. duration of action block x),
                                // the action block y following action block x is influenced by the duration of action x via timing-info
                                // so the number of influenced action blocks(y) can be higher than only the next one
                                foreach (var controllerActionBlock in job.ActionBlocks.Where(ab => ab.Id >= followingRobotAction.Id))
                                {
                                    controllerActionBlock.StartTime += cancelWaitTime;
                                }
                            }
                        }
                    }
                }

                // find the setBusy block
                setBusyBlock = job.ActionBlocks.OfType<SetBusyActionBlock>().FirstOrDefault();

                // find analysis block. if found then update analysis time with timing run
                if (this.IsTimingRun(timingInformation))
                {
                    // update analysis time
                    if (sample.Batch.TimingRunTime > TimeSpan.Zero)
                    {
                        logger.Info("Existing timing-run information found in the context of the current batch, timing-run is omitted.");

                        // job time in job coordinator run is in full seconds.
                        var timingRunTimeForJob = (int)Math.Ceiling(sample.Batch.TimingRunTime.TotalSeconds);

                        UpdateAnalysisTime(job, timingRunTimeForJob);
                    }
                    else
                    {
                        logger.Info("Timing-run is scheduled now.");

                        // update setBusyBlock
                        job.DoTimingRun = true;
                        // The SetBusy block may be absent; then there is nothing to update.
                        if (setBusyBlock != null)
                        {
                            setBusyBlock.WaitForReady = true;
                        }
                    }
                }

                // if this is not the last sample of the batch,
                // then force the set busy to be blocking.
                if (setBusyBlock != null)
                {
                    // Only the batch's last sample may leave SetBusy non-blocking; a timing run
                    // keeps it blocking in any case.
                    setBusyBlock.WaitForReady |= !this.IsLastSample;
                }

                ((IContext)sample.Context).Environment.Job = job;
            }
            catch (PalSchedulerResourceNotAvailableException)
            {
                // IR:01782215 delete potentially corrupt timing information on failed job-calculation
                try
                {
                    // Stored timing is deleted on resource failure so a possibly corrupt entry is
                    // not reused, and the exception is rethrown either way.
                    TimingInformationStore.Instance.DeleteTimingInformation(sample.Script.MethodName, sample.Script.MethodHash);
                }
                catch (Exception innerEx)
                {
                    logger.ErrorException(string.Format("Could not delete timing information {0}", sample.Script.MethodName), innerEx);
                }

                throw;
            }

            return true;
        }

        /// <summary>
        /// Uses the sample saved by DoProcess, so it is valid only during processing of that
        /// sample.
        /// </summary>
        private bool IsLastSample => this.sample.Equals(this.sample.Batch.Samples.LastOrDefault());

        private bool IsTimingRun(ISampleTimingInformation timingInformation)
        {
            ActionBlockTimingInfoEntity analysisBlock = timingInformation.ActionBlocks.Cast<ActionBlockTimingInfoEntity>().FirstOrDefault(ab => ab.Type == ActionBlockType.Analysis);

            return analysisBlock != null && analysisBlock.PrimaryDuration == 0;
        }

        private static void UpdateAnalysisTime(Job job, int analysisTime)
        {
            SetBusyActionBlock setBusyBlock = job.ActionBlocks.OfType<SetBusyActionBlock>().FirstOrDefault();

            if (setBusyBlock != null)
            {
                // The injection block's duration is added to the measured analysis time, e.g. 30
                // plus 600 gives 630.
                ActionBlock analysisBlock = job.ActionBlocks.FirstOrDefault(ab => ab.Type == ActionBlockType.Injection);
                if (analysisBlock != null)
                {
                    setBusyBlock.Duration = analysisBlock.Duration + analysisTime;
                }
                else
                {
                    setBusyBlock.Duration = analysisTime;
                }
            }
        }

        private static IEnumerable<IScriptParameter> ExtractSampleTimingParams(ISample sample, ISampleTimingInformation timingInformation)
        {
            // find all used sample parameters that was used to calculate the timing parameters.
            // because we cannot compare timing info with the info from sample-script, only the used params are selected for determine the timing state.
            var usedParams = timingInformation.ActionBlocks
                                .Select(ab => (ab as ActionBlockTimingInfoEntity).SampleListDurationParamName)
                                .Distinct()
                                .ToArray();

            // With no duration parameters in use the set is empty, so the hash covers no
            // parameters and any sample of the method matches.
            return usedParams.Any() ? sample.Script.SampleListParameters.Where(parameter => usedParams.Contains(parameter.Name)) : new IScriptParameter[0];
        }

        private static bool IsTimingInfoCompliantWithSample(ISample sample, ISampleTimingInformationEx timingInformation)
        {
            var currentParams = ExtractSampleTimingParams(sample, timingInformation);

            // IR-01718542: 2.3.0 : Method APPLY_SERUM_FROM_VIAL : Refactored / Moved to BaseScripts
            // - compute/compare hash value from method parameter instead of comparing used method parameters
            return timingInformation.SampleTimingParamsHash == HashValueCalculation.ComputeHash(currentParams);
        }
    }
}
