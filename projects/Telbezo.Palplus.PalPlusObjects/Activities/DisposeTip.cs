/*
 * Activity view registered as "DisposeTip" whose single parameter, a double strip force, is
 * reached through a keyed accessor on this instance.
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.PalPlusApi;

    [ModelObject(ModelObjectType.Activity, "DisposeTip")]
    public class DisposeTip : ActivityData
    {
        internal DisposeTip(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public DisposeTip()
        {
        }

        public static string TypeName
        {
            get { return DisposeTip.Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get { return typeof(DisposeTip).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }

        public ParameterAccessor<double> StripForce
        {
            // ReturnTip reads a parameter under the same "StripForce" key, but each accessor is
            // bound to its own activity object.
            get { return new ParameterAccessor<double>(this, "StripForce"); }
        }
    }
}
