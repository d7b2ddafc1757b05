/*
 * Presents a dilutor-adapter machine object as a set of typed parameter accessors. Each property
 * getter builds a new ParameterAccessor from this instance and a literal key string, so the class
 * keeps no state of its own beyond what MachineObjectData carries. Renaming a property leaves its
 * key unchanged. Instances are made only inside this assembly, by wrapping an existing
 * MachineObjectData. CreateUpdateObject converts the base update object back to this type.
 */
namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.ParameterFramework;
    using Telbezo.Palplus.PalPlusApi;
    using MachineObjectsResources = Telbezo.Palplus.PalPlusObjects.Resources.MachineObjectsResources;
    using GlobalMethodsMachineObjectsResources = Telbezo.Palplus.PalPlusObjects.Resources.GlobalMethodsMachineObjectsResources;

    /// <summary>
    /// TypeName has to stay a const because attribute arguments must be compile-time constants;
    /// changing its text changes the name this class is tagged with.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, AdapterDilutor_93.TypeName)]
    public class AdapterDilutor_93 : MachineObjectData, ICopyable, ICreatable, IToolWithoutPlunger, IToolDilutor, IToolNeedle, ITool, IHasToolTipType, IClipHolder, IToolPlungerStrategy, IComposite
    {
        public const string TypeName = "AdapterDilutor_93Description";

        /// <summary>
        /// Because it is internal, only code in this assembly can wrap a MachineObjectData in this
        /// type; the wrapped object goes straight to the base constructor.
        /// </summary>
        internal AdapterDilutor_93(MachineObjectData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Declared with new rather than override, so a caller holding a MachineObjectData
        /// reference runs the base method and gets the untyped result; only a reference typed as
        /// this class reaches this version.
        /// </summary>
        public new AdapterDilutor_93 CreateUpdateObject()
        {
            return base.CreateUpdateObject().ToModelObject<AdapterDilutor_93>();
        }

        /// <summary>
        /// Reads this class's own ModelObjectAttribute by reflection, with inherit set to false;
        /// the [0] index relies on the attribute declared above the class, and every read repeats
        /// the reflection lookup.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get { return (typeof(AdapterDilutor_93).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute); }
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

        public ParameterAccessor<string> Gauge
        {
            get { return new ParameterAccessor<string>(this, "Gauge"); }
        }

        public ParameterAccessor<double> NeedleLength
        {
            get { return new ParameterAccessor<double>(this, "NeedleLength"); }
        }

        /// <summary>
        /// PointStyle is typed int here, while the liquid adapters in this namespace expose it as
        /// string, so shared code must pick the type argument that matches each tool class.
        /// </summary>
        public ParameterAccessor<int> PointStyle
        {
            get { return new ParameterAccessor<int>(this, "PointStyle"); }
        }

        public ParameterAccessor<int> NeedleGuideType
        {
            get { return new ParameterAccessor<int>(this, "NeedleGuideType"); }
        }

        public ParameterAccessor<double> TransferTubeVolume
        {
            get { return new ParameterAccessor<double>(this, "TransferTubeVolume"); }
        }

        public ParameterAccessor<MachineObjectReference> Dilutor
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "Dilutor"); }
        }

        public ParameterAccessor<double> XAxisLowerBoundary
        {
            get { return new ParameterAccessor<double>(this, "XAxisLowerBoundary"); }
        }

        public ParameterAccessor<double> XAxisUpperBoundary
        {
            get { return new ParameterAccessor<double>(this, "XAxisUpperBoundary"); }
        }

        public ParameterAccessor<bool> SupportsPlungerCalibration
        {
            get { return new ParameterAccessor<bool>(this, "SupportsPlungerCalibration"); }
        }

        public ParameterAccessor<MachineObjectReference> NeedleType
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "NeedleType"); }
        }

        public ParameterAccessor<double> InstrumentLength
        {
            get { return new ParameterAccessor<double>(this, "InstrumentLength"); }
        }
    }
}
