namespace Telbezo.Palplus.Base
{
    /// <summary>
    /// State of the status indicator of the machine: green (success), yellow (warning) or blue
    /// (special), blinking or solid.
    /// </summary>
    public enum IndicatorState
    {
        Success = 0,
        SuccessSolid,
        Warning,
        WarningSolid,
        Special,
        SpecialSolid
    }
}
