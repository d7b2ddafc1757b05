/*
 * Activity view registered as "ResumeStirrer" whose only parameter is a stirrer machine-object
 * reference under the key "Stirrer".
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.PalPlusApi;

    [ModelObject(ModelObjectType.Activity, "ResumeStirrer")]
    public class ResumeStirrer : ActivityData
    {
        internal ResumeStirrer(ActivityData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Builds a new activity; the internal constructor above instead wraps an existing one.
        /// </summary>
        public ResumeStirrer()
        {
        }

        public static string TypeName
        {
            get { return ResumeStirrer.Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get { return typeof(ResumeStirrer).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }

        public ParameterAccessor<MachineObjectReference> Stirrer
        {
            // A fresh accessor is returned on each read.
            get { return new ParameterAccessor<MachineObjectReference>(this, "Stirrer"); }
        }
    }
}
