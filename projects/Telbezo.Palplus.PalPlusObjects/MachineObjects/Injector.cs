using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Class describing the properties of an injector type object.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class Injector : MachineObjectData, ICopyable, ICreatable, ITeachTarget, ITeachable, IInjector, IPenetratable, IMoveTarget, IConditioningStation, IMinPenetrationDepthTarget
    {
        /// <summary>
        /// The type name of Injector
        /// </summary>
        public const string TypeName = "InjectorDescription";

        /// <summary>
        /// Internal constructor. It wraps existing machine object data, so only this assembly
        /// creates Injector instances.
        /// </summary>
        internal Injector(MachineObjectData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Creates a new object updater for this object.
        /// </summary>
        /// <returns>
        /// The object updater containing a clone of this object.
        /// </returns>
        public new Injector CreateUpdateObject()
        {
            // Returns the clone typed as Injector. A base-typed caller gets the untyped base
            // updater instead, because the method uses 'new'.
            return base.CreateUpdateObject().ToModelObject<Injector>();
        }

        /// <summary>
        /// Looks up the ModelObject attribute on Injector by reflection on each access.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Only attributes declared on Injector are searched. Index 0 throws if the
                // attribute is missing.
                return (typeof(Injector).GetCustomAttributes(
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
