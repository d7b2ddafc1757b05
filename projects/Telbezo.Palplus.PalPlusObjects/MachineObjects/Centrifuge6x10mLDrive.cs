namespace Telbezo.Palplus.PalPlusObjects.MachineObjects {
    using Telbezo.Palplus.PalPlusApi;
    using Telbezo.Palplus.Base;
    using NLog;
    /// <summary>
    /// Provides information about a centrifuge drive with 10mL adapters.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class Centrifuge6x10mLDrive : MachineObjectData, ICalibratableDrive, IPalDriveRotative, IPalDrive, IAxis, IPalBusObject, IComposite {
        /// <summary>
        /// Gets the name of the type.
        /// </summary>
        /// <value>The name of the type.</value>
        public const string TypeName = "Centrifuge6x10mLDriveDescription";

        /// <summary>
        /// Only code inside this assembly can wrap a data object in this type. The base constructor
        /// receives the same data object, so this wrapper adds no state of its own beyond the typed
        /// accessors below.
        /// </summary>
        internal Centrifuge6x10mLDrive(MachineObjectData dataObject) : 
                base(dataObject) {
        }

        /// <summary>
        /// Creates a new object for writing and additionally locks the associated model if applicable. <para>Only call this method if you are the owner of the model.</para>
        /// </summary>
        /// <returns>The newly created object.</returns>
        public new Centrifuge6x10mLDrive CreateUpdateObject() {
            // The `new` modifier hides the base method instead of overriding it. A caller holding
            // this object as MachineObjectData gets the untyped base result, and only a caller
            // holding the concrete type gets a Centrifuge6x10mLDrive. The base call runs first, so
            // its locking happens before the typed conversion.
            return base.CreateUpdateObject().ToModelObject<Centrifuge6x10mLDrive>();
        }

        /// <summary>
        /// This reads the ModelObject attribute that sits on this class through reflection, on
        /// every access, with inheritance off.
        /// </summary>
        private static ModelObjectAttribute Metadata {
            get {
                // The [0] index depends on the attribute sitting directly on this class. If the
                // attribute is removed, the index throws before the `as` cast can yield null.
                return typeof(Centrifuge6x10mLDrive).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        /// <summary>
        /// Each get builds a fresh accessor bound to this object. The string passed in is the
        /// stored parameter key, not the property name, so renaming the property leaves the stored
        /// value reachable, while editing the string points the accessor at a different entry.
        /// </summary>
        public ParameterAccessor<int> DeviceWriteMapId {
            get {
                // The key must match the stored name exactly, including case, and int must match
                // the stored value type.
                return new ParameterAccessor<int>(this, "DeviceWriteMapId");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="Centrifuge6x10mLDrive.DeviceError"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="Centrifuge6x10mLDrive.DeviceError"/>.</value>
        public ParameterAccessor<int> DeviceError {
            get {
                return new ParameterAccessor<int>(this, "DeviceError");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="Centrifuge6x10mLDrive.DeviceState"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="Centrifuge6x10mLDrive.DeviceState"/>.</value>
        public ParameterAccessor<int> DeviceState {
            get {
                return new ParameterAccessor<int>(this, "DeviceState");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="Centrifuge6x10mLDrive.DynRedFactor"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="Centrifuge6x10mLDrive.DynRedFactor"/>.</value>
        public ParameterAccessor<double> DynRedFactor {
            get {
                // DynRedFactor is read as a double. Changing the type argument here changes how
                // the stored value is typed for every caller.
                return new ParameterAccessor<double>(this, "DynRedFactor");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="Centrifuge6x10mLDrive.IsCalibrated"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="Centrifuge6x10mLDrive.IsCalibrated"/>.</value>
        public ParameterAccessor<bool> IsCalibrated {
            get {
                // IsCalibrated and IsHomed below are separate stored flags with their own keys.
                // This class does not tie one to the other.
                return new ParameterAccessor<bool>(this, "IsCalibrated");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="Centrifuge6x10mLDrive.IsHomed"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="Centrifuge6x10mLDrive.IsHomed"/>.</value>
        public ParameterAccessor<bool> IsHomed {
            get {
                return new ParameterAccessor<bool>(this, "IsHomed");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="Centrifuge6x10mLDrive.ActualPosition"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="Centrifuge6x10mLDrive.ActualPosition"/>.</value>
        public ParameterAccessor<double> ActualPosition {
            get {
                // ActualPosition and ActualSpeed are accessed the same way as the limit settings.
                // Nothing in this class separates readings from configured values.
                return new ParameterAccessor<double>(this, "ActualPosition");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="Centrifuge6x10mLDrive.VelocityMax"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="Centrifuge6x10mLDrive.VelocityMax"/>.</value>
        public ParameterAccessor<double> VelocityMax {
            get {
                // VelocityMax, AccelerationMax, DecelerationMax and JerkMax each use their own
                // key. No ordering or range between them is enforced here.
                return new ParameterAccessor<double>(this, "VelocityMax");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="Centrifuge6x10mLDrive.AccelerationMax"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="Centrifuge6x10mLDrive.AccelerationMax"/>.</value>
        public ParameterAccessor<double> AccelerationMax {
            get {
                return new ParameterAccessor<double>(this, "AccelerationMax");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="Centrifuge6x10mLDrive.DecelerationMax"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="Centrifuge6x10mLDrive.DecelerationMax"/>.</value>
        public ParameterAccessor<double> DecelerationMax {
            get {
                return new ParameterAccessor<double>(this, "DecelerationMax");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="Centrifuge6x10mLDrive.JerkMax"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="Centrifuge6x10mLDrive.JerkMax"/>.</value>
        public ParameterAccessor<double> JerkMax {
            get {
                return new ParameterAccessor<double>(this, "JerkMax");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="Centrifuge6x10mLDrive.LengthConversionFactor"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="Centrifuge6x10mLDrive.LengthConversionFactor"/>.</value>
        public ParameterAccessor<double> LengthConversionFactor {
            get {
                // The four conversion factors are stored independently of the limits they sit
                // beside. Any scaling between them happens outside this class.
                return new ParameterAccessor<double>(this, "LengthConversionFactor");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="Centrifuge6x10mLDrive.AccelerationConversionFactor"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="Centrifuge6x10mLDrive.AccelerationConversionFactor"/>.</value>
        public ParameterAccessor<double> AccelerationConversionFactor {
            get {
                return new ParameterAccessor<double>(this, "AccelerationConversionFactor");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="Centrifuge6x10mLDrive.JerkConversionFactor"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="Centrifuge6x10mLDrive.JerkConversionFactor"/>.</value>
        public ParameterAccessor<double> JerkConversionFactor {
            get {
                return new ParameterAccessor<double>(this, "JerkConversionFactor");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="Centrifuge6x10mLDrive.VelocityConversionFactor"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="Centrifuge6x10mLDrive.VelocityConversionFactor"/>.</value>
        public ParameterAccessor<double> VelocityConversionFactor {
            get {
                return new ParameterAccessor<double>(this, "VelocityConversionFactor");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="Centrifuge6x10mLDrive.ActualSpeed"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="Centrifuge6x10mLDrive.ActualSpeed"/>.</value>
        public ParameterAccessor<double> ActualSpeed {
            get {
                return new ParameterAccessor<double>(this, "ActualSpeed");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="Centrifuge6x10mLDrive.HomeSpd"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="Centrifuge6x10mLDrive.HomeSpd"/>.</value>
        public ParameterAccessor<double> HomeSpd {
            get {
                // The key is "HomeSpd", abbreviated, unlike the full words used in the other keys.
                // It must stay as written to reach the stored value.
                return new ParameterAccessor<double>(this, "HomeSpd");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="Centrifuge6x10mLDrive.GearTransmissionRatio"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="Centrifuge6x10mLDrive.GearTransmissionRatio"/>.</value>
        public ParameterAccessor<double> GearTransmissionRatio {
            get {
                // GearTransmissionRatio is a plain double key with no range check in this class,
                // so zero or a negative value is passed through as stored.
                return new ParameterAccessor<double>(this, "GearTransmissionRatio");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="Centrifuge6x10mLDrive.ReferencePosition"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="Centrifuge6x10mLDrive.ReferencePosition"/>.</value>
        public ParameterAccessor<double> ReferencePosition {
            get {
                // ReferencePosition is read independently of ActualPosition. This class does not
                // relate the two.
                return new ParameterAccessor<double>(this, "ReferencePosition");
            }
        }
    }
}
