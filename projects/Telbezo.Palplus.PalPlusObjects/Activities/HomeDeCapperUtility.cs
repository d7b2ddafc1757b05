/*
 * Activity view registered as "HomeDeCapperUtility" that exposes a single machine-object reference
 * through a keyed accessor bound to this instance.
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.PalPlusApi;

    [ModelObject(ModelObjectType.Activity, "HomeDeCapperUtility")]
    public class HomeDeCapperUtility : ActivityData
    {
        /// <summary>
        /// Reinterprets an existing ActivityData as this activity; the public constructor below
        /// starts a new one instead.
        /// </summary>
        internal HomeDeCapperUtility(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public HomeDeCapperUtility()
        {
        }

        public static string TypeName
        {
            get { return HomeDeCapperUtility.Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get { return typeof(HomeDeCapperUtility).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }

        public ParameterAccessor<MachineObjectReference> MachineObject
        {
            // The key must stay "machineObject" in lowercase, since only this string selects the
            // parameter.
            get { return new ParameterAccessor<MachineObjectReference>(this, "machineObject"); }
        }
    }
}
