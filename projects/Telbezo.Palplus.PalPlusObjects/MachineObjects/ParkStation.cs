/*
 * Represents a park station as a typed class over MachineObjectData, implementing IParkStation. It
 * holds a device write map id, numeric device error and state, a tool EEPROM access flag and a
 * separate tool write map id. Each parameter property returns a new ParameterAccessor keyed by the
 * same name its attribute declares. CreateUpdateObject returns a copy re-typed as ParkStation.
 */
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class ParkStation : MachineObjectData, IParkStation
    {
        public const string TypeName = "ParkStationDescription";

        internal ParkStation(MachineObjectData dataObject) : base(dataObject)
        {
        }

        /// <summary>
        /// The new modifier hides the base method. ToModelObject converts the base copy back to
        /// ParkStation for callers holding this type.
        /// </summary>
        public new ParkStation CreateUpdateObject()
        {
            return base.CreateUpdateObject().ToModelObject<ParkStation>();
        }

        #region Metadata Helper

        static ModelObjectAttribute Metadata
        {
            get
            {
                // Reflection with inherit set to false returns only this class's own ModelObject
                // attribute. Taking [0] throws if it is missing.
                return typeof(ParkStation).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }
        #endregion

        #region Hardware Parameters

        [ParameterMetadata(IsPartOfContainer = false, ParameterDataSubType = ParameterDataSubType.Number, Name = "DeviceWriteMapId", Description = "PalParam_DeviceWriteMapId_Description")]
        public ParameterAccessor<int> DeviceWriteMapId
        {
            get { return new ParameterAccessor<int>(this, "DeviceWriteMapId"); }
        }

        #endregion Hardware Parameters

        #region State Parameters

        [ParameterMetadata(IsPartOfContainer = false, ParameterDataSubType = ParameterDataSubType.Number, Name = "DeviceError", DefaultValue = "", Description = "PalParam_DeviceError_Description")]
        public ParameterAccessor<int> DeviceError
        {
            get { return new ParameterAccessor<int>(this, "DeviceError"); }
        }

        [ParameterMetadata(IsPartOfContainer = false, ParameterDataSubType = ParameterDataSubType.Number, Name = "DeviceState", DefaultValue = "", Description = "PalParam_DeviceState_Description")]
        public ParameterAccessor<int> DeviceState
        {
            get { return new ParameterAccessor<int>(this, "DeviceState"); }
        }

        #endregion State Parameters

        /// <summary>
        /// Boolean flag that is off by default. It has no display condition or publishing override.
        /// </summary>
        [ParameterMetadata(IsPartOfContainer = false, ParameterDataSubType = ParameterDataSubType.Boolean, DefaultValue = false, Name = "ToolEepromAccess", Description = "PalParam_ToolEepromAccess_Description")]
        public ParameterAccessor<bool> ToolEepromAccess
        {
            get { return new ParameterAccessor<bool>(this, "ToolEepromAccess"); }
        }

        /// <summary>
        /// A separate number from DeviceWriteMapId above, so the station and its tool each have
        /// their own write map id parameter.
        /// </summary>
        [ParameterMetadata(IsPartOfContainer = false, ParameterDataSubType = ParameterDataSubType.Number, Name = "ToolWriteMapId",
            Description = "PalParam_Robot_PalletTx20Parameter_Description", DefaultValue = "")]
        public ParameterAccessor<int> ToolWriteMapId
        {
            get { return new ParameterAccessor<int>(this, "ToolWriteMapId"); }
        }
    }
}
