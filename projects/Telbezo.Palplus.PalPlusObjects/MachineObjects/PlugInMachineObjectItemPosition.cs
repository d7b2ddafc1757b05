namespace Telbezo.Palplus.PalPlusObjects.MachineObjects {
    using Telbezo.Palplus.PalPlusApi;
    using Telbezo.Palplus.Base;
    using NLog;
    /// <summary>
    /// Provides the interface for custom plug-in objects that support item presentation.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class PlugInMachineObjectItemPosition : MachineObjectData, ICreatable, IVolatileObjectFactory, IObjectContainer, IMoveTarget, ITeachTarget, ITeachable, IObstacle, IPlugInObject {
        /// <summary>
        /// Gets the name of the type.
        /// </summary>
        /// <value>The name of the type.</value>
        public const string TypeName = "PlugInMachineObjectItemPositionDescription";

        /// <summary>
        /// Only code inside this assembly can wrap a data object in this type. All state lives in
        /// the base data object.
        /// </summary>
        internal PlugInMachineObjectItemPosition(MachineObjectData dataObject) : 
                base(dataObject) {
        }

        /// <summary>
        /// Creates a new object for writing and additionally locks the associated model if applicable. <para>Only call this method if you are the owner of the model.</para>
        /// </summary>
        /// <returns>The newly created object.</returns>
        public new PlugInMachineObjectItemPosition CreateUpdateObject() {
            // This hides the base method with `new`, so the static type decides which method a
            // caller gets. The base call, with its model locking, runs before the typed
            // conversion.
            return base.CreateUpdateObject().ToModelObject<PlugInMachineObjectItemPosition>();
        }

        private static ModelObjectAttribute Metadata {
            get {
                // The [0] index requires the ModelObject attribute directly on this class, since
                // inheritance is off. If it is missing, the index throws.
                return typeof(PlugInMachineObjectItemPosition).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        /// <summary>
        /// The plug-in keys here repeat those of PlugInMachineObject and
        /// PlugInMachineObjectTeachable. These classes share no base beyond MachineObjectData, so
        /// each copy is kept separately.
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
        /// Gets the parameter accessor for <see paramref="PlugInMachineObjectItemPosition.StateWriteable"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="PlugInMachineObjectItemPosition.StateWriteable"/>.</value>
        public ParameterAccessor<string> StateWriteable {
            get {
                // StateWriteable and State are distinct keys, with no synchronisation here.
                return new ParameterAccessor<string>(this, "StateWriteable");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="PlugInMachineObjectItemPosition.State"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="PlugInMachineObjectItemPosition.State"/>.</value>
        public ParameterAccessor<string> State {
            get {
                return new ParameterAccessor<string>(this, "State");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="PlugInMachineObjectItemPosition.ExtensionX"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="PlugInMachineObjectItemPosition.ExtensionX"/>.</value>
        public ParameterAccessor<double> ExtensionX {
            get {
                // The extent members copy the teachable class's key set: X and Y with Cavity
                // variants, and Z with Up and Down only.
                return new ParameterAccessor<double>(this, "ExtensionX");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="PlugInMachineObjectItemPosition.ExtensionXLeft"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="PlugInMachineObjectItemPosition.ExtensionXLeft"/>.</value>
        public ParameterAccessor<double> ExtensionXLeft {
            get {
                return new ParameterAccessor<double>(this, "ExtensionXLeft");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="PlugInMachineObjectItemPosition.ExtensionXLeftCavity"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="PlugInMachineObjectItemPosition.ExtensionXLeftCavity"/>.</value>
        public ParameterAccessor<double> ExtensionXLeftCavity {
            get {
                // Each Cavity value is stored apart from its plain side value. This class sets no
                // ordering between them.
                return new ParameterAccessor<double>(this, "ExtensionXLeftCavity");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="PlugInMachineObjectItemPosition.ExtensionXRight"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="PlugInMachineObjectItemPosition.ExtensionXRight"/>.</value>
        public ParameterAccessor<double> ExtensionXRight {
            get {
                return new ParameterAccessor<double>(this, "ExtensionXRight");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="PlugInMachineObjectItemPosition.ExtensionXRightCavity"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="PlugInMachineObjectItemPosition.ExtensionXRightCavity"/>.</value>
        public ParameterAccessor<double> ExtensionXRightCavity {
            get {
                return new ParameterAccessor<double>(this, "ExtensionXRightCavity");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="PlugInMachineObjectItemPosition.ExtensionY"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="PlugInMachineObjectItemPosition.ExtensionY"/>.</value>
        public ParameterAccessor<double> ExtensionY {
            get {
                return new ParameterAccessor<double>(this, "ExtensionY");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="PlugInMachineObjectItemPosition.ExtensionYFront"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="PlugInMachineObjectItemPosition.ExtensionYFront"/>.</value>
        public ParameterAccessor<double> ExtensionYFront {
            get {
                return new ParameterAccessor<double>(this, "ExtensionYFront");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="PlugInMachineObjectItemPosition.ExtensionYFrontCavity"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="PlugInMachineObjectItemPosition.ExtensionYFrontCavity"/>.</value>
        public ParameterAccessor<double> ExtensionYFrontCavity {
            get {
                return new ParameterAccessor<double>(this, "ExtensionYFrontCavity");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="PlugInMachineObjectItemPosition.ExtensionYBack"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="PlugInMachineObjectItemPosition.ExtensionYBack"/>.</value>
        public ParameterAccessor<double> ExtensionYBack {
            get {
                return new ParameterAccessor<double>(this, "ExtensionYBack");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="PlugInMachineObjectItemPosition.ExtensionYBackCavity"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="PlugInMachineObjectItemPosition.ExtensionYBackCavity"/>.</value>
        public ParameterAccessor<double> ExtensionYBackCavity {
            get {
                return new ParameterAccessor<double>(this, "ExtensionYBackCavity");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="PlugInMachineObjectItemPosition.ExtensionZ"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="PlugInMachineObjectItemPosition.ExtensionZ"/>.</value>
        public ParameterAccessor<double> ExtensionZ {
            get {
                return new ParameterAccessor<double>(this, "ExtensionZ");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="PlugInMachineObjectItemPosition.ExtensionZUp"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="PlugInMachineObjectItemPosition.ExtensionZUp"/>.</value>
        public ParameterAccessor<double> ExtensionZUp {
            get {
                return new ParameterAccessor<double>(this, "ExtensionZUp");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="PlugInMachineObjectItemPosition.ExtensionZDown"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="PlugInMachineObjectItemPosition.ExtensionZDown"/>.</value>
        public ParameterAccessor<double> ExtensionZDown {
            get {
                return new ParameterAccessor<double>(this, "ExtensionZDown");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="PlugInMachineObjectItemPosition.ItemType"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="PlugInMachineObjectItemPosition.ItemType"/>.</value>
        public ParameterAccessor<MachineObjectReference> ItemType {
            get {
                // ItemType holds a MachineObjectReference rather than an embedded object. What it
                // refers to is resolved elsewhere.
                return new ParameterAccessor<MachineObjectReference>(this, "ItemType");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="PlugInMachineObjectItemPosition.PositiveStripDirection"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="PlugInMachineObjectItemPosition.PositiveStripDirection"/>.</value>
        public ParameterAccessor<bool> PositiveStripDirection {
            get {
                // PositiveStripDirection is a stored bool that this class never reads itself.
                // StripHeight, the next key, is a plain double.
                return new ParameterAccessor<bool>(this, "PositiveStripDirection");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="PlugInMachineObjectItemPosition.StripHeight"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="PlugInMachineObjectItemPosition.StripHeight"/>.</value>
        public ParameterAccessor<double> StripHeight {
            get {
                return new ParameterAccessor<double>(this, "StripHeight");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="PlugInMachineObjectItemPosition.MaxIndex"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="PlugInMachineObjectItemPosition.MaxIndex"/>.</value>
        public ParameterAccessor<int> MaxIndex {
            get {
                // MaxIndex and PositionCount are separate int keys. This class does not derive one
                // from the other or check that they agree. For example, a count of 8 does not
                // imply a maximum index of 7 here.
                return new ParameterAccessor<int>(this, "MaxIndex");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="PlugInMachineObjectItemPosition.PositionCount"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="PlugInMachineObjectItemPosition.PositionCount"/>.</value>
        public ParameterAccessor<int> PositionCount {
            get {
                return new ParameterAccessor<int>(this, "PositionCount");
            }
        }
    }
}
