using System;

namespace Telbezo.Palplus.Base
{
    /// <summary>
    /// The operating state of the machine as reported to its clients.
    /// </summary>
    [Serializable]
    public class StateDescription
    {
        /// <summary>
        /// Gets or sets whether the machine is idle (nothing is executing).
        /// </summary>
        public bool IsMachineIdle { get; set; }

        /// <summary>
        /// Gets or sets whether the machine is idle or waiting (e.g. for a start signal).
        /// </summary>
        public bool IsMachineIdleOrWaiting { get; set; }

        /// <summary>
        /// Gets or sets whether activities are executing.
        /// </summary>
        public bool IsActivityExecution { get; set; }

        /// <summary>
        /// Gets or sets the state of the status indicator.
        /// </summary>
        public IndicatorState IndicatorState { get; set; }

        /// <summary>
        /// Gets or sets the resources that clients hold locked.
        /// </summary>
        public PalLockableResources LockedResources { get; set; }

        /// <summary>
        /// Gets or sets how the machine is reserved.
        /// </summary>
        public AccessMode ReservationMode { get; set; }

        /// <summary>
        /// Gets whether a client has exclusive access (<see cref="ReservationMode"/> is <see cref="AccessMode.Exclusive"/>).
        /// </summary>
        public bool IsExclusiveAccess
        {
            get { return ReservationMode == AccessMode.Exclusive; }
        }
    }
}
