/*
 * Activity view registered as "GenericGripperGrip" that exposes a double grip force and an integer
 * grip direction through keyed accessors bound to this instance.
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.PalPlusApi;

    [ModelObject(ModelObjectType.Activity, "GenericGripperGrip")]
    public class GenericGripperGrip : ActivityData
    {
        /// <summary>
        /// Wraps an existing ActivityData by passing it to the base constructor; only callers
        /// inside this assembly can use it.
        /// </summary>
        internal GenericGripperGrip(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public GenericGripperGrip()
        {
        }

        public static string TypeName
        {
            get { return GenericGripperGrip.Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get { return typeof(GenericGripperGrip).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }

        public ParameterAccessor<double> GripForce
        {
            get { return new ParameterAccessor<double>(this, "GripForce"); }
        }

        public ParameterAccessor<int> GripDirection
        {
            // Plain int, with no range check in this class.
            get { return new ParameterAccessor<int>(this, "GripDirection"); }
        }
    }
}
