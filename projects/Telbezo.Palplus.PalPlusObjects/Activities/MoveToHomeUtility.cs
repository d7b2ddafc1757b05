/*
 * Declares the activity registered as "MoveToHomeUtility", with one MachineObjectReference
 * parameter.
 */
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "MoveToHomeUtility")]
    public class MoveToHomeUtility : ActivityData
    {
        internal MoveToHomeUtility(ActivityData dataObject)
            : base(dataObject)
        {}

        public MoveToHomeUtility()
        {}

        public static string TypeName
        {
            get
            {
                return Metadata.Name;
            }
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Reads the attribute declared on this class on every call, and [0] throws if
                // there is none.
                return typeof(MoveToHomeUtility).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> MachineObject
        {
            get
            {
                // Its key, "machineObject", differs in case from the property name; each read
                // returns a new accessor over this object.
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "machineObject");
            }
        }
    }
}
