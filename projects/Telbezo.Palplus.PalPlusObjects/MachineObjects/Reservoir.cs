
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Class describing the properties of a reservoir type.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class Reservoir : MachineObjectData, ICopyable, ICreatable, IEditChildrenProhibited, IVial, IPenetratable, IMoveTarget, IObstacle, ITeachTarget, ITeachable
    {
        /// <summary>
        /// The type name of Reservoir
        /// </summary>
        public const string TypeName = "ReservoirDescription";

        /// <summary>
        /// Internal constructor. It wraps existing machine object data passed through to the base.
        /// </summary>
        internal Reservoir(MachineObjectData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Creates a new object updater for this object.
        /// </summary>
        /// <returns>
        /// The object updater containing a clone of this object.
        /// </returns>
        public new Reservoir CreateUpdateObject()
        {
            // Returns the clone typed as Reservoir. The base method is hidden with 'new', not
            // overridden.
            return base.CreateUpdateObject().ToModelObject<Reservoir>();
        }

        /// <summary>
        /// Metadata comes from the ModelObject attribute on Reservoir and is looked up by
        /// reflection on each access.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Only attributes declared on Reservoir are searched. Index 0 throws if the
                // ModelObject attribute is removed.
                return (typeof(Reservoir).GetCustomAttributes(
                        typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute);
            }
        }

        /// <summary>
        /// Volume [µl]
        /// </summary>
        /// <remarks>Unit: microl</remarks>
        public ParameterAccessor<double> Volume { get { return new ParameterAccessor<double>(this, "Volume"); } }

        /// <summary>
        /// Maximum vial penetration depth [µm]
        /// </summary>
        /// <remarks>Unit: micro-m</remarks>
        public ParameterAccessor<double> MaxNdlPenetrDepth { get { return new ParameterAccessor<double>(this, "MaxNdlPenetrDepth"); } }
        /// <summary>
        /// Default Z-offset due to liquid protection (typically 80% of vial's height)
        /// </summary>
        public ParameterAccessor<double> DefNdlPenetrDepth { get { return new ParameterAccessor<double>(this, "DefNdlPenetrDepth"); } }
        /// <summary>
        /// Penetration speed
        /// </summary>
        public ParameterAccessor<double> PenetrationSpeed { get { return new ParameterAccessor<double>(this, "PenetrationSpeed"); } }
        /// <summary>
        /// depenetration speed
        /// </summary>
        public ParameterAccessor<double> DepenetrationSpeed { get { return new ParameterAccessor<double>(this, "DepenetrationSpeed"); } }
        /// <summary>
        /// Maximum aspiration/dispensation index
        /// </summary>
        public ParameterAccessor<int> MaxIndex { get { return new ParameterAccessor<int>(this, "MaxIndex"); } }
        /// <summary>
        /// Allowed tolerance in z direction [µm]
        /// </summary>
        /// <remarks>Unit: micro-m</remarks>
        public ParameterAccessor<double> ZTolerance { get { return new ParameterAccessor<double>(this, "ZTolerance"); } }
        /// <summary>
        /// Vial Diameter
        /// </summary>
        public ParameterAccessor<double> Diameter { get { return new ParameterAccessor<double>(this, "Diameter"); } }
        /// <summary>
        /// Vial Height
        /// </summary>
        public ParameterAccessor<double> Height { get { return new ParameterAccessor<double>(this, "Height"); } }
        /// <summary>
        /// Reference to the type definition of this vial
        /// </summary>
        /// <remarks>Reference: VialTypeDescription</remarks>
        public ParameterAccessor<MachineObjectReference> VialType { get { return new ParameterAccessor<MachineObjectReference>(this, "VialType"); } }
    }
}
