/*
 * Chains sample processors into a pipeline, builds string keys that identify an action block by
 * its position in a sample's job plus the script's method hash, and derives end times and
 * scheduled durations from timing values.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.SampleLibrary.TimingInformation;

namespace Telbezo.Palplus.Scheduler.Execution
{
    internal static class Extensions
    {
        /// <summary>
        /// Appends each processor to the one before it, in enumeration order, and returns the
        /// first, so callers only hold the head; an empty sequence yields null.
        /// </summary>
        internal static ISampleProcessor BuildProcessingPipeline(this IEnumerable<ISampleProcessor> processors)
        {
            ISampleProcessor head = null;
            ISampleProcessor last = null;

            foreach (var processor in processors)
            {
                if (head == null)
                {
                    head = processor;
                }
                else
                {
                    last.AppendProcessor(processor);
                }

                last = processor;
            }

            return head;
        }

        internal static String CreateHash(this ISample sample, ActionBlock target)
        {
            if (sample.Context.Environment.Job == null)
            {
                throw new PalInvalidOperationException("No job assigned!");
            }

            // Samples sharing a script get equal keys for blocks at equal positions, which lets
            // optimization targets be grouped across samples.
            return String.Format(CultureInfo.InvariantCulture, "{0}@{1}",
                                 sample.Context.Environment.Job.ActionBlocks.IndexOf(target), sample.Script.MethodHash);
        }

        /// <summary>
        /// For example, start 100 and duration 40 give 140.
        /// </summary>
        internal static Int32 EndTime(this IActionBlockTimingInformation ab)
        {
            return ab.StartTime + ab.Duration;
        }

        internal static Int32 ScheduledDuration(this ActionBlock ab)
        {
            return ab.Duration - ab.JitterTime;
        }
    }
}
