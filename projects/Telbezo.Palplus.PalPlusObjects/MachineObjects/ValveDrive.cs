// this class is generated
namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Reflection;
    using Base;
    using PalPlusApi;
    using Base.ParameterFramework;
    using System.Xml.Serialization;
    using PalPlusObjects;

    /// <summary>
    /// The attribute registers this class under TypeName. IDataPublisher marks it as a source of
    /// published values, such as the device state and position parameters below.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class ValveDrive : MachineObjectData, IIdentifiableObject, IObstacle, IDataPublisher, IValveDrive
    {
        /// <summary>
        /// Type name for ValveDrive MachineObjectData class type
        /// </summary>
        public new const string TypeName = "ValveDriveDescription";

        /// <summary>
        /// Constructor of the strongly typed MachineObjectData class which
        /// represents an ValveDrive
        /// </summary>
        /// <param name="dataObject"></param>
        internal ValveDrive(MachineObjectData dataObject)
          : base(dataObject)
        {
        }

        /// <summary>
        /// Create a new copy of the object to be only useable as an update object
        /// </summary>
        /// <returns></returns>
        public ValveDrive CreateUpdateObject()
        {
            // The base copy is re-wrapped as ValveDrive, usable only as an update object.
            return base.CreateUpdateObject().ToModelObject<ValveDrive>();
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Index zero throws if the ModelObject attribute is removed.
                return typeof(ValveDrive).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        /// <summary>
        /// Accesses the DeviceWriteMapId parameter value
        /// </summary>
        public ParameterAccessor<int> DeviceWriteMapId
        {
            get
            {
                // DeviceWriteMapId is an int identifier read by name. Its meaning is defined
                // outside this class.
                return new ParameterAccessor<int>(this, "DeviceWriteMapId");
            }
        }

        /// <summary>
        /// Accesses the DeviceError parameter value
        /// </summary>
        public ParameterAccessor<int> DeviceError
        {
            get
            {
                // DeviceError and DeviceState are int codes with no interpretation here.
                return new ParameterAccessor<int>(this, "DeviceError");
            }
        }

        /// <summary>
        /// Accesses the DeviceState parameter value
        /// </summary>
        public ParameterAccessor<int> DeviceState
        {
            get
            {
                return new ParameterAccessor<int>(this, "DeviceState");
            }
        }

        /// <summary>
        /// Accesses the DynRedFactor parameter value
        /// </summary>
        public ParameterAccessor<double> DynRedFactor
        {
            get
            {
                // DynRedFactor is a double stored as given, with no range check.
                return new ParameterAccessor<double>(this, "DynRedFactor");
            }
        }

        /// <summary>
        /// Accesses the IsCalibrated parameter value
        /// </summary>
        public ParameterAccessor<bool> IsCalibrated
        {
            get
            {
                // IsCalibrated and IsHomed are independent flags. Nothing here ties one to the
                // other.
                return new ParameterAccessor<bool>(this, "IsCalibrated");
            }
        }

        /// <summary>
        /// Accesses the IsHomed parameter value
        /// </summary>
        public ParameterAccessor<bool> IsHomed
        {
            get
            {
                return new ParameterAccessor<bool>(this, "IsHomed");
            }
        }

        /// <summary>
        /// Accesses the ActualPosition parameter value
        /// </summary>
        public ParameterAccessor<double> ActualPosition
        {
            get
            {
                // ActualPosition, RawPosition, ReferencePosition and ReferencePositionOffset are
                // separate stored values. Any relation between them is computed elsewhere.
                return new ParameterAccessor<double>(this, "ActualPosition");
            }
        }

        /// <summary>
        /// Accesses the ValveType parameter value
        /// </summary>
        public ParameterAccessor<Base.MachineObjectReference> ValveType
        {
            get
            {
                // ValveType is a MachineObjectReference to another machine object, not a copy of
                // it.
                return new ParameterAccessor<Base.MachineObjectReference>(this, "ValveType");
            }
        }

        /// <summary>
        /// Accesses the ValveTypeConfig parameter value
        /// </summary>
        public ParameterAccessor<string> ValveTypeConfig
        {
            get
            {
                // ValveTypeConfig is a separate string parameter alongside the ValveType
                // reference.
                return new ParameterAccessor<string>(this, "ValveTypeConfig");
            }
        }

        /// <summary>
        /// Accesses the RawPosition parameter value
        /// </summary>
        public ParameterAccessor<double> RawPosition
        {
            get
            {
                return new ParameterAccessor<double>(this, "RawPosition");
            }
        }

        /// <summary>
        /// Accesses the ReferencePositionOffset parameter value
        /// </summary>
        public ParameterAccessor<double> ReferencePositionOffset
        {
            get
            {
                return new ParameterAccessor<double>(this, "ReferencePositionOffset");
            }
        }

        /// <summary>
        /// Accesses the ReferencePosition parameter value
        /// </summary>
        public ParameterAccessor<double> ReferencePosition
        {
            get
            {
                return new ParameterAccessor<double>(this, "ReferencePosition");
            }
        }

        /// <summary>
        /// Accesses the HomeSpd parameter value
        /// </summary>
        public ParameterAccessor<double> HomeSpd
        {
            get
            {
                return new ParameterAccessor<double>(this, "HomeSpd");
            }
        }

        /// <summary>
        /// Accesses the GearTransmissionRatio parameter value
        /// </summary>
        public ParameterAccessor<double> GearTransmissionRatio
        {
            get
            {
                // GearTransmissionRatio and the three conversion factors are plain doubles. A zero
                // value is not rejected here.
                return new ParameterAccessor<double>(this, "GearTransmissionRatio");
            }
        }

        /// <summary>
        /// Accesses the LengthConversionFactor parameter value
        /// </summary>
        public ParameterAccessor<double> LengthConversionFactor
        {
            get
            {
                return new ParameterAccessor<double>(this, "LengthConversionFactor");
            }
        }

        /// <summary>
        /// Accesses the VelocityConversionFactor parameter value
        /// </summary>
        public ParameterAccessor<double> VelocityConversionFactor
        {
            get
            {
                return new ParameterAccessor<double>(this, "VelocityConversionFactor");
            }
        }

        /// <summary>
        /// Accesses the AccelerationConversionFactor parameter value
        /// </summary>
        public ParameterAccessor<double> AccelerationConversionFactor
        {
            get
            {
                return new ParameterAccessor<double>(this, "AccelerationConversionFactor");
            }
        }

        /// <summary>
        /// Accesses the PositionError parameter value
        /// </summary>
        public ParameterAccessor<double> PositionError
        {
            get
            {
                return new ParameterAccessor<double>(this, "PositionError");
            }
        }

        /// <summary>
        /// Accesses the ShowLocation parameter value
        /// </summary>
        public ParameterAccessor<bool> ShowLocation
        {
            get
            {
                return new ParameterAccessor<bool>(this, "ShowLocation");
            }
        }

        /// <summary>
        /// Accesses the SwitchCount parameter value
        /// </summary>
        public ParameterAccessor<int> SwitchCount
        {
            get
            {
                // SwitchCount is an int, so it is bounded by int range.
                return new ParameterAccessor<int>(this, "SwitchCount");
            }
        }

        /// <summary>
        /// Accesses the CumulatedDrive parameter value
        /// </summary>
        public ParameterAccessor<double> CumulatedDrive
        {
            get
            {
                // CumulatedDrive is a double total held as a stored parameter.
                return new ParameterAccessor<double>(this, "CumulatedDrive");
            }
        }
} 
} 
