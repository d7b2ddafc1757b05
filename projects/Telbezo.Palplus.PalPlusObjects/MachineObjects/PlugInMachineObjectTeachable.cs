namespace Telbezo.Palplus.PalPlusObjects.MachineObjects {
    using Telbezo.Palplus.PalPlusApi;
    using Telbezo.Palplus.Base;
    using NLog;
    /// <summary>
    /// Provides the interface for custom teachable plug-in objects.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class PlugInMachineObjectTeachable : MachineObjectData, ICreatable, ITeachTarget, ITeachable, IObstacle, IPlugInObject {
        /// <summary>
        /// Gets the name of the type.
        /// </summary>
        /// <value>The name of the type.</value>
        public const string TypeName = "PlugInMachineObjectTeachableDescription";

        /// <summary>
        /// Only code inside this assembly can wrap a data object in this type. The wrapper keeps no
        /// state beyond the base data.
        /// </summary>
        internal PlugInMachineObjectTeachable(MachineObjectData dataObject) : 
                base(dataObject) {
        }

        /// <summary>
        /// Creates a new object for writing and additionally locks the associated model if applicable. <para>Only call this method if you are the owner of the model.</para>
        /// </summary>
        /// <returns>The newly created object.</returns>
        public new PlugInMachineObjectTeachable CreateUpdateObject() {
            // This hides the base method with `new`. Through a MachineObjectData reference the
            // untyped base result comes back. The base call, with its model locking, runs before
            // the typed conversion.
            return base.CreateUpdateObject().ToModelObject<PlugInMachineObjectTeachable>();
        }

        private static ModelObjectAttribute Metadata {
            get {
                // The [0] index throws if this class loses its own ModelObject attribute, since
                // inheritance is off.
                return typeof(PlugInMachineObjectTeachable).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        /// <summary>
        /// The string members repeat the key names used on PlugInMachineObject. The class does not
        /// inherit from it, so a change to a key there must be made here by hand.
        /// </summary>
        public ParameterAccessor<string> PlugInTypeWriteable {
            get {
                return new ParameterAccessor<string>(this, "PlugInTypeWriteable");
            }
        }

        public ParameterAccessor<string> PlugInType {
            get {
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
        /// Gets the parameter accessor for <see paramref="PlugInMachineObjectTeachable.StateWriteable"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="PlugInMachineObjectTeachable.StateWriteable"/>.</value>
        public ParameterAccessor<string> StateWriteable {
            get {
                // StateWriteable and State are read through different keys. This class does not
                // keep them in step.
                return new ParameterAccessor<string>(this, "StateWriteable");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="PlugInMachineObjectTeachable.State"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="PlugInMachineObjectTeachable.State"/>.</value>
        public ParameterAccessor<string> State {
            get {
                return new ParameterAccessor<string>(this, "State");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="PlugInMachineObjectTeachable.ExtensionX"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="PlugInMachineObjectTeachable.ExtensionX"/>.</value>
        public ParameterAccessor<double> ExtensionX {
            get {
                // ExtensionX is a key of its own, next to the Left and Right keys that follow.
                // This class does not derive it from them, so each is stored as its own value.
                return new ParameterAccessor<double>(this, "ExtensionX");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="PlugInMachineObjectTeachable.ExtensionXLeft"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="PlugInMachineObjectTeachable.ExtensionXLeft"/>.</value>
        public ParameterAccessor<double> ExtensionXLeft {
            get {
                return new ParameterAccessor<double>(this, "ExtensionXLeft");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="PlugInMachineObjectTeachable.ExtensionXLeftCavity"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="PlugInMachineObjectTeachable.ExtensionXLeftCavity"/>.</value>
        public ParameterAccessor<double> ExtensionXLeftCavity {
            get {
                // Each "...Cavity" key is a separate double next to its side's plain key. For
                // example, ExtensionXLeft and ExtensionXLeftCavity can differ, and nothing here
                // orders them.
                return new ParameterAccessor<double>(this, "ExtensionXLeftCavity");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="PlugInMachineObjectTeachable.ExtensionXRight"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="PlugInMachineObjectTeachable.ExtensionXRight"/>.</value>
        public ParameterAccessor<double> ExtensionXRight {
            get {
                return new ParameterAccessor<double>(this, "ExtensionXRight");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="PlugInMachineObjectTeachable.ExtensionXRightCavity"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="PlugInMachineObjectTeachable.ExtensionXRightCavity"/>.</value>
        public ParameterAccessor<double> ExtensionXRightCavity {
            get {
                return new ParameterAccessor<double>(this, "ExtensionXRightCavity");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="PlugInMachineObjectTeachable.ExtensionY"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="PlugInMachineObjectTeachable.ExtensionY"/>.</value>
        public ParameterAccessor<double> ExtensionY {
            get {
                // The Y extent follows the same layout as X, with Front and Back in place of Left
                // and Right, each with a Cavity variant.
                return new ParameterAccessor<double>(this, "ExtensionY");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="PlugInMachineObjectTeachable.ExtensionYFront"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="PlugInMachineObjectTeachable.ExtensionYFront"/>.</value>
        public ParameterAccessor<double> ExtensionYFront {
            get {
                return new ParameterAccessor<double>(this, "ExtensionYFront");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="PlugInMachineObjectTeachable.ExtensionYFrontCavity"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="PlugInMachineObjectTeachable.ExtensionYFrontCavity"/>.</value>
        public ParameterAccessor<double> ExtensionYFrontCavity {
            get {
                return new ParameterAccessor<double>(this, "ExtensionYFrontCavity");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="PlugInMachineObjectTeachable.ExtensionYBack"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="PlugInMachineObjectTeachable.ExtensionYBack"/>.</value>
        public ParameterAccessor<double> ExtensionYBack {
            get {
                return new ParameterAccessor<double>(this, "ExtensionYBack");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="PlugInMachineObjectTeachable.ExtensionYBackCavity"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="PlugInMachineObjectTeachable.ExtensionYBackCavity"/>.</value>
        public ParameterAccessor<double> ExtensionYBackCavity {
            get {
                return new ParameterAccessor<double>(this, "ExtensionYBackCavity");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="PlugInMachineObjectTeachable.ExtensionZ"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="PlugInMachineObjectTeachable.ExtensionZ"/>.</value>
        public ParameterAccessor<double> ExtensionZ {
            get {
                // The Z extent has only Up and Down keys besides ExtensionZ, and no Cavity
                // variants, unlike X and Y.
                return new ParameterAccessor<double>(this, "ExtensionZ");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="PlugInMachineObjectTeachable.ExtensionZUp"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="PlugInMachineObjectTeachable.ExtensionZUp"/>.</value>
        public ParameterAccessor<double> ExtensionZUp {
            get {
                return new ParameterAccessor<double>(this, "ExtensionZUp");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="PlugInMachineObjectTeachable.ExtensionZDown"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="PlugInMachineObjectTeachable.ExtensionZDown"/>.</value>
        public ParameterAccessor<double> ExtensionZDown {
            get {
                // The key strings for the extent members must stay identical to those in the other
                // teachable plug-in classes if the same stored names are meant.
                return new ParameterAccessor<double>(this, "ExtensionZDown");
            }
        }
    }
}
