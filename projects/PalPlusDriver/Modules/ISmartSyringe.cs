/*
 * Declares the ISmartSyringe capability, adding syringe-specific data to the smart-object tool
 * base: status, stroke and injection counts, time in temperature bands, body and needle geometry,
 * penetration limits, and aspirate, dispense and fill-stroke defaults. Nullable members may hold
 * no value.
 */
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	[DriverModelObject(DriverModelObjectType.Capability, ModuleCapabilities.ISmartSyringe)]
	public interface ISmartSyringe : IToolSmartObject
	{
		int? SyringeStatus { get; }
		Quantity StrokesDistance { get; }
		int? ReplacementPlunger { get; }
		int? FastInjectionCount { get; }
		/// <summary>
		/// The bands run below 50, 50 to 100, 100 to 150 and above 150, each as a string plus an
		/// int? seconds count.
		/// </summary>
		string TempBelow50 { get; }
		int? TempBelow50Sec { get; }
		string TempBetween50_100 { get; }
		int? TempBetween50_100Sec { get; }
		string TempBetween100_150 { get; }
		int? TempBetween100_150Sec { get; }
		string TempAbove150 { get; }
		int? TempAbove150Sec { get; }
		int? BottomSenseCount { get; }
		Quantity SyringeVolume { get; }
		bool? BodyOnly { get; }
		int? BodyType { get; }
		int? NeedleFlangeType { get; }
		int? NeedleCoating { get; }
		Quantity NeedleLength { get; }
		int? PointStyle { get; }
		int? PlungerTip { get; }
		Quantity ScaleLength { get; }
		string Gauge { get; }
		Quantity NeedleOutDia { get; }
		Quantity NeedleInnerDia { get; }
		Quantity PenDepthMax { get; }
		Quantity PenVelMax { get; }
		Quantity PenVelDef { get; }
		bool? BottomSense { get; }
		/// <summary>
		/// Aspirate and dispense each have a maximum, a default and a default delay.
		/// </summary>
		Quantity AspirateMax { get; }
		Quantity AspirateDef { get; }
		Quantity AspirateDelayDef { get; }
		Quantity DispenseMax { get; }
		Quantity DispenseDef { get; }
		Quantity DispenseDelayDef { get; }
		int? FillStrokesCountDef { get; }
		Quantity FillStrokesVolDef { get; }
		Quantity GasInletPosition { get; }
		string SyringeSerialNumber { get; }
	}
}
