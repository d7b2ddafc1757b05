/*
 * Gives typed access to a machine object with description type WellPlateTypeRectangleDescription,
 * wrapping a MachineObjectData from internal code. Its parameters are read as bool, double, int,
 * Vector or MachineObjectReference, so one object mixes plain values, vectors and a link to
 * another machine object. Each property builds a fresh accessor bound to this object and a fixed
 * name. CreateUpdateObject rewraps the base copy in this class, and Metadata reads the ModelObject
 * attribute back by reflection.
 */
namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    using Telbezo.Palplus.PalPlusApi;
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.ParameterFramework;
    using Telbezo.Palplus.Base.Mathematics;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// Represents a machine object of type WellPlateTypeRectangle as defined in the object library.
    /// </summary>
    /// <exclude />
    [ModelObject(ModelObjectType.MachineObject, "WellPlateTypeRectangleDescription")]
    public class WellPlateTypeRectangle : MachineObjectData, 
            ICopyable, 
            ITemplateBasedMachineObjectType, 
            IWellPlateType            {
        
        public const string TypeName = "WellPlateTypeRectangleDescription";
        internal WellPlateTypeRectangle(MachineObjectData dataObject) : 
                base(dataObject)
        {
        }
        /// <summary>
        /// Creates a copy of this object that can be used for updating. The update object is subsequently used to update this object using <see cref="IModelObjectManagerService.ApplyUpdates"/>.
        /// </summary>
        public new WellPlateTypeRectangle CreateUpdateObject() {
            // The copy from the base is returned as WellPlateTypeRectangle, so its accessors act
            // on the update object rather than this one. Through a MachineObjectData reference the
            // hidden base method runs instead.
            return ((MachineObjectData)(base.CreateUpdateObject())).ToModelObject<WellPlateTypeRectangle>();
        }
        private static ModelObjectAttribute Metadata {
            get {
                // Reflection runs on every access, and the unchecked index 0 relies on the
                // attribute above the class.
                return ((ModelObjectAttribute)(typeof(WellPlateTypeRectangle).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]));
            }
        }
        #region Parameters
        /// <summary>
        /// IsImmutable and IsEmbeddedResource are ordinary bool parameters here. This class does
        /// not consult them, and its accessors are built the same way whether they are true or
        /// false.
        /// </summary>
        public ParameterAccessor<bool> IsImmutable {
            get {return new ParameterAccessor<bool>(this, "IsImmutable");}
        }
        public ParameterAccessor<bool> IsEmbeddedResource {
            get {return new ParameterAccessor<bool>(this, "IsEmbeddedResource");}
        }
        public ParameterAccessor<double> CavityDepth {
            get {return new ParameterAccessor<double>(this, "CavityDepth");}
        }
        public ParameterAccessor<double> CavityDiameter {
            get {return new ParameterAccessor<double>(this, "CavityDiameter");}
        }
        /// <summary>
        /// This is read as a Vector from the mathematics namespace rather than as separate X, Y and
        /// Z doubles.
        /// </summary>
        public ParameterAccessor<Vector> SlotOffset {
            get {return new ParameterAccessor<Vector>(this, "SlotOffset");}
        }
        public ParameterAccessor<double> ZTolerance {
            get {return new ParameterAccessor<double>(this, "ZTolerance");}
        }
        public ParameterAccessor<double> TotalRowLengthY {
            get {return new ParameterAccessor<double>(this, "TotalRowLengthY");}
        }
        public ParameterAccessor<double> TotalColumnLengthX {
            get {return new ParameterAccessor<double>(this, "TotalColumnLengthX");}
        }
        /// <summary>
        /// Rows and Columns are ints kept apart from TotalRowLengthY and TotalColumnLengthX. This
        /// class derives nothing from them, so a plate with zero rows or columns is not rejected
        /// here.
        /// </summary>
        public ParameterAccessor<int> Rows {
            get {return new ParameterAccessor<int>(this, "Rows");}
        }
        public ParameterAccessor<int> Columns {
            get {return new ParameterAccessor<int>(this, "Columns");}
        }
        public ParameterAccessor<double> LengthX {
            get {return new ParameterAccessor<double>(this, "LengthX");}
        }
        public ParameterAccessor<double> LengthY {
            get {return new ParameterAccessor<double>(this, "LengthY");}
        }
        public ParameterAccessor<double> LengthZ {
            get {return new ParameterAccessor<double>(this, "LengthZ");}
        }
            public ParameterAccessor<Vector> FirstSampleOffset {
                get {return new ParameterAccessor<Vector>(this, "FirstSampleOffset");}
            }
        public ParameterAccessor<int> IndexingOrientation {
            get {return new ParameterAccessor<int>(this, "IndexingOrientation");}
        }
        public ParameterAccessor<int> SlotSpan {
            get {return new ParameterAccessor<int>(this, "SlotSpan");}
        }
        public ParameterAccessor<double> MaxVolume {
            get {return new ParameterAccessor<double>(this, "MaxVolume");}
        }
        public ParameterAccessor<double> PenetrationSpeed {
            get {return new ParameterAccessor<double>(this, "PenetrationSpeed");}
        }
        public ParameterAccessor<double> DepenetrationSpeed {
            get {return new ParameterAccessor<double>(this, "DepenetrationSpeed");}
        }
        public ParameterAccessor<double> DefNdlPenetrDepth {
            get {return new ParameterAccessor<double>(this, "DefNdlPenetrDepth");}
        }
        public ParameterAccessor<bool> SupportsBottomSense {
            get {return new ParameterAccessor<bool>(this, "SupportsBottomSense");}
        }
        public ParameterAccessor<bool> HasFoil {
            get {return new ParameterAccessor<bool>(this, "HasFoil");}
        }
        /// <summary>
        /// This links to another machine object by reference rather than holding a value, alongside
        /// the CavityDepth and CavityDiameter doubles above.
        /// </summary>
        public ParameterAccessor<MachineObjectReference> CavityGeometry {
            get {return new ParameterAccessor<MachineObjectReference>(this, "CavityGeometry");}
        }
        #endregion
    }
}
