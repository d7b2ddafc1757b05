/*
 * Gives typed access to a machine object whose description type is DriveVDsiGantryDescription,
 * wrapping a MachineObjectData that internal code passes in. The class stores nothing itself:
 * every parameter property builds a ParameterAccessor that is bound to this object and a fixed
 * parameter name, and the type argument decides whether the value is read as int, double or bool.
 * CreateUpdateObject rewraps the base copy in this class so the same accessors work on it, and
 * Metadata reads the ModelObject attribute back by reflection.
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
    /// Represents a machine object of type DriveVDsiGantry as defined in the object library.
    /// </summary>
    /// <exclude />
    [ModelObject(ModelObjectType.MachineObject, "DriveVDsiGantryDescription")]
    public class DriveVDsiGantry : MachineObjectData, 
            IPalDriveLinear            {
        
        /// <summary>
        /// This must stay equal to the string in the ModelObject attribute on the class. The two
        /// are written separately, so changing one without the other makes TypeName and the
        /// attribute disagree.
        /// </summary>
        public const string TypeName = "DriveVDsiGantryDescription";
        /// <summary>
        /// The constructor is internal, so outside this assembly instances come only from library
        /// code such as ToModelObject. The data object is handed to the base unchanged.
        /// </summary>
        internal DriveVDsiGantry(MachineObjectData dataObject) : 
                base(dataObject)
        {
        }
        /// <summary>
        /// Creates a copy of this object that can be used for updating. The update object is subsequently used to update this object using <see cref="IModelObjectManagerService.ApplyUpdates"/>.
        /// </summary>
        public new DriveVDsiGantry CreateUpdateObject() {
            // The base copy is cast back to MachineObjectData and returned as DriveVDsiGantry, so
            // accessors taken from the result are bound to the update object, not to this one.
            // Because the method hides rather than overrides, calling it through a
            // MachineObjectData reference runs the base version and returns the untyped copy.
            return ((MachineObjectData)(base.CreateUpdateObject())).ToModelObject<DriveVDsiGantry>();
        }
        private static ModelObjectAttribute Metadata {
            get {
                // The attribute is read by reflection on every access, with inherit set to false.
                // Index 0 relies on the attribute sitting directly on this class; without it the
                // lookup throws IndexOutOfRangeException.
                return ((ModelObjectAttribute)(typeof(DriveVDsiGantry).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]));
            }
        }
        #region Parameters
        /// <summary>
        /// Each get returns a new accessor. The name is a plain string that the compiler does not
        /// check, so it must match the parameter in the description exactly.
        /// </summary>
        public ParameterAccessor<int> DeviceWriteMapId {
            get {return new ParameterAccessor<int>(this, "DeviceWriteMapId");}
        }
        public ParameterAccessor<int> DeviceError {
            get {return new ParameterAccessor<int>(this, "DeviceError");}
        }
        public ParameterAccessor<int> DeviceState {
            get {return new ParameterAccessor<int>(this, "DeviceState");}
        }
        public ParameterAccessor<double> DynRedFactor {
            get {return new ParameterAccessor<double>(this, "DynRedFactor");}
        }
        public ParameterAccessor<bool> IsCalibrated {
            get {return new ParameterAccessor<bool>(this, "IsCalibrated");}
        }
        public ParameterAccessor<bool> IsHomed {
            get {return new ParameterAccessor<bool>(this, "IsHomed");}
        }
        public ParameterAccessor<double> ActualPosition {
            get {return new ParameterAccessor<double>(this, "ActualPosition");}
        }
        public ParameterAccessor<double> PositionErrorLimit {
            get {return new ParameterAccessor<double>(this, "PositionErrorLimit");}
        }
        public ParameterAccessor<double> ReferencePosition {
            get {return new ParameterAccessor<double>(this, "ReferencePosition");}
        }
        public ParameterAccessor<double> EncoderIndexPosition {
            get {return new ParameterAccessor<double>(this, "EncoderIndexPosition");}
        }
        public ParameterAccessor<double> CollRetrDist {
            get {return new ParameterAccessor<double>(this, "CollRetrDist");}
        }
        public ParameterAccessor<double> CollRetrVel {
            get {return new ParameterAccessor<double>(this, "CollRetrVel");}
        }
        /// <summary>
        /// AxisLength, UpperAxisLimit and LowerAxisLimit are independent parameters. Nothing in
        /// this class ties them together or checks that the lower limit is below the upper one, and
        /// CheckAxisLimit is only a stored bool here.
        /// </summary>
        public ParameterAccessor<double> AxisLength {
            get {return new ParameterAccessor<double>(this, "AxisLength");}
        }
        public ParameterAccessor<bool> CheckAxisLimit {
            get {return new ParameterAccessor<bool>(this, "CheckAxisLimit");}
        }
        public ParameterAccessor<double> VelocityMax {
            get {return new ParameterAccessor<double>(this, "VelocityMax");}
        }
        public ParameterAccessor<double> AccelerationMax {
            get {return new ParameterAccessor<double>(this, "AccelerationMax");}
        }
        public ParameterAccessor<double> DecelerationMax {
            get {return new ParameterAccessor<double>(this, "DecelerationMax");}
        }
        public ParameterAccessor<double> JerkMax {
            get {return new ParameterAccessor<double>(this, "JerkMax");}
        }
        public ParameterAccessor<double> HomeDetCurr {
            get {return new ParameterAccessor<double>(this, "HomeDetCurr");}
        }
        public ParameterAccessor<double> HomeSpd {
            get {return new ParameterAccessor<double>(this, "HomeSpd");}
        }
        /// <summary>
        /// GearTransmissionRatio and the four conversion factors below are plain doubles. This
        /// class multiplies nothing by them, so reading a position or velocity here returns the
        /// stored value as it is.
        /// </summary>
        public ParameterAccessor<double> GearTransmissionRatio {
            get {return new ParameterAccessor<double>(this, "GearTransmissionRatio");}
        }
        public ParameterAccessor<double> LengthConversionFactor {
            get {return new ParameterAccessor<double>(this, "LengthConversionFactor");}
        }
        public ParameterAccessor<double> VelocityConversionFactor {
            get {return new ParameterAccessor<double>(this, "VelocityConversionFactor");}
        }
        public ParameterAccessor<double> AccelerationConversionFactor {
            get {return new ParameterAccessor<double>(this, "AccelerationConversionFactor");}
        }
        public ParameterAccessor<double> JerkConversionFactor {
            get {return new ParameterAccessor<double>(this, "JerkConversionFactor");}
        }
        public ParameterAccessor<double> IdxToEdgeTol {
            get {return new ParameterAccessor<double>(this, "IdxToEdgeTol");}
        }
        public ParameterAccessor<double> UpperAxisLimit {
            get {return new ParameterAccessor<double>(this, "UpperAxisLimit");}
        }
        public ParameterAccessor<double> LowerAxisLimit {
            get {return new ParameterAccessor<double>(this, "LowerAxisLimit");}
        }
        #endregion
    }
}
