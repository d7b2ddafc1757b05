namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    using Telbezo.Palplus.PalPlusApi;
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.ParameterFramework;
    using Telbezo.Palplus.Base.Mathematics;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// Represents a machine object of type BarcodeReader as defined in the object library.
    /// </summary>
    /// <exclude />
    [ModelObject(ModelObjectType.MachineObject, "BarcodeReaderDescription")]
    public class BarcodeReader : MachineObjectData, 
            IObstacle, 
            ITeachTarget, 
            ITeachable, 
            IComposite            {
        
        /// <summary>
        /// Must equal the description name in the attribute above.
        /// </summary>
        public const string TypeName = "BarcodeReaderDescription";
        /// <summary>
        /// Built only by wrapping existing data, never from scratch.
        /// </summary>
        internal BarcodeReader(MachineObjectData dataObject) : 
                base(dataObject)
        {
        }
        /// <summary>
        /// Creates a copy of this object that can be used for updating. The update object is subsequently used to update this object using <see cref="IModelObjectManagerService.ApplyUpdates"/>.
        /// </summary>
        public new BarcodeReader CreateUpdateObject() {
            // Edits to the returned copy take effect only after ApplyUpdates.
            return ((MachineObjectData)(base.CreateUpdateObject())).ToModelObject<BarcodeReader>();
        }
        private static ModelObjectAttribute Metadata {
            get {
                // Fails with an index error if the ModelObject attribute is removed.
                return ((ModelObjectAttribute)(typeof(BarcodeReader).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]));
            }
        }
        #region Parameters
        public ParameterAccessor<int> Mode {
            // Accessors are fresh per read and bound by parameter name, so they track the stored
            // value and break silently on a rename.
            get {return new ParameterAccessor<int>(this, "Mode");}
        }
        public ParameterAccessor<int> Retries {
            get {return new ParameterAccessor<int>(this, "Retries");}
        }
        public ParameterAccessor<double> Speed {
            get {return new ParameterAccessor<double>(this, "Speed");}
        }
        #endregion
    }
}
