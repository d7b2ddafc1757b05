using System;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// Names of module descriptions
    /// </summary>
    public static class ModuleNames
    {
        /// <summary>
        /// Standard liquid chromatograph
        /// </summary>
        public const string LiquidChromatograph = "LCDescription";

        /// <summary>
        /// Adapter Liquid D7_5.7
        /// </summary>
        public const string AdapterLiquidD7_57 = "AdapterLiquidD7_57Description";

        /// <summary>
        /// Adapter Liquid D7_8.5
        /// </summary>
        public const string AdapterLiquidD7_85 = "AdapterLiquidD7_85Description";

        /// <summary>
        /// Adapter Liquid D8_5.7
        /// </summary>
        public const string AdapterLiquidD8_57 = "AdapterLiquidD8_57Description";

        /// <summary>
        /// Adapter Liquid D8_8.5
        /// </summary>
        public const string AdapterLiquidD8_85 = "AdapterLiquidD8_85Description";

        /// <summary>
        /// Adapter Dilutor 93
        /// </summary>
        public const string AdapterDilutor_93 = "AdapterDilutor_93Description";

        /// <summary>
        /// Attachable peripheral device
        /// </summary>
        public const string Attachable = "AttachableDescription";

        /// <summary>
        /// Vortex mixer
        /// </summary>
        public const string VortexMixer = "VortexMixerDescription";

        /// <summary>
        /// Agitator tower
        /// </summary>
        public const string Agitator = "AgitatorDescription";

        /// <summary>
        /// Familiy of robot arms for 7-modules
        /// </summary>
        public const string RobotArm = "RobotArmDescription";

        /// <summary>
        /// Robot arm with remote system interface
        /// </summary>
        public const string RobotArmRsi = "RobotArmRsiDescription";

        /// <summary>
        /// Robot arm with legacy system interface
        /// </summary>
        public const string RobotArmLsi = "RobotArmLsiDescription";

        /// <summary>
        /// Robot arm of a DSI gantry
        /// </summary>
        public const string RobotArmDsiGantry = "RobotArmDsiGantryDescription";

        /// <summary>
        /// Familiy of tool controls for 7-modules
        /// </summary>
        public const string ToolControl = "ToolControlDescription";

        /// <summary>
        /// Tool control with remote system interface
        /// </summary>
        public const string ToolControlRsi = "ToolControlRsiDescription";

        /// <summary>
        /// Adapter control description for adapter holders on robot arms
        /// </summary>
        public const string AdapterControl = "AdapterControlDescription";

        /// <summary>
        /// General description of stepper axes
        /// </summary>
        public const string StepperAxis = "StepperAxisDescription";

        /// <summary>
        /// Barcode reader
        /// </summary>
        public const string BarcodeReader = "BarcodeReaderDescription";

        /// <summary>
        /// Gas chromatograph
        /// </summary>
        public const string GasChromatograph = "GCDescription";

        /// <summary>
        /// Liquid chromatograph
        /// </summary>
        public const string LC = "LCDescription"; // don't change value

        /// <summary>
        /// Obstacle
        /// </summary>
        public const string Obstacle = "ObstacleDescription";

        /// <summary>
        /// Position
        /// </summary>
        public const string Position = "PositionDescription";

        /// <summary>
        /// Type of a rectangular wellplate
        /// </summary>
        public const string WellPlateTypeRectangle = "WellPlateTypeRectangleDescription";

        /// <summary>
        /// Type of wellplate with individual well positions
        /// </summary>
        public const string WellPlateTypeCustom = "WellPlateTypeCustomDescription";

        /// <summary>
        /// Type of a rack contains rectangular wellplates
        /// </summary>
        public const string RackTypeRectangle = "RackTypeRectangleDescription";

        /// <summary>
        /// Type of rack containing wellplates on individual positions
        /// </summary>
        public const string RackTypeCustom = "RackTypeCustomDescription";

        /// <summary>
        /// Type of vial
        /// </summary>
        public const string VialType = "VialTypeDescription";

        /// <summary>
        /// Capping properties for screw caps
        /// </summary>
        public const string ScrewCapProperties = "ScrewCapPropertiesDescription";  

        /// <summary>
        /// Capping properties for (rubber) septum caps
        /// </summary>
        public const string GenericCapProperties = "GenericCapPropertiesDescription";

        /// <summary>
        /// Type of wash vial
        /// </summary>
        public const string WashVialType = "WashVialTypeDescription";

        /// <summary>
        /// Type of waste vial
        /// </summary>
        public const string WasteVialType = "WasteVialTypeDescription";

        /// <summary>
        /// Tip type class
        /// </summary>
        public const string TipType = "TipTypeDescription";

        /// <summary>
        /// System vial
        /// </summary>
        public const string Vial = "VialDescription";

        /// <summary>
        /// System wash vial
        /// </summary>
        public const string WashVial = "WashVialDescription";

        /// <summary>
        /// System waste vial
        /// </summary>
        public const string WasteVial = "WasteVialDescription";

        /// <summary>
        /// General liquid container
        /// </summary>
        public const string LiquidContainer = "LiquidContainerDescription";

        /// <summary>
        /// General reservoir
        /// </summary>
        public const string Reservoir = "ReservoirDescription";

        /// <summary>
        /// System cap
        /// </summary>
        public const string Cap = "CapDescription";

        /// <summary>
        /// System tip
        /// </summary>
        public const string Tip = "TipDescription";  

        /// <summary>
        /// System well
        /// </summary>
        public const string Well = "WellDescription";

        /// <summary>
        /// Injector module
        /// </summary>
        public const string Injector = "InjectorDescription";

        /// <summary>
        /// Arrow Injector
        /// </summary>
        public const string ArrowInjector = "ArrowInjectorDescription";

        /// <summary>
        /// OC injector module
        /// </summary>
        public const string OcInjector = "OcInjectorDescription";

        /// <summary>
        /// Type of a LC injector
        /// </summary>
        public const string LcInjectorType = "LcInjectorTypeDescription";

        /// <summary>
        /// LC injector module
        /// </summary>
        public const string LcInjector = "LcInjectorDescription";

        /// <summary>
        /// LC injector stand alone module
        /// </summary>
        public const string InjectorLcStandAlone = "InjectorLcStandAloneDescription";

        /// <summary>
        /// IO extension module
        /// </summary>
        public const string IOExtensionModule = "IOExtensionModuleDescription";

        /// <summary>
        /// Triggered input event
        /// </summary>
        public const string TriggeredInputEvent = "TriggeredInputEventDescription";

        /// <summary>
        /// Immediate input event
        /// </summary>
        public const string ImmediateInputEvent = "ImmediateInputEventDescription";

        /// <summary>
        /// Simulated input event
        /// </summary>
        public const string SimulatedInputEvent = "SimulatedInputEventDescription";

        /// <summary>
        /// Software input event
        /// </summary>
        public const string SoftwareInputEvent = "SoftwareInputEventDescription";

        /// <summary>
        /// Software output event
        /// </summary>
        public const string SoftwareOutputEvent = "SoftwareOutputEventDescription";

        /// <summary>
        /// Digital output event
        /// </summary>
        public const string DigitalOutputEvent = "DigitalOutputEventDescription";

        /// <summary>
        /// Voltage output event
        /// </summary>
        public const string VoltageOutputEvent = "VoltageOutputEventDescription";

        /// <summary>
        /// Voltage input event
        /// </summary>
        public const string ADCVoltageInputEvent = "ADCVoltageInputEventDescription";

        /// <summary>
        /// Temperature input event
        /// </summary>
        public const string TemperatureInputEvent = "TemperatureInputEventDescription";

        /// <summary>
        /// PWM output event
        /// </summary>
        public const string PWMOutputEvent = "PWMOutputEventDescription";

        /// <summary>
        /// Temperature control event
        /// </summary>
        public const string TemperatureControlEvent = "TemperatureControlEventDescription";

        /// <summary>
        /// Input signal description
        /// </summary>
        public const string InputSignal = "InputSignalDescription";

        /// <summary>
        /// Output signal description
        /// </summary>
        public const string OutputSignal = "OutputSignalDescription";

        /// <summary>
        /// Analog input signal description
        /// </summary>
        public const string AnalogInputSignal = "AnalogInputSignalDescription";

        /// <summary>
        /// Rectangular tray holder
        /// </summary>
        public const string TrayHolderRectangle = "TrayHolderRectangleDescription";

        /// <summary>
        /// Rectangular tray plate
        /// </summary>
        public const string TrayPlateRectangle = "TrayPlateRectangleDescription";

        /// <summary>
        /// Rectangular tray cooler
        /// </summary>
        public const string TrayCoolerRectangle = "TrayCoolerRectangleDescription";

        /// <summary>
        /// Tray containing individually positioned slots
        /// </summary>
        public const string TrayContainerCustom = "TrayContainerCustomDescription";

        /// <summary>
        /// Cooler in Stack6DW
        /// </summary>
        public const string TrayCooler = "TrayCoolerDescription";

        /// <summary>
        /// Definition of a custom tray container
        /// </summary>
        public const string TrayContainerTypeCustom = "TrayContainerTypeCustomDescription";

        /// <summary>
        /// Definition of a individually positioned slot inside a custom tray container
        /// </summary>
        public const string TraySlotCustomDef = "TraySlotCustomDefDescription";

        /// <summary>
        /// Definition of a straight slot inside a tray container
        /// </summary>
        public const string TraySlotTypeCustom = "TraySlotTypeCustomDescription";

        /// <summary>
        /// Straight tray slot inside a rectangular tray container
        /// </summary>
        public const string TraySlotRectangle = "TraySlotRectangleDescription";

        /// <summary>
        /// Individually positioned slot inside a custom tray container
        /// </summary>
        public const string TraySlotCustom = "TraySlotCustomDescription";

        // name specifier for rack
        public const string Rack = "RackDescription";

        // name specifier for well plate
        public const string WellPlate = "WellPlateDescription";

        /// <summary>
        /// Specific description of an item position
        /// </summary>
        public const string ItemPosition = "ItemPositionDescription";

        /// <summary>
        /// Stack6DW thermostatic for 6 deepwells
        /// </summary>
        public const string Stack6DW = "Stack6DWDescription";

        /// <summary>
        /// Stack12MT thermostatic for 12 Vials
        /// </summary>
        public const string Stack12MT = "Stack12MTDescription";

        /// <summary>
        /// Peltier Stack2DW for 2 deepwells
        /// </summary>
        public const string PeltierStack2DW = "PeltierStack2DWDescription";

        /// <summary>
        /// Peltier stack variant of PeltierStack2DW; each value is the member name plus the
        /// "Description" suffix, the pattern the whole list keeps.
        /// </summary>
        public const string PeltierStack2DW2T = "PeltierStack2DW2TDescription";

        /// <summary>
        /// Peltier stack variant for 6 deepwells. A const string is copied into each calling
        /// assembly at build time, so a new value only reaches callers once they are rebuilt.
        /// </summary>
        public const string PeltierStack6DW2T = "PeltierStack6DW2TDescription";

        /// <summary>
        /// Peltier stack variant for 12 vials, named in the same pattern as Stack12MT with the "2T"
        /// suffix.
        /// </summary>
        public const string PeltierStack12MT2T = "PeltierStack12MT2TDescription";

        /// <summary>
        /// Drawer for Stacks
        /// </summary>
        public const string StackDrawer = "StackDrawerDescription";

        /// <summary>
        /// Park station
        /// </summary>
        public const string ParkStation = "ParkStationDescription";

        /// <summary>
        /// Slot within the park station
        /// </summary>
        public const string ParkSlot = "ParkSlotDescription";

        /// <summary>
        /// Standard wash station
        /// </summary>
        public const string StandardWashStation = "StandardWashStationDescription";

        /// <summary>
        /// Large volume solvent station
        /// </summary>
        public const string LargeVolumeSolventStation = "LargeVolumeSolventStationDescription";

        /// <summary>
        /// Large volume wash station
        /// </summary>
        public const string LargeVolumeWashStation = "LargeVolumeWashStationDescription";

        /// <summary>
        /// Fast wash station
        /// </summary>
        public const string FastWashStation = "FastWashStationDescription";

        /// <summary>
        /// High-flow fast wash station
        /// </summary>
        public const string HFFastWashStation = "HFFastWashStationDescription";

        /// <summary>
        /// LC/MS wash station
        /// </summary>
        public const string LcMsWashStation = "LcMsWashStationDescription";

        /// <summary>
        /// Large volume LC/MS wash station
        /// </summary>
        public const string LcMs80WashStation = "LcMs80WashStationDescription";

        /// <summary>
        /// Active wash cup
        /// </summary>
        public const string ActiveWashCup = "ActiveWashCupDescription";

        /// <summary>
        /// Base class of wash liners
        /// </summary>
        public const string WashLiner = "WashLinerDescription";

        /// <summary>
        /// Standard wash cup liner
        /// </summary>
        public const string PassiveWashLiner = "PassiveWashLinerDescription";

        /// <summary>
        /// Large volume wash cup liner
        /// </summary>
        public const string PassiveWashLiner80 = "PassiveWashLiner80Description";

        /// <summary>
        /// Active wash cup liner
        /// </summary>
        public const string ActiveWashCupLiner = "ActiveWashCupLinerDescription";

        /// <summary>
        /// Waste container
        /// </summary>
        public const string WasteContainer = "WasteContainerDescription";

        /// <summary>
        /// 9 position multiport (or multiwash)
        /// </summary>
        public const string Multiport9x = "Multiport9xDescription";

        /// <summary>
        /// Position within a 9 positions multiport (or multiwash)
        /// </summary>
        public const string Multiport9xPosition = "Multiport9xPositionDescription";

        /// <summary>
        /// Fiber Conditioning Station
        /// </summary>
        public const string FiberConditioningStation = "FiberConditioningStationDescription";

        /// <summary>
        /// Arrow cond station
        /// </summary>
        public const string SPMEArrowCond = "SPMEArrowCondDescription";


        /// <summary>
        /// Dilutor valve drive
        /// </summary>
        public const string DilutorValveDrive = "DilutorValveDriveDescription";

        /// <summary>
        /// Dilutor
        /// </summary>
        public const string Dilutor = "DilutorDescription";

        /// <summary>
        /// Solvent pump
        /// </summary>
        public const string PumpModule = "PumpModuleDescription";

        /*************************************************************
          Syringe and tool specifications
        *************************************************************/
        /// <summary>
        /// Tool Liquid D7_5.7
        /// </summary>
        public const string ToolLiquidD7_57 = "ToolLiquidD7_57Description";

        /// <summary>
        /// Tool Liquid D7_8.5
        /// </summary>
        public const string ToolLiquidD7_85 = "ToolLiquidD7_85Description";

        /// <summary>
        /// Tool Liquid D8_5.7
        /// </summary>
        public const string ToolLiquidD8_57 = "ToolLiquidD8_57Description";

        /// <summary>
        /// Tool Liquid D8_8.5
        /// </summary>
        public const string ToolLiquidD8_85 = "ToolLiquidD8_85Description";

        /// <summary>
        /// Tool Liquid D18_5.7
        /// </summary>
        public const string ToolLiquidD18_57 = "ToolLiquidD18_57Description";

        /// <summary>
        /// Tool Liquid Gas-Port D15_5.7
        /// </summary>
        public const string ToolLiquidGasPortD15_57 = "ToolLiquidGasPortD15_57Description";

        /// <summary>
        /// Tool for 1000uL gas syringes
        /// </summary>
        public const string ToolGas1000 = "ToolGas1000Description";

        /// <summary>
        /// Tool for 2500uL gas syringes
        /// </summary>
        public const string ToolGas2500 = "ToolGas2500Description";

        /// <summary>
        /// Tool for 5000uL gas syringes
        /// </summary>
        public const string ToolGas5000 = "ToolGas5000Description";

        /// <summary>
        /// Tool for SPME fibers
        /// </summary>
        public const string ToolSPME = "ToolSPMEDescription";

        /// <summary>
        /// Tool for SPME fibers
        /// </summary>
        public const string ToolSPME2 = "ToolSPME2Description";

        /// <summary>
        /// Tool for SPME arrow fibers
        /// </summary>
        public const string ToolSPMEArrow = "ToolSPMEArrowDescription";

        /// <summary>
        /// Syringe heater for gas syringes
        /// </summary>
        public const string SyringeHeater = "SyringeHeaterDescription";

        /// <summary>
        /// Tool for LC syringes with needle caps D53
        /// </summary>
        public const string ToolLc = "ToolLcDescription";

        /// <summary>
        /// Tool for LC syringes with needle caps D53
        /// </summary>
        public const string ToolLcP = "ToolLcPDescription";

        /// <summary>
        /// Tool for LCMS syringes with needle caps D80
        /// </summary>
        public const string ToolLcP_80 = "ToolLcP_80Description";

        /// <summary>
        /// Tool for Dil_53 syringe
        /// </summary>
        public const string ToolDilutor_53 = "ToolDilutor_53Description";

        /// <summary>
        /// Tool for Dil_80 syringe
        /// </summary>
        public const string ToolDilutor_80 = "ToolDilutor_80Description";

        /// <summary>
        /// Tool for Dil_93 syringe
        /// </summary>
        public const string ToolDilutor_93 = "ToolDilutor_93Description";

        /// <summary>
        /// A tool for unspecified purpose
        /// </summary>
        public const string ToolGeneric = "ToolGenericDescription";

        /// <summary>
        /// Trap heater
        /// </summary>
        public const string TrapHeater = "TrapHeaterDescription";

        /// <summary>
        /// A tool for ITEX1300
        /// </summary>
        public const string ToolItex1300 = "ToolItex1300Description";

        /// <summary>
        /// A tool for the rotation gripper
        /// </summary>
        public const string ToolGenericRotGripper = "ToolGenericRotGripperDescription";

        /// <summary>
        /// A tool for the gripper
        /// </summary>
        public const string ToolGenericGripper = "ToolGenericGripperDescription";

        /// <summary>
        /// HiSorb tool
        /// </summary>
        public const string ToolMKSHiSorb = "ToolMKSHiSorbDescription";

        /// <summary>
        /// Tool for connecting 20 microliter sized pipette tips 
        /// </summary>
        public const string ToolPipette20 = "ToolPipette20Description";

        /// <summary>
        /// Tool for connecting 200 microliter sized pipette tips 
        /// </summary>
        public const string ToolPipette200 = "ToolPipette200Description";

        /// <summary>
        /// Tool for connecting 1000 microliter sized pipette tips 
        /// </summary>
        public const string ToolPipette1000 = "ToolPipette1000Description";

        /// <summary>
        /// Liquid D7_5.7 syringe 
        /// </summary>
        public const string SyringeTypeLiquidD7_57 = "SyringeTypeLiquidD7_57Description";

        /// <summary>
        /// Liquid D7_8.5 syringe 
        /// </summary>
        public const string SyringeTypeLiquidD7_85 = "SyringeTypeLiquidD7_85Description";

        /// <summary>
        /// Liquid D8_5.7 syringe 
        /// </summary>
        public const string SyringeTypeLiquidD8_57 = "SyringeTypeLiquidD8_57Description";

        /// <summary>
        /// Liquid D8_8.5 syringe 
        /// </summary>
        public const string SyringeTypeLiquidD8_85 = "SyringeTypeLiquidD8_85Description";

        /// <summary>
        /// Liquid D15_5.7 syringe 
        /// </summary>
        public const string SyringeTypeLiquidD15_57 = "SyringeTypeLiquidD15_57Description";

        /// <summary>
        /// Liquid D18_5.7 syringe
        /// </summary>
        public const string SyringeTypeLiquidD18_57 = "SyringeTypeLiquidD18_57Description";

        /// <summary>
        /// Gas 1000 micro-liter syringe
        /// </summary>
        public const string SyringeTypeGas1000 = "SyringeTypeGas1000Description";

        /// <summary>
        /// Gas 2500 micro-liter syringe
        /// </summary>
        public const string SyringeTypeGas2500 = "SyringeTypeGas2500Description";

        /// <summary>
        /// Gas 5000 micro-liter syringe
        /// </summary>
        public const string SyringeTypeGas5000 = "SyringeTypeGas5000Description";

        /// <summary>
        /// SPME syringe
        /// </summary>
        public const string SyringeTypeSPME = "SyringeTypeSPMEDescription";

        /// <summary>
        /// SPME syringe
        /// </summary>
        public const string SyringeTypeSPME2 = "SyringeTypeSPME2Description";

        /// <summary>
        /// SPME arrow syringe
        /// </summary>
        public const string SyringeTypeSPMEArrow = "SyringeTypeSPMEArrowDescription";

        /// <summary>
        /// LC syringe 53
        /// </summary>
        public const string SyringeTypeLiquidLcMs_53 = "SyringeTypeLiquidLcMs_53Description";

        /// <summary>
        /// LC syringe 80
        /// </summary>
        public const string SyringeTypeLiquidLcMs_80 = "SyringeTypeLiquidLcMs_80Description";

        /// <summary>
        /// Dilutor syringe
        /// </summary>
        public const string SyringeTypeDilutor = "SyringeTypeDilutorDescription";

        /// <summary>
        /// ITEX syringe
        /// </summary>
        public const string SyringeTypeItex1300 = "SyringeTypeItex1300Description";

        /// <summary>
        /// Generic liquid syringe
        /// </summary>
        public const string SyringeTypeLiquidGeneric = "SyringeTypeLiquidGenericDescription";

        /// <summary>
        /// Generic tool type
        /// </summary>
        public const string GenericToolType = "GenericToolTypeDescription";

        /// <summary>
        /// Needle type 53
        /// </summary>
        public const string NeedleType_53 = "NeedleType_53Description";

        /// <summary>
        /// Needle type 80
        /// </summary>
        public const string NeedleType_80 = "NeedleType_80Description";

        /// <summary>
        /// Needle type 93
        /// </summary>
        public const string NeedleType_93 = "NeedleType_93Description";

        /// <summary>
        /// Generic needle type
        /// </summary>
        public const string NeedleTypeGeneric = "NeedleTypeGenericDescription";

        /// <summary>
        /// Smart needle type
        /// </summary>
        public const string NeedleTypeSmart = "NeedleTypeSmartDescription";

        /// <summary>
        /// A Magnetic Head Exchanger
        /// </summary>
        public const string MheModule = "MheModuleDescription";

        /// <summary>
        /// A Magnet Adapter Station for 20mL vials
        /// </summary>
        public const string MagnetAdapterStation20mL = "MagnetAdapterStation20mLDescription";

        /// <summary>
        /// A Magnet Adapter Station for 40mL vials
        /// </summary>
        public const string MagnetAdapterStation40mL = "MagnetAdapterStation40mLDescription";

        /// <summary>
        /// An Adapter
        /// </summary>
        public const string MheAdapter = "MheAdapterDescription";

        /// <summary>
        /// Generic valve drive class
        /// </summary>
        public const string ValveDrive = "ValveDriveDescription";

        /// <summary>
        /// LC injector valver type drive class
        /// </summary>
        public const string LcInjectorValve = "LcInjectorValveDescription";

        /// <summary>
        /// Selector valver type drive class
        /// </summary>
        public const string SelectorValve = "SelectorValveDescription";

        /// <summary>
        /// Two position n port valver type drive class
        /// </summary>
        public const string TwoPositionNPortValve = "TwoPositionNPortValveDescription";

        /// <summary>
        /// Dilutor valver type drive class
        /// </summary>
        public const string DilutorValve = "DilutorValveDescription";

        /// <summary>
        /// LC injector valver type class
        /// </summary>
        public const string LcInjectorValveType = "LcInjectorValveTypeDescription";

        /// <summary>
        /// Selector valver type class
        /// </summary>
        public const string SelectorValveType = "SelectorValveTypeDescription";

        /// <summary>
        /// Two position n port valver type class
        /// </summary>
        public const string TwoPositionNPortValveType = "TwoPositionNPortValveTypeDescription";

        /// <summary>
        /// Dilutor valver type class
        /// </summary>
        public const string DilutorValveType = "DilutorValveTypeDescription";

        /// <summary>
        /// Needle guide type not specified
        /// </summary>
        public const string NeedleGuideTypeNotSpecified = "NeedleGuideTypeNotSpecifiedDescription";

        /// <summary>
        /// Needle guide type for magnetic 10mL and 20mL vials
        /// </summary>
        public const string NeedleGuideTypeMagn10or20mL = "NeedleGuideTypeMagn10or20mLDescription";

        /// <summary>
        /// Needle guide type for magnetic 2mL vials
        /// </summary>
        public const string NeedleGuideTypeMagn2mL = "NeedleGuideTypeMagn2mLDescription";

        /// <summary>
        /// Needle guide type for FoilCutter
        /// </summary>
        public const string NeedleGuideTypeFoilCutter = "NeedleGuideTypeFoilCutterDescription";

        /// <summary>
        /// Needle guide type for non-magnetic 2mL vials
        /// </summary>
        public const string NeedleGuideTypeNonMagn2mL = "NeedleGuideTypeNonMagn2mLDescription";

        /// <summary>
        /// Generic needle guide type
        /// </summary>
        public const string NeedleGuideTypeGeneric = "NeedleGuideTypeGenericDescription";

        /// <summary>
        /// Needle guide type for pipette 20 microliter
        /// </summary>
        public const string NeedleGuideTypePipette20 = "NeedleGuideTypePipette20Description";

        /// <summary>
        /// Needle guide type for pipette 200 microliter
        /// </summary>
        public const string NeedleGuideTypePipette200 = "NeedleGuideTypePipette200Description";

        /// <summary>
        /// Needle guide type for pipette 1000 microliter
        /// </summary>
        public const string NeedleGuideTypePipette1000 = "NeedleGuideTypePipette1000Description";

        /// <summary>
        /// Needle guide type for pipette 200 microliter and magnetic 2mL combination
        /// </summary>
        public const string NeedleGuideTypePip200Magn2mL = "NeedleGuideTypePip200Magn2mLDescription";

        /// <summary>
        /// Needle guide type for pipette 1000 microliter and magnetic 2mL combination
        /// </summary>
        public const string NeedleGuideTypePip1000Magn2mL = "NeedleGuideTypePip1000Magn2mLDescription";

        /// <summary>
        /// Needle guide type for pipette 200 microliter and magnetic 10mL and 20mL combination
        /// </summary>
        public const string NeedleGuideTypePip200Magn10or20mL = "NeedleGuideTypePip200Magn10or20mLDescription";

        /// <summary>
        /// Needle guide type for pipette 1000 microliter and magnetic 10mL and 20mL combination
        /// </summary>
        public const string NeedleGuideTypePip1000Magn10or20mL = "NeedleGuideTypePip1000Magn10or20mLDescription";
        /// <summary>
        /// Clippable needle guide type for magnetic 10mL and 20mL vials
        /// </summary>
        public const string NeedleGuideTypeMagn10or20mLClippable = "NeedleGuideTypeMagn10or20mLClippableDescription";

        /// <summary>
        /// Clippable needle guide type for magnetic 40mL vials
        /// </summary>
        public const string NeedleGuideTypeMagn40mLClippable = "NeedleGuideTypeMagn40mLClippableDescription";

        /// <summary>
        /// Adapter type for a generic gripper
        /// </summary>
        public const string GenericGripperAdapterType = "GenericGripperAdapterTypeDescription";

        /// <summary>
        /// Teach points reference object type for a generic gripper
        /// </summary>
        public const string GenericGripperTeachingAdapter = "GenericGripperTeachingAdapterDescription";
        
        /// <summary>
        /// Heat module
        /// </summary>
        public const string HeatModule = "HeatModuleDescription";

        /// <summary>
        /// Heater of the HeatEx stirrer
        /// </summary>
        public const string HeatexStirrerHeater = "HeatexStirrerHeaterDescription";

        /// <summary>
        /// HeatEx stirrer
        /// </summary>
        public const string HeatexStirrer = "HeatexStirrerDescription";

        /// <summary>
        /// Decapper module
        /// </summary>
        public const string DeCapper = "DeCapperDescription";

        /// <summary>
        /// Centrifugation module with 8 2mL tubes capacity
        /// </summary>
        public const string Centrifuge8x2mL = "Centrifuge8x2mLDescription";

        /// <summary>
        /// Centrifugation module with combined capacity
        /// </summary>
        public const string CentrifugeCombi = "CentrifugeCombiDescription";

        /// <summary>
        /// Centrifugation module with 6 10mL tubes capacity
        /// </summary>
        public const string Centrifuge6x10mL = "Centrifuge6x10mLDescription";

        /// <summary>
        /// Adapter type for the CENTRIFUGE
        /// </summary>
        public const string CentrifugeAdapterType = "CentrifugeAdapterTypeDescription";

        /// <summary>
        /// An object within a Plug-In module integrated software extension
        /// </summary>
        public const string PlugInMachineObject = "PlugInMachineObjectDescription";

        /// <summary>
        /// Robot teachable object within a Plug-In module integrated software extension
        /// </summary>
        public const string PlugInMachineObjectTeachable = "PlugInMachineObjectTeachableDescription";

        /// <summary>
        /// Encapsulates an item position within a Plug-In module integrated software extension
        /// </summary>
        public const string PlugInMachineObjectItemPosition = "PlugInMachineObjectItemPositionDescription";

        /// <summary>
        /// A volumetric geometry description
        /// </summary>
        public const string VolumetricGeometry = "VolumetricGeometryDescription";

        /// <summary>
        /// A volumetric geometry segment description
        /// </summary>
        public const string VolumetricGeometrySegment = "VolumetricGeometrySegmentDescription";

        /// <summary>
        /// A liquid class description
        /// </summary>
        public const string LiquidClass = "LiquidClassDescription";

        /// <summary>
        /// A liquid class scope description
        /// </summary>
        public const string LiquidClassScope = "LiquidClassScopeDescription";

        /// <summary>
        /// A liquid class general parameter description
        /// </summary>
        public const string LiquidClassGeneralParameter = "LiquidClassGeneralParameterDescription";

        /// <summary>
        /// A liquid class processing parameter description
        /// </summary>
        public const string LiquidClassProcessingParameter = "LiquidClassProcessingParameterDescription";

        /// <summary>
        /// smart tool descriptions
        /// </summary>
        public const string SmartSyringe = "SmartSyringeDescription";
        /// <summary>
        /// Smart SPME description. Keep each value unique in the list, because a value used twice
        /// makes two names resolve to the same description.
        /// </summary>
        public const string SmartSpme = "SmartSpmeDescription";

        /// <summary>
        /// Needle guide type named COC, kept with the other NeedleGuideType names.
        /// </summary>
        public const string NeedleGuideTypeCOC = "NeedleGuideTypeCOCDescription";

        /// <summary>
        /// Liquid D8 syringe type of the COC family, matching the tool below.
        /// </summary>
        public const string SyringeTypeLiquidD8_COC = "SyringeTypeLiquidD8_COCDescription";
        /// <summary>
        /// Liquid D8 tool of the COC family, matching the syringe type above.
        /// </summary>
        public const string ToolLiquidD8_COC = "ToolLiquidD8_COCDescription";

        /// <summary>
        /// COC injector module, a separate name from Injector, OcInjector and LcInjector.
        /// </summary>
        public const string CocInjector = "CocInjectorDescription";

        /// <summary>
        /// AGI injector module.
        /// </summary>
        public const string AGIInjector = "AGIInjectorDescription";


        /// <summary>
        /// Change station that holds the change slots below.
        /// </summary>
        public const string ChangeStation = "ChangeStationDescription";

        /// <summary>
        /// Slot within a change station, paired with ChangeStation the way ParkSlot is paired with
        /// ParkStation.
        /// </summary>
        public const string ChangeSlot = "ChangeSlotDescription";


        /// <summary>
        /// Type of a cartridge, kept separate from the cartridge instance below, as VialType is
        /// from Vial.
        /// </summary>
        public const string CartridgeType = "CartridgeTypeDescription";

        /// <summary>
        /// Cartridge instance whose type is described by CartridgeType.
        /// </summary>
        public const string Cartridge = "CartridgeDescription";


        /// <summary>
        /// Type of a liner, kept separate from the liner instance below.
        /// </summary>
        public const string LinerType = "LinerTypeDescription";

        /// <summary>
        /// Liner instance whose type is described by LinerType. This value is not the same as
        /// WashLiner.
        /// </summary>
        public const string Liner = "LinerDescription";


        /// <summary>
        /// Partner add-on names with the ELVORIA prefix begin here. The prefix is kept as it stands,
        /// and values still follow the name plus "Description" pattern.
        /// </summary>
        public const string BRUNMRTrayHolder = "BRUNMRTrayHolderDescription";

        /// <summary>
        /// Tray slot inside the BRUNMR tray holder above.
        /// </summary>
        public const string BRUNMRTraySlot = "BRUNMRTraySlotDescription";

        /// <summary>
        /// Heater belonging to the BRUNMR add-on.
        /// </summary>
        public const string BRUNMRHeater = "BRUNMRHeaterDescription";

        /// <summary>
        /// Rack belonging to the BRUNMR add-on.
        /// </summary>
        public const string BRUNMRRack = "BRUNMRRackDescription";

        /// <summary>
        /// Reference rack of the ELVORIAFourier80 add-on.
        /// </summary>
        public const string ELVORIAFourier80ReferenceRack = "ELVORIAFourier80ReferenceRackDescription";

        /// <summary>
        /// Recovery variant of the ELVORIAFourier80 reference rack.
        /// </summary>
        public const string ELVORIAFourier80ReferenceRackRecovery = "ELVORIAFourier80ReferenceRackRecoveryDescription";

        /// <summary>
        /// Bumper variant of the ELVORIAFourier80 reference rack.
        /// </summary>
        public const string ELVORIAFourier80ReferenceRackBumper = "ELVORIAFourier80ReferenceRackBumperDescription";

        /// <summary>
        /// Position description for the BRUmicroESR add-on.
        /// </summary>
        public const string BRUmicroESRPosition = "BRUmicroESRPositionDescription";

        /// <summary>
        /// Position description for the ELVORIAFourier80 add-on.
        /// </summary>
        public const string ELVORIAFourier80Position = "ELVORIAFourier80PositionDescription";

        /// <summary>
        /// Liquid D7_8.5 tool with the GLS gripper, a separate name from ToolLiquidD7_85.
        /// </summary>
        public const string ToolLiquidGLSGrpD7_85 = "ToolLiquidGLSGrpD7_85Description";


        /// <summary>
        /// Needle guide type for the GLS gripper tool above.
        /// </summary>
        public const string NeedleGuideTypeGLSGripper = "NeedleGuideTypeGLSGripperDescription";


        /// <summary>
        /// GLSLinex injector module.
        /// </summary>
        public const string GLSLinexInjector = "GLSLinexInjectorDescription";

        /// <summary>
        /// GLSLinexCDCS description, kept as named.
        /// </summary>
        public const string GLSLinexCDCS = "GLSLinexCDCSDescription";


        /// <summary>
        /// A description for the adapter D8/6.5
        /// </summary>
        public const string AdapterLiquidD8_65 = "AdapterLiquidD8_65Description";


        /// <summary>
        /// Liquid tool D7-6.5
        /// </summary>
        public const string ToolLiquidD7_65 = "ToolLiquidD7_65Description";

        /// <summary>
        /// Liquid tool D8-6.5
        /// </summary>
        public const string ToolLiquidD8_65 = "ToolLiquidD8_65Description";

        /// <summary>
        /// Liquid tool D8/6.5 with gripper (GST)
        /// </summary>
        public const string ToolLiquidGSTGrpD8_65 = "ToolLiquidGSTGrpD8_65Description";

        /// <summary>
        /// Liquid tool D8/8.5 with gripper (GST)
        /// </summary>
        public const string ToolLiquidGSTGrpD8_85 = "ToolLiquidGSTGrpD8_85Description";

        /// <summary>
        /// Gas tool with gripper (GST)
        /// </summary>
        public const string ToolGasGSTGrp = "ToolGasGSTGrpDescription";

        /// <summary>
        /// Liquid D7_6.5 syringe
        /// </summary>
        public const string SyringeTypeLiquidD7_65 = "SyringeTypeLiquidD7_65Description";

        /// <summary>
        /// Liquid D8_6.5 syringe
        /// </summary>
        public const string SyringeTypeLiquidD8_65 = "SyringeTypeLiquidD8_65Description";


        /// <summary>
        /// Needle guide type for the GST gripper at 6mm.
        /// </summary>
        public const string NeedleGuideTypeGSTGripper6mm = "NeedleGuideTypeGSTGripper6mmDescription";
        /// <summary>
        /// Needle guide type for the GST gripper at 9mm. Only the number differs from the line
        /// above, so check the value when copying it.
        /// </summary>
        public const string NeedleGuideTypeGSTGripper9mm = "NeedleGuideTypeGSTGripper9mmDescription";

        /// <summary>
        /// Non-clippable needle guide for magnetic 40mL vials. It is a separate value from
        /// NeedleGuideTypeMagn40mLClippable.
        /// </summary>
        public const string NeedleGuideTypeMagn40mL = "NeedleGuideTypeMagn40mLDescription";

        /// <summary>
        /// GST - Spe Station type2
        /// </summary>
        public const string GSTSpeStation2 = "GSTSpeStation2Description";

        /// <summary>
        /// GST TDU injector module.
        /// </summary>
        public const string GSTTduInjector = "GSTTduInjectorDescription";
        /// <summary>
        /// GST Alex injector module.
        /// </summary>
        public const string GSTAlexInjector = "GSTAlexInjectorDescription";

        /// <summary>
        /// GST stirred agitator, a separate name from Agitator.
        /// </summary>
        public const string GSTStirredAgitator = "GSTStirredAgitatorDescription";
        /// <summary>
        /// GST cooled agitator.
        /// </summary>
        public const string GSTCooledAgitator = "GSTCooledAgitatorDescription";
        /// <summary>
        /// GST - Agitator 4x40 mL
        /// </summary>
        public const string GSTAgitator4x40mL = "GSTAgitator4x40mLDescription";

        /// <summary>
        /// GST mVAP module, which holds the head slots and heads below.
        /// </summary>
        public const string GSTmVAP = "GSTmVAPDescription";
        /// <summary>
        /// Head slot within the GST mVAP module.
        /// </summary>
        public const string GSTmVAPHeadSlot = "GSTmVAPHeadSlotDescription";
        /// <summary>
        /// Head that fits a GST mVAP head slot.
        /// </summary>
        public const string GSTmVAPHead = "GSTmVAPHeadDescription";

        /// <summary>
        /// Needle guide type for magnetic Mw 40mL vials. It is a separate value from
        /// NeedleGuideTypeMagn40mL.
        /// </summary>
        public const string NeedleGuideTypeMagnMw40mL = "NeedleGuideTypeMagnMw40mLDescription";

        /// <summary>
        /// Liquid tool for TMO gasbench
        /// </summary>
        public const string ToolTMOGasbench_55 = "ToolTMOGasbench_55Description";

        /// <summary>
        /// Liquid tool for the TMO gasbench with the 120 size. The number matches NeedleType_120
        /// below.
        /// </summary>
        public const string ToolTMOGasbench_120 = "ToolTMOGasbench_120Description";

        /// <summary>
        /// Needle guide type for the TMO gasbench tools.
        /// </summary>
        public const string NeedleGuideTypeTMOGasbench = "NeedleGuideTypeTMOGasbenchDescription";
        /// <summary>
        /// Needle type 55, matching ToolTMOGasbench_55, and joining the NeedleType_53, _80 and _93
        /// names.
        /// </summary>
        public const string NeedleType_55 = "NeedleType_55Description";
        /// <summary>
        /// Needle type 120, matching ToolTMOGasbench_120.
        /// </summary>
        public const string NeedleType_120 = "NeedleType_120Description";

        /// <summary>
        /// Tray holder for the TMO gasbench.
        /// </summary>
        public const string TMOTrayHolderGB = "TMOTrayHolderGBDescription";

        /// <summary>
        /// Tray slot within the TMO gasbench tray holder.
        /// </summary>
        public const string TMOTraySlotGB = "TMOTraySlotGBDescription";

    }   // end ModuleNames
}   // end namespace
