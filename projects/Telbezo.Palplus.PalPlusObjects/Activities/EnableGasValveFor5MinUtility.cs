/*
 * Activity view registered as "EnableGasValveFor5MinUtility" that exposes a single machine-object
 * reference through a keyed accessor.
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.PalPlusApi;

    [ModelObject(ModelObjectType.Activity, "EnableGasValveFor5MinUtility")]
    public class EnableGasValveFor5MinUtility : ActivityData
    {
        internal EnableGasValveFor5MinUtility(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public EnableGasValveFor5MinUtility()
        {
        }

        public static string TypeName
        {
            get { return EnableGasValveFor5MinUtility.Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            // Reads the ModelObject attribute declared directly on this class. If that attribute
            // is removed, indexing the empty result throws IndexOutOfRangeException.
            get { return typeof(EnableGasValveFor5MinUtility).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }

        public ParameterAccessor<MachineObjectReference> MachineObject
        {
            // Lowercase key, the same string used by the other utility activities that take a
            // machine object.
            get { return new ParameterAccessor<MachineObjectReference>(this, "machineObject"); }
        }
    }
}
