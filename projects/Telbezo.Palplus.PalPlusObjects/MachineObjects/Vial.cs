using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Class describing the properties of a vial type.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class Vial : MachineObjectData, IEditChildrenProhibited, IVolatileVial, IVolatileObject, IAttachable, IMoveTarget, IVial, IPenetratable, IRackItem, IVolatileCapFactory, ICapContainer, ITeachTarget, ITeachable
    {
        /// <summary>
        /// The type name of Vial
        /// </summary>
        public const string TypeName = "VialDescription";

        /// <summary>
        /// Internal, so code outside this assembly cannot create a Vial directly. It shares the
        /// wrapped MachineObjectData through the base constructor.
        /// </summary>
        internal Vial(MachineObjectData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Creates a new object updater for this object.
        /// </summary>
        /// <returns>
        /// The object updater containing a clone of this object.
        /// </returns>
        public new Vial CreateUpdateObject()
        {
            // The clone is wrapped as a Vial. 'new' hides the base method, so this typed result is
            // returned only when the call goes through a Vial-typed reference.
            return base.CreateUpdateObject().ToModelObject<Vial>();
        }

        /// <summary>
        /// Reflection lookup of this class's own ModelObject attribute, repeated on each access.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Inherited attributes are not searched. Index 0 throws if the ModelObject
                // attribute is removed from Vial, and 'as' yields null only if the first entry
                // were some other type.
                return (typeof(Vial).GetCustomAttributes(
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
        /// <summary>
        /// Allow needle transport of this vial
        /// </summary>
        public ParameterAccessor<bool> AllowNeedleTransport { get { return new ParameterAccessor<bool>(this, "AllowNeedleTransport"); } }
        /// <summary>
        /// TRUE: Vial is disposed in waste container after usage
        /// </summary>
        public ParameterAccessor<bool> DisposeInWasteContainer { get { return new ParameterAccessor<bool>(this, "DisposeInWasteContainer"); } }

        //Virtual Parameter: Volumen der Flüssigkeit, die in einem Vial drin ist
        /// <summary>
        /// The actual liquid volume [l]
        /// </summary>
        /// <remarks>Unit: l</remarks>
        public ParameterAccessor<double> ActualLiquidVolume { get { return new ParameterAccessor<double>(this, "ActualLiquidVolume"); } }


    }
}
