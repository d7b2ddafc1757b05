using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>
	///     A SmartSpme object.
	/// </summary>
	[ModelObject( ModelObjectType.MachineObject, TypeName )]
	public class SmartSpme : MachineObjectData, ISmartSpme, IToolSmartObject, IDataPublisher
	{
		#region Constants

		/// <summary>
		///     The model object type name.
		/// </summary>
		public const string TypeName = "SmartSpmeDescription";

		#endregion

		#region Constructors

		/// <summary>
		///     SmartSpme constructor.
		/// </summary>
		internal SmartSpme( MachineObjectData dataObject ) : base( dataObject )
		{
		}

		#endregion


		#region Public methods
		/// <summary>
		/// Create an update object for this SmartSpme.
		/// </summary>
		/// <returns>The SmartSpme update object.</returns>
		public SmartSpme CreateUpdateObject()
		{
			// The base produces a generic update object; ToModelObject wraps it back into a
			// SmartSpme so the typed accessors stay available. Edits go to the update copy, not to
			// this instance.
			return PalPlusObjectsExtensions.ToModelObject<SmartSpme>( base.CreateUpdateObject() );
		}
		#endregion

		#region Private properties
		/// <summary>
		///     Returns the ModelObject metadata
		/// </summary>
		static ModelObjectAttribute Metadata
		{
			get
			{
				// Looks up the ModelObject attribute on this class. Indexing with [0] throws if
				// the attribute is ever removed from the class.
				return typeof( SmartSpme ).GetCustomAttributes( typeof( ModelObjectAttribute ), false )[0]
				                          as ModelObjectAttribute;
			}
		}
		#endregion

		#region Public properties
		///<summary>
		///     Accessor to the ProductNumber parameter
		///</summary>
		public ParameterAccessor<string> ProductNumber
		{
			// Each getter builds a new accessor bound to this object and a parameter name. The
			// string must match the stored name exactly, because renaming the property does not
			// rename the parameter it reads.
			get { return new ParameterAccessor<string>( this, "ProductNumber" ); }
		}

		///<summary>
		///     Accessor to the ManufacturerPartNumber parameter
		///</summary>
		public ParameterAccessor<string> ManufacturerPartNumber
		{
			get { return new ParameterAccessor<string>( this, "ManufacturerPartNumber" ); }
		}

		///<summary>
		///     Accessor to the SpmeStatus parameter
		///</summary>
		public ParameterAccessor<int> SpmeStatus
		{
			// SpmeStatus plays the part that SyringeStatus plays on SmartSyringe, but under a
			// different parameter name, so code that is shared between the two tools cannot assume
			// a common status name.
			get { return new ParameterAccessor<int>( this, "SpmeStatus" ); }
		}

		///<summary>
		///     Accessor to the Lot parameter
		///</summary>
		public ParameterAccessor<string> Lot
		{
			get { return new ParameterAccessor<string>( this, "Lot" ); }
		}

		///<summary>
		///     Accessor to the UserDescription1 parameter
		///</summary>
		public ParameterAccessor<string> UserDescription1
		{
			get { return new ParameterAccessor<string>( this, "UserDescription1" ); }
		}

		///<summary>
		///     Accessor to the UserDescription2 parameter
		///</summary>
		public ParameterAccessor<string> UserDescription2
		{
			get { return new ParameterAccessor<string>( this, "UserDescription2" ); }
		}

		///<summary>
		///     Accessor to the DataRevision parameter
		///</summary>
		public ParameterAccessor<string> DataRevision
		{
			get { return new ParameterAccessor<string>( this, "DataRevision" ); }
		}

		///<summary>
		///     Accessor to the BrandingID parameter
		///</summary>
		public ParameterAccessor<int> BrandingID
		{
			get { return new ParameterAccessor<int>( this, "BrandingID" ); }
		}

		///<summary>
		///     Accessor to the LengthCorrection parameter
		///</summary>
		public ParameterAccessor<double> LengthCorrection
		{
			// LengthCorrection and FiberLengthCorrection are separate stored values, and this
			// class never combines them.
			get { return new ParameterAccessor<double>( this, "LengthCorrection" ); }
		}

		///<summary>
		///     Accessor to the FiberLengthCorrection parameter
		///</summary>
		public ParameterAccessor<double> FiberLengthCorrection
		{
			get { return new ParameterAccessor<double>( this, "FiberLengthCorrection" ); }
		}

		///<summary>
		///     Accessor to the StrokesCount parameter
		///</summary>
		public ParameterAccessor<int> StrokesCount
		{
			get { return new ParameterAccessor<int>( this, "StrokesCount" ); }
		}

		///<summary>
		///     Accessor to the UpToDateStrokesCount parameter
		///</summary>
		public ParameterAccessor<int> UpToDateStrokesCount
		{
			get { return new ParameterAccessor<int>( this, "UpToDateStrokesCount" ); }
		}

		///<summary>
		///     Accessor to the MaximumStrokesCount parameter
		///</summary>
		public ParameterAccessor<int> MaximumStrokesCount
		{
			// MaximumStrokesCount, RemainingStrokes and StrokesAboveMaximum are stored
			// independently; this class does not derive one from another.
			get { return new ParameterAccessor<int>( this, "MaximumStrokesCount" ); }
		}

		///<summary>
		///     Accessor to the RemainingStrokes parameter
		///</summary>
		public ParameterAccessor<int> RemainingStrokes
		{
			get { return new ParameterAccessor<int>( this, "RemainingStrokes" ); }
		}

		///<summary>
		///     Accessor to the StrokesAboveMaximum parameter
		///</summary>
		public ParameterAccessor<int> StrokesAboveMaximum
		{
			get { return new ParameterAccessor<int>( this, "StrokesAboveMaximum" ); }
		}

		///<summary>
		///     Accessor to the ExpiryDuration parameter
		///</summary>
		public ParameterAccessor<int> ExpiryDuration
		{
			get { return new ParameterAccessor<int>( this, "ExpiryDuration" ); }
		}

		///<summary>
		///     Accessor to the DaysTillExpiry parameter
		///</summary>
		public ParameterAccessor<int> DaysTillExpiry
		{
			get { return new ParameterAccessor<int>( this, "DaysTillExpiry" ); }
		}

		///<summary>
		///     Accessor to the ExpiredDays parameter
		///</summary>
		public ParameterAccessor<int> ExpiredDays
		{
			get { return new ParameterAccessor<int>( this, "ExpiredDays" ); }
		}

		///<summary>
		///     Accessor to the FirstUsageDate parameter
		///</summary>
		public ParameterAccessor<string> FirstUsageDate
		{
			get { return new ParameterAccessor<string>( this, "FirstUsageDate" ); }
		}

		///<summary>
		///     Accessor to the LastUsageDate parameter
		///</summary>
		public ParameterAccessor<string> LastUsageDate
		{
			get { return new ParameterAccessor<string>( this, "LastUsageDate" ); }
		}

		///<summary>
		///     Accessor to the CouplingCount parameter
		///</summary>
		public ParameterAccessor<int> CouplingCount
		{
			get { return new ParameterAccessor<int>( this, "CouplingCount" ); }
		}

		///<summary>
		///     Accessor to the VialPenetrationCount parameter
		///</summary>
		public ParameterAccessor<int> VialPenetrationCount
		{
			get { return new ParameterAccessor<int>( this, "VialPenetrationCount" ); }
		}

		///<summary>
		///     Accessor to the InjectorPenetrationCount parameter
		///</summary>
		public ParameterAccessor<int> InjectorPenetrationCount
		{
			get { return new ParameterAccessor<int>( this, "InjectorPenetrationCount" ); }
		}

		///<summary>
		///     Accessor to the PhaseLength parameter
		///</summary>
		public ParameterAccessor<double> PhaseLength
		{
			get { return new ParameterAccessor<double>( this, "PhaseLength" ); }
		}

		///<summary>
		///     Accessor to the Gauge parameter
		///</summary>
		public ParameterAccessor<string> Gauge
		{
			get { return new ParameterAccessor<string>( this, "Gauge" ); }
		}

		///<summary>
		///     Accessor to the HeadColour parameter
		///</summary>
		public ParameterAccessor<string> HeadColour
		{
			get { return new ParameterAccessor<string>( this, "HeadColour" ); }
		}

		///<summary>
		///     Accessor to the NeedleOutDia parameter
		///</summary>
		public ParameterAccessor<double> NeedleOutDia
		{
			get { return new ParameterAccessor<double>( this, "NeedleOutDia" ); }
		}

		///<summary>
		///     Accessor to the NeedleLength parameter
		///</summary>
		public ParameterAccessor<double> NeedleLength
		{
			get { return new ParameterAccessor<double>( this, "NeedleLength" ); }
		}

		///<summary>
		///     Accessor to the PenDepthMax parameter
		///</summary>
		public ParameterAccessor<double> PenDepthMax
		{
			get { return new ParameterAccessor<double>( this, "PenDepthMax" ); }
		}

		///<summary>
		///     Accessor to the PenVelMax parameter
		///</summary>
		public ParameterAccessor<double> PenVelMax
		{
			get { return new ParameterAccessor<double>( this, "PenVelMax" ); }
		}

		///<summary>
		///     Accessor to the PenVelDef parameter
		///</summary>
		public ParameterAccessor<double> PenVelDef
		{
			get { return new ParameterAccessor<double>( this, "PenVelDef" ); }
		}

		///<summary>
		///     Accessor to the TotalPhasesVolume parameter
		///</summary>
		public ParameterAccessor<double> TotalPhasesVolume
		{
			// TotalPhasesVolume is a stored parameter of its own; it is not summed here from the
			// inner, middle and outer phase volumes.
			get { return new ParameterAccessor<double>( this, "TotalPhasesVolume" ); }
		}

		///<summary>
		///     Accessor to the InnerPhase parameter
		///</summary>
		public ParameterAccessor<string> InnerPhase
		{
			// The inner, middle and outer phases each have the same four parameters: a name string
			// plus thickness, surface and volume as doubles.
			get { return new ParameterAccessor<string>( this, "InnerPhase" ); }
		}

		///<summary>
		///     Accessor to the InnerPhaseThickness parameter
		///</summary>
		public ParameterAccessor<double> InnerPhaseThickness
		{
			get { return new ParameterAccessor<double>( this, "InnerPhaseThickness" ); }
		}

		///<summary>
		///     Accessor to the InnerPhaseSurface parameter
		///</summary>
		public ParameterAccessor<double> InnerPhaseSurface
		{
			get { return new ParameterAccessor<double>( this, "InnerPhaseSurface" ); }
		}

		///<summary>
		///     Accessor to the InnerPhaseVolume parameter
		///</summary>
		public ParameterAccessor<double> InnerPhaseVolume
		{
			get { return new ParameterAccessor<double>( this, "InnerPhaseVolume" ); }
		}

		///<summary>
		///     Accessor to the MiddlePhase parameter
		///</summary>
		public ParameterAccessor<string> MiddlePhase
		{
			get { return new ParameterAccessor<string>( this, "MiddlePhase" ); }
		}

		///<summary>
		///     Accessor to the MiddlePhaseThickness parameter
		///</summary>
		public ParameterAccessor<double> MiddlePhaseThickness
		{
			get { return new ParameterAccessor<double>( this, "MiddlePhaseThickness" ); }
		}

		///<summary>
		///     Accessor to the MiddlePhaseSurface parameter
		///</summary>
		public ParameterAccessor<double> MiddlePhaseSurface
		{
			get { return new ParameterAccessor<double>( this, "MiddlePhaseSurface" ); }
		}

		///<summary>
		///     Accessor to the MiddlePhaseVolume parameter
		///</summary>
		public ParameterAccessor<double> MiddlePhaseVolume
		{
			get { return new ParameterAccessor<double>( this, "MiddlePhaseVolume" ); }
		}

		///<summary>
		///     Accessor to the OuterPhase parameter
		///</summary>
		public ParameterAccessor<string> OuterPhase
		{
			get { return new ParameterAccessor<string>( this, "OuterPhase" ); }
		}

		///<summary>
		///     Accessor to the OuterPhaseThickness parameter
		///</summary>
		public ParameterAccessor<double> OuterPhaseThickness
		{
			get { return new ParameterAccessor<double>( this, "OuterPhaseThickness" ); }
		}

		///<summary>
		///     Accessor to the OuterPhaseSurface parameter
		///</summary>
		public ParameterAccessor<double> OuterPhaseSurface
		{
			get { return new ParameterAccessor<double>( this, "OuterPhaseSurface" ); }
		}

		///<summary>
		///     Accessor to the OuterPhaseVolume parameter
		///</summary>
		public ParameterAccessor<double> OuterPhaseVolume
		{
			get { return new ParameterAccessor<double>( this, "OuterPhaseVolume" ); }
		}

		///<summary>
		///     Accessor to the CondTempMin parameter
		///</summary>
		public ParameterAccessor<double> CondTempMin
		{
			// CondTempMin, CondTempMax and RecomCondTemp are stored as they are; this class does
			// not check their order or range.
			get { return new ParameterAccessor<double>( this, "CondTempMin" ); }
		}

		///<summary>
		///     Accessor to the FiberCoreType parameter
		///</summary>
		public ParameterAccessor<int> FiberCoreType
		{
			get { return new ParameterAccessor<int>( this, "FiberCoreType" ); }
		}

		///<summary>
		///     Accessor to the CondTempMax parameter
		///</summary>
		public ParameterAccessor<double> CondTempMax
		{
			get { return new ParameterAccessor<double>( this, "CondTempMax" ); }
		}

		///<summary>
		///     Accessor to the RecomCondTemp parameter
		///</summary>
		public ParameterAccessor<double> RecomCondTemp
		{
			get { return new ParameterAccessor<double>( this, "RecomCondTemp" ); }
		}

		///<summary>
		///     Accessor to the TempAboveMax parameter
		///</summary>
		public ParameterAccessor<bool> TempAboveMax
		{
			// The TempAboveMax flag and its value and duration parameters are stored separately,
			// so reading the flag says nothing certain about the other two.
			get { return new ParameterAccessor<bool>( this, "TempAboveMax" ); }
		}

		///<summary>
		///     Accessor to the TempAboveMaxValue parameter
		///</summary>
		public ParameterAccessor<double> TempAboveMaxValue
		{
			get { return new ParameterAccessor<double>( this, "TempAboveMaxValue" ); }
		}

		///<summary>
		///     Accessor to the TempAboveMaxDuration parameter
		///</summary>
		public ParameterAccessor<string> TempAboveMaxDuration
		{
			// The duration is kept twice, as a string and as an int with the Sec suffix; the two
			// are stored independently.
			get { return new ParameterAccessor<string>( this, "TempAboveMaxDuration" ); }
		}

		///<summary>
		///     Accessor to the TempAboveMaxDurationSec parameter
		///</summary>
		public ParameterAccessor<int> TempAboveMaxDurationSec
		{
			get { return new ParameterAccessor<int>( this, "TempAboveMaxDurationSec" ); }
		}

		///<summary>
		///     Accessor to the SpmeFiberSerialNumber parameter
		///</summary>
		public ParameterAccessor<string> SpmeFiberSerialNumber
		{
			get { return new ParameterAccessor<string>( this, "SpmeFiberSerialNumber" ); }
		}

		///<summary>
		///     Accessor to the HwVersion parameter
		///</summary>
		public ParameterAccessor<int> HwVersion
		{
			get { return new ParameterAccessor<int>( this, "HwVersion" ); }
		}

		///<summary>
		///     Accessor to the IsMounted parameter
		///</summary>
		public ParameterAccessor<bool> IsMounted
		{
			get { return new ParameterAccessor<bool>( this, "IsMounted" ); }
		}

		///<summary>
		///     Accessor to the WritesCount parameter
		///</summary>
		public ParameterAccessor<int> WritesCount
		{
			get { return new ParameterAccessor<int>( this, "WritesCount" ); }
		}

		///<summary>
		///     Accessor to the Manufacturer parameter
		///</summary>
		public ParameterAccessor<string> Manufacturer
		{
			get { return new ParameterAccessor<string>( this, "Manufacturer" ); }
		}

		///<summary>
		///     Accessor to the ManufacturingDate parameter
		///</summary>
		public ParameterAccessor<string> ManufacturingDate
		{
			get { return new ParameterAccessor<string>( this, "ManufacturingDate" ); }
		}

		///<summary>
		///     Accessor to the Edition parameter
		///</summary>
		public ParameterAccessor<int> Edition
		{
			get { return new ParameterAccessor<int>( this, "Edition" ); }
		}

		///<summary>
		///     Accessor to the FirstUsageDateIso parameter
		///</summary>
		public ParameterAccessor<string> FirstUsageDateIso
		{
			get { return new ParameterAccessor<string>( this, "FirstUsageDateIso" ); }
		}

		///<summary>
		///     Accessor to the LastUsageDateIso parameter
		///</summary>
		public ParameterAccessor<string> LastUsageDateIso
		{
			get { return new ParameterAccessor<string>( this, "LastUsageDateIso" ); }
		}

		///<summary>
		///     Accessor to the InjectionDuration parameter
		///</summary>
		public ParameterAccessor<string> InjectionDuration
		{
			get { return new ParameterAccessor<string>( this, "InjectionDuration" ); }
		}

		///<summary>
		///     Accessor to the InjectionDurationSec parameter
		///</summary>
		public ParameterAccessor<int> InjectionDurationSec
		{
			get { return new ParameterAccessor<int>( this, "InjectionDurationSec" ); }
		}

		///<summary>
		///     Accessor to the InjectorConditioningDuration parameter
		///</summary>
		public ParameterAccessor<string> InjectorConditioningDuration
		{
			get { return new ParameterAccessor<string>( this, "InjectorConditioningDuration" ); }
		}

		///<summary>
		///     Accessor to the InjectorConditioningDurationSec parameter
		///</summary>
		public ParameterAccessor<int> InjectorConditioningDurationSec
		{
			get { return new ParameterAccessor<int>( this, "InjectorConditioningDurationSec" ); }
		}

		///<summary>
		///     Accessor to the TempBelow250 parameter
		///</summary>
		public ParameterAccessor<string> TempBelow250
		{
			// The temperature bands on this tool use different thresholds than those on
			// SmartSyringe. Each band pairs a string parameter with a Sec int parameter.
			get { return new ParameterAccessor<string>( this, "TempBelow250" ); }
		}

		///<summary>
		///     Accessor to the TempBelow250Sec parameter
		///</summary>
		public ParameterAccessor<int> TempBelow250Sec
		{
			get { return new ParameterAccessor<int>( this, "TempBelow250Sec" ); }
		}

		///<summary>
		///     Accessor to the TempBetween250_265 parameter
		///</summary>
		public ParameterAccessor<string> TempBetween250_265
		{
			get { return new ParameterAccessor<string>( this, "TempBetween250_265" ); }
		}

		///<summary>
		///     Accessor to the TempBetween250_265Sec parameter
		///</summary>
		public ParameterAccessor<int> TempBetween250_265Sec
		{
			get { return new ParameterAccessor<int>( this, "TempBetween250_265Sec" ); }
		}

		///<summary>
		///     Accessor to the TempBetween265_280 parameter
		///</summary>
		public ParameterAccessor<string> TempBetween265_280
		{
			get { return new ParameterAccessor<string>( this, "TempBetween265_280" ); }
		}

		///<summary>
		///     Accessor to the TempBetween265_280Sec parameter
		///</summary>
		public ParameterAccessor<int> TempBetween265_280Sec
		{
			get { return new ParameterAccessor<int>( this, "TempBetween265_280Sec" ); }
		}

		///<summary>
		///     Accessor to the TempBetween280_295 parameter
		///</summary>
		public ParameterAccessor<string> TempBetween280_295
		{
			get { return new ParameterAccessor<string>( this, "TempBetween280_295" ); }
		}

		///<summary>
		///     Accessor to the TempBetween280_295Sec parameter
		///</summary>
		public ParameterAccessor<int> TempBetween280_295Sec
		{
			get { return new ParameterAccessor<int>( this, "TempBetween280_295Sec" ); }
		}

		///<summary>
		///     Accessor to the TempBetween295_310 parameter
		///</summary>
		public ParameterAccessor<string> TempBetween295_310
		{
			get { return new ParameterAccessor<string>( this, "TempBetween295_310" ); }
		}

		///<summary>
		///     Accessor to the TempBetween295_310Sec parameter
		///</summary>
		public ParameterAccessor<int> TempBetween295_310Sec
		{
			get { return new ParameterAccessor<int>( this, "TempBetween295_310Sec" ); }
		}

		///<summary>
		///     Accessor to the TempBetween310_325 parameter
		///</summary>
		public ParameterAccessor<string> TempBetween310_325
		{
			get { return new ParameterAccessor<string>( this, "TempBetween310_325" ); }
		}

		///<summary>
		///     Accessor to the TempBetween310_325Sec parameter
		///</summary>
		public ParameterAccessor<int> TempBetween310_325Sec
		{
			get { return new ParameterAccessor<int>( this, "TempBetween310_325Sec" ); }
		}

		///<summary>
		///     Accessor to the TempAbove325 parameter
		///</summary>
		public ParameterAccessor<string> TempAbove325
		{
			get { return new ParameterAccessor<string>( this, "TempAbove325" ); }
		}

		///<summary>
		///     Accessor to the TempAbove325Sec parameter
		///</summary>
		public ParameterAccessor<int> TempAbove325Sec
		{
			get { return new ParameterAccessor<int>( this, "TempAbove325Sec" ); }
		}

		///<summary>
		///     Accessor to the TotalConditioningDuration parameter
		///</summary>
		public ParameterAccessor<string> TotalConditioningDuration
		{
			// TotalConditioningDuration is its own stored parameter; it is not added up here from
			// the band durations.
			get { return new ParameterAccessor<string>( this, "TotalConditioningDuration" ); }
		}

		///<summary>
		///     Accessor to the TotalConditioningDurationSec parameter
		///</summary>
		public ParameterAccessor<int> TotalConditioningDurationSec
		{
			get { return new ParameterAccessor<int>( this, "TotalConditioningDurationSec" ); }
		}

		///<summary>
		///     Accessor to the ImmersionExtractionCount parameter
		///</summary>
		public ParameterAccessor<int> ImmersionExtractionCount
		{
			get { return new ParameterAccessor<int>( this, "ImmersionExtractionCount" ); }
		}

		///<summary>
		///     Accessor to the SamplesCount parameter
		///</summary>
		public ParameterAccessor<int> SamplesCount
		{
			get { return new ParameterAccessor<int>( this, "SamplesCount" ); }
		}

		///<summary>
		///     Accessor to the AverageStrokesPerSample parameter
		///</summary>
		public ParameterAccessor<double> AverageStrokesPerSample
		{
			get { return new ParameterAccessor<double>( this, "AverageStrokesPerSample" ); }
		}

		///<summary>
		///     Accessor to the StrokesInSamplesIncrement parameter
		///</summary>
		public ParameterAccessor<string> StrokesInSamplesIncrement
		{
			// StrokesInSamplesIncrement is read as a string, unlike the numeric counters around
			// it.
			get { return new ParameterAccessor<string>( this, "StrokesInSamplesIncrement" ); }
		}

		///<summary>
		///     Accessor to the PercentRemainingDays parameter
		///</summary>
		public ParameterAccessor<double> PercentRemainingDays
		{
			get { return new ParameterAccessor<double>( this, "PercentRemainingDays" ); }
		}

		///<summary>
		///     Accessor to the PercentRemainingSamples parameter
		///</summary>
		public ParameterAccessor<double> PercentRemainingSamples
		{
			get { return new ParameterAccessor<double>( this, "PercentRemainingSamples" ); }
		}

		///<summary>
		///     Accessor to the WearLevel parameter
		///</summary>
		public ParameterAccessor<double> WearLevel
		{
			get { return new ParameterAccessor<double>( this, "WearLevel" ); }
		}

		///<summary>
		///     Accessor to the RemainingSamples parameter
		///</summary>
		public ParameterAccessor<int> RemainingSamples
		{
			get { return new ParameterAccessor<int>( this, "RemainingSamples" ); }
		}
		#endregion
	}
}
