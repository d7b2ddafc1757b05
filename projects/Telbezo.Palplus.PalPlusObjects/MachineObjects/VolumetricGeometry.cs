namespace Telbezo.Palplus.PalPlusObjects.MachineObjects {
    using Telbezo.Palplus.PalPlusApi;
    using Telbezo.Palplus.Base;
    using NLog;
    /// <summary>
    /// Provides a reusable template describing a volumetric geometry.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class VolumetricGeometry : MachineObjectData, ICopyable, ICreatable, ITemplateBasedMachineObjectType, IVolumetricGeometry, ITemplateBasedMachineObject, IComposite {
        /// <summary>
        /// Gets the name of the type.
        /// </summary>
        /// <value>The name of the type.</value>
        public const string TypeName = "VolumetricGeometryDescription";

        /// <summary>
        /// Only code inside this assembly can wrap a data object in this type. The geometry's data
        /// lives entirely in the base object.
        /// </summary>
        internal VolumetricGeometry(MachineObjectData dataObject) : 
                base(dataObject) {
        }

        /// <summary>
        /// Creates a new object for writing and additionally locks the associated model if applicable. <para>Only call this method if you are the owner of the model.</para>
        /// </summary>
        /// <returns>The newly created object.</returns>
        public new VolumetricGeometry CreateUpdateObject() {
            // This hides the base method with `new`. A caller needs the concrete type to receive a
            // VolumetricGeometry. The base call, with its model locking, runs first.
            return base.CreateUpdateObject().ToModelObject<VolumetricGeometry>();
        }

        private static ModelObjectAttribute Metadata {
            get {
                // The [0] index throws if the ModelObject attribute is removed from this class,
                // since inheritance is off.
                return typeof(VolumetricGeometry).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="VolumetricGeometry.IsImmutable"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="VolumetricGeometry.IsImmutable"/>.</value>
        public ParameterAccessor<bool> IsImmutable {
            get {
                // Only the two template flags are exposed here. Segment values are read through
                // VolumetricGeometrySegment.
                return new ParameterAccessor<bool>(this, "IsImmutable");
            }
        }

        /// <summary>
        /// Gets the parameter accessor for <see paramref="VolumetricGeometry.IsEmbeddedResource"/>.
        /// </summary>
        /// <value>The parameter accessor for <see paramref="VolumetricGeometry.IsEmbeddedResource"/>.</value>
        public ParameterAccessor<bool> IsEmbeddedResource {
            get {
                // The key "IsEmbeddedResource" is read through a new accessor on every get.
                return new ParameterAccessor<bool>(this, "IsEmbeddedResource");
            }
        }
    }
}
