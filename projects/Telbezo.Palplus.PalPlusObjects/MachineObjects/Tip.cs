using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Class describing the properties of a Tip type.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class Tip : MachineObjectData, IVolatileObject, IAttachable, IMoveTarget, IRackItem, ITeachTarget, ITeachable
    {
        /// <summary>
        /// The type name of Tip
        /// </summary>
        public const string TypeName = "TipDescription";

        /// <summary>
        /// Internal constructor. It wraps existing machine object data, so Tip instances are
        /// created only inside this assembly.
        /// </summary>
        internal Tip(MachineObjectData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Creates a new object updater for this object.
        /// </summary>
        /// <returns>
        /// The object updater containing a clone of this object.
        /// </returns>
        public new Tip CreateUpdateObject()
        {
            // Returns the clone typed as Tip. Because 'new' hides the base method, the typed
            // result is returned only through a Tip-typed reference.
            return base.CreateUpdateObject().ToModelObject<Tip>();
        }

        /// <summary>
        /// Reflection lookup of Tip's ModelObject attribute, repeated on every access.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Inherited attributes are excluded. Index 0 throws if the ModelObject attribute
                // is removed from Tip.
                return (typeof(Tip).GetCustomAttributes(
                        typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute);
            }
        }

        /// <summary>
        /// Maximum aspiration/dispensation index
        /// </summary>
        public ParameterAccessor<int> MaxIndex { get { return new ParameterAccessor<int>(this, "MaxIndex"); } }
        /// <summary>
        /// ZTolerance [µm]
        /// </summary>
        /// <remarks>Unit: micro-m</remarks>
        public ParameterAccessor<double> ZTolerance { get { return new ParameterAccessor<double>(this, "ZTolerance"); } }
        /// <summary>
        /// Tip Diameter
        /// </summary>
        public ParameterAccessor<double> Diameter { get { return new ParameterAccessor<double>(this, "Diameter"); } }
        /// <summary>
        /// Tip Height
        /// </summary>
        public ParameterAccessor<double> Height { get { return new ParameterAccessor<double>(this, "Height"); } }
        /// <summary>
        /// Reference to the tip type
        /// </summary>
        /// <remarks>Reference: TipTypeDescription</remarks>
        public ParameterAccessor<MachineObjectReference> TipType { get { return new ParameterAccessor<MachineObjectReference>(this, "TipType"); } }

        /// <summary>
        /// TRUE: tip is disposed in waste container after usage
        /// </summary>
        /// <remarks>Applicability: Read access</remarks>
        public ParameterAccessor<bool> DisposeInWasteContainer { get { return new ParameterAccessor<bool>(this, "DisposeInWasteContainer"); } }
    }
}
