/*
 * Activity view registered as "ParkTool" that takes a slot machine-object reference and three bool
 * flags: Safe, Shutdown and ReleaseNdlGuideAdapter. Each is exposed through a ParameterAccessor
 * created on every read.
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.PalPlusApi;

    [ModelObject(ModelObjectType.Activity, "ParkTool")]
    public class ParkTool : ActivityData
    {
        internal ParkTool(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public ParkTool()
        {
        }

        public static string TypeName
        {
            get { return ParkTool.Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get { return typeof(ParkTool).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }

        /// <summary>
        /// Slot is the only reference parameter, and its key is capitalised.
        /// </summary>
        public ParameterAccessor<MachineObjectReference> Slot
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "Slot"); }
        }

        /// <summary>
        /// Each of the three flags below has its own key and its own accessor, so they are
        /// addressed independently of one another.
        /// </summary>
        public ParameterAccessor<bool> Safe
        {
            get { return new ParameterAccessor<bool>(this, "Safe"); }
        }

        public ParameterAccessor<bool> Shutdown
        {
            get { return new ParameterAccessor<bool>(this, "Shutdown"); }
        }

        public ParameterAccessor<bool> ReleaseNdlGuideAdapter
        {
            get { return new ParameterAccessor<bool>(this, "ReleaseNdlGuideAdapter"); }
        }
    }
}
