/*
 * Exposes a liquid adapter's stored parameters through typed accessors built per read from this
 * instance and a literal key. Its members and interfaces are the same set the other liquid
 * adapters here declare, with Volume, ScaleLength, PointStyle as string and a SyringeType
 * reference. Construction stays inside the assembly by wrapping a MachineObjectData, and
 * CreateUpdateObject converts the base update object back to this type.
 */
namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.ParameterFramework;
    using Telbezo.Palplus.PalPlusApi;
    using MachineObjectsResources = Telbezo.Palplus.PalPlusObjects.Resources.MachineObjectsResources;
    using GlobalMethodsMachineObjectsResources = Telbezo.Palplus.PalPlusObjects.Resources.GlobalMethodsMachineObjectsResources;

    /// <summary>
    /// TypeName is const because it is used as an attribute argument; the attribute marks the class
    /// as a MachineObject under that name.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, AdapterLiquidD9_52.TypeName)]
    public class AdapterLiquidD9_52 : MachineObjectData, ICopyable, ICreatable, IToolLiquid, IToolFluid, ITool, IClipHolder, IHasToolTipType, IComposite
    {
        public const string TypeName = "AdapterLiquidD9_52Description";

        /// <summary>
        /// Internal wrapping constructor; the given MachineObjectData is passed on to the base
        /// class without change.
        /// </summary>
        internal AdapterLiquidD9_52(MachineObjectData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Hides the base method with new, so callers get this typed result only through a
        /// reference of this class; through the base type they get the base method's result.
        /// </summary>
        public new AdapterLiquidD9_52 CreateUpdateObject()
        {
            return base.CreateUpdateObject().ToModelObject<AdapterLiquidD9_52>();
        }

        /// <summary>
        /// Looks up ModelObjectAttribute on this class alone, with inherit false, and returns
        /// element 0, which the attribute on the class provides.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get { return (typeof(AdapterLiquidD9_52).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute); }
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
