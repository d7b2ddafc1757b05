/*
 * Declares the activity registered as "MoveToEjectPositionUtility", whose single
 * MachineObjectReference parameter is read through a ParameterAccessor.
 */
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "MoveToEjectPositionUtility")]
    public class MoveToEjectPositionUtility : ActivityData
    {
        internal MoveToEjectPositionUtility(ActivityData dataObject)
            : base(dataObject)
        {}

        public MoveToEjectPositionUtility()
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
                // Reflection runs on each read, and the [0] index throws if the attribute is
                // removed.
                return typeof(MoveToEjectPositionUtility).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> MachineObject
        {
            get
            {
                // The key "machineObject" begins in lowercase, unlike the property, so a rename of
                // the property must leave the key as written.
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "machineObject");
            }
        }
    }
}
