/*
 * Typed view over a MachineObjectData record of the type registered under TypeName, covering three
 * device ints, four drawer doubles, a drawer flag and a strip distance. Nothing is cached: each
 * getter builds a new ParameterAccessor from this instance and a literal key, and the class
 * declares no fields. CreateUpdateObject asks the base for an update object and converts it back
 * to Stack6DW, so these accessors remain available on it.
 */
namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    using Base;
    using Base.ParameterFramework;
    using PalPlusApi;

    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class Stack6DW : MachineObjectData, IStack, ITeachTarget, ITeachable, IObstacle, IPalBusObject, IComposite
    {
        public const string TypeName = "Stack6DWDescription";

        internal Stack6DW(MachineObjectData dataObject)
            : base(dataObject)
        {
        }

        public Stack6DW CreateUpdateObject()
        {
            // Without ToModelObject the caller would get the base type and lose the typed
            // accessors.
            return base.CreateUpdateObject().ToModelObject<Stack6DW>();
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Reflection runs on every access, and filtering by ModelObjectAttribute with
                // inherit false makes element 0 this class's registration attribute.
                return typeof(Stack6DW).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        public ParameterAccessor<int> DeviceWriteMapId
        {
            get
            {
                // The key string must match the stored parameter name exactly, because the
                // property name itself is never passed to the accessor.
                return new ParameterAccessor<int>(this, "DeviceWriteMapId");
            }
        }

        public ParameterAccessor<int> DeviceError
        {
            get
            {
                return new ParameterAccessor<int>(this, "DeviceError");
            }
        }

        public ParameterAccessor<int> DeviceState
        {
            get
            {
                return new ParameterAccessor<int>(this, "DeviceState");
            }
        }

        public ParameterAccessor<double> DrawerOpenSpeed
        {
            get
            {
                return new ParameterAccessor<double>(this, "DrawerOpenSpeed");
            }
        }

        public ParameterAccessor<double> DrawerOpenCurrent
        {
            get
            {
                return new ParameterAccessor<double>(this, "DrawerOpenCurrent");
            }
        }

        public ParameterAccessor<double> DrawerCloseSpeed
        {
            get
            {
                return new ParameterAccessor<double>(this, "DrawerCloseSpeed");
            }
        }

        public ParameterAccessor<double> DrawerCloseCurrent
        {
            get
            {
                return new ParameterAccessor<double>(this, "DrawerCloseCurrent");
            }
        }

        public ParameterAccessor<bool> DrawerSensors
        {
            get
            {
                return new ParameterAccessor<bool>(this, "DrawerSensors");
            }
        }

        public ParameterAccessor<double> StripDistanceX
        {
            get
            {
                return new ParameterAccessor<double>(this, "StripDistanceX");
            }
        }
    }
}
