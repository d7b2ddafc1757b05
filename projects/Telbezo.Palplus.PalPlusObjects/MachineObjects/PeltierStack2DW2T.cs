/*
 * Describes a Peltier stack as a typed view over MachineObjectData implementing
 * ITemperatureControlStack. It declares a hardware write map id, device error and state, five
 * drawer settings marked part of the container, a strip distance, configured temperature limits,
 * setpoint and standby values, and continuously published readings. Each parameter property
 * returns a new ParameterAccessor keyed by the name its attribute declares, and CreateUpdateObject
 * yields a copy typed as PeltierStack2DW2T.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class PeltierStack2DW2T : MachineObjectData, ITemperatureControlStack
    {
        public const string TypeName = "PeltierStack2DW2TDescription";

        /// <summary>
        /// Internal, so construction is limited to this assembly. The given data object goes to the
        /// base unchanged.
        /// </summary>
        internal PeltierStack2DW2T(MachineObjectData dataObject) : base(dataObject)
        {
        }

        /// <summary>
        /// Hides the base method. ToModelObject re-types the copy so a PeltierStack2DW2T reference
        /// receives this class, while a base reference receives plain data.
        /// </summary>
        public new PeltierStack2DW2T CreateUpdateObject()
        {
            return base.CreateUpdateObject().ToModelObject<PeltierStack2DW2T>();
        }

        #region Metadata Helper

        static ModelObjectAttribute Metadata
        {
            get
            {
                // Reads only this class's own ModelObject attribute (inherit false). Index 0
                // throws if that attribute is absent.
                return typeof(PeltierStack2DW2T).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }
        #endregion

        #region Hardware

        /// <summary>
        /// The write map id declares no default.
        /// </summary>
        [ParameterMetadata(IsPartOfContainer = false, ParameterDataSubType = ParameterDataSubType.Number, Name = "DeviceWriteMapId", Description = "PalParam_DeviceWriteMapId_Description")]
        public ParameterAccessor<int> DeviceWriteMapId
        {
            // A fresh accessor each get. The string must match the metadata Name if either is
            // renamed.
            get { return new ParameterAccessor<int>(this, "DeviceWriteMapId"); }
        }
        #endregion Hardware

        #region State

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
        #endregion State

        #region Drawer Parameters

        /// <summary>
        /// Drawer percentages are bounded by metadata to 0..100. Speeds default to 30 and currents
        /// to 60 for both opening and closing, so both directions start with the same settings.
        /// </summary>
        [ParameterMetadata(IsPartOfContainer = true, ParameterDataSubType = ParameterDataSubType.Number, Name = "DrawerOpenSpeed", DefaultValue = 30, Unit = "%", Description = "PalParam_MoveSpeed_Description",
            MinValue = 0, MaxValue = 100)]
        public ParameterAccessor<double> DrawerOpenSpeed
        {
            get { return new ParameterAccessor<double>(this, "DrawerOpenSpeed"); }
        }

        [ParameterMetadata(IsPartOfContainer = true, ParameterDataSubType = ParameterDataSubType.Number, Name = "DrawerOpenCurrent", DefaultValue = 60, Unit = "%", Description = "PalParam_MoveCurrent_Description",
            MinValue = 0, MaxValue = 100)]
        public ParameterAccessor<double> DrawerOpenCurrent
        {
            get { return new ParameterAccessor<double>(this, "DrawerOpenCurrent"); }
        }

        [ParameterMetadata(IsPartOfContainer = true, ParameterDataSubType = ParameterDataSubType.Number, Name = "DrawerCloseSpeed", DefaultValue = 30, Unit = "%", Description = "PalParam_MoveSpeed_Description",
            MinValue = 0, MaxValue = 100)]
        public ParameterAccessor<double> DrawerCloseSpeed
        {
            get { return new ParameterAccessor<double>(this, "DrawerCloseSpeed"); }
        }

        [ParameterMetadata(IsPartOfContainer = true, ParameterDataSubType = ParameterDataSubType.Number, Name = "DrawerCloseCurrent", DefaultValue = 60, Unit = "%", Description = "PalParam_MoveCurrent_Description",
            MinValue = 0, MaxValue = 100)]
        public ParameterAccessor<double> DrawerCloseCurrent
        {
            get { return new ParameterAccessor<double>(this, "DrawerCloseCurrent"); }
        }

        /// <summary>
        /// The only Boolean among the drawer settings, false by default and also part of the
        /// container.
        /// </summary>
        [ParameterMetadata(IsPartOfContainer = true, ParameterDataSubType = ParameterDataSubType.Boolean, Name = "DrawerSensors", DefaultValue = false, Description = "PalParam_DrawerSensors_Description")]
        public ParameterAccessor<bool> DrawerSensors
        {
            get { return new ParameterAccessor<bool>(this, "DrawerSensors"); }
        }

        #endregion Drawer Parameters

        /// <summary>
        /// Declares no default and no unit, and is not part of the container.
        /// </summary>
        [ParameterMetadata(IsPartOfContainer = false, ParameterDataSubType = ParameterDataSubType.Number, Name = "StripDistanceX", Description = "PalParam_StripMovementDistance_Description")]
        public ParameterAccessor<double> StripDistanceX
        {
            get { return new ParameterAccessor<double>(this, "StripDistanceX"); }
        }

        /// <summary>
        /// MaxTemperature, MinTemperature and TemperatureSetpoint carry no default and no
        /// MinValue/MaxValue. The setpoint is not bounded by the limits through this metadata.
        /// </summary>
        [ParameterMetadata(IsPartOfContainer = false, ParameterDataSubType = ParameterDataSubType.Number, Name = "MaxTemperature", Unit = "°C", Description = "PalParam_MaxTemperature_Description")]
        public ParameterAccessor<double> MaxTemperature
        {
            get { return new ParameterAccessor<double>(this, "MaxTemperature"); }
        }

        [ParameterMetadata(IsPartOfContainer = false, ParameterDataSubType = ParameterDataSubType.Number, Name = "MinTemperature", Unit = "°C", Description = "PalParam_MinTemperature_Description")]
        public ParameterAccessor<double> MinTemperature
        {
            get { return new ParameterAccessor<double>(this, "MinTemperature"); }
        }

        /// <summary>
        /// Standby defaults to 22 °C. StandbyTempControl defaults to false, so standby control
        /// starts switched off even though a value is set.
        /// </summary>
        [ParameterMetadata(IsPartOfContainer = false, ParameterDataSubType = ParameterDataSubType.Number,
            Name = "StandbyTemperature", Unit = "°C", DefaultValue = 22, Description = "PalParam_StandbyTemperature_Description")]
        public ParameterAccessor<double> StandbyTemperature
        {
            get { return new ParameterAccessor<double>(this, "StandbyTemperature"); }
        }

        [ParameterMetadata(IsPartOfContainer = false, ParameterDataSubType = ParameterDataSubType.Number,
            Name = "TemperatureSetpoint", Unit = "°C", Description = "PalParam_TemperatureSetpoint_Description")]
        public ParameterAccessor<double> TemperatureSetpoint
        {
            // °C with no default, matching the two limits above.
            get { return new ParameterAccessor<double>(this, "TemperatureSetpoint"); }
        }

        /// <summary>
        /// Starts at 0 and publishes continuously, as do PeltierTemperature, ActualCurrent and
        /// FanSpeed. The configured values above keep the default publishing mode.
        /// </summary>
        [ParameterMetadata(IsPartOfContainer = false, ParameterDataSubType = ParameterDataSubType.Number, DataPublishingModeOverride = DataPublishingMode.Continuously, DefaultValue = 0,
            Name = "ActualTemperature", Unit = "°C", Description = "PalParam_ActualTemperature_Description")]
        public ParameterAccessor<double> ActualTemperature
        {
            get { return new ParameterAccessor<double>(this, "ActualTemperature"); }
        }

        [ParameterMetadata(IsPartOfContainer = false, ParameterDataSubType = ParameterDataSubType.Number, DataPublishingModeOverride = DataPublishingMode.Continuously, DefaultValue = 0,
            Name = "PeltierTemperature", Unit = "°C", Description = "PalParam_PeltierTemperature_Description")]
        public ParameterAccessor<double> PeltierTemperature
        {
            // Reported separately from ActualTemperature, with the same unit, default and
            // publishing mode.
            get { return new ParameterAccessor<double>(this, "PeltierTemperature"); }
        }

        [ParameterMetadata(IsPartOfContainer = false, ParameterDataSubType = ParameterDataSubType.Number, DataPublishingModeOverride = DataPublishingMode.Continuously, DefaultValue = 0,
            Name = "ActualCurrent", Unit = "A", Description = "PalParam_ActualCurrent_Description")]
        public ParameterAccessor<double> ActualCurrent
        {
            // Measured in amperes, the only such unit in this class.
            get { return new ParameterAccessor<double>(this, "ActualCurrent"); }
        }

        [ParameterMetadata(IsPartOfContainer = false, ParameterDataSubType = ParameterDataSubType.Number, DataPublishingModeOverride = DataPublishingMode.Continuously, DefaultValue = 0,
            Name = "FanSpeed", Unit = "%", Description = "PalParam_FanSpeed_Description")]
        public ParameterAccessor<double> FanSpeed
        {
            // A percentage with no 0..100 bound, unlike the drawer percentages.
            get { return new ParameterAccessor<double>(this, "FanSpeed"); }
        }

        /// <summary>
        /// Offset defaults to 0 °C and the gain below defaults to 1, the neutral values for an
        /// added offset and a multiplying gain.
        /// </summary>
        [ParameterMetadata(IsPartOfContainer = false, ParameterDataSubType = ParameterDataSubType.Number,
            Name = "TemperatureSensorOffset", Unit = "°C", DefaultValue = 0, Description = "PalParam_TemperatureSensorOffset_Description")]
        public ParameterAccessor<double> TemperatureSensorOffset
        {
            get { return new ParameterAccessor<double>(this, "TemperatureSensorOffset"); }
        }

        [ParameterMetadata(IsPartOfContainer = false, ParameterDataSubType = ParameterDataSubType.Number,
            Name = "TemperatureSensorGain", DefaultValue = 1, Description = "PalParam_TemperatureSensorGain_Description")]
        public ParameterAccessor<double> TemperatureSensorGain
        {
            get { return new ParameterAccessor<double>(this, "TemperatureSensorGain"); }
        }

        /// <summary>
        /// False by default, with no display condition linking it to StandbyTemperature.
        /// </summary>
        [ParameterMetadata(IsPartOfContainer = false, ParameterDataSubType = ParameterDataSubType.Boolean,
            Name = "StandbyTempControl", DefaultValue = false, Description = "PalParam_StandbyTempControl_Description")]
        public ParameterAccessor<bool> StandbyTempControl
        {
            get { return new ParameterAccessor<bool>(this, "StandbyTempControl"); }
        }
    }
}
