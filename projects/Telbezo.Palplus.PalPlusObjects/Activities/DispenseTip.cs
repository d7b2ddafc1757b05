/*
 * Activity view registered as "DispenseTip" holding three double settings and one bool flag. Each
 * is reached by its key string through a ParameterAccessor bound to this object.
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.PalPlusApi;

    [ModelObject(ModelObjectType.Activity, "DispenseTip")]
    public class DispenseTip : ActivityData
    {
        /// <summary>
        /// Lets code in this assembly reinterpret an existing ActivityData as this type by passing
        /// it to the base constructor.
        /// </summary>
        internal DispenseTip(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public DispenseTip()
        {
        }

        public static string TypeName
        {
            get { return DispenseTip.Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            // Looks up the ModelObject attribute without inheritance and takes the first match.
            get { return typeof(DispenseTip).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }

        public ParameterAccessor<double> Volume
        {
            get { return new ParameterAccessor<double>(this, "Volume"); }
        }

        public ParameterAccessor<double> FlowRate
        {
            get { return new ParameterAccessor<double>(this, "FlowRate"); }
        }

        public ParameterAccessor<double> DispenseDelay
        {
            get { return new ParameterAccessor<double>(this, "DispenseDelay"); }
        }

        public ParameterAccessor<bool> TrackLiquidLevel
        {
            // The only bool parameter here; the other three keys carry doubles.
            get { return new ParameterAccessor<bool>(this, "TrackLiquidLevel"); }
        }
    }
}
