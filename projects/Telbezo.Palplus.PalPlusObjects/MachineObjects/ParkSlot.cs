/*
 * Models a park slot as a typed view over MachineObjectData, implementing IParkSlot. Beside a slot
 * index it holds tool data: left and right docking position vectors, a tool-present flag, a fiber
 * protection flag, the tool's device class and function texts, and a reference to another machine
 * object. Most tool parameters override publishing to Continuously, and both docking positions are
 * shown only while ToolPresent is true.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class ParkSlot : MachineObjectData, IParkSlot
    {
        public const string TypeName = "ParkSlotDescription";

        /// <summary>
        /// Internal constructor, so only this assembly can wrap an existing data object as a
        /// ParkSlot. The data object is passed to the base unchanged.
        /// </summary>
        internal ParkSlot(MachineObjectData dataObject) : base(dataObject)
        {
        }

        /// <summary>
        /// Hides the base method with new. A caller gets a typed ParkSlot only when calling through
        /// a ParkSlot reference.
        /// </summary>
        public new ParkSlot CreateUpdateObject()
        {
            return base.CreateUpdateObject().ToModelObject<ParkSlot>();
        }

        #region Metadata Helper

        static ModelObjectAttribute Metadata
        {
            get
            {
                return typeof(ParkSlot).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }
        #endregion

        /// <summary>
        /// Slot index defaults to -1. The metadata sets no range for it.
        /// </summary>
        [ParameterMetadata(IsPartOfContainer = false, ParameterDataSubType = ParameterDataSubType.Number, Name = "ParkSlotIndex", DefaultValue = -1, Description = "PalParam_ParkSlotIndex_Description")]
        public ParameterAccessor<int> ParkSlotIndex
        {
            get { return new ParameterAccessor<int>(this, "ParkSlotIndex"); }
        }

        #region BRS objects not visible in GUI editing since of System data

        /// <summary>
        /// DisplayConditionValues refers to the ToolPresent parameter by its name string, so
        /// renaming ToolPresent means editing this condition too. The position is a Vector
        /// published continuously, and its Label is empty.
        /// </summary>
        [ParameterMetadata(ParameterDataSubType = ParameterDataSubType.Object, IsPartOfContainer = false, Name = "DockingPositionLeftHead", Label = "", Description = "PalParam_DockingPositionLeftHead_Description",
            DisplayConditionValues = "ToolPresent == True", DataPublishingModeOverride = DataPublishingMode.Continuously)]
        public ParameterAccessor<Vector> DockingPositionLeftHead
        {
            get { return new ParameterAccessor<Vector>(this, "DockingPositionLeftHead"); }
        }

        /// <summary>
        /// Same display condition and publishing override as the left-head position. Keep the two
        /// in step when changing either.
        /// </summary>
        [ParameterMetadata(ParameterDataSubType = ParameterDataSubType.Object, IsPartOfContainer = false, Name = "DockingPositionRightHead", Label = "", Description = "PalParam_DockingPositionRightHead_Description",
            DisplayConditionValues = "ToolPresent == True", DataPublishingModeOverride = DataPublishingMode.Continuously)]
        public ParameterAccessor<Vector> DockingPositionRightHead
        {
            get { return new ParameterAccessor<Vector>(this, "DockingPositionRightHead"); }
        }

        /// <summary>
        /// Declares no DefaultValue and publishes continuously. Both docking-position display
        /// conditions test this parameter.
        /// </summary>
        [ParameterMetadata(ParameterDataSubType = ParameterDataSubType.Boolean, IsPartOfContainer = false, Name = "ToolPresent", Label = "", Description = "PalParam_ToolPresent_Description",
            DataPublishingModeOverride = DataPublishingMode.Continuously)]
        public ParameterAccessor<bool> ToolPresent
        {
            get { return new ParameterAccessor<bool>(this, "ToolPresent"); }
        }

        /// <summary>
        /// Unlike its neighbours in this region it sets no DataPublishingModeOverride. It therefore
        /// uses whatever mode applies when no override is given.
        /// </summary>
        [ParameterMetadata(ParameterDataSubType = ParameterDataSubType.Boolean, IsPartOfContainer = false, Name = "FiberProtection", Label = "", Description = "PalParam_FiberProtection_Description")]
        public ParameterAccessor<bool> FiberProtection
        {
            get { return new ParameterAccessor<bool>(this, "FiberProtection"); }
        }

        /// <summary>
        /// ToolDeviceClass and ToolDeviceFunction below are text parameters published continuously,
        /// with no default declared.
        /// </summary>
        [ParameterMetadata(ParameterDataSubType = ParameterDataSubType.Text, IsPartOfContainer = false, Name = "ToolDeviceClass", Label = "", Description = "PalParam_ToolDeviceClass_Description",
            DataPublishingModeOverride = DataPublishingMode.Continuously)]
        public ParameterAccessor<string> ToolDeviceClass
        {
            get { return new ParameterAccessor<string>(this, "ToolDeviceClass"); }
        }

        [ParameterMetadata(ParameterDataSubType = ParameterDataSubType.Text, IsPartOfContainer = false, Name = "ToolDeviceFunction", Label = "", Description = "PalParam_ToolDeviceFunction_Description",
            DataPublishingModeOverride = DataPublishingMode.Continuously)]
        public ParameterAccessor<string> ToolDeviceFunction
        {
            get { return new ParameterAccessor<string>(this, "ToolDeviceFunction"); }
        }

        /// <summary>
        /// Holds a MachineObjectReference with subtype MachineObject rather than a value. It has no
        /// publishing override and no display condition.
        /// </summary>
        [ParameterMetadata(ParameterDataSubType = ParameterDataSubType.MachineObject, IsPartOfContainer = false, Name = "ReservedForTool", Label = "", Description = "PalParam_ReservedForTool_Description")]
        public ParameterAccessor<MachineObjectReference> ReservedForTool
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "ReservedForTool"); }
        }
        #endregion
    }
}
