/*
 * Activity view registered as "CheckVortexMixerUtility", carrying a string option, a double speed
 * and a machine-object reference. Each is exposed through an accessor created anew on every
 * property read.
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.PalPlusApi;

    [ModelObject(ModelObjectType.Activity, "CheckVortexMixerUtility")]
    public class CheckVortexMixerUtility : ActivityData
    {
        internal CheckVortexMixerUtility(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public CheckVortexMixerUtility()
        {
        }

        public static string TypeName
        {
            // Returns the name from the class attribute, so changing the attribute string changes
            // TypeName even if the class keeps its own name.
            get { return CheckVortexMixerUtility.Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get { return typeof(CheckVortexMixerUtility).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }

        public ParameterAccessor<string> Option
        {
            // Typed as string, so any text passes through this class unchecked.
            get { return new ParameterAccessor<string>(this, "Option"); }
        }

        public ParameterAccessor<double> Speed
        {
            get { return new ParameterAccessor<double>(this, "Speed"); }
        }

        public ParameterAccessor<MachineObjectReference> MachineObject
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "machineObject"); }
        }
    }
}
