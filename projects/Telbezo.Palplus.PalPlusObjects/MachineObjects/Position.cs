namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    using Telbezo.Palplus.PalPlusApi;
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.ParameterFramework;
    using Telbezo.Palplus.Base.Mathematics;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// Represents a machine object of type Position as defined in the object library.
    /// </summary>
    /// <exclude />
    [ModelObject(ModelObjectType.MachineObject, "PositionDescription")]
    public class Position : MachineObjectData, 
            ICopyable, 
            ITeachTarget, 
            ITeachable            {
        
        /// <summary>
        /// Must equal the description name in the attribute above.
        /// </summary>
        public const string TypeName = "PositionDescription";
        /// <summary>
        /// Made only by wrapping existing data.
        /// </summary>
        internal Position(MachineObjectData dataObject) : 
                base(dataObject)
        {
        }
        /// <summary>
        /// Creates a copy of this object that can be used for updating. The update object is subsequently used to update this object using <see cref="IModelObjectManagerService.ApplyUpdates"/>.
        /// </summary>
        public new Position CreateUpdateObject() {
            // Changes to the copy reach this object only via ApplyUpdates.
            return ((MachineObjectData)(base.CreateUpdateObject())).ToModelObject<Position>();
        }
        private static ModelObjectAttribute Metadata {
            get {
                // Throws if the ModelObject attribute is missing; this type declares no parameter
                // accessors.
                return ((ModelObjectAttribute)(typeof(Position).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]));
            }
        }
    }
}
