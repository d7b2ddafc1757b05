namespace Telbezo.Palplus.Integration.Controls.StatusMonitor.RobotModel
{
    /// <summary>
    /// Represents the park station of the tools; like a tool station it is placed along X at the
    /// docking position of its first slot.
    /// </summary>
    internal class ParkStationModule : ToolStationModule
    {
    }
}
