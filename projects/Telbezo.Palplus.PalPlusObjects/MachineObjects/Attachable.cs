/*
 * Presents an attachable machine object through typed accessors for height, additional height,
 * strip distance, diameter and MaxIndex. Each accessor is rebuilt on every read from this instance
 * and a literal key. The class is wrapped internally from MachineObjectData, and
 * CreateUpdateObject returns the base update object as an Attachable.
 */
namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.ParameterFramework;
    using Telbezo.Palplus.PalPlusApi;
    using PalPlusObjectsBaseResources = Telbezo.Palplus.PalPlusObjects.Properties.PalPlusObjectsBaseResources;
    using GlobalMethodsResources = Telbezo.Palplus.PalPlusObjects.Properties.GlobalMethodsResources;

    [ModelObject(ModelObjectType.MachineObject, Attachable.TypeName)]
    public class Attachable : MachineObjectData, ICopyable, ICreatable, IAttachable, IMoveTarget
    {
        public const string TypeName = "AttachableDescription";

        internal Attachable(MachineObjectData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// New rather than override, so the Attachable-typed result is returned only when the
        /// caller's reference is typed as Attachable.
        /// </summary>
        public new Attachable CreateUpdateObject()
        {
            return base.CreateUpdateObject().ToModelObject<Attachable>();
        }
        /// <summary>
        /// Reflects over this class alone, ignoring inherited attributes, for ModelObjectAttribute
        /// and returns element 0, which the attribute above the class supplies.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get { return (typeof(Attachable).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute); }
        }

        public ParameterAccessor<double> Height
        {
            get { return new ParameterAccessor<double>(this, "Height"); }
        }

        /// <summary>
        /// MaxUpperAdditionalHeight is its own key, independent of Height; the class does not add
        /// the two or compare them.
        /// </summary>
        public ParameterAccessor<double> MaxUpperAdditionalHeight
        {
            get { return new ParameterAccessor<double>(this, "MaxUpperAdditionalHeight"); }
        }

        public ParameterAccessor<double> StripDistance
        {
            get { return new ParameterAccessor<double>(this, "StripDistance"); }
        }

        public ParameterAccessor<double> Diameter
        {
            get { return new ParameterAccessor<double>(this, "Diameter"); }
        }

        public ParameterAccessor<int> MaxIndex
        {
            get { return new ParameterAccessor<int>(this, "MaxIndex"); }
        }
    }
}
