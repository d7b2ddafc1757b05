namespace Telbezo.Palplus.PalPlusObjects.MachineObjects {
    using Telbezo.Palplus.PalPlusApi;
    using Telbezo.Palplus.Base;
    using NLog;
    /// <summary>
    /// Represents a reusable template describing volume independent liquid class parameters.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class LiquidClassGeneralParameter : MachineObjectData, ITemplateBasedMachineObjectType, ITemplateBasedMachineObject {
        /// <summary>
        /// Gets the name of the type.
        /// </summary>
        /// <value>The name of the type.</value>
        public const string TypeName = "LiquidClassGeneralParameterDescription";

        /// <summary>
        /// Only code inside this assembly can wrap a data object in this type. All state lives in
        /// the base data object.
        /// </summary>
        internal LiquidClassGeneralParameter(MachineObjectData dataObject) : 
                base(dataObject) {
        }

        /// <summary>
        /// Creates a new object for writing and additionally locks the associated model if applicable. <para>Only call this method if you are the owner of the model.</para>
        /// </summary>
        /// <returns>The newly created object.</returns>
        public new LiquidClassGeneralParameter CreateUpdateObject() {
            // This hides the base method with `new`. A caller must hold the concrete type to get a
            // LiquidClassGeneralParameter back. The base call, with its model locking, runs first.
            return base.CreateUpdateObject().ToModelObject<LiquidClassGeneralParameter>();
        }

        private static ModelObjectAttribute Metadata {
            get {
                // The [0] index throws if the attribute is removed from this class, since
                // inheritance is off.
                return typeof(LiquidClassGeneralParameter).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="LiquidClassGeneralParameter.IsImmutable"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="LiquidClassGeneralParameter.IsImmutable"/>.</value>
        public ParameterAccessor<bool> IsImmutable {
            get {
                return new ParameterAccessor<bool>(this, "IsImmutable");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="LiquidClassGeneralParameter.IsEmbeddedResource"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="LiquidClassGeneralParameter.IsEmbeddedResource"/>.</value>
        public ParameterAccessor<bool> IsEmbeddedResource {
            get {
                return new ParameterAccessor<bool>(this, "IsEmbeddedResource");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="LiquidClassGeneralParameter.Classification"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="LiquidClassGeneralParameter.Classification"/>.</value>
        public ParameterAccessor<int> Classification {
            get {
                // Classification is a raw int here with no range check, and
                // LiquidClassProcessingParameter reads it through an identical key.
                return new ParameterAccessor<int>(this, "Classification");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="LiquidClassGeneralParameter.LiquidDetection"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="LiquidClassGeneralParameter.LiquidDetection"/>.</value>
        public ParameterAccessor<bool> LiquidDetection {
            get {
                // LiquidDetection and LiquidTracking are independent bools. This class does not
                // make either one depend on the other.
                return new ParameterAccessor<bool>(this, "LiquidDetection");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="LiquidClassGeneralParameter.LiquidTracking"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="LiquidClassGeneralParameter.LiquidTracking"/>.</value>
        public ParameterAccessor<bool> LiquidTracking {
            get {
                return new ParameterAccessor<bool>(this, "LiquidTracking");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="LiquidClassGeneralParameter.LiquidOffset"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="LiquidClassGeneralParameter.LiquidOffset"/>.</value>
        public ParameterAccessor<double> LiquidOffset {
            get {
                // LiquidOffset is a plain double with no sign check here.
                return new ParameterAccessor<double>(this, "LiquidOffset");
            }
        }
    }
}
