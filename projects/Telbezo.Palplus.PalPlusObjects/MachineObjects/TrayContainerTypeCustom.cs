/*
 * Typed wrapper over a MachineObjectData record of the type registered under TypeName, with two
 * flags plus a Vector and a Cuboid from Base.Mathematics as parameter values. Each getter makes a
 * new ParameterAccessor from this instance and a literal key. CreateUpdateObject re-wraps the base
 * update object as this class.
 */
namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    using Base;
    using Base.ParameterFramework;
    using Base.Mathematics;
    using PalPlusApi;

    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class TrayContainerTypeCustom : MachineObjectData, ICopyable, ICreatable, ITemplateBasedMachineObjectType, ITeachingGeometryInfo, ITemplateBasedMachineObject, IComposite
    {
        public const string TypeName = "TrayContainerTypeCustomDescription";

        internal TrayContainerTypeCustom(MachineObjectData dataObject)
            : base(dataObject)
        {
        }

        public TrayContainerTypeCustom CreateUpdateObject()
        {
            return base.CreateUpdateObject().ToModelObject<TrayContainerTypeCustom>();
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Filtering by ModelObjectAttribute with inherit false means element 0 is the
                // attribute declared on this class, and the lookup repeats on each access.
                return typeof(TrayContainerTypeCustom).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        public ParameterAccessor<bool> IsImmutable
        {
            get
            {
                return new ParameterAccessor<bool>(this, "IsImmutable");
            }
        }

        public ParameterAccessor<bool> IsEmbeddedResource
        {
            get
            {
                return new ParameterAccessor<bool>(this, "IsEmbeddedResource");
            }
        }

        public ParameterAccessor<Vector> OffsetTeachPosition1
        {
            get
            {
                return new ParameterAccessor<Vector>(this, "OffsetTeachPosition1");
            }
        }

        public ParameterAccessor<Cuboid> Obstacle
        {
            get
            {
                // The type argument Cuboid fixes the value type this accessor handles for the key.
                return new ParameterAccessor<Cuboid>(this, "Obstacle");
            }
        }
    }
}
