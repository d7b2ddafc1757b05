using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Class describing the properties of an injector type object.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class OcInjector : MachineObjectData, ITeachTarget, ITeachable, IInjector, IPenetratable, IMoveTarget, IObstacle, IAxis, IPalBusObject, IComposite
    {
        /// <summary>
        /// The type name of OcInjector
        /// </summary>
        public const string TypeName = "OcInjectorDescription";

        /// <summary>
        /// Internal constructor. It wraps existing machine object data, so only this assembly
        /// creates OcInjector instances.
        /// </summary>
        internal OcInjector(MachineObjectData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Creates a new object updater for this object.
        /// </summary>
        /// <returns>
        /// The object updater containing a clone of this object.
        /// </returns>
        public new OcInjector CreateUpdateObject()
        {
            // Returns the clone typed as OcInjector. A call through a base-typed reference gets
            // the untyped base updater instead, since the method uses 'new'.
            return base.CreateUpdateObject().ToModelObject<OcInjector>();
        }

        /// <summary>
        /// Reads the ModelObject attribute declared on OcInjector by reflection, with no caching
        /// between accesses.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Inherited attributes are not searched. Index 0 requires the ModelObject
                // attribute to remain on OcInjector, otherwise this throws. If the first entry
                // were of another type, 'as' would return null.
                return (typeof(OcInjector).GetCustomAttributes(
                        typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute);
            }
        }

        /// <summary>
        /// Writemap id of the put message
        /// </summary>
        public ParameterAccessor<int> DeviceWriteMapId { get { return new ParameterAccessor<int>(this, "DeviceWriteMapId"); } }
        /// <summary>
        /// Device error
        /// </summary>
        public ParameterAccessor<int> DeviceError { get { return new ParameterAccessor<int>(this, "DeviceError"); } }
        /// <summary>
        /// Device state
        /// </summary>
        public ParameterAccessor<int> DeviceState { get { return new ParameterAccessor<int>(this, "DeviceState"); } }
        /// <summary>
        /// Dynamic reduction factor [-100..100] 
        /// </summary>
        public ParameterAccessor<double> DynRedFactor { get { return new ParameterAccessor<double>(this, "DynRedFactor"); } }
        /// <summary>
        /// Homing state TRUE: homed FALSE: not homed
        /// </summary>
        public ParameterAccessor<bool> IsHomed { get { return new ParameterAccessor<bool>(this, "IsHomed"); } }
        /// <summary>
        /// Actual position
        /// </summary>
        public ParameterAccessor<double> ActualPosition { get { return new ParameterAccessor<double>(this, "ActualPosition"); } }
        /// <summary>
        /// Homing direction
        /// </summary>
        public ParameterAccessor<bool> HomingDirection { get { return new ParameterAccessor<bool>(this, "HomingDirection"); } }
        /// <summary>
        /// Homing position
        /// </summary>
        public ParameterAccessor<bool> HomingPosition { get { return new ParameterAccessor<bool>(this, "HomingPosition"); } }
        /// <summary>
        /// Opened
        /// </summary>
        public ParameterAccessor<bool> Opened { get { return new ParameterAccessor<bool>(this, "Opened"); } }
        /// <summary>
        /// Gear transmission ratio described as fraction numerator/denominator coded into a double.
        /// </summary>
        public ParameterAccessor<double> GearTransmissionRatio { get { return new ParameterAccessor<double>(this, "GearTransmissionRatio"); } }
        /// <summary>
        /// Position length conversion factor to bit
        /// </summary>
        public ParameterAccessor<double> LengthConversionFactor { get { return new ParameterAccessor<double>(this, "LengthConversionFactor"); } }
        /// <summary>
        /// Velocity conversion factor to bit/secondFactor to convert LengthConversionFactor to another unit
        /// </summary>
        public ParameterAccessor<double> VelocityConversionFactor { get { return new ParameterAccessor<double>(this, "VelocityConversionFactor"); } }
        /// <summary>
        /// Acceleration conversion factor to bit/secondFactor to convert LengthConversionFactor to another unit
        /// </summary>
        public ParameterAccessor<double> AccelerationConversionFactor { get { return new ParameterAccessor<double>(this, "AccelerationConversionFactor"); } }
        /// <summary>
        /// Homing speed in steps/second
        /// </summary>
        public ParameterAccessor<double> HomeSpd { get { return new ParameterAccessor<double>(this, "HomeSpd"); } }
        /// <summary>
        /// Opening speed
        /// </summary>
        public ParameterAccessor<double> OpenSpeed { get { return new ParameterAccessor<double>(this, "OpenSpeed"); } }
        /// <summary>
        /// Closing speed
        /// </summary>
        public ParameterAccessor<double> CloseSpeed { get { return new ParameterAccessor<double>(this, "CloseSpeed"); } }
        /// <summary>
        /// Penetration speed
        /// </summary>
        public ParameterAccessor<double> PenetrationSpeed { get { return new ParameterAccessor<double>(this, "PenetrationSpeed"); } }
        /// <summary>
        /// Depenetration speed
        /// </summary>
        public ParameterAccessor<double> DepenetrationSpeed { get { return new ParameterAccessor<double>(this, "DepenetrationSpeed"); } }
        /// <summary>
        /// Default needle penetration depth [m-mikro]
        /// </summary>
        /// <remarks>Unit: micro-m</remarks>
        public ParameterAccessor<double> DefNdlPenetrDepth { get { return new ParameterAccessor<double>(this, "DefNdlPenetrDepth"); } }
        /// <summary>
        /// Maximum needle penetration depth [m-mikro]
        /// </summary>
        /// <remarks>Unit: micro-m</remarks>
        public ParameterAccessor<double> MaxNdlPenetrDepth { get { return new ParameterAccessor<double>(this, "MaxNdlPenetrDepth"); } }
        /// <summary>
        /// Inner diameter of injector (can be negative if magnet is mounted to the outer diameter of the injector)
        /// </summary>
        /// <remarks>Unit: mm</remarks>
        public ParameterAccessor<double> MagnetOffset { get { return new ParameterAccessor<double>(this, "MagnetOffset"); } }
        /// <summary>
        /// Z tolerance [m-mikro]
        /// </summary>
        /// <remarks>Unit: micro-m</remarks>
        public ParameterAccessor<double> ZTolerance { get { return new ParameterAccessor<double>(this, "ZTolerance"); } }
        /// <summary>
        /// Position tolerance [m-mikro]
        /// </summary>
        /// <remarks>Unit: micro-m</remarks>
        public ParameterAccessor<double> PositionTolerance { get { return new ParameterAccessor<double>(this, "PositionTolerance"); } }
        /// <summary>
        /// Maximum index of volume
        /// </summary>
        public ParameterAccessor<int> MaxIndex { get { return new ParameterAccessor<int>(this, "MaxIndex"); } }
    }
}
