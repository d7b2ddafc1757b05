namespace Telbezo.Palplus.PalPlusObjects.MachineObjects {
    using Telbezo.Palplus.PalPlusApi;
    using Telbezo.Palplus.Base;
    using NLog;
    /// <summary>
    /// Represents a reusable template describing volume dependent liquid class parameters.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class LiquidClassProcessingParameter : MachineObjectData, ITemplateBasedMachineObjectType, ITemplateBasedMachineObject {
        /// <summary>
        /// Gets the name of the type.
        /// </summary>
        /// <value>The name of the type.</value>
        public const string TypeName = "LiquidClassProcessingParameterDescription";

        /// <summary>
        /// Only code inside this assembly can wrap a data object in this type. All state lives in
        /// the base data object.
        /// </summary>
        internal LiquidClassProcessingParameter(MachineObjectData dataObject) : 
                base(dataObject) {
        }

        /// <summary>
        /// Creates a new object for writing and additionally locks the associated model if applicable. <para>Only call this method if you are the owner of the model.</para>
        /// </summary>
        /// <returns>The newly created object.</returns>
        public new LiquidClassProcessingParameter CreateUpdateObject() {
            // This hides the base method with `new`. The base call, with its model locking, runs
            // before the typed conversion.
            return base.CreateUpdateObject().ToModelObject<LiquidClassProcessingParameter>();
        }

        private static ModelObjectAttribute Metadata {
            get {
                // The [0] index requires this class's own ModelObject attribute, since inheritance
                // is off.
                return typeof(LiquidClassProcessingParameter).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="LiquidClassProcessingParameter.IsImmutable"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="LiquidClassProcessingParameter.IsImmutable"/>.</value>
        public ParameterAccessor<bool> IsImmutable {
            get {
                return new ParameterAccessor<bool>(this, "IsImmutable");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="LiquidClassProcessingParameter.IsEmbeddedResource"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="LiquidClassProcessingParameter.IsEmbeddedResource"/>.</value>
        public ParameterAccessor<bool> IsEmbeddedResource {
            get {
                return new ParameterAccessor<bool>(this, "IsEmbeddedResource");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="LiquidClassProcessingParameter.Classification"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="LiquidClassProcessingParameter.Classification"/>.</value>
        public ParameterAccessor<int> Classification {
            get {
                // The key matches the one on LiquidClassGeneralParameter, but it is read from this
                // object's own data, so the two values can differ.
                return new ParameterAccessor<int>(this, "Classification");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="LiquidClassProcessingParameter.AspirateFlowRate"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="LiquidClassProcessingParameter.AspirateFlowRate"/>.</value>
        public ParameterAccessor<double> AspirateFlowRate {
            get {
                // Flow rates and delays are stored as separate doubles per direction. This class
                // does no range or zero checks on them.
                return new ParameterAccessor<double>(this, "AspirateFlowRate");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="LiquidClassProcessingParameter.AspirateDelay"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="LiquidClassProcessingParameter.AspirateDelay"/>.</value>
        public ParameterAccessor<double> AspirateDelay {
            get {
                return new ParameterAccessor<double>(this, "AspirateDelay");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="LiquidClassProcessingParameter.DispenseFlowRate"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="LiquidClassProcessingParameter.DispenseFlowRate"/>.</value>
        public ParameterAccessor<double> DispenseFlowRate {
            get {
                return new ParameterAccessor<double>(this, "DispenseFlowRate");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="LiquidClassProcessingParameter.DispenseDelay"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="LiquidClassProcessingParameter.DispenseDelay"/>.</value>
        public ParameterAccessor<double> DispenseDelay {
            get {
                return new ParameterAccessor<double>(this, "DispenseDelay");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="LiquidClassProcessingParameter.RearAirgap"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="LiquidClassProcessingParameter.RearAirgap"/>.</value>
        public ParameterAccessor<double> RearAirgap {
            get {
                // The airgap and volume keys come in Rear and Front pairs, each stored on its own.
                // Nothing here relates a pair's members.
                return new ParameterAccessor<double>(this, "RearAirgap");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="LiquidClassProcessingParameter.FrontAirgap"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="LiquidClassProcessingParameter.FrontAirgap"/>.</value>
        public ParameterAccessor<double> FrontAirgap {
            get {
                return new ParameterAccessor<double>(this, "FrontAirgap");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="LiquidClassProcessingParameter.RearVolume"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="LiquidClassProcessingParameter.RearVolume"/>.</value>
        public ParameterAccessor<double> RearVolume {
            get {
                return new ParameterAccessor<double>(this, "RearVolume");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="LiquidClassProcessingParameter.FrontVolume"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="LiquidClassProcessingParameter.FrontVolume"/>.</value>
        public ParameterAccessor<double> FrontVolume {
            get {
                return new ParameterAccessor<double>(this, "FrontVolume");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="LiquidClassProcessingParameter.VolumeOffset"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="LiquidClassProcessingParameter.VolumeOffset"/>.</value>
        public ParameterAccessor<double> VolumeOffset {
            get {
                // VolumeOffset and CorrectionFactor are stored apart. This class does not combine
                // them, so any such step, for example scaling a volume by the factor and then
                // adding the offset, happens outside it.
                return new ParameterAccessor<double>(this, "VolumeOffset");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="LiquidClassProcessingParameter.CorrectionFactor"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="LiquidClassProcessingParameter.CorrectionFactor"/>.</value>
        public ParameterAccessor<double> CorrectionFactor {
            get {
                return new ParameterAccessor<double>(this, "CorrectionFactor");
            }
        }
    }
}
