/*
 * Read-only data of a smart tool: mount state, identity and lot, usage dates, expiry, stroke and
 * penetration counters, sample counts and wear figures, each a ParameterAccessor; it does not
 * derive from ITool.
 */
using System.Xml.Schema;
using System.Xml.Serialization;

using Telbezo.Palplus.PalPlusApi;


namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	public interface IToolSmartObject : IMachineObjectData
	{
		ParameterAccessor<bool> IsMounted { get; }

		ParameterAccessor<string> DataRevision { get; }

		ParameterAccessor<int> BrandingID { get; }

		ParameterAccessor<string> Manufacturer { get; }

		ParameterAccessor<string> ProductNumber { get; }

		ParameterAccessor<string> Lot { get; }

		/// <summary>
		/// Dates here are typed as strings, not DateTime, so callers must parse them; first and
		/// last usage each come in a plain and an Iso-named form.
		/// </summary>
		ParameterAccessor<string> ManufacturingDate { get; }

		ParameterAccessor<string> FirstUsageDate { get; }

		ParameterAccessor<string> FirstUsageDateIso { get; }

		ParameterAccessor<string> LastUsageDate { get; }

		ParameterAccessor<string> LastUsageDateIso { get; }

		/// <summary>
		/// Expiry durations, day counts and all stroke, coupling, penetration and sample counters
		/// are integers.
		/// </summary>
		ParameterAccessor<int> ExpiryDuration { get; }

		ParameterAccessor<int> ExpiredDays { get; }

		ParameterAccessor<int> DaysTillExpiry { get; }

		ParameterAccessor<int> StrokesCount { get; }

		ParameterAccessor<int> MaximumStrokesCount { get; }

		ParameterAccessor<int> StrokesAboveMaximum { get; }

		ParameterAccessor<int> RemainingStrokes { get; }

		ParameterAccessor<int> CouplingCount { get; }

		ParameterAccessor<int> VialPenetrationCount { get; }

		ParameterAccessor<int> InjectorPenetrationCount { get; }

		ParameterAccessor<string> UserDescription1 { get; }

		ParameterAccessor<string> UserDescription2 { get; }

		ParameterAccessor<int> SamplesCount { get; }

		/// <summary>
		/// The percentages, wear level and average strokes per sample are doubles, unlike the
		/// integer counts beside them.
		/// </summary>
		ParameterAccessor<double> PercentRemainingDays { get; }

		ParameterAccessor<double> PercentRemainingSamples { get; }

		ParameterAccessor<double> WearLevel { get; }

		ParameterAccessor<int> RemainingSamples { get; }

		ParameterAccessor<double> AverageStrokesPerSample { get; }
	}
}
