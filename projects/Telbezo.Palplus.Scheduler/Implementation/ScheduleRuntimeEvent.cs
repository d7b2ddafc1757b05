/*
 * Data-contract enum of schedule runtime events with fixed values 0 to 4. ActionBlockJitter shares
 * value 2 and has no EnumMember attribute, so the contract names value 2 only as
 * ActionBlockJitters.
 */
using System.Runtime.Serialization;

namespace Telbezo.Palplus.Scheduler.Implementation
{
    [DataContract]
    public enum ScheduleRuntimeEvent
    {
        [EnumMember]
        ActionBlockStarted = 0,
        [EnumMember]
        ActionBlockFinished = 1,
        [EnumMember]
        ActionBlockJitters = 2,
        /// <summary>
        /// Synonym of <see cref="ActionBlockJitters"/>.
        /// </summary>
        ActionBlockJitter = ActionBlockJitters,
        [EnumMember]
        ExecutionStarted = 3,
        [EnumMember]
        ExecutionStopped = 4
    }
}
