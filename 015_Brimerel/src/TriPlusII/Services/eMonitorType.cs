namespace Brimerel.TriPlusII.Services
{
    /// <summary>
    /// Kind of client registered through AddClientMonitor.
    /// </summary>
    public enum eMonitorType
    {
        Offline_Command,
        Show_VT,
        Show_Status
    }
}
