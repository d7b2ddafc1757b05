/*
 * Presents a ToolSPME2 machine object's stored parameters, including inner, middle and outer phase
 * settings, per-head fiber alignment and conditioning limits, as typed ParameterAccessor
 * properties built on demand from this instance and a fixed name string. Construction is internal
 * and wraps an existing MachineObjectData through the base constructor; CreateUpdateObject takes
 * the base update object and converts it back into a ToolSPME2 with ToModelObject. The ModelObject
 * attribute ties the class to TypeName, and the private Metadata property retrieves that attribute
 * by reflection. No property caches or computes anything: each read returns a new accessor over
 * the named parameter.
 */
namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	using System;

	using Telbezo.Palplus.Base;
	using Telbezo.Palplus.Base.Mathematics;

	using Telbezo.Palplus.PalPlusApi;
	
	/// <summary>Represents a ToolSPME2 machine object.</summary>
	[ModelObject(ModelObjectType.MachineObject, TypeName)]
	public class ToolSPME2 : MachineObjectData, IToolFiber
	{
		#region Construction and update objects

		/// <summary> TypeName </summary>
		public const string TypeName = "ToolSPME2Description";
		
		/// <summary> Constructor </summary>
		/// <param name="dataObject">Dataobject that should be converted to ModelObject.</param>
		internal ToolSPME2(MachineObjectData dataObject) : base(dataObject)
		{
		}

		/// <summary>
		/// Creates an update object from this instance.
		/// </summary>
		/// <returns>Update object from this instance.</returns>
		public new ToolSPME2 CreateUpdateObject()
		{
			// Hiding with new rather than overriding means the ToolSPME2 result is only obtained
			// when the call is made through a ToolSPME2-typed reference; through a
			// MachineObjectData reference the base method runs instead.
			return PalPlusObjectsExtensions.ToModelObject<ToolSPME2>(base.CreateUpdateObject());
		}

		/// <summary>Metadata</summary>
		private static ModelObjectAttribute Metadata
		{
			// Runs the reflection lookup again on every access, since no result is stored.
			get
			{
			    // Inherited attributes are excluded, so the lookup sees only the ModelObject
			    // attribute placed on ToolSPME2 itself.
			    var attributes = typeof(ToolSPME2).GetCustomAttributes(typeof(ModelObjectAttribute), false);
				// Index 0 exists only while that class attribute is present; removing it empties
				// the array and this line throws IndexOutOfRangeException. The type filter above
				// means the as cast does not produce null.
				return attributes[0] as ModelObjectAttribute;
			}
		}

		#endregion
		
		/// <summary> CalibrationLeftHead </summary>
		public ParameterAccessor<Vector> CalibrationLeftHead
		{
			get
			{
				// Each head has its own calibration Vector under its own name; left and right
				// values are never combined in this class.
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
				return new ParameterAccessor<string>(this, "ReservedParkSlot");
			}
		}

		/// <summary> NeedlePenetrationDepth </summary>
		public ParameterAccessor<double> NeedlePenetrationDepth
		{
			get
			{
				// NeedlePenetrationDepth is exposed as a plain double with no bound checked here.
				return new ParameterAccessor<double>(this, "NeedlePenetrationDepth");
			}
		}

		/// <summary> FiberAlignmentLeftHead </summary>
		public ParameterAccessor<double> FiberAlignmentLeftHead
		{
			get
			{
				// Fiber alignment is kept per head as separate doubles, following the same left
				// and right split as the calibration and reference point parameters above.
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
				// PhaseLength and the Obsolete FiberLength below are separate parameters; no value
				// is passed between them in this class.
				return new ParameterAccessor<double>(this, "PhaseLength");
			}
		}

		/// <summary> FiberLength </summary>
		[Obsolete]
		public ParameterAccessor<double> FiberLength
		{
			get
			{
				// The Obsolete attribute makes the compiler warn at every use of this property,
				// yet the accessor still addresses the FiberLength parameter.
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
				// SpmeStatus is a raw int; no mapping of its values is applied at this layer.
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
				// Remaining strokes come from their own stored parameter, not from
				// MaximumStrokesCount minus StrokesCount, so this class does nothing to keep those
				// values consistent.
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
				// The expiry values are separate int parameters; nothing here derives
				// DaysTillExpiry or ExpiredDays from ExpiryDuration and FirstUsageDate.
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
				// Held as a string, so no date parsing or format rule is applied here.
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
				// Each phase is described by a name string plus a thickness double under paired
				// parameter names, and the inner, middle and outer layers follow the same pattern.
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
				// The conditioning limits are independent doubles; this class does not check that
				// CondTempMin is at most CondTempMax.
				return new ParameterAccessor<double>(this, "CondTempMax");
			}
		}

		/// <summary> TempAboveMax </summary>
		public ParameterAccessor<bool> TempAboveMax
		{
			get
			{
				// TempAboveMax is its own bool parameter and is not evaluated against CondTempMax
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
				// TotalPhaseThickness is read from a stored parameter rather than summed from the
				// layer thicknesses; inner 10, middle 20 and outer 30 would not by themselves
				// yield 60 through this property.
				return new ParameterAccessor<double>(this, "TotalPhaseThickness");
			}
		}

		/// <summary> SurfaceAcronyms </summary>
		public ParameterAccessor<string> SurfaceAcronyms
		{
			get
			{
				// SurfaceAcronyms is a single string; no splitting into separate acronyms is done
				// here.
				return new ParameterAccessor<string>(this, "SurfaceAcronyms");
			}
		}

		/// <summary> SyringeType </summary>
		public ParameterAccessor<MachineObjectReference> SyringeType
		{
			get
			{
				// SyringeType is typed as a MachineObjectReference instead of a scalar.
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
				// Exposure direction is a raw int with no enum mapping applied here.
				return new ParameterAccessor<int>(this, "FiberExposureDirection");
			}
		}

		/// <summary> NeedsFiberProtection </summary>
		public ParameterAccessor<bool> NeedsFiberProtection
		{
			get
			{
				return new ParameterAccessor<bool>(this, "NeedsFiberProtection");
			}
		}

		/// <summary> NeedsFiberAlignment </summary>
		public ParameterAccessor<bool> NeedsFiberAlignment
		{
			get
			{
				// NeedsFiberProtection and NeedsFiberAlignment are separate bools; neither gates
				// the fiber alignment accessors above, which are built regardless of their values.
				return new ParameterAccessor<bool>(this, "NeedsFiberAlignment");
			}
		}

		/// <summary> MaxPlungerStrokeLength </summary>
		public ParameterAccessor<double> MaxPlungerStrokeLength
		{
			get
			{
				// Adding a parameter to this class means adding another property of this shape
				// with its own name literal, which must match the stored parameter name exactly.
				return new ParameterAccessor<double>(this, "MaxPlungerStrokeLength");
			}
		}
	}
}
