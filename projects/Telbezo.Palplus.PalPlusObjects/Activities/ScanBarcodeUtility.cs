/*
 * Activity view registered as "ScanBarcodeUtility", carrying a machine-object reference and a
 * double duration. Each is read or written through a keyed ParameterAccessor.
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.PalPlusApi;

    [ModelObject(ModelObjectType.Activity, "ScanBarcodeUtility")]
    public class ScanBarcodeUtility : ActivityData
    {
        internal ScanBarcodeUtility(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public ScanBarcodeUtility()
        {
        }

        public static string TypeName
        {
            get { return ScanBarcodeUtility.Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get { return typeof(ScanBarcodeUtility).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }

        public ParameterAccessor<MachineObjectReference> MachineObject
        {
            // Lowercase key, the same string the other utility activities use for their machine
            // object.
            get { return new ParameterAccessor<MachineObjectReference>(this, "machineObject"); }
        }

        public ParameterAccessor<double> Duration
        {
            // Duration is a double with no unit or bound set here.
            get { return new ParameterAccessor<double>(this, "Duration"); }
        }
    }
}
