using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>
	///     A SmartSyringe object.
	/// </summary>
	[ModelObject( ModelObjectType.MachineObject, TypeName )]
	public class SmartSyringe : MachineObjectData, ISmartSyringe, IToolSmartObject, IDataPublisher
	{
		#region Constants

		/// <summary>
		///     The model object type name.
		/// </summary>
		public const string TypeName = "SmartSyringeDescription";

		#endregion

		#region Constructors

		/// <summary>
		///     SmartSyringe constructor.
		/// </summary>
		internal SmartSyringe( MachineObjectData dataObject ) : base( dataObject )
		{
		}

		#endregion


		#region Public methods
		/// <summary>
		/// Create an update object for this SmartSyringe.
		/// </summary>
		/// <returns>The SmartSyringe update object.</returns>
		public SmartSyringe CreateUpdateObject()
		{
			// The base produces a generic update object; ToModelObject wraps it back into a
			// SmartSyringe so callers keep the typed accessors. Changes made through the returned
			// object apply to the update copy, not to this instance.
			return PalPlusObjectsExtensions.ToModelObject<SmartSyringe>( base.CreateUpdateObject() );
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
				// Reads the ModelObject attribute declared on this class, so TypeName and the
				// object type come from one place. Indexing with [0] throws if the attribute is
				// ever removed from the class, because the array would be empty.
				return typeof( SmartSyringe ).GetCustomAttributes( typeof( ModelObjectAttribute ), false )[0]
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
			// string must match the stored parameter name exactly, because a renamed property
			// still reads the old name and a typo reads a parameter that does not exist.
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
		///     Accessor to the Lot parameter
		///</summary>
		public ParameterAccessor<string> Lot
		{
			get { return new ParameterAccessor<string>( this, "Lot" ); }
		}

		///<summary>
		///     Accessor to the ReplacementPlunger parameter
		///</summary>
		public ParameterAccessor<int> ReplacementPlunger
		{
			// The generic type fixes how the stored value is read, so int here must agree with the
			// stored parameter type; changing it to another numeric type alters every caller's
			// reads and writes.
			get { return new ParameterAccessor<int>( this, "ReplacementPlunger" ); }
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
		///     Accessor to the SyringeVolume parameter
		///</summary>
		public ParameterAccessor<double> SyringeVolume
		{
			get { return new ParameterAccessor<double>( this, "SyringeVolume" ); }
		}

		///<summary>
		///     Accessor to the Gauge parameter
		///</summary>
		public ParameterAccessor<string> Gauge
		{
			get { return new ParameterAccessor<string>( this, "Gauge" ); }
		}

		///<summary>
		///     Accessor to the NeedleLength parameter
		///</summary>
		public ParameterAccessor<double> NeedleLength
		{
			get { return new ParameterAccessor<double>( this, "NeedleLength" ); }
		}

		///<summary>
		///     Accessor to the PointStyle parameter
		///</summary>
		public ParameterAccessor<int> PointStyle
		{
			get { return new ParameterAccessor<int>( this, "PointStyle" ); }
		}

		///<summary>
		///     Accessor to the PlungerTip parameter
		///</summary>
		public ParameterAccessor<int> PlungerTip
		{
			get { return new ParameterAccessor<int>( this, "PlungerTip" ); }
		}

		///<summary>
		///     Accessor to the ScaleLength parameter
		///</summary>
		public ParameterAccessor<double> ScaleLength
		{
			get { return new ParameterAccessor<double>( this, "ScaleLength" ); }
		}

		///<summary>
		///     Accessor to the BodyOnly parameter
		///</summary>
		public ParameterAccessor<bool> BodyOnly
		{
			// Boolean flags go through the same accessor as numbers and strings; only the type
			// argument differs.
			get { return new ParameterAccessor<bool>( this, "BodyOnly" ); }
		}

		///<summary>
		///     Accessor to the BodyType parameter
		///</summary>
		public ParameterAccessor<int> BodyType
		{
			get { return new ParameterAccessor<int>( this, "BodyType" ); }
		}

		///<summary>
		///     Accessor to the NeedleFlangeType parameter
		///</summary>
		public ParameterAccessor<int> NeedleFlangeType
		{
			get { return new ParameterAccessor<int>( this, "NeedleFlangeType" ); }
		}

		///<summary>
		///     Accessor to the NeedleCoating parameter
		///</summary>
		public ParameterAccessor<int> NeedleCoating
		{
			get { return new ParameterAccessor<int>( this, "NeedleCoating" ); }
		}

		///<summary>
		///     Accessor to the NeedleOutDia parameter
		///</summary>
		public ParameterAccessor<double> NeedleOutDia
		{
			get { return new ParameterAccessor<double>( this, "NeedleOutDia" ); }
		}

		///<summary>
		///     Accessor to the NeedleInnerDia parameter
		///</summary>
		public ParameterAccessor<double> NeedleInnerDia
		{
			get { return new ParameterAccessor<double>( this, "NeedleInnerDia" ); }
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
		///     Accessor to the BottomSense parameter
		///</summary>
		public ParameterAccessor<bool> BottomSense
		{
			get { return new ParameterAccessor<bool>( this, "BottomSense" ); }
		}

		///<summary>
		///     Accessor to the AspirateMax parameter
		///</summary>
		public ParameterAccessor<double> AspirateMax
		{
			get { return new ParameterAccessor<double>( this, "AspirateMax" ); }
		}

		///<summary>
		///     Accessor to the AspirateDef parameter
		///</summary>
		public ParameterAccessor<double> AspirateDef
		{
			get { return new ParameterAccessor<double>( this, "AspirateDef" ); }
		}

		///<summary>
		///     Accessor to the AspirateDelayDef parameter
		///</summary>
		public ParameterAccessor<double> AspirateDelayDef
		{
			get { return new ParameterAccessor<double>( this, "AspirateDelayDef" ); }
		}

		///<summary>
		///     Accessor to the DispenseMax parameter
		///</summary>
		public ParameterAccessor<double> DispenseMax
		{
			get { return new ParameterAccessor<double>( this, "DispenseMax" ); }
		}

		///<summary>
		///     Accessor to the DispenseDef parameter
		///</summary>
		public ParameterAccessor<double> DispenseDef
		{
			get { return new ParameterAccessor<double>( this, "DispenseDef" ); }
		}

		///<summary>
		///     Accessor to the DispenseDelayDef parameter
		///</summary>
		public ParameterAccessor<double> DispenseDelayDef
		{
			get { return new ParameterAccessor<double>( this, "DispenseDelayDef" ); }
		}

		///<summary>
		///     Accessor to the FillStrokesCountDef parameter
		///</summary>
		public ParameterAccessor<int> FillStrokesCountDef
		{
			get { return new ParameterAccessor<int>( this, "FillStrokesCountDef" ); }
		}

		///<summary>
		///     Accessor to the FillStrokesVolDef parameter
		///</summary>
		public ParameterAccessor<double> FillStrokesVolDef
		{
			get { return new ParameterAccessor<double>( this, "FillStrokesVolDef" ); }
		}

		///<summary>
		///     Accessor to the GasInletPosition parameter
		///</summary>
		public ParameterAccessor<double> GasInletPosition
		{
			get { return new ParameterAccessor<double>( this, "GasInletPosition" ); }
		}

		///<summary>
		///     Accessor to the VolumeCalCustomerGain parameter
		///</summary>
		public ParameterAccessor<double> VolumeCalCustomerGain
		{
			// Customer gain and offset are held as separate doubles; this class stores them and
			// applies no calculation to them.
			get { return new ParameterAccessor<double>( this, "VolumeCalCustomerGain" ); }
		}

		///<summary>
		///     Accessor to the VolumeCalCustomerOffset parameter
		///</summary>
		public ParameterAccessor<double> VolumeCalCustomerOffset
		{
			get { return new ParameterAccessor<double>( this, "VolumeCalCustomerOffset" ); }
		}

		///<summary>
		///     Accessor to the LengthCorrection parameter
		///</summary>
		public ParameterAccessor<double> LengthCorrection
		{
			get { return new ParameterAccessor<double>( this, "LengthCorrection" ); }
		}

		///<summary>
		///     Accessor to the MaximumStrokesCount parameter
		///</summary>
		public ParameterAccessor<int> MaximumStrokesCount
		{
			get { return new ParameterAccessor<int>( this, "MaximumStrokesCount" ); }
		}

		///<summary>
		///     Accessor to the RemainingStrokes parameter
		///</summary>
		public ParameterAccessor<int> RemainingStrokes
		{
			// RemainingStrokes, StrokesAboveMaximum and MaximumStrokesCount are separate stored
			// parameters. This class never derives one from the others, so keeping them consistent
			// is left to whoever writes them.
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
			// DaysTillExpiry and ExpiredDays are read as they are stored. Nothing here computes
			// them from ExpiryDuration or the usage dates.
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
		///     Accessor to the StrokesDistance parameter
		///</summary>
		public ParameterAccessor<double> StrokesDistance
		{
			get { return new ParameterAccessor<double>( this, "StrokesDistance" ); }
		}

		///<summary>
		///     Accessor to the FirstUsageDate parameter
		///</summary>
		public ParameterAccessor<string> FirstUsageDate
		{
			// The usage dates are exposed as strings with no parsing. FirstUsageDateIso and
			// LastUsageDateIso further down are separate parameters, so a writer that updates one
			// of each pair does not update the other.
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
		///     Accessor to the FastInjectionCount parameter
		///</summary>
		public ParameterAccessor<int> FastInjectionCount
		{
			get { return new ParameterAccessor<int>( this, "FastInjectionCount" ); }
		}

		///<summary>
		///     Accessor to the TempBelow50 parameter
		///</summary>
		public ParameterAccessor<string> TempBelow50
		{
			// Each temperature band has a string parameter and a paired int parameter with the Sec
			// suffix. The two are stored independently, so updating one does not update the other.
			get { return new ParameterAccessor<string>( this, "TempBelow50" ); }
		}

		///<summary>
		///     Accessor to the TempBelow50Sec parameter
		///</summary>
		public ParameterAccessor<int> TempBelow50Sec
		{
			get { return new ParameterAccessor<int>( this, "TempBelow50Sec" ); }
		}

		///<summary>
		///     Accessor to the TempBetween50_100 parameter
		///</summary>
		public ParameterAccessor<string> TempBetween50_100
		{
			get { return new ParameterAccessor<string>( this, "TempBetween50_100" ); }
		}

		///<summary>
		///     Accessor to the TempBetween50_100Sec parameter
		///</summary>
		public ParameterAccessor<int> TempBetween50_100Sec
		{
			get { return new ParameterAccessor<int>( this, "TempBetween50_100Sec" ); }
		}

		///<summary>
		///     Accessor to the TempBetween100_150 parameter
		///</summary>
		public ParameterAccessor<string> TempBetween100_150
		{
			get { return new ParameterAccessor<string>( this, "TempBetween100_150" ); }
		}

		///<summary>
		///     Accessor to the TempBetween100_150Sec parameter
		///</summary>
		public ParameterAccessor<int> TempBetween100_150Sec
		{
			get { return new ParameterAccessor<int>( this, "TempBetween100_150Sec" ); }
		}

		///<summary>
		///     Accessor to the TempAbove150 parameter
		///</summary>
		public ParameterAccessor<string> TempAbove150
		{
			get { return new ParameterAccessor<string>( this, "TempAbove150" ); }
		}

		///<summary>
		///     Accessor to the TempAbove150Sec parameter
		///</summary>
		public ParameterAccessor<int> TempAbove150Sec
		{
			get { return new ParameterAccessor<int>( this, "TempAbove150Sec" ); }
		}

		///<summary>
		///     Accessor to the BottomSenseCount parameter
		///</summary>
		public ParameterAccessor<int> BottomSenseCount
		{
			get { return new ParameterAccessor<int>( this, "BottomSenseCount" ); }
		}

		///<summary>
		///     Accessor to the SyringeSerialNumber parameter
		///</summary>
		public ParameterAccessor<string> SyringeSerialNumber
		{
			get { return new ParameterAccessor<string>( this, "SyringeSerialNumber" ); }
		}

		///<summary>
		///     Accessor to the HwVersion parameter
		///</summary>
		public ParameterAccessor<int> HwVersion
		{
			get { return new ParameterAccessor<int>( this, "HwVersion" ); }
		}

		///<summary>
		///     Accessor to the SyringeStatus parameter
		///</summary>
		public ParameterAccessor<int> SyringeStatus
		{
			get { return new ParameterAccessor<int>( this, "SyringeStatus" ); }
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
		///     Accessor to the CopyDataToChip parameter
		///</summary>
		public ParameterAccessor<bool> CopyDataToChip
		{
			// Like every other accessor here, this only names a stored parameter; the class
			// contains no code that reacts to the value.
			get { return new ParameterAccessor<bool>( this, "CopyDataToChip" ); }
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
			// AverageStrokesPerSample is stored as given; it is not calculated here from
			// StrokesCount and SamplesCount.
			get { return new ParameterAccessor<double>( this, "AverageStrokesPerSample" ); }
		}

		///<summary>
		///     Accessor to the StrokesInSamplesIncrement parameter
		///</summary>
		public ParameterAccessor<string> StrokesInSamplesIncrement
		{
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
			// WearLevel, PercentRemainingDays and PercentRemainingSamples are plain stored
			// doubles. Their range is not checked in this class.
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
