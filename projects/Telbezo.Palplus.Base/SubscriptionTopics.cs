using System;

namespace Telbezo.Palplus.Base
{
    /// <summary>
    /// Topics of the data logging (live value) subscriptions. Each <see cref="DataLoggingPacket"/>
    /// carries one topic (one byte); a subscription may combine several. The other names are
    /// synonyms of the seven topics.
    /// </summary>
    [Flags]
    public enum SubscriptionTopics
    {
        /// <summary>
        /// Temperatures and temperature settings.
        /// </summary>
        Temperatures = 1 << 0,
        Settings = Temperatures,
        Update = Temperatures,

        /// <summary>
        /// States of machine objects (e.g. tool mounting state).
        /// </summary>
        State = 1 << 1,
        States = State,
        Status = State,
        StateChanged = State,
        StateData = State,
        ToolHandling = State,

        /// <summary>
        /// Signals (inputs and outputs, tray sensors).
        /// </summary>
        Signal = 1 << 2,
        Signals = Signal,
        ParameterChanged = Signal,
        Tray = Signal,

        /// <summary>
        /// Counters and current usage values (e.g. of smart tools).
        /// </summary>
        Counters = 1 << 3,
        Counter = Counters,
        CurrentValues = Counters,
        SmartService = Counters,

        /// <summary>
        /// Axis positions of the robot.
        /// </summary>
        AxisPositions = 1 << 4,
        Start = AxisPositions,

        /// <summary>
        /// Changes of descriptions.
        /// </summary>
        Description = 1 << 5,

        /// <summary>
        /// Changes of the structure of the machine object tree.
        /// </summary>
        Structure = 1 << 6
    }
}
