/*
 * Enumerates the control collector kinds; the first five match the five collector getters of the
 * controls data service, followed by an exchange kind and Undefined.
 */
namespace Telbezo.Palplus.Integration.Driver.Controls.Collectors
{
    public enum ControlCollectorDataTypes
    {
        SchedulerStatusCollector,
        TrayStatusCollector,
        TemperatureChartControlCollector,
        ValveDrivesControlCollector,
        ToolStatusControlCollector,
        ExchangeUpdateControlCollectorForClient,
        Undefined
    }
}
