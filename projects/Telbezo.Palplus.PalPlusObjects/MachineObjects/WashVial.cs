
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Class describing the properties of a wash vial type.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class WashVial : MachineObjectData, ICopyable, ICreatable, IEditChildrenProhibited, IWashSource, IObstacle, IPenetratable, IMoveTarget, ITeachTarget, ITeachable
    {
        /// <summary>
        /// The type name of WashVial
        /// </summary>
        public const string TypeName = "WashVialDescription";

        /// <summary>
        /// Internal constructor. It wraps existing machine object data rather than creating new
        /// data.
        /// </summary>
        internal WashVial(MachineObjectData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Creates a new object updater for this object.
        /// </summary>
        /// <returns>
        /// The object updater containing a clone of this object.
        /// </returns>
        public new WashVial CreateUpdateObject()
        {
            // Returns the clone as a WashVial. Because of 'new', calls made through a base-typed
            // reference get the untyped base result.
            return base.CreateUpdateObject().ToModelObject<WashVial>();
        }

        /// <summary>
        /// Metadata is read from the ModelObject attribute declared on WashVial.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Only attributes declared directly on WashVial are searched. Index 0 requires the
                // ModelObject attribute to stay on the class, otherwise this throws.
                return (typeof(WashVial).GetCustomAttributes(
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
        /// <remarks>Reference: WashVialTypeDescription</remarks>
        public ParameterAccessor<MachineObjectReference> VialType { get { return new ParameterAccessor<MachineObjectReference>(this, "VialType"); } }

        //Virtual Parameter: Volumen der Flüssigkeit, die in einem Vial drin ist
        /// <summary>
        /// The actual liquid volume [l]
        /// </summary>
        /// <remarks>Unit: l</remarks>
        public ParameterAccessor<double> ActualLiquidVolume { get { return new ParameterAccessor<double>(this, "ActualLiquidVolume"); } }
    }
}
