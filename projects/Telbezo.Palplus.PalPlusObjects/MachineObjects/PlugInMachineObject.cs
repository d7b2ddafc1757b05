namespace Telbezo.Palplus.PalPlusObjects.MachineObjects {
    using Telbezo.Palplus.PalPlusApi;
    using Telbezo.Palplus.Base;
    using NLog;
    /// <summary>
    /// Represents a custom plug-in machine object.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class PlugInMachineObject : MachineObjectData, ICreatable, IPlugInObject {
        /// <summary>
        /// Gets the name of the type.
        /// </summary>
        /// <value>The name of the type.</value>
        public const string TypeName = "PlugInMachineObjectDescription";

        /// <summary>
        /// Only code inside this assembly can wrap a data object in this type. The wrapper holds no
        /// state beyond the base data.
        /// </summary>
        internal PlugInMachineObject(MachineObjectData dataObject) : 
                base(dataObject) {
        }

        /// <summary>
        /// Creates a new object for writing and additionally locks the associated model if applicable. <para>Only call this method if you are the owner of the model.</para>
        /// </summary>
        /// <returns>The newly created object.</returns>
        public new PlugInMachineObject CreateUpdateObject() {
            // This hides the base method with `new`, so a caller must hold the concrete type to
            // receive the typed result. The base call, with its model locking, runs first.
            return base.CreateUpdateObject().ToModelObject<PlugInMachineObject>();
        }

        private static ModelObjectAttribute Metadata {
            get {
                // The [0] index depends on the ModelObject attribute sitting directly on this
                // class, since inheritance is off. If it is missing, the index throws.
                return typeof(PlugInMachineObject).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        /// <summary>
        /// Each "...Writeable" key is separate from its plain counterpart, which comes next.
        /// Writing one does not change the other through this class.
        /// </summary>
        public ParameterAccessor<string> PlugInTypeWriteable {
            get {
                return new ParameterAccessor<string>(this, "PlugInTypeWriteable");
            }
        }

        public ParameterAccessor<string> PlugInType {
            get {
                // PlugInType, ControllerAddress and State are all stored as strings. Their content
                // is not parsed or checked here.
                return new ParameterAccessor<string>(this, "PlugInType");
            }
        }

        public ParameterAccessor<string> ControllerAddressWriteable {
            get {
                return new ParameterAccessor<string>(this, "ControllerAddressWriteable");
            }
        }

        public ParameterAccessor<string> ControllerAddress {
            get {
                return new ParameterAccessor<string>(this, "ControllerAddress");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="PlugInMachineObject.StateWriteable"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="PlugInMachineObject.StateWriteable"/>.</value>
        public ParameterAccessor<string> StateWriteable {
            get {
                // StateWriteable and State use distinct keys, the same pairing as PlugInType and
                // ControllerAddress above.
                return new ParameterAccessor<string>(this, "StateWriteable");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="PlugInMachineObject.State"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="PlugInMachineObject.State"/>.</value>
        public ParameterAccessor<string> State {
            get {
                return new ParameterAccessor<string>(this, "State");
            }
        }
    }
}
