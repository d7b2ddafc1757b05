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
    /// The attribute registers this class under TypeName. It implements only ISelectorValve.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class SelectorValve : MachineObjectData, ISelectorValve
    {
        /// <summary>
        /// Type name for SelectorValve MachineObjectData class type
        /// </summary>
        public new const string TypeName = "SelectorValveDescription";

        /// <summary>
        /// Constructor of the strongly typed MachineObjectData class which
        /// represents an SelectorValve
        /// </summary>
        /// <param name="dataObject"></param>
        internal SelectorValve(MachineObjectData dataObject)
          : base(dataObject)
        {
        }

        /// <summary>
        /// Create a new copy of the object to be only useable as an update object
        /// </summary>
        /// <returns></returns>
        public SelectorValve CreateUpdateObject()
        {
            // The base copy is re-wrapped as SelectorValve, usable only as an update object.
            return base.CreateUpdateObject().ToModelObject<SelectorValve>();
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Index zero throws if the ModelObject attribute is removed.
                return typeof(SelectorValve).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        /// <summary>
        /// Accesses the NumberOfPorts parameter value
        /// </summary>
        public ParameterAccessor<int> NumberOfPorts
        {
            get
            {
                // NumberOfPorts, HomePositionPort and Port are separate ints. This class does not
                // keep the ports within NumberOfPorts.
                return new ParameterAccessor<int>(this, "NumberOfPorts");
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
        /// Accesses the OffsetPort1 parameter value
        /// </summary>
        public ParameterAccessor<double> OffsetPort1
        {
            get
            {
                // Only OffsetPort1 is exposed here, unlike DilutorValve, which has offsets for
                // ports 1 to 8.
                return new ParameterAccessor<double>(this, "OffsetPort1");
            }
        }

        /// <summary>
        /// Accesses the PortCountDirection parameter value
        /// </summary>
        public ParameterAccessor<int> PortCountDirection
        {
            get
            {
                // PortCountDirection is an int code whose values are defined outside this class.
                return new ParameterAccessor<int>(this, "PortCountDirection");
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
        /// Accesses the Port parameter value
        /// </summary>
        public ParameterAccessor<int> Port
        {
            get
            {
                return new ParameterAccessor<int>(this, "Port");
            }
        }

        /// <summary>
        /// Accesses the ValveDrivePosition parameter value
        /// </summary>
        public ParameterAccessor<double> ValveDrivePosition
        {
            get
            {
                // ValveDrivePosition is stored independently of Port.
                return new ParameterAccessor<double>(this, "ValveDrivePosition");
            }
        }
} 
} 
