using System.Linq;
using System.Reflection;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
  /// <summary>  
  /// SyringeType Liquid 7 Gauge Specifications  
  /// </summary>  
  [ModelObject(ModelObjectType.MachineObject, TypeName)]
  public class SyringeTypeLiquidD7_65 : MachineObjectData, ISyringeTypeLiquid
  {
    /// <summary>  
    /// Type name of SyringeTypeLiquidD7_65Description  
    /// </summary>  
    public const string TypeName = "SyringeTypeLiquidD7_65Description";

    /// <summary>
    /// Only wraps an existing data object; the accessors below read its parameters by name.
    /// </summary>
    internal SyringeTypeLiquidD7_65(MachineObjectData dataObject)
      : base(dataObject) { }

    /// <summary>
    /// Creates the update object.
    /// </summary>
    /// <returns>model object <see cref="SyringeTypeLiquidD7_65" /> of type SyringeTypeLiquidD7_65.</returns>
    public SyringeTypeLiquidD7_65 CreateUpdateObject()
    {
      // Returns the editable copy as this concrete syringe type so typed accessors can be used on
      // it directly.
      return base.CreateUpdateObject().ToModelObject<SyringeTypeLiquidD7_65>();
    }

    /// <summary>  
    /// Gets the metadata.  
    /// </summary>  
    /// <value>
    /// The metadata.
    /// </value>  
    private static ModelObjectAttribute Metadata
    {
      get
      {
        // false restricts the lookup to this class's own attributes; [0] throws if the ModelObject
        // attribute is removed.
        return typeof(SyringeTypeLiquidD7_65).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
      }
    }
    /// <summary>
    /// Parameter Accessor for the IsImmutable parameter
    /// This parameter is used to decide whether a machine object template is immutable or not
    /// </summary>
    public ParameterAccessor<bool> IsImmutable
    {
      // The key string must match the stored parameter name exactly; the compiler does not check
      // it.
      get { return new ParameterAccessor<bool>(this, "IsImmutable"); }
    }

    /// <summary>
    /// Parameter Accessor for the IsEmbeddedResource parameter
    /// This parameter used to represent embedded resource.
    /// </summary>
    public ParameterAccessor<bool> IsEmbeddedResource
    {
      get { return new ParameterAccessor<bool>(this, "IsEmbeddedResource"); }
    }

    /// <summary>
    /// Parameter Accessor for the SyringeVolume parameter
    /// Volume of syringe
    /// </summary>
    public ParameterAccessor<double> SyringeVolume
    {
      get { return new ParameterAccessor<double>(this, "SyringeVolume"); }
    }

    /// <summary>
    /// Parameter Accessor for the NeedleLength parameter
    /// Length of needle as measured from base of hub to needle tip.
    /// </summary>
    public ParameterAccessor<double> NeedleLength
    {
      get { return new ParameterAccessor<double>(this, "NeedleLength"); }
    }

    /// <summary>
    /// Parameter Accessor for the PointStyle parameter
    /// Style of the needle point; valid values are beveled,
    /// regular, standard, bevel tip or spear point
    /// </summary>
    public ParameterAccessor<string> PointStyle
    {
      get { return new ParameterAccessor<string>(this, "PointStyle"); }
    }

    /// <summary>
    /// Parameter Accessor for the PlungerTip parameter
    /// Specifies the plunger tip used for the syringe.
    /// </summary>
    public ParameterAccessor<string> PlungerTip
    {
      get { return new ParameterAccessor<string>(this, "PlungerTip"); }
    }

    /// <summary>
    /// Parameter Accessor for the ScaleLength parameter
    /// Length of the needle shaft
    /// </summary>
    public ParameterAccessor<double> ScaleLength
    {
      get { return new ParameterAccessor<double>(this, "ScaleLength"); }
    }

    /// <summary>
    /// Parameter Accessor for the Gauge parameter
    /// Gauge of the needle, in the format XX where XX is the Gauge rating.
    /// </summary>
    public ParameterAccessor<string> Gauge
    {
      get { return new ParameterAccessor<string>(this, "Gauge"); }
    }

    /// <summary>
    /// Parameter Accessor for the NeedleOutDia parameter
    /// Outer diameter of the needle
    /// </summary>
    public ParameterAccessor<double> NeedleOutDia
    {
      get { return new ParameterAccessor<double>(this, "NeedleOutDia"); }
    }

    /// <summary>
    /// Parameter Accessor for the NeedleInnerDia parameter
    /// Inner diameter of the needle
    /// </summary>
    public ParameterAccessor<double> NeedleInnerDia
    {
      get { return new ParameterAccessor<double>(this, "NeedleInnerDia"); }
    }

    /// <summary>
    /// Parameter Accessor for the PenDepthMax parameter
    /// Maximum insertion depth of the needle.
    /// </summary>
    public ParameterAccessor<double> PenDepthMax
    {
      get { return new ParameterAccessor<double>(this, "PenDepthMax"); }
    }

    /// <summary>
    /// Parameter Accessor for the PenVelMax parameter
    /// Maximum penetration speed of the needle
    /// </summary>
    public ParameterAccessor<double> PenVelMax
    {
      get { return new ParameterAccessor<double>(this, "PenVelMax"); }
    }

    /// <summary>
    /// Parameter Accessor for the PenVelDef parameter
    /// Default penetration speed of the needle
    /// </summary>
    public ParameterAccessor<double> PenVelDef
    {
      get { return new ParameterAccessor<double>(this, "PenVelDef"); }
    }

    /// <summary>
    /// Parameter Accessor for the PenForceMax parameter
    /// Maximum insertion force acted on the needle
    /// </summary>
    [System.Obsolete]
    public ParameterAccessor<double> PenForceMax
    {
      // Marked obsolete, so any use raises a compiler warning; the parameter is still read by the
      // same key.
      get { return new ParameterAccessor<double>(this, "PenForceMax"); }
    }

    /// <summary>
    /// Parameter Accessor for the BottomSense parameter
    /// Specifies whether or not the needle is supported bottom sensing
    /// </summary>
    public ParameterAccessor<bool> BottomSense
    {
      get { return new ParameterAccessor<bool>(this, "BottomSense"); }
    }

    /// <summary>
    /// Parameter Accessor for the AspirateMax parameter
    /// Maximum aspirate volume of the syringe
    /// </summary>
    public ParameterAccessor<double> AspirateMax
    {
      // Kept separate from SyringeVolume, so limits applied during aspiration come from this
      // value, not from the volume.
      get { return new ParameterAccessor<double>(this, "AspirateMax"); }
    }

    /// <summary>
    /// Parameter Accessor for the AspirateDef parameter
    /// Default volume to be aspirated
    /// </summary>
    public ParameterAccessor<double> AspirateDef
    {
      get { return new ParameterAccessor<double>(this, "AspirateDef"); }
    }

    /// <summary>
    /// Parameter Accessor for the AspirateAccDef parameter
    /// Default aspirate acceleration speed
    /// </summary>
    [System.Obsolete]
    public ParameterAccessor<double> AspirateAccDef
    {
      // Obsolete like the other acceleration and fill-stroke volume accessors; any use produces a
      // compiler warning.
      get { return new ParameterAccessor<double>(this, "AspirateAccDef"); }
    }

    /// <summary>
    /// Parameter Accessor for the AspirateDelayDef parameter
    /// Default delay after aspirate
    /// </summary>
    public ParameterAccessor<double> AspirateDelayDef
    {
      get { return new ParameterAccessor<double>(this, "AspirateDelayDef"); }
    }

    /// <summary>
    /// Parameter Accessor for the DispenseMax parameter
    /// Maximum dispense volume of the syringe
    /// </summary>
    public ParameterAccessor<double> DispenseMax
    {
      get { return new ParameterAccessor<double>(this, "DispenseMax"); }
    }

    /// <summary>
    /// Parameter Accessor for the DispenseDef parameter
    /// Default volume to be dispensed
    /// </summary>
    public ParameterAccessor<double> DispenseDef
    {
      get { return new ParameterAccessor<double>(this, "DispenseDef"); }
    }

    /// <summary>
    /// Parameter Accessor for the DispenseAccDef parameter
    /// Default dispense acceleration speed
    /// </summary>
    [System.Obsolete]
    public ParameterAccessor<double> DispenseAccDef
    {
      get { return new ParameterAccessor<double>(this, "DispenseAccDef"); }
    }

    /// <summary>
    /// Parameter Accessor for the DispenseDelayDef parameter
    /// Default delay after dispense
    /// </summary>
    public ParameterAccessor<double> DispenseDelayDef
    {
      get { return new ParameterAccessor<double>(this, "DispenseDelayDef"); }
    }

    /// <summary>
    /// Parameter Accessor for the FillStrokesAspMax parameter
    /// Maximum aspirate volume in the fill strokes phase.
    /// </summary>
    [System.Obsolete]
    public ParameterAccessor<double> FillStrokesAspMax
    {
      get { return new ParameterAccessor<double>(this, "FillStrokesAspMax"); }
    }

    /// <summary>
    /// Parameter Accessor for the FillStrokesAspDef parameter
    /// Default aspirate volume in the fill strokes phase.
    /// </summary>
    [System.Obsolete]
    public ParameterAccessor<double> FillStrokesAspDef
    {
      get { return new ParameterAccessor<double>(this, "FillStrokesAspDef"); }
    }

    /// <summary>
    /// Parameter Accessor for the FillStrokesDispMax parameter
    /// Maximum dispense volume in the fill strokes phase.
    /// </summary>
    [System.Obsolete]
    public ParameterAccessor<double> FillStrokesDispMax
    {
      get { return new ParameterAccessor<double>(this, "FillStrokesDispMax"); }
    }

    /// <summary>
    /// Parameter Accessor for the FillStrokesDispDef parameter
    /// Default dispense volume in the fill strokes phase.
    /// </summary>
    [System.Obsolete]
    public ParameterAccessor<double> FillStrokesDispDef
    {
      get { return new ParameterAccessor<double>(this, "FillStrokesDispDef"); }
    }

    /// <summary>
    /// Parameter Accessor for the FillStrokesCountDef parameter
    /// Default number of strokes per tip fill during fill strokes operation.
    /// </summary>
    public ParameterAccessor<int> FillStrokesCountDef
    {
      // An int count, unlike the double volume parameters beside it; the type argument must match
      // how the value is stored.
      get { return new ParameterAccessor<int>(this, "FillStrokesCountDef"); }
    }

    /// <summary>
    /// Parameter Accessor for the FillStrokesVolDef parameter
    /// Default volume used by the instrument to check for missing dispenses during fill strokes operation.
    /// </summary>
    public ParameterAccessor<double> FillStrokesVolDef
    {
      get { return new ParameterAccessor<double>(this, "FillStrokesVolDef"); }
    }
  }
}
