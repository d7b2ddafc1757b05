/*
 * Typed view of a GSTOperateSpeStationCartridgeHolder activity with a target machine object
 * reference and an integer Position, each reached through a name-keyed accessor.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities {
    [ModelObject(ModelObjectType.Activity, "GSTOperateSpeStationCartridgeHolder")]
    public class GSTOperateSpeStationCartridgeHolder : ActivityData {
        /// <summary>
        /// Builds the typed view over an existing ActivityData; internal, so outside code uses the
        /// parameterless constructor.
        /// </summary>
        internal GSTOperateSpeStationCartridgeHolder(ActivityData dataObject)
            : base(dataObject) {
        }
        public GSTOperateSpeStationCartridgeHolder() { }
        public static string TypeName { get { return Metadata.Name; } }

        private static ModelObjectAttribute Metadata {
            get { return typeof(GSTOperateSpeStationCartridgeHolder).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }

        public ParameterAccessor<MachineObjectReference> Target { get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); } }
        /// <summary>
        /// Position is an int here, while MoveStepperAbsolute stores Position as a double, so the
        /// same key name does not imply the same type.
        /// </summary>
        public ParameterAccessor<int> Position { get { return new ParameterAccessor<int>(this, "Position"); } }
    }
}
