namespace Telbezo.Palplus.PalPlusObjects.MachineObjects {
    using Telbezo.Palplus.PalPlusApi;
    using Telbezo.Palplus.Base;
    using NLog;
    /// <summary>
    /// Represents a reusable template describing a liquid class consisting of the references to the general parameters and the volume dependent processing parameters as well as the volumetric geometry.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class LiquidClass : MachineObjectData, ICopyable, ICreatable, ITemplateBasedMachineObjectType, ILiquidClass, ITemplateBasedMachineObject, IComposite {
        /// <summary>
        /// Gets the name of the type.
        /// </summary>
        /// <value>The name of the type.</value>
        public const string TypeName = "LiquidClassDescription";

        /// <summary>
        /// Only code inside this assembly can wrap a data object in this type. All state lives in
        /// the base data object.
        /// </summary>
        internal LiquidClass(MachineObjectData dataObject) : 
                base(dataObject) {
        }

        /// <summary>
        /// Creates a new object for writing and additionally locks the associated model if applicable. <para>Only call this method if you are the owner of the model.</para>
        /// </summary>
        /// <returns>The newly created object.</returns>
        public new LiquidClass CreateUpdateObject() {
            // This hides the base method with `new`. Through a base reference the untyped result
            // comes back. The base call, with its model locking, runs first.
            return base.CreateUpdateObject().ToModelObject<LiquidClass>();
        }

        private static ModelObjectAttribute Metadata {
            get {
                // The [0] index throws if this class loses its own ModelObject attribute, since
                // inheritance is off.
                return typeof(LiquidClass).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="LiquidClass.IsImmutable"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="LiquidClass.IsImmutable"/>.</value>
        public ParameterAccessor<bool> IsImmutable {
            get {
                // Only the two template flags are exposed as accessors here. The other liquid
                // class settings are read through the related LiquidClass types.
                return new ParameterAccessor<bool>(this, "IsImmutable");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="LiquidClass.IsEmbeddedResource"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="LiquidClass.IsEmbeddedResource"/>.</value>
        public ParameterAccessor<bool> IsEmbeddedResource {
            get {
                return new ParameterAccessor<bool>(this, "IsEmbeddedResource");
            }
        }
    }
}
