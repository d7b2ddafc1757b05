/*
 * Base for the timing calculators. It holds the instruction queue and sample context, hands out
 * action block ids, and estimates one activity's duration on a shared clock. Subclasses
 * consolidate the instructions and create the blocks.
 */
using System.Collections.Generic;
using Telbezo.Palplus.PalPlusObjects;

namespace Telbezo.Palplus.SampleLibrary.TimingInformation
{
    internal abstract class TimingCalculator
    {
        protected const double ParsingTimePerChar = 0.00012d;

        /// <summary>
        /// Starting at int.MaxValue makes the first id (2147483647 + 1) % 2147483647 = 1, so each
        /// calculator's ids run 1, 2, 3, and so on. After 2147483646 the next id wraps to 0.
        /// </summary>
        private uint id = int.MaxValue;
        protected readonly Fifo schedulingInstructions;
        protected ISampleContext context;

        private TimingCalculator()
        {
            // disable default constructor
        }

        protected TimingCalculator(Fifo schedulingInstructions, ISampleContext context)
        {
            this.schedulingInstructions = schedulingInstructions;
            this.context = context;
        }

        protected int NextActionblockId
        {
            get
            {
                id++;
                id %= int.MaxValue;

                return (int)id;                
            }
        }

        protected internal abstract IList<IActionBlockTimingInformation> CreateActionBlocks();

        protected abstract IList<ISchedulingInstruction> SetupTimingInfoAndConsolidate(IList<ISchedulingInstruction> instructions);

        protected static TimingInfo EstimateExecutionTime(ActivityInstruction instruction, ref int currentTime)
        {
            var startTime = currentTime;

            var activityData = instruction.ActivityData;

            IActivityDurationCalculator calculator;
            // A registered calculator for the activity name is used when one exists, otherwise the
            // default one for that name.
            if (DurationCalculatorRegistry.Instances.TryGetValue(activityData.ActivityName, out calculator) == false)
            {
                calculator = DurationCalculatorRegistry.DefaultActivityDurationCalculator(activityData.ActivityName);
            }

            // The calculator receives the current clock; the clock advances by the returned value,
            // which therefore becomes Duration.
            currentTime += calculator.CalculateDuration(activityData, currentTime);

            return new TimingInfo { StartTime = startTime, Duration = currentTime - startTime };
        }

        protected TimingInfo CreateTimingInfo(int startTime, int duration)
        {
            return new TimingInfo { StartTime = startTime, Duration = duration };
        }
    }
}
