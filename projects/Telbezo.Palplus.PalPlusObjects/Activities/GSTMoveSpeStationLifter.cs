/*
 * Activity view registered as "GSTMoveSpeStationLifter" that takes a target machine-object
 * reference and an integer direction. Each is exposed through an accessor created on every read.
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.PalPlusApi;

    [ModelObject(ModelObjectType.Activity, "GSTMoveSpeStationLifter")]
    public class GSTMoveSpeStationLifter : ActivityData
    {
        internal GSTMoveSpeStationLifter(ActivityData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Creates a new activity rather than wrapping an existing ActivityData.
        /// </summary>
        public GSTMoveSpeStationLifter()
        {
        }

        public static string TypeName
        {
            get { return GSTMoveSpeStationLifter.Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get { return typeof(GSTMoveSpeStationLifter).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }

        public ParameterAccessor<MachineObjectReference> Target
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); }
        }

        public ParameterAccessor<int> Direction
        {
            // Direction is a plain int, so this class neither limits its range nor names its
            // values.
            get { return new ParameterAccessor<int>(this, "Direction"); }
        }
    }
}
