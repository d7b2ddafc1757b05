/*
 * Activity view registered as "RinseWashLiner" that takes a target machine-object reference and an
 * integer cycle count. Both are reached by key through accessors on this instance.
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.PalPlusApi;

    [ModelObject(ModelObjectType.Activity, "RinseWashLiner")]
    public class RinseWashLiner : ActivityData
    {
        internal RinseWashLiner(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public RinseWashLiner()
        {
        }

        public static string TypeName
        {
            // Read through reflection in Metadata each time.
            get { return RinseWashLiner.Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get { return typeof(RinseWashLiner).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }

        public ParameterAccessor<MachineObjectReference> Target
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); }
        }

        public ParameterAccessor<int> Cycles
        {
            // Stored as int; this class does not reject zero or negative counts.
            get { return new ParameterAccessor<int>(this, "Cycles"); }
        }
    }
}
