namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    using Telbezo.Palplus.PalPlusApi;
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.ParameterFramework;
    using Telbezo.Palplus.Base.Mathematics;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// Represents a machine object of type BarcodeScanner as defined in the object library.
    /// </summary>
    /// <exclude />
    [ModelObject(ModelObjectType.MachineObject, "BarcodeScannerDescription")]
    public class BarcodeScanner : MachineObjectData, 
            IPalBusObject            {
        
        /// <summary>
        /// Must equal the description name in the attribute above; both identify the type.
        /// </summary>
        public const string TypeName = "BarcodeScannerDescription";
        /// <summary>
        /// Only reachable through wrapping existing data inside this assembly.
        /// </summary>
        internal BarcodeScanner(MachineObjectData dataObject) : 
                base(dataObject)
        {
        }
        /// <summary>
        /// Creates a copy of this object that can be used for updating. The update object is subsequently used to update this object using <see cref="IModelObjectManagerService.ApplyUpdates"/>.
        /// </summary>
        public new BarcodeScanner CreateUpdateObject() {
            // The copy stays separate from this object until ApplyUpdates applies it.
            return ((MachineObjectData)(base.CreateUpdateObject())).ToModelObject<BarcodeScanner>();
        }
        private static ModelObjectAttribute Metadata {
            get {
                // Takes the first ModelObject attribute without a length check, so removing the
                // attribute throws here.
                return ((ModelObjectAttribute)(typeof(BarcodeScanner).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]));
            }
        }
        #region Parameters
        public ParameterAccessor<int> DeviceWriteMapId {
            // Parameters are looked up by string name on each access; a renamed library entry is
            // not caught by the compiler.
            get {return new ParameterAccessor<int>(this, "DeviceWriteMapId");}
        }
        public ParameterAccessor<int> DeviceError {
            get {return new ParameterAccessor<int>(this, "DeviceError");}
        }
        public ParameterAccessor<int> DeviceState {
            get {return new ParameterAccessor<int>(this, "DeviceState");}
        }
        public ParameterAccessor<bool> BeepAfterDecode {
            get {return new ParameterAccessor<bool>(this, "BeepAfterDecode");}
        }
        public ParameterAccessor<bool> BidirectionalRedundancy {
            get {return new ParameterAccessor<bool>(this, "BidirectionalRedundancy");}
        }
        public ParameterAccessor<bool> IsWideAngle {
            get {return new ParameterAccessor<bool>(this, "IsWideAngle");}
        }
        #endregion
    }
}
