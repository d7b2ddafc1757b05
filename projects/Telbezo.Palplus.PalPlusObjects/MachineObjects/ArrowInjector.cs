using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Class describing the properties of an injector type object.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class ArrowInjector : MachineObjectData, ICopyable, ICreatable, ITeachTarget, ITeachable, IInjector, IPenetratable, IMoveTarget, IConditioningStation, IMinPenetrationDepthTarget
    {
        /// <summary>
        /// The type name of ArrowInjector
        /// </summary>
        public const string TypeName = "ArrowInjectorDescription";

        /// <summary>
        /// Internal constructor. It wraps existing machine object data, so only this assembly
        /// creates ArrowInjector instances.
        /// </summary>
        internal ArrowInjector(MachineObjectData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Creates a new object updater for this object.
        /// </summary>
        /// <returns>
        /// The object updater containing a clone of this object.
        /// </returns>
        public new ArrowInjector CreateUpdateObject()
        {
            // Returns the clone typed as ArrowInjector. The base method is hidden with 'new', so
            // base-typed calls bypass this conversion.
            return base.CreateUpdateObject().ToModelObject<ArrowInjector>();
        }

        /// <summary>
        /// Metadata comes from the ModelObject attribute on ArrowInjector, read again on each
        /// access.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                // The lookup reads ArrowInjector's own attribute and not the one on Injector,
                // because inherited attributes are excluded. Index 0 throws if the attribute is
                // removed.
                return (typeof(ArrowInjector).GetCustomAttributes(
                        typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute);
            }
        }

        /// <summary>
        /// Penetration speed
        /// </summary>
        public ParameterAccessor<double> PenetrationSpeed { get { return new ParameterAccessor<double>(this, "PenetrationSpeed"); } }
        /// <summary>
        /// Depenetration speed
        /// </summary>
        public ParameterAccessor<double> DepenetrationSpeed { get { return new ParameterAccessor<double>(this, "DepenetrationSpeed"); } }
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
        /// Minimum needle penetration depth [m-mikro]
        /// </summary>
        /// <remarks>Unit: micro-m</remarks>
        public ParameterAccessor<double> MinNdlPenetrDepth { get { return new ParameterAccessor<double>(this, "MinNdlPenetrDepth"); } }
        /// <summary>
        /// Maximum index of volume
        /// </summary>
        public ParameterAccessor<int> MaxIndex { get { return new ParameterAccessor<int>(this, "MaxIndex"); } }
    }
}
