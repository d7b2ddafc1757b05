namespace Telbezo.Palplus.LocalTerminal.Application.Utilities
{
    /// <summary>
    /// Marks the model of an RTC robot arm (a head that changes its tools at a park station), for
    /// workflows whose steps depend on the kind of arm.
    /// </summary>
    public interface IRobotArmRtcModel : IRobotArmModel
    {
    }
}
