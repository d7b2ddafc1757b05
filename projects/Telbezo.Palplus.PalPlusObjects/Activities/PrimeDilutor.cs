/*
 * Typed view of a PrimeDilutor activity: two machine object references for the dilutor and the
 * waste position, an integer solvent port, and double volume and flow rate.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities {
    [ModelObject(ModelObjectType.Activity, "PrimeDilutor")]
    public class PrimeDilutor : ActivityData {
        /// <summary>
        /// Builds the view over existing ActivityData through the base constructor; internal, so
        /// only this assembly can call it.
        /// </summary>
        internal PrimeDilutor(ActivityData dataObject)
            : base(dataObject) {
        }
        public PrimeDilutor() { }
        public static string TypeName { get { return Metadata.Name; } }

        private static ModelObjectAttribute Metadata {
            get { return typeof(PrimeDilutor).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }

        public ParameterAccessor<MachineObjectReference> Dilutor { get { return new ParameterAccessor<MachineObjectReference>(this, "Dilutor"); } }
        public ParameterAccessor<MachineObjectReference> WastePosition { get { return new ParameterAccessor<MachineObjectReference>(this, "WastePosition"); } }
        /// <summary>
        /// SolventPort is a plain int; this class does not limit it to valid port numbers.
        /// </summary>
        public ParameterAccessor<int> SolventPort { get { return new ParameterAccessor<int>(this, "SolventPort"); } }
        public ParameterAccessor<double> Volume { get { return new ParameterAccessor<double>(this, "Volume"); } }
        /// <summary>
        /// Volume and FlowRate are separate doubles with no check here that either is positive.
        /// </summary>
        public ParameterAccessor<double> FlowRate { get { return new ParameterAccessor<double>(this, "FlowRate"); } }
    }
}
