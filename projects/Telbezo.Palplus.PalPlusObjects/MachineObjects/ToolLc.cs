/*
 * Presents a ToolLc machine object's stored parameters as typed ParameterAccessor properties, each
 * created on demand from this instance and a fixed parameter name string. Instances come only from
 * inside the assembly, by wrapping an existing MachineObjectData through the base constructor.
 * CreateUpdateObject asks the base for its update object and converts it back into a ToolLc with
 * ToModelObject. The ModelObject attribute binds the class to its TypeName string, and the private
 * Metadata property reads that attribute back by reflection. Nothing is cached: every property
 * read builds a new accessor, so the string literal is the only tie between a property and its
 * parameter.
 */
namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	using Telbezo.Palplus.Base;
	using Telbezo.Palplus.Base.Mathematics;

	using Telbezo.Palplus.PalPlusApi;
	
	/// <summary>Represents a ToolLc machine object.</summary>
	[ModelObject(ModelObjectType.MachineObject, TypeName)]
	public class ToolLc : MachineObjectData, IToolLc
	{
		#region Construction and update objects

		/// <summary> TypeName </summary>
		public const string TypeName = "ToolLcDescription";
		
		/// <summary> Constructor </summary>
		/// <param name="dataObject">Dataobject that should be converted to ModelObject.</param>
		internal ToolLc(MachineObjectData dataObject) : base(dataObject)
		{
		}

		/// <summary>
		/// Creates an update object from this instance.
		/// </summary>
		/// <returns>Update object from this instance.</returns>
		public new ToolLc CreateUpdateObject()
		{
			// The new modifier hides the base method instead of overriding it. A call made through
			// a MachineObjectData-typed reference therefore runs the base version and returns the
			// base type; only a ToolLc-typed reference reaches this conversion through
			// ToModelObject<ToolLc>.
			return PalPlusObjectsExtensions.ToModelObject<ToolLc>(base.CreateUpdateObject());
		}

		/// <summary>Metadata</summary>
		private static ModelObjectAttribute Metadata
		{
			// Computed on each access with no cached result, so every read repeats the reflection
			// lookup below.
			get
			{
			    // Passing false for inherit limits the search to attributes declared directly on
			    // ToolLc, which here is the single ModelObject attribute carrying TypeName.
			    var attributes = typeof(ToolLc).GetCustomAttributes(typeof(ModelObjectAttribute), false);
				// GetCustomAttributes was filtered by ModelObjectAttribute, so element 0 is of
				// that type and the as cast returns it rather than null; without the class
				// attribute the array would be empty and this index would throw
				// IndexOutOfRangeException.
				return attributes[0] as ModelObjectAttribute;
			}
		}

		#endregion
		
		/// <summary> CalibrationLeftHead </summary>
		public ParameterAccessor<Vector> CalibrationLeftHead
		{
			get
			{
				// Left and right heads have separate Vector parameters under distinct names, so
				// code that handles both heads has to go through both accessors.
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
				// The generic argument is the only place a parameter's value type is stated, so it
				// has to stay consistent with what the base object holds under the same name.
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
				// Location and DisplayLocation are two independent string parameters; nothing here
				// derives one from the other.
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
				// Renaming this property leaves the parameter key unchanged, whereas editing the
				// string literal points the accessor at a different parameter name without any
				// compile-time check.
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

		/// <summary> Volume </summary>
		public ParameterAccessor<double> Volume
		{
			get
			{
				return new ParameterAccessor<double>(this, "Volume");
			}
		}

		/// <summary> Gauge </summary>
		public ParameterAccessor<string> Gauge
		{
			get
			{
				// Gauge is held as a string, so no numeric conversion or range check happens at
				// this layer.
				return new ParameterAccessor<string>(this, "Gauge");
			}
		}

		/// <summary> NeedleLength </summary>
		public ParameterAccessor<double> NeedleLength
		{
			get
			{
				return new ParameterAccessor<double>(this, "NeedleLength");
			}
		}

		/// <summary> PointStyle </summary>
		public ParameterAccessor<string> PointStyle
		{
			get
			{
				return new ParameterAccessor<string>(this, "PointStyle");
			}
		}

		/// <summary> ScaleLength </summary>
		public ParameterAccessor<double> ScaleLength
		{
			get
			{
				return new ParameterAccessor<double>(this, "ScaleLength");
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

		/// <summary> SyringeStatus </summary>
		public ParameterAccessor<int> SyringeStatus
		{
			get
			{
				// The status is exposed as a raw int; no enum or mapping of its values is applied
				// here.
				return new ParameterAccessor<int>(this, "SyringeStatus");
			}
		}

		/// <summary> PlungerTip </summary>
		public ParameterAccessor<string> PlungerTip
		{
			get
			{
				return new ParameterAccessor<string>(this, "PlungerTip");
			}
		}

		/// <summary> BodyType </summary>
		public ParameterAccessor<int> BodyType
		{
			get
			{
				return new ParameterAccessor<int>(this, "BodyType");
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
				// RemainingStrokes is not computed from MaximumStrokesCount and StrokesCount in
				// this class; like the neighbouring stroke properties it only addresses its own
				// stored parameter, so the values are read independently of one another.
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
				// DaysTillExpiry and ExpiredDays are separate parameters beside ExpiryDuration; no
				// date arithmetic is done here to keep them in step.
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
				// The first usage date travels as a string, so no parsing or format rule is
				// applied by this accessor.
				return new ParameterAccessor<string>(this, "FirstUsageDate");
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

		/// <summary> IsNeedleExchangeable </summary>
		public ParameterAccessor<bool> IsNeedleExchangeable
		{
			get
			{
				return new ParameterAccessor<bool>(this, "IsNeedleExchangeable");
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

		/// <summary> MaxFlowRate </summary>
		public ParameterAccessor<double> MaxFlowRate
		{
			get
			{
				return new ParameterAccessor<double>(this, "MaxFlowRate");
			}
		}

		/// <summary> BubbleLedVoltage </summary>
		public ParameterAccessor<double> BubbleLedVoltage
		{
			get
			{
				return new ParameterAccessor<double>(this, "BubbleLedVoltage");
			}
		}

		/// <summary> BubbleDetectorEnabled </summary>
		public ParameterAccessor<bool> BubbleDetectorEnabled
		{
			get
			{
				return new ParameterAccessor<bool>(this, "BubbleDetectorEnabled");
			}
		}

		/// <summary> BubbleDetector </summary>
		public ParameterAccessor<int> BubbleDetector
		{
			get
			{
				// BubbleDetector is an int parameter separate from the bool BubbleDetectorEnabled
				// above; this class does not link the two.
				return new ParameterAccessor<int>(this, "BubbleDetector");
			}
		}

		/// <summary> BubbleFilter </summary>
		public ParameterAccessor<int> BubbleFilter
		{
			get
			{
				return new ParameterAccessor<int>(this, "BubbleFilter");
			}
		}

		/// <summary> XAxisLowerBoundary </summary>
		public ParameterAccessor<double> XAxisLowerBoundary
		{
			get
			{
				return new ParameterAccessor<double>(this, "XAxisLowerBoundary");
			}
		}

		/// <summary> XAxisUpperBoundary </summary>
		public ParameterAccessor<double> XAxisUpperBoundary
		{
			get
			{
				// The lower and upper X axis boundaries are independent doubles; this class does
				// not check that the lower one stays below the upper one.
				return new ParameterAccessor<double>(this, "XAxisUpperBoundary");
			}
		}

		/// <summary> SyringeType </summary>
		public ParameterAccessor<MachineObjectReference> SyringeType
		{
			get
			{
				// Unlike the scalar parameters around it, SyringeType is typed as a
				// MachineObjectReference.
				return new ParameterAccessor<MachineObjectReference>(this, "SyringeType");
			}
		}

		/// <summary> InstrumentLength </summary>
		public ParameterAccessor<double> InstrumentLength
		{
			get
			{
				// InstrumentLength is a distinct parameter from Length, NeedleLength and
				// ScaleLength; none of them is computed from the others here.
				return new ParameterAccessor<double>(this, "InstrumentLength");
			}
		}
	}
}
