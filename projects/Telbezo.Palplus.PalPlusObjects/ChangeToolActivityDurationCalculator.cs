namespace Telbezo.Palplus.PalPlusObjects
{
    public class ChangeToolActivityDurationCalculator : PersistableActivityDurationCalculator
    {
        public ChangeToolActivityDurationCalculator() : base("ChangeTool")
        {
            this.Duration = 40;
        }

        /// <summary>
        /// Starts at 40 s. Measurements under 15 s leave the learned duration unchanged.
        /// </summary>
        protected override void updateDurationMeasurement(double measurement)
        {
            // Check if the duration is set due to an error occured in a previous ChangeTool
            if (measurement >= 15)
            {
                base.updateDurationMeasurement(measurement);
            }
        }
    }
}
