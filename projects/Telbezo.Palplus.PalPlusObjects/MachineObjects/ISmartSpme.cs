/*
 * Describes the data of a smart SPME tool as parameter accessors on top of IToolSmartObject. The
 * read-write values cover status, needle geometry, three phases, conditioning temperatures, time
 * spent in temperature bands and counts, and the read-only values cover identity, dates, expiry,
 * strokes, penetrations and wear. The region split only groups members, since both regions declare
 * get-only ParameterAccessor properties alike. The read-only block matches ISmartSyringe in names
 * and types but is declared separately in each.
 */
using System.Xml.Serialization;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>Component interface for specific SPME properties.</summary>
    public interface ISmartSpme : IMachineObjectData, IParameterContainer, IXmlSerializable, IToolSmartObject
    {
        #region ReadWrite Parameters
        ParameterAccessor<int> SpmeStatus { get; }
        ParameterAccessor<double> PhaseLength { get; }
        ParameterAccessor<string> Gauge { get; }
        ParameterAccessor<string> HeadColour { get; }
        ParameterAccessor<double> NeedleOutDia { get; }
        ParameterAccessor<double> NeedleLength { get; }
        ParameterAccessor<double> PenDepthMax { get; }
        ParameterAccessor<double> PenVelMax { get; }
        ParameterAccessor<double> PenVelDef { get; }
        /// <summary>
        /// A parameter of its own beside the three per-phase volumes; nothing here derives it from
        /// them.
        /// </summary>
        ParameterAccessor<double> TotalPhasesVolume { get; }
        /// <summary>
        /// Each of the inner, middle and outer phases has the same four members: a string name, a
        /// thickness, a surface and a volume.
        /// </summary>
        ParameterAccessor<string> InnerPhase { get; }
        ParameterAccessor<double> InnerPhaseThickness { get; }
        ParameterAccessor<double> InnerPhaseSurface { get; }
        ParameterAccessor<double> InnerPhaseVolume { get; }
        ParameterAccessor<string> MiddlePhase { get; }
        ParameterAccessor<double> MiddlePhaseThickness { get; }
        ParameterAccessor<double> MiddlePhaseSurface { get; }
        ParameterAccessor<double> MiddlePhaseVolume { get; }
        ParameterAccessor<string> OuterPhase { get; }
        ParameterAccessor<double> OuterPhaseThickness { get; }
        ParameterAccessor<double> OuterPhaseSurface { get; }
        ParameterAccessor<double> OuterPhaseVolume { get; }
        ParameterAccessor<int> FiberCoreType { get; }
        /// <summary>
        /// Three independent doubles; this interface does not tie the recommended value to the
        /// range.
        /// </summary>
        ParameterAccessor<double> CondTempMin { get; }
        ParameterAccessor<double> CondTempMax { get; }
        ParameterAccessor<double> RecomCondTemp { get; }
        ParameterAccessor<bool> TempAboveMax { get; }
        ParameterAccessor<double> TempAboveMaxValue { get; }
        ParameterAccessor<int> TempAboveMaxDurationSec { get; }
        ParameterAccessor<string> TempAboveMaxDuration { get; }
        /// <summary>
        /// Durations come in pairs, an int with the Sec suffix and a string of the same base name;
        /// only the name links each pair, so code writing one side has to keep the other in step.
        /// </summary>
        ParameterAccessor<int> InjectionDurationSec { get; }
        ParameterAccessor<string> InjectionDuration { get; }
        ParameterAccessor<int> InjectorConditioningDurationSec { get; }
        ParameterAccessor<string> InjectorConditioningDuration { get; }
        /// <summary>
        /// The band names cover seven ranges: below 250, then 250–265, 265–280, 280–295, 295–310
        /// and 310–325 in steps of 15, and above 325. Which band owns an edge such as 265 is not
        /// stated here.
        /// </summary>
        ParameterAccessor<int> TempBelow250Sec { get; }
        ParameterAccessor<string> TempBelow250 { get; }
        ParameterAccessor<int> TempBetween250_265Sec { get; }
        ParameterAccessor<string> TempBetween250_265 { get; }
        ParameterAccessor<int> TempBetween265_280Sec { get; }
        ParameterAccessor<string> TempBetween265_280 { get; }
        ParameterAccessor<int> TempBetween280_295Sec { get; }
        ParameterAccessor<string> TempBetween280_295 { get; }
        ParameterAccessor<int> TempBetween295_310Sec { get; }
        ParameterAccessor<string> TempBetween295_310 { get; }
        ParameterAccessor<int> TempBetween310_325Sec { get; }
        ParameterAccessor<string> TempBetween310_325 { get; }
        ParameterAccessor<int> TempAbove325Sec { get; }
        ParameterAccessor<string> TempAbove325 { get; }
        /// <summary>
        /// Uses the same int/string pair; the interface does not state that it sums the band times.
        /// </summary>
        ParameterAccessor<int> TotalConditioningDurationSec { get; }
        ParameterAccessor<string> TotalConditioningDuration { get; }
        ParameterAccessor<int> ImmersionExtractionCount { get; }
        ParameterAccessor<string> SpmeFiberSerialNumber { get; }
        ParameterAccessor<bool> IsMounted { get; }
        #endregion ReadWrite Parameters

        #region ReadOnly parameters
        ParameterAccessor<string> DataRevision { get; }
        ParameterAccessor<int> BrandingID { get; }
        ParameterAccessor<string> Manufacturer { get; }
        ParameterAccessor<string> ProductNumber { get; }
        ParameterAccessor<string> Lot { get; }
        ParameterAccessor<string> ManufacturingDate { get; }
        ParameterAccessor<string> FirstUsageDate { get; }
        /// <summary>
        /// Usage dates appear twice, as a plain string and as an Iso-suffixed string.
        /// </summary>
        ParameterAccessor<string> FirstUsageDateIso { get; }
        ParameterAccessor<string> LastUsageDate { get; }
        ParameterAccessor<string> LastUsageDateIso { get; }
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
        /// The percentages and WearLevel are doubles while the sample counts are ints; the percent
        /// scale is not fixed here.
        /// </summary>
        ParameterAccessor<double> PercentRemainingDays { get; }
        ParameterAccessor<double> PercentRemainingSamples { get; }
        ParameterAccessor<double> WearLevel { get; }
        ParameterAccessor<int> RemainingSamples { get; }
        ParameterAccessor<double> AverageStrokesPerSample { get; }
        #endregion ReadOnly parameters
    }
}
