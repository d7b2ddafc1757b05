namespace Telbezo.Palplus.Base
{
    /// <summary>
    /// State of an <see cref="IApplicationService"/>.
    /// </summary>
    public enum ServiceState
    {
        Stopped = 0,
        Running
    }
}
