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
    /// The attribute registers this class under TypeName. It carries the same parameter set as
    /// NeedleTypeGeneric but is stored as a separate type.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class NeedleTypeSmart : MachineObjectData, ICopyable, ICreatable, ITemplateBasedMachineObjectType, INeedleType
    {
        /// <summary>
        /// Type name for NeedleTypeSmart MachineObjectData class type
        /// </summary>
        public new const string TypeName = "NeedleTypeSmartDescription";

        /// <summary>
        /// Constructor of the strongly typed MachineObjectData class which
        /// represents an NeedleTypeSmart
        /// </summary>
        /// <param name="dataObject"></param>
        internal NeedleTypeSmart(MachineObjectData dataObject)
          : base(dataObject)
        {
        }

        /// <summary>
        /// Create a new copy of the object to be only useable as an update object
        /// </summary>
        /// <returns></returns>
        public NeedleTypeSmart CreateUpdateObject()
        {
            // The base copy is re-wrapped as NeedleTypeSmart. It is intended only as an update
            // object.
            return base.CreateUpdateObject().ToModelObject<NeedleTypeSmart>();
        }

        /// <summary>
        /// This reads the ModelObject attribute declared directly on NeedleTypeSmart, because
        /// inherit is false.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                // This throws if the ModelObject attribute is removed, since element zero is read
                // unconditionally.
                return typeof(NeedleTypeSmart).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        /// <summary>
        /// Accesses the IsImmutable parameter value
        /// </summary>
        public ParameterAccessor<bool> IsImmutable
        {
            get
            {
                // A new accessor is created on every get and bound by name. The literal must match
                // the stored parameter name.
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
        /// Accesses the NeedleLength parameter value
        /// </summary>
        public ParameterAccessor<double> NeedleLength
        {
            get
            {
                return new ParameterAccessor<double>(this, "NeedleLength");
            }
        }

        /// <summary>
        /// Accesses the PointStyle parameter value
        /// </summary>
        public ParameterAccessor<int> PointStyle
        {
            get
            {
                // PointStyle is an int code whose values are defined outside this class.
                return new ParameterAccessor<int>(this, "PointStyle");
            }
        }

        /// <summary>
        /// Accesses the Gauge parameter value
        /// </summary>
        public ParameterAccessor<string> Gauge
        {
            get
            {
                // Gauge is a string, so it is compared as text rather than numerically.
                return new ParameterAccessor<string>(this, "Gauge");
            }
        }

        /// <summary>
        /// Accesses the NeedleOutDia parameter value
        /// </summary>
        public ParameterAccessor<double> NeedleOutDia
        {
            get
            {
                return new ParameterAccessor<double>(this, "NeedleOutDia");
            }
        }

        /// <summary>
        /// Accesses the NeedleInnerDia parameter value
        /// </summary>
        public ParameterAccessor<double> NeedleInnerDia
        {
            get
            {
                return new ParameterAccessor<double>(this, "NeedleInnerDia");
            }
        }

        /// <summary>
        /// Accesses the NeedleFlangeType parameter value
        /// </summary>
        public ParameterAccessor<int> NeedleFlangeType
        {
            get
            {
                return new ParameterAccessor<int>(this, "NeedleFlangeType");
            }
        }

        /// <summary>
        /// Accesses the NeedleCoating parameter value
        /// </summary>
        public ParameterAccessor<int> NeedleCoating
        {
            get
            {
                return new ParameterAccessor<int>(this, "NeedleCoating");
            }
        }

        /// <summary>
        /// Accesses the PenDepthMax parameter value
        /// </summary>
        public ParameterAccessor<double> PenDepthMax
        {
            get
            {
                // No relation between the maximum and default values is enforced here. Each is a
                // separate named parameter.
                return new ParameterAccessor<double>(this, "PenDepthMax");
            }
        }

        /// <summary>
        /// Accesses the PenVelMax parameter value
        /// </summary>
        public ParameterAccessor<double> PenVelMax
        {
            get
            {
                return new ParameterAccessor<double>(this, "PenVelMax");
            }
        }

        /// <summary>
        /// Accesses the PenVelDef parameter value
        /// </summary>
        public ParameterAccessor<double> PenVelDef
        {
            get
            {
                return new ParameterAccessor<double>(this, "PenVelDef");
            }
        }

        /// <summary>
        /// Accesses the BottomSense parameter value
        /// </summary>
        public ParameterAccessor<bool> BottomSense
        {
            get
            {
                return new ParameterAccessor<bool>(this, "BottomSense");
            }
        }

        /// <summary>
        /// Accesses the AspirateMax parameter value
        /// </summary>
        public ParameterAccessor<double> AspirateMax
        {
            get
            {
                // AspirateMax and AspirateDef are read independently through separate accessors.
                return new ParameterAccessor<double>(this, "AspirateMax");
            }
        }

        /// <summary>
        /// Accesses the AspirateDef parameter value
        /// </summary>
        public ParameterAccessor<double> AspirateDef
        {
            get
            {
                return new ParameterAccessor<double>(this, "AspirateDef");
            }
        }

        /// <summary>
        /// Accesses the AspirateDelayDef parameter value
        /// </summary>
        public ParameterAccessor<double> AspirateDelayDef
        {
            get
            {
                return new ParameterAccessor<double>(this, "AspirateDelayDef");
            }
        }

        /// <summary>
        /// Accesses the DispenseMax parameter value
        /// </summary>
        public ParameterAccessor<double> DispenseMax
        {
            get
            {
                // DispenseMax and DispenseDef are stored as separate parameters, the same as the
                // aspirate pair.
                return new ParameterAccessor<double>(this, "DispenseMax");
            }
        }

        /// <summary>
        /// Accesses the DispenseDef parameter value
        /// </summary>
        public ParameterAccessor<double> DispenseDef
        {
            get
            {
                return new ParameterAccessor<double>(this, "DispenseDef");
            }
        }

        /// <summary>
        /// Accesses the DispenseDelayDef parameter value
        /// </summary>
        public ParameterAccessor<double> DispenseDelayDef
        {
            get
            {
                return new ParameterAccessor<double>(this, "DispenseDelayDef");
            }
        }
} 
} 
