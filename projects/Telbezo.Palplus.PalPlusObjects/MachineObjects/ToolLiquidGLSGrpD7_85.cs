namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
  /// <summary>
  /// Represents an object of type <c>ToolLiquidGLSGrpD7_85Description</c> configured in this PalPus instance.
  /// </summary>
  [global::Telbezo.Palplus.PalPlusObjects.ModelObject(
              global::Telbezo.Palplus.PalPlusObjects.ModelObjectType.MachineObject, TypeName)]
  public class ToolLiquidGLSGrpD7_85 :
    global::Telbezo.Palplus.PalPlusApi.MachineObjectData,
    global::Telbezo.Palplus.PalPlusObjects.MachineObjects.IToolGLSGripper,
    global::Telbezo.Palplus.PalPlusObjects.MachineObjects.IMountable,
    global::Telbezo.Palplus.PalPlusObjects.MachineObjects.ICalibratable
  {
    /// <summary>
    /// TypeName
    /// </summary>
    public const string TypeName = "ToolLiquidGLSGrpD7_85Description";

    /// <summary>
    /// Built by the framework from stored data, like the other wrappers.
    /// </summary>
    internal ToolLiquidGLSGrpD7_85(global::Telbezo.Palplus.PalPlusApi.MachineObjectData dataObject)
    : base(dataObject)
    {
    }

    /// <summary>
    /// Creates an 'Update' data object for the current type.
    /// </summary>
    /// <returns>The new 'Update' object.</returns>
    public new ToolLiquidGLSGrpD7_85 CreateUpdateObject()
    {
      // Converts the untyped update copy back to this type.
      return base.CreateUpdateObject().ToModelObject<ToolLiquidGLSGrpD7_85>();
    }

    private static global::Telbezo.Palplus.PalPlusObjects.ModelObjectAttribute Metadata
    {
      get
      {
        return
          typeof(ToolLiquidGLSGrpD7_85).GetCustomAttributes(typeof(global::Telbezo.Palplus.PalPlusObjects.ModelObjectAttribute), false)[0]
            as global::Telbezo.Palplus.PalPlusObjects.ModelObjectAttribute;
      }
    }

        /// <summary>
        /// The left and right heads each have their own calibration vector and reference point id,
        /// and these are kept as pairs.
        /// </summary>
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<global::Telbezo.Palplus.Base.Mathematics.Vector> CalibrationLeftHead
		{
			get
			{
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<global::Telbezo.Palplus.Base.Mathematics.Vector>(this, "CalibrationLeftHead");
			}
		}

        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<global::Telbezo.Palplus.Base.Mathematics.Vector> CalibrationRightHead
		{
			get
			{
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<global::Telbezo.Palplus.Base.Mathematics.Vector>(this, "CalibrationRightHead");
			}
		}

        /// <summary>
        /// Each reference point id is paired with the calibration vector for the same head.
        /// </summary>
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<int> ReferencePointIdLeftHead
		{
			get
			{
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<int>(this, "ReferencePointIdLeftHead");
			}
		}

        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<int> ReferencePointIdRightHead
		{
			get
			{
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<int>(this, "ReferencePointIdRightHead");
			}
		}

        /// <summary>
        /// Location and DisplayLocation are separate strings, so changing one does not update the
        /// other.
        /// </summary>
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<string> Location
		{
			get
			{
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<string>(this, "Location");
			}
		}

        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<string> DisplayLocation
		{
			get
			{
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<string>(this, "DisplayLocation");
			}
		}

        /// <summary>
        /// Length and MountingPlateThickness are stored separately from InstrumentLength, which is
        /// measured from the mounting plate.
        /// </summary>
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<double> Length
		{
			get
			{
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<double>(this, "Length");
			}
		}

        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<double> MountingPlateThickness
		{
			get
			{
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<double>(this, "MountingPlateThickness");
			}
		}

        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<int> ToolMapId
		{
			get
			{
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<int>(this, "ToolMapId");
			}
		}

        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<int> CouplingCount
		{
			get
			{
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<int>(this, "CouplingCount");
			}
		}

        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<string> ReservedParkSlot
		{
			get
			{
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<string>(this, "ReservedParkSlot");
			}
		}

		///<summary>The Volume to fill into the liner parameter</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<double> Volume
		{
			get
			{
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<double>(this, "Volume");
			}
		}

		///<summary>Gauge</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<string> Gauge
		{
			get
			{
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<string>(this, "Gauge");
			}
		}

		///<summary>NeedleLength</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<double> NeedleLength
		{
			get
			{
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<double>(this, "NeedleLength");
			}
		}

		///<summary>PointStyle</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<string> PointStyle
		{
			get
			{
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<string>(this, "PointStyle");
			}
		}

		///<summary>Scale length</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<double> ScaleLength
		{
			get
			{
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<double>(this, "ScaleLength");
			}
		}

		///<summary>Indicates the type of NGuide</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<int> NeedleGuideType
		{
			get
			{
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<int>(this, "NeedleGuideType");
			}
		}

		///<summary>ProductNumber</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<string> ProductNumber
		{
			get
			{
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<string>(this, "ProductNumber");
			}
		}

		///<summary>Status of the syringe. None = -1. Workable = 0. Unworkable = 1(e.g. a syringe which is older than a specified date.</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<int> SyringeStatus
		{
			get
			{
				// -1 means None, 0 means Workable and 1 means Unworkable; Status below uses the
				// same coding.
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<int>(this, "SyringeStatus");
			}
		}

		///<summary>Type of the plunger tip. Wet can be used only for liquids. Dry can be used only for air. General can be used for liquids and air.</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<string> PlungerTip
		{
			get
			{
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<string>(this, "PlungerTip");
			}
		}

		///<summary>Body Type. Determines if a manual intervention(e.g. motor removal) is required for cleaning.</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<int> BodyType
		{
			get
			{
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<int>(this, "BodyType");
			}
		}

		///<summary>Current number of strokes.</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<int> StrokesCount
		{
			get
			{
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<int>(this, "StrokesCount");
			}
		}

		///<summary>The maximum allowable number of strokes.</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<int> MaximumStrokesCount
		{
			get
			{
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<int>(this, "MaximumStrokesCount");
			}
		}

		///<summary>When the syringe is below the maximum allowable strokes this is greater than zero. Else it is zero.</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<int> RemainingStrokes
		{
			get
			{
				// RemainingStrokes and StrokesAboveMaximum are never both above zero; with a
				// maximum of 100 and 120 strokes, the first is 0 and the second is 20.
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<int>(this, "RemainingStrokes");
			}
		}

		///<summary>When the syringe is above the maximum allowable strokes this is greater than zero. Else it is zero.</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<int> StrokesAboveMaximum
		{
			get
			{
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<int>(this, "StrokesAboveMaximum");
			}
		}

		///<summary>Duration of expiry time in days measured from the first usage.</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<int> ExpiryDuration
		{
			get
			{
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<int>(this, "ExpiryDuration");
			}
		}

		///<summary>When the syringe is within the expiry duration this is greater than zero. Else it is equal to zero.</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<int> DaysTillExpiry
		{
			get
			{
				// Mirrors the strokes pair: with a 30-day duration and 35 days since first use,
				// this is 0 and ExpiredDays is 5.
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<int>(this, "DaysTillExpiry");
			}
		}

		///<summary>When the syringe is past expiry this is greater than zero. Else it is zero.</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<int> ExpiredDays
		{
			get
			{
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<int>(this, "ExpiredDays");
			}
		}

		///<summary>Date of the first usage.</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<string> FirstUsageDate
		{
			get
			{
				// Stored as a string, so anything that reads it as a date must parse it.
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<string>(this, "FirstUsageDate");
			}
		}

		///<summary>User Description 1</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<string> UserDescription1
		{
			get
			{
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<string>(this, "UserDescription1");
			}
		}

		///<summary>User Description 2</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<string> UserDescription2
		{
			get
			{
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<string>(this, "UserDescription2");
			}
		}

		///<summary>Indicates whether or not the tool needle is exchangeable.</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<bool> IsNeedleExchangeable
		{
			get
			{
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<bool>(this, "IsNeedleExchangeable");
			}
		}

		///<summary>The wear level of the syringe. This value raises with usage. When it crosses 100(green area in CMS), the syringe can not be used anymore.</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<double> WearLevel
		{
			get
			{
				// Once the value passes 100 the syringe can no longer be used.
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<double>(this, "WearLevel");
			}
		}

		///<summary>The liquid volume holder type. This indicates the type of volume that the syringe can hold.</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<global::Telbezo.Palplus.Base.MachineObjectReference> SyringeType
		{
			get
			{
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<global::Telbezo.Palplus.Base.MachineObjectReference>(this, "SyringeType");
			}
		}

		///<summary>Length of the tool from the mounting plate to the tip of the tip.</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<double> InstrumentLength
		{
			get
			{
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<double>(this, "InstrumentLength");
			}
		}

		///<summary>Control signal that is associated to the toolGLS</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<global::Telbezo.Palplus.Base.MachineObjectReference> ControlSignal
		{
			get
			{
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<global::Telbezo.Palplus.Base.MachineObjectReference>(this, "ControlSignal");
			}
		}

		///<summary>Status of the syringe. None = -1. Workable = 0. Unworkable = 1(e.g. a syringe which is older than a specified date.</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<int> Status
		{
			get
			{
				// Uses the same -1/0/1 coding as SyringeStatus.
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<int>(this, "Status");
			}
		}
	}
}
