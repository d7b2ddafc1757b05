/*
 * Activity view registered as "LeaveDeCapper" whose only parameter is a target machine-object
 * reference under the capitalised key "Target".
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.PalPlusApi;

    [ModelObject(ModelObjectType.Activity, "LeaveDeCapper")]
    public class LeaveDeCapper : ActivityData
    {
        internal LeaveDeCapper(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public LeaveDeCapper()
        {
        }

        public static string TypeName
        {
            // Each read repeats the reflection lookup in Metadata.
            get { return LeaveDeCapper.Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get { return typeof(LeaveDeCapper).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }

        public ParameterAccessor<MachineObjectReference> Target
        {
            // The key is "Target", not the lowercase "machineObject" used by the utility
            // activities.
            get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); }
        }
    }
}
