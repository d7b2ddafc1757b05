using System;
using System.Linq;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Binds this wrapper to the stored object type "ToolLcPDescription"; the attribute string and
    /// TypeName must stay identical, since Metadata reads the attribute back by reflection.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, "ToolLcPDescription")]
    public class ToolLcP : MachineObjectData, IToolLcP
    {
        /// <summary>
        /// Same string as the ModelObject attribute above; changing one without the other splits
        /// the type name used for lookup from the one declared on the class.
        /// </summary>
        public const string TypeName = "ToolLcPDescription";

        /// <summary>
        /// Internal so wrappers are only built by the object layer from an existing data object;
        /// this class adds no state of its own, every value lives in the wrapped data.
        /// </summary>
        internal ToolLcP(MachineObjectData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Generator will create a create update object function for the object (refer to ROW-3101)
        /// </summary>
        public new ToolLcP CreateUpdateObject()
        {
            // Hides the base method with "new" so callers get a typed ToolLcP back instead of the
            // untyped update object; the conversion relies on ToModelObject accepting this type.
            return base.CreateUpdateObject().ToModelObject<ToolLcP>();
        }

       
       
        /// <summary>
        /// Generator will create the meta data filled with all required information about this Model Object.
        /// </summary>
        static private ModelObjectAttribute Metadata
        {
            get
            {
                // Indexing [0] throws if the ModelObject attribute is ever removed from the class;
                // "as" yields null only if the first match is of another type, which the typeof
                // filter rules out.
                return typeof(ToolLcP).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        /// <summary>
        /// Calibration values of the left tool head
        /// </summary>
        public ParameterAccessor<Vector> CalibrationLeftHead
        {
            get
            {
              // Each read builds a fresh accessor keyed by the parameter name string; the string
              // must match the stored parameter name exactly, so renaming the property is safe but
              // renaming the string is not.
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
              // Kept next to the left head calibration; a calibration vector and its reference
              // point ID are meant to be read and written as a pair.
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
        /// Tool location. E.g.: CaliperMount_1
        /// </summary>
        public ParameterAccessor<string> Location
        {
            get
            {
              return new ParameterAccessor<string>(this, "Location");
            }
        }

        /// <summary>
        /// Displayed tool location. E.g.: Caliper - Mount #1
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
        ///                    the base tool has a coupling count of 1, plunger tools without own
        ///                    serial interface have a coupling count of 1.
        /// </summary>
        public ParameterAccessor<int> CouplingCount
        {
            get
            {
              // Per the summary, 0 means no serial interface and 1 covers both the base tool and
              // plunger tools lacking their own interface, so 1 alone does not tell the two apart.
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
        /// Volume of tool syringe in ml
        /// </summary>
        public ParameterAccessor<double> Volume
        {
            get
            {
              return new ParameterAccessor<double>(this, "Volume");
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
        public ParameterAccessor<string> PointStyle
        {
            get
            {
              return new ParameterAccessor<string>(this, "PointStyle");
            }
        }

        /// <summary>
        /// Scale length of the tool piston
        /// </summary>
        public ParameterAccessor<double> ScaleLength
        {
            get
            {
              return new ParameterAccessor<double>(this, "ScaleLength");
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
        /// Product number of the mediboy
        /// </summary>
        public ParameterAccessor<string> ProductNumber
        {
            get
            {
              return new ParameterAccessor<string>(this, "ProductNumber");
            }
        }

        /// <summary>
        ///                                      <ENUM>
        ///                                      <VAL D="Not present">0</VAL>
        ///                                      <VAL D="Present">1</VAL>
        ///                                      <VAL D="Fitted">2</VAL>
        ///                                      <VAL D="Missing">3</VAL>
        ///                                      <VAL D="Fitted in wrong position">4</VAL>
        ///                                      <VAL D="Empty">5</VAL>
        ///                             </ENUM>
        /// </summary>
        public ParameterAccessor<int> SyringeStatus
        {
            get
            {
              // Raw int code, not an enum; valid values are 0 to 5 as listed in the summary, and
              // callers must map them themselves.
              return new ParameterAccessor<int>(this, "SyringeStatus");
            }
        }

        /// <summary>
        /// Plunger Tip
        /// </summary>
        public ParameterAccessor<string> PlungerTip
        {
            get
            {
              return new ParameterAccessor<string>(this, "PlungerTip");
            }
        }

        /// <summary>
        /// This value determines how the userinterface needs to display the object
        /// </summary>
        public ParameterAccessor<int> BodyType
        {
            get
            {
              return new ParameterAccessor<int>(this, "BodyType");
            }
        }

        /// <summary>
        /// Strokes count made already done on the now mediboy 
        /// </summary>
        public ParameterAccessor<int> StrokesCount
        {
            get
            {
              return new ParameterAccessor<int>(this, "StrokesCount");
            }
        }

        /// <summary>
        /// Maximum allowed number of strokes
        /// </summary>
        public ParameterAccessor<int> MaximumStrokesCount
        {
            get
            {
              return new ParameterAccessor<int>(this, "MaximumStrokesCount");
            }
        }

        /// <summary>
        /// Remaining stokes calculated from Mediboy stroke count deviation from the year
        ///                     By default mediboy can perform 100 000
        /// </summary>
        public ParameterAccessor<int> RemainingStrokes
        {
            get
            {
              // Stored as its own parameter rather than computed here, so it is not kept in step
              // with StrokesCount or MaximumStrokesCount by this class.
              return new ParameterAccessor<int>(this, "RemainingStrokes");
            }
        }

        /// <summary>
        /// Strokes count exceeding by the mediboy for the current year
        /// </summary>
        public ParameterAccessor<int> StrokesAboveMaximum
        {
            get
            {
              return new ParameterAccessor<int>(this, "StrokesAboveMaximum");
            }
        }

        /// <summary>
        /// Indicates the duration beyond which the mediboy will be considered to be expired (To be set based on user lab policies)
        /// </summary>
        public ParameterAccessor<int> ExpiryDuration
        {
            get
            {
              return new ParameterAccessor<int>(this, "ExpiryDuration");
            }
        }

        /// <summary>
        /// Number of days after which the mediboy will expire from the day of it first usage (Positive numbers indicate the mediboy has not expired)
        /// </summary>
        public ParameterAccessor<int> DaysTillExpiry
        {
            get
            {
              // Sign carries meaning: positive means not yet expired, so zero and negatives must
              // be treated as expired or expiring by callers.
              return new ParameterAccessor<int>(this, "DaysTillExpiry");
            }
        }

        /// <summary>
        /// Number of days since the mediBOY has been expired beyond the day of its first usage
        /// </summary>
        public ParameterAccessor<int> ExpiredDays
        {
            get
            {
              return new ParameterAccessor<int>(this, "ExpiredDays");
            }
        }

        /// <summary>
        /// The date when the mediBOY is first used in "dd-MM-yyyy" datetime format
        ///                     If null, the mediBOY has not been first used.
        /// </summary>
        public ParameterAccessor<string> FirstUsageDate
        {
            get
            {
              // Stored as text in "dd-MM-yyyy" form, not as a date; null means never used, so
              // parse with that exact format and check for null first.
              return new ParameterAccessor<string>(this, "FirstUsageDate");
            }
        }

        /// <summary>
        /// User id of the user creates the mediBOY
        /// </summary>
        public ParameterAccessor<string> UserDescription1
        {
            get
            {
              return new ParameterAccessor<string>(this, "UserDescription1");
            }
        }

        /// <summary>
        /// Brief description entered during mediboy creation
        /// </summary>
        public ParameterAccessor<string> UserDescription2
        {
            get
            {
              return new ParameterAccessor<string>(this, "UserDescription2");
            }
        }

        /// <summary>
        /// Specifies whether the needle can be exchanged or the syringe needs to be disposed
        /// </summary>
        public ParameterAccessor<bool> IsNeedleExchangeable
        {
            get
            {
              return new ParameterAccessor<bool>(this, "IsNeedleExchangeable");
            }
        }

        /// <summary>
        /// The [%]-informed wear status of the whole syringe. Possible range: [0.0, 100.0]
        /// </summary>
        public ParameterAccessor<double> WearLevel
        {
            get
            {
              // Percentage kept as a double; the summary gives the range 0.0 to 100.0, which this
              // accessor does not enforce.
              return new ParameterAccessor<double>(this, "WearLevel");
            }
        }

        /// <summary>
        /// Maximum flow rate for the mediboy
        /// </summary>
        public ParameterAccessor<double> MaxFlowRate
        {
            get
            {
              return new ParameterAccessor<double>(this, "MaxFlowRate");
            }
        }

        /// <summary>
        /// The voltage used for the LED at the bubble detector
        /// </summary>
        public ParameterAccessor<double> BubbleLedVoltage
        {
            get
            {
              return new ParameterAccessor<double>(this, "BubbleLedVoltage");
            }
        }

        /// <summary>
        /// The bubble detector switch On-duty (Mechanical state) of the mediBOY LC-P
                        /// Possible values:
                        /// true - Mechanical state detected [Switched on to detect Bubble]
                        /// false - Unknown / No mechanical state detected [Switched off the detector]
                        /// Default value: true
        /// </summary>
        public ParameterAccessor<bool> BubbleDetectorEnabled
        {
            get
            {
              return new ParameterAccessor<bool>(this, "BubbleDetectorEnabled");
            }
        }

        /// <summary>
        /// The output signal of the bubble detector in [10mV]
        /// </summary>
        public ParameterAccessor<int> BubbleDetector
        {
            get
            {
              // Integer in units of 10 mV, so a stored 150 is 1.5 V.
              return new ParameterAccessor<int>(this, "BubbleDetector");
            }
        }

        /// <summary>
        /// The filtered bubble detector signal for 30sec; Setting or checking bubble is voided until this value exceeds 10 
        /// </summary>
        public ParameterAccessor<int> BubbleFilter
        {
            get
            {
              // Per the summary, bubble checks are void until this value exceeds 10, so a value of
              // exactly 10 still does not count.
              return new ParameterAccessor<int>(this, "BubbleFilter");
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
        /// This Reference describes the type of the syringe. This parameter is the missing link between sampler and syringe.
        ///                     The syringe can also be used without coupling
        /// </summary>
        public ParameterAccessor<MachineObjectReference> SyringeType
        {
            get
            {
              return new ParameterAccessor<MachineObjectReference>(this, "SyringeType");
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
              // "new" hides a base member of the same name; code holding the object as
              // MachineObjectData reaches the base member, not this accessor.
              return new ParameterAccessor<double>(this, "InstrumentLength");
            }
        }

        /// <summary>
        /// A module that contains pump specific data which is used to calculate the flowrate of tools.
        /// </summary>
        public new ParameterAccessor<MachineObjectReference> PumpModule
        {
            get
            {
              // Also hides a base member with "new"; access through the base type bypasses this
              // typed accessor.
              return new ParameterAccessor<MachineObjectReference>(this, "PumpModule");
            }
        }
 
    }
}
