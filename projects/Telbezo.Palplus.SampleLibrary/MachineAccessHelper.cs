namespace Telbezo.Palplus.SampleLibrary
{
    using System;

    /// <summary>
    /// Constants for the scheduler's access to the machine layer.
    /// </summary>
    public static class MachineAccessHelper
    {
        /// <summary>
        /// The client id under which the scheduler opens activity sessions and locks robot
        /// resources, the same for every sample.
        /// </summary>
        public static readonly Guid SchedulerClientId = new Guid("5c4ed2b1-7e0a-4f4c-9b5e-3a1f0c6d8e21");
    }
}
