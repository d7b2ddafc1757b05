namespace Telbezo.Palplus.PalPlusObjects.MachineObjects {
    using Telbezo.Palplus.PalPlusApi;
    using Telbezo.Palplus.Base;
    using NLog;
    /// <summary>
    /// Provides a reusable template describing a segment (i.e. measured area) of a volumetric geometry.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class VolumetricGeometrySegment : MachineObjectData, ICopyable, ICreatable, ITemplateBasedMachineObjectType, IVolumetricGeometrySegment, ITemplateBasedMachineObject {
        /// <summary>
        /// Gets the name of the type.
        /// </summary>
        /// <value>The name of the type.</value>
        public const string TypeName = "VolumetricGeometrySegmentDescription";

        /// <summary>
        /// Only code inside this assembly can wrap a data object in this type. All state lives in
        /// the base data object.
        /// </summary>
        internal VolumetricGeometrySegment(MachineObjectData dataObject) : 
                base(dataObject) {
        }

        /// <summary>
        /// Creates a new object for writing and additionally locks the associated model if applicable. <para>Only call this method if you are the owner of the model.</para>
        /// </summary>
        /// <returns>The newly created object.</returns>
        public new VolumetricGeometrySegment CreateUpdateObject() {
            // This hides the base method with `new`, so the typed result comes back only through
            // the concrete type. The base call, with its model locking, runs first.
            return base.CreateUpdateObject().ToModelObject<VolumetricGeometrySegment>();
        }

        private static ModelObjectAttribute Metadata {
            get {
                // The [0] index requires this class's own ModelObject attribute, since inheritance
                // is off.
                return typeof(VolumetricGeometrySegment).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="VolumetricGeometrySegment.IsImmutable"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="VolumetricGeometrySegment.IsImmutable"/>.</value>
        public ParameterAccessor<bool> IsImmutable {
            get {
                return new ParameterAccessor<bool>(this, "IsImmutable");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="VolumetricGeometrySegment.IsEmbeddedResource"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="VolumetricGeometrySegment.IsEmbeddedResource"/>.</value>
        public ParameterAccessor<bool> IsEmbeddedResource {
            get {
                return new ParameterAccessor<bool>(this, "IsEmbeddedResource");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="VolumetricGeometrySegment.AreaBottom"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="VolumetricGeometrySegment.AreaBottom"/>.</value>
        public ParameterAccessor<double> AreaBottom {
            get {
                // AreaBottom, AreaMidway and AreaTop are three independent doubles. This class
                // does not check that the midway value lies between the other two or derive it
                // from them.
                return new ParameterAccessor<double>(this, "AreaBottom");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="VolumetricGeometrySegment.AreaMidway"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="VolumetricGeometrySegment.AreaMidway"/>.</value>
        public ParameterAccessor<double> AreaMidway {
            get {
                return new ParameterAccessor<double>(this, "AreaMidway");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="VolumetricGeometrySegment.AreaTop"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="VolumetricGeometrySegment.AreaTop"/>.</value>
        public ParameterAccessor<double> AreaTop {
            get {
                return new ParameterAccessor<double>(this, "AreaTop");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="VolumetricGeometrySegment.Height"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="VolumetricGeometrySegment.Height"/>.</value>
        public ParameterAccessor<double> Height {
            get {
                // Height is a double with no sign or zero check here. Any volume computed from it
                // and the areas happens outside this class.
                return new ParameterAccessor<double>(this, "Height");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="VolumetricGeometrySegment.Position"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="VolumetricGeometrySegment.Position"/>.</value>
        public ParameterAccessor<double> Position {
            get {
                // Position is stored apart from Height. Nothing here orders segments or stops them
                // from overlapping.
                return new ParameterAccessor<double>(this, "Position");
            }
        }
    }
}
