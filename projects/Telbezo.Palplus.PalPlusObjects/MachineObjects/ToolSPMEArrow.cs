/*
 * Presents a ToolSPMEArrow machine object's stored parameters as typed ParameterAccessor
 * properties, each built on demand from this instance and a fixed name string. Its accessors
 * repeat ToolSPME2's set, from head calibrations through phase layers to MaxPlungerStrokeLength,
 * and add NeedleOutDia; both classes declare these separately, so a parameter name change has to
 * be made in each. The class implements both IToolFiber and IToolArrow. Construction is internal
 * and wraps an existing MachineObjectData, and CreateUpdateObject converts the base update object
 * back into a ToolSPMEArrow. The private Metadata property reads the class's own ModelObject
 * attribute by reflection.
 */
namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	using System;

	using Telbezo.Palplus.Base;
	using Telbezo.Palplus.Base.Mathematics;

	using Telbezo.Palplus.PalPlusApi;
	
	/// <summary>Represents a ToolSPMEArrow machine object.</summary>
	[ModelObject(ModelObjectType.MachineObject, TypeName)]
	public class ToolSPMEArrow : MachineObjectData, IToolFiber, IToolArrow
	{
		#region Construction and update objects

		/// <summary> TypeName </summary>
		public const string TypeName = "ToolSPMEArrowDescription";
		
		/// <summary> Constructor </summary>
		/// <param name="dataObject">Dataobject that should be converted to ModelObject.</param>
		internal ToolSPMEArrow(MachineObjectData dataObject) : base(dataObject)
		{
		}

		/// <summary>
		/// Creates an update object from this instance.
		/// </summary>
		/// <returns>Update object from this instance.</returns>
		public new ToolSPMEArrow CreateUpdateObject()
		{
			// Because this hides the base method with new, the typed ToolSPMEArrow comes back only
			// when called through a ToolSPMEArrow-typed reference; a MachineObjectData-typed call
			// runs the base version.
			return PalPlusObjectsExtensions.ToModelObject<ToolSPMEArrow>(base.CreateUpdateObject());
		}

		/// <summary>Metadata</summary>
		private static ModelObjectAttribute Metadata
		{
			// A fresh reflection lookup runs on each access of this getter, with nothing cached.
			get
			{
			    // With inherit set to false, only the ModelObject attribute declared on
			    // ToolSPMEArrow itself is returned.
			    var attributes = typeof(ToolSPMEArrow).GetCustomAttributes(typeof(ModelObjectAttribute), false);
				// The type filter above guarantees element 0 is a ModelObjectAttribute when
				// present; if the class attribute were removed, the empty array would make this
				// index throw IndexOutOfRangeException.
				return attributes[0] as ModelObjectAttribute;
			}
		}

		#endregion
		
		/// <summary> CalibrationLeftHead </summary>
		public ParameterAccessor<Vector> CalibrationLeftHead
		{
			get
			{
				// Left and right heads each have their own calibration Vector parameter, so code
				// that handles both heads has to use both accessors.
				return new ParameterAccessor<Vector>(this, "CalibrationLeftHead");
			}
		}
		
		/// <summary> CalibrationRightHead </summary>
		public ParameterAccessor<Vector> CalibrationRightHead
		{
			get
			{
				return new ParameterAccessor<Vector>(this, "CalibrationRightHead");
			}
		}
		
		/// <summary> ReferencePointIdLeftHead </summary>
		public ParameterAccessor<int> ReferencePointIdLeftHead
		{
			get
			{
				// Reference point ids are ints kept per head under separate names, mirroring the
				// per-head calibration split.
				return new ParameterAccessor<int>(this, "ReferencePointIdLeftHead");
			}
		}
		
		/// <summary> ReferencePointIdRightHead </summary>
		public ParameterAccessor<int> ReferencePointIdRightHead
		{
			get
			{
				return new ParameterAccessor<int>(this, "ReferencePointIdRightHead");
			}
		}
		
		/// <summary> Location </summary>
		public ParameterAccessor<string> Location
		{
			get
			{
				return new ParameterAccessor<string>(this, "Location");
			}
		}
		
		/// <summary> DisplayLocation </summary>
		public ParameterAccessor<string> DisplayLocation
		{
			get
			{
				return new ParameterAccessor<string>(this, "DisplayLocation");
			}
		}
		
		/// <summary> Length </summary>
		public ParameterAccessor<double> Length
		{
			get
			{
				return new ParameterAccessor<double>(this, "Length");
			}
		}
		
		/// <summary> MountingPlateThickness </summary>
		public ParameterAccessor<double> MountingPlateThickness
		{
			get
			{
				return new ParameterAccessor<double>(this, "MountingPlateThickness");
			}
		}

		/// <summary> ToolMapId </summary>
		public ParameterAccessor<int> ToolMapId
		{
			get
			{
				return new ParameterAccessor<int>(this, "ToolMapId");
			}
		}

		/// <summary> CouplingCount </summary>
		public ParameterAccessor<int> CouplingCount
		{
			get
			{
				return new ParameterAccessor<int>(this, "CouplingCount");
			}
		}

		/// <summary> ReservedParkSlot </summary>
		public ParameterAccessor<string> ReservedParkSlot
		{
			get
			{
				// The reserved park slot is a plain string; no lookup or validation of the slot
				// happens in this class.
				return new ParameterAccessor<string>(this, "ReservedParkSlot");
			}
		}

		/// <summary> NeedlePenetrationDepth </summary>
		public ParameterAccessor<double> NeedlePenetrationDepth
		{
			get
			{
				return new ParameterAccessor<double>(this, "NeedlePenetrationDepth");
			}
		}

		/// <summary> FiberAlignmentLeftHead </summary>
		public ParameterAccessor<double> FiberAlignmentLeftHead
		{
			get
			{
				// Per-head fiber alignment values are independent doubles, read through separate
				// accessors for left and right.
				return new ParameterAccessor<double>(this, "FiberAlignmentLeftHead");
			}
		}

		/// <summary> FiberAlignmentRightHead </summary>
		public ParameterAccessor<double> FiberAlignmentRightHead
		{
			get
			{
				return new ParameterAccessor<double>(this, "FiberAlignmentRightHead");
			}
		}

		/// <summary> StandbyPositionOffset </summary>
		public ParameterAccessor<double> StandbyPositionOffset
		{
			get
			{
				return new ParameterAccessor<double>(this, "StandbyPositionOffset");
			}
		}

		/// <summary> PhaseLength </summary>
		public ParameterAccessor<double> PhaseLength
		{
			get
			{
				return new ParameterAccessor<double>(this, "PhaseLength");
			}
		}

		/// <summary> FiberLength </summary>
		[Obsolete]
		public ParameterAccessor<double> FiberLength
		{
			get
			{
				// Marked Obsolete so the compiler warns at each use, while the accessor still
				// addresses the FiberLength parameter, kept apart from PhaseLength.
				return new ParameterAccessor<double>(this, "FiberLength");
			}
		}

		/// <summary> NeedleGuideType </summary>
		public ParameterAccessor<int> NeedleGuideType
		{
			get
			{
				return new ParameterAccessor<int>(this, "NeedleGuideType");
			}
		}

		/// <summary> ProductNumber </summary>
		public ParameterAccessor<string> ProductNumber
		{
			get
			{
				return new ParameterAccessor<string>(this, "ProductNumber");
			}
		}

		/// <summary> IsNeedleExchangeable </summary>
		public ParameterAccessor<bool> IsNeedleExchangeable
		{
			get
			{
				return new ParameterAccessor<bool>(this, "IsNeedleExchangeable");
			}
		}

		/// <summary> SpmeStatus </summary>
		public ParameterAccessor<int> SpmeStatus
		{
			get
			{
				// SpmeStatus is exposed as a raw int with no mapping of its values here.
				return new ParameterAccessor<int>(this, "SpmeStatus");
			}
		}

		/// <summary> StrokesCount </summary>
		public ParameterAccessor<int> StrokesCount
		{
			get
			{
				return new ParameterAccessor<int>(this, "StrokesCount");
			}
		}

		/// <summary> MaximumStrokesCount </summary>
		public ParameterAccessor<int> MaximumStrokesCount
		{
			get
			{
				return new ParameterAccessor<int>(this, "MaximumStrokesCount");
			}
		}

		/// <summary> RemainingStrokes </summary>
		public ParameterAccessor<int> RemainingStrokes
		{
			get
			{
				// Remaining strokes are read from their own parameter; with a maximum of 100 and
				// 40 strokes done, this class would not itself produce 60.
				return new ParameterAccessor<int>(this, "RemainingStrokes");
			}
		}

		/// <summary> StrokesAboveMaximum </summary>
		public ParameterAccessor<int> StrokesAboveMaximum
		{
			get
			{
				return new ParameterAccessor<int>(this, "StrokesAboveMaximum");
			}
		}

		/// <summary> ExpiryDuration </summary>
		public ParameterAccessor<int> ExpiryDuration
		{
			get
			{
				return new ParameterAccessor<int>(this, "ExpiryDuration");
			}
		}

		/// <summary> DaysTillExpiry </summary>
		public ParameterAccessor<int> DaysTillExpiry
		{
			get
			{
				// DaysTillExpiry is a stored int, not derived here; an ExpiryDuration of 30 with
				// 10 days elapsed would not turn into 20 through this accessor.
				return new ParameterAccessor<int>(this, "DaysTillExpiry");
			}
		}

		/// <summary> ExpiredDays </summary>
		public ParameterAccessor<int> ExpiredDays
		{
			get
			{
				return new ParameterAccessor<int>(this, "ExpiredDays");
			}
		}

		/// <summary> FirstUsageDate </summary>
		public ParameterAccessor<string> FirstUsageDate
		{
			get
			{
				// The first usage date is a string, so no parsing or format rule applies at this
				// layer.
				return new ParameterAccessor<string>(this, "FirstUsageDate");
			}
		}

		/// <summary> Gauge </summary>
		public ParameterAccessor<string> Gauge
		{
			get
			{
				return new ParameterAccessor<string>(this, "Gauge");
			}
		}

		/// <summary> InnerPhase </summary>
		public ParameterAccessor<string> InnerPhase
		{
			get
			{
				return new ParameterAccessor<string>(this, "InnerPhase");
			}
		}

		/// <summary> InnerPhaseThickness </summary>
		public ParameterAccessor<double> InnerPhaseThickness
		{
			get
			{
				// Phase layers pair a name string with a thickness double; inner, middle and outer
				// layers each follow this pattern under their own names.
				return new ParameterAccessor<double>(this, "InnerPhaseThickness");
			}
		}

		/// <summary> MiddlePhase </summary>
		public ParameterAccessor<string> MiddlePhase
		{
			get
			{
				return new ParameterAccessor<string>(this, "MiddlePhase");
			}
		}

		/// <summary> MiddlePhaseThickness </summary>
		public ParameterAccessor<double> MiddlePhaseThickness
		{
			get
			{
				return new ParameterAccessor<double>(this, "MiddlePhaseThickness");
			}
		}

		/// <summary> OuterPhase </summary>
		public ParameterAccessor<string> OuterPhase
		{
			get
			{
				return new ParameterAccessor<string>(this, "OuterPhase");
			}
		}

		/// <summary> OuterPhaseThickness </summary>
		public ParameterAccessor<double> OuterPhaseThickness
		{
			get
			{
				return new ParameterAccessor<double>(this, "OuterPhaseThickness");
			}
		}

		/// <summary> CondTempMin </summary>
		public ParameterAccessor<double> CondTempMin
		{
			get
			{
				return new ParameterAccessor<double>(this, "CondTempMin");
			}
		}

		/// <summary> CondTempMax </summary>
		public ParameterAccessor<double> CondTempMax
		{
			get
			{
				// CondTempMin and CondTempMax are independent doubles; this class does not check
				// their order.
				return new ParameterAccessor<double>(this, "CondTempMax");
			}
		}

		/// <summary> TempAboveMax </summary>
		public ParameterAccessor<bool> TempAboveMax
		{
			get
			{
				// TempAboveMax is a separate bool parameter and is not computed from CondTempMax
				// here.
				return new ParameterAccessor<bool>(this, "TempAboveMax");
			}
		}

		/// <summary> UserDescription1 </summary>
		public ParameterAccessor<string> UserDescription1
		{
			get
			{
				return new ParameterAccessor<string>(this, "UserDescription1");
			}
		}

		/// <summary> UserDescription2 </summary>
		public ParameterAccessor<string> UserDescription2
		{
			get
			{
				return new ParameterAccessor<string>(this, "UserDescription2");
			}
		}

		/// <summary> WearLevel </summary>
		public ParameterAccessor<double> WearLevel
		{
			get
			{
				return new ParameterAccessor<double>(this, "WearLevel");
			}
		}

		/// <summary> TotalPhaseThickness </summary>
		public ParameterAccessor<double> TotalPhaseThickness
		{
			get
			{
				// The total thickness is its own stored parameter and is not summed from the three
				// layer thicknesses in this class.
				return new ParameterAccessor<double>(this, "TotalPhaseThickness");
			}
		}

		/// <summary> SurfaceAcronyms </summary>
		public ParameterAccessor<string> SurfaceAcronyms
		{
			get
			{
				return new ParameterAccessor<string>(this, "SurfaceAcronyms");
			}
		}

		/// <summary> SyringeType </summary>
		public ParameterAccessor<MachineObjectReference> SyringeType
		{
			get
			{
				// SyringeType is typed as a MachineObjectReference rather than a scalar value.
				return new ParameterAccessor<MachineObjectReference>(this, "SyringeType");
			}
		}

		/// <summary> InstrumentLength </summary>
		public ParameterAccessor<double> InstrumentLength
		{
			get
			{
				return new ParameterAccessor<double>(this, "InstrumentLength");
			}
		}

		/// <summary> FiberExposureDirection </summary>
		public ParameterAccessor<int> FiberExposureDirection
		{
			get
			{
				return new ParameterAccessor<int>(this, "FiberExposureDirection");
			}
		}

		/// <summary> NeedsFiberProtection </summary>
		public ParameterAccessor<bool> NeedsFiberProtection
		{
			get
			{
				// NeedsFiberProtection and NeedsFiberAlignment are separate bools, and neither
				// controls whether the other accessors can be built.
				return new ParameterAccessor<bool>(this, "NeedsFiberProtection");
			}
		}

		/// <summary> NeedsFiberAlignment </summary>
		public ParameterAccessor<bool> NeedsFiberAlignment
		{
			get
			{
				return new ParameterAccessor<bool>(this, "NeedsFiberAlignment");
			}
		}

		/// <summary> MaxPlungerStrokeLength </summary>
		public ParameterAccessor<double> MaxPlungerStrokeLength
		{
			get
			{
				// MaxPlungerStrokeLength is a plain double with no link to the stroke count
				// parameters above.
				return new ParameterAccessor<double>(this, "MaxPlungerStrokeLength");
			}
		}

		/// <summary> NeedleOutDia </summary>
		public ParameterAccessor<double> NeedleOutDia
		{
			get
			{
				// NeedleOutDia is the one accessor beyond ToolSPME2's set; it is a plain double
				// with no range check here.
				return new ParameterAccessor<double>(this, "NeedleOutDia");
			}
		}
	}
}
