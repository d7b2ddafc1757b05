using System;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Binds this wrapper to "ToolDilutor_80Description"; the attribute string and TypeName must
    /// stay identical for the reflection lookup in Metadata.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, "ToolDilutor_80Description")]
    public class ToolDilutor_80 : MachineObjectData, IToolDilutor
    {
        /// <summary>
        /// Same string as the ModelObject attribute; both must change together.
        /// </summary>
        public const string TypeName = "ToolDilutor_80Description";

        internal ToolDilutor_80(MachineObjectData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Generator will create a create update object function for the object (refer to ROW-3101)
        /// </summary>
        public new ToolDilutor_80 CreateUpdateObject()
        {
            // Hides the base method with "new" to return a typed ToolDilutor_80.
            return base.CreateUpdateObject().ToModelObject<ToolDilutor_80>();
        }

       
       
        /// <summary>
        /// Generator will create the meta data filled with all required information about this Model Object.
        /// </summary>
        static private ModelObjectAttribute Metadata
        {
            get
            {
                // Indexing [0] throws if the ModelObject attribute is removed from the class.
                return typeof(ToolDilutor_80).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        /// <summary>
        /// Calibration values of the left tool head
        /// </summary>
        public ParameterAccessor<Vector> CalibrationLeftHead
        {
            get
            {
              // Each read builds a fresh accessor keyed by the stored parameter name, which must
              // match exactly.
              return new ParameterAccessor<Vector>(this, "CalibrationLeftHead");
            }
        }

        /// <summary>
        /// Calibration values of the right tool head
        /// </summary>
        public ParameterAccessor<Vector> CalibrationRightHead
        {
            get
            {
              return new ParameterAccessor<Vector>(this, "CalibrationRightHead");
            }
        }

        /// <summary>
        /// The reference point ID of the matching left tool head calibration
        /// </summary>
        public ParameterAccessor<int> ReferencePointIdLeftHead
        {
            get
            {
              return new ParameterAccessor<int>(this, "ReferencePointIdLeftHead");
            }
        }

        /// <summary>
        /// The reference point ID of the matching right tool head calibration
        /// </summary>
        public ParameterAccessor<int> ReferencePointIdRightHead
        {
            get
            {
              return new ParameterAccessor<int>(this, "ReferencePointIdRightHead");
            }
        }

        /// <summary>
        /// 
        /// Location where station is physically mounted into sampler.
        /// E.g.:
        /// Lower Station - SamplerMount_1
        /// Upper Station - SamplerMount_2
        /// </summary>
        public ParameterAccessor<string> Location
        {
            get
            {
              return new ParameterAccessor<string>(this, "Location");
            }
        }

        /// <summary>
        /// 
        /// Displayed location where station is physically mounted into sampler.
        /// E.g.:
        /// Lower Station - Sampler right
        /// Upper Station - Sampler left
        /// </summary>
        public ParameterAccessor<string> DisplayLocation
        {
            get
            {
              return new ParameterAccessor<string>(this, "DisplayLocation");
            }
        }

        /// <summary>
        /// Tool length
        /// </summary>
        public ParameterAccessor<double> Length
        {
            get
            {
              return new ParameterAccessor<double>(this, "Length");
            }
        }

        /// <summary>
        /// Mounting plate thickness
        /// </summary>
        public ParameterAccessor<double> MountingPlateThickness
        {
            get
            {
              return new ParameterAccessor<double>(this, "MountingPlateThickness");
            }
        }

        /// <summary>
        /// tool ID used by tool mapping feature to identify the tool type
        /// </summary>
        public ParameterAccessor<int> ToolMapId
        {
            get
            {
              return new ParameterAccessor<int>(this, "ToolMapId");
            }
        }

        /// <summary>
        /// Count of tool couplings. Tools without serial interface have a coupling count of 0, 
        ///                    the base tool have a coupling count of 1, plunger tools without own
        ///                    serial interface have a coupling count of 1.
        /// </summary>
        public ParameterAccessor<int> CouplingCount
        {
            get
            {
              return new ParameterAccessor<int>(this, "CouplingCount");
            }
        }

        /// <summary>
        /// The item in tool reservation page where to park the sampler tool
        /// </summary>
        public ParameterAccessor<string> ReservedParkSlot
        {
            get
            {
              return new ParameterAccessor<string>(this, "ReservedParkSlot");
            }
        }

        
        /// <summary>
        /// Gauge of sampler tool needle
        /// </summary>
        public ParameterAccessor<string> Gauge
        {
            get
            {
              return new ParameterAccessor<string>(this, "Gauge");
            }
        }

        /// <summary>
        /// Needle length of sampler tool needle
        /// </summary>
        public ParameterAccessor<double> NeedleLength
        {
            get
            {
              return new ParameterAccessor<double>(this, "NeedleLength");
            }
        }

        /// <summary>
        /// Point style of sampler tool needle
        /// </summary>
        public ParameterAccessor<int> PointStyle
        {
            get
            {
              // Stored as int, unlike the string PointStyle on the syringe tools.
              return new ParameterAccessor<int>(this, "PointStyle");
            }
        }

        /// <summary>
        /// Determines which type of needle guide is supported by the tool
        /// </summary>
        public ParameterAccessor<int> NeedleGuideType
        {
            get
            {
              return new ParameterAccessor<int>(this, "NeedleGuideType");
            }
        }

        /// <summary>
        /// This value represents the Transfertube volume in ml
        /// </summary>
        public ParameterAccessor<double> TransferTubeVolume
        {
            get
            {
              return new ParameterAccessor<double>(this, "TransferTubeVolume");
            }
        }

        /// <summary>
        /// Dilutor which this tool belongs to
        /// </summary>
        public ParameterAccessor<MachineObjectReference> Dilutor
        {
            get
            {
              // A reference to another machine object; the dilutor is resolved through it.
              return new ParameterAccessor<MachineObjectReference>(this, "Dilutor");
            }
        }

        

        /// <summary>
        /// Describes the lower bound of the X-axis of the tool.
        /// </summary>
        public ParameterAccessor<double> XAxisLowerBoundary
        {
            get
            {
              return new ParameterAccessor<double>(this, "XAxisLowerBoundary");
            }
        }

        /// <summary>
        /// Describes the upper bound of the X-axis of the tool.
        /// </summary>
        public ParameterAccessor<double> XAxisUpperBoundary
        {
            get
            {
              return new ParameterAccessor<double>(this, "XAxisUpperBoundary");
            }
        }

        
        /// <summary>
        /// Determines whether the plunger calibration menu is supported
        /// </summary>
        public ParameterAccessor<bool> SupportsPlungerCalibration
        {
            get
            {
              return new ParameterAccessor<bool>(this, "SupportsPlungerCalibration");
            }
        }

        /// <summary>
        /// This Reference describes the type of the needle. This parameter is the missing link between tool and needle.
        ///                     The needle can also be used without being coupled to the tool.
        /// </summary>
        public ParameterAccessor<MachineObjectReference> NeedleType
        {
            get
            {
              return new ParameterAccessor<MachineObjectReference>(this, "NeedleType");
            }
        }

        /// <summary>
        /// Describes the default length of the tool. Theoretically, the length of a tool can differ since it can be increased by the plunger.
        ///                     This value will stay the same.
        ///                     In cases when the plunger can shorten the tool, the shorter version is defined here as the standard length.
        /// </summary>
        public new ParameterAccessor<double> InstrumentLength
        {
            get
            {
              // "new" hides a base member; access through the base type reaches that member
              // instead.
              return new ParameterAccessor<double>(this, "InstrumentLength");
            }
        }
   
    }
}
