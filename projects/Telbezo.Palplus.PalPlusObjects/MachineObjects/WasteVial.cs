using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Class describing the properties of a Waste vial type.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class WasteVial : MachineObjectData, ICopyable, ICreatable, IEditChildrenProhibited, IWaste, IPenetratable, IMoveTarget, IWasteTarget, IObstacle, ITeachTarget, ITeachable
    {
        /// <summary>
        /// The type name of WasteVial
        /// </summary>
        public const string TypeName = "WasteVialDescription";

        /// <summary>
        /// Internal constructor. It wraps existing machine object data, so WasteVial instances are
        /// made only from inside this assembly.
        /// </summary>
        internal WasteVial(MachineObjectData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Creates a new object updater for this object.
        /// </summary>
        /// <returns>
        /// The object updater containing a clone of this object.
        /// </returns>
        public new WasteVial CreateUpdateObject()
        {
            // Returns the clone typed as WasteVial. 'new' hides the base version rather than
            // overriding it.
            return base.CreateUpdateObject().ToModelObject<WasteVial>();
        }

        /// <summary>
        /// Looks up the ModelObject attribute of WasteVial by reflection on each access.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Inherited attributes are not searched. Index 0 throws if the attribute is
                // removed from the class.
                return (typeof(WasteVial).GetCustomAttributes(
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
        /// <remarks>Reference: WasteVialTypeDescription</remarks>
        public ParameterAccessor<MachineObjectReference> VialType { get { return new ParameterAccessor<MachineObjectReference>(this, "VialType"); } }
    }
}
