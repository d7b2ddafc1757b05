/*
 * Activity view registered as "ReturnTip" with two double forces, drop and strip, and an
 * EmptyTipInWaste bool. Each is exposed through a keyed accessor bound to this instance.
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.PalPlusApi;

    [ModelObject(ModelObjectType.Activity, "ReturnTip")]
    public class ReturnTip : ActivityData
    {
        internal ReturnTip(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public ReturnTip()
        {
        }

        public static string TypeName
        {
            get { return ReturnTip.Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get { return typeof(ReturnTip).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }

        public ParameterAccessor<double> DropForce
        {
            get { return new ParameterAccessor<double>(this, "DropForce"); }
        }

        public ParameterAccessor<double> StripForce
        {
            // Uses the same "StripForce" key as DisposeTip; the accessor here is bound to this
            // ReturnTip object.
            get { return new ParameterAccessor<double>(this, "StripForce"); }
        }

        public ParameterAccessor<bool> EmptyTipInWaste
        {
            // The only non-double parameter of this activity.
            get { return new ParameterAccessor<bool>(this, "EmptyTipInWaste"); }
        }
    }
}
