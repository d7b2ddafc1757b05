/*
 * Typed view of a SetStirrer activity holding the stirrer reference, a double Speed, a bool State,
 * and OnTime and OffTime doubles.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities {
    [ModelObject(ModelObjectType.Activity, "SetStirrer")]
    public class SetStirrer : ActivityData {
        internal SetStirrer(ActivityData dataObject)
            : base(dataObject) {
        }
        public SetStirrer() { }
        public static string TypeName { get { return Metadata.Name; } }

        private static ModelObjectAttribute Metadata {
            // Reflection is not cached; `as` gives null if the first attribute found is not a
            // ModelObjectAttribute.
            get { return typeof(SetStirrer).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }

        public ParameterAccessor<MachineObjectReference> Stirrer { get { return new ParameterAccessor<MachineObjectReference>(this, "Stirrer"); } }
        public ParameterAccessor<double> Speed { get { return new ParameterAccessor<double>(this, "Speed"); } }
        /// <summary>
        /// State, Speed, OnTime and OffTime are stored under separate keys, and this class does not
        /// tie one to another.
        /// </summary>
        public ParameterAccessor<bool> State { get { return new ParameterAccessor<bool>(this, "State"); } }
        public ParameterAccessor<double> OnTime { get { return new ParameterAccessor<double>(this, "OnTime"); } }
        /// <summary>
        /// OnTime and OffTime are independent doubles; zero or negative values are not checked
        /// here.
        /// </summary>
        public ParameterAccessor<double> OffTime { get { return new ParameterAccessor<double>(this, "OffTime"); } }
    }
}
