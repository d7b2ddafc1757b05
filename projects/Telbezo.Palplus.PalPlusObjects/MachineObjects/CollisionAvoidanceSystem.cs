namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    using Telbezo.Palplus.PalPlusApi;
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.ParameterFramework;
    using Telbezo.Palplus.Base.Mathematics;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// Represents a machine object of type CollisionAvoidanceSystem as defined in the object library.
    /// </summary>
    /// <exclude />
    [ModelObject(ModelObjectType.MachineObject, "CollisionAvoidanceSystemDescription")]
    public class CollisionAvoidanceSystem : MachineObjectData, 
            IPermanent            {
        
        /// <summary>
        /// Must equal the description name in the attribute above.
        /// </summary>
        public const string TypeName = "CollisionAvoidanceSystemDescription";
        /// <summary>
        /// Wrapped from existing data inside this assembly only.
        /// </summary>
        internal CollisionAvoidanceSystem(MachineObjectData dataObject) : 
                base(dataObject)
        {
        }
        /// <summary>
        /// Creates a copy of this object that can be used for updating. The update object is subsequently used to update this object using <see cref="IModelObjectManagerService.ApplyUpdates"/>.
        /// </summary>
        public new CollisionAvoidanceSystem CreateUpdateObject() {
            // The copy is applied only through ApplyUpdates.
            return ((MachineObjectData)(base.CreateUpdateObject())).ToModelObject<CollisionAvoidanceSystem>();
        }
        private static ModelObjectAttribute Metadata {
            get {
                // Index zero is read unchecked, so a missing attribute throws.
                return ((ModelObjectAttribute)(typeof(CollisionAvoidanceSystem).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]));
            }
        }
        #region Parameters
        public ParameterAccessor<double> Timeout {
            get {return new ParameterAccessor<double>(this, "Timeout");}
        }
        public ParameterAccessor<bool> UseSharedSpace {
            get {return new ParameterAccessor<bool>(this, "UseSharedSpace");}
        }
        /// <summary>
        /// Left and right boundaries are independent parameters; nothing here checks their order.
        /// </summary>
        public ParameterAccessor<double> LeftBoundary {
            get {return new ParameterAccessor<double>(this, "LeftBoundary");}
        }
        public ParameterAccessor<double> RightBoundary {
            get {return new ParameterAccessor<double>(this, "RightBoundary");}
        }
        public ParameterAccessor<bool> StrictBoundaries {
            get {return new ParameterAccessor<bool>(this, "StrictBoundaries");}
        }
        #endregion
    }
}
