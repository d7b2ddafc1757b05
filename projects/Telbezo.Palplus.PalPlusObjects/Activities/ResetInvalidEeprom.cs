/*
 * Activity view registered as "ResetInvalidEeprom" with a single machine-object reference under
 * the lowercase "machineObject" key.
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.PalPlusApi;

    [ModelObject(ModelObjectType.Activity, "ResetInvalidEeprom")]
    public class ResetInvalidEeprom : ActivityData
    {
        /// <summary>
        /// Internal constructor that hands an existing ActivityData to the base class, letting this
        /// assembly view it as this activity.
        /// </summary>
        internal ResetInvalidEeprom(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public ResetInvalidEeprom()
        {
        }

        public static string TypeName
        {
            // Goes through Metadata, so the result equals the attribute string.
            get { return ResetInvalidEeprom.Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get { return typeof(ResetInvalidEeprom).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }

        public ParameterAccessor<MachineObjectReference> MachineObject
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "machineObject"); }
        }
    }
}
