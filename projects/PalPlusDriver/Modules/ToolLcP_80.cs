/*
 * Exposes two kinds of instrument tool module, an LC syringe tool and a dilutor tool, as typed
 * read-only views over key/value data held by the DynamicModule base class. Each property getter
 * passes its own name as the key to the inherited TryGetValue and returns the stored value, or
 * null when no value is reported for that key. Every property is independent: no value is computed
 * from another, cached or written here. The *_Enum properties turn a nullable integer code into a
 * nested enum by parsing its text form, so they depend on the matching integer property having a
 * value.
 */
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using System;
using System.Linq;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
  ///<summary>ToolLcP_80Description Module</summary>
  [DriverModelObject(DriverModelObjectType.Module, "ToolLcP_80Description")]
  public class ToolLcP_80 : DynamicModule, IToolLcP
  {
    /// <summary>
    /// Codes read from the BodyType property are mapped onto this enum by BodyType_Enum. The values
    /// run without gaps from 0 to 17, and the last five have only numbered names, so any stored
    /// code from 0 through 17 parses to a named member.
    /// </summary>
    public enum BodyTypeOptions
    {
      ///<summary>Not specified</summary>
      NotSpecified = 0,
      ///<summary>Liq_FixNdl</summary>
      LiqFixNdl = 1,
      ///<summary>Liq_XchngNdl</summary>
      LiqXchngNdl = 2,
      ///<summary>HS_FixNdl</summary>
      HsFixNdl = 3,
      ///<summary>HS_XchngNdl</summary>
      HsXchngNdl = 4,
      ///<summary>ITEX_XchngNdl</summary>
      ItexXchngNdl = 5,
      ///<summary>LCMS_XchngNdl</summary>
      LcMsXchngNdl = 6,
      ///<summary>SidePort_FixNdl</summary>
      SidePortFixNdl = 7,
      ///<summary>SidePort_XChngNdl</summary>
      SidePortXChngNdl = 8,
      ///<summary>GST_Liq_FixNdl</summary>
      GstLiqFixNdl = 9,
      ///<summary>GST_Liq_XchngNdl</summary>
      GstLiqXchngNdl = 10,
      ///<summary>SPDE_XchngNdl</summary>
      SpdeXchngNdl = 11,
      ///<summary>Liq_XchngNIP</summary>
      LiqXchngNIP = 12,
      ///<summary>BT_13</summary>
      BT_13 = 13,
      ///<summary>BT_14</summary>
      BT_14 = 14,
      ///<summary>BT_15</summary>
      BT_15 = 15,
      ///<summary>BT_16</summary>
      BT_16 = 16,
      ///<summary>BT_17</summary>
      BT_17 = 17
    }

    /// <summary>
    /// Target of BubbleDetector_Enum, which parses the stored BubbleDetector code. Only 0, 1 and 2
    /// are named here.
    /// </summary>
    public enum BubbleDetectorOptions
    {
      ///<summary>Nicht aktiv</summary>
      Off = 0,
      ///<summary>Warnung</summary>
      Warning = 1,
      ///<summary>Fehler</summary>
      Error = 2
    }

    /// <summary>
    /// The numbering skips from 4 to 10. A stored NeedleGuideType of 5 through 9 still parses
    /// through NeedleGuideType_Enum, but the result is an unnamed enum value, so a switch over the
    /// named members falls through to its default case.
    /// </summary>
    public enum NeedleGuideTypeOptions
    {
      ///<summary>Not specified</summary>
      NotSpecified = 0,
      ///<summary>Magn10Or20mL</summary>
      Magn10or20mL = 1,
      ///<summary>Magn2mL</summary>
      Magn2mL = 2,
      ///<summary>FoilCutter</summary>
      FoilCutter = 3,
      ///<summary>NonMagn2mL</summary>
      NonMagn2mL = 4,
      ///<summary>Magn20mL_Cpl</summary>
      Magn20mL_Cpl = 10,
      ///<summary>Magn40mL_Cpl</summary>
      Magn40mL_Cpl = 11,
      ///<summary>MagnMw40mL</summary>
      MagnMw40mL = 12
    }

    /// <summary>
    /// Target of SyringeStatus_Enum, which parses the stored SyringeStatus code. Codes 0 to 2 are
    /// named here.
    /// </summary>
    public enum SyringeStatusOptions
    {
      ///<summary>Ok</summary>
      Ok = 0,
      ///<summary>Suspect</summary>
      Suspect = 1,
      ///<summary>Defective</summary>
      Defective = 2
    }

    /// <summary>
    /// Because the constructor is internal, code outside this assembly cannot create the module
    /// with new and must obtain instances another way.
    /// </summary>
    internal ToolLcP_80() { }

    /// <summary>
    /// Returns the same string passed to the DriverModelObject attribute on this class, so the two
    /// must be changed together.
    /// </summary>
    public static string TypeName { get { return "ToolLcP_80Description"; } }

    /// <summary>
    /// Reads the DriverModelObject attribute by reflection, looking only at this class's own
    /// attributes because inherit is false. Indexing [0] relies on the attribute declared above the
    /// class being present.
    /// </summary>
    private static DriverModelObjectAttribute Metadata { get { return typeof(ToolLcP_80).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; } }

    ///<summary>Volumen der Spritze in µl</summary>
    public Quantity Volume
    {
      get
      {
        Quantity value;
        // The key string matches the property name, and the same pattern is repeated by every
        // getter below. If TryGetValue reports no value, the property returns null rather than a
        // default Quantity.
        return TryGetValue("Volume", out value) ? value : null;
      }
    }

    ///<summary>Get the total length from syringe tip to flange</summary>
    public Quantity Length
    {
      get
      {
        Quantity value;
        return TryGetValue("Length", out value) ? value : null;
      }
    }

    public string Type
    {
      get
      {
        string value;
        // Type is a free string here; no enum is offered for it.
        return TryGetValue("Type", out value) ? value : null;
      }
    }

    public string Location
    {
      get
      {
        string value;
        return TryGetValue("Location", out value) ? value : null;
      }
    }

    ///<summary>Value specifies bubble filter sensitivity</summary>
    public int? BubbleFilter
    {
      get
      {
        int value;
        // The (int?)null cast gives both branches of the conditional the type int?. Without it,
        // older C# versions reject mixing int and null, and newer ones need the target type to
        // infer the result.
        return TryGetValue("BubbleFilter", out value) ? value : (int?)null;
      }
    }

    ///<summary>Bubble Detector Enabled</summary>
    public bool? BubbleDetectorEnabled
    {
      get
      {
        bool value;
        // Returns null when the key is absent, so callers can tell a missing value from false.
        return TryGetValue("BubbleDetectorEnabled", out value) ? value : (bool?)null;
      }
    }

    ///<summary>Länge der Nadel</summary>
    public Quantity NeedleLength
    {
      get
      {
        Quantity value;
        return TryGetValue("NeedleLength", out value) ? value : null;
      }
    }

    ///<summary>Kalibrierwerte Linker Kopf</summary>
    public EuclideanVector CalibrationLeftHead
    {
      get
      {
        EuclideanVector value;
        // Left-head and right-head calibration are stored under separate keys. One can be present
        // while the other is null.
        return TryGetValue("CalibrationLeftHead", out value) ? value : null;
      }
    }

    ///<summary>Kalibrierwerte Rechter Kopf</summary>
    public EuclideanVector CalibrationRightHead
    {
      get
      {
        EuclideanVector value;
        return TryGetValue("CalibrationRightHead", out value) ? value : null;
      }
    }

    ///<summary>ReferencePointId linker Kopf</summary>
    public int? ReferencePointIdLeftHead
    {
      get
      {
        int value;
        // The reference point ids are paired with the left and right calibration vectors by name
        // only; no check here ties them together.
        return TryGetValue("ReferencePointIdLeftHead", out value) ? value : (int?)null;
      }
    }

    ///<summary>ReferencePointId rechter Kopf</summary>
    public int? ReferencePointIdRightHead
    {
      get
      {
        int value;
        return TryGetValue("ReferencePointIdRightHead", out value) ? value : (int?)null;
      }
    }

    ///<summary>Display location of a module on the adapter</summary>
    public string DisplayLocation
    {
      get
      {
        string value;
        // DisplayLocation is a separate key from Location, and neither is derived from the other.
        return TryGetValue("DisplayLocation", out value) ? value : null;
      }
    }

    ///<summary>Dicke der Halteplatte in µm</summary>
    public Quantity MountingPlateThickness
    {
      get
      {
        Quantity value;
        return TryGetValue("MountingPlateThickness", out value) ? value : null;
      }
    }

    ///<summary>Id der ToolMap</summary>
    public int? ToolMapId
    {
      get
      {
        int value;
        return TryGetValue("ToolMapId", out value) ? value : (int?)null;
      }
    }

    ///<summary>Anzahl der bisher eingebauten Kupplungen</summary>
    public int? CouplingCount
    {
      get
      {
        int value;
        // Read straight from the stored value. No counting is done in this class.
        return TryGetValue("CouplingCount", out value) ? value : (int?)null;
      }
    }

    ///<summary>Reservierter Park-Slot</summary>
    public string ReservedParkSlot
    {
      get
      {
        string value;
        return TryGetValue("ReservedParkSlot", out value) ? value : null;
      }
    }

    ///<summary>Gauge as string, e.g. G28, G30 </summary>
    public string Gauge
    {
      get
      {
        string value;
        // Kept as text such as G28, so it is not parsed into a number here.
        return TryGetValue("Gauge", out value) ? value : null;
      }
    }

    ///<summary>PointStyle as string</summary>
    public string PointStyle
    {
      get
      {
        string value;
        // On this class PointStyle is a string with no enum helper. On ToolDilutor_53 the same key
        // is read as int?, so code shared between the two must not assume one type.
        return TryGetValue("PointStyle", out value) ? value : null;
      }
    }

    ///<summary>Länge der Skala</summary>
    public Quantity ScaleLength
    {
      get
      {
        Quantity value;
        return TryGetValue("ScaleLength", out value) ? value : null;
      }
    }

    /// <summary>
    /// Turns the nullable code into text and parses it. For example, a stored 2 gives "2" and then
    /// Magn2mL, and a stored 7 gives an unnamed value because Enum.Parse accepts any numeric
    /// string. When NeedleGuideType is null, ToString yields an empty string and Enum.Parse throws
    /// ArgumentException, so check NeedleGuideType for a value first.
    /// </summary>
    public NeedleGuideTypeOptions NeedleGuideType_Enum { get { return (NeedleGuideTypeOptions)Enum.Parse(typeof(NeedleGuideTypeOptions), NeedleGuideType.ToString()); } }
    ///<summary>Type of the needle guide mounted on the syringe</summary>
    public int? NeedleGuideType
    {
      get
      {
        int value;
        return TryGetValue("NeedleGuideType", out value) ? value : (int?)null;
      }
    }

    ///<summary>Product number</summary>
    public string ProductNumber
    {
      get
      {
        string value;
        return TryGetValue("ProductNumber", out value) ? value : null;
      }
    }

    /// <summary>
    /// Parses the SyringeStatus code the same way as NeedleGuideType_Enum. A stored 1 gives
    /// Suspect, and a null SyringeStatus makes Enum.Parse throw.
    /// </summary>
    public SyringeStatusOptions SyringeStatus_Enum { get { return (SyringeStatusOptions)Enum.Parse(typeof(SyringeStatusOptions), SyringeStatus.ToString()); } }
    ///<summary>Status of the syringe</summary>
    public int? SyringeStatus
    {
      get
      {
        int value;
        return TryGetValue("SyringeStatus", out value) ? value : (int?)null;
      }
    }

    ///<summary>Type of plunger tip, e.g. PTFE</summary>
    public string PlungerTip
    {
      get
      {
        string value;
        return TryGetValue("PlungerTip", out value) ? value : null;
      }
    }

    /// <summary>
    /// A stored 12 parses to LiqXchngNIP, and any code above 17 parses to an unnamed value. A null
    /// BodyType makes Enum.Parse throw.
    /// </summary>
    public BodyTypeOptions BodyType_Enum { get { return (BodyTypeOptions)Enum.Parse(typeof(BodyTypeOptions), BodyType.ToString()); } }
    ///<summary>Type of needle holder/body</summary>
    public int? BodyType
    {
      get
      {
        int value;
        return TryGetValue("BodyType", out value) ? value : (int?)null;
      }
    }

    ///<summary>Anzahl der Hübe, wie oft die Spritze bewegt wurde</summary>
    public int? StrokesCount
    {
      get
      {
        int value;
        // The stroke figures below are each read under their own key. RemainingStrokes and
        // StrokesAboveMaximum are not computed from StrokesCount and MaximumStrokesCount here, so
        // they can disagree if the stored data does.
        return TryGetValue("StrokesCount", out value) ? value : (int?)null;
      }
    }

    ///<summary>Maximale Anzahl an Hüben</summary>
    public int? MaximumStrokesCount
    {
      get
      {
        int value;
        // Null when absent. No limit is applied to StrokesCount in this class.
        return TryGetValue("MaximumStrokesCount", out value) ? value : (int?)null;
      }
    }

    ///<summary>Anzahl der verbleibenden Hübe</summary>
    public int? RemainingStrokes
    {
      get
      {
        int value;
        // Read directly, not derived as MaximumStrokesCount minus StrokesCount.
        return TryGetValue("RemainingStrokes", out value) ? value : (int?)null;
      }
    }

    ///<summary>Hübe über dem Maximum</summary>
    public int? StrokesAboveMaximum
    {
      get
      {
        int value;
        // Read directly, like RemainingStrokes, with no arithmetic in this class.
        return TryGetValue("StrokesAboveMaximum", out value) ? value : (int?)null;
      }
    }

    ///<summary>Ablaufdauer nach Erstbenutzung</summary>
    public int? ExpiryDuration
    {
      get
      {
        int value;
        // ExpiryDuration, DaysTillExpiry and ExpiredDays are separate stored values with no date
        // arithmetic in this class.
        return TryGetValue("ExpiryDuration", out value) ? value : (int?)null;
      }
    }

    ///<summary>Verbleibende Tage bis zum Ablauf</summary>
    public int? DaysTillExpiry
    {
      get
      {
        int value;
        // Read directly, not derived from ExpiryDuration and FirstUsageDate.
        return TryGetValue("DaysTillExpiry", out value) ? value : (int?)null;
      }
    }

    ///<summary>Abgelaufene Tage</summary>
    public int? ExpiredDays
    {
      get
      {
        int value;
        return TryGetValue("ExpiredDays", out value) ? value : (int?)null;
      }
    }

    ///<summary>Datum der ersten Benutzung</summary>
    public string FirstUsageDate
    {
      get
      {
        string value;
        // Returned as the raw string. No date parsing or format check happens here.
        return TryGetValue("FirstUsageDate", out value) ? value : null;
      }
    }

    ///<summary>Benutzerbeschreibung</summary>
    public string UserDescription1
    {
      get
      {
        string value;
        // UserDescription1 and UserDescription2 share the same description but use distinct keys.
        return TryGetValue("UserDescription1", out value) ? value : null;
      }
    }

    ///<summary>Benutzerbeschreibung</summary>
    public string UserDescription2
    {
      get
      {
        string value;
        return TryGetValue("UserDescription2", out value) ? value : null;
      }
    }

    ///<summary>Flag to show if the needle can be exchanged</summary>
    public bool? IsNeedleExchangeable
    {
      get
      {
        bool value;
        // Null means the key is absent, not that the needle is fixed.
        return TryGetValue("IsNeedleExchangeable", out value) ? value : (bool?)null;
      }
    }

    ///<summary>Needle wear level</summary>
    public Quantity WearLevel
    {
      get
      {
        Quantity value;
        // WearLevel is a Quantity, so its unit comes with the value rather than being implied by
        // the property.
        return TryGetValue("WearLevel", out value) ? value : null;
      }
    }

    ///<summary>Maximale Flussrate</summary>
    public Quantity MaxFlowRate
    {
      get
      {
        Quantity value;
        return TryGetValue("MaxFlowRate", out value) ? value : null;
      }
    }

    ///<summary>Bubble LED voltage</summary>
    public Quantity BubbleLedVoltage
    {
      get
      {
        Quantity value;
        return TryGetValue("BubbleLedVoltage", out value) ? value : null;
      }
    }

    /// <summary>
    /// Parses the BubbleDetector code. For example, 2 gives Error. This value is read separately
    /// from BubbleDetectorEnabled, and the two are not reconciled here. A null BubbleDetector makes
    /// Enum.Parse throw.
    /// </summary>
    public BubbleDetectorOptions BubbleDetector_Enum { get { return (BubbleDetectorOptions)Enum.Parse(typeof(BubbleDetectorOptions), BubbleDetector.ToString()); } }
    ///<summary>Bubble Detector Status</summary>
    public int? BubbleDetector
    {
      get
      {
        int value;
        return TryGetValue("BubbleDetector", out value) ? value : (int?)null;
      }
    }

    ///<summary>X-link invalid clip position lower boundary</summary>
    public Quantity XAxisLowerBoundary
    {
      get
      {
        Quantity value;
        // The lower and upper boundaries are independent keys. Nothing here checks that lower is
        // below upper.
        return TryGetValue("XAxisLowerBoundary", out value) ? value : null;
      }
    }

    ///<summary>X-link invalid clip position upper boundary</summary>
    public Quantity XAxisUpperBoundary
    {
      get
      {
        Quantity value;
        return TryGetValue("XAxisUpperBoundary", out value) ? value : null;
      }
    }

    ///<summary>Reference to the syringe type the module is configured for</summary>
    public IModuleReference SyringeType
    {
      get
      {
        IModuleReference value;
        // Returns a reference to another module, not the module itself. Null means the key is
        // absent.
        return TryGetValue("SyringeType", out value) ? value : null;
      }
    }

    ///<summary>Get the length of the syringe</summary>
    public Quantity InstrumentLength
    {
      get
      {
        Quantity value;
        // InstrumentLength is a distinct key from Length, though both are described as syringe
        // lengths.
        return TryGetValue("InstrumentLength", out value) ? value : null;
      }
    }

    ///<summary>Beziehung zum Pumpenmodul</summary>
    public IModuleReference PumpModule
    {
      get
      {
        IModuleReference value;
        // Links this tool to a pump module by reference. The link is null when no value is stored.
        return TryGetValue("PumpModule", out value) ? value : null;
      }
    }

    ///<summary>The loop size</summary>
    public Quantity LoopSize
    {
      get
      {
        Quantity value;
        // A Quantity read like the others and null when absent.
        return TryGetValue("LoopSize", out value) ? value : null;
      }
    }
  }

  ///<summary>ToolDilutor_53Description Module</summary>
  [DriverModelObject(DriverModelObjectType.Module, "ToolDilutor_53Description")]
  public class ToolDilutor_53 : DynamicModule, IToolDilutor
  {
    /// <summary>
    /// A separate nested type from ToolLcP_80.NeedleGuideTypeOptions, with identical names and
    /// numbers. Moving a value between the two needs a cast through int.
    /// </summary>
    public enum NeedleGuideTypeOptions
    {
      ///<summary>Not specified</summary>
      NotSpecified = 0,
      ///<summary>Magn10Or20mL</summary>
      Magn10or20mL = 1,
      ///<summary>Magn2mL</summary>
      Magn2mL = 2,
      ///<summary>FoilCutter</summary>
      FoilCutter = 3,
      ///<summary>NonMagn2mL</summary>
      NonMagn2mL = 4,
      ///<summary>Magn20mL_Cpl</summary>
      Magn20mL_Cpl = 10,
      ///<summary>Magn40mL_Cpl</summary>
      Magn40mL_Cpl = 11,
      ///<summary>MagnMw40mL</summary>
      MagnMw40mL = 12
    }

    /// <summary>
    /// Target of PointStyle_Enum. The values run without gaps from 0 to 10, so a stored 11 or above
    /// parses to an unnamed value.
    /// </summary>
    public enum PointStyleOptions
    {
      ///<summary>Not specified</summary>
      NotSpecified = 0,
      ///<summary>Conical</summary>
      Conical = 1,
      ///<summary>Flat</summary>
      Flat = 2,
      ///<summary>SidePort</summary>
      SidePort = 3,
      ///<summary>StepNeedle</summary>
      StepNeedle = 4,
      ///<summary>Bevel_20</summary>
      Bevel_20 = 5,
      ///<summary>Ham_PS2</summary>
      Ham_PS2 = 6,
      ///<summary>PS_7</summary>
      PS_7 = 7,
      ///<summary>PS_8</summary>
      PS_8 = 8,
      ///<summary>PS_9</summary>
      PS_9 = 9,
      ///<summary>PS_10</summary>
      PS_10 = 10
    }

    /// <summary>
    /// Internal, as on ToolLcP_80, so only code in this assembly can construct the module.
    /// </summary>
    internal ToolDilutor_53() { }

    /// <summary>
    /// Must stay equal to the DriverModelObject string on this class.
    /// </summary>
    public static string TypeName { get { return "ToolDilutor_53Description"; } }

    /// <summary>
    /// Reflection reads this class's own DriverModelObject attribute, without inheritance. Indexing
    /// [0] relies on that attribute being declared.
    /// </summary>
    private static DriverModelObjectAttribute Metadata { get { return typeof(ToolDilutor_53).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; } }

    ///<summary>Volumen der Verdünnerspritze</summary>
    public Quantity Volume
    {
      get
      {
        Quantity value;
        // Uses the same Volume key as ToolLcP_80, but each module reads its own stored data.
        return TryGetValue("Volume", out value) ? value : null;
      }
    }

    ///<summary>Get the total length from syringe tip to flange</summary>
    public Quantity Length
    {
      get
      {
        Quantity value;
        return TryGetValue("Length", out value) ? value : null;
      }
    }

    public string Type
    {
      get
      {
        string value;
        return TryGetValue("Type", out value) ? value : null;
      }
    }

    public string Location
    {
      get
      {
        string value;
        return TryGetValue("Location", out value) ? value : null;
      }
    }

    ///<summary>Das Transferschlauchvolumen</summary>
    public Quantity TransferTubeVolume
    {
      get
      {
        Quantity value;
        // Present only on this dilutor tool. It returns null when the value is absent.
        return TryGetValue("TransferTubeVolume", out value) ? value : null;
      }
    }

    ///<summary>Länge der Nadel</summary>
    public Quantity NeedleLength
    {
      get
      {
        Quantity value;
        return TryGetValue("NeedleLength", out value) ? value : null;
      }
    }

    ///<summary>Kalibrierwerte Linker Kopf</summary>
    public EuclideanVector CalibrationLeftHead
    {
      get
      {
        EuclideanVector value;
        return TryGetValue("CalibrationLeftHead", out value) ? value : null;
      }
    }

    ///<summary>Kalibrierwerte Rechter Kopf</summary>
    public EuclideanVector CalibrationRightHead
    {
      get
      {
        EuclideanVector value;
        return TryGetValue("CalibrationRightHead", out value) ? value : null;
      }
    }

    ///<summary>ReferencePointId linker Kopf</summary>
    public int? ReferencePointIdLeftHead
    {
      get
      {
        int value;
        return TryGetValue("ReferencePointIdLeftHead", out value) ? value : (int?)null;
      }
    }

    ///<summary>ReferencePointId rechter Kopf</summary>
    public int? ReferencePointIdRightHead
    {
      get
      {
        int value;
        return TryGetValue("ReferencePointIdRightHead", out value) ? value : (int?)null;
      }
    }

    ///<summary>Display location of a module on the adapter</summary>
    public string DisplayLocation
    {
      get
      {
        string value;
        return TryGetValue("DisplayLocation", out value) ? value : null;
      }
    }

    ///<summary>Dicke der Halteplatte in µm</summary>
    public Quantity MountingPlateThickness
    {
      get
      {
        Quantity value;
        return TryGetValue("MountingPlateThickness", out value) ? value : null;
      }
    }

    ///<summary>Id der ToolMap</summary>
    public int? ToolMapId
    {
      get
      {
        int value;
        return TryGetValue("ToolMapId", out value) ? value : (int?)null;
      }
    }

    ///<summary>Anzahl der bisher eingebauten Kupplungen</summary>
    public int? CouplingCount
    {
      get
      {
        int value;
        return TryGetValue("CouplingCount", out value) ? value : (int?)null;
      }
    }

    ///<summary>Reservierter Park-Slot</summary>
    public string ReservedParkSlot
    {
      get
      {
        string value;
        return TryGetValue("ReservedParkSlot", out value) ? value : null;
      }
    }

    ///<summary>Gauge as string, e.g. G28, G30 </summary>
    public string Gauge
    {
      get
      {
        string value;
        return TryGetValue("Gauge", out value) ? value : null;
      }
    }

    /// <summary>
    /// Here PointStyle is stored as an integer, unlike the string on ToolLcP_80. For example, a
    /// stored 5 parses to Bevel_20, and a null PointStyle makes Enum.Parse throw on the empty
    /// string.
    /// </summary>
    public PointStyleOptions PointStyle_Enum { get { return (PointStyleOptions)Enum.Parse(typeof(PointStyleOptions), PointStyle.ToString()); } }
    ///<summary>PointStyle as ordinal, e.g. 1 = Conical, 2 = Flat, 3 = SidePort, 4 = StepNeedle, 5 = Bevel_20, 6 = Ham_PS2, 7 = PS_7, 8 = PS_8, 9 = PS_9, 10 = PS_10</summary>
    public int? PointStyle
    {
      get
      {
        int value;
        // Null when absent. An out-of-range code is still returned as a plain int here.
        return TryGetValue("PointStyle", out value) ? value : (int?)null;
      }
    }

    /// <summary>
    /// Parses into this class's own NeedleGuideTypeOptions. A stored 10 gives Magn20mL_Cpl, and a
    /// null NeedleGuideType makes Enum.Parse throw.
    /// </summary>
    public NeedleGuideTypeOptions NeedleGuideType_Enum { get { return (NeedleGuideTypeOptions)Enum.Parse(typeof(NeedleGuideTypeOptions), NeedleGuideType.ToString()); } }
    ///<summary>Type of the needle guide mounted on the syringe</summary>
    public int? NeedleGuideType
    {
      get
      {
        int value;
        return TryGetValue("NeedleGuideType", out value) ? value : (int?)null;
      }
    }

    ///<summary>Reference to the dilutor</summary>
    public IModuleReference Dilutor
    {
      get
      {
        IModuleReference value;
        // The dilutor tool refers to its dilutor by module reference, in the same way ToolLcP_80
        // refers to its pump module.
        return TryGetValue("Dilutor", out value) ? value : null;
      }
    }

    ///<summary>X-link invalid clip position lower boundary</summary>
    public Quantity XAxisLowerBoundary
    {
      get
      {
        Quantity value;
        return TryGetValue("XAxisLowerBoundary", out value) ? value : null;
      }
    }

    ///<summary>X-link invalid clip position upper boundary</summary>
    public Quantity XAxisUpperBoundary
    {
      get
      {
        Quantity value;
        return TryGetValue("XAxisUpperBoundary", out value) ? value : null;
      }
    }

    ///<summary>Flag to show if plunger calibration is supported</summary>
    public bool? SupportsPlungerCalibration
    {
      get
      {
        bool value;
        // Null when the key is absent, so callers can tell a missing flag from false.
        return TryGetValue("SupportsPlungerCalibration", out value) ? value : (bool?)null;
      }
    }

    ///<summary>Reference to the needle type the module is configured for</summary>
    public IModuleReference NeedleType
    {
      get
      {
        IModuleReference value;
        // This class stores a needle type reference, while ToolLcP_80 stores a syringe type
        // reference instead.
        return TryGetValue("NeedleType", out value) ? value : null;
      }
    }

    ///<summary>Get the length of the syringe</summary>
    public Quantity InstrumentLength
    {
      get
      {
        Quantity value;
        // Read under its own key and independent of Length.
        return TryGetValue("InstrumentLength", out value) ? value : null;
      }
    }
  }
}
