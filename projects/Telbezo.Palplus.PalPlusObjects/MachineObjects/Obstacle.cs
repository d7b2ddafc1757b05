namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    using Telbezo.Palplus.PalPlusApi;
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.ParameterFramework;
    using Telbezo.Palplus.Base.Mathematics;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// Represents a machine object of type Obstacle as defined in the object library.
    /// </summary>
    /// <exclude />
    [ModelObject(ModelObjectType.MachineObject, "ObstacleDescription")]
    public class Obstacle : MachineObjectData, 
            ICopyable, 
            IObstacle, 
            ITeachTarget, 
            ITeachable            {
        
        /// <summary>
        /// Must equal the description name in the attribute above.
        /// </summary>
        public const string TypeName = "ObstacleDescription";
        /// <summary>
        /// Built only by wrapping existing data in this assembly.
        /// </summary>
        internal Obstacle(MachineObjectData dataObject) : 
                base(dataObject)
        {
        }
        /// <summary>
        /// Creates a copy of this object that can be used for updating. The update object is subsequently used to update this object using <see cref="IModelObjectManagerService.ApplyUpdates"/>.
        /// </summary>
        public new Obstacle CreateUpdateObject() {
            // Edits to the copy apply only through ApplyUpdates.
            return ((MachineObjectData)(base.CreateUpdateObject())).ToModelObject<Obstacle>();
        }
        private static ModelObjectAttribute Metadata {
            get {
                // Fails with an index error if the attribute is removed.
                return ((ModelObjectAttribute)(typeof(Obstacle).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]));
            }
        }
        #region Parameters
        /// <summary>
        /// Extensions are read by name per access; nothing here checks they are positive.
        /// </summary>
        public ParameterAccessor<double> ExtensionX {
            get {return new ParameterAccessor<double>(this, "ExtensionX");}
        }
        public ParameterAccessor<double> ExtensionY {
            get {return new ParameterAccessor<double>(this, "ExtensionY");}
        }
        public ParameterAccessor<double> ExtensionZ {
            get {return new ParameterAccessor<double>(this, "ExtensionZ");}
        }
        #endregion
    }
}
