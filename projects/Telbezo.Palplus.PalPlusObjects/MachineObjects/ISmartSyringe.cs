/*
 * Describes the data of a smart syringe tool on top of IToolSmartObject. Its read-write values
 * cover status, time in temperature bands, body, needle and plunger data, and the default
 * aspirate, dispense and fill settings. These are followed by a read-only block identical in names
 * and types to the one in ISmartSpme. The regions only group members, since both declare get-only
 * ParameterAccessor properties.
 */
using System.Xml.Serialization;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>Component interface for specific SmartSyringe properties.</summary>
    public interface ISmartSyringe : IMachineObjectData, IParameterContainer, IXmlSerializable, IToolSmartObject
    {
        #region ReadWrite Parameters

        ParameterAccessor<int> SyringeStatus { get; }
        ParameterAccessor<double> StrokesDistance { get; }
        ParameterAccessor<int> ReplacementPlunger { get; }
        ParameterAccessor<int> FastInjectionCount { get; }
        /// <summary>
        /// There are four temperature bands, below 50, 50–100, 100–150 and above 150, each given as
        /// a string and an int seconds count. Here the string comes first, the reverse of the order
        /// in ISmartSpme.
        /// </summary>
        ParameterAccessor<string> TempBelow50 { get; }
        ParameterAccessor<int> TempBelow50Sec { get; }
        ParameterAccessor<string> TempBetween50_100 { get; }
        ParameterAccessor<int> TempBetween50_100Sec { get; }
        ParameterAccessor<string> TempBetween100_150 { get; }
        ParameterAccessor<int> TempBetween100_150Sec { get; }
        ParameterAccessor<string> TempAbove150 { get; }
        ParameterAccessor<int> TempAbove150Sec { get; }
        ParameterAccessor<int> BottomSenseCount { get; }
        /// <summary>
        /// SyringeVolume and ScaleLength share names with ISyringeTypeDilutor, and NeedleLength,
        /// PenDepthMax and BottomSense share names with INeedleType. ISmartSyringe inherits neither
        /// interface, so these are separate members and no hiding takes place.
        /// </summary>
        ParameterAccessor<double> SyringeVolume { get; }
        ParameterAccessor<bool> BodyOnly { get; }
        /// <summary>
        /// Body, flange, coating, point style and plunger tip are ints, so their codes are not
        /// named in this interface.
        /// </summary>
        ParameterAccessor<int> BodyType { get; }
        ParameterAccessor<int> NeedleFlangeType { get; }
        ParameterAccessor<int> NeedleCoating { get; }
        ParameterAccessor<double> NeedleLength { get; }
        ParameterAccessor<int> PointStyle { get; }
        ParameterAccessor<int> PlungerTip { get; }
        ParameterAccessor<double> ScaleLength { get; }
        ParameterAccessor<string> Gauge { get; }
        ParameterAccessor<double> NeedleOutDia { get; }
        ParameterAccessor<double> NeedleInnerDia { get; }
        ParameterAccessor<double> PenDepthMax { get; }
        ParameterAccessor<double> PenVelMax { get; }
        ParameterAccessor<double> PenVelDef { get; }
        ParameterAccessor<bool> BottomSense { get; }
        /// <summary>
        /// Aspirate and dispense each have a Max, a Def and a DelayDef value, all doubles.
        /// </summary>
        ParameterAccessor<double> AspirateMax { get; }
        ParameterAccessor<double> AspirateDef { get; }
        ParameterAccessor<double> AspirateDelayDef { get; }
        ParameterAccessor<double> DispenseMax { get; }
        ParameterAccessor<double> DispenseDef { get; }
        ParameterAccessor<double> DispenseDelayDef { get; }
        /// <summary>
        /// The fill default is a stroke count as an int and a stroke volume as a double.
        /// </summary>
        ParameterAccessor<int> FillStrokesCountDef { get; }
        ParameterAccessor<double> FillStrokesVolDef { get; }
        ParameterAccessor<double> GasInletPosition { get; }
        ParameterAccessor<string> SyringeSerialNumber { get; }
        ParameterAccessor<bool> IsMounted { get; }
        #endregion ReadWrite Parameters

        #region ReadOnly Parameters

        /// <summary>
        /// This block repeats ISmartSpme's read-only members one for one, so keeping the two alike
        /// means editing both.
        /// </summary>
        ParameterAccessor<string> DataRevision { get; }
        ParameterAccessor<int> BrandingID { get; }
        ParameterAccessor<string> Manufacturer { get; }
        ParameterAccessor<string> ProductNumber { get; }
        ParameterAccessor<string> Lot { get; }
        ParameterAccessor<string> ManufacturingDate { get; }
        ParameterAccessor<string> FirstUsageDate { get; }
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
        ParameterAccessor<double> PercentRemainingDays { get; }
        ParameterAccessor<double> PercentRemainingSamples { get; }
        ParameterAccessor<double> WearLevel { get; }
        ParameterAccessor<int> RemainingSamples { get; }
        ParameterAccessor<double> AverageStrokesPerSample { get; }

        #endregion ReadOnly Parameters
    }
}
