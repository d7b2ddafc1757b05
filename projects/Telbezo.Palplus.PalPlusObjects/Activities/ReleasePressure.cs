/*
 * Activity view registered as "ReleasePressure" with a target machine-object reference and a
 * double release time. Each is exposed through a keyed accessor on this instance.
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.PalPlusApi;

    [ModelObject(ModelObjectType.Activity, "ReleasePressure")]
    public class ReleasePressure : ActivityData
    {
        internal ReleasePressure(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public ReleasePressure()
        {
        }

        public static string TypeName
        {
            get { return ReleasePressure.Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            // Looks up only attributes declared on ReleasePressure itself and takes the first one.
            get { return typeof(ReleasePressure).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }

        public ParameterAccessor<MachineObjectReference> Target
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); }
        }

        public ParameterAccessor<double> ReleaseTime
        {
            // A double; this class sets no unit or bound for it.
            get { return new ParameterAccessor<double>(this, "ReleaseTime"); }
        }
    }
}
