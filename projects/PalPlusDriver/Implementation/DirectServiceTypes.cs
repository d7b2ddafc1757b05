/*
 * Bit flags for driver API kinds combine, e.g. DirectApi | Simulation is 5.
 */
namespace Telbezo.Palplus.Integration.Driver.Implementation
{
    using System;

    [Flags]
    internal enum DriverApiType
    {
        DirectApi = 1,
        ScriptApi = 2,
        Simulation = 4,
        ClientMode = 8
    }

    internal interface IClientContext
    {
        Guid ClientId { get; }
    }
}
