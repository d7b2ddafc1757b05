/*
 * Typed view of a RunCentrifugeTest activity with a target reference and two integer parameters,
 * Test and Iterations.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities {
    [ModelObject(ModelObjectType.Activity, "RunCentrifugeTest")]
    public class RunCentrifugeTest : ActivityData {
        /// <summary>
        /// Wraps existing ActivityData; internal, so outside code creates instances with the
        /// parameterless constructor.
        /// </summary>
        internal RunCentrifugeTest(ActivityData dataObject)
            : base(dataObject) {
        }
        public RunCentrifugeTest() { }
        public static string TypeName { get { return Metadata.Name; } }

        private static ModelObjectAttribute Metadata {
            get { return typeof(RunCentrifugeTest).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }

        public ParameterAccessor<MachineObjectReference> Target { get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); } }
        /// <summary>
        /// Test and Iterations are plain ints, and zero or negative values pass through this class
        /// unchecked.
        /// </summary>
        public ParameterAccessor<int> Test { get { return new ParameterAccessor<int>(this, "Test"); } }
        public ParameterAccessor<int> Iterations { get { return new ParameterAccessor<int>(this, "Iterations"); } }
    }
}
