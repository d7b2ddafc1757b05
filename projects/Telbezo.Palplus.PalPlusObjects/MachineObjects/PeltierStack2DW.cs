/*
 * Describes a Peltier stack as a typed class over MachineObjectData that implements
 * ITemperatureControlStack. Its parameters form groups: a hardware write map id, device error and
 * state numbers, five drawer settings marked part of the container, a strip distance, temperature
 * limits and setpoints, and readings that publish continuously. Every parameter property creates a
 * ParameterAccessor carrying the same name as its metadata, and CreateUpdateObject returns a copy
 * typed as this class.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class PeltierStack2DW : MachineObjectData, ITemperatureControlStack
    {
        public const string TypeName = "PeltierStack2DWDescription";

        /// <summary>
        /// Internal constructor, so only this assembly wraps an existing MachineObjectData as this
        /// stack. Nothing is checked before the base call.
        /// </summary>
        internal PeltierStack2DW(MachineObjectData dataObject) : base(dataObject)
        {
        }

        /// <summary>
        /// Declared new, so it hides the base method. Only a call through a PeltierStack2DW
        /// reference gets the ToModelObject-converted copy.
        /// </summary>
        public new PeltierStack2DW CreateUpdateObject()
        {
            return base.CreateUpdateObject().ToModelObject<PeltierStack2DW>();
        }

        #region Metadata Helper

        static ModelObjectAttribute Metadata
        {
            get
            {
                // Inherit false limits the lookup to attributes on this class. Taking [0] throws
                // if the ModelObject attribute were removed.
                return typeof(PeltierStack2DW).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }
        #endregion

        #region Hardware

        /// <summary>
        /// No DefaultValue is declared for the write map id.
        /// </summary>
        [ParameterMetadata(IsPartOfContainer = false, ParameterDataSubType = ParameterDataSubType.Number, Name = "DeviceWriteMapId", Description = "PalParam_DeviceWriteMapId_Description")]
        public ParameterAccessor<int> DeviceWriteMapId
        {
            // Builds a fresh accessor per get. The name string here and the metadata Name must
            // change together.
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
        /// Drawer values are percentages limited by metadata to 0..100. Both speeds default to 30
        /// and both currents to 60, so opening and closing start out configured alike.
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
        /// The drawer group's only Boolean, false by default and marked part of the container like
        /// the rest of the group.
        /// </summary>
        [ParameterMetadata(IsPartOfContainer = true, ParameterDataSubType = ParameterDataSubType.Boolean, Name = "DrawerSensors", DefaultValue = false, Description = "PalParam_DrawerSensors_Description")]
        public ParameterAccessor<bool> DrawerSensors
        {
            get { return new ParameterAccessor<bool>(this, "DrawerSensors"); }
        }

        #endregion Drawer Parameters

        /// <summary>
        /// Has no default and no unit, and is not part of the container.
        /// </summary>
        [ParameterMetadata(IsPartOfContainer = false, ParameterDataSubType = ParameterDataSubType.Number, Name = "StripDistanceX", Description = "PalParam_StripMovementDistance_Description")]
        public ParameterAccessor<double> StripDistanceX
        {
            get { return new ParameterAccessor<double>(this, "StripDistanceX"); }
        }

        /// <summary>
        /// Neither limit nor the setpoint declares a default or a MinValue/MaxValue. The metadata
        /// does not bound the setpoint by MinTemperature or MaxTemperature.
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
        /// Defaults to 22 °C. The StandbyTempControl switch at the end defaults to false, so the
        /// standby value is present but switched off by default.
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
            // In °C with no declared default, like the two limits.
            get { return new ParameterAccessor<double>(this, "TemperatureSetpoint"); }
        }

        /// <summary>
        /// Readings start at 0 and publish continuously, unlike the configured temperatures.
        /// PeltierTemperature, ActualCurrent and FanSpeed share this setup.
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
            // A second °C reading alongside ActualTemperature, with identical publishing and
            // default.
            get { return new ParameterAccessor<double>(this, "PeltierTemperature"); }
        }

        [ParameterMetadata(IsPartOfContainer = false, ParameterDataSubType = ParameterDataSubType.Number, DataPublishingModeOverride = DataPublishingMode.Continuously, DefaultValue = 0,
            Name = "ActualCurrent", Unit = "A", Description = "PalParam_ActualCurrent_Description")]
        public ParameterAccessor<double> ActualCurrent
        {
            // The one parameter here in amperes.
            get { return new ParameterAccessor<double>(this, "ActualCurrent"); }
        }

        [ParameterMetadata(IsPartOfContainer = false, ParameterDataSubType = ParameterDataSubType.Number, DataPublishingModeOverride = DataPublishingMode.Continuously, DefaultValue = 0,
            Name = "FanSpeed", Unit = "%", Description = "PalParam_FanSpeed_Description")]
        public ParameterAccessor<double> FanSpeed
        {
            // Unit is %, yet unlike the drawer percentages there is no 0..100 bound in its
            // metadata.
            get { return new ParameterAccessor<double>(this, "FanSpeed"); }
        }

        /// <summary>
        /// Offset defaults to 0 °C and gain below defaults to 1, the neutral values for an added
        /// offset and a multiplying gain.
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
        /// Off by default. No display condition ties it to StandbyTemperature.
        /// </summary>
        [ParameterMetadata(IsPartOfContainer = false, ParameterDataSubType = ParameterDataSubType.Boolean,
            Name = "StandbyTempControl", DefaultValue = false, Description = "PalParam_StandbyTempControl_Description")]
        public ParameterAccessor<bool> StandbyTempControl
        {
            get { return new ParameterAccessor<bool>(this, "StandbyTempControl"); }
        }
    }
}
