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
    /// The attribute registers this class under TypeName. As an ITemplateBasedMachineObjectType, it
    /// carries the IsImmutable and IsEmbeddedResource flags, as the needle types do.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class LcInjectorValveType : MachineObjectData, ICopyable, ICreatable, ITemplateBasedMachineObjectType, IValveType
    {
        /// <summary>
        /// Type name for LcInjectorValveType MachineObjectData class type
        /// </summary>
        public new const string TypeName = "LcInjectorValveTypeDescription";

        /// <summary>
        /// Constructor of the strongly typed MachineObjectData class which
        /// represents an LcInjectorValveType
        /// </summary>
        /// <param name="dataObject"></param>
        internal LcInjectorValveType(MachineObjectData dataObject)
          : base(dataObject)
        {
        }

        /// <summary>
        /// Create a new copy of the object to be only useable as an update object
        /// </summary>
        /// <returns></returns>
        public LcInjectorValveType CreateUpdateObject()
        {
            // The base copy is re-wrapped as LcInjectorValveType, usable only as an update object.
            return base.CreateUpdateObject().ToModelObject<LcInjectorValveType>();
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Index zero throws if the ModelObject attribute is removed.
                return typeof(LcInjectorValveType).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        /// <summary>
        /// Accesses the IsImmutable parameter value
        /// </summary>
        public ParameterAccessor<bool> IsImmutable
        {
            get
            {
                // IsImmutable is read by name. Nothing in this class blocks writes when it is
                // true.
                return new ParameterAccessor<bool>(this, "IsImmutable");
            }
        }

        /// <summary>
        /// Accesses the IsEmbeddedResource parameter value
        /// </summary>
        public ParameterAccessor<bool> IsEmbeddedResource
        {
            get
            {
                return new ParameterAccessor<bool>(this, "IsEmbeddedResource");
            }
        }

        /// <summary>
        /// Accesses the ActiveLoadPosition parameter value
        /// </summary>
        public ParameterAccessor<double> ActiveLoadPosition
        {
            get
            {
                return new ParameterAccessor<double>(this, "ActiveLoadPosition");
            }
        }

        /// <summary>
        /// Accesses the StandbyInjectPosition parameter value
        /// </summary>
        public ParameterAccessor<double> StandbyInjectPosition
        {
            get
            {
                return new ParameterAccessor<double>(this, "StandbyInjectPosition");
            }
        }

        /// <summary>
        /// Accesses the HomePosition parameter value
        /// </summary>
        public ParameterAccessor<int> HomePosition
        {
            get
            {
                // HomePosition is an int here, while the valve classes hold it as a string. Any
                // copy between them needs a conversion.
                return new ParameterAccessor<int>(this, "HomePosition");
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
        /// Accesses the MoveDelay parameter value
        /// </summary>
        public ParameterAccessor<double> MoveDelay
        {
            get
            {
                // MoveDelay and SwitchTime are doubles in whatever time unit the stored parameters
                // use.
                return new ParameterAccessor<double>(this, "MoveDelay");
            }
        }

        /// <summary>
        /// Accesses the SyncPinLogic parameter value
        /// </summary>
        public ParameterAccessor<bool> SyncPinLogic
        {
            get
            {
                return new ParameterAccessor<bool>(this, "SyncPinLogic");
            }
        }
} 
} 
