namespace Telbezo.Palplus.PalPlusObjects.MachineObjects {
    using Telbezo.Palplus.PalPlusApi;
    using Telbezo.Palplus.Base;
    using NLog;
    /// <summary>
    /// Provides information about a centrifuge adapter of type 10mL.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class CentrifugeAdapterType : MachineObjectData, ICopyable, ICreatable, ITemplateBasedMachineObjectType, ITemplateBasedMachineObject {
        /// <summary>
        /// Gets the name of the type.
        /// </summary>
        /// <value>The name of the type.</value>
        public const string TypeName = "CentrifugeAdapterTypeDescription";

        /// <summary>
        /// Only code inside this assembly can wrap a data object in this type. All state lives in
        /// the data object passed to the base constructor.
        /// </summary>
        internal CentrifugeAdapterType(MachineObjectData dataObject) : 
                base(dataObject) {
        }

        /// <summary>
        /// Creates a new object for writing and additionally locks the associated model if applicable. <para>Only call this method if you are the owner of the model.</para>
        /// </summary>
        /// <returns>The newly created object.</returns>
        public new CentrifugeAdapterType CreateUpdateObject() {
            // This hides the base method with `new`, so which result a caller gets depends on the
            // static type it holds. The base call, which may lock the model, runs before the typed
            // conversion.
            return base.CreateUpdateObject().ToModelObject<CentrifugeAdapterType>();
        }

        /// <summary>
        /// This reflects over this class's own ModelObject attribute on each access, with
        /// inheritance off.
        /// </summary>
        private static ModelObjectAttribute Metadata {
            get {
                // The [0] index throws if the attribute is removed from this class, so the `as`
                // cast never sees a missing attribute.
                return typeof(CentrifugeAdapterType).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="CentrifugeAdapterType.IsImmutable"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="CentrifugeAdapterType.IsImmutable"/>.</value>
        public ParameterAccessor<bool> IsImmutable {
            get {
                // The key is the literal "IsImmutable". This class does not check the flag before
                // writes.
                return new ParameterAccessor<bool>(this, "IsImmutable");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="CentrifugeAdapterType.IsEmbeddedResource"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="CentrifugeAdapterType.IsEmbeddedResource"/>.</value>
        public ParameterAccessor<bool> IsEmbeddedResource {
            get {
                // Each get creates a new accessor, so reference equality between two reads of this
                // property is never true.
                return new ParameterAccessor<bool>(this, "IsEmbeddedResource");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="CentrifugeAdapterType.CavityDepth"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="CentrifugeAdapterType.CavityDepth"/>.</value>
        public ParameterAccessor<double> CavityDepth {
            get {
                // CavityDepth, CavityDiameter and Height are independent double keys. No relation
                // between depth and height is enforced here.
                return new ParameterAccessor<double>(this, "CavityDepth");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="CentrifugeAdapterType.CavityDiameter"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="CentrifugeAdapterType.CavityDiameter"/>.</value>
        public ParameterAccessor<double> CavityDiameter {
            get {
                return new ParameterAccessor<double>(this, "CavityDiameter");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="CentrifugeAdapterType.Height"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="CentrifugeAdapterType.Height"/>.</value>
        public ParameterAccessor<double> Height {
            get {
                return new ParameterAccessor<double>(this, "Height");
            }
        }
    }
}
