/*
 * Wraps a liquid-tool machine object in a typed class. The ModelObject attribute ties the class to
 * the object type named in TypeName, and there is one ParameterAccessor property per parameter.
 * Instances are created inside the assembly from existing MachineObjectData. CreateUpdateObject
 * turns the base update object back into this type, so edits use the same accessors. The class
 * declares no fields; each property builds an accessor on demand from this instance and a fixed
 * parameter name. Its parameter list matches ToolLiquidD7_85 name for name and type for type, so
 * only TypeName tells the two apart.
 */
using System;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
namespace Telbezo.Palplus.PalPlusObjects.MachineObjects{
///<summary>
/// ToolLiquidD7_57-class
///</summary>
[ModelObject(ModelObjectType.MachineObject, TypeName)]
public class ToolLiquidD7_57 : MachineObjectData, IToolLiquid // Interfaces!
{
    // <summary>
    // type name for this class. Type name must match the object type name of the PalPlus object.
    // </summary>
    public const string TypeName = "ToolLiquidD7_57Description";
    /// <summary>
    /// Internal, so only code in this assembly can turn a MachineObjectData into this type. The
    /// data is passed unchanged to the base constructor, and nothing on this line compares its
    /// object type with TypeName.
    /// </summary>
    internal ToolLiquidD7_57(MachineObjectData dataObject) : base(dataObject) { /*is called in palPlusObjectsExtensions*/}
    /// <summary>
    /// Return a value that is a copy of this instance, but can be modified.
    /// </summary>
    public ToolLiquidD7_57 CreateUpdateObject()
    {
        // The base call returns a plain MachineObjectData update object, and
        // ToModelObject<ToolLiquidD7_57> converts it back into this class. Callers can then set
        // values such as Volume or WearLevel through typed accessors on the result.
        return base.CreateUpdateObject().ToModelObject<ToolLiquidD7_57>();
    }
    private static ModelObjectAttribute Metadata
    {
        get
        {
            // Looks only at attributes declared directly on ToolLiquidD7_57, since inherit is
            // false. The [0] index throws if the ModelObject attribute is missing, so the
            // attribute must remain on the class.
            return typeof(ToolLiquidD7_57).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
        }
    }
    /// <summary>
    /// CalibrationLeftHead-class
    ///</summary>
    public ParameterAccessor<Vector> CalibrationLeftHead
    {
        // The accessor type fixes the value type. Both calibration entries are Vector values,
        // while the reference point ids below are ints.
        get { return new ParameterAccessor<Vector>(this, "CalibrationLeftHead"); }
    }
    /// <summary>
    /// CalibrationRightHead-class
    ///</summary>
    public ParameterAccessor<Vector> CalibrationRightHead
    {
        get { return new ParameterAccessor<Vector>(this, "CalibrationRightHead"); }
    }
    /// <summary>
    /// ReferencePointIdLeftHead-class
    ///</summary>
    public ParameterAccessor<int> ReferencePointIdLeftHead
    {
        get { return new ParameterAccessor<int>(this, "ReferencePointIdLeftHead"); }
    }
    /// <summary>
    /// ReferencePointIdRightHead-class
    ///</summary>
    public ParameterAccessor<int> ReferencePointIdRightHead
    {
        get { return new ParameterAccessor<int>(this, "ReferencePointIdRightHead"); }
    }
    /// <summary>
    /// Location-class
    ///</summary>
    public ParameterAccessor<string> Location
    {
        // Location and DisplayLocation are two separate string parameters, and setting one does
        // not change the other here.
        get { return new ParameterAccessor<string>(this, "Location"); }
    }
    /// <summary>
    /// DisplayLocation-class
    ///</summary>
    public ParameterAccessor<string> DisplayLocation
    {
        get { return new ParameterAccessor<string>(this, "DisplayLocation"); }
    }
    /// <summary>
    /// Length-class
    ///</summary>
    public ParameterAccessor<double> Length
    {
        get { return new ParameterAccessor<double>(this, "Length"); }
    }
    /// <summary>
    /// MountingPlateThickness-class
    ///</summary>
    public ParameterAccessor<double> MountingPlateThickness
    {
        get { return new ParameterAccessor<double>(this, "MountingPlateThickness"); }
    }
    /// <summary>
    /// ToolMapId-class
    ///</summary>
    public ParameterAccessor<int> ToolMapId
    {
        // A new accessor is made on each read, so keeping an accessor in a variable and reading
        // the property again give two distinct objects bound to the same instance.
        get { return new ParameterAccessor<int>(this, "ToolMapId"); }
    }
    /// <summary>
    /// CouplingCount-class
    ///</summary>
    public ParameterAccessor<int> CouplingCount
    {
        get { return new ParameterAccessor<int>(this, "CouplingCount"); }
    }
    /// <summary>
    /// ReservedParkSlot-class
    ///</summary>
    public ParameterAccessor<string> ReservedParkSlot
    {
        get { return new ParameterAccessor<string>(this, "ReservedParkSlot"); }
    }
    /// <summary>
    /// Volume-class
    ///</summary>
    public ParameterAccessor<double> Volume
    {
        get { return new ParameterAccessor<double>(this, "Volume"); }
    }
    /// <summary>
    /// Gauge-class
    ///</summary>
    public ParameterAccessor<string> Gauge
    {
        get { return new ParameterAccessor<string>(this, "Gauge"); }
    }
    /// <summary>
    /// NeedleLength-class
    ///</summary>
    public ParameterAccessor<double> NeedleLength
    {
        get { return new ParameterAccessor<double>(this, "NeedleLength"); }
    }
    /// <summary>
    /// PointStyle-class
    ///</summary>
    public ParameterAccessor<string> PointStyle
    {
        get { return new ParameterAccessor<string>(this, "PointStyle"); }
    }
    /// <summary>
    /// ScaleLength-class
    ///</summary>
    public ParameterAccessor<double> ScaleLength
    {
        get { return new ParameterAccessor<double>(this, "ScaleLength"); }
    }
    /// <summary>
    /// NeedleGuideType-class
    ///</summary>
    public ParameterAccessor<int> NeedleGuideType
    {
        // Unlike the string parameters Gauge and PointStyle, NeedleGuideType is held as an int.
        get { return new ParameterAccessor<int>(this, "NeedleGuideType"); }
    }
    /// <summary>
    /// ProductNumber-class
    ///</summary>
    public ParameterAccessor<string> ProductNumber
    {
        get { return new ParameterAccessor<string>(this, "ProductNumber"); }
    }
    /// <summary>
    /// SyringeStatus-class
    ///</summary>
    public ParameterAccessor<int> SyringeStatus
    {
        get { return new ParameterAccessor<int>(this, "SyringeStatus"); }
    }
    /// <summary>
    /// PlungerTip-class
    ///</summary>
    public ParameterAccessor<string> PlungerTip
    {
        get { return new ParameterAccessor<string>(this, "PlungerTip"); }
    }
    /// <summary>
    /// BodyType-class
    ///</summary>
    public ParameterAccessor<int> BodyType
    {
        get { return new ParameterAccessor<int>(this, "BodyType"); }
    }
    /// <summary>
    /// StrokesCount-class
    ///</summary>
    public ParameterAccessor<int> StrokesCount
    {
        get { return new ParameterAccessor<int>(this, "StrokesCount"); }
    }
    /// <summary>
    /// MaximumStrokesCount-class
    ///</summary>
    public ParameterAccessor<int> MaximumStrokesCount
    {
        get { return new ParameterAccessor<int>(this, "MaximumStrokesCount"); }
    }
    /// <summary>
    /// RemainingStrokes-class
    ///</summary>
    public ParameterAccessor<int> RemainingStrokes
    {
        get { return new ParameterAccessor<int>(this, "RemainingStrokes"); }
    }
    /// <summary>
    /// StrokesAboveMaximum-class
    ///</summary>
    public ParameterAccessor<int> StrokesAboveMaximum
    {
        // StrokesCount, MaximumStrokesCount, RemainingStrokes and StrokesAboveMaximum are four
        // independent int accessors. Nothing here computes one from another, so any relation
        // between them must be kept wherever they are written.
        get { return new ParameterAccessor<int>(this, "StrokesAboveMaximum"); }
    }
    /// <summary>
    /// ExpiryDuration-class
    ///</summary>
    public ParameterAccessor<int> ExpiryDuration
    {
        get { return new ParameterAccessor<int>(this, "ExpiryDuration"); }
    }
    /// <summary>
    /// DaysTillExpiry-class
    ///</summary>
    public ParameterAccessor<int> DaysTillExpiry
    {
        get { return new ParameterAccessor<int>(this, "DaysTillExpiry"); }
    }
    /// <summary>
    /// ExpiredDays-class
    ///</summary>
    public ParameterAccessor<int> ExpiredDays
    {
        // ExpiryDuration, DaysTillExpiry and ExpiredDays are plain ints, and this class does no
        // date arithmetic to fill them.
        get { return new ParameterAccessor<int>(this, "ExpiredDays"); }
    }
    /// <summary>
    /// FirstUsageDate-class
    ///</summary>
    public ParameterAccessor<string> FirstUsageDate
    {
        // FirstUsageDate is stored as a string, so this class does no date parsing or validation
        // on it.
        get { return new ParameterAccessor<string>(this, "FirstUsageDate"); }
    }
    /// <summary>
    /// UserDescription1-class
    ///</summary>
    public ParameterAccessor<string> UserDescription1
    {
        get { return new ParameterAccessor<string>(this, "UserDescription1"); }
    }
    /// <summary>
    /// UserDescription2-class
    ///</summary>
    public ParameterAccessor<string> UserDescription2
    {
        get { return new ParameterAccessor<string>(this, "UserDescription2"); }
    }
    /// <summary>
    /// IsNeedleExchangeable-class
    ///</summary>
    public ParameterAccessor<bool> IsNeedleExchangeable
    {
        // IsNeedleExchangeable is the only bool accessor in this class.
        get { return new ParameterAccessor<bool>(this, "IsNeedleExchangeable"); }
    }
    /// <summary>
    /// WearLevel-class
    ///</summary>
    public ParameterAccessor<double> WearLevel
    {
        get { return new ParameterAccessor<double>(this, "WearLevel"); }
    }
    /// <summary>
    /// SyringeType-class
    ///</summary>
    public ParameterAccessor<MachineObjectReference> SyringeType
    {
        // SyringeType refers to another machine object through a MachineObjectReference, the same
        // accessor type that Dilutor uses for its own SyringeType.
        get { return new ParameterAccessor<MachineObjectReference>(this, "SyringeType"); }
    }
    /// <summary>
    /// InstrumentLength-class
    ///</summary>
    public ParameterAccessor<double> InstrumentLength
    {
        // The quoted name is not checked by the compiler, so a misspelled string here would still
        // build and would only fail when the accessor is used.
        get { return new ParameterAccessor<double>(this, "InstrumentLength"); }
    }
}
}
