/*
 * Declares the activity registered as "EnablePalDriveUtility", whose single MachineObjectReference
 * parameter is reached through a ParameterAccessor.
 */
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "EnablePalDriveUtility")]
    public class EnablePalDriveUtility : ActivityData
    {
        internal EnablePalDriveUtility(ActivityData dataObject)
            : base(dataObject)
        {}

        public EnablePalDriveUtility()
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
                // Looks up the attribute declared directly on this class on every read, and [0]
                // throws if there is none.
                return typeof(EnablePalDriveUtility).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> MachineObject
        {
            get
            {
                // The key "machineObject" starts in lowercase, while the property starts in
                // uppercase, so the two are kept apart when editing.
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "machineObject");
            }
        }
    }
}
