/*
 * Typed view of an AspirateTip activity whose parameters are read and written through accessors
 * keyed by a string on this same object.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities {
    [ModelObject(ModelObjectType.Activity, "AspirateTip")]
    public class AspirateTip : ActivityData {
        internal AspirateTip(ActivityData dataObject)
            : base(dataObject) {
        }
        public AspirateTip() { }
        public static string TypeName { get { return Metadata.Name; } }

        private static ModelObjectAttribute Metadata {
            // Reflection runs on every access and reads only the attribute declared on this class,
            // so removing the attribute makes the [0] index throw.
            get { return typeof(AspirateTip).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }

        /// <summary>
        /// Each get builds a fresh accessor bound to this instance and the key "Volume". The key
        /// string, not the property name, selects the stored parameter.
        /// </summary>
        public ParameterAccessor<double> Volume { get { return new ParameterAccessor<double>(this, "Volume"); } }
        public ParameterAccessor<double> FlowRate { get { return new ParameterAccessor<double>(this, "FlowRate"); } }
        public ParameterAccessor<double> PullupDelay { get { return new ParameterAccessor<double>(this, "PullupDelay"); } }
        public ParameterAccessor<bool> TrackLiquidLevel { get { return new ParameterAccessor<bool>(this, "TrackLiquidLevel"); } }
    }
}
