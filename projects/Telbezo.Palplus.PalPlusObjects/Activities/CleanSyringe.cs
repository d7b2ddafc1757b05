/*
 * Typed view of a CleanSyringe activity. Its parameters centre on a wash source and a waste
 * target, each with its own index and penetration depth, plus separate aspirate and dispense flow
 * rates, a pull-up delay, wash and air gap volumes, and a cycle count. Every property hands back
 * an accessor keyed by a string on this object.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities {
    [ModelObject(ModelObjectType.Activity, "CleanSyringe")]
    public class CleanSyringe : ActivityData {
        /// <summary>
        /// Wraps an existing ActivityData through the base constructor; internal, so only this
        /// assembly can turn raw activity data into this type.
        /// </summary>
        internal CleanSyringe(ActivityData dataObject)
            : base(dataObject) {
        }
        /// <summary>
        /// Creates the activity with no existing data.
        /// </summary>
        public CleanSyringe() { }
        public static string TypeName { get { return Metadata.Name; } }

        private static ModelObjectAttribute Metadata {
            // The lookup is not cached. `as` yields null if the first match is not a
            // ModelObjectAttribute, and TypeName would then throw on `.Name`.
            get { return typeof(CleanSyringe).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }

        /// <summary>
        /// Accessors are created anew on each get, so two reads of one property return distinct
        /// objects bound to the same key.
        /// </summary>
        public ParameterAccessor<MachineObjectReference> WashSource { get { return new ParameterAccessor<MachineObjectReference>(this, "WashSource"); } }
        public ParameterAccessor<int> WashIndex { get { return new ParameterAccessor<int>(this, "WashIndex"); } }
        public ParameterAccessor<double> WashPenetrationDepth { get { return new ParameterAccessor<double>(this, "WashPenetrationDepth"); } }
        public ParameterAccessor<double> AspirateFlowRate { get { return new ParameterAccessor<double>(this, "AspirateFlowRate"); } }
        public ParameterAccessor<double> PullupDelay { get { return new ParameterAccessor<double>(this, "PullupDelay"); } }
        public ParameterAccessor<MachineObjectReference> WasteTarget { get { return new ParameterAccessor<MachineObjectReference>(this, "WasteTarget"); } }
        public ParameterAccessor<int> WasteIndex { get { return new ParameterAccessor<int>(this, "WasteIndex"); } }
        public ParameterAccessor<double> WastePenetrationDepth { get { return new ParameterAccessor<double>(this, "WastePenetrationDepth"); } }
        public ParameterAccessor<double> DispenseFlowRate { get { return new ParameterAccessor<double>(this, "DispenseFlowRate"); } }
        public ParameterAccessor<double> WashVolume { get { return new ParameterAccessor<double>(this, "WashVolume"); } }
        public ParameterAccessor<double> WashAirGapVolume { get { return new ParameterAccessor<double>(this, "WashAirGapVolume"); } }
        /// <summary>
        /// Cycles is a plain int; zero or negative counts pass through this class unchecked.
        /// </summary>
        public ParameterAccessor<int> Cycles { get { return new ParameterAccessor<int>(this, "Cycles"); } }
    }
}
