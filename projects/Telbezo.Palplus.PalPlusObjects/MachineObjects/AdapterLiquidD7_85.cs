/*
 * Presents a liquid-adapter machine object as typed parameter accessors, each built on demand from
 * this instance and a literal key. Compared with the dilutor adapter it adds Volume, ScaleLength
 * and a SyringeType reference, has no Dilutor reference, and types PointStyle as string.
 * Construction is internal and wraps an existing MachineObjectData. CreateUpdateObject returns the
 * base update object recast to this class.
 */
namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.ParameterFramework;
    using Telbezo.Palplus.PalPlusApi;
    using MachineObjectsResources = Telbezo.Palplus.PalPlusObjects.Resources.MachineObjectsResources;
    using GlobalMethodsMachineObjectsResources = Telbezo.Palplus.PalPlusObjects.Resources.GlobalMethodsMachineObjectsResources;

    /// <summary>
    /// The const TypeName feeds the attribute, which requires a compile-time constant; the
    /// attribute places the class under ModelObjectType.MachineObject.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, AdapterLiquidD7_85.TypeName)]
    public class AdapterLiquidD7_85 : MachineObjectData, ICopyable, ICreatable, IToolLiquid, IToolFluid, ITool, IClipHolder, IHasToolTipType, IComposite
    {
        public const string TypeName = "AdapterLiquidD7_85Description";

        /// <summary>
        /// Only this assembly can create the wrapper; the passed data object is handed unchanged to
        /// MachineObjectData.
        /// </summary>
        internal AdapterLiquidD7_85(MachineObjectData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Hides the base method through new, so the typed result is returned only when the call is
        /// made on a reference of this class; calls through the base type run the base method.
        /// </summary>
        public new AdapterLiquidD7_85 CreateUpdateObject()
        {
            return base.CreateUpdateObject().ToModelObject<AdapterLiquidD7_85>();
        }

        /// <summary>
        /// Each read looks up the ModelObjectAttribute declared on this class, without inherited
        /// attributes, and takes the first entry.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get { return (typeof(AdapterLiquidD7_85).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute); }
        }

        public ParameterAccessor<string> Location
        {
            get { return new ParameterAccessor<string>(this, "Location"); }
        }

        public ParameterAccessor<string> DisplayLocation
        {
            get { return new ParameterAccessor<string>(this, "DisplayLocation"); }
        }

        public ParameterAccessor<double> Length
        {
            get { return new ParameterAccessor<double>(this, "Length"); }
        }

        public ParameterAccessor<double> MountingPlateThickness
        {
            get { return new ParameterAccessor<double>(this, "MountingPlateThickness"); }
        }

        public ParameterAccessor<double> Volume
        {
            get { return new ParameterAccessor<double>(this, "Volume"); }
        }

        public ParameterAccessor<string> Gauge
        {
            get { return new ParameterAccessor<string>(this, "Gauge"); }
        }

        public ParameterAccessor<double> NeedleLength
        {
            get { return new ParameterAccessor<double>(this, "NeedleLength"); }
        }

        public ParameterAccessor<double> ScaleLength
        {
            get { return new ParameterAccessor<double>(this, "ScaleLength"); }
        }

        public ParameterAccessor<string> PointStyle
        {
            get { return new ParameterAccessor<string>(this, "PointStyle"); }
        }

        public ParameterAccessor<int> NeedleGuideType
        {
            get { return new ParameterAccessor<int>(this, "NeedleGuideType"); }
        }

        public ParameterAccessor<MachineObjectReference> SyringeType
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "SyringeType"); }
        }

        public ParameterAccessor<double> InstrumentLength
        {
            get { return new ParameterAccessor<double>(this, "InstrumentLength"); }
        }
    }
}
