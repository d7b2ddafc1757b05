namespace Telbezo.Palplus.LocalTerminal.Application.Utilities
{
    /// <summary>
    /// Direction of knob rotation; Undefined is used when no direction applies.
    /// </summary>
    public enum KnobDirection
    {
        Up,
        Down,
        Undefined,

        /// <summary>
        /// Synonyms: the wheel turned clockwise moves up, counter-clockwise down (see UIConfiguration).
        /// </summary>
        ClockWise = Up,
        CounterClockWise = Down
    }
}
