
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Class describing the properties of a cap type object.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class Cap : MachineObjectData, IVolatileCap, ICap
    {
        /// <summary>
        /// The type name of Cap
        /// </summary>
        public const string TypeName = "CapDescription";

        /// <summary>
        /// Internal constructor. It wraps existing machine object data for a cap.
        /// </summary>
        internal Cap(MachineObjectData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Creates a new object updater for this object.
        /// </summary>
        /// <returns>
        /// The object updater containing a clone of this object.
        /// </returns>
        public new Cap CreateUpdateObject()
        {
            // Returns the clone typed as Cap. A call through a base-typed reference gets the
            // untyped base result.
            return base.CreateUpdateObject().ToModelObject<Cap>();
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Reads Cap's own ModelObject attribute, ignoring inherited ones. Index 0 throws
                // if the attribute is missing.
                return (typeof(Cap).GetCustomAttributes(
                        typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute);
            }
        }

        /// <summary>
        /// Reference to cap type
        /// </summary>
        /// <remarks>Reference: CapTypeDescription</remarks>
        public ParameterAccessor<MachineObjectReference> CapProperties { get { return new ParameterAccessor<MachineObjectReference>(this, "CapProperties"); } }
    }
}
