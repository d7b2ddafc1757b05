namespace Telbezo.Palplus.Integration.Driver
{
    /// <summary>
    /// Provides the raw PalPlus Module names used via the Palplus API to identify modules.
    /// </summary>
    [System.Obsolete("Use the comprehensive ModuleCapabilities or ModuleNames static classes instead.")]
    public class PalPlusModuleType
    {
        /// <summary>
        /// Type name is "ITool."
        /// </summary>
        [System.Obsolete("Use ModuleCapabilities.ITool instead.")]
        public static readonly string Tools = "ITool";

        /// <summary>
        /// Type name is "IToolGas."
        /// </summary>
        [System.Obsolete("Use ModuleCapabilities.IToolGas instead.")]
        public static readonly string HeadspaceTools = "IToolGas";

        /// <summary>
        /// Type name is "IToolFiber."
        /// </summary>
        [System.Obsolete("Use ModuleCapabilities.IToolFiber instead.")]
        public static readonly string FiberTools = "IToolFiber";

        /// <summary>
        /// Type name is "TrayContainer."
        /// </summary>
        [System.Obsolete("Use ModuleCapabilities.TrayContainer instead.")]
        public static readonly string TrayContainers = "TrayContainer";

        /// <summary>
        /// Type name is "IInjector."
        /// </summary>
        [System.Obsolete("Use ModuleCapabilities.IInjector instead.")]
        public static readonly string Injectors = "IInjector";

        /// <summary>
        /// Type name is "AgitatorDescription."
        /// </summary>
        [System.Obsolete("Use ModuleNames.Agitator instead.")]
        public static readonly string Agitators = "AgitatorDescription";

        /// <summary>
        /// Type name is "IAgitator."
        /// </summary>
        [System.Obsolete("Use ModuleCapabilities.IAgitator instead.")]
        public static readonly string IAgitators = "IAgitator";

        /// <summary>
        /// Type name is "MheAdapterDescription."
        /// </summary>
        [System.Obsolete("Use ModuleNames.MheAdapter instead.")]
        public static readonly string MheAdapters = "MheAdapterDescription";

        /// <summary>
        /// Type name is "FiberConditioningStationDescription."
        /// </summary>
        [System.Obsolete("Use ModuleNames.FiberConditioningStation instead.")]
        public static readonly string FiberConditioningStations = "FiberConditioningStationDescription";

        /// <summary>
        /// Type name is "IConditioningStation."
        /// </summary>
        [System.Obsolete("Use ModuleCapabilities.IConditioningStation instead.")]
        public static readonly string ConditioningStations = "IConditioningStation";

        /// <summary>
        /// Type name is "IRack."
        /// </summary>
        [System.Obsolete("Use ModuleCapabilities.IRack instead.")]
        public static readonly string Racks = "IRack";

        /// <summary>
        /// Type name is "IWellPlate."
        /// </summary>
        [System.Obsolete("Use ModuleCapabilities.IWellPlate instead.")]
        public static readonly string WellPlates = "IWellPlate";

        /// <summary>
        /// Type name is "ITray."
        /// </summary>
        [System.Obsolete("Use ModuleCapabilities.ITray instead.")]
        public static readonly string Trays = "ITray";

        /// <summary>
        /// Type name is "ITemperatureControlStack."
        /// </summary>
        [System.Obsolete("Use ModuleCapabilities.ITemperatureControlStack instead.")]
        public static readonly string Stacks = "ITemperatureControlStack";

        /// <summary>
        /// Type name is "TrayCoolerRectangleDescription."
        /// </summary>
        [System.Obsolete("Use ModuleNames.TrayCoolerRectangle instead.")]
        public static readonly string TrayCoolers = "TrayCoolerRectangleDescription";

        /// <summary>
        /// Type name is "IWashStation."
        /// </summary>
        [System.Obsolete("Use ModuleNames.IWashStation instead.")]
        public static readonly string WashStations = "IWashStation";

        /// <summary>
        /// Type name is "LargeVolumeSolventStationDescription."
        /// </summary>
        [System.Obsolete("Use ModuleNames.LargeVolumeSolventStation instead.")]
        public static readonly string SolventStations = "LargeVolumeSolventStationDescription";
        
        /// <summary>
        /// Type name is "InputSignalDescription".
        /// </summary>
        [System.Obsolete("Use ModuleNames.InputSignal instead.")]
        public static readonly string InputSignals = "InputSignalDescription";

        /// <summary>
        /// Type name is "OutputSignalDescription."
        /// </summary>
        [System.Obsolete("Use ModuleNames.OutputSignal instead.")]
        public static readonly string OutputSignals = "OutputSignalDescription";

        /// <summary>
        /// Type name is "BarcodeReaderDescription."
        /// </summary>
        [System.Obsolete("Use ModuleNames.BarcodeReader instead.")]
        public static readonly string BarcodeReaders = "BarcodeReaderDescription";

        /// <summary>
        /// Type name is "GCDescription."
        /// </summary>
        [System.Obsolete("Use ModuleNames.GasChromatograph instead.")]
        public static readonly string GasChromatograph = "GCDescription";

        /// <summary>
        /// Type name is "LCDescription."
        /// </summary>
        [System.Obsolete("Use ModuleNames.LiquidChromatograph instead.")]
        public static readonly string LiquidChromatograph = "LCDescription";

        /// <summary>
        /// Type name is "WasteVialDescription."
        /// </summary>
        [System.Obsolete("Use ModuleNames.WasteVial instead.")]
        public static readonly string WasteVials = "WasteVialDescription";

        /// <summary>
        /// Type name is "ItemPositionDescription."
        /// </summary>
        [System.Obsolete("Use ModuleNames.ItemPosition instead.")]
        public static readonly string ItemPositions = "ItemPositionDescription";
    }
}
