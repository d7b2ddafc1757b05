using System;
using System.Linq;
using System.Threading;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// Type definition of a StepperAxis pallet module.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module, TypeName)]
    public class StepperAxis : DynamicModule
    {
        // This constructor should not be called from user code.
        internal StepperAxis()
        {}
    
        /// <summary>
        /// This string is also the second argument of the DriverModelObject attribute on this
        /// class, so changing it changes the name the type is registered under.
        /// </summary>
        public const string TypeName = "StepperAxisDescription";

        /// <summary>
        /// Metadata information of the module.
        /// </summary>
        private static DriverModelObjectAttribute Metadata => 
            typeof(StepperAxis).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;

        /// <summary>
        /// Each setting is looked up under its own property name through nameof, so renaming a
        /// property also renames the key it reads. A null result means TryGetValue found no value
        /// of the requested type under that key.
        /// </summary>
        public bool? IsHomed => TryGetValue(nameof(IsHomed), out bool value) ? (bool?) value : null;
        public double? HomeSpd => TryGetValue(nameof(HomeSpd), out double value) ? (double?) value : null;
        public double? HomePosition => TryGetValue(nameof(HomePosition), out double value) ? (double?) value : null;
        public bool? HomeDirectionPositive => TryGetValue(nameof(HomeDirectionPositive), out bool value) ? (bool?) value : null;
        public double? ConversionFactor => TryGetValue(nameof(ConversionFactor), out double value) ? (double?) value : null;
        public double? ActualPosition => TryGetValue(nameof(ActualPosition), out double value) ? (double?) value : null;
        public double? PositionMin => TryGetValue(nameof(PositionMin), out double value) ? (double?) value : null;
        public double? PositionMax => TryGetValue(nameof(PositionMax), out double value) ? (double?) value : null;
        public double? ModuloPositionMin => TryGetValue(nameof(ModuloPositionMin), out double value) ? (double?) value : null;
        public double? ModuloPositionMax => TryGetValue(nameof(ModuloPositionMax), out double value) ? (double?) value : null;
        public double? VelocityMax => TryGetValue(nameof(VelocityMax), out double value) ? (double?) value : null;
        public double? AccelerationMax => TryGetValue(nameof(AccelerationMax), out double value) ? (double?) value : null;
        public double? DecelerationMax => TryGetValue(nameof(DecelerationMax), out double value) ? (double?) value : null;
        /// <summary>
        /// Quantity settings come back as the stored object or null. No unit conversion or default
        /// is applied here.
        /// </summary>
        public Quantity FullStepSpeed => TryGetValue(nameof(FullStepSpeed), out Quantity value) ? value : null;
        public Quantity AccelerationCurrent => TryGetValue(nameof(AccelerationCurrent), out Quantity value) ? value : null;
        public Quantity DecelerationCurrent => TryGetValue(nameof(DecelerationCurrent), out Quantity value) ? value : null;
        public int? MotorNumberOfPolePairs => TryGetValue(nameof(MotorNumberOfPolePairs), out int value) ? (int?) value : null;
        public bool? MotorInvertDirection => TryGetValue(nameof(MotorInvertDirection), out bool value) ? (bool?) value : null;
        public Quantity MotorMoveCurrent => TryGetValue(nameof(MotorMoveCurrent), out Quantity value) ? value : null;
        public Quantity MotorStandstillCurrent => TryGetValue(nameof(MotorStandstillCurrent), out Quantity value) ? value : null;
        public Quantity PhaseResistanceRm => TryGetValue(nameof(PhaseResistanceRm), out Quantity value) ? value : null;
        public Quantity PhaseInductanceLm => TryGetValue(nameof(PhaseInductanceLm), out Quantity value) ? value : null;
        public Quantity ElectricalConstantKe => TryGetValue(nameof(ElectricalConstantKe), out Quantity value) ? value : null;
        public double? KThermal => TryGetValue(nameof(KThermal), out double value) ? (double?) value : null;
        public Quantity OverCurrentThreshold => TryGetValue(nameof(OverCurrentThreshold), out Quantity value) ? value : null;
        public Quantity StallThreshold => TryGetValue(nameof(StallThreshold), out Quantity value) ? value : null;
        public Quantity MechanicalSettlingTime => TryGetValue(nameof(MechanicalSettlingTime), out Quantity value) ? value : null;
    }
                
    
    /// <summary>
    /// Type definition of a BarcodeReader pallet module.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module, TypeName)]
    public class BarcodeReader : DynamicModule, ITeachTarget
    {
        // This constructor should not be called from user code.
        internal BarcodeReader()
        {}
    
        public const string TypeName = "BarcodeReaderDescription";

        /// <summary>
        /// Metadata information of the module.
        /// </summary>
        private static DriverModelObjectAttribute Metadata => 
            typeof(BarcodeReader).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;

        /// <summary>
        /// Get the property <see cref="Mode"/> as ModeOptions Enum type
        /// </summary>
        public ModeOptions Mode_Enum => (ModeOptions) Enum.Parse(typeof(ModeOptions), Mode.ToString());
        /// <summary>
        /// Listing of possible values.
        /// </summary>
        public enum ModeOptions {
        Single = 0,
        Double = 1,
        }
    
        /// <summary>
        /// Only 0 and 1 have names in ModeOptions. Other stored integers are returned here
        /// unchanged and only show up as unnamed values through Mode_Enum.
        /// </summary>
        public int? Mode => TryGetValue(nameof(Mode), out int value) ? (int?) value : null;
        public int? Retries => TryGetValue(nameof(Retries), out int value) ? (int?) value : null;
        public Quantity Speed => TryGetValue(nameof(Speed), out Quantity value) ? value : null;
    }
                
    
    /// <summary>
    /// Type definition of a BarcodeScanner pallet module.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module, TypeName)]
    internal class BarcodeScanner : DynamicModule
    {
        // This constructor should not be called from user code.
        internal BarcodeScanner()
        {}
    
        public const string TypeName = "BarcodeScannerDescription";

        /// <summary>
        /// Metadata information of the module.
        /// </summary>
        private static DriverModelObjectAttribute Metadata => 
            typeof(BarcodeScanner).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;

        /// <summary>
        /// DeviceWriteMapId is a plain int key, with no enum view.
        /// </summary>
        public int? DeviceWriteMapId => TryGetValue(nameof(DeviceWriteMapId), out int value) ? (int?) value : null;
        /// <summary>
        /// Get the property <see cref="DeviceError"/> as DeviceErrorOptions Enum type
        /// </summary>
        public DeviceErrorOptions DeviceError_Enum => (DeviceErrorOptions) Enum.Parse(typeof(DeviceErrorOptions), DeviceError.ToString());
        /// <summary>
        /// Listing of possible values.
        /// </summary>
        public enum DeviceErrorOptions {
        None = 0,
        PllNotLocked = 1,
        ComputingTime = 2,
        I2tLimitMotorOrDrive = 3,
        CurrentLimitMotorOrDrive = 4,
        BridgeVoltageOutOfRange = 5,
        BridgeOverCurrentLimit = 6,
        /// <summary>
        /// BridgeOverCurrentLimit and OverCurrentOrMidVoltageError both equal 6, so either name
        /// matches a device value of 6 in a comparison. ToString() on that value may print either
        /// name, so switch on the number rather than the name text.
        /// </summary>
        OverCurrentOrMidVoltageError = 6,
        TemperatureLimit = 7,
        VoltageOutOfRange = 8,
        ExternalError = 9,
        NoValidTamaCodeAvailable = 10,
        InvalidPersistentParameters = 11,
        TamaOutOfMemory = 12,
        TamaDivisionByZero = 13,
        TamaNullReference = 14,
        TamaIndexOutOfRange = 15,
        TamaCorruptedState = 16,
        MonitorIsNotRunning = 17,
        InvalidEepromData = 18,
        EepromWriteOperationFailed = 19,
        SafeTorqueOffActiveWarning = 20,
        SafeTorqueOffInconsistent = 21,
        SafeTorqueOffStartupTestFailure = 22,
        SafeTorqueOffPulseTestFailure = 23,
        SafeTorqueOffTemperatureLimit = 24,
        PhaseShort = 25,
        MidVoltageOutOfRange = 26,
        PowerLinesNotOk = 27,
        /// <summary>
        /// 128 sits apart from the 0–27 block above it. Codes between 28 and 127 still parse, to
        /// unnamed enum values.
        /// </summary>
        ScannerCommError = 128,
        }
        public int? DeviceError => TryGetValue(nameof(DeviceError), out int value) ? (int?) value : null;
        /// <summary>
        /// Get the property <see cref="DeviceState"/> as DeviceStateOptions Enum type
        /// </summary>
        public DeviceStateOptions DeviceState_Enum => (DeviceStateOptions) Enum.Parse(typeof(DeviceStateOptions), DeviceState.ToString());
        /// <summary>
        /// Listing of possible values.
        /// </summary>
        public enum DeviceStateOptions {
        /// <summary>
        /// StartUp is the only negative code, and Enum.Parse accepts the "-1" that int.ToString()
        /// yields for it. Keep DeviceState an int so the sign survives the lookup.
        /// </summary>
        StartUp = -1,
        NotReadyToSwitchOn = 0,
        ReadyToSwitchOn = 1,
        Operational = 2,
        FaultReactionActive = 3,
        FaultPending = 4,
        }
        public int? DeviceState => TryGetValue(nameof(DeviceState), out int value) ? (int?) value : null;
        public bool? BeepAfterDecode => TryGetValue(nameof(BeepAfterDecode), out bool value) ? (bool?) value : null;
        public bool? BidirectionalRedundancy => TryGetValue(nameof(BidirectionalRedundancy), out bool value) ? (bool?) value : null;
        public bool? IsWideAngle => TryGetValue(nameof(IsWideAngle), out bool value) ? (bool?) value : null;
    }
    
    /// <summary>
    /// Type definition of a GC pallet module.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module, TypeName)]
    public class GasChromatograph : DynamicModule
    {
        // This constructor should not be called from user code.
        internal GasChromatograph()
        {}
    
        /// <summary>
        /// The registered name is "GCDescription", not the class name, so lookups by class name
        /// will not find this type.
        /// </summary>
        public const string TypeName = "GCDescription";

        /// <summary>
        /// Metadata information of the module.
        /// </summary>
        private static DriverModelObjectAttribute Metadata => 
            typeof(GasChromatograph).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;

        /// <summary>
        /// Each signal link is an IModuleReference to another module and is null when not
        /// configured.
        /// </summary>
        public IModuleReference Ready => TryGetValue(nameof(Ready), out IModuleReference value) ? value : null;
        public IModuleReference AuxReady => TryGetValue(nameof(AuxReady), out IModuleReference value) ? value : null;
        public IModuleReference Injected => TryGetValue(nameof(Injected), out IModuleReference value) ? value : null;
        public IModuleReference CryoTrap => TryGetValue(nameof(CryoTrap), out IModuleReference value) ? value : null;
        public IModuleReference Prepare => TryGetValue(nameof(Prepare), out IModuleReference value) ? value : null;
        /// <summary>
        /// GasChromatograph and LC both read FakeInjectionDelay under the same key name, but each
        /// reads from its own instance.
        /// </summary>
        public Quantity FakeInjectionDelay => TryGetValue(nameof(FakeInjectionDelay), out Quantity value) ? value : null;
    }
    
    /// <summary>
    /// Type definition of a LC pallet module.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module, TypeName)]
    public class LC : DynamicModule
    {
        // This constructor should not be called from user code.
        internal LC()
        {}
    
        /// <summary>
        /// This name must stay equal to the string passed to the attribute above, and it is the
        /// class's only tie to the driver's description type.
        /// </summary>
        public const string TypeName = "LCDescription";

        /// <summary>
        /// Metadata information of the module.
        /// </summary>
        private static DriverModelObjectAttribute Metadata => 
            typeof(LC).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;

        public IModuleReference Ready => TryGetValue(nameof(Ready), out IModuleReference value) ? value : null;
        public IModuleReference AuxReady => TryGetValue(nameof(AuxReady), out IModuleReference value) ? value : null;
        /// <summary>
        /// The injection signals are numbered 1 to 4, and each number is a separate key. Adding a
        /// fifth needs a new property.
        /// </summary>
        public IModuleReference Injected1 => TryGetValue(nameof(Injected1), out IModuleReference value) ? value : null;
        public IModuleReference Injected2 => TryGetValue(nameof(Injected2), out IModuleReference value) ? value : null;
        public IModuleReference Injected3 => TryGetValue(nameof(Injected3), out IModuleReference value) ? value : null;
        public IModuleReference Injected4 => TryGetValue(nameof(Injected4), out IModuleReference value) ? value : null;
        public IModuleReference FakeInjectionSignal => TryGetValue(nameof(FakeInjectionSignal), out IModuleReference value) ? value : null;
        public Quantity FakeInjectionDelay => TryGetValue(nameof(FakeInjectionDelay), out Quantity value) ? value : null;
    }
    
    /// <summary>
    /// Type definition of a Obstacle pallet module.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module, TypeName)]
    // This class should not be instantiated from user code
    internal class Obstacle : DynamicModule, ITeachTarget
    {
        // This constructor should not be called from user code.
        internal Obstacle()
        {}
    
        public const string TypeName = "ObstacleDescription";

        /// <summary>
        /// Metadata information of the module.
        /// </summary>
        private static DriverModelObjectAttribute Metadata => 
            typeof(Obstacle).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;

        /// <summary>
        /// The Obstacle extensions are read alone. Unlike PreTaughtObstacle, this class exposes no
        /// center or origin.
        /// </summary>
        public Quantity ExtensionX => TryGetValue(nameof(ExtensionX), out Quantity value) ? value : null;
        public Quantity ExtensionY => TryGetValue(nameof(ExtensionY), out Quantity value) ? value : null;
        public Quantity ExtensionZ => TryGetValue(nameof(ExtensionZ), out Quantity value) ? value : null;
    }
    
    /// <summary>
    /// Type definition of a PreTaughtObstacle pallet module.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module, TypeName)]
    // This class should not be instantiated from user code
    internal class PreTaughtObstacle : DynamicModule
    {
        // This constructor should not be called from user code.
        internal PreTaughtObstacle()
        {}
    
        public const string TypeName = "PreTaughtObstacleDescription";

        /// <summary>
        /// Metadata information of the module.
        /// </summary>
        private static DriverModelObjectAttribute Metadata => 
            typeof(PreTaughtObstacle).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;

        /// <summary>
        /// Center is given for X and Y but origin for Z, so each box is placed by its XY center and
        /// its Z origin.
        /// </summary>
        public Quantity CenterX => TryGetValue(nameof(CenterX), out Quantity value) ? value : null;
        public Quantity CenterY => TryGetValue(nameof(CenterY), out Quantity value) ? value : null;
        public Quantity OriginZ => TryGetValue(nameof(OriginZ), out Quantity value) ? value : null;
        public Quantity ExtensionX => TryGetValue(nameof(ExtensionX), out Quantity value) ? value : null;
        public Quantity ExtensionY => TryGetValue(nameof(ExtensionY), out Quantity value) ? value : null;
        public Quantity ExtensionZ => TryGetValue(nameof(ExtensionZ), out Quantity value) ? value : null;
        public Quantity SafetyMargin => TryGetValue(nameof(SafetyMargin), out Quantity value) ? value : null;
    }
    
    /// <summary>
    /// Type definition of a Position pallet module.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module, TypeName)]
    public class Position : DynamicModule, ITeachTarget
    {
        // This constructor should not be called from user code.
        internal Position()
        {}
    
        /// <summary>
        /// Position declares no settings of its own and only carries the type name and the
        /// ITeachTarget marker.
        /// </summary>
        public const string TypeName = "PositionDescription";

        /// <summary>
        /// Metadata information of the module.
        /// </summary>
        private static DriverModelObjectAttribute Metadata => 
            typeof(Position).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;

    }
    
    /// <summary>
    /// Type definition of a CollisionAvoidanceSystem pallet module.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module, TypeName)]
    // This class should not be instantiated from user code
    internal class CollisionAvoidanceSystem : DynamicModule
    {
        // This constructor should not be called from user code.
        internal CollisionAvoidanceSystem()
        {}
    
        public const string TypeName = "CollisionAvoidanceSystemDescription";

        /// <summary>
        /// Metadata information of the module.
        /// </summary>
        private static DriverModelObjectAttribute Metadata => 
            typeof(CollisionAvoidanceSystem).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
            
        /// <summary>
        /// Timeout is a Quantity, so it carries its own unit rather than an implied number of
        /// milliseconds.
        /// </summary>
        public Quantity Timeout => TryGetValue(nameof(Timeout), out Quantity value) ? value : null;
        public bool? UseSharedSpace => TryGetValue(nameof(UseSharedSpace), out bool value) ? (bool?) value : null;
        /// <summary>
        /// LeftBoundary and RightBoundary are read independently, and nothing here checks that left
        /// is below right.
        /// </summary>
        public Quantity LeftBoundary => TryGetValue(nameof(LeftBoundary), out Quantity value) ? value : null;
        public Quantity RightBoundary => TryGetValue(nameof(RightBoundary), out Quantity value) ? value : null;
        public bool? StrictBoundaries => TryGetValue(nameof(StrictBoundaries), out bool value) ? (bool?) value : null;
    }
}
