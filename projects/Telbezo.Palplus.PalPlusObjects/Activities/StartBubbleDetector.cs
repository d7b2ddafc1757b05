/*
 * Activity view registered as "StartBubbleDetector" whose single parameter is a target
 * machine-object reference under the capitalised key "Target".
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.PalPlusApi;

    [ModelObject(ModelObjectType.Activity, "StartBubbleDetector")]
    public class StartBubbleDetector : ActivityData
    {
        internal StartBubbleDetector(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public StartBubbleDetector()
        {
        }

        public static string TypeName
        {
            get { return StartBubbleDetector.Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            // Inherit is false, so the attribute must sit on this class, not on ActivityData; the
            // first match supplies the name.
            get { return typeof(StartBubbleDetector).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }

        public ParameterAccessor<MachineObjectReference> Target
        {
            // Returns a new accessor bound to this instance on every read.
            get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); }
        }
    }
}
