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
    /// The attribute registers this class under TypeName. That string, not the C# class name, is
    /// what ties stored data to this wrapper, so changing it detaches existing records.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class NeedleTypeGeneric : MachineObjectData, ICopyable, ICreatable, ITemplateBasedMachineObjectType, INeedleType
    {
        /// <summary>
        /// Type name for NeedleTypeGeneric MachineObjectData class type
        /// </summary>
        public new const string TypeName = "NeedleTypeGenericDescription";

        /// <summary>
        /// Constructor of the strongly typed MachineObjectData class which
        /// represents an NeedleTypeGeneric
        /// </summary>
        /// <param name="dataObject"></param>
        internal NeedleTypeGeneric(MachineObjectData dataObject)
          : base(dataObject)
        {
        }

        /// <summary>
        /// Create a new copy of the object to be only useable as an update object
        /// </summary>
        /// <returns></returns>
        public NeedleTypeGeneric CreateUpdateObject()
        {
            // The base copy is re-wrapped as NeedleTypeGeneric so callers get the typed accessors.
            // The result is meant only for sending updates, not for use as a live object.
            return base.CreateUpdateObject().ToModelObject<NeedleTypeGeneric>();
        }

        /// <summary>
        /// This reads the registration attribute placed on this class. Since the lookup passes
        /// inherit false, a subclass does not inherit it.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Index zero throws if the ModelObject attribute above is removed. The "as" cast
                // yields null only if a different attribute type were returned.
                return typeof(NeedleTypeGeneric).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        /// <summary>
        /// Accesses the IsImmutable parameter value
        /// </summary>
        public ParameterAccessor<bool> IsImmutable
        {
            get
            {
                // Each get builds a fresh accessor bound by the string "IsImmutable". That string
                // must match the stored parameter name exactly, and renaming the property alone is
                // harmless while renaming the string is not.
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
                // The value is typed as double here. The stored parameter must convert to double
                // or reads through this accessor will not match.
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
                // PointStyle is held as an int code. The meaning of each number is defined outside
                // this class.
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
                // Gauge is kept as a string, not a number, so any comparison is textual.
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
                // NeedleFlangeType is an int code, like PointStyle and NeedleCoating, and is not
                // checked here.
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
                // PenDepthMax, PenVelMax and PenVelDef are separate parameters. Nothing in this
                // class keeps the default at or below the maximum.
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
                // BottomSense is a plain flag, read and written through the same accessor.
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
                // Each Max/Def pair, such as AspirateMax and AspirateDef, is stored independently.
                // No range check between them happens here.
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
                // AspirateDelayDef and DispenseDelayDef are doubles in whatever time unit the
                // stored parameter uses.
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
