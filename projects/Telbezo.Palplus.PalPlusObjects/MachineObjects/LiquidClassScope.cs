namespace Telbezo.Palplus.PalPlusObjects.MachineObjects {
    using Telbezo.Palplus.PalPlusApi;
    using Telbezo.Palplus.Base;
    using NLog;
    /// <summary>
    /// Represents a reusable template describing the volume scope of a liquid class.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class LiquidClassScope : MachineObjectData, ICopyable, ICreatable, ISelfNameProvider, ITemplateBasedMachineObjectType, ITemplateBasedMachineObject, IComposite {
        /// <summary>
        /// Gets the name of the type.
        /// </summary>
        /// <value>The name of the type.</value>
        public const string TypeName = "LiquidClassScopeDescription";

        /// <summary>
        /// Only code inside this assembly can wrap a data object in this type. All state lives in
        /// the base data object.
        /// </summary>
        internal LiquidClassScope(MachineObjectData dataObject) : 
                base(dataObject) {
        }

        /// <summary>
        /// Creates a new object for writing and additionally locks the associated model if applicable. <para>Only call this method if you are the owner of the model.</para>
        /// </summary>
        /// <returns>The newly created object.</returns>
        public new LiquidClassScope CreateUpdateObject() {
            // This hides the base method with `new`, so the static type decides whether the typed
            // result comes back. The base call, with its model locking, runs first.
            return base.CreateUpdateObject().ToModelObject<LiquidClassScope>();
        }

        private static ModelObjectAttribute Metadata {
            get {
                // The [0] index requires the ModelObject attribute directly on this class, since
                // inheritance is off.
                return typeof(LiquidClassScope).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="LiquidClassScope.IsImmutable"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="LiquidClassScope.IsImmutable"/>.</value>
        public ParameterAccessor<bool> IsImmutable {
            get {
                return new ParameterAccessor<bool>(this, "IsImmutable");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="LiquidClassScope.IsEmbeddedResource"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="LiquidClassScope.IsEmbeddedResource"/>.</value>
        public ParameterAccessor<bool> IsEmbeddedResource {
            get {
                return new ParameterAccessor<bool>(this, "IsEmbeddedResource");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="LiquidClassScope.VolumeMin"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="LiquidClassScope.VolumeMin"/>.</value>
        public ParameterAccessor<double> VolumeMin {
            get {
                // VolumeMin and VolumeMax are separate keys. This class does not check that the
                // minimum is at or below the maximum, or whether the bounds are inclusive.
                return new ParameterAccessor<double>(this, "VolumeMin");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="LiquidClassScope.VolumeMax"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="LiquidClassScope.VolumeMax"/>.</value>
        public ParameterAccessor<double> VolumeMax {
            get {
                // Each get creates a new accessor for "VolumeMax". Nothing is cached between
                // reads.
                return new ParameterAccessor<double>(this, "VolumeMax");
            }
        }
    }
}
