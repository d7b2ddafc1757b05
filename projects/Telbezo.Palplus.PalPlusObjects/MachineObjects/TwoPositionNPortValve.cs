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
    /// The attribute registers this class under TypeName. It has the same parameters as
    /// LcInjectorValve except LcInjectorType.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class TwoPositionNPortValve : MachineObjectData, ITwoPositionNPortValve
    {
        /// <summary>
        /// Type name for TwoPositionNPortValve MachineObjectData class type
        /// </summary>
        public new const string TypeName = "TwoPositionNPortValveDescription";

        /// <summary>
        /// Constructor of the strongly typed MachineObjectData class which
        /// represents an TwoPositionNPortValve
        /// </summary>
        /// <param name="dataObject"></param>
        internal TwoPositionNPortValve(MachineObjectData dataObject)
          : base(dataObject)
        {
        }

        /// <summary>
        /// Create a new copy of the object to be only useable as an update object
        /// </summary>
        /// <returns></returns>
        public TwoPositionNPortValve CreateUpdateObject()
        {
            // The base copy is re-wrapped as TwoPositionNPortValve, usable only as an update
            // object.
            return base.CreateUpdateObject().ToModelObject<TwoPositionNPortValve>();
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Index zero throws if the ModelObject attribute is removed.
                return typeof(TwoPositionNPortValve).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        /// <summary>
        /// Accesses the ActiveLoadPosition parameter value
        /// </summary>
        public ParameterAccessor<double> ActiveLoadPosition
        {
            get
            {
                // ActiveLoadPosition and StandbyInjectPosition are independent doubles bound by
                // name.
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
        public ParameterAccessor<string> HomePosition
        {
            get
            {
                // HomePosition is a string here, matching LcInjectorValve.
                return new ParameterAccessor<string>(this, "HomePosition");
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
        /// Accesses the Velocity parameter value
        /// </summary>
        public ParameterAccessor<double> Velocity
        {
            get
            {
                return new ParameterAccessor<double>(this, "Velocity");
            }
        }

        /// <summary>
        /// Accesses the MoveDelay parameter value
        /// </summary>
        public ParameterAccessor<double> MoveDelay
        {
            get
            {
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

        /// <summary>
        /// Accesses the Status parameter value
        /// </summary>
        public ParameterAccessor<int> Status
        {
            get
            {
                // Status is an int code, uninterpreted in this class.
                return new ParameterAccessor<int>(this, "Status");
            }
        }

        /// <summary>
        /// Accesses the ValveDrivePosition parameter value
        /// </summary>
        public ParameterAccessor<double> ValveDrivePosition
        {
            get
            {
                return new ParameterAccessor<double>(this, "ValveDrivePosition");
            }
        }
} 
} 
