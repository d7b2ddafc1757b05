/*
 * Declares the activity registered as "GetSignalState", with one MachineObjectReference parameter
 * named Signal.
 */
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "GetSignalState")]
    public class GetSignalState : ActivityData
    {
        internal GetSignalState(ActivityData dataObject)
            : base(dataObject)
        {}

        public GetSignalState()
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
                // Reflection runs on every read, and the [0] index throws if the ModelObject
                // attribute is removed.
                return typeof(GetSignalState).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> Signal
        {
            get
            {
                // Each read creates a fresh accessor bound to this object under the key "Signal".
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "Signal");
            }
        }
    }
}
