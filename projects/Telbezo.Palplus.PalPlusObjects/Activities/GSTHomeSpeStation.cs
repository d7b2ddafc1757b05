/*
 * Typed view of a GSTHomeSpeStation activity whose only parameter is a machine object reference
 * stored under the key "Target".
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities {
    [ModelObject(ModelObjectType.Activity, "GSTHomeSpeStation")]
    public class GSTHomeSpeStation : ActivityData {
        internal GSTHomeSpeStation(ActivityData dataObject)
            : base(dataObject) {
        }
        public GSTHomeSpeStation() { }
        /// <summary>
        /// Reads the Name from the ModelObject attribute on each call, so it fails if the attribute
        /// is removed from the class.
        /// </summary>
        public static string TypeName { get { return Metadata.Name; } }

        private static ModelObjectAttribute Metadata {
            get { return typeof(GSTHomeSpeStation).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }

        public ParameterAccessor<MachineObjectReference> Target { get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); } }
    }
}
