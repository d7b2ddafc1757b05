/*
 * Presents an agitator machine object through typed parameter accessors covering device status,
 * temperature settings and calibration, and motion factors. It also exposes a block of six
 * positions that each have a config string, a vial-type reference and a reserved flag. Every
 * getter builds a new accessor from this instance and a literal key, and no getter reads, checks
 * or combines another parameter. Unlike the adapter classes, it implements only IAgitator. It is
 * constructed internally from a MachineObjectData, and CreateUpdateObject recasts the base update
 * object to this class.
 */
namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.ParameterFramework;
    using Telbezo.Palplus.PalPlusApi;
    using MachineObjectsResources = Telbezo.Palplus.PalPlusObjects.Resources.MachineObjectsResources;
    using GlobalMethodsMachineObjectsResources = Telbezo.Palplus.PalPlusObjects.Resources.GlobalMethodsMachineObjectsResources;
    using Telbezo.Palplus.Base.Mathematics;


    /// <summary>
    /// TypeName is const because the attribute argument must be a compile-time constant; the
    /// attribute tags the class as a MachineObject.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, Agitator.TypeName)]
    public class Agitator : MachineObjectData, IAgitator
    {
        public const string TypeName = "AgitatorDescription";

        /// <summary>
        /// Only this assembly can wrap a MachineObjectData as an Agitator; the object is forwarded
        /// unchanged to the base constructor.
        /// </summary>
        internal Agitator(MachineObjectData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Hides the base method, so the Agitator-typed result is returned only for calls made
        /// through an Agitator reference; a MachineObjectData reference runs the base version
        /// instead.
        /// </summary>
        public new Agitator CreateUpdateObject()
        {
            return base.CreateUpdateObject().ToModelObject<Agitator>();
        }

        /// <summary>
        /// Every read repeats a reflection lookup for this class's own ModelObjectAttribute,
        /// without inheritance, and indexes element 0.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get { return (typeof(Agitator).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute); }
        }

        /// <summary>
        /// DeviceWriteMapId, DeviceError and DeviceState are plain int keys; this class attaches no
        /// meaning to their values and defines no enumeration for them.
        /// </summary>
        public ParameterAccessor<int> DeviceWriteMapId
        {
            get { return new ParameterAccessor<int>(this, "DeviceWriteMapId"); }
        }

        public ParameterAccessor<int> DeviceError
        {
            get { return new ParameterAccessor<int>(this, "DeviceError"); }
        }

        public ParameterAccessor<int> DeviceState
        {
            get { return new ParameterAccessor<int>(this, "DeviceState"); }
        }

        public ParameterAccessor<double> DynRedFactor
        {
            get { return new ParameterAccessor<double>(this, "DynRedFactor"); }
        }

        public ParameterAccessor<bool> IsHomed
        {
            get { return new ParameterAccessor<bool>(this, "IsHomed"); }
        }

        public ParameterAccessor<double> ActualPosition
        {
            get { return new ParameterAccessor<double>(this, "ActualPosition"); }
        }

        /// <summary>
        /// MaxTemperature, MinTemperature, StandbyTemperature and TemperatureSetpoint are
        /// independent keys; this class does not check that the setpoint or the standby value falls
        /// between the min and max, so any such range rule lives with the code that writes them.
        /// </summary>
        public ParameterAccessor<double> MaxTemperature
        {
            get { return new ParameterAccessor<double>(this, "MaxTemperature"); }
        }

        public ParameterAccessor<double> MinTemperature
        {
            get { return new ParameterAccessor<double>(this, "MinTemperature"); }
        }

        public ParameterAccessor<double> StandbyTemperature
        {
            get { return new ParameterAccessor<double>(this, "StandbyTemperature"); }
        }

        public ParameterAccessor<double> TemperatureSetpoint
        {
            get { return new ParameterAccessor<double>(this, "TemperatureSetpoint"); }
        }

        public ParameterAccessor<double> ActualTemperature
        {
            get { return new ParameterAccessor<double>(this, "ActualTemperature"); }
        }

        public ParameterAccessor<int> MaxIndex
        {
            get { return new ParameterAccessor<int>(this, "MaxIndex"); }
        }

        /// <summary>
        /// The two calibration temperatures and TemperatureSensorOffset and TemperatureSensorGain
        /// are exposed separately; the class applies no offset or gain itself and derives nothing
        /// from them.
        /// </summary>
        public ParameterAccessor<double> CalibrationTemperature1
        {
            get { return new ParameterAccessor<double>(this, "CalibrationTemperature1"); }
        }

        public ParameterAccessor<double> CalibrationTemperature2
        {
            get { return new ParameterAccessor<double>(this, "CalibrationTemperature2"); }
        }

        public ParameterAccessor<double> TemperatureSensorOffset
        {
            get { return new ParameterAccessor<double>(this, "TemperatureSensorOffset"); }
        }

        public ParameterAccessor<double> TemperatureSensorGain
        {
            get { return new ParameterAccessor<double>(this, "TemperatureSensorGain"); }
        }

        public ParameterAccessor<bool> StandbyTempControl
        {
            get { return new ParameterAccessor<bool>(this, "StandbyTempControl"); }
        }

        /// <summary>
        /// GearTransmissionRatio, HomeSpd and the three conversion factors are separate doubles; no
        /// unit conversion is performed in this class, so callers must combine them themselves.
        /// </summary>
        public ParameterAccessor<double> GearTransmissionRatio
        {
            get { return new ParameterAccessor<double>(this, "GearTransmissionRatio"); }
        }

        public ParameterAccessor<double> HomeSpd
        {
            get { return new ParameterAccessor<double>(this, "HomeSpd"); }
        }

        public ParameterAccessor<double> LengthConversionFactor
        {
            get { return new ParameterAccessor<double>(this, "LengthConversionFactor"); }
        }

        public ParameterAccessor<double> VelocityConversionFactor
        {
            get { return new ParameterAccessor<double>(this, "VelocityConversionFactor"); }
        }

        public ParameterAccessor<double> AccelerationConversionFactor
        {
            get { return new ParameterAccessor<double>(this, "AccelerationConversionFactor"); }
        }

        /// <summary>
        /// PositionCount and MaxIndex are separate int keys; neither limits or drives the fixed set
        /// of Pos1 to Pos6 accessors below.
        /// </summary>
        public ParameterAccessor<int> PositionCount
        {
            get { return new ParameterAccessor<int>(this, "PositionCount"); }
        }

        public ParameterAccessor<int> BeltState
        {
            get { return new ParameterAccessor<int>(this, "BeltState"); }
        }

        public ParameterAccessor<double> ActualBeltSlip
        {
            get { return new ParameterAccessor<double>(this, "ActualBeltSlip"); }
        }

        /// <summary>
        /// CoverPlateType and CoverPlateOpenStrategy are raw int codes with no enumeration in this
        /// class.
        /// </summary>
        public ParameterAccessor<int> CoverPlateType
        {
            get { return new ParameterAccessor<int>(this, "CoverPlateType"); }
        }

        public ParameterAccessor<int> CoverPlateOpenStrategy
        {
            get { return new ParameterAccessor<int>(this, "CoverPlateOpenStrategy"); }
        }

        /// <summary>
        /// Each position has the same triple of accessors, keyed by the position number inside the
        /// literal: position 3, for example, uses Pos3Config, Pos3VialType and Pos3Reserved. Adding
        /// a position means adding another triple by hand with matching key strings.
        /// </summary>
        public ParameterAccessor<string> Pos1Config
        {
            get { return new ParameterAccessor<string>(this, "Pos1Config"); }
        }

        public ParameterAccessor<MachineObjectReference> Pos1VialType
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "Pos1VialType"); }
        }

        public ParameterAccessor<bool> Pos1Reserved
        {
            get { return new ParameterAccessor<bool>(this, "Pos1Reserved"); }
        }

        public ParameterAccessor<string> Pos2Config
        {
            get { return new ParameterAccessor<string>(this, "Pos2Config"); }
        }

        public ParameterAccessor<MachineObjectReference> Pos2VialType
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "Pos2VialType"); }
        }

        public ParameterAccessor<bool> Pos2Reserved
        {
            get { return new ParameterAccessor<bool>(this, "Pos2Reserved"); }
        }

        public ParameterAccessor<string> Pos3Config
        {
            get { return new ParameterAccessor<string>(this, "Pos3Config"); }
        }

        public ParameterAccessor<MachineObjectReference> Pos3VialType
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "Pos3VialType"); }
        }

        public ParameterAccessor<bool> Pos3Reserved
        {
            get { return new ParameterAccessor<bool>(this, "Pos3Reserved"); }
        }

        public ParameterAccessor<string> Pos4Config
        {
            get { return new ParameterAccessor<string>(this, "Pos4Config"); }
        }

        public ParameterAccessor<MachineObjectReference> Pos4VialType
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "Pos4VialType"); }
        }

        public ParameterAccessor<bool> Pos4Reserved
        {
            get { return new ParameterAccessor<bool>(this, "Pos4Reserved"); }
        }

        public ParameterAccessor<string> Pos5Config
        {
            get { return new ParameterAccessor<string>(this, "Pos5Config"); }
        }

        public ParameterAccessor<MachineObjectReference> Pos5VialType
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "Pos5VialType"); }
        }

        public ParameterAccessor<bool> Pos5Reserved
        {
            get { return new ParameterAccessor<bool>(this, "Pos5Reserved"); }
        }

        public ParameterAccessor<string> Pos6Config
        {
            get { return new ParameterAccessor<string>(this, "Pos6Config"); }
        }

        public ParameterAccessor<MachineObjectReference> Pos6VialType
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "Pos6VialType"); }
        }

        /// <summary>
        /// Pos6Reserved closes the sixth and last position triple; no indexed lookup exists, so
        /// code that walks the positions must name each property explicitly.
        /// </summary>
        public ParameterAccessor<bool> Pos6Reserved
        {
            get { return new ParameterAccessor<bool>(this, "Pos6Reserved"); }
        }

    }
}
