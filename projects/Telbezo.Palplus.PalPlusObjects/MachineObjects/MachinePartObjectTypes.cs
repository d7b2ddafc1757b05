#pragma warning disable 1591, 0108, 3021

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Model definition for liquid tool D8_57.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, "ToolLiquidD8_57Description")]
    public class ToolLiquidD8_57 : MachineObjectData, IToolLiquid
    {
        /// <summary>
        /// Name of the type object.
        /// </summary>
        public new const string TypeName = "ToolLiquidD8_57Description";

        /// <summary>
        /// Because this constructor is internal, code outside this assembly cannot create the type
        /// directly and must get an instance through members of this assembly. The given data
        /// object goes straight to the base constructor, and nothing else is set up here. Every
        /// parameter accessor below reads from what the base holds.
        /// </summary>
        internal ToolLiquidD8_57(MachineObjectData dataObject)
            : base(dataObject)
        {
        }


        /// <summary>
        /// Creates an object for modifing or adding the model object.
        /// </summary>
        /// <returns>A clonable model object for modification.</returns>
        public new ToolLiquidD8_57 CreateUpdateObject()
        {
            // The base call runs first and its result is handed to ToModelObject<ToolLiquidD8_57>,
            // so callers get this tool type back without casting. This method hides the base one
            // with new rather than overriding it. A caller that holds the object as
            // MachineObjectData therefore reaches the base method and receives the untyped result
            // instead.
            return PalPlusObjectsExtensions.ToModelObject<ToolLiquidD8_57>(base.CreateUpdateObject());
        }

        /// <summary>
        /// Reads the ModelObject attribute declared on this class. The name in that attribute,
        /// ToolLiquidD8_57Description, is the same text as TypeName. The two are written out
        /// separately, so renaming one leaves the other unchanged.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            // Passing false for inherit means only the attribute written on this class is seen,
            // never one declared on MachineObjectData. The class has to keep its ModelObject
            // attribute: without it the returned array is empty and the [0] index throws
            // IndexOutOfRangeException. The array is filtered by ModelObjectAttribute, so the as
            // cast cannot yield null when an element exists. The reflection lookup runs again on
            // every read, because nothing is cached.
            get { return (typeof (ToolLiquidD8_57).GetCustomAttributes(typeof (ModelObjectAttribute), false)[0] as ModelObjectAttribute); }
        }

        /// <summary>
        /// Parameter accessor for CalibrationLeftHead.
        /// </summary>
        public ParameterAccessor<Vector> CalibrationLeftHead { get { return new ParameterAccessor<Vector>(this, "CalibrationLeftHead"); } }

        /// <summary>
        /// Parameter accessor for CalibrationRightHead.
        /// </summary>
        public ParameterAccessor<Vector> CalibrationRightHead { get { return new ParameterAccessor<Vector>(this, "CalibrationRightHead"); } }

        /// <summary>
        /// Parameter accessor for ReferencePointIdLeftHead.
        /// </summary>
        public ParameterAccessor<int> ReferencePointIdLeftHead { get { return new ParameterAccessor<int>(this, "ReferencePointIdLeftHead"); } }

        /// <summary>
        /// Parameter accessor for ReferencePointIdRightHead.
        /// </summary>
        public ParameterAccessor<int> ReferencePointIdRightHead { get { return new ParameterAccessor<int>(this, "ReferencePointIdRightHead"); } }

        /// <summary>
        /// Parameter accessor for Location.
        /// </summary>
        public ParameterAccessor<string> Location { get { return new ParameterAccessor<string>(this, "Location"); } }

        /// <summary>
        /// Parameter accessor for DisplayLocation.
        /// </summary>
        public ParameterAccessor<string> DisplayLocation { get { return new ParameterAccessor<string>(this, "DisplayLocation"); } }

        /// <summary>
        /// Parameter accessor for Length.
        /// </summary>
        public ParameterAccessor<double> Length { get { return new ParameterAccessor<double>(this, "Length"); } }

        /// <summary>
        /// Parameter accessor for MountingPlateThickness.
        /// </summary>
        public ParameterAccessor<double> MountingPlateThickness { get { return new ParameterAccessor<double>(this, "MountingPlateThickness"); } }

        /// <summary>
        /// Parameter accessor for ToolMapId.
        /// </summary>
        public ParameterAccessor<int> ToolMapId { get { return new ParameterAccessor<int>(this, "ToolMapId"); } }

        /// <summary>
        /// Parameter accessor for CouplingCount.
        /// </summary>
        public ParameterAccessor<int> CouplingCount { get { return new ParameterAccessor<int>(this, "CouplingCount"); } }

        /// <summary>
        /// Parameter accessor for ReservedParkSlot.
        /// </summary>
        public ParameterAccessor<string> ReservedParkSlot { get { return new ParameterAccessor<string>(this, "ReservedParkSlot"); } }

        /// <summary>
        /// Parameter accessor for Volume.
        /// </summary>
        public ParameterAccessor<double> Volume { get { return new ParameterAccessor<double>(this, "Volume"); } }

        /// <summary>
        /// Parameter accessor for Gauge.
        /// </summary>
        public ParameterAccessor<string> Gauge { get { return new ParameterAccessor<string>(this, "Gauge"); } }

        /// <summary>
        /// Parameter accessor for NeedleLength.
        /// </summary>
        public ParameterAccessor<double> NeedleLength { get { return new ParameterAccessor<double>(this, "NeedleLength"); } }

        /// <summary>
        /// Parameter accessor for PointStyle.
        /// </summary>
        public ParameterAccessor<string> PointStyle { get { return new ParameterAccessor<string>(this, "PointStyle"); } }

        /// <summary>
        /// Parameter accessor for ScaleLength.
        /// </summary>
        public ParameterAccessor<double> ScaleLength { get { return new ParameterAccessor<double>(this, "ScaleLength"); } }

        /// <summary>
        /// Parameter accessor for NeedleGuideType.
        /// </summary>
        public ParameterAccessor<int> NeedleGuideType { get { return new ParameterAccessor<int>(this, "NeedleGuideType"); } }

        /// <summary>
        /// Parameter accessor for ProductNumber.
        /// </summary>
        public ParameterAccessor<string> ProductNumber { get { return new ParameterAccessor<string>(this, "ProductNumber"); } }

        /// <summary>
        /// Parameter accessor for SyringeStatus.
        /// </summary>
        public ParameterAccessor<int> SyringeStatus { get { return new ParameterAccessor<int>(this, "SyringeStatus"); } }

        /// <summary>
        /// Parameter accessor for PlungerTip.
        /// </summary>
        public ParameterAccessor<string> PlungerTip { get { return new ParameterAccessor<string>(this, "PlungerTip"); } }

        /// <summary>
        /// Parameter accessor for BodyType.
        /// </summary>
        public ParameterAccessor<int> BodyType { get { return new ParameterAccessor<int>(this, "BodyType"); } }

        /// <summary>
        /// Parameter accessor for StrokesCount.
        /// </summary>
        public ParameterAccessor<int> StrokesCount { get { return new ParameterAccessor<int>(this, "StrokesCount"); } }

        /// <summary>
        /// Parameter accessor for MaximumStrokesCount.
        /// </summary>
        public ParameterAccessor<int> MaximumStrokesCount { get { return new ParameterAccessor<int>(this, "MaximumStrokesCount"); } }

        /// <summary>
        /// Parameter accessor for RemainingStrokes.
        /// </summary>
        public ParameterAccessor<int> RemainingStrokes { get { return new ParameterAccessor<int>(this, "RemainingStrokes"); } }

        /// <summary>
        /// Parameter accessor for StrokesAboveMaximum.
        /// </summary>
        public ParameterAccessor<int> StrokesAboveMaximum { get { return new ParameterAccessor<int>(this, "StrokesAboveMaximum"); } }

        /// <summary>
        /// Parameter accessor for ExpiryDuration.
        /// </summary>
        public ParameterAccessor<int> ExpiryDuration { get { return new ParameterAccessor<int>(this, "ExpiryDuration"); } }

        /// <summary>
        /// Parameter accessor for DaysTillExpiry.
        /// </summary>
        public ParameterAccessor<int> DaysTillExpiry { get { return new ParameterAccessor<int>(this, "DaysTillExpiry"); } }

        /// <summary>
        /// Parameter accessor for ExpiredDays.
        /// </summary>
        public ParameterAccessor<int> ExpiredDays { get { return new ParameterAccessor<int>(this, "ExpiredDays"); } }

        /// <summary>
        /// Parameter accessor for FirstUsageDate.
        /// </summary>
        public ParameterAccessor<string> FirstUsageDate { get { return new ParameterAccessor<string>(this, "FirstUsageDate"); } }

        /// <summary>
        /// Parameter accessor for UserDescription1.
        /// </summary>
        public ParameterAccessor<string> UserDescription1 { get { return new ParameterAccessor<string>(this, "UserDescription1"); } }

        /// <summary>
        /// Parameter accessor for UserDescription2.
        /// </summary>
        public ParameterAccessor<string> UserDescription2 { get { return new ParameterAccessor<string>(this, "UserDescription2"); } }

        /// <summary>
        /// Parameter accessor for IsNeedleExchangeable.
        /// </summary>
        public ParameterAccessor<bool> IsNeedleExchangeable { get { return new ParameterAccessor<bool>(this, "IsNeedleExchangeable"); } }

        /// <summary>
        /// Parameter accessor for WearLevel.
        /// </summary>
        public ParameterAccessor<double> WearLevel { get { return new ParameterAccessor<double>(this, "WearLevel"); } }

        /// <summary>
        /// Parameter accessor for SyringeType.
        /// </summary>
        public ParameterAccessor<MachineObjectReference> SyringeType { get { return new ParameterAccessor<MachineObjectReference>(this, "SyringeType"); } }

        /// <summary>
        /// Parameter accessor for InstrumentLength.
        /// </summary>
        public ParameterAccessor<double> InstrumentLength { get { return new ParameterAccessor<double>(this, "InstrumentLength"); } }
    }

    /// <summary>
    /// Model definition for liquid tool D8_85.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, "ToolLiquidD8_85Description")]
    public class ToolLiquidD8_85 : MachineObjectData, IToolLiquid
    {
        /// <summary>
        /// Name of the type object.
        /// </summary>
        public new const string TypeName = "ToolLiquidD8_85Description";

        /// <summary>
        /// Because this constructor is internal, code outside this assembly cannot create the type
        /// directly and must get an instance through members of this assembly. The given data
        /// object goes straight to the base constructor, and nothing else is set up here. Every
        /// parameter accessor below reads from what the base holds.
        /// </summary>
        internal ToolLiquidD8_85(MachineObjectData dataObject)
            : base(dataObject)
        {
        }


        /// <summary>
        /// Creates an object for modifing or adding the model object.
        /// </summary>
        /// <returns>A clonable model object for modification.</returns>
        public new ToolLiquidD8_85 CreateUpdateObject()
        {
            // The base call runs first and its result is handed to ToModelObject<ToolLiquidD8_85>,
            // so callers get this tool type back without casting. This method hides the base one
            // with new rather than overriding it. A caller that holds the object as
            // MachineObjectData therefore reaches the base method and receives the untyped result
            // instead.
            return PalPlusObjectsExtensions.ToModelObject<ToolLiquidD8_85>(base.CreateUpdateObject());
        }

        /// <summary>
        /// Reads the ModelObject attribute declared on this class. The name in that attribute,
        /// ToolLiquidD8_85Description, is the same text as TypeName. The two are written out
        /// separately, so renaming one leaves the other unchanged.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            // Passing false for inherit means only the attribute written on this class is seen,
            // never one declared on MachineObjectData. The class has to keep its ModelObject
            // attribute: without it the returned array is empty and the [0] index throws
            // IndexOutOfRangeException. The array is filtered by ModelObjectAttribute, so the as
            // cast cannot yield null when an element exists. The lookup is repeated on every read.
            get { return (typeof (ToolLiquidD8_85).GetCustomAttributes(typeof (ModelObjectAttribute), false)[0] as ModelObjectAttribute); }
        }

        /// <summary>
        /// Parameter accessor for CalibrationLeftHead.
        /// </summary>
        public ParameterAccessor<Vector> CalibrationLeftHead { get { return new ParameterAccessor<Vector>(this, "CalibrationLeftHead"); } }

        /// <summary>
        /// Parameter accessor for CalibrationRightHead.
        /// </summary>
        public ParameterAccessor<Vector> CalibrationRightHead { get { return new ParameterAccessor<Vector>(this, "CalibrationRightHead"); } }

        /// <summary>
        /// Parameter accessor for ReferencePointIdLeftHead.
        /// </summary>
        public ParameterAccessor<int> ReferencePointIdLeftHead { get { return new ParameterAccessor<int>(this, "ReferencePointIdLeftHead"); } }

        /// <summary>
        /// Parameter accessor for ReferencePointIdRightHead.
        /// </summary>
        public ParameterAccessor<int> ReferencePointIdRightHead { get { return new ParameterAccessor<int>(this, "ReferencePointIdRightHead"); } }

        /// <summary>
        /// Parameter accessor for Location.
        /// </summary>
        public ParameterAccessor<string> Location { get { return new ParameterAccessor<string>(this, "Location"); } }

        /// <summary>
        /// Parameter accessor for DisplayLocation.
        /// </summary>
        public ParameterAccessor<string> DisplayLocation { get { return new ParameterAccessor<string>(this, "DisplayLocation"); } }

        /// <summary>
        /// Parameter accessor for Length.
        /// </summary>
        public ParameterAccessor<double> Length { get { return new ParameterAccessor<double>(this, "Length"); } }

        /// <summary>
        /// Parameter accessor for MountingPlateThickness.
        /// </summary>
        public ParameterAccessor<double> MountingPlateThickness { get { return new ParameterAccessor<double>(this, "MountingPlateThickness"); } }

        /// <summary>
        /// Parameter accessor for ToolMapId.
        /// </summary>
        public ParameterAccessor<int> ToolMapId { get { return new ParameterAccessor<int>(this, "ToolMapId"); } }

        /// <summary>
        /// Parameter accessor for CouplingCount.
        /// </summary>
        public ParameterAccessor<int> CouplingCount { get { return new ParameterAccessor<int>(this, "CouplingCount"); } }

        /// <summary>
        /// Parameter accessor for ReservedParkSlot.
        /// </summary>
        public ParameterAccessor<string> ReservedParkSlot { get { return new ParameterAccessor<string>(this, "ReservedParkSlot"); } }

        /// <summary>
        /// Parameter accessor for Volume.
        /// </summary>
        public ParameterAccessor<double> Volume { get { return new ParameterAccessor<double>(this, "Volume"); } }

        /// <summary>
        /// Parameter accessor for Gauge.
        /// </summary>
        public ParameterAccessor<string> Gauge { get { return new ParameterAccessor<string>(this, "Gauge"); } }

        /// <summary>
        /// Parameter accessor for NeedleLength.
        /// </summary>
        public ParameterAccessor<double> NeedleLength { get { return new ParameterAccessor<double>(this, "NeedleLength"); } }

        /// <summary>
        /// Parameter accessor for PointStyle.
        /// </summary>
        public ParameterAccessor<string> PointStyle { get { return new ParameterAccessor<string>(this, "PointStyle"); } }

        /// <summary>
        /// Parameter accessor for ScaleLength.
        /// </summary>
        public ParameterAccessor<double> ScaleLength { get { return new ParameterAccessor<double>(this, "ScaleLength"); } }

        /// <summary>
        /// Parameter accessor for NeedleGuideType.
        /// </summary>
        public ParameterAccessor<int> NeedleGuideType { get { return new ParameterAccessor<int>(this, "NeedleGuideType"); } }

        /// <summary>
        /// Parameter accessor for ProductNumber.
        /// </summary>
        public ParameterAccessor<string> ProductNumber { get { return new ParameterAccessor<string>(this, "ProductNumber"); } }

        /// <summary>
        /// Parameter accessor for SyringeStatus.
        /// </summary>
        public ParameterAccessor<int> SyringeStatus { get { return new ParameterAccessor<int>(this, "SyringeStatus"); } }

        /// <summary>
        /// Parameter accessor for PlungerTip.
        /// </summary>
        public ParameterAccessor<string> PlungerTip { get { return new ParameterAccessor<string>(this, "PlungerTip"); } }

        /// <summary>
        /// Parameter accessor for BodyType.
        /// </summary>
        public ParameterAccessor<int> BodyType { get { return new ParameterAccessor<int>(this, "BodyType"); } }

        /// <summary>
        /// Parameter accessor for StrokesCount.
        /// </summary>
        public ParameterAccessor<int> StrokesCount { get { return new ParameterAccessor<int>(this, "StrokesCount"); } }

        /// <summary>
        /// Parameter accessor for MaximumStrokesCount.
        /// </summary>
        public ParameterAccessor<int> MaximumStrokesCount { get { return new ParameterAccessor<int>(this, "MaximumStrokesCount"); } }

        /// <summary>
        /// Parameter accessor for RemainingStrokes.
        /// </summary>
        public ParameterAccessor<int> RemainingStrokes { get { return new ParameterAccessor<int>(this, "RemainingStrokes"); } }

        /// <summary>
        /// Parameter accessor for StrokesAboveMaximum.
        /// </summary>
        public ParameterAccessor<int> StrokesAboveMaximum { get { return new ParameterAccessor<int>(this, "StrokesAboveMaximum"); } }

        /// <summary>
        /// Parameter accessor for ExpiryDuration.
        /// </summary>
        public ParameterAccessor<int> ExpiryDuration { get { return new ParameterAccessor<int>(this, "ExpiryDuration"); } }

        /// <summary>
        /// Parameter accessor for DaysTillExpiry.
        /// </summary>
        public ParameterAccessor<int> DaysTillExpiry { get { return new ParameterAccessor<int>(this, "DaysTillExpiry"); } }

        /// <summary>
        /// Parameter accessor for ExpiredDays.
        /// </summary>
        public ParameterAccessor<int> ExpiredDays { get { return new ParameterAccessor<int>(this, "ExpiredDays"); } }

        /// <summary>
        /// Parameter accessor for FirstUsageDate.
        /// </summary>
        public ParameterAccessor<string> FirstUsageDate { get { return new ParameterAccessor<string>(this, "FirstUsageDate"); } }

        /// <summary>
        /// Parameter accessor for UserDescription1.
        /// </summary>
        public ParameterAccessor<string> UserDescription1 { get { return new ParameterAccessor<string>(this, "UserDescription1"); } }

        /// <summary>
        /// Parameter accessor for UserDescription2.
        /// </summary>
        public ParameterAccessor<string> UserDescription2 { get { return new ParameterAccessor<string>(this, "UserDescription2"); } }

        /// <summary>
        /// Parameter accessor for IsNeedleExchangeable.
        /// </summary>
        public ParameterAccessor<bool> IsNeedleExchangeable { get { return new ParameterAccessor<bool>(this, "IsNeedleExchangeable"); } }

        /// <summary>
        /// Parameter accessor for WearLevel.
        /// </summary>
        public ParameterAccessor<double> WearLevel { get { return new ParameterAccessor<double>(this, "WearLevel"); } }

        /// <summary>
        /// Parameter accessor for SyringeType.
        /// </summary>
        public ParameterAccessor<MachineObjectReference> SyringeType { get { return new ParameterAccessor<MachineObjectReference>(this, "SyringeType"); } }

        /// <summary>
        /// Parameter accessor for InstrumentLength.
        /// </summary>
        public ParameterAccessor<double> InstrumentLength { get { return new ParameterAccessor<double>(this, "InstrumentLength"); } }
    }

    /// <summary>
    /// Model definition for liquid tool D18_57.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, "ToolLiquidD18_57Description")]
    public class ToolLiquidD18_57 : MachineObjectData, IToolLiquid
    {
        /// <summary>
        /// Name of the type object.
        /// </summary>
        public new const string TypeName = "ToolLiquidD18_57Description";

        /// <summary>
        /// Because this constructor is internal, code outside this assembly cannot create the type
        /// directly and must get an instance through members of this assembly. The given data
        /// object goes straight to the base constructor, and nothing else is set up here. Every
        /// parameter accessor below reads from what the base holds.
        /// </summary>
        internal ToolLiquidD18_57(MachineObjectData dataObject)
            : base(dataObject)
        {
        }


        /// <summary>
        /// Creates an object for modifing or adding the model object.
        /// </summary>
        /// <returns>A clonable model object for modification.</returns>
        public new ToolLiquidD18_57 CreateUpdateObject()
        {
            // The base call runs first and its result is handed to
            // ToModelObject<ToolLiquidD18_57>, so callers get this tool type back without casting.
            // This method hides the base one with new rather than overriding it. A caller that
            // holds the object as MachineObjectData therefore reaches the base method and receives
            // the untyped result instead.
            return PalPlusObjectsExtensions.ToModelObject<ToolLiquidD18_57>(base.CreateUpdateObject());
        }

        /// <summary>
        /// Reads the ModelObject attribute declared on this class. The name in that attribute,
        /// ToolLiquidD18_57Description, is the same text as TypeName. The two are written out
        /// separately, so renaming one leaves the other unchanged.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            // Passing false for inherit means only the attribute written on this class is seen,
            // never one declared on MachineObjectData. The class has to keep its ModelObject
            // attribute: without it the returned array is empty and the [0] index throws
            // IndexOutOfRangeException. The array is filtered by ModelObjectAttribute, so the as
            // cast cannot yield null when an element exists. The lookup is repeated on every read.
            get { return (typeof (ToolLiquidD18_57).GetCustomAttributes(typeof (ModelObjectAttribute), false)[0] as ModelObjectAttribute); }
        }

        /// <summary>
        /// Parameter accessor for CalibrationLeftHead.
        /// </summary>
        public ParameterAccessor<Vector> CalibrationLeftHead { get { return new ParameterAccessor<Vector>(this, "CalibrationLeftHead"); } }

        /// <summary>
        /// Parameter accessor for CalibrationRightHead.
        /// </summary>
        public ParameterAccessor<Vector> CalibrationRightHead { get { return new ParameterAccessor<Vector>(this, "CalibrationRightHead"); } }

        /// <summary>
        /// Parameter accessor for ReferencePointIdLeftHead.
        /// </summary>
        public ParameterAccessor<int> ReferencePointIdLeftHead { get { return new ParameterAccessor<int>(this, "ReferencePointIdLeftHead"); } }

        /// <summary>
        /// Parameter accessor for ReferencePointIdRightHead.
        /// </summary>
        public ParameterAccessor<int> ReferencePointIdRightHead { get { return new ParameterAccessor<int>(this, "ReferencePointIdRightHead"); } }

        /// <summary>
        /// Parameter accessor for Location.
        /// </summary>
        public ParameterAccessor<string> Location { get { return new ParameterAccessor<string>(this, "Location"); } }

        /// <summary>
        /// Parameter accessor for DisplayLocation.
        /// </summary>
        public ParameterAccessor<string> DisplayLocation { get { return new ParameterAccessor<string>(this, "DisplayLocation"); } }

        /// <summary>
        /// Parameter accessor for Length.
        /// </summary>
        public ParameterAccessor<double> Length { get { return new ParameterAccessor<double>(this, "Length"); } }

        /// <summary>
        /// Parameter accessor for MountingPlateThickness.
        /// </summary>
        public ParameterAccessor<double> MountingPlateThickness { get { return new ParameterAccessor<double>(this, "MountingPlateThickness"); } }

        /// <summary>
        /// Parameter accessor for ToolMapId.
        /// </summary>
        public ParameterAccessor<int> ToolMapId { get { return new ParameterAccessor<int>(this, "ToolMapId"); } }

        /// <summary>
        /// Parameter accessor for CouplingCount.
        /// </summary>
        public ParameterAccessor<int> CouplingCount { get { return new ParameterAccessor<int>(this, "CouplingCount"); } }

        /// <summary>
        /// Parameter accessor for ReservedParkSlot.
        /// </summary>
        public ParameterAccessor<string> ReservedParkSlot { get { return new ParameterAccessor<string>(this, "ReservedParkSlot"); } }

        /// <summary>
        /// Parameter accessor for Volume.
        /// </summary>
        public ParameterAccessor<double> Volume { get { return new ParameterAccessor<double>(this, "Volume"); } }

        /// <summary>
        /// Parameter accessor for Gauge.
        /// </summary>
        public ParameterAccessor<string> Gauge { get { return new ParameterAccessor<string>(this, "Gauge"); } }

        /// <summary>
        /// Parameter accessor for NeedleLength.
        /// </summary>
        public ParameterAccessor<double> NeedleLength { get { return new ParameterAccessor<double>(this, "NeedleLength"); } }

        /// <summary>
        /// Parameter accessor for PointStyle.
        /// </summary>
        public ParameterAccessor<string> PointStyle { get { return new ParameterAccessor<string>(this, "PointStyle"); } }

        /// <summary>
        /// Parameter accessor for ScaleLength.
        /// </summary>
        public ParameterAccessor<double> ScaleLength { get { return new ParameterAccessor<double>(this, "ScaleLength"); } }

        /// <summary>
        /// Parameter accessor for NeedleGuideType.
        /// </summary>
        public ParameterAccessor<int> NeedleGuideType { get { return new ParameterAccessor<int>(this, "NeedleGuideType"); } }

        /// <summary>
        /// Parameter accessor for ProductNumber.
        /// </summary>
        public ParameterAccessor<string> ProductNumber { get { return new ParameterAccessor<string>(this, "ProductNumber"); } }

        /// <summary>
        /// Parameter accessor for SyringeStatus.
        /// </summary>
        public ParameterAccessor<int> SyringeStatus { get { return new ParameterAccessor<int>(this, "SyringeStatus"); } }

        /// <summary>
        /// Parameter accessor for PlungerTip.
        /// </summary>
        public ParameterAccessor<string> PlungerTip { get { return new ParameterAccessor<string>(this, "PlungerTip"); } }

        /// <summary>
        /// Parameter accessor for BodyType.
        /// </summary>
        public ParameterAccessor<int> BodyType { get { return new ParameterAccessor<int>(this, "BodyType"); } }

        /// <summary>
        /// Parameter accessor for StrokesCount.
        /// </summary>
        public ParameterAccessor<int> StrokesCount { get { return new ParameterAccessor<int>(this, "StrokesCount"); } }

        /// <summary>
        /// Parameter accessor for MaximumStrokesCount.
        /// </summary>
        public ParameterAccessor<int> MaximumStrokesCount { get { return new ParameterAccessor<int>(this, "MaximumStrokesCount"); } }

        /// <summary>
        /// Parameter accessor for RemainingStrokes.
        /// </summary>
        public ParameterAccessor<int> RemainingStrokes { get { return new ParameterAccessor<int>(this, "RemainingStrokes"); } }

        /// <summary>
        /// Parameter accessor for StrokesAboveMaximum.
        /// </summary>
        public ParameterAccessor<int> StrokesAboveMaximum { get { return new ParameterAccessor<int>(this, "StrokesAboveMaximum"); } }

        /// <summary>
        /// Parameter accessor for ExpiryDuration.
        /// </summary>
        public ParameterAccessor<int> ExpiryDuration { get { return new ParameterAccessor<int>(this, "ExpiryDuration"); } }

        /// <summary>
        /// Parameter accessor for DaysTillExpiry.
        /// </summary>
        public ParameterAccessor<int> DaysTillExpiry { get { return new ParameterAccessor<int>(this, "DaysTillExpiry"); } }

        /// <summary>
        /// Parameter accessor for ExpiredDays.
        /// </summary>
        public ParameterAccessor<int> ExpiredDays { get { return new ParameterAccessor<int>(this, "ExpiredDays"); } }

        /// <summary>
        /// Parameter accessor for FirstUsageDate.
        /// </summary>
        public ParameterAccessor<string> FirstUsageDate { get { return new ParameterAccessor<string>(this, "FirstUsageDate"); } }

        /// <summary>
        /// Parameter accessor for UserDescription1.
        /// </summary>
        public ParameterAccessor<string> UserDescription1 { get { return new ParameterAccessor<string>(this, "UserDescription1"); } }

        /// <summary>
        /// Parameter accessor for UserDescription2.
        /// </summary>
        public ParameterAccessor<string> UserDescription2 { get { return new ParameterAccessor<string>(this, "UserDescription2"); } }

        /// <summary>
        /// Parameter accessor for IsNeedleExchangeable.
        /// </summary>
        public ParameterAccessor<bool> IsNeedleExchangeable { get { return new ParameterAccessor<bool>(this, "IsNeedleExchangeable"); } }

        /// <summary>
        /// Parameter accessor for WearLevel.
        /// </summary>
        public ParameterAccessor<double> WearLevel { get { return new ParameterAccessor<double>(this, "WearLevel"); } }

        /// <summary>
        /// Parameter accessor for SyringeType.
        /// </summary>
        public ParameterAccessor<MachineObjectReference> SyringeType { get { return new ParameterAccessor<MachineObjectReference>(this, "SyringeType"); } }

        /// <summary>
        /// Parameter accessor for InstrumentLength.
        /// </summary>
        public ParameterAccessor<double> InstrumentLength { get { return new ParameterAccessor<double>(this, "InstrumentLength"); } }
    }

    /// <summary>
    /// Model definition for liquid gas port tool D15_57.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, "ToolLiquidGasPortD15_57Description")]
    public class ToolLiquidGasPortD15_57 : MachineObjectData, IToolLiquid
    {
        /// <summary>
        /// Name of the type object.
        /// </summary>
        public new const string TypeName = "ToolLiquidGasPortD15_57Description";

        /// <summary>
        /// Because this constructor is internal, code outside this assembly cannot create the type
        /// directly and must get an instance through members of this assembly. The given data
        /// object goes straight to the base constructor, and nothing else is set up here. Every
        /// parameter accessor below reads from what the base holds.
        /// </summary>
        internal ToolLiquidGasPortD15_57(MachineObjectData dataObject)
            : base(dataObject)
        {
        }


        /// <summary>
        /// Creates an object for modifing or adding the model object.
        /// </summary>
        /// <returns>A clonable model object for modification.</returns>
        public new ToolLiquidGasPortD15_57 CreateUpdateObject()
        {
            // The base call runs first and its result is handed to
            // ToModelObject<ToolLiquidGasPortD15_57>, so callers get this tool type back without
            // casting. This method hides the base one with new rather than overriding it. A caller
            // that holds the object as MachineObjectData therefore reaches the base method and
            // receives the untyped result instead.
            return PalPlusObjectsExtensions.ToModelObject<ToolLiquidGasPortD15_57>(base.CreateUpdateObject());
        }

        /// <summary>
        /// Reads the ModelObject attribute declared on this class. The name in that attribute,
        /// ToolLiquidGasPortD15_57Description, is the same text as TypeName. The two are written
        /// out separately, so renaming one leaves the other unchanged.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            // Passing false for inherit means only the attribute written on this class is seen,
            // never one declared on MachineObjectData. The class has to keep its ModelObject
            // attribute: without it the returned array is empty and the [0] index throws
            // IndexOutOfRangeException. The array is filtered by ModelObjectAttribute, so the as
            // cast cannot yield null when an element exists. The lookup is repeated on every read.
            get { return (typeof (ToolLiquidGasPortD15_57).GetCustomAttributes(typeof (ModelObjectAttribute), false)[0] as ModelObjectAttribute); }
        }

        /// <summary>
        /// Parameter accessor for CalibrationLeftHead.
        /// </summary>
        public ParameterAccessor<Vector> CalibrationLeftHead { get { return new ParameterAccessor<Vector>(this, "CalibrationLeftHead"); } }

        /// <summary>
        /// Parameter accessor for CalibrationRightHead.
        /// </summary>
        public ParameterAccessor<Vector> CalibrationRightHead { get { return new ParameterAccessor<Vector>(this, "CalibrationRightHead"); } }

        /// <summary>
        /// Parameter accessor for ReferencePointIdLeftHead.
        /// </summary>
        public ParameterAccessor<int> ReferencePointIdLeftHead { get { return new ParameterAccessor<int>(this, "ReferencePointIdLeftHead"); } }

        /// <summary>
        /// Parameter accessor for ReferencePointIdRightHead.
        /// </summary>
        public ParameterAccessor<int> ReferencePointIdRightHead { get { return new ParameterAccessor<int>(this, "ReferencePointIdRightHead"); } }

        /// <summary>
        /// Parameter accessor for Location.
        /// </summary>
        public ParameterAccessor<string> Location { get { return new ParameterAccessor<string>(this, "Location"); } }

        /// <summary>
        /// Parameter accessor for DisplayLocation.
        /// </summary>
        public ParameterAccessor<string> DisplayLocation { get { return new ParameterAccessor<string>(this, "DisplayLocation"); } }

        /// <summary>
        /// Parameter accessor for Length.
        /// </summary>
        public ParameterAccessor<double> Length { get { return new ParameterAccessor<double>(this, "Length"); } }

        /// <summary>
        /// Parameter accessor for MountingPlateThickness.
        /// </summary>
        public ParameterAccessor<double> MountingPlateThickness { get { return new ParameterAccessor<double>(this, "MountingPlateThickness"); } }

        /// <summary>
        /// Parameter accessor for ToolMapId.
        /// </summary>
        public ParameterAccessor<int> ToolMapId { get { return new ParameterAccessor<int>(this, "ToolMapId"); } }

        /// <summary>
        /// Parameter accessor for CouplingCount.
        /// </summary>
        public ParameterAccessor<int> CouplingCount { get { return new ParameterAccessor<int>(this, "CouplingCount"); } }

        /// <summary>
        /// Parameter accessor for ReservedParkSlot.
        /// </summary>
        public ParameterAccessor<string> ReservedParkSlot { get { return new ParameterAccessor<string>(this, "ReservedParkSlot"); } }

        /// <summary>
        /// Parameter accessor for Volume.
        /// </summary>
        public ParameterAccessor<double> Volume { get { return new ParameterAccessor<double>(this, "Volume"); } }

        /// <summary>
        /// Parameter accessor for Gauge.
        /// </summary>
        public ParameterAccessor<string> Gauge { get { return new ParameterAccessor<string>(this, "Gauge"); } }

        /// <summary>
        /// Parameter accessor for NeedleLength.
        /// </summary>
        public ParameterAccessor<double> NeedleLength { get { return new ParameterAccessor<double>(this, "NeedleLength"); } }

        /// <summary>
        /// Parameter accessor for PointStyle.
        /// </summary>
        public ParameterAccessor<string> PointStyle { get { return new ParameterAccessor<string>(this, "PointStyle"); } }

        /// <summary>
        /// Parameter accessor for ScaleLength.
        /// </summary>
        public ParameterAccessor<double> ScaleLength { get { return new ParameterAccessor<double>(this, "ScaleLength"); } }

        /// <summary>
        /// Parameter accessor for NeedleGuideType.
        /// </summary>
        public ParameterAccessor<int> NeedleGuideType { get { return new ParameterAccessor<int>(this, "NeedleGuideType"); } }

        /// <summary>
        /// Parameter accessor for ProductNumber.
        /// </summary>
        public ParameterAccessor<string> ProductNumber { get { return new ParameterAccessor<string>(this, "ProductNumber"); } }

        /// <summary>
        /// Parameter accessor for SyringeStatus.
        /// </summary>
        public ParameterAccessor<int> SyringeStatus { get { return new ParameterAccessor<int>(this, "SyringeStatus"); } }

        /// <summary>
        /// Parameter accessor for PlungerTip.
        /// </summary>
        public ParameterAccessor<string> PlungerTip { get { return new ParameterAccessor<string>(this, "PlungerTip"); } }

        /// <summary>
        /// Parameter accessor for BodyType.
        /// </summary>
        public ParameterAccessor<int> BodyType { get { return new ParameterAccessor<int>(this, "BodyType"); } }

        /// <summary>
        /// Parameter accessor for StrokesCount.
        /// </summary>
        public ParameterAccessor<int> StrokesCount { get { return new ParameterAccessor<int>(this, "StrokesCount"); } }

        /// <summary>
        /// Parameter accessor for MaximumStrokesCount.
        /// </summary>
        public ParameterAccessor<int> MaximumStrokesCount { get { return new ParameterAccessor<int>(this, "MaximumStrokesCount"); } }

        /// <summary>
        /// Parameter accessor for RemainingStrokes.
        /// </summary>
        public ParameterAccessor<int> RemainingStrokes { get { return new ParameterAccessor<int>(this, "RemainingStrokes"); } }

        /// <summary>
        /// Parameter accessor for StrokesAboveMaximum.
        /// </summary>
        public ParameterAccessor<int> StrokesAboveMaximum { get { return new ParameterAccessor<int>(this, "StrokesAboveMaximum"); } }

        /// <summary>
        /// Parameter accessor for ExpiryDuration.
        /// </summary>
        public ParameterAccessor<int> ExpiryDuration { get { return new ParameterAccessor<int>(this, "ExpiryDuration"); } }

        /// <summary>
        /// Parameter accessor for DaysTillExpiry.
        /// </summary>
        public ParameterAccessor<int> DaysTillExpiry { get { return new ParameterAccessor<int>(this, "DaysTillExpiry"); } }

        /// <summary>
        /// Parameter accessor for ExpiredDays.
        /// </summary>
        public ParameterAccessor<int> ExpiredDays { get { return new ParameterAccessor<int>(this, "ExpiredDays"); } }

        /// <summary>
        /// Parameter accessor for FirstUsageDate.
        /// </summary>
        public ParameterAccessor<string> FirstUsageDate { get { return new ParameterAccessor<string>(this, "FirstUsageDate"); } }

        /// <summary>
        /// Parameter accessor for UserDescription1.
        /// </summary>
        public ParameterAccessor<string> UserDescription1 { get { return new ParameterAccessor<string>(this, "UserDescription1"); } }

        /// <summary>
        /// Parameter accessor for UserDescription2.
        /// </summary>
        public ParameterAccessor<string> UserDescription2 { get { return new ParameterAccessor<string>(this, "UserDescription2"); } }

        /// <summary>
        /// Parameter accessor for IsNeedleExchangeable.
        /// </summary>
        public ParameterAccessor<bool> IsNeedleExchangeable { get { return new ParameterAccessor<bool>(this, "IsNeedleExchangeable"); } }

        /// <summary>
        /// Parameter accessor for WearLevel.
        /// </summary>
        public ParameterAccessor<double> WearLevel { get { return new ParameterAccessor<double>(this, "WearLevel"); } }

        /// <summary>
        /// Parameter accessor for SyringeType.
        /// </summary>
        public ParameterAccessor<MachineObjectReference> SyringeType { get { return new ParameterAccessor<MachineObjectReference>(this, "SyringeType"); } }

        /// <summary>
        /// Parameter accessor for InstrumentLength.
        /// </summary>
        public ParameterAccessor<double> InstrumentLength { get { return new ParameterAccessor<double>(this, "InstrumentLength"); } }
    }
}
