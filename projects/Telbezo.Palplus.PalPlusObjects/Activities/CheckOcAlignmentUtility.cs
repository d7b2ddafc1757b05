/*
 * Activity view registered as "CheckOcAlignmentUtility" that pairs two machine-object references
 * with a double penetration depth. Each is read or written through a fresh ParameterAccessor tied
 * to this instance.
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.PalPlusApi;

    [ModelObject(ModelObjectType.Activity, "CheckOcAlignmentUtility")]
    public class CheckOcAlignmentUtility : ActivityData
    {
        internal CheckOcAlignmentUtility(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public CheckOcAlignmentUtility()
        {
        }

        public static string TypeName
        {
            get { return CheckOcAlignmentUtility.Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            // The reflection runs on every TypeName read. Inherit is false, so only the attribute
            // declared on this class counts. If that attribute is removed, indexing [0] on the
            // empty array throws IndexOutOfRangeException.
            get { return typeof(CheckOcAlignmentUtility).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }

        public ParameterAccessor<MachineObjectReference> MachineObject
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "machineObject"); }
        }

        public ParameterAccessor<MachineObjectReference> RobotArm
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "robotArm"); }
        }

        public ParameterAccessor<double> PenetrationDepth
        {
            // Unlike the two lowercase reference keys above, this key starts with a capital letter
            // and matches the property name exactly.
            get { return new ParameterAccessor<double>(this, "PenetrationDepth"); }
        }
    }
}
