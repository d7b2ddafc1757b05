/*
 * Activity view registered as "SetVortexMixer" that takes a double speed, a vortex mixer
 * machine-object reference and a bool state. Each is exposed through a ParameterAccessor created
 * per read.
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.PalPlusApi;

    [ModelObject(ModelObjectType.Activity, "SetVortexMixer")]
    public class SetVortexMixer : ActivityData
    {
        internal SetVortexMixer(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public SetVortexMixer()
        {
        }

        public static string TypeName
        {
            get { return SetVortexMixer.Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get { return typeof(SetVortexMixer).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }

        public ParameterAccessor<double> Speed
        {
            get { return new ParameterAccessor<double>(this, "Speed"); }
        }

        public ParameterAccessor<MachineObjectReference> VortexMixer
        {
            // CheckVortexMixerUtility addresses its mixer under "machineObject"; this class uses
            // the "VortexMixer" key instead.
            get { return new ParameterAccessor<MachineObjectReference>(this, "VortexMixer"); }
        }

        public ParameterAccessor<bool> State
        {
            // State is a bool kept under its own key, separate from Speed.
            get { return new ParameterAccessor<bool>(this, "State"); }
        }
    }
}
