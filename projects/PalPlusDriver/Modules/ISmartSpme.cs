/*
 * Declares the ISmartSpme capability, extending the smart-object tool data with fiber-specific
 * readings: status, needle geometry, penetration limits, three phase layers, conditioning
 * temperatures and time accumulated in temperature bands. Most durations come as a pair, an int?
 * whose name ends in Sec and a string with the same name without it. Nullable members may hold no
 * value, so readers must check before use.
 */
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	[DriverModelObject(DriverModelObjectType.Capability, ModuleCapabilities.ISmartSpme)]
	public interface ISmartSpme : IToolSmartObject
	{
		int? SpmeStatus { get; }
		Quantity PhaseLength { get; }
		string Gauge { get; }
		string HeadColour { get; }
		Quantity NeedleOutDia { get; }
		Quantity NeedleLength { get; }
		Quantity PenDepthMax { get; }
		Quantity PenVelMax { get; }
		Quantity PenVelDef { get; }
		Quantity TotalPhasesVolume { get; }
		/// <summary>
		/// The inner, middle and outer phases each carry a name plus thickness, surface and volume
		/// quantities, with TotalPhasesVolume declared on its own above them.
		/// </summary>
		string InnerPhase { get; }
		Quantity InnerPhaseThickness { get; }
		Quantity InnerPhaseSurface { get; }
		Quantity InnerPhaseVolume { get; }
		string MiddlePhase { get; }
		Quantity MiddlePhaseThickness { get; }
		Quantity MiddlePhaseSurface { get; }
		Quantity MiddlePhaseVolume { get; }
		string OuterPhase { get; }
		Quantity OuterPhaseThickness { get; }
		Quantity OuterPhaseSurface { get; }
		Quantity OuterPhaseVolume { get; }
		int? FiberCoreType { get; }
		Quantity CondTempMin { get; }
		Quantity CondTempMax { get; }
		Quantity RecomCondTemp { get; }
		bool? TempAboveMax { get; }
		Quantity TempAboveMaxValue { get; }
		int? TempAboveMaxDurationSec { get; }
		string TempAboveMaxDuration { get; }
		int? InjectionDurationSec { get; }
		string InjectionDuration { get; }
		int? InjectorConditioningDurationSec { get; }
		string InjectorConditioningDuration { get; }
		/// <summary>
		/// The bands run below 250, then consecutive 15-wide ranges up to 325, then above 325, each
		/// as a seconds count plus a string.
		/// </summary>
		int? TempBelow250Sec { get; }
		string TempBelow250 { get; }
		int? TempBetween250_265Sec { get; }
		string TempBetween250_265 { get; }
		int? TempBetween265_280Sec { get; }
		string TempBetween265_280 { get; }
		int? TempBetween280_295Sec { get; }
		string TempBetween280_295 { get; }
		int? TempBetween295_310Sec { get; }
		string TempBetween295_310 { get; }
		int? TempBetween310_325Sec { get; }
		string TempBetween310_325 { get; }
		int? TempAbove325Sec { get; }
		string TempAbove325 { get; }
		int? TotalConditioningDurationSec { get; }
		string TotalConditioningDuration { get; }
		int? ImmersionExtractionCount { get; }
		string SpmeFiberSerialNumber { get; }
	}
}
