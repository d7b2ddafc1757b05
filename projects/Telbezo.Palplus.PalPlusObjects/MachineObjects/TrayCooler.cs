/*
 * Typed view over a MachineObjectData record of the type registered under TypeName, exposing
 * device status, three slot configuration strings, temperature readings and limits, fan values and
 * calibration values. Every getter returns a new ParameterAccessor bound to this instance and a
 * literal key, and the class declares no fields of its own. CreateUpdateObject asks the base for
 * an update object and converts it back to TrayCooler, so the same accessors apply to it. No
 * member relates one parameter to another, and each accessor covers only its own key.
 */
namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    using Base;
    using Base.ParameterFramework;
    using PalPlusApi;

    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class TrayCooler : MachineObjectData, I3SlotTrayHolder, TrayContainer, ITeachTarget, ITeachable, IObstacle, IDataPublisher, ICalibratableTemperatureControl, ITemperatureControl, IPalBusObject, IComposite
    {
        public const string TypeName = "TrayCoolerDescription";

        internal TrayCooler(MachineObjectData dataObject)
            : base(dataObject)
        {
        }

        public TrayCooler CreateUpdateObject()
        {
            // ToModelObject turns the update object from the base into a TrayCooler.
            return base.CreateUpdateObject().ToModelObject<TrayCooler>();
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Reflection runs on each call, and the type filter with inherit false makes
                // element 0 the registration attribute on this class.
                return typeof(TrayCooler).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        public ParameterAccessor<int> DeviceWriteMapId
        {
            get
            {
                // DeviceWriteMapId, DeviceError and DeviceState are typed int, so these keys are
                // handled as whole numbers.
                return new ParameterAccessor<int>(this, "DeviceWriteMapId");
            }
        }

        public ParameterAccessor<int> DeviceError
        {
            get
            {
                return new ParameterAccessor<int>(this, "DeviceError");
            }
        }

        public ParameterAccessor<int> DeviceState
        {
            get
            {
                return new ParameterAccessor<int>(this, "DeviceState");
            }
        }

        public ParameterAccessor<int> SlotCount
        {
            get
            {
                return new ParameterAccessor<int>(this, "SlotCount");
            }
        }

        public ParameterAccessor<string> Slot1Config
        {
            get
            {
                // Slot configurations are plain strings with one key per slot, 1 to 3. The class
                // neither parses them nor ties their number to SlotCount.
                return new ParameterAccessor<string>(this, "Slot1Config");
            }
        }

        public ParameterAccessor<string> Slot2Config
        {
            get
            {
                return new ParameterAccessor<string>(this, "Slot2Config");
            }
        }

        public ParameterAccessor<string> Slot3Config
        {
            get
            {
                return new ParameterAccessor<string>(this, "Slot3Config");
            }
        }

        public ParameterAccessor<double> ActualTemperature
        {
            get
            {
                // Each temperature accessor is a separate double key, and nothing here keeps
                // TemperatureSetpoint between MinTemperature and MaxTemperature.
                return new ParameterAccessor<double>(this, "ActualTemperature");
            }
        }

        public ParameterAccessor<double> MaxTemperature
        {
            get
            {
                return new ParameterAccessor<double>(this, "MaxTemperature");
            }
        }

        public ParameterAccessor<double> MinTemperature
        {
            get
            {
                return new ParameterAccessor<double>(this, "MinTemperature");
            }
        }

        public ParameterAccessor<double> StandbyTemperature
        {
            get
            {
                return new ParameterAccessor<double>(this, "StandbyTemperature");
            }
        }

        public ParameterAccessor<double> TemperatureSetpoint
        {
            get
            {
                return new ParameterAccessor<double>(this, "TemperatureSetpoint");
            }
        }

        public ParameterAccessor<bool> StandbyTempControl
        {
            get
            {
                // StandbyTempControl is a flag stored under its own key, apart from
                // StandbyTemperature, and this class does not link the two.
                return new ParameterAccessor<bool>(this, "StandbyTempControl");
            }
        }

        public ParameterAccessor<double> ActualCurrent
        {
            get
            {
                return new ParameterAccessor<double>(this, "ActualCurrent");
            }
        }

        public ParameterAccessor<double> PeltierTemperature
        {
            get
            {
                return new ParameterAccessor<double>(this, "PeltierTemperature");
            }
        }

        public ParameterAccessor<double> FanSetpoint
        {
            get
            {
                // FanSetpoint, ActualFanSpeed and ActualFanVoltage are independent double keys,
                // with no conversion between them here.
                return new ParameterAccessor<double>(this, "FanSetpoint");
            }
        }

        public ParameterAccessor<double> ActualFanSpeed
        {
            get
            {
                return new ParameterAccessor<double>(this, "ActualFanSpeed");
            }
        }

        public ParameterAccessor<double> ActualFanVoltage
        {
            get
            {
                return new ParameterAccessor<double>(this, "ActualFanVoltage");
            }
        }

        public ParameterAccessor<double> CalibrationTemperature1
        {
            get
            {
                // The two calibration temperatures, the offset and the gain are four separate
                // keys, and no code here combines them into a corrected reading.
                return new ParameterAccessor<double>(this, "CalibrationTemperature1");
            }
        }

        public ParameterAccessor<double> CalibrationTemperature2
        {
            get
            {
                return new ParameterAccessor<double>(this, "CalibrationTemperature2");
            }
        }

        public ParameterAccessor<double> TemperatureSensorOffset
        {
            get
            {
                return new ParameterAccessor<double>(this, "TemperatureSensorOffset");
            }
        }

        public ParameterAccessor<double> TemperatureSensorGain
        {
            get
            {
                return new ParameterAccessor<double>(this, "TemperatureSensorGain");
            }
        }
    }
}
