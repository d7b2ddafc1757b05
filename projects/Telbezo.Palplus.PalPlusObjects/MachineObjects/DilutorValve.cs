// this class is generated
namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    using Base;
    using PalPlusApi;
    using System;
    using Base.ParameterFramework;
    using System.Xml.Serialization;
    using PalPlusObjects;

    /// <summary>
    /// The attribute registers this class under TypeName. It implements only IDilutorValve.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class DilutorValve : MachineObjectData, IDilutorValve
    {
        /// <summary>
        /// Type name for DilutorValve MachineObjectData class type
        /// </summary>
        public new const string TypeName = "DilutorValveDescription";

        /// <summary>
        /// Constructor of the strongly typed MachineObjectData class which
        /// represents an DilutorValve
        /// </summary>
        /// <param name="dataObject"></param>
        internal DilutorValve(MachineObjectData dataObject)
          : base(dataObject)
        {
        }

        /// <summary>
        /// Create a new copy of the object to be only useable as an update object
        /// </summary>
        /// <returns></returns>
        public DilutorValve CreateUpdateObject()
        {
            // The base copy is re-wrapped as DilutorValve, usable only as an update object.
            return base.CreateUpdateObject().ToModelObject<DilutorValve>();
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Index zero throws if the ModelObject attribute is removed.
                return typeof(DilutorValve).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        /// <summary>
        /// Accesses the NumberOfPorts parameter value
        /// </summary>
        public ParameterAccessor<int> NumberOfPorts
        {
            get
            {
                // NumberOfPorts does not limit which offset accessors exist. All eight are always
                // exposed.
                return new ParameterAccessor<int>(this, "NumberOfPorts");
            }
        }

        /// <summary>
        /// Accesses the ToolPositionPort parameter value
        /// </summary>
        public ParameterAccessor<int> ToolPositionPort
        {
            get
            {
                // ToolPositionPort, HomePositionPort, PlungerHomingPositionPort and
                // CurrentPositionPort are ints. None of them is checked against NumberOfPorts
                // here.
                return new ParameterAccessor<int>(this, "ToolPositionPort");
            }
        }

        /// <summary>
        /// Accesses the HomePositionPort parameter value
        /// </summary>
        public ParameterAccessor<int> HomePositionPort
        {
            get
            {
                return new ParameterAccessor<int>(this, "HomePositionPort");
            }
        }

        /// <summary>
        /// Accesses the PlungerHomingPositionPort parameter value
        /// </summary>
        public ParameterAccessor<int> PlungerHomingPositionPort
        {
            get
            {
                return new ParameterAccessor<int>(this, "PlungerHomingPositionPort");
            }
        }

        /// <summary>
        /// Accesses the CurrentPositionPort parameter value
        /// </summary>
        public ParameterAccessor<int> CurrentPositionPort
        {
            get
            {
                return new ParameterAccessor<int>(this, "CurrentPositionPort");
            }
        }

        /// <summary>
        /// Accesses the OffsetPort1 parameter value
        /// </summary>
        public ParameterAccessor<double> OffsetPort1
        {
            get
            {
                // Each port offset is a separate named parameter. Adding a port needs a new
                // accessor and a matching stored name, such as "OffsetPort9".
                return new ParameterAccessor<double>(this, "OffsetPort1");
            }
        }

        /// <summary>
        /// Accesses the OffsetPort2 parameter value
        /// </summary>
        public ParameterAccessor<double> OffsetPort2
        {
            get
            {
                return new ParameterAccessor<double>(this, "OffsetPort2");
            }
        }

        /// <summary>
        /// Accesses the OffsetPort3 parameter value
        /// </summary>
        public ParameterAccessor<double> OffsetPort3
        {
            get
            {
                return new ParameterAccessor<double>(this, "OffsetPort3");
            }
        }

        /// <summary>
        /// Accesses the OffsetPort4 parameter value
        /// </summary>
        public ParameterAccessor<double> OffsetPort4
        {
            get
            {
                return new ParameterAccessor<double>(this, "OffsetPort4");
            }
        }

        /// <summary>
        /// Accesses the OffsetPort5 parameter value
        /// </summary>
        public ParameterAccessor<double> OffsetPort5
        {
            get
            {
                return new ParameterAccessor<double>(this, "OffsetPort5");
            }
        }

        /// <summary>
        /// Accesses the OffsetPort6 parameter value
        /// </summary>
        public ParameterAccessor<double> OffsetPort6
        {
            get
            {
                return new ParameterAccessor<double>(this, "OffsetPort6");
            }
        }

        /// <summary>
        /// Accesses the OffsetPort7 parameter value
        /// </summary>
        public ParameterAccessor<double> OffsetPort7
        {
            get
            {
                return new ParameterAccessor<double>(this, "OffsetPort7");
            }
        }

        /// <summary>
        /// Accesses the OffsetPort8 parameter value
        /// </summary>
        public ParameterAccessor<double> OffsetPort8
        {
            get
            {
                return new ParameterAccessor<double>(this, "OffsetPort8");
            }
        }

        /// <summary>
        /// Accesses the SwitchTime parameter value
        /// </summary>
        public ParameterAccessor<double> SwitchTime
        {
            get
            {
                return new ParameterAccessor<double>(this, "SwitchTime");
            }
        }

        /// <summary>
        /// Accesses the ValveDrivePosition parameter value
        /// </summary>
        public ParameterAccessor<double> ValveDrivePosition
        {
            get
            {
                // ValveDrivePosition is stored independently of CurrentPositionPort.
                return new ParameterAccessor<double>(this, "ValveDrivePosition");
            }
        }
} 
} 
