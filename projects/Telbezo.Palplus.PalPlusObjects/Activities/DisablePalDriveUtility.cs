/*
 * Declares the activity registered as "DisablePalDriveUtility", whose single
 * MachineObjectReference parameter is reached through a ParameterAccessor.
 */
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "DisablePalDriveUtility")]
    public class DisablePalDriveUtility : ActivityData
    {
        internal DisablePalDriveUtility(ActivityData dataObject)
            : base(dataObject)
        {}

        public DisablePalDriveUtility()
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
                // Reflection is repeated on each call, and [0] throws if the attribute is removed
                // from the class.
                return typeof(DisablePalDriveUtility).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> MachineObject
        {
            get
            {
                // The key is "machineObject" with a lowercase first letter, unlike the property
                // name, so keep it as written if the property is renamed.
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "machineObject");
            }
        }
    }
}
