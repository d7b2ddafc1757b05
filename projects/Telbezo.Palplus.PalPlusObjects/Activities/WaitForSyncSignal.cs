/*
 * Declares the activity registered as "WaitForSyncSignal", with one MachineObjectReference
 * parameter named Signal.
 */
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "WaitForSyncSignal")]
    public class WaitForSyncSignal : ActivityData
    {
        /// <summary>
        /// This internal constructor wraps an existing ActivityData by handing it to the base
        /// constructor.
        /// </summary>
        internal WaitForSyncSignal(ActivityData dataObject)
            : base(dataObject)
        {}

        public WaitForSyncSignal()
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
                // Reflects over this class on every read, and [0] throws if the attribute is
                // absent.
                return typeof(WaitForSyncSignal).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> Signal
        {
            get
            {
                // Uses the key "Signal", the same string as GetSignalState and SetScheduledSignal,
                // but bound to this instance.
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "Signal");
            }
        }
    }
}
