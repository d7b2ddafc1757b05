using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Class describing the properties of a LC vial type.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class LiquidContainer : MachineObjectData, IEditChildrenProhibited, IVial, IPenetratable, IMoveTarget, IObstacle, ITeachTarget, ITeachable
    {
        /// <summary>
        /// The type name of LiquidContainer
        /// </summary>
        public const string TypeName = "LiquidContainerDescription";

        /// <summary>
        /// Internal constructor. It wraps existing machine object data, so only code in this
        /// assembly creates LiquidContainer instances.
        /// </summary>
        internal LiquidContainer(MachineObjectData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Creates a new object updater for this object.
        /// </summary>
        /// <returns>
        /// The object updater containing a clone of this object.
        /// </returns>
        public new LiquidContainer CreateUpdateObject()
        {
            // The clone is wrapped as a LiquidContainer. Since the method uses 'new', a base-typed
            // caller receives the untyped base updater instead.
            return base.CreateUpdateObject().ToModelObject<LiquidContainer>();
        }

        /// <summary>
        /// Reads the ModelObject attribute declared on LiquidContainer. The lookup is repeated on
        /// each access.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                // The 'false' argument excludes inherited attributes. Index 0 depends on the
                // attribute staying on this class and throws without it.
                return (typeof(LiquidContainer).GetCustomAttributes(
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

        //Virtual Parameter: Volumen der Flüssigkeit, die in einem Vial drin ist
        /// <summary>
        /// The actual liquid volume [l]
        /// </summary>
        /// <remarks>Unit: l</remarks>
        public ParameterAccessor<double> ActualLiquidVolume { get { return new ParameterAccessor<double>(this, "ActualLiquidVolume"); } }

    }
}
