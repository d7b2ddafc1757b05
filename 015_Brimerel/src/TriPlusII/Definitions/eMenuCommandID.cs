namespace Brimerel.TriPlusII.Definitions
{
    /// <summary>
    /// Values after GetMethodFromAS follow on from 15000 in declaration order, so inserting a
    /// member shifts every later value; append new commands at the end.
    /// </summary>
    public enum eMenuCommandID
    {
        /// <summary>
        /// None_LS takes the value 1 because it follows None.
        /// </summary>
        None = 0,
        None_LS,
        GetMethodFromAS = 15000,
        SendMethodToAS,
        LoadMethodTemplate,
        SaveMethodTemplate,
        StartSyringeOfflineCleanCycle,
        InjectOfflineSample,
        StopASOperation,
        ManualOfflineCommand,
        ValidateMethod,
        EditMethodConfiguration,
        ShowStatusView,
        ShowVirtualTerminal,
        ShowTrayConfiguration,
        StartLCInjPortCleanCycleOffline,
        StartFiberConditioningCycleOffline,
        LoadCustomMethod,
        SaveAs,
        ReadBarCode,
        NewMethodTemplate,
        GetFirmwareVersion,
        ShowReadOnlyVirtualTerminal,
        ShowInstSetup,
        ShowSyringeConfiguration,
        ShowSyringeConfigurationLS,
        ShowSamplerView,
        StartITEXConditioningCycleOffline,
    }
}
