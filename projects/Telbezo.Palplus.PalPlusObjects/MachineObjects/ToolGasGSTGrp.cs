using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
  /// <summary>  
  /// Gas handler tool with GST layout.
  /// </summary>  
  [ModelObject(ModelObjectType.MachineObject, TypeName)]
  public class ToolGasGSTGrp : MachineObjectData, IToolGSTGripper
  {
    /// <summary>  
    /// Type name of ToolGasGSTGrpDescription  
    /// </summary>  
    public const string TypeName = "ToolGasGSTGrpDescription";

    /// <summary>
    /// Only wraps an existing data object; parameters are read through it by the key strings below.
    /// </summary>
    internal ToolGasGSTGrp(MachineObjectData dataObject)
      : base(dataObject) { }

    /// <summary>
    /// Creates the update object.
    /// </summary>
    /// <returns>model object <see cref="ToolGasGSTGrp" /> of type ToolGasGSTGrp.</returns>
    public ToolGasGSTGrp CreateUpdateObject()
    {
      // Returns the update copy as a ToolGasGSTGrp so typed accessors work on it; edits go to the
      // copy, not to this instance.
      return base.CreateUpdateObject().ToModelObject<ToolGasGSTGrp>();
    }

    /// <summary>  
    /// Gets the metadata.  
    /// </summary>  
    /// <value>
    /// The metadata.
    /// </value>  
    private static ModelObjectAttribute Metadata
    {
      get
      {
        // Looks only at this class's own attributes because of false; [0] throws if the
        // ModelObject attribute above is ever removed.
        return typeof(ToolGasGSTGrp).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
      }
    }
    /// <summary>
    /// Parameter Accessor for the CalibrationLeftHead parameter
    /// This is the CalibrationLeftHead parameter
    /// </summary>
    public ParameterAccessor<Vector> CalibrationLeftHead
    {
      // Each read creates a fresh accessor bound to this object under a literal key. A mistyped
      // key compiles but names a different parameter.
      get { return new ParameterAccessor<Vector>(this, "CalibrationLeftHead"); }
    }

    /// <summary>
    /// Parameter Accessor for the CalibrationRightHead parameter
    /// This is the CalibrationRightHead parameter
    /// </summary>
    public ParameterAccessor<Vector> CalibrationRightHead
    {
      get { return new ParameterAccessor<Vector>(this, "CalibrationRightHead"); }
    }

    /// <summary>
    /// Parameter Accessor for the ReferencePointIdLeftHead parameter
    /// Technical Id of the Reference Point for left head
    /// </summary>
    public ParameterAccessor<int> ReferencePointIdLeftHead
    {
      get { return new ParameterAccessor<int>(this, "ReferencePointIdLeftHead"); }
    }

    /// <summary>
    /// Parameter Accessor for the ReferencePointIdRightHead parameter
    /// Technical Id of the Reference Point for right head
    /// </summary>
    public ParameterAccessor<int> ReferencePointIdRightHead
    {
      get { return new ParameterAccessor<int>(this, "ReferencePointIdRightHead"); }
    }

    /// <summary>
    /// Parameter Accessor for the Location parameter
    /// Denotes the Name of the location (this will still have a value for immobile tools)
    /// </summary>
    public ParameterAccessor<string> Location
    {
      get { return new ParameterAccessor<string>(this, "Location"); }
    }

    /// <summary>
    /// Parameter Accessor for the DisplayLocation parameter
    /// Textual representation of the Location: <arm>/<axis>/<unit>/[<row><col><slot>]
    /// </summary>
    public ParameterAccessor<string> DisplayLocation
    {
      get { return new ParameterAccessor<string>(this, "DisplayLocation"); }
    }

    /// <summary>
    /// Parameter Accessor for the Length parameter
    /// Unextended length of the tool from the mounting plate to the bottom of the sensor as projected along the length axis. If negative, the bottom of the sensor is above the mounting plate.
    /// </summary>
    public ParameterAccessor<double> Length
    {
      // Stored as a double that may be negative, as its description states, so range checks must
      // not assume a positive value.
      get { return new ParameterAccessor<double>(this, "Length"); }
    }

    /// <summary>
    /// Parameter Accessor for the MountingPlateThickness parameter
    /// The thickness of the mounting plate between the tool attachment ball and the underside of the mounting plate
    /// </summary>
    public ParameterAccessor<double> MountingPlateThickness
    {
      get { return new ParameterAccessor<double>(this, "MountingPlateThickness"); }
    }

    /// <summary>
    /// Parameter Accessor for the ToolMapId parameter
    /// ID used to map the logical tool type and the physical tool type of this tool
    /// </summary>
    public ParameterAccessor<int> ToolMapId
    {
      get { return new ParameterAccessor<int>(this, "ToolMapId"); }
    }

    /// <summary>
    /// Parameter Accessor for the CouplingCount parameter
    /// Number of verify paths executed since last couple
    /// </summary>
    public ParameterAccessor<int> CouplingCount
    {
      get { return new ParameterAccessor<int>(this, "CouplingCount"); }
    }

    /// <summary>
    /// Parameter Accessor for the ReservedParkSlot parameter
    /// Denotes the slot name where this tool is reserved to be put back temporarily
    /// </summary>
    public ParameterAccessor<string> ReservedParkSlot
    {
      get { return new ParameterAccessor<string>(this, "ReservedParkSlot"); }
    }

    /// <summary>
    /// Parameter Accessor for the Volume parameter
    /// Volume of syringe
    /// </summary>
    public ParameterAccessor<double> Volume
    {
      get { return new ParameterAccessor<double>(this, "Volume"); }
    }

    /// <summary>
    /// Parameter Accessor for the Gauge parameter
    /// Gauge of the needle, in the format XX where XX is the Gauge rating.
    /// </summary>
    public ParameterAccessor<string> Gauge
    {
      get { return new ParameterAccessor<string>(this, "Gauge"); }
    }

    /// <summary>
    /// Parameter Accessor for the NeedleLength parameter
    /// Length of needle as measured from base of hub to needle tip.
    /// </summary>
    public ParameterAccessor<double> NeedleLength
    {
      get { return new ParameterAccessor<double>(this, "NeedleLength"); }
    }

    /// <summary>
    /// Parameter Accessor for the PointStyle parameter
    /// Style of the needle point; valid values are beveled,
    /// regular, standard, bevel tip or spear point
    /// </summary>
    public ParameterAccessor<string> PointStyle
    {
      get { return new ParameterAccessor<string>(this, "PointStyle"); }
    }

    /// <summary>
    /// Parameter Accessor for the ScaleLength parameter
    /// Length of the needle shaft
    /// </summary>
    public ParameterAccessor<double> ScaleLength
    {
      get { return new ParameterAccessor<double>(this, "ScaleLength"); }
    }

    /// <summary>
    /// Parameter Accessor for the NeedleGuideType parameter
    /// Denotes the NeedleGuideType associated with this tool
    /// </summary>
    public ParameterAccessor<int> NeedleGuideType
    {
      get { return new ParameterAccessor<int>(this, "NeedleGuideType"); }
    }

    /// <summary>
    /// Parameter Accessor for the ProductNumber parameter
    /// Denotes the model specific productNumber object to which this tool belongs.
    /// </summary>
    public ParameterAccessor<string> ProductNumber
    {
      get { return new ParameterAccessor<string>(this, "ProductNumber"); }
    }

    /// <summary>
    /// Parameter Accessor for the SyringeStatus parameter
    /// Denotes the Syringe status
    /// </summary>
    public ParameterAccessor<int> SyringeStatus
    {
      get { return new ParameterAccessor<int>(this, "SyringeStatus"); }
    }

    /// <summary>
    /// Parameter Accessor for the PlungerTip parameter
    /// Specifies the plunger tip used for the syringe
    /// </summary>
    public ParameterAccessor<string> PlungerTip
    {
      get { return new ParameterAccessor<string>(this, "PlungerTip"); }
    }

    /// <summary>
    /// Parameter Accessor for the BodyType parameter
    /// Specifies the body type of the syringe
    /// </summary>
    public ParameterAccessor<int> BodyType
    {
      get { return new ParameterAccessor<int>(this, "BodyType"); }
    }

    /// <summary>
    /// Parameter Accessor for the StrokesCount parameter
    /// Specifies the number of strokes to be performed
    /// </summary>
    public ParameterAccessor<int> StrokesCount
    {
      get { return new ParameterAccessor<int>(this, "StrokesCount"); }
    }

    /// <summary>
    /// Parameter Accessor for the MaximumStrokesCount parameter
    /// Maximum number of strokes that are allowed to be performed without conditioning the needle
    /// </summary>
    public ParameterAccessor<int> MaximumStrokesCount
    {
      get { return new ParameterAccessor<int>(this, "MaximumStrokesCount"); }
    }

    /// <summary>
    /// Parameter Accessor for the RemainingStrokes parameter
    /// The number of strokes that the needle can be use till it is expired.
    /// </summary>
    public ParameterAccessor<int> RemainingStrokes
    {
      get { return new ParameterAccessor<int>(this, "RemainingStrokes"); }
    }

    /// <summary>
    /// Parameter Accessor for the StrokesAboveMaximum parameter
    /// Number of strokes that the needle expired more than MaximumStrokesCount.
    /// </summary>
    public ParameterAccessor<int> StrokesAboveMaximum
    {
      get { return new ParameterAccessor<int>(this, "StrokesAboveMaximum"); }
    }

    /// <summary>
    /// Parameter Accessor for the ExpiryDuration parameter
    /// After the number of days specified after purging the syringe, the syringes expires. Value = 0 , means no expiry duration.
    /// </summary>
    public ParameterAccessor<int> ExpiryDuration
    {
      // Zero is the documented "no expiry" value; do not treat it as "already expired".
      get { return new ParameterAccessor<int>(this, "ExpiryDuration"); }
    }

    /// <summary>
    /// Parameter Accessor for the DaysTillExpiry parameter
    /// Validity period remaining between the last purge date and validity duration.
    /// </summary>
    public ParameterAccessor<int> DaysTillExpiry
    {
      get { return new ParameterAccessor<int>(this, "DaysTillExpiry"); }
    }

    /// <summary>
    /// Parameter Accessor for the ExpiredDays parameter
    /// Expired number of days of the syringe.
    /// </summary>
    public ParameterAccessor<int> ExpiredDays
    {
      get { return new ParameterAccessor<int>(this, "ExpiredDays"); }
    }

    /// <summary>
    /// Parameter Accessor for the FirstUsageDate parameter
    /// Date of first usage
    /// </summary>
    public ParameterAccessor<string> FirstUsageDate
    {
      get { return new ParameterAccessor<string>(this, "FirstUsageDate"); }
    }

    /// <summary>
    /// Parameter Accessor for the UserDescription1 parameter
    /// Denotes the user description of the tool
    /// </summary>
    public ParameterAccessor<string> UserDescription1
    {
      get { return new ParameterAccessor<string>(this, "UserDescription1"); }
    }

    /// <summary>
    /// Parameter Accessor for the UserDescription2 parameter
    /// Denotes the user description of the tool
    /// </summary>
    public ParameterAccessor<string> UserDescription2
    {
      get { return new ParameterAccessor<string>(this, "UserDescription2"); }
    }

    /// <summary>
    /// Parameter Accessor for the IsNeedleExchangeable parameter
    /// Specifies whether, this tool is a needle cartridge which can be exchanged with any other needles.
    /// </summary>
    public ParameterAccessor<bool> IsNeedleExchangeable
    {
      get { return new ParameterAccessor<bool>(this, "IsNeedleExchangeable"); }
    }

    /// <summary>
    /// Parameter Accessor for the WearLevel parameter
    /// Indicates the presence of the fouling or fluid buildup on the tip of the high voltage detection needle.
    /// </summary>
    public ParameterAccessor<double> WearLevel
    {
      get { return new ParameterAccessor<double>(this, "WearLevel"); }
    }

    /// <summary>
    /// Parameter Accessor for the EmptySyringeOnReset parameter
    /// Indicates whether the syringe should be completely empty when it is reset.
    /// </summary>
    public ParameterAccessor<bool> EmptySyringeOnReset
    {
      // This gas tool has this parameter but the liquid tool does not, so code working through
      // IToolGSTGripper cannot expect it on every tool.
      get { return new ParameterAccessor<bool>(this, "EmptySyringeOnReset"); }
    }

    /// <summary>
    /// Parameter Accessor for the SyringeType parameter
    /// Reference to the syringe type
    /// </summary>
    public ParameterAccessor<MachineObjectReference> SyringeType
    {
      // A reference to another machine object; syringe type values such as volumes live on the
      // referenced object.
      get { return new ParameterAccessor<MachineObjectReference>(this, "SyringeType"); }
    }

    /// <summary>
    /// Parameter Accessor for the InstrumentLength parameter
    /// Denotes the total length (tool tip of syringe needle in rest state) of the instrument which includes the (syringe length + Length +  needle length + InitialNeedleLength)
    /// </summary>
    public ParameterAccessor<double> InstrumentLength
    {
      // Described as a sum that includes Length and NeedleLength, so updating either of those
      // alone can leave this value out of step.
      get { return new ParameterAccessor<double>(this, "InstrumentLength"); }
    }

    /// <summary>
    /// Parameter Accessor for the ReleaseBurstForce parameter
    /// Burst force needed to release the syringe after picking up if needed.
    /// </summary>
    public ParameterAccessor<double> ReleaseBurstForce
    {
      get { return new ParameterAccessor<double>(this, "ReleaseBurstForce"); }
    }

    /// <summary>
    /// Parameter Accessor for the ReleaseBurstDuration parameter
    /// Duration for the release burst force to effect after picking up the syringe
    /// </summary>
    public ParameterAccessor<double> ReleaseBurstDuration
    {
      get { return new ParameterAccessor<double>(this, "ReleaseBurstDuration"); }
    }

    /// <summary>
    /// Parameter Accessor for the ReleaseForce parameter
    /// Force needed to release the syringe after picking up if needed.
    /// </summary>
    public ParameterAccessor<double> ReleaseForce
    {
      get { return new ParameterAccessor<double>(this, "ReleaseForce"); }
    }

    /// <summary>
    /// Parameter Accessor for the Status parameter
    /// Denotes the tool status
    /// </summary>
    public ParameterAccessor<int> Status
    {
      get { return new ParameterAccessor<int>(this, "Status"); }
    }

    /// <summary>
    /// Parameter Accessor for the SupportsPlungerCalibration parameter
    /// Specifies if the gas syringe supports plunger calibration
    /// </summary>
    public ParameterAccessor<bool> SupportsPlungerCalibration
    {
      get { return new ParameterAccessor<bool>(this, "SupportsPlungerCalibration"); }
    }
  }
}
