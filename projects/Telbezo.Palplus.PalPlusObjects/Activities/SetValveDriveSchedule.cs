/*
 * Typed view of a SetValveDriveSchedule activity. It holds two parallel groups of target
 * reference, position and velocity, numbered 1 and 2, plus two signal references and one WaitTime.
 * Each property returns a fresh accessor bound to its key string on this object.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities {
    [ModelObject(ModelObjectType.Activity, "SetValveDriveSchedule")]
    public class SetValveDriveSchedule : ActivityData {
        /// <summary>
        /// Wraps existing ActivityData; internal, so only this assembly can build the view from raw
        /// data.
        /// </summary>
        internal SetValveDriveSchedule(ActivityData dataObject)
            : base(dataObject) {
        }
        public SetValveDriveSchedule() { }
        public static string TypeName { get { return Metadata.Name; } }

        private static ModelObjectAttribute Metadata {
            // Reflection on every access; only the attribute declared directly on this class is
            // considered.
            get { return typeof(SetValveDriveSchedule).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }

        /// <summary>
        /// The trailing digit is part of the key, so Target1 and Target2 are distinct parameters.
        /// Changing the digit in a key string moves the value to the other group.
        /// </summary>
        public ParameterAccessor<MachineObjectReference> Target1 { get { return new ParameterAccessor<MachineObjectReference>(this, "Target1"); } }
        public ParameterAccessor<double> Position1 { get { return new ParameterAccessor<double>(this, "Position1"); } }
        public ParameterAccessor<double> Velocity1 { get { return new ParameterAccessor<double>(this, "Velocity1"); } }
        public ParameterAccessor<MachineObjectReference> Target2 { get { return new ParameterAccessor<MachineObjectReference>(this, "Target2"); } }
        public ParameterAccessor<double> Position2 { get { return new ParameterAccessor<double>(this, "Position2"); } }
        public ParameterAccessor<double> Velocity2 { get { return new ParameterAccessor<double>(this, "Velocity2"); } }
        /// <summary>
        /// Signal1 and Signal2 are machine object references, not numeric values.
        /// </summary>
        public ParameterAccessor<MachineObjectReference> Signal1 { get { return new ParameterAccessor<MachineObjectReference>(this, "Signal1"); } }
        public ParameterAccessor<MachineObjectReference> Signal2 { get { return new ParameterAccessor<MachineObjectReference>(this, "Signal2"); } }
        /// <summary>
        /// WaitTime is one double for the whole schedule rather than one per group.
        /// </summary>
        public ParameterAccessor<double> WaitTime { get { return new ParameterAccessor<double>(this, "WaitTime"); } }
    }
}
