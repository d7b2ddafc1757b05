/*
 * Typed view of an EnableParkstation activity with no parameters of its own. It only supplies the
 * type name from its ModelObject attribute and the two constructors.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities {
    [ModelObject(ModelObjectType.Activity, "EnableParkstation")]
    public class EnableParkstation : ActivityData {
        internal EnableParkstation(ActivityData dataObject)
            : base(dataObject) {
        }
        public EnableParkstation() { }
        public static string TypeName { get { return Metadata.Name; } }

        private static ModelObjectAttribute Metadata {
            get { return typeof(EnableParkstation).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }
    }
}
