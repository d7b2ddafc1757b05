/*
 * Activity view registered as "OperateDeCapperBracket" that pairs a target machine-object
 * reference with an integer operation code. Both are reached by key through accessors bound to
 * this instance.
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.PalPlusApi;

    [ModelObject(ModelObjectType.Activity, "OperateDeCapperBracket")]
    public class OperateDeCapperBracket : ActivityData
    {
        internal OperateDeCapperBracket(ActivityData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Starts a new activity instead of wrapping an existing ActivityData.
        /// </summary>
        public OperateDeCapperBracket()
        {
        }

        public static string TypeName
        {
            get { return OperateDeCapperBracket.Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get { return typeof(OperateDeCapperBracket).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }

        public ParameterAccessor<MachineObjectReference> Target
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); }
        }

        public ParameterAccessor<int> Operation
        {
            // Operation is a bare int; which values are valid is not decided in this class.
            get { return new ParameterAccessor<int>(this, "Operation"); }
        }
    }
}
