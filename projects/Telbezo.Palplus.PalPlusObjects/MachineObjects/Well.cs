
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Class describing the properties of a well type object.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class Well : MachineObjectData, ICopyable, ICreatable
    {
        /// <summary>
        /// The type name of Well
        /// </summary>
        public const string TypeName = "WellDescription";

        /// <summary>
        /// Internal constructor. It wraps existing machine object data for a well.
        /// </summary>
        internal Well(MachineObjectData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Creates a new object updater for this object.
        /// </summary>
        /// <returns>
        /// The object updater containing a clone of this object.
        /// </returns>
        public new Well CreateUpdateObject()
        {
            // Returns the clone typed as Well. 'new' hides the base version rather than overriding
            // it.
            return base.CreateUpdateObject().ToModelObject<Well>();
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Reads Well's own ModelObject attribute. Index 0 throws if the attribute is
                // removed from the class.
                return (typeof(Well).GetCustomAttributes(
                        typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute);
            }
        }

        //Virtual Parameter: Volumen der Flüssigkeit, die in einem Vial drin ist
        /// <summary>
        /// The actual liquid volume [l]
        /// </summary>
        /// <remarks>Unit: l</remarks>
        public ParameterAccessor<double> ActualLiquidVolume { get { return new ParameterAccessor<double>(this, "ActualLiquidVolume"); } }
    }
}
