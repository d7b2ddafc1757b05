/*
 * Declares the IToolSmartObject base shared by ISmartSyringe and ISmartSpme: mount state, identity
 * and manufacturing data, usage dates, expiry counters, stroke, coupling and penetration counts,
 * user descriptions and wear figures. All int, bool and double members are nullable, so each
 * reading can be absent.
 */
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using System;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// Address: toolSmartObject/&lt;designator&gt;/
	///
	/// This interface is valid for objects with Object Type Id APLR3_OBJECTSV8_SEC:SMART_OBJECT. This object type is defined in the following insight file(s):
	/// insight_33_current.xml
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Capability, ModuleCapabilities.IToolSmartObject)]
	public interface IToolSmartObject : IModule
	{
		bool? IsMounted { get; }
		string DataRevision { get; }
		int? BrandingID { get; }
		string Manufacturer { get; }
		string ProductNumber { get; }
		string Lot { get; }
		string ManufacturingDate { get; }
		/// <summary>
		/// The first and last usage dates each come in two string forms, one of them named with
		/// Iso.
		/// </summary>
		string FirstUsageDate { get; }
		string FirstUsageDateIso { get; }
		string LastUsageDate { get; }
		string LastUsageDateIso { get; }
		int? ExpiryDuration { get; }
		int? ExpiredDays { get; }
		int? DaysTillExpiry { get; }
		/// <summary>
		/// Stroke data covers the current count, a maximum, the amount above it and the strokes
		/// remaining.
		/// </summary>
		int? StrokesCount { get; }
		int? MaximumStrokesCount { get; }
		int? StrokesAboveMaximum { get; }
		int? RemainingStrokes { get; }
		int? CouplingCount { get; }
		int? VialPenetrationCount { get; }
		int? InjectorPenetrationCount { get; }
		string UserDescription1 { get; }
		string UserDescription2 { get; }
		int? SamplesCount { get; }
		Quantity PercentRemainingDays { get; }
		Quantity PercentRemainingSamples { get; }
		Quantity WearLevel { get; }
		int? RemainingSamples { get; }
		double? AverageStrokesPerSample { get; }
	}
}
