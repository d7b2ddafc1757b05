/*
 * Typed view of a VortexVial activity with two machine object references (Source and VortexMixer),
 * a mixer speed, a time and a LeaveDrawerOpen flag.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities {
    [ModelObject(ModelObjectType.Activity, "VortexVial")]
    public class VortexVial : ActivityData {
        /// <summary>
        /// Wraps existing ActivityData; internal, so outside code uses the parameterless
        /// constructor.
        /// </summary>
        internal VortexVial(ActivityData dataObject)
            : base(dataObject) {
        }
        public VortexVial() { }
        public static string TypeName { get { return Metadata.Name; } }

        private static ModelObjectAttribute Metadata {
            get { return typeof(VortexVial).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }

        public ParameterAccessor<MachineObjectReference> Source { get { return new ParameterAccessor<MachineObjectReference>(this, "Source"); } }
        public ParameterAccessor<double> VortexMixerSpeed { get { return new ParameterAccessor<double>(this, "VortexMixerSpeed"); } }
        /// <summary>
        /// VortexMixer is a separate reference from Source, so the vial and the mixer are set
        /// independently.
        /// </summary>
        public ParameterAccessor<MachineObjectReference> VortexMixer { get { return new ParameterAccessor<MachineObjectReference>(this, "VortexMixer"); } }
        public ParameterAccessor<double> Time { get { return new ParameterAccessor<double>(this, "Time"); } }
        /// <summary>
        /// LeaveDrawerOpen is stored only as a bool parameter here; this class does not act on it.
        /// </summary>
        public ParameterAccessor<bool> LeaveDrawerOpen { get { return new ParameterAccessor<bool>(this, "LeaveDrawerOpen"); } }
    }
}
